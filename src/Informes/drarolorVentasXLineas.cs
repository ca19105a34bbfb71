/*
 * Shows net sales per product, grouped by line and family, for a chosen date range. Invoice lines
 * count as positive and credit-note lines as negative, and the result is drawn in a local RDLC
 * report. The constructor stores the config-file path and the report key. On load and on "Ver
 * reporte", CargarReporte runs the same chain each time: ValidarPermisos checks the start date,
 * ConfigurarConexion picks the connection string, and then the query fills the viewer. The chart
 * button repeats that chain with the same aggregation and sends the table to a chart form. The
 * email button exports whatever report the viewer last loaded, so a report must already have been
 * shown.
 */
using System;
using System.Windows.Forms;
using System.Linq;
using System.Drawing.Imaging;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using Microsoft.Reporting.WinForms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using SELRAZO.ReglasNegocio;
using SELRAZO.Formularios;
using System.IO;
using System.Configuration;

namespace SELRAZO.Informes
{
    public partial class drarolorVentasXLineas : Form
    {
        /// <summary>
        /// Path of an external .config file that supplies the "globalConexion" connection string;
        /// an empty value means the application's own config is used, both here and for the window
        /// title.
        /// </summary>
        private string bd_Admin = "";
        /// <summary>
        /// Report key sent to clsSeguridad.ValidarPermisosReportes together with the logged-in user
        /// id when a range starts outside the current month.
        /// </summary>
        private string nombre_reporte = "";

        /// <summary>
        /// pnombre_reporte becomes the permission key and bd selects the database config; both are
        /// kept for the form's lifetime and read on every query.
        /// </summary>
        public drarolorVentasXLineas(string pnombre_reporte, string bd)
        {
            InitializeComponent();

            bd_Admin = bd;
            nombre_reporte = pnombre_reporte;

            // The company name in the title comes from the chosen config file when one is given,
            // so the window shows which database the report reads.
            if (!String.IsNullOrEmpty(bd_Admin))
                this.Text = "VENTAS PRODUCTOS POR LINEA - " + clsEmpresas.nombrecomercialrutabd(bd_Admin);
            else
                this.Text = "VENTAS PRODUCTOS POR LINEA - " + clsEmpresas.nombrecomercial();
        }

        #region Funciones y Procedimientos

        /// <summary>
        /// Returns true without any lookup when the date falls in the current calendar month of the
        /// local clock; any other month, past or future, needs the user's "vermesesanteriores"
        /// permission.
        /// </summary>
        private bool ValidarPermisos(DateTime fechadocumento)
        {
            DataTable dt = new DataTable();
            try
            {
                // Both year and month must match, so a start date on the last day of the previous
                // month already goes through the permission lookup.
                if (fechadocumento.Year == DateTime.Now.Year && fechadocumento.Month == DateTime.Now.Month)
                {
                    return true;
                }
                else
                {
                    dt = clsSeguridad.ValidarPermisosReportes(nombre_reporte, drarolorLogin.IdUsuario);
                    // Only the first row is read, and only the exact text "False" denies; any
                    // other value, including an empty one, allows the report. If no row comes
                    // back, Rows[0] throws, the catch shows the error and the method returns
                    // false.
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
                // Any failure while checking counts as a denial, so callers stop without querying.
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
                return false;
            }
            finally { dt.Dispose(); }
        }

        private void drarolorVentasProductosConsolidado_Load(object sender, EventArgs e)
        {
            try
            {
                // The range defaults to midnight today until now, which is in the current month, so
                // the first load skips the permission lookup.
                dtmFechaFin.DateTime = DateTime.Now;
                dtmFechaInicio.DateTime = DateTime.Today;
                // CargarReporte shows its own errors, so this catch only sees failures from
                // setting the two date editors.
                CargarReporte();
            }
            catch (Exception ex)
            {
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
        }

        /// <summary>
        /// Fills the given connection's ConnectionString and does not open it; the caller opens it
        /// and owns it.
        /// </summary>
        private void ConfigurarConexion(SqlConnection sqlconexion)
        {
            try
            {
                if (!String.IsNullOrEmpty(bd_Admin))
                {
                    // bd_Admin is used as a full path to a config file, opened as if it were an
                    // executable's config.
                    ExeConfigurationFileMap fileMap = new ExeConfigurationFileMap();
                    fileMap.ExeConfigFilename = bd_Admin;

                    Configuration config = ConfigurationManager.OpenMappedExeConfiguration(
                                                              fileMap, ConfigurationUserLevel.None);

                    // A missing file or a missing "globalConexion" entry throws here and is
                    // rewrapped below.
                    string cadenaConexion = config.ConnectionStrings.ConnectionStrings["globalConexion"].ConnectionString;
                    sqlconexion.ConnectionString = cadenaConexion;
                }
                else
                {
                    sqlconexion.ConnectionString = ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                }
            }
            catch (Exception ex)
            {
                // The new message names the config path that failed, and the original exception is
                // kept as the inner exception for the error form.
                throw new Exception(String.Format("Error al configurar la conexión desde {0}: {1}", bd_Admin, ex.Message), ex);
            }
        }

        /// <summary>
        /// Loads both report datasets, points the viewer at VentasXLineas.rdlc, sets its date
        /// parameters and refreshes. It returns early, showing nothing new, when the permission
        /// check fails. Only the start date is checked, so a range that starts this month but is
        /// allowed to span anything else passes.
        /// </summary>
        private void CargarReporte()
        {
            SqlConnection con = new SqlConnection();
            SqlDataAdapter da = new SqlDataAdapter();
            DataTable dt = new DataTable();
            DataTable dtinfoempresa = new DataTable();

            string path = "";
            string dir = "";
            try
            {
                if (!ValidarPermisos(dtmFechaInicio.DateTime))
                    return;

                // The connection is configured only after the permission check, so a denied user
                // never touches the database.
                ConfigurarConexion(con);

                con.Open();
                da.SelectCommand = new SqlCommand();
                da.SelectCommand.Connection = con;
                // Cleared before adding, so repeated clicks on "Ver reporte" do not pile up
                // duplicate "Ventas" and "InformacionEmpresa" sources.
                reportViewer1.LocalReport.DataSources.Clear();

                // TOTAL removes IVA plus impoconsumo from the tax-inclusive price, applies the
                // discount, multiplies by quantity, adds the taxes back and rounds to whole units.
                // For Valor 119, IVA 19, impoconsumo 0, descuento 10 and cantidad 2, that gives
                // 119/1.19 = 100, then 90 after discount, then 180, then 214.2, rounded to 214.
                // Credit-note rows are negated before grouping. Invoices on hold (espera <> 0) are
                // excluded, while credit notes have no such filter. HAVING drops products whose
                // net quantity is zero or below: 5 sold and 5 returned leaves 0, so the row is
                // omitted.
                da.SelectCommand.CommandText = String.Format(@"WITH VentasCTE AS (
                                                                                SELECT 
                                                                                    r.idlinea,  
                                                                                    G.Grupo AS Familia, 
                                                                                    R.IdReferencia AS cod_producto, 
                                                                                    R.Referencia AS Nombre_producto,  
                                                                                    DE.Cantidad AS Cantidad, 
                                                                                    ROUND((((DE.Valor/(1+((DE.IVA+DE.impoconsumo)/100.0)))-((DE.Valor/(1+((DE.IVA+DE.impoconsumo)/100.0)))*(DE.descuento/100.0)))*DE.cantidad)*(1+((DE.IVA+DE.impoconsumo)/100.0)),0) AS TOTAL
                                                                                FROM 
                                                                                    Facturas1 EN 
                                                                                    INNER JOIN Facturas2 DE ON EN.Numero = DE.Numero  
                                                                                    INNER JOIN Referencias R ON R.IdReferencia = DE.IdReferencia   
                                                                                    INNER JOIN Grupos G ON G.IdGrupo = R.IdGrupo   
                                                                                WHERE 
                                                                                    EN.Anulado = '0' AND EN.espera = 0 AND (EN.Fecha BETWEEN @inicio AND @fin)

                                                                                UNION ALL

                                                                                SELECT  
                                                                                    r.idlinea,  
                                                                                    G.Grupo AS Familia, 
                                                                                    R.IdReferencia AS cod_producto, 
                                                                                    R.Referencia AS Nombre_producto,  
                                                                                    DE.Cantidad * -1.0 AS Cantidad,  
                                                                                    ROUND((((DE.Valor/(1+((DE.IVA+DE.impoconsumo)/100.0)))-((DE.Valor/(1+((DE.IVA+DE.impoconsumo)/100.0)))*(DE.descuento/100.0)))*DE.cantidad)*(1+((DE.IVA+DE.impoconsumo)/100.0)),0) * -1 AS TOTAL
                                                                                FROM 
                                                                                    Notas_CxC1 EN 
                                                                                    INNER JOIN Notas_CxC2 DE ON EN.Numero = DE.Numero  
                                                                                    INNER JOIN Referencias R ON R.IdReferencia = DE.IdReferencia   
                                                                                    INNER JOIN Grupos G ON G.IdGrupo = R.IdGrupo   
                                                                                WHERE 
                                                                                    EN.Anulado = '0' AND (EN.Fecha BETWEEN @inicio AND @fin)
                                                                            )
                                                                            SELECT 
                                                                                (SELECT TOP 1 linea FROM Lineas l WHERE l.idlinea = Vent.idlinea) AS Linea,  
                                                                                Vent.Familia,  
                                                                                Vent.cod_producto, 
                                                                                Vent.Nombre_producto, 
                                                                                SUM(Vent.Cantidad) AS Cantidad, 
                                                                                SUM(Vent.TOTAL) AS TOTAL
                                                                            FROM 
                                                                                VentasCTE Vent
                                                                            GROUP BY 
                                                                                Vent.idlinea, Vent.Familia, Vent.cod_producto, Vent.Nombre_producto 
                                                                            HAVING 
                                                                                SUM(Vent.Cantidad) > 0
                                                                            ORDER BY 
                                                                                Vent.Familia, Vent.cod_producto");

                // The lower bound is the picker value as is, time included; the default range from
                // the load handler therefore starts at midnight.
                da.SelectCommand.Parameters.Add("@inicio", SqlDbType.DateTime).Value = dtmFechaInicio.DateTime;
                // The upper bound passes through Utilidades.DateUtils.FinDeRango before reaching
                // SQL, while the "fin" report parameter below shows the raw picker value.
                da.SelectCommand.Parameters.Add("@fin", SqlDbType.DateTime).Value = Utilidades.DateUtils.FinDeRango(dtmFechaFin.DateTime);
                da.Fill(dt);
                // Parameters are cleared so the same command object can be reused for the second,
                // parameterless query.
                da.SelectCommand.Parameters.Clear();

                // The names "Ventas" and "InformacionEmpresa" must match the dataset names defined
                // in the RDLC file, or rendering fails.
                ReportDataSource rds = new ReportDataSource("Ventas", dt);
                reportViewer1.LocalReport.DataSources.Add(rds);

                da.SelectCommand.CommandText = String.Format(@"select Nit, RazonSocial, NombreComercial, Direccion, Telefono, Celular, Logo, email, TipoEmpresa from InformacionEmpresa");
                da.Fill(dtinfoempresa);
                da.SelectCommand.Parameters.Clear();

                ReportDataSource rptinfoempresa = new ReportDataSource("InformacionEmpresa", dtinfoempresa);
                reportViewer1.LocalReport.DataSources.Add(rptinfoempresa);

                dir = AppDomain.CurrentDomain.BaseDirectory;

                // The report definition is loaded from the folder the application starts from, not
                // from embedded resources, so the .rdlc file must be deployed beside the
                // executable.
                path = Path.Combine(dir, "VentasXLineas.rdlc");
                reportViewer1.LocalReport.ReportPath = path;
                // Allows the report to show images that come from outside the report definition,
                // such as a company logo referenced by path.
                reportViewer1.LocalReport.EnableExternalImages = true;
                reportViewer1.ShowParameterPrompts = true;

                // Both parameters are sent as "yyyy-MM-dd HH:mm" strings, so the RDLC must declare
                // "inicio" and "fin" and treat them as text.
                ReportParameter parafechainicio = new ReportParameter("inicio", dtmFechaInicio.DateTime.ToString("yyyy-MM-dd HH:mm"));
                reportViewer1.LocalReport.SetParameters(parafechainicio);

                ReportParameter parafechafin = new ReportParameter("fin", dtmFechaFin.DateTime.ToString("yyyy-MM-dd HH:mm"));
                reportViewer1.LocalReport.SetParameters(parafechafin);

                this.reportViewer1.RefreshReport();
            }
            catch (Exception ex)
            {
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
            finally
            {
                // Runs after an early return as well; SqlConnection.Close is allowed on a
                // connection that was never opened.
                da.Dispose();
                con.Close();
                con.Dispose();
                dtinfoempresa.Dispose();
                dt.Dispose();
            }
        }

        private void btnConsultar_Click(object sender, EventArgs e)
        {
            CargarReporte();
        }

        /// <summary>
        /// Exports the report currently in the viewer, so a user who changes the dates without
        /// clicking "Ver reporte" mails the previous range. The export is written as an .xls file
        /// and sent through General.EnviarCorreoInformes, whose boolean result decides which
        /// message is shown.
        /// </summary>
        private void btnEnviarCorreo_Click(object sender, EventArgs e)
        {
            try
            {
                if (MessageBox.Show(String.Format("¿Está seguro de enviar el correo"), this.Text
                    , MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) return;

                string path = AppDomain.CurrentDomain.BaseDirectory;
                // Today's date plus a slice of a new GUID keeps repeated exports on the same day
                // from sharing a file name.
                string filename = "VENTAS POR LINEAS_" + DateTime.Now.ToString("yyyy-MM-dd") + "_" + Guid.NewGuid().ToString().Substring(1, 6);

                Warning[] warnings;
                string[] streamids;
                string mimeType;
                string encoding;
                string filenameExtension;

                // The "Excel" renderer returns the whole workbook as one byte array; the other out
                // values are required by the signature but are not used.
                byte[] bytes = reportViewer1.LocalReport.Render("Excel", null, out mimeType, out encoding, out filenameExtension, out streamids, out warnings);

                // The file goes into a "temp" subfolder of the application directory, which must
                // already exist because FileStream does not create folders; FileMode.Create
                // overwrites any file of the same name.
                string create_file = System.IO.Path.Combine(path + "temp\\", filename + ".xls");

                using (var fs = new FileStream(create_file, FileMode.Create))
                {
                    fs.Write(bytes, 0, bytes.Length);
                    fs.Close();
                }

                // The subject uses "hh", a 12-hour clock with no AM/PM marker. The attachment path
                // is built from the base directory, the temp folder and the file name.
                if (General.EnviarCorreoInformes("VENTAS POR LINEAS " + DateTime.Now.ToString("yyyy-MM-dd hh:mm"), "VENTAS POR LINEAS", path + "temp\\\\" + filename + ".xls"))
                    MessageBox.Show("El correo se ha enviado correctamente!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                else
                    MessageBox.Show("El correo no se envió correctamente, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);

            }
            catch (Exception ex)
            {
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
        }

        private void btnCancelar_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Runs the same permission check, connection setup and net-sales aggregation as
        /// CargarReporte, with the invoice and credit-note union as a derived table instead of a
        /// CTE. It then hands the rows to drarolorGraficar. Any change to the report query's
        /// filters or TOTAL formula needs the same change here for the two views to agree.
        /// </summary>
        private void btnGrafica_Click(object sender, EventArgs e)
        {
            SqlConnection con = new SqlConnection();
            SqlDataAdapter da = new SqlDataAdapter();
            DataTable dt = new DataTable();

            try
            {
                if (!ValidarPermisos(dtmFechaInicio.DateTime))
                    return;

                ConfigurarConexion(con);

                con.Open();
                da.SelectCommand = new SqlCommand();
                da.SelectCommand.Connection = con;
                da.SelectCommand.CommandText = string.Format(@"SELECT 
                                                                    (SELECT TOP 1 linea FROM Lineas l WHERE l.idlinea = Vent.idlinea) AS Linea,
                                                                    Vent.Familia,
                                                                    Vent.cod_producto,
                                                                    Vent.Nombre_producto,
                                                                    SUM(Vent.Cantidad) AS Cantidad,
                                                                    SUM(Vent.TOTAL) AS TOTAL
                                                                FROM (
                                                                    SELECT 
                                                                        r.idlinea,
                                                                        G.Grupo AS Familia,
                                                                        R.IdReferencia AS cod_producto,
                                                                        R.Referencia AS Nombre_producto,
                                                                        DE.Cantidad AS Cantidad,
                                                                        ROUND((((DE.Valor/(1+((DE.IVA+DE.impoconsumo)/100.00)))-((DE.Valor/(1+((DE.IVA+DE.impoconsumo)/100.00)))*(DE.descuento/100.00)))*DE.cantidad)*(1+((DE.IVA+DE.impoconsumo)/100.00)),0) AS TOTAL
                                                                    FROM 
                                                                        Facturas1 EN 
                                                                        INNER JOIN Facturas2 DE ON EN.Numero = DE.Numero  
                                                                        INNER JOIN Referencias R ON R.IdReferencia = DE.IdReferencia   
                                                                        INNER JOIN Grupos G ON G.IdGrupo = R.IdGrupo   
                                                                    WHERE 
                                                                        EN.Anulado = '0' AND EN.espera = 0 AND (EN.Fecha BETWEEN @inicio AND @fin)

                                                                    UNION ALL

                                                                    SELECT  
                                                                        r.idlinea,
                                                                        G.Grupo AS Familia,
                                                                        R.IdReferencia AS cod_producto,
                                                                        R.Referencia AS Nombre_producto,
                                                                        DE.Cantidad * -1.0 AS Cantidad,
                                                                        ROUND((((DE.Valor/(1+((DE.IVA+DE.impoconsumo)/100.00)))-((DE.Valor/(1+((DE.IVA+DE.impoconsumo)/100.00)))*(DE.descuento/100.00)))*DE.cantidad)*(1+((DE.IVA+DE.impoconsumo)/100.00)),0) * -1 AS TOTAL
                                                                    FROM 
                                                                        Notas_CxC1 EN 
                                                                        INNER JOIN Notas_CxC2 DE ON EN.Numero = DE.Numero  
                                                                        INNER JOIN Referencias R ON R.IdReferencia = DE.IdReferencia   
                                                                        INNER JOIN Grupos G ON G.IdGrupo = R.IdGrupo   
                                                                    WHERE 
                                                                        EN.Anulado = '0' AND (EN.Fecha BETWEEN @inicio AND @fin)
                                                                ) AS Vent
                                                                GROUP BY 
                                                                    Vent.idlinea, Vent.Familia, Vent.cod_producto, Vent.Nombre_producto 
                                                                HAVING 
                                                                    SUM(Vent.Cantidad) > 0
                                                                ORDER BY 
                                                                    Vent.Familia, Vent.cod_producto");
                // Uses the same date bounds as the report, including FinDeRango on the end date.
                da.SelectCommand.Parameters.Add("@inicio", SqlDbType.DateTime).Value = dtmFechaInicio.DateTime;
                da.SelectCommand.Parameters.Add("@fin", SqlDbType.DateTime).Value = Utilidades.DateUtils.FinDeRango(dtmFechaFin.DateTime);
                da.Fill(dt);
                da.SelectCommand.Parameters.Clear();

                // The chart form gets its title and the filled table; Show opens it without
                // blocking, so this handler finishes, and its finally block runs, while the chart
                // window is still open.
                drarolorGraficar frmGraficar = new drarolorGraficar("VENTAS POR LINEAS", dt);
                frmGraficar.BringToFront();
                frmGraficar.StartPosition = FormStartPosition.CenterScreen;
                frmGraficar.Show();
            }
            catch (Exception ex)
            {
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
            finally { da.Dispose(); con.Close(); con.Dispose(); dt.Dispose(); }
        }

        #endregion
    }
}
