/*
 * Shows a sales-by-product report for a chosen date-time range, and can e-mail it as an Excel file
 * or send the same query result to a filter window and a chart window. The constructor sets which
 * configuration supplies the connection and which report name is checked for permissions. The Load
 * event and the report, filter and chart buttons each follow the same path: ValidarPermisos on the
 * start date, then ConfigurarConexion, then one two-part SQL query. Only CargarReporte also
 * fetches the company data and binds both tables to the RDLC viewer. The e-mail button does not
 * query again; it exports whatever the viewer currently holds.
 */
using DevExpress.XtraEditors;
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using SELRAZO.ReglasNegocio;
using System.Configuration;
using System.IO;
using Microsoft.Reporting.WinForms;
using System.Drawing.Imaging;
using System.Data.SqlClient;
using SELRAZO.Formularios;
using SELRAZO.Clases;
using SELRAZO.Informes;

namespace SELRAZO
{
    public partial class drarolorVentasPorProductos : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        /// <summary>
        /// Path of an alternate .config file. When empty, the application's own configuration
        /// supplies the connection string, and the title uses nombrecomercial instead of
        /// nombrecomercialrutabd.
        /// </summary>
        private string bd_Admin = "";
        /// <summary>
        /// Report name sent with the logged-in user's id to ValidarPermisosReportes; it selects
        /// which permission row decides access to earlier months.
        /// </summary>
        string nombre_reporte = "";

        /// <summary>
        /// pnombre_reporte and bd are only stored here; the sales query itself first runs in the
        /// Load event.
        /// </summary>
        public drarolorVentasPorProductos(string pnombre_reporte, string bd)
        {
            InitializeComponent();
            bd_Admin = bd;
            nombre_reporte = pnombre_reporte;

            // This title replaces the designer's "Ventas por productos" set in
            // InitializeComponent, so it must come after that call.
            if (!String.IsNullOrEmpty(bd_Admin))
                this.Text = "VENTAS POR PRODUCTOS - " + ReglasNegocio.clsEmpresas.nombrecomercialrutabd(bd_Admin);
            else
                this.Text = "VENTAS POR PRODUCTOS - " + ReglasNegocio.clsEmpresas.nombrecomercial();
        }

        /// <summary>
        /// Load fires once before the form is first shown, so the user sees a filled report without
        /// pressing "Ver reporte".
        /// </summary>
        private void drarolorVentasPorProductos_Load(object sender, EventArgs e)
        {
            // The range runs from midnight today to the current instant, so the report loaded on
            // open covers today until the user changes the range. Because that date is in the
            // current month, the permission lookup is skipped on open.
            dtmFechaFin.DateTime = DateTime.Now;
            dtmFechaInicio.DateTime = DateTime.Today;
            CargarReporte();
        }

        /// <summary>
        /// Returns true at once when fechadocumento falls in the current calendar month and year,
        /// so no lookup happens. Otherwise the permission row for nombre_reporte and
        /// drarolorLogin.IdUsuario decides. Callers pass only the start date, so a range running
        /// from last month to today is judged by last month.
        /// </summary>
        bool ValidarPermisos(DateTime fechadocumento)
        {
            DataTable vpermisos = new DataTable();
            try
            {
                // Year and month must both match: a start in the same month of last year still
                // goes to the lookup.
                if (fechadocumento.Year == DateTime.Now.Year && fechadocumento.Month == DateTime.Now.Month) { return true; }
                // If this returns no rows, Rows[0] below throws, and the catch then denies access.
                vpermisos = ReglasNegocio.clsSeguridad.ValidarPermisosReportes(nombre_reporte, drarolorLogin.IdUsuario);

                // The first row's value is compared as text. A boolean column prints as "True" or
                // "False", and only the exact text "False" denies.
                switch (vpermisos.Rows[0]["vermesesanteriores"].ToString())
                {
                    case "False":
                        MessageBox.Show("El usuario logueado no tiene permiso para ver informes de meses anteriores!", "Permiso Inválido", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return false;
                    // Any other text, including "True", grants access.
                    default:
                        return true;
                }
            }
            catch (Exception ex)
            {
                // Any failure, whether a lookup error or a missing row, is shown in the error
                // dialog and counts as denied, so callers stop before opening a connection.
                frmErrores ofrmErrores = new frmErrores(ex);
                ofrmErrores.BringToFront();
                ofrmErrores.ShowDialog(this);
                ofrmErrores.Dispose();
                return false;
            }
            finally { vpermisos.Dispose(); }
        }

        // 🟡 FUNCIÓN PARA CONFIGURAR LA CONEXIÓN
        private void ConfigurarConexion(SqlConnection sqlconexion)
        {
            // Fills the connection string of a connection that is not yet open; callers open it
            // afterward, because SqlConnection.Open needs the string set. On failure it throws a
            // wrapped exception rather than returning a status, so each caller's catch shows the
            // error.
            try
            {
                // A non-empty bd_Admin is treated as the full path of an executable configuration
                // file. OpenMappedExeConfiguration reads that file instead of the running
                // program's.
                if (!String.IsNullOrEmpty(bd_Admin))
                {
                    var configMap = new ExeConfigurationFileMap();
                    configMap.ExeConfigFilename = bd_Admin;
                    Configuration confi = ConfigurationManager.OpenMappedExeConfiguration(configMap, ConfigurationUserLevel.None);

                    // The entry must be named "globalConexion" in either file. The string indexer
                    // returns null for a missing name, so the property access then throws and ends
                    // up in the catch below.
                    string conexion = confi.ConnectionStrings.ConnectionStrings["globalConexion"].ConnectionString;
                    sqlconexion.ConnectionString = conexion;
                }
                else
                {
                    // ConfigurationManager.ConnectionStrings reads the running application's own
                    // configuration file.
                    sqlconexion.ConnectionString = ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                }
            }
            catch (Exception ex)
            {
                // The original exception is kept as InnerException, and the message names the file
                // path; when bd_Admin is empty, that part of the message is blank.
                throw new Exception($"Error al configurar la conexión desde {bd_Admin}: {ex.Message}", ex);
            }
        }

        /// <summary>
        /// Builds the report in a fixed order: permission check, connection, sales query, company
        /// query, report path, parameters, refresh. Any exception goes to frmErrores, and the
        /// viewer is then not refreshed.
        /// </summary>
        private void CargarReporte()
        {
            // Every resource is created before the try, so the finally block can dispose it even
            // when the first step fails.
            SqlConnection sqlconexion = new SqlConnection();
            SqlDataAdapter sqldata = new SqlDataAdapter();
            DataTable vdatos = new DataTable();
            DataTable vinformacionEmpresa = new DataTable();
            string path = "";
            string currentDirectory = "";

            try
            {
                // A denied check returns before the viewer is touched, so the previously shown
                // report stays on screen. The finally block still runs, and closing a connection
                // that was never opened does nothing.
                if (!ValidarPermisos(dtmFechaInicio.DateTime)) { return; }

                // 🔵 CONFIGURAR CONEXIÓN ANTES DE ABRIRLA
                ConfigurarConexion(sqlconexion);
                // The connection is opened explicitly and stays open for both Fill calls below,
                // because a data adapter leaves an already-open connection open.
                sqlconexion.Open();

                sqldata.SelectCommand = new SqlCommand();
                sqldata.SelectCommand.Connection = sqlconexion;

                // Sources are cleared on every run, so the two sources added below replace those
                // of the previous run instead of piling up beside them.
                reportViewer1.LocalReport.DataSources.Clear();

                // The inner query stacks two row sets. The first holds invoice lines that are not
                // annulled and not on hold (espera = 0). The second holds credit-note lines whose
                // quantity, TOTAL and SUBTOTAL_DTO are made negative. A credit note reports the
                // invoice it refers to as Factura. The outer query sums the three amounts per
                // customer, invoice number, day, family, product, discount percentage and tax
                // rate, so a same-day return with equal rates nets against its sale in one row.
                sqldata.SelectCommand.CommandText = string.Format(@"SELECT 
                                                                        Nit, Nombres, Factura, Fecha, Familia, cod_producto, Nombre_producto, 
                                                                        SUM(Cantidad) as Cantidad,  
                                                                        SUM(TOTAL) as TOTAL, 
                                                                        PorcDescuento as PorcDescuento,  
                                                                        SUM(SUBTOTAL_DTO) as 'SUBTOTAL-DTO', 
                                                                        Impuesto as Impuesto
                                                                    FROM (
                                                                        SELECT 
                                                                            EN.Nit, c.Nombres, EN.Numero as Factura, EN.Vendedor AS Mesero, 
                                                                            CAST(EN.Fecha AS DATE) as Fecha, G.Grupo as Familia, 
                                                                            R.IdReferencia as cod_producto, R.Referencia as Nombre_producto, 
                                                                            DE.Cantidad as Cantidad, 
                                                                            ROUND((((DE.Valor/(1+((DE.IVA+DE.impoconsumo)/100.00)))-((DE.Valor/(1+((DE.IVA+DE.impoconsumo)/100.00)))*(DE.descuento/100.00)))*DE.cantidad)*(1+((DE.IVA+DE.impoconsumo)/100.00)),0) as TOTAL, 
                                                                            DE.DESCUENTO AS PorcDescuento,  
                                                                            ROUND(((DE.Valor/(1+((DE.IVA+DE.impoconsumo)/100.00)))-((DE.Valor/(1+((DE.IVA+DE.impoconsumo)/100.00)))*(DE.descuento/100.00)))*DE.cantidad,0) as SUBTOTAL_DTO, 
                                                                            UPPER(EN.IdUsuario) as Usuario, EN.IdCaja, (DE.IVA+DE.impoconsumo) as Impuesto
                                                                        FROM 
                                                                            Facturas1 EN 
                                                                            INNER JOIN Facturas2 DE ON EN.Numero = DE.Numero   
                                                                            INNER JOIN Clientes c ON EN.nit = c.idcliente                                                                      
                                                                            INNER JOIN Referencias R ON R.IdReferencia = DE.IdReferencia   
                                                                            INNER JOIN Grupos G ON G.IdGrupo = R.IdGrupo   
                                                                            LEFT OUTER JOIN Lineas L ON L.idlinea = R.idlinea 
                                                                        WHERE 
                                                                            EN.Anulado = '0' AND EN.espera = 0 AND (EN.Fecha BETWEEN @inicio AND @fin) 

                                                                        UNION ALL

                                                                        SELECT 
                                                                            EN.Nit, c.Nombres, EN.factura as Factura, f1.Vendedor AS Mesero, 
                                                                            CAST(EN.Fecha AS DATE) as Fecha, G.Grupo as Familia, 
                                                                            R.IdReferencia as cod_producto, R.Referencia as Nombre_producto, 
                                                                            ((DE.Cantidad*-1) * 1.00) as Cantidad, 
                                                                            ROUND((((DE.Valor/(1+((DE.IVA+DE.impoconsumo)/100.00)))-((DE.Valor/(1+((DE.IVA+DE.impoconsumo)/100.00)))*(DE.descuento/100.00)))*DE.cantidad)*(1+((DE.IVA+DE.impoconsumo)/100.00)),0) * -1 as TOTAL, 
                                                                            DE.DESCUENTO AS PorcDescuento,  
                                                                            ROUND(((DE.Valor/(1+((DE.IVA+DE.impoconsumo)/100.00)))-((DE.Valor/(1+((DE.IVA+DE.impoconsumo)/100.00)))*(DE.descuento/100.00)))*DE.cantidad,0) * -1 as SUBTOTAL_DTO, 
                                                                            UPPER(EN.IdUsuario) as Usuario, EN.IdCaja, (DE.IVA+DE.impoconsumo) as Impuesto 
                                                                        FROM 
                                                                            Notas_CxC1 EN 
                                                                            INNER JOIN Notas_CxC2 DE ON EN.Numero = DE.Numero   
                                                                            INNER JOIN Facturas1 f1 ON f1.numero = EN.factura
                                                                            INNER JOIN Clientes c ON EN.nit = c.idcliente                                                                      
                                                                            INNER JOIN Referencias R ON R.IdReferencia = DE.IdReferencia   
                                                                            INNER JOIN Grupos G ON G.IdGrupo = R.IdGrupo   
                                                                            LEFT OUTER JOIN Lineas L ON L.idlinea = R.idlinea 
                                                                        WHERE 
                                                                            EN.Anulado = '0' AND (EN.Fecha BETWEEN @inicio AND @fin)
                                                                    ) as Vent
                                                                    GROUP BY 
                                                                        Nit, Nombres, Factura, Fecha, Familia, cod_producto, Nombre_producto, PorcDescuento, Impuesto
                                                                    -- HAVING SUM(Vent.Cantidad) <> 0");


                // BETWEEN includes both ends. Both pickers carry hours and minutes, so rows
                // stamped after the end minute on the last day are left out; an end at midnight
                // covers its whole day.
                sqldata.SelectCommand.Parameters.Add("@inicio", SqlDbType.DateTime).Value = dtmFechaInicio.DateTime;
                sqldata.SelectCommand.Parameters.Add("@fin", SqlDbType.DateTime).Value = Utilidades.DateUtils.FinDeRango(dtmFechaFin.DateTime);

                // Each line's price is first stripped of tax: Valor/(1+(IVA+impoconsumo)/100). The
                // discount percentage is then taken off and the result is multiplied by quantity
                // and rounded to whole units for SUBTOTAL_DTO; TOTAL puts the tax back before
                // rounding. Example: Valor 11900, IVA 19, impoconsumo 0, descuento 10 and cantidad
                // 2 give 10000 net, 9000 after discount, SUBTOTAL_DTO 18000 and TOTAL 21420.
                sqldata.Fill(vdatos);
                // Clearing the parameters lets the same command object run the company query next
                // without carrying @inicio and @fin.
                sqldata.SelectCommand.Parameters.Clear();

                // Reporte Ventas por artículos
                ReportDataSource datasource = new ReportDataSource("VentasProducto", vdatos);
                // "VentasProducto" must match a dataset name in VentasXProducto.rdlc, because
                // LocalReport binds data sources by name.
                reportViewer1.LocalReport.DataSources.Add(datasource);

                // Información empresa para reporte General
                sqldata.SelectCommand.CommandText = string.Format("select Nit, RazonSocial, NombreComercial, Direccion, Telefono, Celular, Logo, email, TipoEmpresa from InformacionEmpresa");

                // The company query has no filter, so every row of InformacionEmpresa is bound.
                sqldata.Fill(vinformacionEmpresa);
                sqldata.SelectCommand.Parameters.Clear();

                // "InformacionEmpresa" must likewise match a dataset declared in the report
                // definition.
                ReportDataSource dataempresa = new ReportDataSource("InformacionEmpresa", vinformacionEmpresa);
                reportViewer1.LocalReport.DataSources.Add(dataempresa);
                // Información empresa para reporte General

                currentDirectory = AppDomain.CurrentDomain.BaseDirectory;
                // The definition file is loaded from the program's base directory rather than the
                // current working directory, so it must be deployed beside the executable.
                path = Path.Combine(currentDirectory, "VentasXProducto.rdlc");
                reportViewer1.LocalReport.ReportPath = path;
                // Lets the report show images referenced outside the definition file; without this
                // setting, such images are not loaded.
                reportViewer1.LocalReport.EnableExternalImages = true;
                reportViewer1.ShowParameterPrompts = true;

                // Both report parameters carry the picker values in the pickers' own format and
                // must be declared in the report definition under these names. @fin above goes
                // through FinDeRango, while the fin shown here is the raw picker value.
                ReportParameter inicio = new ReportParameter("inicio", dtmFechaInicio.DateTime.ToString("yyyy-MM-dd HH:mm"));
                reportViewer1.LocalReport.SetParameters(inicio);
                ReportParameter fin = new ReportParameter("fin", dtmFechaFin.DateTime.ToString("yyyy-MM-dd HH:mm"));
                reportViewer1.LocalReport.SetParameters(fin);

                // Nothing is drawn until RefreshReport; everything set above takes effect here.
                this.reportViewer1.RefreshReport();
            }
            catch (Exception ex)
            {
                // Errors from any step, including the wrapped connection error, are shown modally
                // in frmErrores over this form.
                frmErrores ofrmErrores = new frmErrores(ex);
                ofrmErrores.BringToFront();
                ofrmErrores.ShowDialog(this);
                ofrmErrores.Dispose();
            }
            finally
            {
                // Runs on success, on failure and on the early permission return alike; Close
                // before Dispose is harmless on a connection that was never opened.
                sqldata.Dispose();
                sqlconexion.Close();
                sqlconexion.Dispose();
                vinformacionEmpresa.Dispose();
                vdatos.Dispose();
            }
        }

        /// <summary>
        /// Re-runs the full load with the current picker values, including the permission check.
        /// </summary>
        private void btnConsultar_Click(object sender, EventArgs e)
        {
            CargarReporte();
        }

        /// <summary>
        /// Exports the report already rendered in the viewer to an .xls file, saves it in a temp
        /// folder under the base directory and passes its path to EnviarCorreoInformes. It does not
        /// re-query, so changed pickers have no effect until "Ver reporte" is pressed.
        /// </summary>
        private void btnEnviarCorreo_Click(object sender, EventArgs e)
        {
            try
            {
                // Answering No stops here; only Yes continues.
                if (System.Windows.Forms.MessageBox.Show(string.Format("¿Está seguro de enviar el correo"), this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.No) return;

                string currentDirectory = AppDomain.CurrentDomain.BaseDirectory;

                // Six characters of a fresh GUID, taken from its second character on, keep file
                // names from colliding when several exports are made on the same day.
                string nombrereporte = "VENTAS POR PRODUCTOS_" + DateTime.Now.ToString("yyyy-MM-dd") + "_" + Guid.NewGuid().ToString().Substring(1, 6);
                Warning[] warnings;
                string[] streamIds;
                string mimeType;
                string encoding;
                string extension;
                // Render returns the whole file as one byte array; this overload requires the out
                // values, and the code ignores them.
                byte[] bytes = this.reportViewer1.LocalReport.Render("Excel", null, out mimeType, out encoding, out extension, out streamIds, out warnings);

                // The temp folder is not created here; if it does not exist, the FileStream below
                // throws and the catch reports it.
                string path = System.IO.Path.Combine(currentDirectory + "temp\\", nombrereporte + ".xls");

                // FileMode.Create overwrites any existing file with the same name.
                using (FileStream arquivo = new FileStream(path, FileMode.Create))
                {
                    arquivo.Write(bytes, 0, bytes.Length);
                    arquivo.Close();
                }

                // The send reports success or failure through its return value, while exceptions
                // from it fall to the catch below. Either way, the .xls file stays in the temp
                // folder.
                if (ReglasNegocio.General.EnviarCorreoInformes("VENTAS POR PRODUCTOS " + DateTime.Now.ToString("yyyy-MM-dd hh:mm"), "VENTAS POR PRODUCTOS", currentDirectory + "temp\\" + "\\" + nombrereporte + ".xls") == true)
                    System.Windows.Forms.MessageBox.Show("El correo se ha enviado correctamente!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                else
                    System.Windows.Forms.MessageBox.Show("El correo no se envió correctamente, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            catch (Exception ex)
            {
                frmErrores ofrmErrores = new frmErrores(ex);
                ofrmErrores.BringToFront();
                ofrmErrores.ShowDialog(this);
                ofrmErrores.Dispose();
            }
        }

        /// <summary>
        /// Runs the same permission check, connection and query as CargarReporte, then hands the
        /// rows to drarolorFiltrar instead of the viewer; the report on this form is left
        /// unchanged.
        /// </summary>
        private void btnFiltrar_Click(object sender, EventArgs e)
        {
            SqlConnection sqlconexion = new SqlConnection();
            SqlDataAdapter sqldata = new SqlDataAdapter();
            DataTable vdatos = new DataTable();

            try
            {
                // As in CargarReporte, only the start date is checked.
                if (!ValidarPermisos(dtmFechaInicio.DateTime)) { return; }

                // 🔵 CONFIGURAR CONEXIÓN ANTES DE ABRIRLA
                ConfigurarConexion(sqlconexion);
                sqlconexion.Open();

                sqldata.SelectCommand = new SqlCommand();
                sqldata.SelectCommand.Connection = sqlconexion;

                // This text matches the query in CargarReporte and btnGrafica_Click except for
                // spacing. The report, the filter window and the chart show the same rows only as
                // long as the three stay alike.
                sqldata.SelectCommand.CommandText = string.Format(@"SELECT 
                                                                        Nit, Nombres, Factura, Fecha, Familia, cod_producto, Nombre_producto, 
                                                                        SUM(Cantidad) as Cantidad,  
                                                                        SUM(TOTAL) as TOTAL, 
                                                                        PorcDescuento as PorcDescuento,  
                                                                        SUM(SUBTOTAL_DTO) as 'SUBTOTAL-DTO', 
                                                                        Impuesto as Impuesto
                                                                    FROM (
                                                                        SELECT 
                                                                            EN.Nit, c.Nombres, EN.Numero as Factura, EN.Vendedor AS Mesero, 
                                                                            CAST(EN.Fecha AS DATE) as Fecha, G.Grupo as Familia, 
                                                                            R.IdReferencia as cod_producto, R.Referencia as Nombre_producto, 
                                                                            DE.Cantidad as Cantidad, 
                                                                            ROUND((((DE.Valor/(1+((DE.IVA+DE.impoconsumo)/100.00)))-((DE.Valor/(1+((DE.IVA+DE.impoconsumo)/100.00)))*(DE.descuento/100.00)))*DE.cantidad)*(1+((DE.IVA+DE.impoconsumo)/100.00)),0) as TOTAL, 
                                                                            DE.DESCUENTO AS PorcDescuento,  
                                                                            ROUND(((DE.Valor/(1+((DE.IVA+DE.impoconsumo)/100.00)))-((DE.Valor/(1+((DE.IVA+DE.impoconsumo)/100.00)))*(DE.descuento/100.00)))*DE.cantidad,0) as SUBTOTAL_DTO, 
                                                                            UPPER(EN.IdUsuario) as Usuario, EN.IdCaja, (DE.IVA+DE.impoconsumo) as Impuesto
                                                                        FROM 
                                                                            Facturas1 EN 
                                                                            INNER JOIN Facturas2 DE ON EN.Numero = DE.Numero   
                                                                            INNER JOIN Clientes c ON EN.nit = c.idcliente                                                                      
                                                                            INNER JOIN Referencias R ON R.IdReferencia = DE.IdReferencia   
                                                                            INNER JOIN Grupos G ON G.IdGrupo = R.IdGrupo   
                                                                            LEFT OUTER JOIN Lineas L ON L.idlinea = R.idlinea 
                                                                        WHERE 
                                                                            EN.Anulado = '0' AND EN.espera = 0 AND (EN.Fecha BETWEEN @inicio AND @fin) 

                                                                        UNION ALL

                                                                        SELECT 
                                                                            EN.Nit, c.Nombres, EN.factura as Factura, f1.Vendedor AS Mesero, 
                                                                            CAST(EN.Fecha AS DATE) as Fecha, G.Grupo as Familia, 
                                                                            R.IdReferencia as cod_producto, R.Referencia as Nombre_producto, 
                                                                            ((DE.Cantidad * -1) * 1.00) as Cantidad, 
                                                                            ROUND((((DE.Valor/(1+((DE.IVA+DE.impoconsumo)/100.00)))-((DE.Valor/(1+((DE.IVA+DE.impoconsumo)/100.00)))*(DE.descuento/100.00)))*DE.cantidad)*(1+((DE.IVA+DE.impoconsumo)/100.00)),0) * -1 as TOTAL, 
                                                                            DE.DESCUENTO AS PorcDescuento,  
                                                                            ROUND(((DE.Valor/(1+((DE.IVA+DE.impoconsumo)/100.00)))-((DE.Valor/(1+((DE.IVA+DE.impoconsumo)/100.00)))*(DE.descuento/100.00)))*DE.cantidad,0) * -1 as SUBTOTAL_DTO, 
                                                                            UPPER(EN.IdUsuario) as Usuario, EN.IdCaja, (DE.IVA+DE.impoconsumo) as Impuesto 
                                                                        FROM 
                                                                            Notas_CxC1 EN 
                                                                            INNER JOIN Notas_CxC2 DE ON EN.Numero = DE.Numero   
                                                                            INNER JOIN Facturas1 f1 ON f1.numero = EN.factura
                                                                            INNER JOIN Clientes c ON EN.nit = c.idcliente                                                                      
                                                                            INNER JOIN Referencias R ON R.IdReferencia = DE.IdReferencia   
                                                                            INNER JOIN Grupos G ON G.IdGrupo = R.IdGrupo   
                                                                            LEFT OUTER JOIN Lineas L ON L.idlinea = R.idlinea 
                                                                        WHERE 
                                                                            EN.Anulado = '0' AND (EN.Fecha BETWEEN @inicio AND @fin)
                                                                    ) as Vent
                                                                    GROUP BY 
                                                                        Nit, Nombres, Factura, Fecha, Familia, cod_producto, Nombre_producto, PorcDescuento, Impuesto
                                                                    -- HAVING SUM(Vent.Cantidad) <> 0");


                sqldata.SelectCommand.Parameters.Add("@inicio", SqlDbType.DateTime).Value = dtmFechaInicio.DateTime;
                sqldata.SelectCommand.Parameters.Add("@fin", SqlDbType.DateTime).Value = Utilidades.DateUtils.FinDeRango(dtmFechaFin.DateTime);

                // Grouping example: a one-unit return made on the invoice's own day, at the same
                // discount and tax, lowers that row's Cantidad by 1. A return on a later day
                // appears as its own row with negative amounts, because Fecha is the credit note's
                // day.
                sqldata.Fill(vdatos);
                sqldata.SelectCommand.Parameters.Clear();

                // The new window receives the filled table. Show is modeless, so this form stays
                // usable, and each further click opens another window.
                SELRAZO.Informes.drarolorFiltrar nuevo = new SELRAZO.Informes.drarolorFiltrar(vdatos);
                nuevo.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
                nuevo.BringToFront();
                nuevo.Show();

            }
            catch (Exception ex)
            {
                frmErrores ofrmErrores = new frmErrores(ex);
                ofrmErrores.BringToFront();
                ofrmErrores.ShowDialog(this);
                ofrmErrores.Dispose();
            }
            finally
            {
                sqldata.Dispose();
                sqlconexion.Close();
                sqlconexion.Dispose();
                vdatos.Dispose();
            }
        }

        /// <summary>
        /// Closes only this form; windows opened by Filtrar or Cubo were shown without an owner and
        /// are separate from it.
        /// </summary>
        private void btnCancelar_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Handles the "Cubo" button with the same permission check, connection and query as the
        /// report, then passes the rows to drarolorGraficar under the title "VENTAS X PRODUCTOS".
        /// </summary>
        private void btnGrafica_Click(object sender, EventArgs e)
        {
            SqlConnection sqlconexion = new SqlConnection();
            SqlDataAdapter sqldata = new SqlDataAdapter();
            DataTable vdatos = new DataTable();

            try
            {
                if (!ValidarPermisos(dtmFechaInicio.DateTime)) { return; }

                // 🔵 CONFIGURAR CONEXIÓN ANTES DE ABRIRLA
                ConfigurarConexion(sqlconexion);
                sqlconexion.Open();

                sqldata.SelectCommand = new SqlCommand();
                sqldata.SelectCommand.Connection = sqlconexion;

                // The grouping columns decide the chart's rows: one per customer, invoice, day,
                // family, product, discount and tax rate. A product sold at two discount levels on
                // one invoice therefore appears twice.
                sqldata.SelectCommand.CommandText = string.Format(@"SELECT  
                                                                        Nit, Nombres, Factura, Fecha, Familia, cod_producto, Nombre_producto, 
                                                                        SUM(Cantidad) as Cantidad,  
                                                                        SUM(TOTAL) as TOTAL, 
                                                                        PorcDescuento as PorcDescuento,  
                                                                        SUM(SUBTOTAL_DTO) as 'SUBTOTAL-DTO', 
                                                                        Impuesto as Impuesto
                                                                    FROM (
                                                                        SELECT 
                                                                            EN.Nit, c.Nombres, EN.Numero as Factura, EN.Vendedor AS Mesero, 
                                                                            CAST(EN.Fecha AS DATE) as Fecha, G.Grupo as Familia, 
                                                                            R.IdReferencia as cod_producto, R.Referencia as Nombre_producto, 
                                                                            DE.Cantidad as Cantidad, 
                                                                            ROUND((((DE.Valor/(1+((DE.IVA+DE.impoconsumo)/100.00)))-((DE.Valor/(1+((DE.IVA+DE.impoconsumo)/100.00)))*(DE.descuento/100.00)))*DE.cantidad)*(1+((DE.IVA+DE.impoconsumo)/100.00)),0) as TOTAL, 
                                                                            DE.DESCUENTO AS PorcDescuento,  
                                                                            ROUND(((DE.Valor/(1+((DE.IVA+DE.impoconsumo)/100.00)))-((DE.Valor/(1+((DE.IVA+DE.impoconsumo)/100.00)))*(DE.descuento/100.00)))*DE.cantidad,0) as SUBTOTAL_DTO, 
                                                                            UPPER(EN.IdUsuario) as Usuario, EN.IdCaja, (DE.IVA+DE.impoconsumo) as Impuesto
                                                                        FROM 
                                                                            Facturas1 EN 
                                                                            INNER JOIN Facturas2 DE ON EN.Numero = DE.Numero   
                                                                            INNER JOIN Clientes c ON EN.nit = c.idcliente                                                                      
                                                                            INNER JOIN Referencias R ON R.IdReferencia = DE.IdReferencia   
                                                                            INNER JOIN Grupos G ON G.IdGrupo = R.IdGrupo   
                                                                            LEFT OUTER JOIN Lineas L ON L.idlinea = R.idlinea 
                                                                        WHERE 
                                                                            EN.Anulado = '0' AND EN.espera = 0 AND (EN.Fecha BETWEEN @inicio AND @fin) 

                                                                        UNION ALL

                                                                        SELECT 
                                                                            EN.Nit, c.Nombres, EN.factura as Factura, f1.Vendedor AS Mesero, 
                                                                            CAST(EN.Fecha AS DATE) as Fecha, G.Grupo as Familia, 
                                                                            R.IdReferencia as cod_producto, R.Referencia as Nombre_producto, 
                                                                            ((DE.Cantidad * -1) * 1.00) as Cantidad, 
                                                                            ROUND((((DE.Valor/(1+((DE.IVA+DE.impoconsumo)/100.00)))-((DE.Valor/(1+((DE.IVA+DE.impoconsumo)/100.00)))*(DE.descuento/100.00)))*DE.cantidad)*(1+((DE.IVA+DE.impoconsumo)/100.00)),0) * -1 as TOTAL, 
                                                                            DE.DESCUENTO AS PorcDescuento,  
                                                                            ROUND(((DE.Valor/(1+((DE.IVA+DE.impoconsumo)/100.00)))-((DE.Valor/(1+((DE.IVA+DE.impoconsumo)/100.00)))*(DE.descuento/100.00)))*DE.cantidad,0) * -1 as SUBTOTAL_DTO, 
                                                                            UPPER(EN.IdUsuario) as Usuario, EN.IdCaja, (DE.IVA+DE.impoconsumo) as Impuesto 
                                                                        FROM 
                                                                            Notas_CxC1 EN 
                                                                            INNER JOIN Notas_CxC2 DE ON EN.Numero = DE.Numero   
                                                                            INNER JOIN Facturas1 f1 ON f1.numero = EN.factura
                                                                            INNER JOIN Clientes c ON EN.nit = c.idcliente                                                                      
                                                                            INNER JOIN Referencias R ON R.IdReferencia = DE.IdReferencia   
                                                                            INNER JOIN Grupos G ON G.IdGrupo = R.IdGrupo   
                                                                            LEFT OUTER JOIN Lineas L ON L.idlinea = R.idlinea 
                                                                        WHERE 
                                                                            EN.Anulado = '0' AND (EN.Fecha BETWEEN @inicio AND @fin)
                                                                    ) as Vent
                                                                    GROUP BY 
                                                                        Nit, Nombres, Factura, Fecha, Familia, cod_producto, Nombre_producto, PorcDescuento, Impuesto
                                                                    -- HAVING SUM(Vent.Cantidad) <> 0");


                sqldata.SelectCommand.Parameters.Add("@inicio", SqlDbType.DateTime).Value = dtmFechaInicio.DateTime;
                sqldata.SelectCommand.Parameters.Add("@fin", SqlDbType.DateTime).Value = Utilidades.DateUtils.FinDeRango(dtmFechaFin.DateTime);

                sqldata.Fill(vdatos);
                sqldata.SelectCommand.Parameters.Clear();

                SELRAZO.drarolorGraficar nuevo = new SELRAZO.drarolorGraficar("VENTAS X PRODUCTOS", vdatos);
                nuevo.BringToFront();
                nuevo.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
                // Modeless like the filter window, so each click opens a new chart.
                nuevo.Show();

            }
            catch (Exception ex)
            {
                frmErrores ofrmErrores = new frmErrores(ex);
                ofrmErrores.BringToFront();
                ofrmErrores.ShowDialog(this);
                ofrmErrores.Dispose();
            }
            finally
            {
                // Same cleanup order as the other two query methods, run whether the query
                // succeeded, failed or was stopped by the permission check.
                sqldata.Dispose();
                sqlconexion.Close();
                sqlconexion.Dispose();
                vdatos.Dispose();
            }
        }
    }
}
