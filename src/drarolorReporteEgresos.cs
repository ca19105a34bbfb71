/*
 * Builds a report for one Egresos1 document and shows it in the viewer that fills the form. The
 * number given to the constructor is stored until Load calls the loader. The loader opens one
 * connection and, through one adapter, fills a company-data table and one flat table of the
 * document header joined to each Egresos2 detail line. It registers both tables under the dataset
 * names the report expects, loads Egresos.rdlc from the application folder and passes the number
 * as the report parameter. Failures go to the shared error form.
 */
using System;
using DevExpress.XtraBars;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using Microsoft.Reporting.WinForms;
using System.Web;
namespace SELRAZO
{
    public class drarolorReporteEgresos : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        /// <summary>
        /// Ribbon across the top; it holds only its expand/collapse item.
        /// </summary>
        DevExpress.XtraBars.Ribbon.RibbonControl ribbon;
        Microsoft.Reporting.WinForms.ReportViewer reportViewer1;
       
        /// <summary>
        /// Document number that selects the Egresos1 header and its Egresos2 lines, and is also the
        /// report parameter; it stays empty until the constructor runs.
        /// </summary>
        string numero = "";
        #region Constructor

        /// <summary>
        /// The report is built later, in the Load handler, after this number is stored.
        /// </summary>
        public drarolorReporteEgresos(string pnumero)
        {
            InitializeComponent();
            numero = pnumero;
            
        }
        #endregion
        #region Metodos

        /// <summary>
        /// Hooked to Load in InitializeComponent; this is the only trigger for loading the report.
        /// </summary>
        private void drarolorReporteEgresos_Load(object sender, EventArgs e)
        {
            CargarReporte();
        }


        /// <summary>
        /// Fills the data sources and renders the report; on any exception the error form is shown
        /// and the viewer stays empty.
        /// </summary>
        private void CargarReporte()
        {
            SqlConnection cnn = new SqlConnection();
            SqlDataAdapter adapter = new SqlDataAdapter();
            DataTable info = new DataTable();
            DataTable egreso = new DataTable();
            DataTable gasto = new DataTable();
            string Ruta_Reporte;
            string dir;
            try
            {
                // Throws if the configuration has no entry with this name, which sends control to
                // the catch block.
                cnn.ConnectionString = ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                cnn.Open();
                adapter.SelectCommand = new SqlCommand();
                adapter.SelectCommand.Connection = cnn;

                // Clears sources from any earlier load so that each dataset name is added only
                // once.
                reportViewer1.LocalReport.DataSources.Clear();
                // The file: prefix turns the stored logo path into a URI the report can load as an
                // external image; this depends on EnableExternalImages below.
                adapter.SelectCommand.CommandText = string.Format(@"SELECT Nit, RazonSocial, NombreComercial, Direccion, Telefono, Celular, 
                                                                           'file:' + Logo as Logo, email, TipoEmpresa 
                                                                    FROM InformacionEmpresa");

                adapter.Fill(info);
                // Clearing keeps the shared command free of stale parameters before the next query
                // adds @numero.
                adapter.SelectCommand.Parameters.Clear();
                // The name passed to ReportDataSource must match a dataset in Egresos.rdlc.
                ReportDataSource Informacion = new ReportDataSource("InformacionEmpresa", info);
                reportViewer1.LocalReport.DataSources.Add(Informacion);


                // Returns one row per detail line, each repeating the header, supplier and bank
                // columns. A Factura that is null or empty falls back to documento. Valor_detalle
                // keeps the sign for 'D' lines and negates every other Naturaleza, so a 'C' line
                // of 500 gives -500. The inner joins drop the document when it has no detail lines
                // or when its header Nit has no supplier row; the left joins only leave the city,
                // detail supplier and bank columns null.
                adapter.SelectCommand.CommandText = string.Format(@"SELECT en.Numero, en.Mes, en.Anulado, en.Nit, en.Fecha, en.Valor, en.FormaPago, 
                                                                           en.IdConsecutivo as idConsecutivo, en.nrocheque as Cheque, en.Sello, 
                                                                           en.idBanco as idBancoOrigen, en.FechaModificacion, de.ID, 
                                                                           de.Nit AS Nit_detalle, 
                                                                           CASE WHEN ISNULL(de.Factura,'') <> '' THEN de.Factura ELSE de.documento END as factura, 
                                                                           de.Descripcion, de.IdCentroCosto, de.Naturaleza, 
                                                                           CASE WHEN de.Naturaleza='D' THEN de.Valor ELSE de.Valor*-1 END AS Valor_detalle, 
                                                                           P.RazonSocial, P.Contacto1, P.Direccion, P.Telefono1, P.IdCiudad, 
                                                                           P.Autoretenedor, P.Actividad, P.Nombre1, P.Nombre2, P.Apellido1, P.Apellido2,  
                                                                           P.Cuenta, P.Telefono2, P.Telefono3, P.Fax, P.Celular, P.Email, 
                                                                           P.Contacto2, P.Contacto3, P.Estado, P.DiasCredito, 
                                                                           P2.RazonSocial AS RazonSocialDetalle, c.Ciudad, 
                                                                           B.Banco as BancoOrigen, B.cuenta as CuentaBancariaOrigen, 
                                                                           BO.banco as BancoDestino, EN.cuentadestino, 
                                                                           '' as ValorLetras, en.valor, de.idconceptocontable, en.observaciones
                                                                    FROM Egresos1 AS en 
                                                                        INNER JOIN Egresos2 AS de ON en.Numero = de.Numero 
                                                                        INNER JOIN Proveedores AS P ON P.Nit = en.Nit 
                                                                        LEFT OUTER JOIN Bancos B ON B.IdBanco = en.idBanco
                                                                        LEFT OUTER JOIN Ciudades AS c ON P.IdCiudad = c.IdCiudad 
                                                                            AND P.IdDepartamento = c.IdDepartamento
                                                                        LEFT OUTER JOIN Proveedores AS P2 ON P2.Nit = de.Nit 
                                                                        LEFT OUTER JOIN bancosopciones BO ON BO.idbanco = EN.bancodestino
                                                                    WHERE (en.Numero = @numero)");
                adapter.SelectCommand.Parameters.AddWithValue("numero", numero);

                adapter.Fill(egreso);
                adapter.SelectCommand.Parameters.Clear();
                // The header-plus-detail rows go to the report under the dataset name DataSet1.
                ReportDataSource Informacion1 = new ReportDataSource("DataSet1", egreso);
                reportViewer1.LocalReport.DataSources.Add(Informacion1);


                dir = AppDomain.CurrentDomain.BaseDirectory;
                // Resolved from the application's base directory, so Egresos.rdlc must ship beside
                // the executable.
                Ruta_Reporte = Path.Combine(dir, "Egresos.rdlc");
                reportViewer1.LocalReport.ReportPath = Ruta_Reporte;
                // Needed so the file: logo URI from the company query can be rendered.
                reportViewer1.LocalReport.EnableExternalImages = true;
                reportViewer1.ShowParameterPrompts = true;


                // Egresos.rdlc must declare a parameter named numero, or SetParameters fails and
                // the error form is shown.
                ReportParameter inv = new ReportParameter("numero", numero);
                reportViewer1.LocalReport.SetParameters(inv);
                reportViewer1.RefreshReport();





            }
            catch (Exception ex)
            {
                // Modal over this form; the loader waits until the user closes it.
                var FormErrores = new SELRAZO.Formularios.frmErrores(ex);
                FormErrores.BringToFront();
                FormErrores.ShowDialog(this);
                FormErrores.Dispose();

            }
            finally
            {
                // Runs on every path, including when Open or Fill failed.
                adapter.Dispose();
                cnn.Close();
                cnn.Dispose();
                info.Dispose();
                gasto.Dispose();
                egreso.Dispose();
            }
        }

        #endregion

        #region Codigo generado por el diseñador
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Disposes the designer's component container when disposing explicitly, then the base
        /// form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Lays out a 27-pixel ribbon above a viewer that fills the remaining area, and connects
        /// Load to the handler that loads the report.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(drarolorReporteEgresos));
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
            this.ribbon.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonControlStyle.Office2007;
            this.ribbon.ShowApplicationButton = DevExpress.Utils.DefaultBoolean.True;
            this.ribbon.ShowCategoryInCaption = false;
            this.ribbon.ShowExpandCollapseButton = DevExpress.Utils.DefaultBoolean.True;
            this.ribbon.ShowFullScreenButton = DevExpress.Utils.DefaultBoolean.True;
            this.ribbon.ShowPageHeadersMode = DevExpress.XtraBars.Ribbon.ShowPageHeadersMode.Show;
            this.ribbon.Size = new System.Drawing.Size(819, 27);
            this.ribbon.ToolbarLocation = DevExpress.XtraBars.Ribbon.RibbonQuickAccessToolbarLocation.Below;
            // 
            // reportViewer1
            // 
            this.reportViewer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.reportViewer1.Location = new System.Drawing.Point(0, 27);
            this.reportViewer1.Name = "reportViewer1";
            this.reportViewer1.Size = new System.Drawing.Size(819, 521);
            this.reportViewer1.TabIndex = 2;
            // 
            // drarolorReporteEgresos
            // 
            this.Appearance.BackColor = System.Drawing.Color.White;
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(819, 548);
            this.Controls.Add(this.reportViewer1);
            this.Controls.Add(this.ribbon);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "drarolorReporteEgresos";
            this.Ribbon = this.ribbon;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Egresos";
            this.Load += new System.EventHandler(this.drarolorReporteEgresos_Load);
            ((System.ComponentModel.ISupportInitialize)(this.ribbon)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

    }
}
