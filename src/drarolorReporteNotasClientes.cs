/*
 * Shows a printable view of one customer note. The form receives a note number. On load it reads
 * four result sets from SQL Server into DataTables: company data, the note's lines, the customer,
 * and the note totals. It binds each table to the local RDLC report by data-source name, passes
 * the number as the report parameter, and renders the report. All queries run in sequence through
 * one adapter and one open connection, and the command's parameters are cleared between them. Any
 * failure on that path is shown in the frmErrores dialog, and the viewer is left unrendered.
 */
using Microsoft.Reporting.WinForms;
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraBars.Ribbon;
using SELRAZO.Formularios;

namespace SELRAZO
{
    /// <summary>
    /// Ribbon form whose working content is the docked report viewer; the ribbon keeps its headers,
    /// toolbar and buttons hidden.
    /// </summary>
    public class drarolorReporteNotasClientes : RibbonForm
    {
        private RibbonControl ribbon;
        private ReportViewer reportViewer1;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Note number that filters each query and is sent as the report parameter numero; it is
        /// set in the constructor and read in CargarReporte.
        /// </summary>
        string numero = "";

        /// <summary>
        /// InitializeComponent runs first so the controls exist and the Load handler is attached;
        /// the number is stored before the form can be shown, so the load sees it.
        /// </summary>
        public drarolorReporteNotasClientes( string pnumero)
        {
            InitializeComponent();
            numero = pnumero;
        }


        #region Load form
        /// <summary>
        /// Attached to Load in InitializeComponent, so the report is built when the form is first
        /// shown, not in the constructor.
        /// </summary>
        private void drarolorReporteNotasClientes_Load(object sender, EventArgs e)
        {
            CargarReporte();
        }
        #endregion

        #region Functions

        private void CargarReporte()
        {
            // The connection, adapter and all four tables are disposed when this method returns,
            // whether or not the try block succeeds.
            using (System.Data.SqlClient.SqlConnection cone = new System.Data.SqlClient.SqlConnection())
            using (System.Data.SqlClient.SqlDataAdapter da = new System.Data.SqlClient.SqlDataAdapter())
            using (DataTable dt = new DataTable())
            using (DataTable dtDetails = new DataTable())
            using (DataTable Empresas = new DataTable())
            using (DataTable dttotal = new DataTable())
            {
                String path = "";
                String directorioApp = "";
                try
                {
                    #region Cargar datos del servidor
                    //cargar los origenes de datos
                    cone.ConnectionString = System.Configuration.ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                    // The connection is opened here and stays open across all four Fill calls,
                    // which share da.SelectCommand.
                    cone.Open();

                    //Informacion de la empresa
                    da.SelectCommand = new System.Data.SqlClient.SqlCommand();

                    da.SelectCommand.Connection = cone;

                    // Removes sources bound earlier so that only the four added below are bound to
                    // the report.
                    reportViewer1.LocalReport.DataSources.Clear();


                    // Logo is prefixed with file: so the report can load it as an external image
                    // path, which depends on EnableExternalImages being set further down.
                    da.SelectCommand.CommandText = String.Format("SELECT Nit, RazonSocial, NombreComercial, Direccion, Telefono, Celular, 'file:' + Logo as Logo, email, TipoEmpresa FROM InformacionEmpresa");

                    da.Fill(Empresas);

                    // This query has no parameters; clearing keeps the collection empty before
                    // numero is added for the next query.
                    da.SelectCommand.Parameters.Clear();


                    // The name must equal a dataset name declared in NotasClientes.rdlc; the
                    // viewer matches sources by name, so renaming either side leaves that dataset
                    // unbound.
                    ReportDataSource ReportDataSource1 = new ReportDataSource("InformacionEmpresa", Empresas);
                    reportViewer1.LocalReport.DataSources.Add(ReportDataSource1);



                    //ENCABEZADO Y CONCEPTOS
                    da.SelectCommand.CommandText =
                    String.Format(@"select 
                                                                    en.Numero,
                                                                    ISNULL(en.Factura,'') AS Factura,
                                                                    en.Fecha,
                                                                    en.Nit,
                                                                    p.nombres as RazonSocial,
                                                                    de.Descripcion as concepto,
                                                                    p.telefono as Telefono1,
                                                                    p.Direccion,
                                                                    de.Naturaleza, 
                                                                    case when de.Naturaleza='D' then de.valor else de.valor*-1 end as subtotal_det, 
                                                                    de.IVA/100 as iva,
                                                                    de.impoconsumo/100 as porcentaje_impoconsumo,
                                                                    case when de.Naturaleza='D' then de.valor*(1+(de.iva/100)+(de.impoconsumo/100)) 
                                                                         else de.valor*-1*(1+(de.iva/100)+(de.impoconsumo/100)) end as Total_det,
                                                                    en.subtotal, 
                                                                    en.totaliva,
                                                                    en.retefuente,
                                                                    en.reteiva,
                                                                    en.reteica,
                                                                    en.total,
                                                                    en.Observaciones,
                                                                    en.anulado
                                                                from Notas_CxC1 en 
                                                                inner join Notas_CxC2 de on en.Numero=de.Numero
                                                                inner join clientes p on p.IdCliente=en.nit
                                                                WHERE de.numero=@numero");

                    // Inner joins make DataSet1 hold one row per line, with the header and
                    // customer fields repeated, and leave it empty if the note has no lines or its
                    // Nit matches no IdCliente. Lines with Naturaleza D keep their sign and any
                    // other value is negated. Total_det adds IVA and impoconsumo as percentages:
                    // valor 100 with IVA 19 and impoconsumo 8, held as decimals, gives 127 for D
                    // and -127 otherwise.
                    da.SelectCommand.Parameters.AddWithValue("numero", numero);
                    da.Fill(dt);

                    // Cleared after every Fill so the next query adds its own numero rather than a
                    // second parameter of that name.
                    da.SelectCommand.Parameters.Clear();

                    ReportDataSource ReportDataSource2 = new ReportDataSource("DataSet1", dt);
                    reportViewer1.LocalReport.DataSources.Add(ReportDataSource2);



                    //DATOS DEL CLIENTE
                    da.SelectCommand.CommandText =
                    String.Format(@"select en.Numero,en.Fecha,en.Nit,p.nombres as RazonSocial,p.telefono as Telefono1,p.Direccion
                                                            from Notas_CxC1 en 
                                                            inner join clientes p on p.IdCliente=EN.nit  
                                                            WHERE EN.numero=@numero");

                    // Customer block: one row for the matching header, and none if the customer
                    // join finds no match.
                    da.SelectCommand.Parameters.AddWithValue("numero", numero);
                    da.Fill(dtDetails);

                    da.SelectCommand.Parameters.Clear();

                    ReportDataSource ReportDataSource3 = new ReportDataSource("DataSet3", dtDetails);
                    reportViewer1.LocalReport.DataSources.Add(ReportDataSource3);



                    //Totales
                    da.SelectCommand.CommandText =
                    String.Format(@"SELECT  valorfactura, 
                                                                        totaliva, 
                                                                        total, 
                                                                        retefuente, 
                                                                        calculareteiva, 
                                                                        valorindustriacomercio, 
                                                                        subtotal, 
                                                                        reteiva,
                                                                        totalimpoconsumo
                                                                FROM    Notas_CxC1
                                                                WHERE   (Numero = @numero)");

                    // Totals are read from the Notas_CxC1 header row itself, not summed from the
                    // lines, and are bound as Totalencabezado.
                    da.SelectCommand.Parameters.AddWithValue("numero", numero);
                    da.Fill(dttotal);

                    da.SelectCommand.Parameters.Clear();

                    ReportDataSource ReportDataSource4 = new ReportDataSource("Totalencabezado", dttotal);
                    reportViewer1.LocalReport.DataSources.Add(ReportDataSource4);
                    #endregion

                    #region configurar reporte

                    directorioApp=AppDomain.CurrentDomain.BaseDirectory;
                    // The report definition is read from the application's base directory, so
                    // NotasClientes.rdlc must be deployed there.
                    path = Path.Combine(directorioApp, "NotasClientes.rdlc");

                    reportViewer1.LocalReport.ReportPath = path;
                    // Required for the file: logo paths built in the company query to load.
                    reportViewer1.LocalReport.EnableExternalImages = true;
                    reportViewer1.ShowParameterPrompts = true;

                    // The report must declare a parameter named numero; it is set before
                    // RefreshReport so the render uses it.
                    ReportParameter p1 = new ReportParameter("numero", numero);
                    reportViewer1.LocalReport.SetParameters(p1);

                    reportViewer1.RefreshReport();

                    #endregion

                }
                catch (Exception exce)
                {
                    // Any exception lands here, whether from the connection-string lookup, opening
                    // the connection, the queries or the report setup. The dialog is modal, owned
                    // by this form, and disposed once closed.
                    frmErrores fe = new frmErrores(exce);
                    fe.BringToFront();

                    fe.ShowDialog(this);

                    fe.Dispose();
                }
            }
        }

        #endregion

        /// <summary>
        /// base.Dispose also releases the ribbon and viewer, which were added to Controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Gives the ribbon a 27-pixel strip at the top and docks the viewer to fill the rest of
        /// the 819 by 548 client area; the Load handler is attached here.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(drarolorReporteNotasClientes));
            this.ribbon = new DevExpress.XtraBars.Ribbon.RibbonControl();
            this.reportViewer1 = new Microsoft.Reporting.WinForms.ReportViewer();
            ((System.ComponentModel.ISupportInitialize)(this.ribbon)).BeginInit();
            this.SuspendLayout();
            // 
            // ribbon
            // 
            this.ribbon.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.ribbon.ApplicationButtonText = null;
            this.ribbon.ExpandCollapseItem.Id = 0;
            this.ribbon.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.ribbon.ExpandCollapseItem});
            this.ribbon.Location = new System.Drawing.Point(0, 0);
            this.ribbon.MaxItemId = 1;
            this.ribbon.Name = "ribbon";
            this.ribbon.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonControlStyle.Office2010;
            this.ribbon.ShowApplicationButton = DevExpress.Utils.DefaultBoolean.False;
            this.ribbon.ShowCategoryInCaption = false;
            this.ribbon.ShowExpandCollapseButton = DevExpress.Utils.DefaultBoolean.False;
            this.ribbon.ShowFullScreenButton = DevExpress.Utils.DefaultBoolean.False;
            this.ribbon.ShowPageHeadersMode = DevExpress.XtraBars.Ribbon.ShowPageHeadersMode.Hide;
            this.ribbon.Size = new System.Drawing.Size(819, 27);
            this.ribbon.ToolbarLocation = DevExpress.XtraBars.Ribbon.RibbonQuickAccessToolbarLocation.Hidden;
            // 
            // reportViewer1
            // 
            this.reportViewer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.reportViewer1.Location = new System.Drawing.Point(0, 27);
            this.reportViewer1.Name = "reportViewer1";
            this.reportViewer1.Size = new System.Drawing.Size(819, 521);
            this.reportViewer1.TabIndex = 2;
            // 
            // drarolorReporteNotasClientes
            // 
            this.Appearance.BackColor = System.Drawing.Color.White;
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(819, 548);
            this.Controls.Add(this.reportViewer1);
            this.Controls.Add(this.ribbon);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "drarolorReporteNotasClientes";
            this.Ribbon = this.ribbon;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Notas clientes";
            this.Load += new System.EventHandler(this.drarolorReporteNotasClientes_Load);
            ((System.ComponentModel.ISupportInitialize)(this.ribbon)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
