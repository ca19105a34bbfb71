/*
 * Builds a per-seller sales report (quantity and amount by seller, product group and product) for
 * a chosen date range and shows it in a local rdlc report viewer. The constructor stores the
 * report name used for the permission lookup and an optional config-file path that picks the
 * database. On load and on each query, CargarReporte checks permission against the start date,
 * opens a connection through ConfigurarConexion, fills two tables and binds them to the report.
 * The email button exports whatever the viewer last rendered to an Excel file, and the chart
 * button reruns the same query and hands the rows to drarolorGraficar. Exceptions are caught and
 * shown in a frmErrores dialog.
 */
using System;
using System.IO;
using System.Data;
using System.Windows.Forms;
using System.Configuration;
using System.Data.SqlClient;
using DevExpress.XtraEditors;
using Microsoft.Reporting.WinForms;
using SELRAZO.Formularios;

namespace SELRAZO.Informes
{
    public partial class drarolorVentasProductosVendedor : Form
    {
        /// <summary>
        /// Path of an exe-style .config file; when empty, the application's own configuration is
        /// used instead.
        /// </summary>
        private string bd_Admin = "";
        /// <summary>
        /// Key passed to the permission lookup in ValidarPermisos to find this report's rights for
        /// the current user.
        /// </summary>
        private string nombre_reporte = "";
        public drarolorVentasProductosVendedor(string pnombre_reporte, string bd)
        {
            InitializeComponent();
            bd_Admin = bd;
            nombre_reporte = pnombre_reporte;
            // The title's company name is resolved through the same choice as the connection: the
            // mapped config path when given, otherwise the default.
            if (!string.IsNullOrEmpty(bd_Admin))
                this.Text = "VENTAS PRODUCTOS Y SERVICIOS VENDEDOR - " + ReglasNegocio.clsEmpresas.nombrecomercialrutabd(bd_Admin);
            else
                this.Text = "VENTAS PRODUCTOS Y SERVICIOS VENDEDOR - " + ReglasNegocio.clsEmpresas.nombrecomercial();
        }
        /// <summary>
        /// Returns true when the report may be shown for the given date, and false after showing a
        /// warning or an error dialog. Callers pass only the start date, so the end date is never
        /// checked.
        /// </summary>
        private bool ValidarPermisos(DateTime fechadocumento)
        {
            DataTable pTable = new DataTable();
            try
            {
                // Any date in the current calendar month and year is allowed without a database
                // lookup; for example, with today in March 2024, 2024-03-01 returns true here
                // while 2024-02-28 goes on to the lookup.
                if (fechadocumento.Year == DateTime.Now.Year && fechadocumento.Month == DateTime.Now.Month)
                {
                    return true;
                }
                // Reads the current user's id from drarolorLogin.IdUsuario. If the query returns
                // no rows, Rows[0] throws, and the catch below denies access.
                pTable = ReglasNegocio.clsSeguridad.ValidarPermisosReportes(nombre_reporte, drarolorLogin.IdUsuario);
                // The flag is compared as text, so only the exact string "False" denies access;
                // "True", an empty string from a DBNull or any other value allows it.
                switch (pTable.Rows[0]["vermesesanteriores"].ToString())
                {
                    case "False":
                        MessageBox.Show("El usuario logueado no tiene permiso para ver informes de meses anteriores!", "Permiso Inválido", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return false;
                    default:
                        return true;
                }
            }
            catch (Exception ex)
            {
                // Any failure in the lookup counts as a refusal: the error is shown modally and
                // false is returned.
                Formularios.frmErrores fe = new Formularios.frmErrores(ex);
                fe.BringToFront();
                fe.ShowDialog(this);
                fe.Dispose();
                return false;
            }
            finally
            {
                // Runs on every path, including the early return for the current month, where the
                // table is still empty.
                pTable.Dispose();
            }
        }
        /// <summary>
        /// CargarReporte catches its own exceptions, so this handler's catch only sees failures
        /// from setting the two date pickers.
        /// </summary>
        private void drarolorVentasProductosConsolidado_Load(object sender, EventArgs e)
        {
            try
            {
                // The range runs from midnight today to the current moment, so the initial load
                // falls in the current month and passes the permission check without a lookup.
                dtmFechaFin.DateTime = DateTime.Now;
                dtmFechaInicio.DateTime = DateTime.Today;
                // The start date is taken from the picker after it is set above, so the permission
                // check in CargarReporte takes the current-month shortcut.
                CargarReporte();
            }
            catch (Exception ex)
            {
                Formularios.frmErrores fe = new Formularios.frmErrores(ex);
                fe.BringToFront();
                fe.ShowDialog(this);
                fe.Dispose();
            }
        }
        /// <summary>
        /// Sets the connection string on a connection created by the caller; it does not open it.
        /// Both CargarReporte and btnGrafica_Click call it just before cn.Open.
        /// </summary>
        private void ConfigurarConexion(SqlConnection sqlconexion)
        {
            try
            {
                // A non-empty bd_Admin is treated as a file path, not a database name, and that
                // file must contain a connection string named globalConexion.
                if (!string.IsNullOrEmpty(bd_Admin))
                {
                    // Configurar conexión para la base de datos específica
                    ExeConfigurationFileMap fileMap = new ExeConfigurationFileMap();
                    // OpenMappedExeConfiguration reads this file in place of the executable's own
                    // .config, so several company databases can be reached by switching files.
                    fileMap.ExeConfigFilename = bd_Admin; // Ruta dinámica
                    var configuration = ConfigurationManager.OpenMappedExeConfiguration(fileMap, ConfigurationUserLevel.None);
                    // If the entry is missing, the indexer returns null and reading
                    // ConnectionString throws, which the catch below wraps.
                    String cConexion = configuration.ConnectionStrings.ConnectionStrings["globalConexion"].ConnectionString;// Cadena de conexión
                    sqlconexion.ConnectionString = cConexion;
                }
                else
                {
                    // Usar configuración por defecto
                    sqlconexion.ConnectionString = ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                }
            }
            catch (Exception ex)
            {
                // The original exception is kept as InnerException, and the message adds the
                // config path so the error dialog shows which file failed.
                throw new Exception($"Error al configurar la conexión desde {bd_Admin}: {ex.Message}", ex);
            }
        }
        /// <summary>
        /// Loads the rdlc report for the range in the two date pickers. Order matters: permission
        /// check, connection, sales query, company query, report path, then parameters and refresh.
        /// The finally block closes and disposes the connection and tables on every path, including
        /// the early return.
        /// </summary>
        private void CargarReporte()
        {
            SqlConnection cn = new SqlConnection();
            SqlDataAdapter da = new SqlDataAdapter();
            DataTable dt = new DataTable();
            DataTable dtLogo = new DataTable();
            string reportPath = "";
            string strPath = "";
            try
            {
                // On refusal this returns before the data sources are cleared, so the viewer keeps
                // showing the last report that loaded.
                if (!ValidarPermisos(dtmFechaInicio.DateTime)) return;
                ConfigurarConexion(cn);
                cn.Open();
                da.SelectCommand = new SqlCommand();
                da.SelectCommand.Connection = cn;
                // Clearing first means repeated clicks on "Ver reporte" replace the Ventas and
                // InformacionEmpresa sources instead of adding a second copy of each.
                reportViewer1.LocalReport.DataSources.Clear();
                // The inner query unions invoice lines (not annulled, espera = 0) with credit-note
                // lines negated. Each note takes its seller from the invoice it references, so a
                // note with no matching invoice gets a null seller. The outer query regroups by
                // seller name, so rows from seller ids sharing a name merge. HAVING drops products
                // whose net quantity is zero; 3 sold and 3 returned gives no row, even if the
                // totals differ. TOTAL per line removes IVA plus impoconsumo from Valor, applies
                // the discount, multiplies by quantity, adds the tax back and rounds to units:
                // Valor 119, IVA 19, descuento 10, cantidad 2 gives 100, 90, 180, 214.2 and then
                // 214.
                da.SelectCommand.CommandText = string.Format(@"-- Venta por productos y servicios vendedor
                                                                                SELECT 
                                                                                    Vendedor, Familia, cod_producto, Nombre_producto, 
                                                                                    SUM(Cantidad) AS Cantidad, 
                                                                                    SUM(TOTAL) AS TOTAL 
                                                                                FROM (
                                                                                    SELECT   
                                                                                        (SELECT TOP 1 v.Nombres FROM Vendedores v WHERE v.IdVendedor = EN.Vendedor) AS Vendedor, 
                                                                                        G.Grupo AS Familia, 
                                                                                        R.IdReferencia AS cod_producto, 
                                                                                        R.Referencia AS Nombre_producto,  
                                                                                        SUM(DE.Cantidad) AS Cantidad, 
                                                                                        SUM(ROUND((((DE.Valor/(1+((DE.IVA+DE.impoconsumo)/100.0)))-((DE.Valor/(1+((DE.IVA+DE.impoconsumo)/100.0)))*(DE.descuento/100.0)))*DE.cantidad)*(1+((DE.IVA+DE.impoconsumo)/100.0)),0)) AS TOTAL
                                                                                    FROM 
                                                                                        Facturas1 EN 
                                                                                        INNER JOIN Facturas2 DE ON EN.Numero = DE.Numero  
                                                                                        INNER JOIN Referencias R ON R.IdReferencia = DE.IdReferencia    
                                                                                        INNER JOIN Grupos G ON G.IdGrupo = R.IdGrupo    
                                                                                    WHERE 
                                                                                        EN.Anulado = '0' AND EN.espera = 0 AND (EN.Fecha BETWEEN @inicio AND @fin)
                                                                                        -- AND EN.vendedor = '2'
                                                                                    GROUP BY 
                                                                                        EN.Vendedor, G.Grupo, R.IdReferencia, R.Referencia

                                                                                    UNION ALL

                                                                                    SELECT   
                                                                                        (SELECT TOP 1 v.Nombres FROM Vendedores v WHERE v.IdVendedor = f1.Vendedor) AS Vendedor, 
                                                                                        G.Grupo AS Familia, 
                                                                                        R.IdReferencia AS cod_producto, 
                                                                                        R.Referencia AS Nombre_producto,  
                                                                                        SUM(DE.Cantidad * -1.0) AS Cantidad, 
                                                                                        SUM(ROUND((((DE.Valor/(1+((DE.IVA+DE.impoconsumo)/100.0)))-((DE.Valor/(1+((DE.IVA+DE.impoconsumo)/100.0)))*(DE.descuento/100.0)))*DE.cantidad)*(1+((DE.IVA+DE.impoconsumo)/100.0)),0)) * -1.0 AS TOTAL
                                                                                    FROM 
                                                                                        Notas_CxC1 EN 
                                                                                        LEFT JOIN facturas1 f1 ON f1.numero = EN.factura
                                                                                        INNER JOIN Notas_CxC2 DE ON EN.Numero = DE.Numero  
                                                                                        INNER JOIN Referencias R ON R.IdReferencia = DE.IdReferencia    
                                                                                        INNER JOIN Grupos G ON G.IdGrupo = R.IdGrupo    
                                                                                    WHERE 
                                                                                        EN.Anulado = '0' AND (EN.Fecha BETWEEN @inicio AND @fin)
                                                                                        -- AND EN.vendedor = '2'
                                                                                    GROUP BY 
                                                                                        f1.Vendedor, G.Grupo, R.IdReferencia, R.Referencia
                                                                                ) A
                                                                                GROUP BY 
                                                                                    Vendedor, Familia, cod_producto, Nombre_producto
                                                                                HAVING 
                                                                                    SUM(A.Cantidad) != 0
                                                                                ORDER BY 
                                                                                    Vendedor, Familia, cod_producto", "");
                // BETWEEN is inclusive at both ends, so a document stamped exactly at the start
                // time is included.
                da.SelectCommand.Parameters.Add("@inicio", SqlDbType.DateTime).Value = dtmFechaInicio.DateTime;
                // The query's upper bound is the picker value passed through DateUtils.FinDeRango,
                // while the "fin" report parameter below shows the raw picker value.
                da.SelectCommand.Parameters.Add("@fin", SqlDbType.DateTime).Value = Utilidades.DateUtils.FinDeRango(dtmFechaFin.DateTime);
                // Fill opens nothing itself here because the connection is already open, and it
                // leaves the connection open for the company query that follows.
                da.Fill(dt);
                // Empties the parameter collection before the command text is swapped for the
                // company query.
                da.SelectCommand.Parameters.Clear();
                // Pasar el datatable al reporte
                ReportDataSource rds = new ReportDataSource("Ventas", dt);
                // The name "Ventas" must match a dataset defined in VentasXProductosVendedor.rdlc,
                // or the report cannot bind these rows.
                this.reportViewer1.LocalReport.DataSources.Add(rds);
                // Datos de la empresa
                da.SelectCommand.CommandText = string.Format(@"select Nit, RazonSocial, NombreComercial, Direccion, Telefono, Celular, Logo, email, TipoEmpresa from InformacionEmpresa", "");
                // Reuses the same adapter, command and open connection with new text, reading the
                // company header data in one more round trip.
                da.Fill(dtLogo);
                da.SelectCommand.Parameters.Clear();
                // Pasar el datatable al reporte
                ReportDataSource rds2 = new ReportDataSource("InformacionEmpresa", dtLogo);
                // Bound under "InformacionEmpresa", which must likewise be a dataset name in the
                // rdlc.
                this.reportViewer1.LocalReport.DataSources.Add(rds2);
                // Ruta del informe
                strPath = System.AppDomain.CurrentDomain.BaseDirectory;
                // The rdlc is loaded from disk next to the executable at run time, so it has to be
                // deployed alongside it.
                reportPath = Path.Combine(strPath, "VentasXProductosVendedor.rdlc");
                reportViewer1.LocalReport.ReportPath = reportPath;
                // Lets the report render images from sources outside the report definition.
                reportViewer1.LocalReport.EnableExternalImages = true;
                this.reportViewer1.ShowParameterPrompts = true;
                // The rdlc must declare parameters named "inicio" and "fin"; they are passed as
                // text in the same yyyy-MM-dd HH:mm format the pickers display.
                ReportParameter Parametro_Inicio = new ReportParameter("inicio", dtmFechaInicio.DateTime.ToString("yyyy-MM-dd HH:mm"));
                reportViewer1.LocalReport.SetParameters(Parametro_Inicio);
                ReportParameter Parametro_Fin = new ReportParameter("fin", dtmFechaFin.DateTime.ToString("yyyy-MM-dd HH:mm"));
                reportViewer1.LocalReport.SetParameters(Parametro_Fin);
                // Refrescar el reporte
                reportViewer1.RefreshReport();
            }
            catch (Exception ex)
            {
                Formularios.frmErrores fe = new Formularios.frmErrores(ex);
                fe.BringToFront();
                fe.ShowDialog(this);
                fe.Dispose();
            }
            finally
            {
                // Closing a connection that was never opened, as after a refused permission check
                // or a config error, does not throw, so this cleanup is valid on every path.
                da.Dispose();
                cn.Close();
                cn.Dispose();
                dtLogo.Dispose();
                dt.Dispose();
            }
        }
        /// <summary>
        /// Re-runs the whole load with the current picker values, including the permission check.
        /// </summary>
        private void btnConsultar_Click(object sender, EventArgs e)
        {
            CargarReporte();
        }
        private void btnEnviarCorreo_Click(object sender, EventArgs e)
        {
            try
            {
                // Answering No returns without rendering anything or writing a file.
                if (MessageBox.Show($"¿Está seguro de enviar el correo", this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) return;
                string path = AppDomain.CurrentDomain.BaseDirectory;
                // Six characters of a new GUID, taken from index 1, are appended so that several
                // exports on the same day get different file names.
                string nombrearchivo = "VENTAS PRODUCTOS VENDEDOR_" + DateTime.Now.ToString("yyyy-MM-dd") + "_" + Guid.NewGuid().ToString().Substring(1, 6);
                Warning[] warnings;
                string[] streamIds;
                string mimeType, encoding, extension;
                // Renders whatever report the viewer last loaded, so the exported range is the one
                // last queried, not necessarily the one now in the pickers.
                byte[] bytes = reportViewer1.LocalReport.Render("Excel", null, out mimeType, out encoding, out extension, out streamIds, out warnings);
                // The temp folder under the application directory must already exist;
                // FileMode.Create throws DirectoryNotFoundException otherwise and the error dialog
                // is shown.
                string FilePath = Path.Combine(path + @"temp\", nombrearchivo + ".xls");
                // Guardar el archivo en el path deseado
                using (FileStream fs = new FileStream(FilePath, FileMode.Create))
                {
                    // Create overwrites a file of the same name, although the GUID part makes a
                    // collision unlikely.
                    fs.Write(bytes, 0, bytes.Length);
                    fs.Close();
                }
                // Enviar archivo por correo
                if (ReglasNegocio.General.EnviarCorreoInformes("VENTAS PRODUCTOS VENDEDOR " + System.DateTime.Now.ToString("yyyy-MM-dd hh:mm"), "VENTAS PRODUCTOS VENDEDOR", path + @"temp\\" + nombrearchivo + ".xls"))
                    MessageBox.Show("El correo se ha enviado correctamente!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                else
                    MessageBox.Show("El correo no se envió correctamente, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            catch (Exception ex)
            {
                Formularios.frmErrores fe = new Formularios.frmErrores(ex);
                fe.BringToFront();
                fe.ShowDialog(this);
                fe.Dispose();
            }
        }
        private void btnCancelar_Click(object sender, EventArgs e)
        {
            Close();
        }
        /// <summary>
        /// This runs the same permission check and query as CargarReporte but hands the rows to
        /// drarolorGraficar instead of the rdlc report.
        /// </summary>
        private void btnGrafica_Click(object sender, EventArgs e)
        {
            // Same connection, permission and parameter handling as CargarReporte; only the query
            // form (a CTE instead of a derived table) and the destination of the rows differ.
            SqlConnection cn = new SqlConnection();
            SqlDataAdapter da = new SqlDataAdapter();
            DataTable dt = new DataTable();
            try
            {
                // The check again uses only the start date, and a refusal opens no connection and
                // no chart form.
                if (!ValidarPermisos(dtmFechaInicio.DateTime)) return;
                ConfigurarConexion(cn);
                cn.Open();
                da.SelectCommand = new SqlCommand();
                da.SelectCommand.Connection = cn;
                // Same union of invoices and negated credit notes and the same TOTAL formula as
                // CargarReporte; the outer GROUP BY and HAVING work on the CTE's columns, giving
                // identical rows.
                da.SelectCommand.CommandText = string.Format(@"-- Venta por productos y servicios vendedor
                                                                            WITH VentasCTE AS (
                                                                                SELECT   
                                                                                    (SELECT TOP 1 v.Nombres FROM Vendedores v WHERE v.IdVendedor = EN.Vendedor) AS Vendedor, 
                                                                                    G.Grupo AS Familia, 
                                                                                    R.IdReferencia AS cod_producto, 
                                                                                    R.Referencia AS Nombre_producto,  
                                                                                    SUM(DE.Cantidad) AS Cantidad, 
                                                                                    SUM(ROUND((((DE.Valor/(1+((DE.IVA+DE.impoconsumo)/100.0)))-((DE.Valor/(1+((DE.IVA+DE.impoconsumo)/100.0)))*(DE.descuento/100.0)))*DE.cantidad)*(1+((DE.IVA+DE.impoconsumo)/100.0)),0)) AS TOTAL
                                                                                FROM 
                                                                                    Facturas1 EN 
                                                                                    INNER JOIN Facturas2 DE ON EN.Numero = DE.Numero  
                                                                                    INNER JOIN Referencias R ON R.IdReferencia = DE.IdReferencia    
                                                                                    INNER JOIN Grupos G ON G.IdGrupo = R.IdGrupo    
                                                                                WHERE 
                                                                                    EN.Anulado = '0' AND EN.espera = 0 AND (EN.Fecha BETWEEN @inicio AND @fin)
                                                                                    -- AND EN.vendedor = '2'
                                                                                GROUP BY 
                                                                                    EN.Vendedor, G.Grupo, R.IdReferencia, R.Referencia

                                                                                UNION ALL

                                                                                SELECT   
                                                                                    (SELECT TOP 1 v.Nombres FROM Vendedores v WHERE v.IdVendedor = f1.Vendedor) AS Vendedor, 
                                                                                    G.Grupo AS Familia, 
                                                                                    R.IdReferencia AS cod_producto, 
                                                                                    R.Referencia AS Nombre_producto,  
                                                                                    SUM(DE.Cantidad * -1.0) AS Cantidad, 
                                                                                    SUM(ROUND((((DE.Valor/(1+((DE.IVA+DE.impoconsumo)/100.0)))-((DE.Valor/(1+((DE.IVA+DE.impoconsumo)/100.0)))*(DE.descuento/100.0)))*DE.cantidad)*(1+((DE.IVA+DE.impoconsumo)/100.0)),0)) * -1.0 AS TOTAL
                                                                                FROM 
                                                                                    Notas_CxC1 EN 
                                                                                    LEFT JOIN facturas1 f1 ON f1.numero = EN.factura
                                                                                    INNER JOIN Notas_CxC2 DE ON EN.Numero = DE.Numero  
                                                                                    INNER JOIN Referencias R ON R.IdReferencia = DE.IdReferencia    
                                                                                    INNER JOIN Grupos G ON G.IdGrupo = R.IdGrupo    
                                                                                WHERE 
                                                                                    EN.Anulado = '0' AND (EN.Fecha BETWEEN @inicio AND @fin)
                                                                                    -- AND EN.vendedor = '2'
                                                                                GROUP BY 
                                                                                    f1.Vendedor, G.Grupo, R.IdReferencia, R.Referencia
                                                                            )
                                                                            SELECT 
                                                                                Vendedor, Familia, cod_producto, Nombre_producto, 
                                                                                SUM(Cantidad) AS Cantidad, 
                                                                                SUM(TOTAL) AS TOTAL 
                                                                            FROM 
                                                                                VentasCTE
                                                                            GROUP BY 
                                                                                Vendedor, Familia, cod_producto, Nombre_producto
                                                                            HAVING 
                                                                                SUM(Cantidad) != 0
                                                                            ORDER BY 
                                                                                Vendedor, Familia, cod_producto", "");
                da.SelectCommand.Parameters.Add("@inicio", SqlDbType.DateTime).Value = dtmFechaInicio.DateTime;
                // The end bound goes through FinDeRango here too, so the chart covers the same
                // rows as the report for the same pickers.
                da.SelectCommand.Parameters.Add("@fin", SqlDbType.DateTime).Value = Utilidades.DateUtils.FinDeRango(dtmFechaFin.DateTime);
                da.Fill(dt);
                da.SelectCommand.Parameters.Clear();
                // The title string and the filled table are handed straight to drarolorGraficar;
                // no company table is loaded on this path.
                drarolorGraficar frmGraficar = new drarolorGraficar("VENTAS PRODUCTOS VENDEDOR", dt);
                frmGraficar.BringToFront();
                frmGraficar.StartPosition = FormStartPosition.CenterScreen;
                // Show is modeless, so this method continues to the finally block at once while
                // the chart window stays open.
                frmGraficar.Show();
            }
            catch (Exception ex)
            {
                Formularios.frmErrores fe = new Formularios.frmErrores(ex);
                fe.BringToFront();
                fe.ShowDialog(this);
                fe.Dispose();
            }
            finally
            {
                // Runs whether or not the chart form opened; dt is disposed here after being
                // handed to drarolorGraficar.
                da.Dispose();
                cn.Close();
                cn.Dispose();
                dt.Dispose();
            }
        }
    }
}
