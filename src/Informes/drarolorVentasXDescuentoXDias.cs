/*
 * Shows a report of discounted invoice lines within a chosen date-time range, and can mail that
 * report as an Excel file or open the same rows in a chart window. The constructor stores a report
 * name and an optional configuration-file path. Every database action first passes ValidarPermisos
 * on the start date, then ConfigurarConexion takes the connection string from that path or from
 * the application's own configuration. CargarReporte fills two report data sources and runs a
 * local RDLC file, and btnEnviarCorreo_Click renders whatever report CargarReporte last loaded.
 * btnGrafica_Click runs a variant of the query that also names each discount.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Data.SqlClient;
using Microsoft.Reporting.WinForms;
using System.Configuration;
using SELRAZO.Formularios;

namespace SELRAZO.Informes
{
    public partial class drarolorVentasXDescuentoXDias : Form
    {
        /// <summary>
        /// An empty bd_Admin means the application's own configuration is used; otherwise it is the
        /// path of a configuration file opened by ConfigurarConexion. nombre_reporte is the key
        /// passed to the permission lookup.
        /// </summary>
        string bd_Admin = ""; string nombre_reporte = "";

        public drarolorVentasXDescuentoXDias(string pnombre_reporte, string bd)
        {
            InitializeComponent();
            bd_Admin = bd; nombre_reporte = pnombre_reporte;

            // The window title ends with a company name, resolved from the configuration path when
            // one was given and from the default source otherwise.
            if (!string.IsNullOrEmpty(bd_Admin)) this.Text = "DESCUENTOS DE VENTAS X DIAS - " + SELRAZO.ReglasNegocio.clsEmpresas.nombrecomercialrutabd(bd_Admin);
            else this.Text = "DESCUENTOS DE VENTAS X DIAS - " + SELRAZO.ReglasNegocio.clsEmpresas.nombrecomercial();
        }

        private void drarolorVentasXDiasHoras_Load(object sender, EventArgs e)
        {
            dtmFechaFin.DateTime = DateTime.Now;
            // The range runs from midnight today to the current instant, so the first load covers
            // today. Because it falls in the current month, it always passes the permission check.
            dtmFechaInicio.DateTime = DateTime.Today;
            // Loading at once shows today's report without a click, so the email button normally
            // has a rendered report to send.
            CargarReporte();
        }

        private bool ValidarPermisos(DateTime fechadocumento)
        {
            DataTable dtPermisos = new DataTable();
            try
            {
                // Start dates in the clock's current month and year skip the lookup. For example,
                // with the clock in March any March start returns true, while a February start
                // queries the permission table.
                if (fechadocumento.Year == DateTime.Now.Year && fechadocumento.Month == DateTime.Now.Month) { return true; }
                dtPermisos = SELRAZO.ReglasNegocio.clsSeguridad.ValidarPermisosReportes(nombre_reporte, drarolorLogin.IdUsuario);
                // Only the literal text "False" denies access, and any other value allows it. If
                // the lookup returns no rows, Rows[0] throws and the catch below reports the error
                // and denies.
                switch (dtPermisos.Rows[0]["vermesesanteriores"].ToString())
                {
                    case "False":
                        MessageBox.Show("El usuario logueado no tiene permiso para ver informes de meses anteriores!", "Permiso Inválido", MessageBoxButtons.OK, MessageBoxIcon.Warning); return false;
                    default: return true;
                }
            }
            catch (Exception ex)
            {
                // Any failure shows the error dialog modally and returns false, so callers stop
                // before opening a connection.
                frmErrores _frmerrores = new frmErrores(ex);
                _frmerrores.BringToFront();
                _frmerrores.ShowDialog(this); _frmerrores.Dispose();
                return false;
            }
            finally { dtPermisos.Dispose(); }
        }

        private void ConfigurarConexion(SqlConnection sqlconexion)
        {
            try
            {
                // With a path, the connection string is read from that file's "globalConexion"
                // entry instead of from the running application's configuration.
                if (!string.IsNullOrEmpty(bd_Admin))
                {
                    ExeConfigurationFileMap fileMap = new ExeConfigurationFileMap();
                    fileMap.ExeConfigFilename = bd_Admin;
                    System.Configuration.Configuration config = System.Configuration.ConfigurationManager.OpenMappedExeConfiguration(fileMap, ConfigurationUserLevel.None);
                    // A file without a "globalConexion" entry throws here, and the catch below
                    // rewraps that exception.
                    string cadenaconexion = config.ConnectionStrings.ConnectionStrings["globalConexion"].ConnectionString;
                    sqlconexion.ConnectionString = cadenaconexion;
                }
                else
                {
                    sqlconexion.ConnectionString = System.Configuration.ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                }
            }
            catch (Exception ex)
            {
                // The new message includes the configuration path, and the original exception is
                // kept as the inner one. The callers' catch blocks display it.
                throw new Exception(string.Format("Error al configurar la conexión desde {0}: {1}", bd_Admin, ex.Message), ex);
            }
        }

        private void CargarReporte()
        {
            SqlConnection sqlconexion = new SqlConnection();
            SqlDataAdapter AdapterConsulta = new SqlDataAdapter();
            DataTable dtBases = new DataTable(); DataTable datatable = new DataTable();
            string Reporte = ""; string basedir = "";
            try
            {
                // Only the start date is checked against permissions; the end date is never
                // examined.
                if (!ValidarPermisos(dtmFechaInicio.DateTime)) return;

                ConfigurarConexion(sqlconexion);
                sqlconexion.Open();
                AdapterConsulta.SelectCommand = new SqlCommand();
                AdapterConsulta.SelectCommand.Connection = sqlconexion;
                // Clearing first stops repeated clicks from adding a second data source under the
                // same name.
                reportViewer1.LocalReport.DataSources.Clear();

                // Fill the DataTable.
                AdapterConsulta.SelectCommand.CommandText = string.Format("select EN.Numero as Factura,   EN.Nit, C.Nombres, EN.Vendedor AS Mesero, cast(EN.Fecha as date) Fecha, G.Grupo as Familia, R.IdReferencia as cod_producto, R.Referencia as Nombre_producto, DE.Cantidad, "
                                                                + @"
ROUND((((DE.Valor/(1+((DE.IVA+DE.impoconsumo)/100)))-((DE.Valor/(1+((DE.IVA+DE.impoconsumo)/100)))*(DE.descuento/100)))*DE.cantidad)*(1+((DE.IVA+DE.impoconsumo)/100)),0) as TOTAL, DE.DESCUENTO/100 AS PorcDescuento,  ROUND((DE.valor*(DE.Descuento/100))*DE.Cantidad,0) as 'DESCUENTO_total',
                                                                    ROUND((((DE.Valor/(1+((DE.IVA+DE.impoconsumo)/100)))*(DE.descuento/100)))*DE.cantidad,0) as 'DESCUENTO_subtotal',
                                                                    ROUND(((DE.Valor/(1+((DE.IVA+DE.impoconsumo)/100)))-((DE.Valor/(1+((DE.IVA+DE.impoconsumo)/100)))*(DE.descuento/100)))*DE.cantidad,0) as 'SUBTOTAL-DTO', 
                                                                    UPPER(EN.IdUsuario) as Usuario, (DE.IVA+DE.impoconsumo) as Impuesto, '' as nombredescuento
                                                                    FROM Facturas1 EN 
                                                                    INNER JOIN Facturas2 DE ON EN.Numero=DE.Numero 
                                                                    INNER JOIN Clientes C on C.IdCliente = EN.Nit 
                                                                    INNER JOIN Referencias R on R.IdReferencia=DE.IdReferencia 
                                                                    INNER JOIN Grupos G on G.IdGrupo=R.IdGrupo 
                                                                    LEFT OUTER JOIN Lineas L on L.idlinea=R.idlinea 
                                                                    WHERE EN.Anulado='0' AND DE.Descuento!=0  AND EN.espera=0 and EN.Fecha between @inicio and @fin", "");
                // The query prices each line from its tax-inclusive unit Valor and tax IVA plus
                // impoconsumo. For example, Valor 11900, tax 19, descuento 10 and cantidad 2 give
                // a net unit of 10000, so SUBTOTAL-DTO is 9000*2 = 18000 and TOTAL is 18000*1.19 =
                // 21420. DESCUENTO_subtotal is 2000, DESCUENTO_total is 2380 because it uses the
                // gross price, and PorcDescuento is 0.1. Voided, held (espera) and undiscounted
                // lines are excluded.
                AdapterConsulta.SelectCommand.Parameters.Add("@inicio", SqlDbType.DateTime).Value = dtmFechaInicio.DateTime;
                // BETWEEN includes both ends, and the values keep whatever hour and minute the
                // editors hold; an end at midnight covers its whole day.
                AdapterConsulta.SelectCommand.Parameters.Add("@fin", SqlDbType.DateTime).Value = Utilidades.DateUtils.FinDeRango(dtmFechaFin.DateTime);
                AdapterConsulta.Fill(datatable);
                // The same command object runs the next query, which takes no parameters, so these
                // are removed first.
                AdapterConsulta.SelectCommand.Parameters.Clear();
                // Populate the report DataSource with the DataTable.
                ReportDataSource VentasProducto = new ReportDataSource("VentasProducto", datatable);
                reportViewer1.LocalReport.DataSources.Add(VentasProducto);

                AdapterConsulta.SelectCommand.CommandText = string.Format("select Nit, RazonSocial, NombreComercial, Direccion, Telefono, Celular, Logo, email, TipoEmpresa from InformacionEmpresa", "");
                AdapterConsulta.Fill(dtBases);
                AdapterConsulta.SelectCommand.Parameters.Clear();

                ReportDataSource InformacionEmpresa = new ReportDataSource("InformacionEmpresa", dtBases);
                reportViewer1.LocalReport.DataSources.Add(InformacionEmpresa);

                basedir = AppDomain.CurrentDomain.BaseDirectory;
                // The RDLC file is loaded from disk beside the executable, not from embedded
                // resources.
                Reporte = Path.Combine(basedir, "VentasDescuentosXDia.rdlc");
                reportViewer1.LocalReport.ReportPath = Reporte;
                reportViewer1.LocalReport.EnableExternalImages = true;
                reportViewer1.ShowParameterPrompts = true;

                // The report parameters carry the editors' values as text. The "fin" parameter
                // shows the raw end value, not the FinDeRango result used in the query.
                ReportParameter rpInicio = new ReportParameter("inicio", dtmFechaInicio.DateTime.ToString("yyyy-MM-dd HH:mm"));
                reportViewer1.LocalReport.SetParameters(rpInicio);
                ReportParameter rpFin = new ReportParameter("fin", dtmFechaFin.DateTime.ToString("yyyy-MM-dd HH:mm"));
                reportViewer1.LocalReport.SetParameters(rpFin);
                reportViewer1.RefreshReport();

            }
            catch (Exception ex)
            {
                frmErrores _frmerrores = new frmErrores(ex);
                _frmerrores.BringToFront();
                _frmerrores.ShowDialog(this); _frmerrores.Dispose();
            }
            finally { AdapterConsulta.Dispose(); sqlconexion.Close(); sqlconexion.Dispose(); dtBases.Dispose(); datatable.Dispose(); }

        }

        private void btnConsultar_Click(object sender, EventArgs e)
        {
            CargarReporte();
        }

        private void btnEnviarCorreo_Click(object sender, EventArgs e)
        {
            try
            {
                // Answering No returns before anything is rendered or written.
                if (MessageBox.Show(string.Format("¿Está seguro de enviar el correo", ""), this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) return;
                string basedir = AppDomain.CurrentDomain.BaseDirectory;
                // The file name combines a title, today's date and six characters taken from index
                // 1 of a new GUID string, which makes name clashes within one day unlikely.
                string nombreReporte = "VENTAS DESCUENTOS POR DIAS_" + DateTime.Now.ToString("yyyy-MM-dd") + "_" + Guid.NewGuid().ToString().Substring(1, 6);
                Warning[] warnings;
                string[] streamids;
                string mimeType;
                string encoding;
                string extension;

                // Rendering uses the report currently loaded in the viewer, with its data and
                // parameters. What gets mailed is therefore the last CargarReporte result, not a
                // fresh query.
                byte[] bytes = reportViewer1.LocalReport.Render("Excel", null, out mimeType, out encoding, out extension, out streamids, out warnings);

                // The file goes in the temp folder under the base directory, and FileMode.Create
                // overwrites any existing file of that name. If the folder does not exist, the
                // write throws and the catch below handles it.
                string filePath = System.IO.Path.Combine(basedir + "temp\\", nombreReporte + ".xls");
                using (FileStream stream = new FileStream(filePath, FileMode.Create))
                {
                    stream.Write(bytes, 0, bytes.Length);
                    stream.Close();
                }
                // The boolean returned by EnviarCorreoInformes picks the success or warning
                // message. The subject line formats the time with hh, a 12-hour clock.
                if (SELRAZO.ReglasNegocio.General.EnviarCorreoInformes("VENTAS DESCUENTOS POR DIAS " + DateTime.Now.ToString("yyyy-MM-dd hh:mm"), "VENTAS DESCUENTOS POR DIAS", basedir + "temp\\\\" + nombreReporte + ".xls"))
                    MessageBox.Show("El correo se ha enviado correctamente!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                else MessageBox.Show("El correo no se envió correctamente, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            catch (Exception ex)
            {
                frmErrores _frmerrores = new frmErrores(ex);
                _frmerrores.BringToFront();
                _frmerrores.ShowDialog(this); _frmerrores.Dispose();
            }
        }

        private void btnCancelar_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnGrafica_Click(object sender, EventArgs e)
        {
            SqlConnection sqlconexion = new SqlConnection();
            SqlDataAdapter AdapterConsulta = new SqlDataAdapter();
            DataTable datatable = new DataTable();
            try
            {
                // This uses the same permission check as the report, so a start date in an earlier
                // month needs the user's vermesesanteriores permission.
                if (!ValidarPermisos(dtmFechaInicio.DateTime)) return;

                ConfigurarConexion(sqlconexion);
                
                sqlconexion.Open();

                AdapterConsulta.SelectCommand = new SqlCommand();
                AdapterConsulta.SelectCommand.Connection = sqlconexion;
                // Fill the DataTable.
                AdapterConsulta.SelectCommand.CommandText = string.Format(@"SELECT 
                                                                        EN.Numero as Factura,  
                                                                        EN.Nit, 
                                                                        C.Nombres, 
                                                                        CONVERT(DATE, EN.Fecha) as Fecha,  
                                                                        EN.Vendedor AS Mesero,    
                                                                        G.Grupo as Familia, 
                                                                        R.IdReferencia as cod_producto, 
                                                                        R.Referencia as Nombre_producto, 
                                                                        DE.Cantidad, 
                                                                    ROUND((((DE.Valor/(1+((DE.IVA+DE.impoconsumo)/100)))-((DE.Valor/(1+((DE.IVA+DE.impoconsumo)/100)))*(DE.descuento/100)))*DE.cantidad)*(1+((DE.IVA+DE.impoconsumo)/100)),0) as TOTAL, DE.DESCUENTO/100 AS PorcDescuento,  ROUND((DE.valor*(DE.Descuento/100))*DE.Cantidad,0) as 'DESCUENTO_total',
                                                                    ROUND((((DE.Valor/(1+((DE.IVA+DE.impoconsumo)/100)))*(DE.descuento/100)))*DE.cantidad,0) as 'DESCUENTO_subtotal',
                                                                    ROUND(((DE.Valor/(1+((DE.IVA+DE.impoconsumo)/100)))-((DE.Valor/(1+((DE.IVA+DE.impoconsumo)/100)))*(DE.descuento/100)))*DE.cantidad,0) as 'SUBTOTAL-DTO', 
                                                                    UPPER(EN.IdUsuario) as Usuario, (DE.IVA+DE.impoconsumo) as Impuesto, (SELECT TOP 1 descripcion from descuentos d where d.porcentaje=DE.Descuento) as nombredescuento
                                                                        FROM Facturas1 EN 
                                                                            INNER JOIN Facturas2 DE ON EN.Numero=DE.Numero 
                                                                            INNER JOIN Clientes C on C.IdCliente = EN.Nit 
                                                                            INNER JOIN Referencias R on R.IdReferencia=DE.IdReferencia 
                                                                            INNER JOIN Grupos G on G.IdGrupo=R.IdGrupo  
                                                                        WHERE EN.Anulado='0' AND DE.Descuento!=0 AND EN.espera=0 and EN.Fecha between @inicio and @fin
                                                                    order by CONVERT(DATE, EN.Fecha) asc", "");
                // The query has the same pricing and filters as the report query, with two
                // differences. nombredescuento holds the first descripcion in descuentos whose
                // porcentaje equals the line's percentage, or null when none matches. The rows are
                // sorted by day, and there is no Lineas join.
                AdapterConsulta.SelectCommand.Parameters.Add("@inicio", SqlDbType.DateTime).Value = dtmFechaInicio.DateTime;
                AdapterConsulta.SelectCommand.Parameters.Add("@fin", SqlDbType.DateTime).Value = Utilidades.DateUtils.FinDeRango(dtmFechaFin.DateTime);                
                AdapterConsulta.Fill(datatable);
                AdapterConsulta.SelectCommand.Parameters.Clear();

                // The chart form is shown modeless and gets this DataTable instance, so this
                // handler returns while the chart window stays open.
                drarolorGraficar _grafica = new drarolorGraficar("VENTAS DESCUENTOS POR DIAS", datatable);
                _grafica.BringToFront(); _grafica.StartPosition = FormStartPosition.CenterScreen; _grafica.Show();
            }
            catch (Exception ex)
            {
                frmErrores _frmerrores = new frmErrores(ex);
                _frmerrores.BringToFront();
                _frmerrores.ShowDialog(this); _frmerrores.Dispose();
            }
            finally { AdapterConsulta.Dispose(); sqlconexion.Close(); sqlconexion.Dispose(); datatable.Dispose(); }
        }
    }
}
