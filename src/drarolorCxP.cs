/*
 * Shows a WinForms report of open accounts payable, one row per supplier invoice whose balance is
 * not zero, with its overdue-age bucket, optionally filtered by the NIT typed in the text box.
 * Opening the form copies the NIT passed to the constructor into the box and loads the report, and
 * the Ver reporte button and the Enter key also call CargarReporte. The report load and the chart
 * button each open their own connection through ConfigurarConexion, which reads the
 * "globalConexion" string from either the config file whose path was passed in or the
 * application's own config. The other buttons email an Excel copy of the loaded report or open a
 * chart window over the same query. Exceptions on the loading, mailing and chart paths appear in
 * the shared error dialog instead of propagating.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Configuration;
using System.Drawing;
using System.IO;
using Microsoft.Reporting.WinForms;
using SELRAZO.Formularios;

namespace SELRAZO
{
    public class drarolorCxP : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        private DevExpress.XtraBars.Ribbon.RibbonControl ribbon;
        private Microsoft.Reporting.WinForms.ReportViewer reportViewer1;
        private DevExpress.XtraEditors.SimpleButton btnConsultar;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        /// <summary>
        /// Holds the NIT filter that both queries read. Load overwrites it with the constructor
        /// value, so any text set before the form loads is replaced.
        /// </summary>
        public DevExpress.XtraEditors.TextEdit txtNit;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private DevExpress.XtraEditors.SimpleButton btnEnviarCorreo;
        private DevExpress.XtraEditors.SimpleButton btnGrafica;
        private DevExpress.XtraEditors.SimpleButton btnCancelar;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The NIT passed in at construction; it is copied into txtNit on Load and not read after
        /// that.
        /// </summary>
        String gNit = "";
        /// <summary>
        /// Path of a separate .config file that holds globalConexion. An empty value means the
        /// application's own config is used.
        /// </summary>
        String bd_Admin = "";
        /// <summary>
        /// Report name used as the key when ValidarPermisos asks the security layer for the user's
        /// permissions.
        /// </summary>
        string nombre_reporte = "";

        /// <summary>
        /// InitializeComponent runs first so the controls exist. The parameters are only stored
        /// here, and nothing is queried until the Load event.
        /// </summary>
        public drarolorCxP(String pnombre_reporte, String pNit,String bd)
        {
            InitializeComponent();
            gNit = pNit;
            bd_Admin = bd;
            nombre_reporte = pnombre_reporte;
        }

        /// <summary>
        /// The copy must come before CargarReporte, because the report reads its filter from
        /// txtNit, not from gNit.
        /// </summary>
        private void drarolorCxP_Load(object sender, EventArgs e)
        {
            txtNit.Text = gNit;
            CargarReporte();
        }

        /// <summary>
        /// Returns true without touching the database when the document's date falls in the current
        /// calendar month of the current year. Otherwise it asks the security layer for the user's
        /// permission row for this report. Example: a document from last month goes to the lookup,
        /// and a "False" in vermesesanteriores shows a warning and returns false.
        /// </summary>
        private bool ValidarPermisos(DateTime fechadocumento)
        {
            DataTable LocalTable = new DataTable();

            try
            {

                if (fechadocumento.Year == DateTime.Now.Year && fechadocumento.Month == DateTime.Now.Month)
                {
                    return true;
                }

                LocalTable = ReglasNegocio.clsSeguridad.ValidarPermisosReportes(nombre_reporte, drarolorLogin.IdUsuario);

                // Only the first row is read, and the column is compared as text, so any value
                // other than exactly "False" grants access. If the table has no rows, Rows[0]
                // throws and the catch returns false.
                switch (LocalTable.Rows[0]["vermesesanteriores"].ToString())
                {
                    case "False":
                        {
                            MessageBox.Show("El usuario logueado no tiene permiso para ver informes de meses anteriores!", "Permiso Inválido", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return false;
                        }
                    default:
                        return true;
                }

            }
            catch (Exception ex)
            {
                // Any error shows the shared error dialog modally and denies access.
                Formularios.frmErrores f = new Formularios.frmErrores(ex);
                f.BringToFront();
                f.ShowDialog(this);
                f.Dispose();
                return false;
            }
            finally
            {
                // Runs on every exit path, including the early return for the current month.
                LocalTable.Dispose();
            }

        }

        /// <summary>
        /// Sets the connection string on a connection the caller supplies, without opening it.
        /// </summary>
        private void ConfigurarConexion(SqlConnection sqlconexion)
        {
            try
            {
                // A non-empty bd_Admin is treated as the file path of an executable config.
                // OpenMappedExeConfiguration opens it so its connectionStrings section is read
                // instead of the running application's.
                if (!string.IsNullOrEmpty(this.bd_Admin))
                {
                    ExeConfigurationFileMap map = new ExeConfigurationFileMap();
                    map.ExeConfigFilename = this.bd_Admin;
                    System.Configuration.Configuration UiConfig = ConfigurationManager.OpenMappedExeConfiguration(map, ConfigurationUserLevel.None);
                    // If the mapped file has no "globalConexion" entry, the indexer yields null
                    // and this line throws, which the catch below wraps.
                    String stringConn = UiConfig.ConnectionStrings.ConnectionStrings["globalConexion"].ConnectionString;
                    sqlconexion.ConnectionString = stringConn;
                }
                else
                {
                    sqlconexion.ConnectionString = ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                }
            }
            catch (Exception ex)
            {
                // Rethrows with the config path and the original message in the text, and the
                // original exception as InnerException, so the callers' error dialog shows where
                // the connection came from.
                throw new Exception(string.Format("Error al configurar la conexión desde {0}: {1}", this.bd_Admin, ex.Message), ex);
            }
        }

        /// <summary>
        /// Rebuilds the report from scratch. It opens a connection, fills the invoice table and the
        /// company table, binds both as report data sources and points the viewer at cxp.rdlc
        /// beside the executable. It is called from Load, the Ver reporte button and Enter in
        /// txtNit.
        /// </summary>
        private void CargarReporte()
        {
            SqlConnection cn = new SqlConnection();
            SqlDataAdapter da = new SqlDataAdapter();
            DataTable dtReporte = new DataTable();
            DataTable dtEmpresa = new DataTable();
            String reportfile = "";
            String executablePath = "";

            try
            {
                ConfigurarConexion(cn);
                cn.Open();
                da.SelectCommand = new SqlCommand();
                da.SelectCommand.Connection = cn;

                // Removes the sources from the previous load, so each refresh binds only the two
                // tables added below.
                reportViewer1.LocalReport.DataSources.Clear();

                // An empty box means all suppliers. Any other text, upper-cased by the text box,
                // is matched exactly against cxp.nit.
                if (txtNit.Text != "")
                {
                    // Saldo is saldoinicial + creditos - debitos, and rows where it is zero are
                    // dropped; for example, 1000 + 200 - 1200 = 0 is left out. Dias_Vencida counts
                    // days from vencimiento to now, and CarteraXEdad buckets it: -5 gives Sin
                    // vencer, 15 gives 0 a 30, 45 gives 31 a 60 and 120 gives 90 o mas. The inner
                    // join keeps only invoices whose nit exists in proveedores.
                    da.SelectCommand.CommandText = string.Format(@"SELECT 
                                                                            cxp.numero as Factura, 
                                                                            documento as Documento_interno, 
                                                                            cxp.nit, 
                                                                            p.RazonSocial,
                                                                            saldoinicial + creditos - debitos as Saldo, 
                                                                            CxP.Fecha, 
                                                                            CxP.Vencimiento,
                                                                            DATEDIFF(DAY, cxp.vencimiento, GETDATE()) as Dias_Vencida,
                                                                            CASE 
                                                                                WHEN DATEDIFF(DAY, cxp.vencimiento, GETDATE()) < 0 THEN 'Sin vencer'
                                                                                WHEN DATEDIFF(DAY, cxp.vencimiento, GETDATE()) BETWEEN 0 AND 30 THEN '0 a 30'
                                                                                WHEN DATEDIFF(DAY, cxp.vencimiento, GETDATE()) BETWEEN 31 AND 60 THEN '31 a 60'
                                                                                WHEN DATEDIFF(DAY, cxp.vencimiento, GETDATE()) BETWEEN 61 AND 90 THEN '61 a 90'
                                                                                ELSE '90 o mas' 
                                                                            END as CarteraXEdad,
                                                                            p.Telefono1 as telefono
                                                                        FROM cxp 
                                                                        INNER JOIN proveedores p ON p.Nit = cxp.nit  
                                                                        WHERE saldoinicial + creditos - debitos <> 0 AND cxp.nit = ISNULL(@nit, cxp.nit)
                                                                        ORDER BY Fecha, Factura");
                    // On this path the value is always non-empty text, so the ISNULL fallback in
                    // the WHERE clause never applies.
                    da.SelectCommand.Parameters.AddWithValue("nit", txtNit.Text);
                    da.Fill(dtReporte);
                    // Cleared so the company query below, which runs on the same command, carries
                    // no leftover @nit parameter.
                    da.SelectCommand.Parameters.Clear();
                }
                else
                {
                    da.SelectCommand.CommandText = string.Format(@"SELECT   
                                                                            cxp.numero as Factura, 
                                                                            documento as Documento_interno, 
                                                                            cxp.nit, 
                                                                            p.RazonSocial,
                                                                            saldoinicial + creditos - debitos as Saldo, 
                                                                            CxP.Fecha, 
                                                                            CxP.Vencimiento,
                                                                            DATEDIFF(DAY, cxp.vencimiento, GETDATE()) as Dias_Vencida,
                                                                            CASE 
                                                                                WHEN DATEDIFF(DAY, cxp.vencimiento, GETDATE()) < 0 THEN 'Sin vencer'
                                                                                WHEN DATEDIFF(DAY, cxp.vencimiento, GETDATE()) BETWEEN 0 AND 30 THEN '0 a 30'
                                                                                WHEN DATEDIFF(DAY, cxp.vencimiento, GETDATE()) BETWEEN 31 AND 60 THEN '31 a 60'
                                                                                WHEN DATEDIFF(DAY, cxp.vencimiento, GETDATE()) BETWEEN 61 AND 90 THEN '61 a 90'
                                                                                ELSE '90 o mas' 
                                                                            END as CarteraXEdad,
                                                                            p.Telefono1 as telefono
                                                                        FROM cxp 
                                                                        INNER JOIN proveedores p ON p.Nit = cxp.nit  
                                                                        WHERE saldoinicial + creditos - debitos <> 0  
                                                                        ORDER BY Fecha, Factura");
                    da.Fill(dtReporte);
                    da.SelectCommand.Parameters.Clear();
                }

                // The name "cxp" must match a dataset name defined in the rdlc, or the report
                // cannot bind this table.
                ReportDataSource source = new ReportDataSource("cxp", dtReporte);
                reportViewer1.LocalReport.DataSources.Add(source);

                // Reuses the same adapter and open connection, and loads every row of
                // InformacionEmpresa.
                da.SelectCommand.CommandText = string.Format(@"select Nit, RazonSocial, NombreComercial, Direccion, Telefono, Celular, Logo, email, TipoEmpresa from InformacionEmpresa");
                da.Fill(dtEmpresa);
                da.SelectCommand.Parameters.Clear();

                // The second dataset, holding the company header columns; its name must also match
                // a dataset in the rdlc.
                ReportDataSource sourceEmpresa = new ReportDataSource("InformacionEmpresa", dtEmpresa);
                reportViewer1.LocalReport.DataSources.Add(sourceEmpresa);


                executablePath = System.AppDomain.CurrentDomain.BaseDirectory;
                // The definition is read from cxp.rdlc in the application's base directory, so
                // that file must be deployed next to the executable.
                reportfile = Path.Combine(executablePath, "cxp.rdlc");
                reportViewer1.LocalReport.ReportPath = reportfile;
                // Lets the report resolve images from external paths.
                reportViewer1.LocalReport.EnableExternalImages = true;
                reportViewer1.ShowParameterPrompts = true;

                // Renders the report with the data sources and path just configured.
                reportViewer1.RefreshReport();

            }
            catch (Exception ex)
            {
                // Errors from the connection, the queries or the report setup are shown modally,
                // and the form stays open.
                Formularios.frmErrores f = new Formularios.frmErrores(ex);
                f.BringToFront();
                f.ShowDialog(this);
                f.Dispose();
            }
            finally
            {
                // The connection is closed and disposed on every path, and the adapter and both
                // tables are disposed too.
                da.Dispose();
                cn.Close();
                cn.Dispose();
                dtReporte.Dispose();
                dtEmpresa.Dispose();
            }
        }

        private void btnConsultar_Click(object sender, EventArgs e)
        {
            CargarReporte();
        }

        /// <summary>
        /// Only a plain Enter triggers a reload, because KeyData includes modifier flags, so
        /// Shift+Enter does not match.
        /// </summary>
        private void txtNit_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Enter)
                CargarReporte();
        }

        /// <summary>
        /// Asks for confirmation, exports the loaded report to an Excel file in the temp folder
        /// under the application directory, and hands that file to the mail helper. The helper's
        /// result decides which message is shown.
        /// </summary>
        private void btnEnviarCorreo_Click(object sender, EventArgs e)
        {
            try
            {
                if (MessageBox.Show(string.Format("¿Está seguro de enviar el correo"), Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.No)
                    return;

                string datetime;
                string executablePath = System.AppDomain.CurrentDomain.BaseDirectory;
                string nombArchivo;
                datetime = DateTime.Now.ToString("yyyy-MM-dd");
                // The name is CUENTAS POR PAGAR_, then the yyyy-MM-dd date, then an underscore and
                // six characters of a new GUID starting at index 1. Several exports on the same
                // day therefore get different names.
                nombArchivo = "CUENTAS POR PAGAR_" + datetime + "_" + Guid.NewGuid().ToString().Substring(1, 6);


                Warning[] warnings;
                string[] streamids;
                string mimeType;
                string encoding;
                string extension;

                // Exports the report as it was last loaded, not the current text of txtNit, so a
                // NIT typed but not yet queried does not affect the file.
                byte[] bytes = this.reportViewer1.LocalReport.Render(
                    "Excel", null, out mimeType, out encoding, out extension, out streamids, out warnings);

                // The temp folder must already exist, because FileStream does not create
                // directories. FileMode.Create overwrites a file of the same name.
                string path = System.IO.Path.Combine(executablePath + @"temp\", nombArchivo + ".xls");

                using (var fs = new FileStream(path, FileMode.Create))
                {
                    fs.Write(bytes, 0, bytes.Length);
                    fs.Close();
                }

                // The subject formats the time with hh, a 12-hour clock value. A failed send is
                // signalled by the helper's boolean result, not by an exception.
                if (ReglasNegocio.General.EnviarCorreoInformes("CUENTAS POR PAGAR " + DateTime.Now.ToString("yyyy-MM-dd hh:mm"), "CUENTAS POR PAGAR", executablePath + @"temp\\" + nombArchivo + ".xls"))
                    MessageBox.Show("El correo se ha enviado correctamente!", Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                else
                    MessageBox.Show("El correo no se envió correctamente, por favor verifique!", Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            catch (Exception ex)
            {
                Formularios.frmErrores f = new Formularios.frmErrores(ex);
                f.BringToFront();
                f.ShowDialog(this);
                f.Dispose();
            }
        }

        /// <summary>
        /// Runs the same invoice query as CargarReporte, with the same NIT rule, and opens a chart
        /// window over the result without blocking this form.
        /// </summary>
        private void btnGrafica_Click(object sender, EventArgs e)
        {
            SqlConnection cn = new SqlConnection();
            SqlDataAdapter da = new SqlDataAdapter();
            DataTable dtReporte = new DataTable();
            try
            {
                ConfigurarConexion(cn);
                cn.Open();
                da.SelectCommand = new SqlCommand();
                da.SelectCommand.Connection = cn;

                if (txtNit.Text != "")
                {
                    // This SQL must stay identical to the copy in CargarReporte, or the chart and
                    // the report will show different rows.
                    da.SelectCommand.CommandText = string.Format(@"SELECT 
                                                                            cxp.numero as Factura, 
                                                                            documento as Documento_interno, 
                                                                            cxp.nit, 
                                                                            p.RazonSocial,
                                                                            saldoinicial + creditos - debitos as Saldo, 
                                                                            CxP.Fecha, 
                                                                            CxP.Vencimiento,
                                                                            DATEDIFF(DAY, cxp.vencimiento, GETDATE()) as Dias_Vencida,
                                                                            CASE 
                                                                                WHEN DATEDIFF(DAY, cxp.vencimiento, GETDATE()) < 0 THEN 'Sin vencer'
                                                                                WHEN DATEDIFF(DAY, cxp.vencimiento, GETDATE()) BETWEEN 0 AND 30 THEN '0 a 30'
                                                                                WHEN DATEDIFF(DAY, cxp.vencimiento, GETDATE()) BETWEEN 31 AND 60 THEN '31 a 60'
                                                                                WHEN DATEDIFF(DAY, cxp.vencimiento, GETDATE()) BETWEEN 61 AND 90 THEN '61 a 90'
                                                                                ELSE '90 o mas' 
                                                                            END as CarteraXEdad,
                                                                            p.Telefono1 as telefono
                                                                        FROM cxp 
                                                                        INNER JOIN proveedores p ON p.Nit = cxp.nit  
                                                                        WHERE saldoinicial + creditos - debitos <> 0 AND cxp.nit = ISNULL(@nit, cxp.nit)
                                                                        ORDER BY Fecha, Factura");
                    da.SelectCommand.Parameters.AddWithValue("nit", txtNit.Text);
                    da.Fill(dtReporte);
                    da.SelectCommand.Parameters.Clear();
                }
                else
                {
                    da.SelectCommand.CommandText = string.Format(@"SELECT 
                                                                            cxp.numero as Factura, 
                                                                            documento as Documento_interno, 
                                                                            cxp.nit, 
                                                                            p.RazonSocial,
                                                                            saldoinicial + creditos - debitos as Saldo, 
                                                                            CxP.Fecha, 
                                                                            CxP.Vencimiento,
                                                                            DATEDIFF(DAY, cxp.vencimiento, GETDATE()) as Dias_Vencida,
                                                                            CASE 
                                                                                WHEN DATEDIFF(DAY, cxp.vencimiento, GETDATE()) < 0 THEN 'Sin vencer'
                                                                                WHEN DATEDIFF(DAY, cxp.vencimiento, GETDATE()) BETWEEN 0 AND 30 THEN '0 a 30'
                                                                                WHEN DATEDIFF(DAY, cxp.vencimiento, GETDATE()) BETWEEN 31 AND 60 THEN '31 a 60'
                                                                                WHEN DATEDIFF(DAY, cxp.vencimiento, GETDATE()) BETWEEN 61 AND 90 THEN '61 a 90'
                                                                                ELSE '90 o mas' 
                                                                            END as CarteraXEdad,
                                                                            p.Telefono1 as telefono
                                                                        FROM cxp 
                                                                        INNER JOIN proveedores p ON p.Nit = cxp.nit  
                                                                        WHERE saldoinicial + creditos - debitos <> 0  
                                                                        ORDER BY Fecha, Factura");
                    da.Fill(dtReporte);
                    da.SelectCommand.Parameters.Clear();
                }
                // Show is modeless, so control returns to this form while the chart window stays
                // open.
                drarolorGraficar f = new drarolorGraficar("CUENTAS POR PAGAR", dtReporte);
                f.BringToFront();
                f.StartPosition = FormStartPosition.CenterScreen;
                f.Show();

            }
            catch (Exception ex)
            {
                Formularios.frmErrores f = new Formularios.frmErrores(ex);
                f.BringToFront();
                f.ShowDialog(this);
                f.Dispose();
            }
            finally
            {
                da.Dispose();
                cn.Close();
                cn.Dispose();
                dtReporte.Dispose();
            }
        }

        private void btnCancelar_Click(object sender, EventArgs e)
        {
            // Close runs the form's normal closing path, which ends in the Dispose override below.
            this.Close();
        }

        /// <summary>
        /// components holds the non-control components created at setup. It is disposed only on
        /// explicit disposal, and then the base class releases the controls.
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
        /// Builds and lays out the controls and wires the handlers: Load, KeyDown on txtNit, and
        /// Click on each of the four buttons. txtNit upper-cases its input and caps it at 50
        /// characters, which shapes the NIT the queries receive.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(drarolorCxP));
            this.ribbon = new DevExpress.XtraBars.Ribbon.RibbonControl();
            this.reportViewer1 = new Microsoft.Reporting.WinForms.ReportViewer();
            this.txtNit = new DevExpress.XtraEditors.TextEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.btnConsultar = new DevExpress.XtraEditors.SimpleButton();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.btnCancelar = new DevExpress.XtraEditors.SimpleButton();
            this.btnGrafica = new DevExpress.XtraEditors.SimpleButton();
            this.btnEnviarCorreo = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.ribbon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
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
            this.reportViewer1.Location = new System.Drawing.Point(0, 0);
            this.reportViewer1.Name = "reportViewer1";
            this.reportViewer1.Size = new System.Drawing.Size(819, 456);
            this.reportViewer1.TabIndex = 2;
            // 
            // txtNit
            // 
            this.txtNit.EnterMoveNextControl = true;
            this.txtNit.Location = new System.Drawing.Point(56, 11);
            this.txtNit.Name = "txtNit";
            this.txtNit.Properties.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtNit.Properties.Appearance.Options.UseFont = true;
            this.txtNit.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtNit.Properties.MaxLength = 50;
            this.txtNit.Size = new System.Drawing.Size(154, 20);
            this.txtNit.TabIndex = 118;
            this.txtNit.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtNit_KeyDown);
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Font = new System.Drawing.Font("Tahoma", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl1.Location = new System.Drawing.Point(11, 11);
            this.labelControl1.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(39, 17);
            this.labelControl1.TabIndex = 71;
            this.labelControl1.Text = "Nit/CC";
            // 
            // btnConsultar
            // 
            this.btnConsultar.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.btnConsultar.Image = ((System.Drawing.Image)(resources.GetObject("btnConsultar.Image")));
            this.btnConsultar.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
            this.btnConsultar.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.btnConsultar.Location = new System.Drawing.Point(261, 5);
            this.btnConsultar.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnConsultar.Name = "btnConsultar";
            this.btnConsultar.Size = new System.Drawing.Size(110, 36);
            this.btnConsultar.TabIndex = 70;
            this.btnConsultar.Text = "Ver reporte";
            this.btnConsultar.Click += new System.EventHandler(this.btnConsultar_Click);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 27);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.btnCancelar);
            this.splitContainer1.Panel1.Controls.Add(this.btnGrafica);
            this.splitContainer1.Panel1.Controls.Add(this.btnEnviarCorreo);
            this.splitContainer1.Panel1.Controls.Add(this.labelControl1);
            this.splitContainer1.Panel1.Controls.Add(this.btnConsultar);
            this.splitContainer1.Panel1.Controls.Add(this.txtNit);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.reportViewer1);
            this.splitContainer1.Size = new System.Drawing.Size(819, 507);
            this.splitContainer1.SplitterDistance = 47;
            this.splitContainer1.TabIndex = 70;
            // 
            // btnCancelar
            // 
            this.btnCancelar.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancelar.Appearance.ForeColor = System.Drawing.Color.Black;
            this.btnCancelar.Appearance.Options.UseFont = true;
            this.btnCancelar.Appearance.Options.UseForeColor = true;
            this.btnCancelar.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.btnCancelar.Image = global::SELRAZO.Properties.Resources.Salir_32x32;
            this.btnCancelar.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.btnCancelar.Location = new System.Drawing.Point(616, 5);
            this.btnCancelar.Margin = new System.Windows.Forms.Padding(4);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size(104, 35);
            this.btnCancelar.TabIndex = 193;
            this.btnCancelar.Text = "Salir";
            this.btnCancelar.ToolTip = "Cancelar";
            this.btnCancelar.Click += new System.EventHandler(this.btnCancelar_Click);
            // 
            // btnGrafica
            // 
            this.btnGrafica.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnGrafica.Appearance.Options.UseFont = true;
            this.btnGrafica.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.btnGrafica.Image = ((System.Drawing.Image)(resources.GetObject("btnGrafica.Image")));
            this.btnGrafica.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.btnGrafica.Location = new System.Drawing.Point(377, 5);
            this.btnGrafica.Name = "btnGrafica";
            this.btnGrafica.Size = new System.Drawing.Size(113, 36);
            this.btnGrafica.TabIndex = 190;
            this.btnGrafica.Text = "Cubo";
            this.btnGrafica.Click += new System.EventHandler(this.btnGrafica_Click);
            // 
            // btnEnviarCorreo
            // 
            this.btnEnviarCorreo.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.btnEnviarCorreo.Image = ((System.Drawing.Image)(resources.GetObject("btnEnviarCorreo.Image")));
            this.btnEnviarCorreo.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.btnEnviarCorreo.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.btnEnviarCorreo.Location = new System.Drawing.Point(496, 5);
            this.btnEnviarCorreo.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnEnviarCorreo.Name = "btnEnviarCorreo";
            this.btnEnviarCorreo.Size = new System.Drawing.Size(113, 36);
            this.btnEnviarCorreo.TabIndex = 119;
            this.btnEnviarCorreo.Text = "Enviar Correo";
            this.btnEnviarCorreo.Click += new System.EventHandler(this.btnEnviarCorreo_Click);
            // 
            // drarolorCxP
            // 
            this.Appearance.BackColor = System.Drawing.Color.White;
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(819, 534);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.ribbon);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "drarolorCxP";
            this.Ribbon = this.ribbon;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "CxP";
            this.Load += new System.EventHandler(this.drarolorCxP_Load);
            ((System.ComponentModel.ISupportInitialize)(this.ribbon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNit.Properties)).EndInit();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
