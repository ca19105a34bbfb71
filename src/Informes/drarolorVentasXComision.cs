/*
 * Shows a sales-by-commission report for a chosen date-time range, and can email it as an Excel
 * file or open the same figures in a separate chart form. The report load and the chart path both
 * check the start date with ValidarPermisos, get a connection string from ConfigurarConexion, run
 * a grouped sales query over invoice headers and lines with @inicio and @fin parameters, and
 * release the adapter, connection and tables in finally. The constructor sets bd_Admin, which
 * picks both the window title and the configuration file that supplies the connection string.
 * nombre_reporte is the key for the permission lookup. Emailing renders whatever the report viewer
 * currently holds, so it reflects the last load. Exceptions in the load, chart and email paths are
 * shown modally through frmErrores.
 */
using DevExpress.XtraEditors;
using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;
using SELRAZO.Formularios;

namespace SELRAZO.Informes
{
    public partial class drarolorVentasXComision : Form
    {
        /// <summary>
        /// An empty bd_Admin means the application's own configuration is used. Otherwise it holds
        /// the path of another configuration file. nombre_reporte is passed to the permission
        /// lookup together with the logged-in user.
        /// </summary>
        private string bd_Admin = "", nombre_reporte = "";
        public drarolorVentasXComision(string pnombre_reporte, string bd)
        {
            InitializeComponent();
            bd_Admin = bd;
            nombre_reporte = pnombre_reporte;

            // Same switch as in ConfigurarConexion: with a configuration path, the trade name
            // comes from the file-based lookup, and without one it comes from the default lookup.
            if (!string.IsNullOrEmpty(bd_Admin))
                Text = "VENTAS COMISIÓN X PRODUCTOS - " + ReglasNegocio.clsEmpresas.nombrecomercialrutabd(bd_Admin);
            else
                Text = "VENTAS COMISIÓN X PRODUCTOS - " + ReglasNegocio.clsEmpresas.nombrecomercial();
        }

        private void drarolorVentasXComision_Load(object sender, EventArgs e)
        {
            dtmFechaFin.DateTime = DateTime.Now;
            // The range runs from midnight today to the current moment. That puts the start date
            // in the current month, so the first load skips the permission lookup.
            dtmFechaInicio.DateTime = DateTime.Today;
            // The report is queried right away, so the form opens already showing today's figures.
            CargarReporte();
        }

        /// <summary>
        /// Returns true when the user may see data dated on fechadocumento. Any date in the current
        /// calendar month passes without a database call. For example, a start date of the 3rd of
        /// last month triggers the lookup, while one earlier in this month does not. Callers pass
        /// only the start date, so the end date is never checked.
        /// </summary>
        private bool ValidarPermisos(DateTime fechadocumento)
        {
            DataTable dt = new DataTable();
            try
            {
                if (fechadocumento.Year == DateTime.Now.Year && fechadocumento.Month == DateTime.Now.Month)
                {
                    return true;
                }
                else
                {
                    // Only the first returned row is read. If the lookup returns no rows, Rows[0]
                    // throws, the catch below shows the error form, and access is denied.
                    dt = ReglasNegocio.clsSeguridad.ValidarPermisosReportes(nombre_reporte, drarolorLogin.IdUsuario);
                    // The flag is compared as text. Only the exact string "False" blocks access.
                    // Any other value, including an empty one from a null column, grants it.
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
                // A failed lookup counts as no permission, so callers stop without querying.
                var frm = new Formularios.frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
                return false;
            }
            finally
            {
                dt.Dispose();
            }
        }
        /// <summary>
        /// Fills in the connection string of a connection that is not yet open. It must run before
        /// Open, because the callers create the SqlConnection with no string.
        /// </summary>
        private void ConfigurarConexion(SqlConnection sqlconexion)
        {
            try
            {
                if (!string.IsNullOrEmpty(bd_Admin))
                {
                    System.Configuration.ExeConfigurationFileMap fileMap = new System.Configuration.ExeConfigurationFileMap();
                    // bd_Admin is used as the path of a .config file, which is opened as if it
                    // were an executable's configuration.
                    fileMap.ExeConfigFilename = bd_Admin;
                    var configFile = System.Configuration.ConfigurationManager.OpenMappedExeConfiguration(fileMap, System.Configuration.ConfigurationUserLevel.None);
                    var connectionStrings = configFile.ConnectionStrings.ConnectionStrings;
                    // Both branches read the entry named "globalConexion". A missing entry gives a
                    // null reference, which is caught and wrapped below.
                    string connectionString = connectionStrings["globalConexion"].ConnectionString;
                    sqlconexion.ConnectionString = connectionString;
                }
                else
                {
                    sqlconexion.ConnectionString = System.Configuration.ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                }
            }
            catch (Exception ex)
            {
                // The message names the configuration path that was tried. The original exception
                // is kept as InnerException for the frmErrores dialog.
                throw new Exception(string.Format("Error al configurar la conexión desde {0}: {1}", bd_Admin, ex.Message), ex);
            }
        }
        /// <summary>
        /// Loads the report into reportViewer1. The order is: check permission, connect, fill the
        /// sales table, fill the company table, set the .rdlc path and parameters, then refresh. An
        /// early return from the permission check still goes through finally, where closing a
        /// connection that never opened does nothing.
        /// </summary>
        private void CargarReporte()
        {
            SqlConnection sqlconexion = new SqlConnection();
            SqlDataAdapter sqldaAdapter = new SqlDataAdapter();

            DataTable dtDatos = new DataTable();
            DataTable dtEmpresa = new DataTable();

            string rutaReporte = "";
            string directorioreporte = "";
            try
            {
                if (!ValidarPermisos(dtmFechaInicio.DateTime)) return;

                ConfigurarConexion(sqlconexion);
                sqlconexion.Open();

                sqldaAdapter.SelectCommand = new SqlCommand();
                sqldaAdapter.SelectCommand.Connection = sqlconexion;

                // Clearing first means each run leaves exactly the two data sources added below,
                // even after repeated Ver reporte clicks.
                reportViewer1.LocalReport.DataSources.Clear();

                // One row per family, product and effective seller. The seller is the line's
                // idvendedor, or the invoice header's vendedor when the line has none. Annulled
                // invoices, invoices on hold and groups whose menupos is not 1 (null counts as 0)
                // are excluded. BETWEEN includes both ends. TOTAL rounds each line before summing.
                // Example: Valor 119, IVA 19, impoconsumo 0, descuento 10, cantidad 2 gives
                // 119/1.19 = 100, minus 10% = 90, times 2 = 180, times 1.19 = 214.2, rounded to
                // 214. TotalComision multiplies the summed TOTAL by Comision/100: with 5, that is
                // 214 × 0.05 = 10.7. A seller missing from Vendedores gets an empty name and 0
                // commission.
                sqldaAdapter.SelectCommand.CommandText = string.Format(@"SELECT  
                                                                        R.IdReferencia AS cod_producto, 
                                                                        R.Referencia AS Nombre_producto, 
                                                                        G.Grupo AS Familia, 
                                                                        SUM(DE.Cantidad) AS Cantidad, 
                                                                        SUM(ROUND((((DE.Valor/(1+((DE.IVA+DE.impoconsumo)/100.0)))-((DE.Valor/(1+((DE.IVA+DE.impoconsumo)/100.0)))*(DE.descuento/100.0)))*DE.cantidad)*(1+((DE.IVA+DE.impoconsumo)/100.0)),0)) AS TOTAL,
                                                                        ISNULL(DE.idvendedor, EN.vendedor) AS Documento, 
                                                                        ISNULL((SELECT TOP 1 Nombres FROM Vendedores WHERE idvendedor = ISNULL(DE.idvendedor, EN.vendedor)), '') AS Nombres,  
                                                                        ISNULL((SELECT TOP 1 Comision FROM Vendedores WHERE idvendedor = ISNULL(DE.idvendedor, EN.vendedor)), 0) AS PorCentComision,
                                                                        CAST(SUM(ROUND((((DE.Valor/(1+((DE.IVA+CAST(DE.impoconsumo AS float))/100.0)))-((DE.Valor/(1+((DE.IVA+CAST(DE.impoconsumo AS float))/ 100.0)))*(DE.descuento/100.0)))*DE.cantidad)*(1+((DE.IVA+DE.impoconsumo)/100.0)),0)) AS float) * 
                                                                        CAST((CAST(ISNULL((SELECT TOP 1 CAST(Comision AS float) FROM Vendedores WHERE idvendedor = ISNULL(DE.idvendedor, EN.vendedor)), 0) AS float) / 100.0) AS float) AS TotalComision
                                                                    FROM 
                                                                        Facturas1 EN 
                                                                        INNER JOIN Facturas2 DE ON EN.Numero = DE.Numero 
                                                                        INNER JOIN Clientes C ON C.IdCliente = EN.Nit   
                                                                        INNER JOIN Referencias R ON R.IdReferencia = DE.IdReferencia   
                                                                        INNER JOIN Grupos G ON G.IdGrupo = R.IdGrupo   
                                                                    WHERE 
                                                                        EN.Anulado = '0' AND EN.espera = 0 
                                                                        AND ISNULL(G.menupos, 0) = 1  
                                                                        AND (EN.Fecha BETWEEN @inicio AND @fin)
                                                                    GROUP BY 
                                                                        G.Grupo, R.IdReferencia, R.Referencia, ISNULL(DE.idvendedor, EN.vendedor)
                                                                    ORDER BY 
                                                                        G.Grupo, ISNULL(DE.idvendedor, EN.vendedor)");

                sqldaAdapter.SelectCommand.Parameters.Add("@inicio", System.Data.SqlDbType.DateTime).Value = dtmFechaInicio.DateTime;
                // The upper bound goes through Utilidades.DateUtils.FinDeRango, while the report's
                // "fin" parameter below shows the raw picker value.
                sqldaAdapter.SelectCommand.Parameters.Add("@fin", System.Data.SqlDbType.DateTime).Value = Utilidades.DateUtils.FinDeRango(dtmFechaFin.DateTime);

                sqldaAdapter.Fill(dtDatos);
                // Clearing here means the company query below, which has no placeholders, runs
                // without the two date parameters.
                sqldaAdapter.SelectCommand.Parameters.Clear();
                // In a local report, the names "VentasProducto" and "InformacionEmpresa" must
                // match the dataset names in VentasXComisionProductos.rdlc, or rendering fails.
                ReportDataSource datos = new ReportDataSource("VentasProducto", dtDatos);
                reportViewer1.LocalReport.DataSources.Add(datos);

                sqldaAdapter.SelectCommand.CommandText = string.Format(@"select Nit, RazonSocial, NombreComercial, Direccion, Telefono, Celular, Logo, email, TipoEmpresa from InformacionEmpresa");
                sqldaAdapter.Fill(dtEmpresa);

                sqldaAdapter.SelectCommand.Parameters.Clear();
                ReportDataSource comanda = new ReportDataSource("InformacionEmpresa", dtEmpresa);
                reportViewer1.LocalReport.DataSources.Add(comanda);

                // The .rdlc file is loaded from the application's base directory, not from
                // embedded resources.
                directorioreporte = AppDomain.CurrentDomain.BaseDirectory;
                rutaReporte = Path.Combine(directorioreporte, "VentasXComisionProductos.rdlc");

                reportViewer1.LocalReport.ReportPath = rutaReporte;
                // Allows the report to load images from outside the report definition, such as
                // files the report refers to by path.
                reportViewer1.LocalReport.EnableExternalImages = true;
                reportViewer1.ShowParameterPrompts = true;

                // Both report parameters are text in the same "yyyy-MM-dd HH:mm" format as the
                // date editors. Each SetParameters call sets one parameter.
                ReportParameter inicio = new ReportParameter("inicio", dtmFechaInicio.DateTime.ToString("yyyy-MM-dd HH:mm"));
                reportViewer1.LocalReport.SetParameters(inicio);
                ReportParameter fin = new ReportParameter("fin", dtmFechaFin.DateTime.ToString("yyyy-MM-dd HH:mm"));
                reportViewer1.LocalReport.SetParameters(fin);

                // Rendering uses the data sources, path and parameters set above, so it has to
                // come last.
                reportViewer1.RefreshReport();
            }
            catch (Exception ex)
            {
                var frm = new Formularios.frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
            finally
            {
                sqldaAdapter.Dispose();
                sqlconexion.Close();
                sqlconexion.Dispose();
                dtEmpresa.Dispose();
                dtDatos.Dispose();
            }
        }

        private void btnConsultar_Click(object sender, EventArgs e)
        {
            CargarReporte();
        }

        /// <summary>
        /// Asks for confirmation, renders the current report to Excel bytes, writes them to a temp
        /// subfolder of the base directory and passes that file to the mail helper. The helper's
        /// true or false result picks the success or warning message.
        /// </summary>
        private void btnEnviarCorreo_Click(object sender, EventArgs e)
        {
            try
            {
                if (MessageBox.Show(string.Format("¿Está seguro de enviar el correo"), Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) return;
                string path = AppDomain.CurrentDomain.BaseDirectory;
                // The name is a date stamp plus six characters from a new GUID, starting at its
                // second character. This keeps same-day exports from sharing a name, and
                // FileMode.Create would overwrite any that did.
                string nombre = "VENTAS POR COMISION_" + DateTime.Now.ToString("yyyy-MM-dd") + "_" + Guid.NewGuid().ToString().Substring(1, 6);
                string[] streams;
                string deviceInfo;
                string mimeType;
                string extension;
                Microsoft.Reporting.WinForms.Warning[] warnings;
                // Renders whatever the viewer last loaded, not a fresh query. The Excel output is
                // written with an .xls extension.
                byte[] fileContents = reportViewer1.LocalReport.Render("Excel", null, out mimeType, out extension, out deviceInfo, out streams, out warnings);
                string nombreArchivo = Path.Combine(path + "temp\\", nombre + ".xls");
                using (FileStream fileStream = new FileStream(nombreArchivo, FileMode.Create))
                {
                    fileStream.Write(fileContents, 0, fileContents.Length);
                    fileStream.Close();
                }
                // The subject uses "hh", a 12-hour clock with no AM/PM marker, unlike the 24-hour
                // "HH" used in the file names and report parameters.
                if (ReglasNegocio.General.EnviarCorreoInformes("VENTAS POR COMISION " + DateTime.Now.ToString("yyyy-MM-dd hh:mm"), "VENTAS POR COMISION", path + "temp\\\\" + nombre + ".xls"))
                    MessageBox.Show("El correo se ha enviado correctamente!", Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                else
                    MessageBox.Show("El correo no se envió correctamente, por favor verifique!", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            catch (Exception ex)
            {
                var frm = new Formularios.frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
        }

        private void btnCancelar_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Runs the same filters and grouping as the report, but hands the table to
        /// drarolorGraficar instead of the report viewer. The chart form is shown modeless, so this
        /// form stays usable.
        /// </summary>
        private void btnGrafica_Click(object sender, EventArgs e)
        {
            SqlConnection sqlconexion = new SqlConnection();
            SqlDataAdapter sqldaAdapter = new SqlDataAdapter();
            DataTable dtDatos = new DataTable();
            try
            {
                // The same month-based permission rule as the report load, applied before any
                // connection is opened.
                if (!ValidarPermisos(dtmFechaInicio.DateTime)) return;
                ConfigurarConexion(sqlconexion);
                sqlconexion.Open();

                sqldaAdapter.SelectCommand = new SqlCommand();
                sqldaAdapter.SelectCommand.Connection = sqlconexion;

                // Same figures as the report query, but seller name and commission come from a
                // LEFT JOIN to a CTE over Vendedores rather than correlated subqueries. Unmatched
                // sellers still get an empty name and 0%. V.Nombres and V.Comision are in GROUP BY
                // because they are selected without aggregation.
                sqldaAdapter.SelectCommand.CommandText = string.Format(@"WITH VendedorInfo AS (
                                                                            SELECT 
                                                                                idvendedor,
                                                                                Nombres,
                                                                                CAST(Comision AS float) AS Comision
                                                                            FROM 
                                                                                Vendedores
                                                                        )
                                                                        SELECT  
                                                                            R.IdReferencia AS cod_producto, 
                                                                            R.Referencia AS Nombre_producto, 
                                                                            G.Grupo AS Familia, 
                                                                            SUM(DE.Cantidad) AS Cantidad, 
                                                                            SUM(ROUND((((DE.Valor/(1+((DE.IVA+DE.impoconsumo)/100.0)))-((DE.Valor/(1+((DE.IVA+DE.impoconsumo)/100.0)))*(DE.descuento/100.0)))*DE.cantidad)*(1+((DE.IVA+DE.impoconsumo)/100.0)),0)) AS TOTAL,
                                                                            ISNULL(DE.idvendedor, EN.vendedor) AS Documento, 
                                                                            ISNULL(V.Nombres, '') AS Nombres,  
                                                                            ISNULL(V.Comision, 0) AS PorCentComision,
                                                                            CAST(SUM(ROUND((((DE.Valor/(1+((DE.IVA+CAST(DE.impoconsumo AS float))/100.0)))-((DE.Valor/(1+((DE.IVA+CAST(DE.impoconsumo AS float))/ 100.0)))*(DE.descuento/100.0)))*DE.cantidad)*(1+((DE.IVA+DE.impoconsumo)/100.0)),0)) AS float) * 
                                                                            CAST((ISNULL(V.Comision, 0) / 100.0) AS float) AS TotalComision
                                                                        FROM 
                                                                            Facturas1 EN 
                                                                            INNER JOIN Facturas2 DE ON EN.Numero = DE.Numero 
                                                                            INNER JOIN Clientes C ON C.IdCliente = EN.Nit   
                                                                            INNER JOIN Referencias R ON R.IdReferencia = DE.IdReferencia   
                                                                            INNER JOIN Grupos G ON G.IdGrupo = R.IdGrupo   
                                                                            LEFT JOIN VendedorInfo V ON V.idvendedor = ISNULL(DE.idvendedor, EN.vendedor)
                                                                        WHERE 
                                                                            EN.Anulado = '0' AND EN.espera = 0 
                                                                            AND ISNULL(G.menupos, 0) = 1  
                                                                            AND (EN.Fecha BETWEEN @inicio AND @fin)
                                                                        GROUP BY 
                                                                            G.Grupo, R.IdReferencia, R.Referencia, ISNULL(DE.idvendedor, EN.vendedor), V.Nombres, V.Comision
                                                                        ORDER BY 
                                                                            G.Grupo, ISNULL(DE.idvendedor, EN.vendedor)");

                sqldaAdapter.SelectCommand.Parameters.Add("@inicio", System.Data.SqlDbType.DateTime).Value = dtmFechaInicio.DateTime;
                sqldaAdapter.SelectCommand.Parameters.Add("@fin", System.Data.SqlDbType.DateTime).Value = Utilidades.DateUtils.FinDeRango(dtmFechaFin.DateTime);

                sqldaAdapter.Fill(dtDatos);
                sqldaAdapter.SelectCommand.Parameters.Clear();

                drarolorGraficar frm = new drarolorGraficar("VENTAS POR COMISION", dtDatos);
                frm.BringToFront();
                frm.StartPosition = FormStartPosition.CenterScreen;
                frm.Show();
            }
            catch (Exception ex)
            {
                var frm = new Formularios.frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
            finally
            {
                sqldaAdapter.Dispose();
                sqlconexion.Close();
                sqlconexion.Dispose();
                dtDatos.Dispose();
            }
        }
    }
}
