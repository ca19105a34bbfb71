/*
 * Shows a printable view of one inventory transfer. The number passed to the constructor filters
 * three queries run when the form loads: company data, the transfer header with its origin and
 * destination warehouses, and the transfer lines with per-line totals including taxes. Each result
 * fills a DataTable bound to TrasladoInventario.rdlc under the dataset name the report expects.
 * The queries share one open connection and one command whose parameters are cleared after each
 * Fill. The number is then passed as the report parameter and the report is rendered, or any
 * exception is shown in frmErrores.
 */
using DevExpress.XtraBars.Ribbon;
using System;
using System.Data;
using System.Windows.Forms;
using SELRAZO.Formularios;
using DevExpress.XtraNavBar;
using Microsoft.Reporting.WinForms;
using System.IO;

namespace SELRAZO
{
    /// <summary>
    /// Ribbon form hosting a single report viewer for the transfer printout.
    /// </summary>
    public class drarolorReporteTrasladoInventario : RibbonForm
    {
        private RibbonControl ribbon;
        private ReportViewer reportViewer1;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Transfer number used by the header and detail queries and as the report parameter
        /// numero.
        /// </summary>
        string numero = "";

        /// <summary>
        /// InitializeComponent attaches the Load handler before the number is stored; since Load
        /// fires only when the form is shown, the number is set first.
        /// </summary>
        public drarolorReporteTrasladoInventario( string pnumero)
        {
            InitializeComponent();
            numero = pnumero;
        }

        #region Load form
        /// <summary>
        /// Builds the report once, when the form is first shown.
        /// </summary>
        private void drarolorReporteTrasladoInventario_Load(object sender, EventArgs e)
        {
            CargarReporte();
        }
        #endregion

        #region Functions

        private void CargarReporte()
        {
            // The connection, adapter and three tables are released when the method exits, whether
            // the report loaded or an error was shown.
            using (System.Data.SqlClient.SqlConnection cone = new System.Data.SqlClient.SqlConnection())
            using (System.Data.SqlClient.SqlDataAdapter da = new System.Data.SqlClient.SqlDataAdapter())
            using (DataTable dt = new DataTable())
            using (DataTable dtDetails = new DataTable())
            using (DataTable Empresas = new DataTable())
            {
                String path = "";
                String directorioApp = "";
                try
                {
                    #region Cargar datos del servidor
                    //cargar los origenes de datos
                    cone.ConnectionString = System.Configuration.ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                    // Stays open for the three Fill calls that follow on the shared command.
                    cone.Open();

                    //Informacion de la empresa
                    da.SelectCommand = new System.Data.SqlClient.SqlCommand();

                    da.SelectCommand.Connection = cone;

                    // Drops earlier bindings so only the three sources added below are bound.
                    reportViewer1.LocalReport.DataSources.Clear();

                    da.SelectCommand.CommandText =
                    String.Format(@"SELECT 
                                                                       Nit, 
                                                                       RazonSocial, 
                                                                       NombreComercial, 
                                                                       Direccion, 
                                                                       Telefono, 
                                                                       Celular, 
                                                                       'file:' + Logo AS Logo, 
                                                                       email, 
                                                                       TipoEmpresa 
                                                                    FROM InformacionEmpresa");

                    // The logo column carries a file: prefix so the report can treat it as an
                    // external image path; EnableExternalImages below makes that load possible.
                    da.Fill(Empresas);

                    da.SelectCommand.Parameters.Clear();

                    // Each source name must match a dataset in TrasladoInventario.rdlc; a mismatch
                    // leaves that dataset without rows.
                    ReportDataSource ReportDataSource1 = new ReportDataSource("InformacionEmpresa", Empresas);
                    reportViewer1.LocalReport.DataSources.Add(ReportDataSource1);

                    //ENCABEZADO
                    da.SelectCommand.CommandText =
                    String.Format(@"SELECT EN.FechaCreacion as Fecha, UPPER(BO.Descripcion) as BodegaOrigen, UPPER(BD.Descripcion) as BodegaDestino, UPPER(EN.observaciones) as Observaciones
                                                                        FROM      Traslados1 EN
                                                                        INNER JOIN Bodegas BO ON EN.IdBodegaOrigen = BO.IdBodega  
                                                                        INNER JOIN Bodegas BD on EN.IdBodegaDestino=BD.IdBodega  
                                                                        WHERE     (EN.Numero = @numero)");

                    // Bodegas is joined twice, as BO for origin and BD for destination; both are
                    // inner joins, so a transfer whose either warehouse id is missing returns no
                    // header row. Descriptions and observations are upper-cased in SQL.
                    da.SelectCommand.Parameters.AddWithValue("numero", numero);
                    da.Fill(dt);

                    da.SelectCommand.Parameters.Clear();

                    // The header is bound as DataSet2, while the lines below use DataSet1.
                    ReportDataSource ReportDataSource2 = new ReportDataSource("DataSet2", dt);
                    reportViewer1.LocalReport.DataSources.Add(ReportDataSource2);

                    //DETALLE
                    da.SelectCommand.CommandText =
                    String.Format(@"SELECT     DE.IdReferencia, DE.Descripcion,  (SELECT TOP 1 Unidad from Unidades u where u.idunidad=DE.idunidad)  as IdUnidad, 
                                                                        DE.loteorigen as lote, DE.Cantidad , ROUND((DE.Valor+(DE.Valor*(ISNULL(de.iva,0)/100.00))+(DE.Valor*(ISNULL(de.imp_icui,0)/100.00))+(ISNULL(de.ipc,0))+(ISNULL(de.imp_ibua,0)))*DE.cantidad,0)  AS Total, 
                                                                          EN.Observaciones, DE.Valor, EN.Numero 
                                                                          --Impuestos
                                                                        , ISNULL(de.iva,0) as iva, ISNULL(de.imp_icui,0) as icui, ISNULL(de.ipc,0) as ipc, ISNULL(de.imp_ibua,0) as ibua 
                                                                          FROM         Traslados2 DE INNER JOIN
                                                                          Traslados1 EN ON DE.Numero = EN.Numero 
                                                                          INNER JOIN Referencias ON DE.IdReferencia = Referencias.IdReferencia   AND DE.IdReferencia = Referencias.IdReferencia  
                                                                          LEFT OUTER JOIN
                                                                          Bodegas ON EN.IdBodegaDestino = Bodegas.IdBodega   AND EN.IdBodegaDestino = Bodegas.IdBodega  
                                                                          WHERE     (EN.Numero = @numero)
                                                                          --(EN.Numero = 'TRB1')"
                    );
                    // Each line's Total is (Valor + Valor*iva/100 + Valor*icui/100 + ipc + ibua) *
                    // Cantidad, rounded to whole units, with null taxes read as 0. Dividing by
                    // 100.00 keeps the percentage fractional, so Valor 1000, iva 19, icui 0, ipc
                    // 50, ibua 0 and Cantidad 3 give (1000+190+0+50+0)*3 = 3720. The IdUnidad
                    // column holds the Unidad text from Unidades, or null when no unit matches.
                    // Lines whose reference is missing from Referencias are dropped.
                    da.SelectCommand.Parameters.AddWithValue("numero", numero);
                    da.Fill(dtDetails);

                    da.SelectCommand.Parameters.Clear();

                    // Detail lines are bound as DataSet1.
                    ReportDataSource ReportDataSource3 = new ReportDataSource("DataSet1", dtDetails);
                    reportViewer1.LocalReport.DataSources.Add(ReportDataSource3);

                    #endregion

                    #region configurar reporte

                    directorioApp=AppDomain.CurrentDomain.BaseDirectory;
                    // TrasladoInventario.rdlc is loaded from the application's base directory.
                    path = Path.Combine(directorioApp, "TrasladoInventario.rdlc");

                    reportViewer1.LocalReport.ReportPath = path;
                    // Needed for the file: logo path from the company query to render.
                    reportViewer1.LocalReport.EnableExternalImages = true;
                    reportViewer1.ShowParameterPrompts = true;

                    // The report must declare a numero parameter; it is set before RefreshReport
                    // so the render sees it.
                    ReportParameter p1 = new ReportParameter("numero", numero);
                    reportViewer1.LocalReport.SetParameters(p1);

                    reportViewer1.RefreshReport();

                    #endregion
                }
                catch (Exception exce)
                {
                    // Any failure from configuration, connection, queries or report setup ends
                    // here and is shown in a modal dialog owned by this form.
                    frmErrores fe = new frmErrores(exce);
                    fe.BringToFront();

                    fe.ShowDialog(this);

                    // The dialog is disposed once ShowDialog returns, after the user closes it.
                    fe.Dispose();
                }
            }
        }

        #endregion

        /// <summary>
        /// base.Dispose releases the ribbon and viewer held in Controls.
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
        /// Places a 27-pixel ribbon at the top, docks the viewer to fill the 819 by 548 client
        /// area, and attaches the Load handler.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(drarolorReporteTrasladoInventario));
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
            // drarolorReporteTrasladoInventario
            // 
            this.Appearance.BackColor = System.Drawing.Color.White;
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(819, 548);
            this.Controls.Add(this.reportViewer1);
            this.Controls.Add(this.ribbon);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "drarolorReporteTrasladoInventario";
            this.Ribbon = this.ribbon;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Traslado inventario";
            this.Load += new System.EventHandler(this.drarolorReporteTrasladoInventario_Load);
            ((System.ComponentModel.ISupportInitialize)(this.ribbon)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
