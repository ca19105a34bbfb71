/*
 * Shows a detailed sales-by-commission report for a chosen date range, and lets the user mail it
 * as a spreadsheet or open the same rows in a chart form. When the form loads, and on each "Ver
 * reporte" click, CargarReporte checks the month permission, builds a connection from either a
 * given config file or the application config, fills two DataTables and binds them to the RDLC in
 * the viewer along with the formatted range. The chart button runs the same sales query on its
 * own. The mail button renders the report already loaded in the viewer and does not query again.
 * The two fields set in the constructor decide which database is read and which permission record
 * is checked.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Data.SqlClient;
using Microsoft.Reporting.WinForms;
using SELRAZO.Formularios;
using System.IO;
using SELRAZO.Properties;
using SELRAZO.ReglasNegocio;

namespace SELRAZO.Informes
{
    public partial class drarolorVentasXComisionDetallado : Form
    {
        /// <summary>
        /// Path of an alternative configuration file; when empty, ConfigurarConexion and the window
        /// title fall back to the application's own configuration.
        /// </summary>
        string bd_Admin = "";
        /// <summary>
        /// Report key passed to clsSeguridad.ValidarPermisosReportes when the start date lies
        /// outside the current month.
        /// </summary>
        string nombre_reporte = "";

        /// <summary>
        /// Both arguments are stored before anything is loaded, because the Load handler calls
        /// CargarReporte, which reads them right away.
        /// </summary>
        public drarolorVentasXComisionDetallado(string  pnombre_reporte, string bd)
        {
            InitializeComponent();
            bd_Admin = bd;
            nombre_reporte = pnombre_reporte;

            // The title names the company through the config path when one was given, otherwise
            // through the default lookup, so the user can see which database the figures come
            // from.
            if (!String.IsNullOrEmpty(bd_Admin))
                this.Text = "VENTAS COMISIÓN X DETALLADO - " + clsEmpresas.nombrecomercialrutabd(bd_Admin);
            else
                this.Text = "VENTAS COMISIÓN X DETALLADO - " + clsEmpresas.nombrecomercial();
        }

        /// <summary>
        /// The report loads as soon as the form opens, from midnight today to the current time.
        /// </summary>
        private void drarolorVentasXComision_Load(object sender, EventArgs e)
        {
            //Obtiene la fecha y hora desde el C# y no la del servidor msSQL
            dtmFechaFin.DateTime = DateTime.Now;
            // Today is midnight of the current day, so the first report covers only today's sales
            // up to now.
            dtmFechaInicio.DateTime = DateTime.Today;
            CargarReporte();
        }

        /// <summary>
        /// Returns true when the report may be shown for the given start date, and false when it
        /// may not. Only the start date is checked, so a range starting in the current month passes
        /// even if it reaches further.
        /// </summary>
        private bool ValidarPermisos(DateTime fechadocumento)
        {
            DataTable vdatos = new DataTable();
            try
            {
                // Dates in the current calendar month need no database lookup; both year and month
                // must match, so the same month in a past year still goes to the lookup.
                if (fechadocumento.Year == DateTime.Now.Year && fechadocumento.Month == DateTime.Now.Month)
                {
                    return true;
                }
                else
                {
                    // Only the first row of the permission table is read; an empty table makes
                    // Rows[0] throw, which lands in the catch below and denies access.
                    vdatos = clsSeguridad.ValidarPermisosReportes(nombre_reporte, drarolorLogin.IdUsuario);
                    // The column is compared as text, so a boolean false becomes "False" and
                    // blocks the report. Any other value, including an empty string from a
                    // database null, falls to the default branch and allows it.
                    switch (vdatos.Rows[0]["vermesesanteriores"].ToString())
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
                // Any failure in the lookup is shown in the error form and treated as a denial, so
                // the caller stops loading.
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
                return false;
            }
            finally
            {
                vdatos.Dispose();
            }
        }

        /// <summary>
        /// Fills in the connection string of the given connection, but does not open it. The
        /// "globalConexion" entry is read from the file at bd_Admin when one is set, otherwise from
        /// the application config.
        /// </summary>
        private void ConfigurarConexion(SqlConnection sqlconexion)
        {
            try
            {
                if (!string.IsNullOrEmpty(bd_Admin))
                {
                    // Configurar conexión desde el path proporcionado
                    var configMap = new System.Configuration.ExeConfigurationFileMap
                    {
                        ExeConfigFilename = bd_Admin
                    };
                    // OpenMappedExeConfiguration reads the file named in the map as if it were an
                    // executable's config, so bd_Admin must point to a config file, not a folder.
                    var config = System.Configuration.ConfigurationManager.OpenMappedExeConfiguration(configMap, System.Configuration.ConfigurationUserLevel.None);
                    // If the file lacks a "globalConexion" entry, this line throws, and the catch
                    // below wraps that error.
                    string connectionString = config.ConnectionStrings.ConnectionStrings["globalConexion"].ConnectionString;
                    sqlconexion.ConnectionString = connectionString;
                }
                else
                {
                    // Conexión por defecto
                    sqlconexion.ConnectionString = System.Configuration.ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                }
            }
            catch (Exception ex)
            {
                // The rethrown message includes the config path, and the original error stays as
                // the inner exception; callers show it through their own error form.
                throw new Exception($"Error al configurar la conexión desde {bd_Admin}: {ex.Message}", ex);
            }
        }

        /// <summary>
        /// Rebuilds the viewer contents from the two date editors: permission check, connection,
        /// sales query, company query, RDLC path, then report parameters, then refresh. Any error
        /// is shown in the error form, and the viewer keeps whatever state it had reached.
        /// </summary>
        private void CargarReporte()
        {
            SqlConnection sqlconexion = new SqlConnection();
            SqlDataAdapter sqladapter = new SqlDataAdapter();
            DataTable dtt_datos = new DataTable();
            DataTable dtt_informacionEmpresa = new DataTable();
            string archivo = "";
            string url = "";
            try
            {

                // The permission check comes before any connection is opened; a denial returns
                // early and leaves the previous report in the viewer.
                if (!ValidarPermisos(dtmFechaInicio.DateTime)) return;

                // Configurar conexión
                ConfigurarConexion(sqlconexion);
                sqlconexion.Open();
                sqladapter.SelectCommand = new SqlCommand();
                sqladapter.SelectCommand.Connection = sqlconexion;

                // Data sources are cleared first so a repeated load replaces the previous tables
                // rather than adding to them.
                reportViewer1.LocalReport.DataSources.Clear();

                // Each row is one product of one invoice for one seller. The line seller overrides
                // the invoice seller, and the LEFT JOIN gives sellers missing from Vendedores an
                // empty name and 0% commission. Valor is treated as tax-included: for Valor 119,
                // IVA 19, impoconsumo 0, descuento 10, cantidad 2, the net is 119/1.19 = 100,
                // minus 10% is 90, times 2 is 180, plus tax is 214.2, rounded to 214; at 5%
                // commission, TotalComision is 214 * 0.05 = 10.7. Only invoices that are not
                // voided and not on hold count, in groups whose menupos is 1.
                sqladapter.SelectCommand.CommandText = String.Format(
                                        @"WITH VendedorInfo AS (
                                                SELECT 
                                                    idvendedor,
                                                    Nombres,
                                                    CAST(Comision AS float) AS Comision
                                                FROM 
                                                    Vendedores
                                            )
                                            SELECT  
                                                DE.Numero, 
                                                CAST(EN.Fecha AS DATE) AS Fecha, 
                                                R.IdReferencia AS cod_producto, 
                                                R.Referencia AS Nombre_producto, 
                                                G.Grupo AS Familia, 
                                                SUM(DE.Cantidad) AS Cantidad, 
                                                SUM(ROUND((((DE.Valor/(1+((DE.IVA+DE.impoconsumo)/100.0)))-((DE.Valor/(1+((DE.IVA+DE.impoconsumo)/100.0)))*(DE.descuento/100.0)))*DE.cantidad)*(1+((DE.IVA+DE.impoconsumo)/100.0)),0)) AS TOTAL,
                                                ISNULL(DE.idvendedor, EN.vendedor) AS Documento, 
                                                ISNULL(V.Nombres, '') AS Nombres,  
                                                ISNULL(V.Comision, 0) AS PorCentComision,
                                                SUM(ROUND((((DE.Valor/(1+((DE.IVA+DE.impoconsumo)/100.0)))-((DE.Valor/(1+((DE.IVA+DE.impoconsumo)/100.0)))*(DE.descuento/100.0)))*DE.cantidad)*(1+((DE.IVA+DE.impoconsumo)/100.0)),0)) * 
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
                                                DE.Numero, EN.Fecha, G.Grupo, R.IdReferencia, R.Referencia, 
                                                ISNULL(DE.idvendedor, EN.vendedor), V.Nombres, V.Comision
                                            ORDER BY 
                                                DE.Numero, G.Grupo, ISNULL(DE.idvendedor, EN.vendedor)");
                // BETWEEN includes both ends, so a sale stamped exactly at the start time is
                // counted.
                sqladapter.SelectCommand.Parameters.Add("@inicio", SqlDbType.DateTime).Value = dtmFechaInicio.DateTime;
                // The end date goes through Utilidades.DateUtils.FinDeRango before reaching the
                // query, while the report parameter further down shows the raw editor value.
                sqladapter.SelectCommand.Parameters.Add("@fin", SqlDbType.DateTime).Value = Utilidades.DateUtils.FinDeRango(dtmFechaFin.DateTime);
                sqladapter.Fill(dtt_datos);
                // Parameters are cleared because the same SqlCommand is reused for the company
                // query below.
                sqladapter.SelectCommand.Parameters.Clear();
                //Da el nombre del DataSet
                ReportDataSource dts_datos = new ReportDataSource("VentasProducto", dtt_datos);
                // The data source names "VentasProducto" and "InformacionEmpresa" must match the
                // dataset names inside the RDLC file, or the local report fails to render.
                reportViewer1.LocalReport.DataSources.Add(dts_datos);

                //Datos de la empresa
                sqladapter.SelectCommand.CommandText = String.Format(@"select 
                                                                            Nit, 
                                                                            RazonSocial, 
                                                                            NombreComercial, 
                                                                            Direccion, 
                                                                            Telefono, 
                                                                            Celular, 
                                                                            Logo,
                                                                            email,
                                                                            TipoEmpresa
                                                                        from InformacionEmpresa");
                // The company query takes no parameters and binds every row of InformacionEmpresa;
                // the report decides which of them it shows.
                sqladapter.Fill(dtt_informacionEmpresa);
                sqladapter.SelectCommand.Parameters.Clear();
                ReportDataSource dts_informacionEmpresa = new ReportDataSource("InformacionEmpresa", dtt_informacionEmpresa);
                reportViewer1.LocalReport.DataSources.Add(dts_informacionEmpresa);
                //--------------------------------------------------------------------------------------
                url = AppDomain.CurrentDomain.BaseDirectory;
                // The report file is looked up next to the executable, so it must be deployed in
                // the application's base directory.
                archivo = Path.Combine(url, "VentasXComisionProductosDetallado.rdlc");
                reportViewer1.LocalReport.ReportPath = archivo;
                //Procesa imagenes del reporte
                reportViewer1.LocalReport.EnableExternalImages = true;

                // Parameters can be set only after ReportPath, because the local report must know
                // its definition to accept them.
                reportViewer1.ShowParameterPrompts = true;
                // The range is passed as text in the same format the date editors show, so the
                // report header matches what the user typed.
                ReportParameter parameterv1 = new ReportParameter("inicio", dtmFechaInicio.DateTime.ToString("yyyy-MM-dd HH:mm"));
                reportViewer1.LocalReport.SetParameters(parameterv1);
                ReportParameter parameterv2 = new ReportParameter("fin", dtmFechaFin.DateTime.ToString("yyyy-MM-dd HH:mm"));
                reportViewer1.LocalReport.SetParameters(parameterv2);

                //Procesa y carga el reporte en el visor.
                reportViewer1.RefreshReport();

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
                // Cleanup runs even after the early return on a denied permission; closing a
                // connection that was never opened is allowed for SqlConnection.
                sqladapter.Dispose();
                sqlconexion.Close();
                sqlconexion.Dispose();
                dtt_informacionEmpresa.Dispose();
                dtt_datos.Dispose();
            }
        }

        /// <summary>
        /// Reloads the report with the dates now in the editors, through the same checks as the
        /// initial load.
        /// </summary>
        private void btnConsultar_Click(object sender, EventArgs e)
        {
            CargarReporte();
        }

        /// <summary>
        /// Exports the report currently in the viewer to an Excel file in the temp folder under the
        /// base directory, then passes that file to General.EnviarCorreoInformes.
        /// </summary>
        private void btnEnviarCorreo_Click(object sender, EventArgs e)
        {
            try
            {
                //Confirmar el envío
                if (MessageBox.Show(String.Format("¿Está seguro de enviar el correo"), this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) return;
                //Creando el Excel
                string localDir = AppDomain.CurrentDomain.BaseDirectory;
                // The date plus six characters of a new GUID, starting at its second character,
                // keep file names apart when the report is mailed more than once a day.
                string nombreArchivoExcel = "VENTAS POR COMISION DETALLADO" + DateTime.Now.ToString("yyyy-MM-dd") + "_" + System.Guid.NewGuid().ToString().Substring(1, 6);

                Warning[] warnings;

                string[] streamids;
                string mimeType, encoding, filenameExtension;

                // The "Excel" format renders the report as it stands in the viewer with no new
                // query, so the mail carries the last loaded range.
                byte[] bytes = this.reportViewer1.LocalReport.Render("Excel", null, out mimeType, out encoding, out filenameExtension, out streamids, out warnings);
                // The temp folder is not created here; it must already exist, or the FileStream
                // below throws and the error form is shown.
                string nombreCompletoArchivo = Path.Combine(localDir + "temp\\", nombreArchivoExcel + ".xls");

                // FileMode.Create overwrites a file of the same name if one exists.
                using (FileStream fs = new FileStream(nombreCompletoArchivo, FileMode.Create))
                {
                    fs.Write(bytes, 0, bytes.Length);
                    fs.Close();
                }

                //Enviando el correo
                if (General.EnviarCorreoInformes("VENTAS POR COMISION DETALLADO " + DateTime.Now.ToString("yyyy-MM-dd hh:mm"), "VENTAS POR COMISION DETALLADO", localDir + "temp\\\\" + nombreArchivoExcel + ".xls"))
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

        /// <summary>
        /// Closes the form; the report and its settings are not kept.
        /// </summary>
        private void btnCancelar_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Runs the same sales query as CargarReporte, after the same permission check, and shows
        /// the rows in a chart window without touching the report viewer.
        /// </summary>
        private void btnGrafica_Click(object sender, EventArgs e)
        {
            SqlConnection sqlconexion = new SqlConnection();
            SqlDataAdapter sqladapter = new SqlDataAdapter();
            DataTable dtt_datos = new DataTable();

            try
            {

                // A denial stops here, before any connection is made, just as in CargarReporte.
                if (!ValidarPermisos(dtmFechaInicio.DateTime)) return;

                //Validando el conectionstring
                ConfigurarConexion(sqlconexion);

                sqlconexion.Open();
                sqladapter.SelectCommand = new SqlCommand();
                sqladapter.SelectCommand.Connection = sqlconexion;

                sqladapter.SelectCommand.CommandText = String.Format(
                                                                @"WITH VendedorInfo AS (
                                                                            SELECT 
                                                                                idvendedor,
                                                                                Nombres,
                                                                                CAST(Comision AS float) AS Comision
                                                                            FROM 
                                                                                Vendedores
                                                                        )
                                                                        SELECT  
                                                                            DE.Numero, 
                                                                            CAST(EN.Fecha AS DATE) AS Fecha, 
                                                                            R.IdReferencia AS cod_producto, 
                                                                            R.Referencia AS Nombre_producto, 
                                                                            G.Grupo AS Familia, 
                                                                            SUM(DE.Cantidad) AS Cantidad, 
                                                                            SUM(ROUND((((DE.Valor/(1+((DE.IVA+DE.impoconsumo)/100.0)))-((DE.Valor/(1+((DE.IVA+DE.impoconsumo)/100.0)))*(DE.descuento/100.0)))*DE.cantidad)*(1+((DE.IVA+DE.impoconsumo)/100.0)),0)) AS TOTAL,
                                                                            ISNULL(DE.idvendedor, EN.vendedor) AS Documento, 
                                                                            ISNULL(V.Nombres, '') AS Nombres,  
                                                                            ISNULL(V.Comision, 0) AS PorCentComision,
                                                                            SUM(ROUND((((DE.Valor/(1+((DE.IVA+DE.impoconsumo)/100.0)))-((DE.Valor/(1+((DE.IVA+DE.impoconsumo)/100.0)))*(DE.descuento/100.0)))*DE.cantidad)*(1+((DE.IVA+DE.impoconsumo)/100.0)),0)) * 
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
                                                                            DE.Numero, EN.Fecha, G.Grupo, R.IdReferencia, R.Referencia, 
                                                                            ISNULL(DE.idvendedor, EN.vendedor), V.Nombres, V.Comision
                                                                        ORDER BY 
                                                                            DE.Numero, G.Grupo, ISNULL(DE.idvendedor, EN.vendedor)");
                // The range is built the same way as in CargarReporte, so the chart and the report
                // cover the same rows for the same editor values.
                sqladapter.SelectCommand.Parameters.Add("@inicio", SqlDbType.DateTime).Value = dtmFechaInicio.DateTime;
                sqladapter.SelectCommand.Parameters.Add("@fin", SqlDbType.DateTime).Value = Utilidades.DateUtils.FinDeRango(dtmFechaFin.DateTime);
                sqladapter.Fill(dtt_datos);
                sqladapter.SelectCommand.Parameters.Clear();

                // The chart form is opened modeless with Show, so this form stays usable while it
                // is open.
                drarolorGraficar frmGraficar = new drarolorGraficar("VENTAS POR COMISION DETALLADO", dtt_datos);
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
            finally
            {
                // The connection is closed and disposed whether the query succeeds or throws.
                sqladapter.Dispose();
                sqlconexion.Close();
                sqlconexion.Dispose();
                dtt_datos.Dispose();
            }

        }
    }
}
