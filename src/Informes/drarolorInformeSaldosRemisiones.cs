/*
 * Shows a report of remission lines that still have a pending quantity in a ReportViewer. When the
 * form loads, CargarReporte gets a connection string through ConfigurarConexion, either from the
 * config file whose path was passed as bd or from the application's own config. It then fills one
 * table with company data and one with the pending lines, binds both to
 * InformeRemisionesPendientes.rdlc and refreshes the viewer. Both queries share one adapter,
 * command and open connection, and the finally block releases them whether loading worked or not.
 */
namespace SELRAZO.Informes {
    using System;
    using System.Data;
    using System.Data.SqlClient;
    using System.Drawing;
    using System.Windows.Forms;
    using System.IO;
    using Microsoft.Reporting.WinForms;
    using SELRAZO.Formularios;
    using System.Configuration;

    public class drarolorInformeSaldosRemisiones : System.Windows.Forms.Form {
        /// <summary>
        /// Path to another .config file that holds the globalConexion connection string. The
        /// parameterless constructor leaves it empty, and then the application's own config is
        /// used.
        /// </summary>
        string bd_Admin = "";
        string nombre_reporte = "";
        private System.Windows.Forms.Panel panel1;
        System.ComponentModel.IContainer components = null;
        private ReportViewer reportViewer1;
        //*********************************************

        public drarolorInformeSaldosRemisiones() {
            // With this constructor bd_Admin stays empty, so ConfigurarConexion falls back to the
            // application's config file.
            InitializeComponent();            
        }

        /// <summary>
        /// ConfigurarConexion reads bd as a file path, not as a database name or a connection
        /// string.
        /// </summary>
        public drarolorInformeSaldosRemisiones(string pnombre_reporte, string bd) {
            InitializeComponent();
            bd_Admin = bd;
            nombre_reporte = pnombre_reporte;
        }
        //*********************************************
        private void drarolorReporteRemisiones_Load(object sender, EventArgs e) {
            // Load is wired to this handler in InitializeComponent, so the report is built once,
            // before the form first appears. CargarReporte shows its own errors, so this catch
            // only sees what escapes its finally block.
            try {
                CargarReporte();
            } catch (Exception ex) {
                SELRAZO.Formularios.frmErrores frm = new SELRAZO.Formularios.frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
        }               
        //******************************
        private void ConfigurarConexion(SqlConnection sqlconexion)
        {
            try
            {
                // An empty path selects the application's own config. Any other value must point
                // to a readable .config file with a globalConexion entry.
                if (!string.IsNullOrEmpty(bd_Admin))
                {
                    ExeConfigurationFileMap map = new ExeConfigurationFileMap();
                    map.ExeConfigFilename = bd_Admin;

                    // OpenMappedExeConfiguration reads the file at that path as if it were an
                    // executable's config, with no user-level config layered on top.
                    System.Configuration.Configuration config = ConfigurationManager.OpenMappedExeConfiguration(map, ConfigurationUserLevel.None);
                    string conn = config.ConnectionStrings.ConnectionStrings["globalConexion"].ConnectionString;
                    sqlconexion.ConnectionString = conn;                     
                }
                else
                {
                    sqlconexion.ConnectionString = ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                }
            }
            catch (Exception ex)
            {
                // Any failure here is rethrown with the path in the message and the original kept
                // as InnerException. That includes a missing globalConexion entry, whose null
                // lookup fails on .ConnectionString. The catch in CargarReporte then shows it.
                throw new Exception(string.Format("Error al configurar la conexión desde {0}: {1}", bd_Admin, ex.Message), ex);
            }
        }
        //*******************************************
        private void CargarReporte() {
            SqlConnection sqlconexion = new SqlConnection();
            SqlDataAdapter sqldatatabla = new SqlDataAdapter();

            DataTable dtResultado = new DataTable();
            DataTable dtDetalle = new DataTable();
            DataTable dtFactura1 = new DataTable();
            DataTable dtFactura2 = new DataTable();
            DataTable dtFactura3 = new DataTable();

            string strruta = "";
            string strDirActual = "";

            try
            {
                // The connection string must be set before Open. If this throws, control jumps to
                // the catch with the connection never opened, and Close in finally does nothing to
                // it.
                ConfigurarConexion(sqlconexion);
                sqlconexion.Open();                
                sqldatatabla.SelectCommand = new SqlCommand();
                sqldatatabla.SelectCommand.Connection = sqlconexion;
                // Clearing first stops data sources from an earlier load from piling up beside the
                // two added below.
                this.reportViewer1.LocalReport.DataSources.Clear();

                // Returns the company data. tiporegimen is the description of the company's
                // TipoEmpresa code, and TOP 1 keeps that subquery to a single value even if the
                // code appears more than once.
                sqldatatabla.SelectCommand.CommandText = string.Format(@"SELECT  
                                                                        Nit, 
                                                                        RazonSocial, 
                                                                        Direccion, 
                                                                        Telefono, 
                                                                        Celular, 
                                                                        Logo, 
                                                                        email, 
                                                                        TipoEmpresa,
                                                                        (SELECT TOP 1 Descripcion 
                                                                         FROM TipoEmpresa 
                                                                         WHERE Codigo = InformacionEmpresa.TipoEmpresa) AS tiporegimen
                                                                    FROM 
                                                                        InformacionEmpresa");                                               
                sqldatatabla.Fill(dtResultado);
                sqldatatabla.SelectCommand.Parameters.Clear();
                // The name InformacionEmpresa must match a dataset declared in the .rdlc, or the
                // report cannot bind this table.
                ReportDataSource ec = new ReportDataSource("InformacionEmpresa", dtResultado);
                this.reportViewer1.LocalReport.DataSources.Add(ec);             


                // Pending is cantidad + entradas - salidas. For example, 10 ordered, 2 in and 5
                // out gives 7. Rows where this comes to 0 are dropped. The inner joins also drop
                // any balance without a matching remission line, header, client or reference.
                // Sorting by client name keeps each client's lines together.
                sqldatatabla.SelectCommand.CommandText = string.Format(@"SELECT  
                                                                        RTRIM(LTRIM(C.IdCliente)) + ' - ' + RTRIM(LTRIM(C.Nombres)) AS Cliente, 
                                                                        C.Nombres, 
                                                                        S.numero, 
                                                                        EN.Fecha, 
                                                                        S.cantidad AS Pedida, 
                                                                        S.cantidad + entradas - salidas AS Pendiente, 
                                                                        DE.Valor 
                                                                    FROM 
                                                                        saldosremisiones S 
                                                                        INNER JOIN Remisiones2 DE ON DE.ID = S.ID
                                                                        INNER JOIN Remisiones1 EN ON EN.Numero = DE.Numero
                                                                        INNER JOIN Clientes C ON C.IdCliente = EN.Nit 
                                                                        INNER JOIN Referencias R ON R.IdReferencia = S.referencia 
                                                                    WHERE 
                                                                        S.cantidad + entradas - salidas <> 0
                                                                    ORDER BY 
                                                                        C.Nombres");
                sqldatatabla.Fill(dtDetalle);
                sqldatatabla.SelectCommand.Parameters.Clear();
                // DataSet1 carries the pending lines, and its name must match the report
                // definition too.
                ReportDataSource rds = new ReportDataSource("DataSet1", dtDetalle);
                this.reportViewer1.LocalReport.DataSources.Add(rds);

                strDirActual = AppDomain.CurrentDomain.BaseDirectory;
                // The .rdlc is loaded from the application's base directory, so it has to be
                // deployed next to the executable.
                strruta = Path.Combine(strDirActual, "InformeRemisionesPendientes.rdlc");
                this.reportViewer1.LocalReport.ReportPath = strruta;
                // Lets the report load images from outside the report definition, such as a logo
                // referenced by path.
                this.reportViewer1.LocalReport.EnableExternalImages = true;
                this.reportViewer1.ShowParameterPrompts = true;
                this.reportViewer1.RefreshReport();
                                

            } catch (Exception ex)
            {
                SELRAZO.Formularios.frmErrores frm = new SELRAZO.Formularios.frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            } finally {
                // Fill has already copied every row into the DataTables, so the adapter and the
                // connection are released here on success and on failure alike.
                sqldatatabla.Dispose(); 
                sqlconexion.Close();
                sqlconexion.Dispose();

                dtResultado.Dispose();
                dtDetalle.Dispose();
                dtFactura1.Dispose();
                dtFactura2.Dispose();
                dtFactura3.Dispose();
            }
        }
        //***************************************************
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(drarolorInformeSaldosRemisiones));
            this.panel1 = new System.Windows.Forms.Panel();
            this.reportViewer1 = new Microsoft.Reporting.WinForms.ReportViewer();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.reportViewer1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(877, 504);
            this.panel1.TabIndex = 0;
            // 
            // reportViewer1
            // 
            this.reportViewer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.reportViewer1.Location = new System.Drawing.Point(0, 0);
            this.reportViewer1.Name = "reportViewer1";
            this.reportViewer1.Size = new System.Drawing.Size(877, 504);
            this.reportViewer1.TabIndex = 3;
            // 
            // drarolorInformeSaldosRemisiones
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(877, 504);
            this.Controls.Add(this.panel1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "drarolorInformeSaldosRemisiones";
            this.Text = "Factura";
            this.Load += new System.EventHandler(this.drarolorReporteRemisiones_Load);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
