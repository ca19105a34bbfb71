/*
 * Builds the expense accrual report for one document number and shows it in the viewer that fills
 * the form. The number given to the constructor is kept in a field until the Load event runs the
 * loader. The loader opens one connection and reuses one adapter for three queries: company data,
 * the document header and its detail lines. It registers each result table under the dataset name
 * the report definition expects, then points the viewer at the .rdlc file in the application
 * folder and passes the same number as a report parameter.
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
    public class drarolorReporteCausacionGastos : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        /// <summary>
        /// Ribbon docked across the top; it holds only its expand/collapse item.
        /// </summary>
        DevExpress.XtraBars.Ribbon.RibbonControl ribbon;
        Microsoft.Reporting.WinForms.ReportViewer reportViewer1;
        /// <summary>
        /// Document number that selects the Gastos1 header and its gastos2 lines, and is also
        /// passed as the report parameter; it stays empty until the constructor sets it.
        /// </summary>
        string numero = "";

        #region Constructor

        /// <summary>
        /// The report is not built here: Load fires after construction, so the number is already
        /// set when the loader reads it.
        /// </summary>
        public drarolorReporteCausacionGastos(string pnumero)
        {
            InitializeComponent();
            numero = pnumero;

        }

        #endregion
        #region Metodos

        /// <summary>
        /// Hooked to Load in InitializeComponent; this is the only place the report is loaded.
        /// </summary>
        private void drarolorReporteCausacionGastos_Load(object sender, EventArgs e)
        {
            CargarReporte();
        }



        /// <summary>
        /// Fills the viewer's local data sources and renders the report; any exception is shown in
        /// the error form, and the report is left unrendered.
        /// </summary>
        private void CargarReporte()
        {
            SqlConnection cnn = new SqlConnection();
            SqlDataAdapter adapter = new SqlDataAdapter();
            DataTable info = new DataTable();
            DataTable gasto1 = new DataTable();
            DataTable gasto2 = new DataTable();
            string Ruta_Reporte;
            string dir;
            try
            {
                // The connection string must exist in the application configuration under this
                // name; if it is missing, the lookup throws and the error form appears.
                cnn.ConnectionString = ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                cnn.Open();
                adapter.SelectCommand = new SqlCommand();
                adapter.SelectCommand.Connection = cnn;

                // Removes earlier sources so that the names added below are not registered twice.
                reportViewer1.LocalReport.DataSources.Clear();
                // Prefixing the logo path with file: lets the report load it as an external image,
                // which only works because EnableExternalImages is set below.
                adapter.SelectCommand.CommandText = string.Format("SELECT Nit, RazonSocial, NombreComercial, Direccion, Telefono, Celular, ('file:' + Logo) as Logo, email, TipoEmpresa FROM InformacionEmpresa");

                adapter.Fill(info);
                // Clearing after every Fill lets the next query add @numero again without a
                // duplicate parameter name on the shared command.
                adapter.SelectCommand.Parameters.Clear();
                // Each ReportDataSource name must match a dataset name declared in the .rdlc file,
                // or that dataset gets no data.
                ReportDataSource Informacion = new ReportDataSource("InformacionEmpresa", info);
                reportViewer1.LocalReport.DataSources.Add(Informacion);

                // Header only: the inner join to Proveedores drops the document if its Nit has no
                // supplier row.
                adapter.SelectCommand.CommandText = string.Format(@"select en.Numero,en.Factura,en.Fecha,en.Nit,p.RazonSocial, en.Observaciones,p.Telefono1,p.Direccion
                                                        from Gastos1 en 
                                                        inner join Proveedores p on p.nit=EN.nit 
                                                        WHERE EN.numero=@numero");
                adapter.SelectCommand.Parameters.AddWithValue("numero", numero);

                adapter.Fill(gasto1);
                adapter.SelectCommand.Parameters.Clear();
                ReportDataSource Informacion1 = new ReportDataSource("DataSet3", gasto1);
                reportViewer1.LocalReport.DataSources.Add(Informacion1);

                // Splits each line's value by Naturaleza: a 'D' line of 1000 gives debito 1000 and
                // credito 0, and a 'C' line gives the reverse. Other codes give 0 in both. With
                // descuento 10 and IVA 19, ValorDescuento is 1000*10/100 = 100 and ValorIVA is
                // (1000-100)*19/100 = 171.
                adapter.SelectCommand.CommandText = string.Format(@"select en.Numero,en.Factura,en.Fecha,en.Nit,p.RazonSocial,de.Descripcion as concepto,en.Observaciones,p.Telefono1,p.Direccion,de.documento as Documento,de.Naturaleza, 
                                                        case when de.Naturaleza='D' then de.valor else 0 end as debito,
                                                        case when de.Naturaleza='C' then de.valor else 0 end as credito,de.IVA,de.descuento,
                                                         (de.Valor*de.descuento)/(100)as ValorDescuento,
                                                         ((de.valor)-(de.Valor*de.descuento)/(100))*de.IVA/100 as ValorIVA, 
                                                        en.total, en.totaliva, en.retefuente, en.reteiva, en.reteica, en.subtotal
                                                        from Gastos1 en inner join gastos2 de on en.Numero=de.Numero 
                                                        inner join Proveedores p on p.nit=de.nit 
                                                        left join ConceptosContables c on c.IdConceptoContable=de.IdConceptoContable
                                                        WHERE de.numero=@numero");
                adapter.SelectCommand.Parameters.AddWithValue("numero", numero);

                adapter.Fill(gasto2);
                adapter.SelectCommand.Parameters.Clear();
                ReportDataSource Informacion2= new ReportDataSource("DataSet1", gasto2);
                reportViewer1.LocalReport.DataSources.Add(Informacion2);
                dir = AppDomain.CurrentDomain.BaseDirectory;
                // The .rdlc file is resolved from the application's base directory, so it has to
                // be deployed next to the executable.
                Ruta_Reporte = Path.Combine(dir, "CausacionGastos.rdlc");
                reportViewer1.LocalReport.ReportPath = Ruta_Reporte;
                reportViewer1.LocalReport.EnableExternalImages = true;
                reportViewer1.ShowParameterPrompts = true;


                // The report definition must declare a parameter named numero for SetParameters to
                // accept this.
                ReportParameter inv = new ReportParameter("numero", numero);
                reportViewer1.LocalReport.SetParameters(inv);
                reportViewer1.RefreshReport();





            }
            catch (Exception ex)
            {
                // Shown modally over this form, so the loader does not continue until the user
                // closes it.
                var FormErrores = new SELRAZO.Formularios.frmErrores(ex);
                FormErrores.BringToFront();
                FormErrores.ShowDialog(this);
                FormErrores.Dispose();

            }
            finally
            {
                // Runs on both success and failure; Close is harmless if Open never succeeded.
                adapter.Dispose();
                cnn.Close();
                cnn.Dispose();
                info.Dispose();
                gasto2.Dispose();
                gasto1.Dispose();
            }
        }




        #endregion



        #region Codigo generado por el diseñador
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Disposes the designer's component container when the form is disposed explicitly, then
        /// lets the base form release its own resources.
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
        /// Creates the ribbon (27 pixels high) and the viewer that fills the rest of the client
        /// area, and wires Load to the handler that triggers the report.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(drarolorReporteCausacionGastos));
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
            // drarolorReporteCausacionGastos
            // 
            this.Appearance.BackColor = System.Drawing.Color.White;
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(819, 548);
            this.Controls.Add(this.reportViewer1);
            this.Controls.Add(this.ribbon);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "drarolorReporteCausacionGastos";
            this.Ribbon = this.ribbon;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Causación de gastos";
            this.Load += new System.EventHandler(this.drarolorReporteCausacionGastos_Load);
            ((System.ComponentModel.ISupportInitialize)(this.ribbon)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion


    }
}
