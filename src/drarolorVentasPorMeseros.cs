/*
 * Shows sales per seller for a chosen date and time range, nets each invoice against its credit
 * notes, and can email the result as an Excel file or open it as a chart. Loading the form,
 * clicking the report button or pressing Enter in the seller box all run CargarReporte.
 * CargarReporte first calls ValidarPermisos with the start date, then ConfigurarConexion, which
 * picks the connection string from the config file path held in bd_Admin or from the application's
 * own config. The chart button repeats the permission check, connection setup and query but sends
 * the rows to a separate window. Emailing renders whatever report the viewer currently holds, so
 * it depends on an earlier successful load.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars.Ribbon;
using SELRAZO.ReglasNegocio;
using DevExpress.XtraNavBar;
using System.Xml.XPath;
using System.Security.Cryptography;
using Microsoft.Reporting.WinForms;
using System.IO;
using System.Data.SqlClient;
using DevExpress.XtraPrinting;
using DIANCore;
using SELRAZO.Clases;
using SELRAZO.Formularios;
using System.Configuration;

namespace SELRAZO
{
    public partial class drarolorVentasPorMeseros : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        /// <summary>
        /// Path to a configuration file whose "globalConexion" entry is used instead of the
        /// application's own. When empty, the application's config is used and the title is built
        /// without a path.
        /// </summary>
        string bd_Admin = "";
        /// <summary>
        /// Report name passed to the security lookup in ValidarPermisos; it is only used when the
        /// start date lies outside the current month.
        /// </summary>
        string nombre_reporte = "";
        /// <summary>
        /// Takes the report name used for permission lookups and an optional config file path that
        /// selects both the database and the company name shown in the title.
        /// </summary>
        public drarolorVentasPorMeseros(string pnombre_reporte, string bd)
        {
            // Must run first: it creates the controls and sets the caption to "Ventas por
            // vendedor", which the assignments below then overwrite.
            InitializeComponent();
            
            bd_Admin = bd;
            nombre_reporte = pnombre_reporte;

            // The company name is fetched through the config path when one was given, otherwise
            // with the default lookup; either way it is appended to the fixed title.
            if (!string.IsNullOrEmpty(bd_Admin))
                this.Text = "VENTAS POR VENDEDOR - " + clsEmpresas.nombrecomercialrutabd(bd_Admin);
            else
                this.Text = "VENTAS POR VENDEDOR - " + clsEmpresas.nombrecomercial();

        }

        private void drarolorVentasPorMeseros_Load(object sender, EventArgs e)
        {
            // For the "PELQ" TPV type the whole title is replaced, so the company-name suffix set
            // in the constructor is lost; any other value keeps the constructor's title.
            switch (drarolorLogin.Tipo_TPV)
            {
                case "PELQ":
                    this.Text = "VENTAS POR ESTILISTA";
                    break;
            }

            // The range runs from midnight today to the current moment, which lies in the current
            // month, so the first load passes the permission check without a lookup.
            dtmFechaFin.DateTime = DateTime.Now;
            dtmFechaInicio.DateTime = DateTime.Today;

            // The first report loads as soon as the form opens, with today's range and no seller
            // filter, because the seller box starts empty.
            CargarReporte();
        }
        /// <summary>
        /// Returns true when the report may be shown for a range starting at fechadocumento. Only
        /// the start date is checked, so a range running from last month into this month still
        /// needs the permission. Every failure path shows something to the user and returns false.
        /// </summary>
        private bool ValidarPermisos(DateTime fechadocumento)
        {
            DataTable dt = new DataTable();
            try
            {
                // Both year and month must match the current clock. A start on day 2 of this month
                // passes at once; a start on the last day of the previous month, or in any later
                // month, goes to the lookup.
                if (fechadocumento.Year == DateTime.Now.Year && fechadocumento.Month == DateTime.Now.Month)
                {
                    return true;
                }

                // Looks up the permission row for this report and the logged-in user id.
                dt = clsSeguridad.ValidarPermisosReportes(nombre_reporte, drarolorLogin.IdUsuario);

                // Only the first row is read. An empty result makes Rows[0] throw, which the catch
                // turns into a denial.
                switch (dt.Rows[0]["vermesesanteriores"].ToString())
                {
                    // The column is compared as text. A boolean false gives "False" and is
                    // refused, while "True", a null column (which gives an empty string) or any
                    // other value falls through to the default and is allowed.
                    case "False":
                        MessageBox.Show("El usuario logueado no tiene permiso para ver informes de meses anteriores!", "Permiso Inválido", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return false;

                    default:
                        return true;
                }
            }
            catch (Exception ex)
            {
                // Any exception, including a failed lookup or a missing row, is shown in the error
                // dialog owned by this form and counts as no permission.
                SELRAZO.Formularios.frmErrores frmErrores = new SELRAZO.Formularios.frmErrores(ex);
                frmErrores.BringToFront(); frmErrores.ShowDialog(this); frmErrores.Dispose();
                return false;
            }
            finally
            {
                // dt may have been replaced by the table the lookup returned, so this disposes
                // that table, or the empty initial one on the early returns.
                dt.Dispose();
            }
        }
        /// <summary>
        /// Fills in the ConnectionString of a connection the caller created but has not opened. It
        /// must run before Open.
        /// </summary>
        private void ConfigurarConexion(SqlConnection sqlconexion)
        {
            try
            {
                if (!string.IsNullOrEmpty(bd_Admin))
                {
                    // bd_Admin is treated as the file name of an exe-style configuration file,
                    // opened with no user-level overrides.
                    ExeConfigurationFileMap map = new ExeConfigurationFileMap();
                    map.ExeConfigFilename = bd_Admin;
                    Configuration config = ConfigurationManager.OpenMappedExeConfiguration(map, ConfigurationUserLevel.None);
                    // A file or key that cannot be read ends in an exception here, because the
                    // indexer returns null and reading ConnectionString then fails; the catch
                    // below wraps it.
                    string connSql = config.ConnectionStrings.ConnectionStrings["globalConexion"].ConnectionString;

                    sqlconexion.ConnectionString = connSql;
                }
                else
                {
                    // Without a path, the same key is read from the running application's
                    // configuration.
                    sqlconexion.ConnectionString = ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                }
            }
            catch (Exception ex)
            {
                // Re-thrown with the config path in the message and the original as the inner
                // exception; CargarReporte and btnGrafica_Click catch it and show the error
                // dialog.
                throw new Exception($"Error al configurar la conexión desde {bd_Admin}: {ex.Message}", ex);
            }
        }
        /// <summary>
        /// Rebuilds the viewer's report from scratch. It checks permission, opens a connection,
        /// queries the netted sales rows with or without a seller filter, adds the company
        /// information, points the viewer at VentasXMeseros.rdlc, sets the range parameters and
        /// refreshes. Errors are shown in the error dialog rather than thrown.
        /// </summary>
        private void CargarReporte()
        {
            // All of these are released in the finally block, whichever way the method exits.
            SqlConnection sqlconexion = new SqlConnection();
            SqlDataAdapter Adapter = new SqlDataAdapter();
            DataTable dtsVentasDomicilio = new DataTable();
            DataTable dtLogo = new DataTable();
            string rutaReporte = "";
            string serverPath = "";

            try
            {
                // Runs before any database or viewer work. On a denial the method returns, the
                // finally still runs (Close on a connection that was never opened does nothing),
                // and the viewer keeps the report it showed before.
                if (!ValidarPermisos(dtmFechaInicio.DateTime)) return;

                ConfigurarConexion(sqlconexion);
                // The connection is opened once and shared by both queries below through the same
                // command.
                sqlconexion.Open();

                Adapter.SelectCommand = new SqlCommand();
                Adapter.SelectCommand.Connection = sqlconexion;

                // Clearing first keeps repeated loads from piling up duplicate data sources with
                // the same names.
                reportViewer1.LocalReport.DataSources.Clear();

                // A non-empty seller box selects the filtered query; the else branch runs the same
                // query with no seller condition.
                if (txtIdMesero.Text != "")
                {
                    // Invoices that are not voided and have espera = 0 count as total minus tip,
                    // and credit notes count as the negative of the same amount, tied to the
                    // seller and table of the first invoice with a matching number. Rows are
                    // summed per invoice, seller, date, cash box and table, and only positive sums
                    // are kept. For example, an invoice of 100 with a tip of 10 gives 90; a
                    // same-day note of 30 leaves 60, and a note of 90 leaves 0, which drops the
                    // row. A note dated on another day, or with another cash box, forms its own
                    // group, and its negative sum is dropped.
                    Adapter.SelectCommand.CommandText = string.Format(@"WITH VentasCTE AS (
                                                                                SELECT 
                                                                                    EN.Numero AS Factura,
                                                                                    EN.Vendedor + ' - ' + v.Nombres AS Mesero,
                                                                                    CAST(EN.Fecha AS DATE) AS Fecha,
                                                                                    (EN.Total - EN.valorpropina) AS Total,
                                                                                    En.IdCaja AS Caja,
                                                                                    EN.placa AS Mesa
                                                                                FROM 
                                                                                    Facturas1 EN 
                                                                                    INNER JOIN Vendedores V ON EN.Vendedor = V.IdVendedor
                                                                                WHERE 
                                                                                    EN.Anulado = 0 AND EN.espera = 0 
                                                                                    AND (EN.Fecha BETWEEN @inicio AND @fin)
                                                                                    AND EN.Vendedor = ISNULL(@idvendedor, EN.Vendedor)

                                                                                UNION ALL

                                                                                SELECT 
                                                                                    EN.Factura AS Factura,
                                                                                    V.IdVendedor + ' - ' + v.Nombres AS Mesero,
                                                                                    CAST(EN.Fecha AS DATE) AS Fecha,
                                                                                    (EN.Total - EN.valorpropina) * -1 AS Total,
                                                                                    En.IdCaja AS Caja,
                                                                                    (SELECT TOP 1 f1.placa FROM Facturas1 f1 WHERE f1.Numero = EN.Factura) AS Mesa
                                                                                FROM 
                                                                                    Notas_CxC1 EN 
                                                                                    INNER JOIN Vendedores V ON V.IdVendedor = (SELECT TOP 1 f1.vendedor FROM Facturas1 f1 WHERE f1.Numero = EN.Factura)
                                                                                WHERE 
                                                                                    EN.Anulado = 0 
                                                                                    AND (EN.Fecha BETWEEN @inicio AND @fin)
                                                                                    AND V.IdVendedor = ISNULL(@idvendedor, V.IdVendedor)
                                                                            )
                                                                            SELECT 
                                                                                Vent.Factura, 
                                                                                Vent.Mesero, 
                                                                                Vent.Fecha, 
                                                                                SUM(Vent.Total) AS Total,
                                                                                Vent.Caja, 
                                                                                Vent.Mesa 
                                                                            FROM 
                                                                                VentasCTE Vent
                                                                            GROUP BY 
                                                                                Vent.Factura, Vent.Mesero, Vent.Fecha, Vent.Caja, Vent.Mesa
                                                                            HAVING 
                                                                                SUM(Vent.Total) > 0
                                                                            ORDER BY  
                                                                                Vent.Mesero ASC");
                    // BETWEEN includes both ends. The start is the picker value as entered, while
                    // the end goes through FinDeRango first.
                    Adapter.SelectCommand.Parameters.Add("@inicio", SqlDbType.DateTime).Value = dtmFechaInicio.DateTime;
                    Adapter.SelectCommand.Parameters.Add("@fin", SqlDbType.DateTime).Value = Utilidades.DateUtils.FinDeRango(dtmFechaFin.DateTime);
                    // The box holds up to 50 characters, upper-cased by the editor, and is
                    // compared with the seller id as text. Because this branch only runs with
                    // non-empty text, the ISNULL fallback in the query never widens the filter
                    // here.
                    Adapter.SelectCommand.Parameters.AddWithValue("idvendedor", txtIdMesero.Text);
                    Adapter.Fill(dtsVentasDomicilio);
                    // Emptying the parameter list lets the same command run the company query
                    // below.
                    Adapter.SelectCommand.Parameters.Clear();
                }
                else
                {
                    // Same union, netting and positive-sum filter as the seller branch, but
                    // covering every seller in the range.
                    Adapter.SelectCommand.CommandText = string.Format(@"WITH VentasCTE AS (
                                                                            SELECT 
                                                                                EN.Numero AS Factura,
                                                                                EN.Vendedor + ' - ' + v.Nombres AS Mesero,
                                                                                CAST(EN.Fecha AS DATE) AS Fecha,
                                                                                (EN.Total - EN.valorpropina) AS Total,
                                                                                En.IdCaja AS Caja,
                                                                                EN.placa AS Mesa
                                                                            FROM 
                                                                                Facturas1 EN 
                                                                                INNER JOIN Vendedores V ON EN.Vendedor = V.IdVendedor
                                                                            WHERE 
                                                                                EN.Anulado = 0 AND EN.espera = 0 
                                                                                AND (EN.Fecha BETWEEN @inicio AND @fin)
                                                                            -- ORDER BY V.Nombres ASC  -- Comentado como en el original

                                                                            UNION ALL

                                                                            SELECT 
                                                                                EN.Factura AS Factura,
                                                                                V.IdVendedor + ' - ' + v.Nombres AS Mesero,
                                                                                CAST(EN.Fecha AS DATE) AS Fecha,
                                                                                (EN.Total - EN.valorpropina) * -1 AS Total,
                                                                                En.IdCaja AS Caja,
                                                                                (SELECT TOP 1 f1.placa FROM Facturas1 f1 WHERE f1.Numero = EN.Factura) AS Mesa
                                                                            FROM 
                                                                                Notas_CxC1 EN 
                                                                                INNER JOIN Vendedores V ON V.IdVendedor = (SELECT TOP 1 f1.vendedor FROM Facturas1 f1 WHERE f1.Numero = EN.Factura)
                                                                            WHERE 
                                                                                EN.Anulado = 0 
                                                                                AND (EN.Fecha BETWEEN @inicio AND @fin)
                                                                            -- ORDER BY V.Nombres ASC  -- Comentado como en el original
                                                                        )
                                                                        SELECT 
                                                                            Vent.Factura, 
                                                                            Vent.Mesero, 
                                                                            Vent.Fecha, 
                                                                            SUM(Vent.Total) AS Total,
                                                                            Vent.Caja, 
                                                                            Vent.Mesa 
                                                                        FROM 
                                                                            VentasCTE Vent
                                                                        GROUP BY 
                                                                            Vent.Factura, Vent.Mesero, Vent.Fecha, Vent.Caja, Vent.Mesa
                                                                        HAVING 
                                                                            SUM(Vent.Total) > 0
                                                                        ORDER BY  
                                                                            Vent.Mesero ASC");
                    // Same range handling as the seller branch: the raw start and the FinDeRango
                    // end.
                    Adapter.SelectCommand.Parameters.Add("@inicio", SqlDbType.DateTime).Value = dtmFechaInicio.DateTime;
                    Adapter.SelectCommand.Parameters.Add("@fin", SqlDbType.DateTime).Value = Utilidades.DateUtils.FinDeRango(dtmFechaFin.DateTime);
                    Adapter.Fill(dtsVentasDomicilio);
                    Adapter.SelectCommand.Parameters.Clear();
                }

                // The name must match a dataset name declared in the RDLC, or the viewer cannot
                // bind the rows.
                ReportDataSource rds = new ReportDataSource("VentasMeseros", dtsVentasDomicilio);
                reportViewer1.LocalReport.DataSources.Add(rds);


                // Every row of InformacionEmpresa is fetched with no parameters, for the report
                // header, logo and contact data.
                Adapter.SelectCommand.CommandText = string.Format("select Nit, RazonSocial, NombreComercial, Direccion, Telefono, Celular, Logo, email, TipoEmpresa from InformacionEmpresa");
                Adapter.Fill(dtLogo);
                Adapter.SelectCommand.Parameters.Clear();

                // The second dataset the report layout expects, under the name
                // "InformacionEmpresa".
                ReportDataSource rdsInformacionEmpresa = new ReportDataSource("InformacionEmpresa", dtLogo);
                reportViewer1.LocalReport.DataSources.Add(rdsInformacionEmpresa);

                /*Aloja la dirección del servidor*/
                serverPath = AppDomain.CurrentDomain.BaseDirectory;

                /*Formación de la ruta completa del informe*/
                rutaReporte = System.IO.Path.Combine(serverPath, "VentasXMeseros.rdlc");

                /*Asignación de reporte a formulario*/
                reportViewer1.LocalReport.ReportPath = rutaReporte; reportViewer1.LocalReport.EnableExternalImages = true; reportViewer1.ShowParameterPrompts = true;

                /*Parámetros*/
                ReportParameter p0 = new ReportParameter("inicio", dtmFechaInicio.DateTime.ToString("yyyy-MM-dd HH:mm"));
                // The report shows the picker values formatted to the minute. The "fin" shown is
                // the raw end value, not the FinDeRango value used in the query.
                reportViewer1.LocalReport.SetParameters(p0);
                ReportParameter p1 = new ReportParameter("fin", dtmFechaFin.DateTime.ToString("yyyy-MM-dd HH:mm"));
                reportViewer1.LocalReport.SetParameters(p1);

                // Rendering happens only here, after the data sources, report path and both
                // parameters are all set.
                reportViewer1.RefreshReport();

            }
            catch (Exception ex)
            {
                // Shown modally with this form as owner, so a failed load leaves the form open
                // with an empty or earlier report.
                SELRAZO.Formularios.frmErrores frmErrores = new SELRAZO.Formularios.frmErrores(ex);
                frmErrores.BringToFront(); frmErrores.ShowDialog(this); frmErrores.Dispose();
            }
            finally
            {
                // The adapter is disposed before the connection it used is closed and disposed,
                // and the tables go last.
                Adapter.Dispose();
                sqlconexion.Close();
                sqlconexion.Dispose();
                dtLogo.Dispose();
                dtsVentasDomicilio.Dispose();
            }
        }

        /// <summary>
        /// Re-runs the full load, including the permission check, with the current pickers and
        /// seller box.
        /// </summary>
        private void btnConsultar_Click(object sender, EventArgs e)
        {
            CargarReporte();
        }

        private void txtIdMesero_KeyDown(object sender, KeyEventArgs e)
        {
            // Only a plain Enter triggers a load; Enter with a modifier key gives a different
            // KeyData and is ignored.
            if (e.KeyData == Keys.Return)
                CargarReporte();
        }

        /// <summary>
        /// Exports the report now in the viewer to an .xls file under the application's temp folder
        /// and hands that file to the shared mail routine. It asks for confirmation first and
        /// reports success or failure in a message box.
        /// </summary>
        private void btnEnviarCorreo_Click(object sender, EventArgs e)
        {
            try
            {
                // Only the No answer cancels; the dialog offers Yes and No, so Yes is the only way
                // to continue.
                if (MessageBox.Show(String.Format("¿Está seguro de enviar el correo"), this.Text,
                                                MessageBoxButtons.YesNo,
                                                MessageBoxIcon.Question) == DialogResult.No) return;

                string serverPath = AppDomain.CurrentDomain.BaseDirectory;
                // The name joins the fixed title, today's date and six characters of a fresh GUID
                // taken from index 1. For a GUID starting "3f2504e0-", that gives "f2504e", so two
                // exports on the same day rarely collide.
                string nombreinfo = "VENTAS POR VENDEDOR_" + DateTime.Now.ToString("yyyy-MM-dd") + "_" + Guid.NewGuid().ToString().Substring(1, 6);
                /*Convertir de RDLC a EXCEL*/
                Warning[] warnings;
                string[] streams;
                string mimeType;
                string encoding;
                string filenameExtension;
                // Renders the report already loaded in the viewer, with no new query. If nothing
                // has been loaded, Render throws and the catch shows the error.
                byte[] bytes = reportViewer1.LocalReport.Render(
                        "Excel", null, out mimeType, out encoding, out filenameExtension,
                        out streams, out warnings);


                // The temp folder under the application directory must already exist; if it is
                // missing, the FileStream throws and the catch reports it.
                string stProductosCargados = Path.Combine(serverPath + "temp\\", nombreinfo + ".xls");
                // FileMode.Create replaces any file of the same name.
                using (var fs = new FileStream(stProductosCargados, FileMode.Create))
                {
                    // The whole rendered byte array is written in one call before the mail routine
                    // reads the file.
                    fs.Write(bytes, 0, bytes.Length);
                    fs.Close();
                }

                /*Se envía el correo*/
                if (General.EnviarCorreoInformes("VENTAS POR VENDEDOR " + DateTime.Now.ToString("yyyy-MM-dd hh:mm"), "VENTAS POR VENDEDOR", serverPath + "temp\\\\" + nombreinfo + ".xls"))
                    MessageBox.Show("El correo se ha enviado correctamente!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                else
                    MessageBox.Show("El correo no se envió correctamente, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            catch (Exception ex)
            {
                // Rendering, file and mail exceptions all end up in the same error dialog; the
                // send-failure message is used only when EnviarCorreoInformes returns false.
                SELRAZO.Formularios.frmErrores frmErrores = new SELRAZO.Formularios.frmErrores(ex);
                frmErrores.BringToFront(); frmErrores.ShowDialog(this); frmErrores.Dispose();
            }
        }

        private void btnCancelar_Click(object sender, EventArgs e)
        {
            // Closing runs the designer Dispose, which releases the components container.
            this.Close();
        }

        /// <summary>
        /// This uses the same permission check, connection and filtering as CargarReporte, but
        /// hands the rows to drarolorGraficar instead of the viewer. These queries cast the seller id to
        /// VARCHAR(50) before concatenating.
        /// </summary>
        private void btnGrafica_Click(object sender, EventArgs e)
        {
            // Same lifetime as in CargarReporte: all three objects are released in the finally
            // block.
            SqlConnection sqlconexion = new SqlConnection();
            SqlDataAdapter Adapter = new SqlDataAdapter();
            DataTable dtsVentasDomicilio = new DataTable();

            try
            {
                // On a denial, or if reading the config fails, no chart window opens.
                if (!ValidarPermisos(dtmFechaInicio.DateTime)) return;

                ConfigurarConexion(sqlconexion);

                sqlconexion.Open();
                Adapter.SelectCommand = new SqlCommand();
                Adapter.SelectCommand.Connection = sqlconexion;
                // The seller filter follows the same rule as the report: a non-empty box selects
                // the filtered query.
                if (txtIdMesero.Text != "")
                {
                    // Same grouping, netting and positive-sum filter as the viewer query, so the
                    // chart and the report list the same invoices for the same inputs.
                    Adapter.SelectCommand.CommandText = string.Format(@"WITH VentasCTE AS (
                                                                                    SELECT 
                                                                                        EN.Numero AS Factura,
                                                                                        CAST(EN.Vendedor AS VARCHAR(50)) + ' - ' + v.Nombres AS Mesero,
                                                                                        CAST(EN.Fecha AS DATE) AS Fecha,
                                                                                        (EN.Total - EN.valorpropina) AS Total,
                                                                                        En.IdCaja AS Caja,
                                                                                        EN.placa AS Mesa
                                                                                    FROM 
                                                                                        Facturas1 EN 
                                                                                        INNER JOIN Vendedores V ON EN.Vendedor = V.IdVendedor
                                                                                    WHERE 
                                                                                        EN.Anulado = 0 AND EN.espera = 0 
                                                                                        AND (EN.Fecha BETWEEN @inicio AND @fin)
                                                                                        AND EN.Vendedor = ISNULL(@idvendedor, EN.Vendedor)

                                                                                    UNION ALL

                                                                                    SELECT 
                                                                                        EN.Factura AS Factura,
                                                                                        CAST(V.IdVendedor AS VARCHAR(50)) + ' - ' + v.Nombres AS Mesero,
                                                                                        CAST(EN.Fecha AS DATE) AS Fecha,
                                                                                        (EN.Total - EN.valorpropina) * -1 AS Total,
                                                                                        En.IdCaja AS Caja,
                                                                                        (SELECT TOP 1 f1.placa FROM Facturas1 f1 WHERE f1.Numero = EN.Factura) AS Mesa
                                                                                    FROM 
                                                                                        Notas_CxC1 EN 
                                                                                        INNER JOIN Vendedores V ON V.IdVendedor = (SELECT TOP 1 f1.vendedor FROM Facturas1 f1 WHERE f1.Numero = EN.Factura)
                                                                                    WHERE 
                                                                                        EN.Anulado = 0 
                                                                                        AND (EN.Fecha BETWEEN @inicio AND @fin)
                                                                                        AND V.IdVendedor = ISNULL(@idvendedor, V.IdVendedor)
                                                                                )
                                                                                SELECT 
                                                                                    Vent.Factura, 
                                                                                    Vent.Mesero, 
                                                                                    Vent.Fecha, 
                                                                                    SUM(Vent.Total) AS Total,
                                                                                    Vent.Caja, 
                                                                                    Vent.Mesa 
                                                                                FROM 
                                                                                    VentasCTE Vent
                                                                                GROUP BY 
                                                                                    Vent.Factura, Vent.Mesero, Vent.Fecha, Vent.Caja, Vent.Mesa
                                                                                HAVING 
                                                                                    SUM(Vent.Total) > 0
                                                                                ORDER BY  
                                                                                    Vent.Mesero ASC");
                    Adapter.SelectCommand.Parameters.Add("@inicio", SqlDbType.DateTime).Value = dtmFechaInicio.DateTime;
                    Adapter.SelectCommand.Parameters.Add("@fin", SqlDbType.DateTime).Value = Utilidades.DateUtils.FinDeRango(dtmFechaFin.DateTime);
                    // As in CargarReporte, this branch only runs with non-empty text, so ISNULL
                    // never replaces the seller value.
                    Adapter.SelectCommand.Parameters.AddWithValue("idvendedor", txtIdMesero.Text);
                    Adapter.Fill(dtsVentasDomicilio);
                    Adapter.SelectCommand.Parameters.Clear();
                }
                else
                {
                    // Unfiltered version, covering every seller in the range.
                    Adapter.SelectCommand.CommandText = string.Format(@"WITH VentasCTE AS (
                                                                                SELECT 
                                                                                    EN.Numero AS Factura,
                                                                                    CAST(EN.Vendedor AS VARCHAR(50)) + ' - ' + v.Nombres AS Mesero,
                                                                                    CAST(EN.Fecha AS DATE) AS Fecha,
                                                                                    (EN.Total - EN.valorpropina) AS Total,
                                                                                    En.IdCaja AS Caja,
                                                                                    EN.placa AS Mesa
                                                                                FROM 
                                                                                    Facturas1 EN 
                                                                                    INNER JOIN Vendedores V ON EN.Vendedor = V.IdVendedor
                                                                                WHERE 
                                                                                    EN.Anulado = 0 AND EN.espera = 0 
                                                                                    AND (EN.Fecha BETWEEN @inicio AND @fin)
                                                                                -- ORDER BY V.Nombres ASC  -- Comentado como en el original

                                                                                UNION ALL

                                                                                SELECT 
                                                                                    EN.Factura AS Factura,
                                                                                    CAST(V.IdVendedor AS VARCHAR(50)) + ' - ' + v.Nombres AS Mesero,
                                                                                    CAST(EN.Fecha AS DATE) AS Fecha,
                                                                                    (EN.Total - EN.valorpropina) * -1 AS Total,
                                                                                    En.IdCaja AS Caja,
                                                                                    (SELECT TOP 1 f1.placa FROM Facturas1 f1 WHERE f1.Numero = EN.Factura) AS Mesa
                                                                                FROM 
                                                                                    Notas_CxC1 EN 
                                                                                    INNER JOIN Vendedores V ON V.IdVendedor = (SELECT TOP 1 f1.vendedor FROM Facturas1 f1 WHERE f1.Numero = EN.Factura)
                                                                                WHERE 
                                                                                    EN.Anulado = 0 
                                                                                    AND (EN.Fecha BETWEEN @inicio AND @fin)
                                                                                -- ORDER BY V.Nombres ASC  -- Comentado como en el original
                                                                            )
                                                                            SELECT 
                                                                                Vent.Factura, 
                                                                                Vent.Mesero, 
                                                                                Vent.Fecha, 
                                                                                SUM(Vent.Total) AS Total,
                                                                                Vent.Caja, 
                                                                                Vent.Mesa 
                                                                            FROM 
                                                                                VentasCTE Vent
                                                                            GROUP BY 
                                                                                Vent.Factura, Vent.Mesero, Vent.Fecha, Vent.Caja, Vent.Mesa
                                                                            HAVING 
                                                                                SUM(Vent.Total) > 0
                                                                            ORDER BY  
                                                                                Vent.Mesero ASC");
                    // The raw start and the FinDeRango end, matching the viewer query so both
                    // cover the same range.
                    Adapter.SelectCommand.Parameters.Add("@inicio", SqlDbType.DateTime).Value = dtmFechaInicio.DateTime;
                    Adapter.SelectCommand.Parameters.Add("@fin", SqlDbType.DateTime).Value = Utilidades.DateUtils.FinDeRango(dtmFechaFin.DateTime);
                    Adapter.Fill(dtsVentasDomicilio);
                    Adapter.SelectCommand.Parameters.Clear();
                }

                // The chart window gets the title text and the table itself; no company
                // information query is run here.
                drarolorGraficar frmGraficar = new drarolorGraficar("VENTAS X VENDEDOR", dtsVentasDomicilio);
                frmGraficar.BringToFront();
                frmGraficar.StartPosition = FormStartPosition.CenterScreen;
                // Show is non-modal, so this method goes on to its finally block while the chart
                // window stays open on its own.
                frmGraficar.Show();

            }
            catch (Exception ex)
            {
                // Errors from the permission check, connection setup or query are shown modally
                // with this form as owner.
                SELRAZO.Formularios.frmErrores frmErrores = new SELRAZO.Formularios.frmErrores(ex);
                frmErrores.BringToFront(); frmErrores.ShowDialog(this); frmErrores.Dispose();
            }
            finally
            {
                // The adapter and connection are released first, then the result table.
                Adapter.Dispose();
                sqlconexion.Close();
                sqlconexion.Dispose();
                dtsVentasDomicilio.Dispose();
            }
        }
    }
}
