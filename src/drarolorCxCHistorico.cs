/*
 * Shows the open receivables of one client, or of all clients, as a local RDLC report. On Load the
 * identifier passed to the constructor is copied into txtNit and CargarReporte runs. CargarReporte
 * binds the table from CargarDatos as "cxc" and the table from CargarInformacionEmpresa as
 * "InformacionEmpresa", then attaches a drillthrough handler whose receipt rows come from
 * CargarSubReporte. Every data method builds its connection string the same way from bd_Admin and
 * opens and closes its own connection. Failures are shown in a frmErrores dialog, after which data
 * methods return null and ValidarPermisos returns false. Other handlers email the rendered report
 * as an Excel file or open a chart of the same balances.
 */
using System;
using SELRAZO.Formularios;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars.Ribbon;
using System.IO;
using System.Data;
using System.Data.SqlClient;
using System.Configuration;
using DevExpress.Utils;
using Microsoft.Reporting.WinForms;
using DevExpress.XtraEditors;
using SELRAZO.ReglasNegocio;

namespace SELRAZO
{
    public partial class drarolorCxCHistorico : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        /// <summary>
        /// Identifier handed in by the caller. It is used once, on Load, to fill txtNit; after that
        /// every query reads the text box, not this field.
        /// </summary>
        string gNit = "";    
        string bd_Admin = "";
        /// <summary>
        /// Key passed to clsSeguridad.ValidarPermisosReportes to find the row holding the user's
        /// permission for earlier months.
        /// </summary>
        string nombre_reporte = "";
        /// <summary>
        /// pnombre_reporte is the name used for the permission lookup, and bd is the path of the
        /// configuration file whose database is shown (empty for the application's own).
        /// </summary>
        public drarolorCxCHistorico(string pnombre_reporte, string pNit, string bd)
        {
            // Must come first: the controls, txtNit included, are created here, and the fields set
            // after it are only read from Load onward.
            InitializeComponent();
            gNit = pNit;
            this.bd_Admin = bd;
            this.nombre_reporte = pnombre_reporte;
        }

        private void drarolorCxCHistorico_Load(object sender, EventArgs e)
        {
            // The text box is filled before CargarReporte because CargarDatos filters on
            // txtNit.Text, so the first report shown is already limited to pNit; an empty pNit
            // shows every client.
            txtNit.Text = gNit;
            CargarReporte();
        }

        /// <summary>
        /// Both year and month are compared, so a date from the same month of an earlier year still
        /// needs the lookup. Otherwise the first row's "vermesesanteriores" value decides: only the
        /// exact text "False" denies, with a warning; "True" or any other value allows. An empty
        /// result table makes Rows[0] throw, which is caught, reported and turned into false.
        /// </summary>
        private bool ValidarPermisos(DateTime fechadocumento)
        {
            DataTable dt = new DataTable();
            try
            {
                if (fechadocumento.Year == DateTime.Now.Year && fechadocumento.Month == DateTime.Now.Month) { return true; }
                else
                {
                    dt = clsSeguridad.ValidarPermisosReportes(this.nombre_reporte, drarolorLogin.IdUsuario);
                    switch (dt.Rows[0]["vermesesanteriores"].ToString())
                    {
                        case "False":
                            MessageBox.Show("El usuario logueado no tiene permiso para ver informes de meses anteriores!", "Permiso Inválido", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return false;
                        default:
                            return true;
                    }
                }
            }
            catch (Exception ex)
            {
                Formularios.frmErrores vError = new Formularios.frmErrores(ex);
                vError.BringToFront();
                vError.ShowDialog(this);
                vError.Dispose();
                return false;
            }
            finally
            {
                // Runs on every path, including the early return for the current month and the
                // exception path.
                dt.Dispose();
            }
        }

        private void CargarReporte()
        {
            string reportPath = "";
            string sAppDir = "";
            try
            {
                // Cleared first so that each new load or click replaces the bound tables instead
                // of piling up more data sources with the same names.
                reportViewer1.LocalReport.DataSources.Clear();
                // The names "cxc" and "InformacionEmpresa" must match the dataset names inside
                // CxCHistorico.rdlc. When a data method fails it shows its own error dialog and
                // returns null, and that null is what gets bound.
                ReportDataSource dataSource = new ReportDataSource("cxc", CargarDatos());
                this.reportViewer1.LocalReport.DataSources.Add(dataSource);

                ReportDataSource dataSource2 = new ReportDataSource("InformacionEmpresa", CargarInformacionEmpresa());
                this.reportViewer1.LocalReport.DataSources.Add(dataSource2);
                sAppDir = AppDomain.CurrentDomain.BaseDirectory;
                // The report definition is read from a file beside the executable, so
                // CxCHistorico.rdlc has to be deployed in the application's base directory.
                reportPath = Path.Combine(sAppDir, "CxCHistorico.rdlc");
                reportViewer1.LocalReport.ReportPath = reportPath;
                // Removing before adding keeps exactly one handler attached even though this
                // method runs on Load and on every query; removing a handler that is not attached
                // does nothing.
                reportViewer1.Drillthrough -= new DrillthroughEventHandler(ReportViewer1_Drillthrough);
                reportViewer1.Drillthrough += new DrillthroughEventHandler(ReportViewer1_Drillthrough);
                reportViewer1.ShowParameterPrompts = true;
                // Reprocesses the report with the new data sources and the current ReportPath.
                reportViewer1.RefreshReport();
            }
            catch (Exception ex)
            {
                Formularios.frmErrores vError = new Formularios.frmErrores(ex);
                vError.BringToFront();
                vError.ShowDialog(this);
                vError.Dispose();
            }
        }
        /// <summary>
        /// Supplies data to a drillthrough target. The first value of the target report's first
        /// parameter is taken as the invoice number, so that parameter must come first in the
        /// target definition. Its receipts are then added under the name "DataSet1". A parameter
        /// with no values makes Values[0] throw.
        /// </summary>
        private void ReportViewer1_Drillthrough(object sender, DrillthroughEventArgs e)
        {
            ReportDataSource rds = new ReportDataSource();
            // Retrieve the drillthrough report's parameters and values.
            ReportParameterInfoCollection rpis = e.Report.GetParameters();
            string value = rpis[0].Values[0].ToString();
            rds.Name = "DataSet1";
            rds.Value = CargarSubReporte(value);
            // Retrieve the local report from the drillthrough report.
            LocalReport report = (LocalReport)e.Report;
            report.DataSources.Add(rds);
        }

        /// <summary>
        /// Returns one row per cxc record whose balance is not zero, joined to Clients for the
        /// name. For example SaldoInicial 1000, Debitos 0 and Creditos 400 give ValorFactura 1000,
        /// Abonado 400 and DeudaPendiente 600. A record at 1000 + 0 - 1000 = 0 is left out.
        /// Dias_Vencida counts days from vencimiento to today: it is 10 for a due date ten days ago
        /// and negative when the due date is still ahead.
        /// </summary>
        private DataTable CargarDatos()
        {
            SqlConnection conexion = new SqlConnection();
            SqlDataAdapter adapter = new SqlDataAdapter();
            DataTable ds = new DataTable();
            try
            {
                // A non-empty bd_Admin takes the "globalConexion" entry of that configuration
                // file. Otherwise the "globalConexion" entry in the application config is used, and
                // it must exist there.
                if (!String.IsNullOrEmpty(bd_Admin))
                {
                    conexion.ConnectionString = ConfigurationManager.OpenMappedExeConfiguration(new ExeConfigurationFileMap { ExeConfigFilename = bd_Admin }, ConfigurationUserLevel.None).ConnectionStrings.ConnectionStrings["globalConexion"].ConnectionString;
                }
                else
                {
                    conexion.ConnectionString = ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                }
                conexion.Open();
                adapter.SelectCommand = new SqlCommand();
                adapter.SelectCommand.Connection = conexion;

                // A non-empty box adds the client filter; the control upper-cases input and caps
                // it at 50 characters. Because the parameter is never null here, ISNULL(@nit,
                // cxc.nit) reduces to plain equality on nit. An empty box runs the same query
                // without that condition, returning every client.
                if (txtNit.Text != "")
                {
                    adapter.SelectCommand.CommandText = string.Format(@"SELECT 
                                                                            cxc.numero, 
                                                                            cxc.nit, 
                                                                            c.nombres, 
                                                                            CONVERT(DATE, cxc.fecha) AS Fecha, 
                                                                            saldoinicial AS ValorFactura, 
                                                                            cxc.Creditos AS Abonado, 
                                                                            SaldoInicial+Debitos-Creditos AS DeudaPendiente,
                                                                      ROUND(CAST(DATEDIFF(DAY, cxc.vencimiento, GETDATE()) AS decimal),0) AS Dias_Vencida
                                                                    FROM cxc 
                                                                    --INNER JOIN facturas1 en ON cxc.numero=en.Numero
                                                                    INNER JOIN Clientes c ON c.IdCliente=cxc.Nit  
                                                                    WHERE saldoinicial+Debitos-Creditos<>0 and cxc.nit=ISNULL(@nit,cxc.nit)  
                                                                    order by cxc.nit");
                    adapter.SelectCommand.Parameters.AddWithValue("nit", txtNit.Text);
                    adapter.Fill(ds);
                    // Parameters are cleared after the fill, leaving the command with none once
                    // the query has run.
                    adapter.SelectCommand.Parameters.Clear();
                }
                else
                {
                    adapter.SelectCommand.CommandText = string.Format(@"SELECT 
                                                                            cxc.numero, 
                                                                            cxc.nit, 
                                                                            c.nombres, 
                                                                            CONVERT(DATE, cxc.fecha) AS Fecha, 
                                                                            saldoinicial AS ValorFactura, 
                                                                            cxc.Creditos AS Abonado, 
                                                                            SaldoInicial+Debitos-Creditos AS DeudaPendiente,
                                                                      ROUND(CAST(DATEDIFF(DAY, cxc.vencimiento, GETDATE()) AS decimal),0) AS Dias_Vencida
                                                                    FROM cxc 
                                                                    --INNER JOIN facturas1 en ON cxc.numero=en.Numero
                                                                    INNER JOIN Clientes c ON c.IdCliente=cxc.Nit  
                                                                    WHERE saldoinicial+Debitos-Creditos<>0 
                                                                    order by cxc.nit");
                    adapter.Fill(ds);
                    adapter.SelectCommand.Parameters.Clear();
                }

                // Returned to CargarReporte, which binds it as the "cxc" source.
                return ds;
            }
            catch (Exception ex)
            {
                Formularios.frmErrores vError = new Formularios.frmErrores(ex);
                vError.BringToFront();
                vError.ShowDialog(this);
                vError.Dispose();
                return null;
            }
            finally
            {
                // The cleanup runs whether the query succeeded or threw; closing a connection that
                // never opened does not raise an error.
                adapter.Dispose();
                conexion.Close();
                conexion.Dispose();
                ds.Dispose();
            }
        }

        /// <summary>
        /// Reads every row of InformacionEmpresa without a filter, including the Logo column, as
        /// the report's company header data.
        /// </summary>
        private DataTable CargarInformacionEmpresa()
        {
            SqlConnection conexion = new SqlConnection();
            SqlDataAdapter adapter = new SqlDataAdapter();
            DataTable ds = new DataTable();
            try
            {
                if (!String.IsNullOrEmpty(bd_Admin))
                {
                    conexion.ConnectionString = ConfigurationManager.OpenMappedExeConfiguration(new ExeConfigurationFileMap { ExeConfigFilename = bd_Admin }, ConfigurationUserLevel.None).ConnectionStrings.ConnectionStrings["globalConexion"].ConnectionString;
                }
                else
                {
                    conexion.ConnectionString = ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                }
                conexion.Open();
                adapter.SelectCommand = new SqlCommand();
                adapter.SelectCommand.Connection = conexion;
                adapter.SelectCommand.CommandText = string.Format(@"select Nit, RazonSocial, NombreComercial, Direccion, Telefono, Celular, Logo, email, TipoEmpresa FROM InformacionEmpresa");
                adapter.Fill(ds);
                adapter.SelectCommand.Parameters.Clear();
                return ds;
            }
            catch (Exception ex)
            {
                Formularios.frmErrores vError = new Formularios.frmErrores(ex);
                vError.BringToFront();
                vError.ShowDialog(this);
                vError.Dispose();
                return null;
            }
            finally
            {
                adapter.Dispose();
                conexion.Close();
                conexion.Dispose();
                ds.Dispose();
            }
        }
        /// <summary>
        /// Lists receipt lines from Recibos2 whose Factura equals numero, each with its value, plus
        /// the date from its Recibos1 header. Lines under headers with anulado other than 0 are
        /// excluded. An invoice paid through two receipts returns two rows, and an unpaid one
        /// returns an empty table.
        /// </summary>
        private DataTable CargarSubReporte(string numero)
        {
            SqlConnection conexion = new SqlConnection();
            SqlDataAdapter adapter = new SqlDataAdapter();
            DataTable ds = new DataTable();
            try
            {
                if (!String.IsNullOrEmpty(bd_Admin))
                {
                    conexion.ConnectionString = ConfigurationManager.OpenMappedExeConfiguration(new ExeConfigurationFileMap { ExeConfigFilename = bd_Admin }, ConfigurationUserLevel.None).ConnectionStrings.ConnectionStrings["globalConexion"].ConnectionString;
                }
                else
                {
                    conexion.ConnectionString = ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                }
                conexion.Open();
                adapter.SelectCommand = new SqlCommand();
                adapter.SelectCommand.Connection = conexion;
                adapter.SelectCommand.CommandText = string.Format(@"select DE.Numero NumeroRecibo, DE.valor ValorRecibo, EN.fecha FechaRecibo 
                                                                        FROM Recibos1 EN 
                                                                        INNER JOIN Recibos2 DE ON EN.numero=DE.numero
                                                                        WHERE EN.Numero=DE.Numero and EN.anulado=0 and DE.Factura=@factura");
                adapter.SelectCommand.Parameters.AddWithValue("factura", numero);
                adapter.Fill(ds);
                adapter.SelectCommand.Parameters.Clear();
                return ds;
            }
            catch (Exception ex)
            {
                Formularios.frmErrores vError = new Formularios.frmErrores(ex);
                vError.BringToFront();
                vError.ShowDialog(this);
                vError.Dispose();
                return null;
            }
            finally
            {
                adapter.Dispose();
                conexion.Close();
                conexion.Dispose();
                ds.Dispose();
            }
        }
        /// <summary>
        /// Gives a subreport the same receipt query as the drillthrough, keyed on the subreport
        /// parameter "factura" and bound under the name "DataSet1".
        /// </summary>
        private void LocalReport_SubreportProcessing(object sender, SubreportProcessingEventArgs e)
        {
            ReportDataSource dataSource = new ReportDataSource("DataSet1", CargarSubReporte(e.Parameters["factura"].Values[0].ToString()));
            e.DataSources.Add(dataSource);
        }

        /// <summary>
        /// Re-runs the whole load with whatever is now in txtNit.
        /// </summary>
        private void btnConsultar_Click(object sender, EventArgs e)
        {
            CargarReporte();
        }

        private void txtNit_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter in the identifier box runs the report without using the button; other keys
            // pass through.
            if (e.KeyData == Keys.Return) CargarReporte();
        }
        /// <summary>
        /// After a Yes answer, the currently loaded report is exported to Excel and its path is
        /// handed to General.EnviarCorreoInformes, whose true or false result picks the message
        /// shown.
        /// </summary>
        private void btnEnviarCorreo_Click(object sender, EventArgs e)
        {
            try
            {
                if (MessageBox.Show(string.Format("¿Está seguro de enviar el correo"), this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.No) return;

                string sAppDir = AppDomain.CurrentDomain.BaseDirectory;
                // The file name joins a fixed prefix, the current date as yyyy-MM-dd and six
                // characters of a new GUID taken from index 1. The random part keeps several
                // exports made on the same day from sharing a name.
                string RptName = "CUENTAS POR COBRAR_" + DateTime.Now.ToString("yyyy-MM-dd") + "_" + Guid.NewGuid().ToString().Substring(1, 6);

                Microsoft.Reporting.WinForms.Warning[] warnings;
                string[] streamids;
                string mimeType, encoding, extension;

                // Renders what the viewer already holds, so the file reflects the filter of the
                // last CargarReporte call, not the current contents of txtNit.
                byte[] bytes = reportViewer1.LocalReport.Render("Excel", null, out mimeType, out encoding, out extension, out streamids, out warnings);
                // The "temp" folder under the base directory must already exist, because
                // FileStream does not create folders; FileMode.Create overwrites a file of the
                // same name.
                string reportPath = Path.Combine(sAppDir + @"temp\", RptName + ".xls");
                using (FileStream fs = new FileStream(reportPath, FileMode.Create))
                {
                    fs.Write(bytes, 0, bytes.Length);
                    fs.Close();
                }
                if (General.EnviarCorreoInformes("CUENTAS POR COBRAR " + DateTime.Now.ToString("yyyy-MM-dd hh:mm"), "CARTERA CLIENTES", sAppDir + @"temp\\" + RptName + ".xls")) MessageBox.Show("El correo se ha enviado correctamente!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                else MessageBox.Show("El correo no se envió correctamente, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);

            }
            catch (Exception ex)
            {
                Formularios.frmErrores vError = new Formularios.frmErrores(ex);
                vError.BringToFront();
                vError.ShowDialog(this);
                vError.Dispose();
            }
        }

        /// <summary>
        /// Builds the chart data with a query that differs from CargarDatos. ValorFactura comes
        /// from the matching facturas1 total, or 0 when no invoice matches. Records whose invoice
        /// is marked annulled are dropped, and Fecha keeps its time part. The result opens in a
        /// drarolorGraficar window shown without blocking this form.
        /// </summary>
        private void btnGrafica_Click(object sender, EventArgs e)
        {
            SqlConnection conexion = new SqlConnection();
            SqlDataAdapter adapter = new SqlDataAdapter();
            DataTable ds = new DataTable();
            try
            {
                if (!String.IsNullOrEmpty(bd_Admin))
                {
                    conexion.ConnectionString = ConfigurationManager.OpenMappedExeConfiguration(new ExeConfigurationFileMap { ExeConfigFilename = bd_Admin }, ConfigurationUserLevel.None).ConnectionStrings.ConnectionStrings["globalConexion"].ConnectionString;
                }
                else
                {
                    conexion.ConnectionString = ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                }
                conexion.Open();
                adapter.SelectCommand = new SqlCommand();
                adapter.SelectCommand.Connection = conexion;
                if (txtNit.Text != "")
                {
                    adapter.SelectCommand.CommandText = string.Format(@"select cxc.numero, cxc.nit, c.nombres, cxc.fecha AS Fecha, ISNULL(en.total,0) AS ValorFactura, cxc.Creditos AS Abonado, SaldoInicial+Debitos-Creditos AS DeudaPendiente 
                                                                        FROM cxc 
                                                                        left join facturas1 en ON cxc.numero=en.Numero
                                                                        INNER JOIN Clientes c ON c.IdCliente=cxc.Nit 
                                                                        WHERE ISNULL(en.Anulado,0)=0 and saldoinicial+Debitos-Creditos<>0 and cxc.nit=ISNULL(@nit,cxc.nit)
                                                                        order by cxc.nit");
                    adapter.SelectCommand.Parameters.AddWithValue("nit", txtNit.Text);
                    adapter.Fill(ds);
                    adapter.SelectCommand.Parameters.Clear();
                }
                else
                {
                    adapter.SelectCommand.CommandText = string.Format(@"select cxc.numero, cxc.nit, c.nombres, cxc.fecha AS Fecha, ISNULL(en.total,0) AS ValorFactura, cxc.Creditos AS Abonado, SaldoInicial+Debitos-Creditos AS DeudaPendiente 
                                                                        FROM cxc 
                                                                        left join facturas1 en ON cxc.numero=en.Numero
                                                                        INNER JOIN Clientes c ON c.IdCliente=cxc.Nit 
                                                                        WHERE ISNULL(en.Anulado,0)=0 and saldoinicial+Debitos-Creditos<>0 
                                                                        order by cxc.nit");
                    adapter.Fill(ds);
                    adapter.SelectCommand.Parameters.Clear();
                }

                drarolorGraficar vgrafico = new drarolorGraficar("CUENTAS POR COBRAR", ds);
                vgrafico.BringToFront();
                vgrafico.StartPosition = FormStartPosition.CenterScreen;
                vgrafico.Show();
            }
            catch (Exception ex)
            {
                Formularios.frmErrores vError = new Formularios.frmErrores(ex);
                vError.BringToFront();
                vError.ShowDialog(this);
                vError.Dispose();
            }
            finally
            {
                adapter.Dispose();
                conexion.Close();
                conexion.Dispose();
                ds.Dispose();
            }
        }

        /// <summary>
        /// Closes only this form.
        /// </summary>
        private void btnCancelar_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
