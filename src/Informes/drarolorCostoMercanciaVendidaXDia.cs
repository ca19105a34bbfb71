/*
 * Builds and shows a daily report of sales, cost and profit for a chosen date range, and can email
 * that report as an Excel file. The form's Load handler and the "Ver reporte" button both call
 * CargarReporte. CargarReporte first runs the permission check, then connects through
 * ConfigurarConexion and fills two tables that feed a local RDLC report. The constructor stores
 * the bd path and report name, and later methods read both of them. The email handler renders
 * whatever report was last loaded, so it depends on CargarReporte having run first.
 */
#region
using SELRAZO.Formularios;
using SELRAZO.ReglasNegocio;
using Microsoft.Reporting.WinForms;
using System;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Windows.Forms;
#endregion
namespace SELRAZO.Informes
{
    public partial class drarolorCostoMercanciaVendidaXDia : Form
    {
        /// <summary>
        /// When this is non-empty, it is used as the path of an alternate configuration file; it
        /// also selects which company name goes into the title.
        /// </summary>
        string bd_Admin = "";
        /// <summary>
        /// Report name that is passed to the permission lookup in ValidarPermisos.
        /// </summary>
        string nombre_reporte = "";

        public drarolorCostoMercanciaVendidaXDia(string pnombre_reporte, string bd)
        {
            InitializeComponent();
            bd_Admin = bd;
            nombre_reporte = pnombre_reporte;
            // The title suffix comes from the named config file when one was given, and otherwise
            // from the default company.
            if (!string.IsNullOrEmpty(bd_Admin))
                this.Text = "COSTO MERCANCÍA VENDIDA X DIA - " + clsEmpresas.nombrecomercialrutabd(bd_Admin);
            else
                this.Text = "COSTO MERCANCÍA VENDIDA X DIA - " + clsEmpresas.nombrecomercial();
        }

        private void drarolorCostoMercanciaVendidaXDia_Load(object sender, EventArgs e)
        {
            // The range starts at midnight today and ends at the current instant, so the report
            // shown on first load covers today.
            dtmFechaFin.DateTime = DateTime.Now;
            dtmFechaInicio.DateTime = DateTime.Today;
            CargarReporte();
        }

        /// <summary>
        /// Returns true when the date falls in the current month of the current year, and then it
        /// makes no database call. For other dates the result depends on the user's
        /// "vermesesanteriores" permission. Any exception, including a lookup that returns no rows,
        /// shows the error dialog and returns false.
        /// </summary>
        private bool ValidarPermisos(DateTime fechadocumento)
        {
            DataTable permisos = new DataTable();

            try
            {
                if (fechadocumento.Year == DateTime.Now.Year && fechadocumento.Month == DateTime.Now.Month)
                {
                    return true;
                }

                permisos = clsSeguridad.ValidarPermisosReportes(nombre_reporte, drarolorLogin.IdUsuario);
                // Only the exact string "False" denies access. "True" or any other text allows it,
                // and so does a DBNull value, because its ToString gives an empty string.
                switch (permisos.Rows[0]["vermesesanteriores"].ToString())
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
                frmErrores fes = new frmErrores(ex);
                fes.BringToFront();
                fes.ShowDialog(this);
                fes.Dispose();
                return false;
            }
            finally
            {
                // Runs on every exit path. On the early return this disposes the empty table
                // created above.
                permisos.Dispose();
            }
        }
        /// <summary>
        /// Sets the connection string named "globalConexion". With a bd path, the string is read
        /// from that mapped exe config file; without one, it comes from the application's own
        /// config.
        /// </summary>
        private void ConfigurarConexion(SqlConnection sqlconexion)
        {
            try
            {
                if (!string.IsNullOrEmpty(bd_Admin))
                {
                    ExeConfigurationFileMap filemap = new ExeConfigurationFileMap();
                    filemap.ExeConfigFilename = bd_Admin;

                    var conf = ConfigurationManager.OpenMappedExeConfiguration(filemap, ConfigurationUserLevel.None);
                    string conexionString = conf.ConnectionStrings.ConnectionStrings["globalConexion"].ConnectionString;
                    sqlconexion.ConnectionString = conexionString;
                }
                else
                {
                    sqlconexion.ConnectionString = ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                }
            }
            catch (Exception ex)
            {
                // The original exception is kept as the inner exception. The caller's catch in
                // CargarReporte shows this message in the error dialog.
                throw new Exception($"Error al configurar la conexión desde {bd_Admin}: {ex.Message}", ex);
            }
        }
        /// <summary>
        /// Runs the report query and the company query on one open connection. It then attaches
        /// both tables as report data sources, sets the report parameters and refreshes the viewer.
        /// Errors are shown in frmErrores rather than thrown, and the finally block always closes
        /// and disposes the connection, adapter and tables.
        /// </summary>
        private void CargarReporte()
        {
            SqlConnection conexion = new SqlConnection();
            SqlDataAdapter adapter = new SqlDataAdapter();
            DataTable lineas = new DataTable();
            DataTable informacion_empresa = new DataTable();
            string path = "";
            try
            {
                // The permission check uses only the start date, and it runs before any connection
                // is opened. A denied user therefore gets a warning and the viewer keeps its
                // previous contents.
                if (!ValidarPermisos(dtmFechaInicio.DateTime)) return;

                //CONEXION
                ConfigurarConexion(conexion);
                conexion.Open();

                adapter.SelectCommand = new SqlCommand();
                adapter.SelectCommand.Connection = conexion;

                // The viewer's data sources are cleared before each run, so repeated clicks do not
                // add the same datasets again.
                reportViewer1.LocalReport.DataSources.Clear();

                //LÍNEAS
                adapter.SelectCommand.CommandText = string.Format(@"WITH VentasDiarias AS (
                                                                    SELECT 
                                                                        CAST(en.fecha AS DATE) as Dia,
                                                                        ROUND(SUM(((DE.Valor/(1+((de.IVA+de.impoconsumo)/100.00)))-((DE.Valor/(1+((de.IVA+de.impoconsumo)/100.00)))*(DE.descuento/100.00)))*DE.cantidad), 0) AS SubTotal,
                                                                        ROUND(SUM((((DE.Valor/(1+((de.IVA+de.impoconsumo)/100.00)))-((DE.Valor/(1+((de.IVA+de.impoconsumo)/100.00)))*(DE.descuento/100.00)))*DE.cantidad)*(de.IVA/100.00)), 0) AS IVA,
                                                                        ROUND(SUM((((DE.Valor/(1+((de.IVA+de.impoconsumo)/100.00)))-((DE.Valor/(1+((de.IVA+de.impoconsumo)/100.00)))*(DE.descuento/100.00)))*DE.cantidad)*(de.impoconsumo/100.00)), 0) AS Impoconsumo,
                                                                        ROUND(SUM(((DE.Valor/(1+((de.IVA+de.impoconsumo)/100.00)))-((DE.Valor/(1+((de.IVA+de.impoconsumo)/100.00)))*(DE.descuento/100.00)))*DE.cantidad), 0) +
                                                                        ROUND(SUM((((DE.Valor/(1+((de.IVA+de.impoconsumo)/100.00)))-((DE.Valor/(1+((de.IVA+de.impoconsumo)/100.00)))*(DE.descuento/100.00)))*DE.cantidad)*((de.IVA+de.impoconsumo)/100.00)), 0) AS Total,
                                                                        ROUND(SUM(CASE WHEN DE.costo != 0 THEN DE.costo ELSE R.costo END * DE.Cantidad), 0) as Costo
                                                                    FROM Facturas1 en 
                                                                    INNER JOIN Facturas2 de ON en.Numero = de.numero
                                                                    INNER JOIN Consecutivos cons ON cons.idconsecutivo = en.idconsecutivo
                                                                    INNER JOIN Referencias R ON R.IdReferencia = DE.IdReferencia
                                                                    WHERE en.anulado = 0 
                                                                        AND en.espera = 0  
                                                                        AND ISNULL(cons.excluyecomprobante, 0) != 1
                                                                        AND (en.fecha BETWEEN @inicio AND @fin)
                                                                    GROUP BY CAST(en.fecha AS DATE)
    
                                                                    UNION ALL
    
                                                                    SELECT 
                                                                        CAST(en.fecha AS DATE) as Dia,
                                                                        ROUND(SUM(((DE.Valor/(1+((de.IVA+de.impoconsumo)/100.00)))-((DE.Valor/(1+((de.IVA+de.impoconsumo)/100.00)))*(DE.descuento/100.00)))*DE.cantidad), 0) * -1 AS SubTotal,
                                                                        ROUND(SUM((((DE.Valor/(1+((de.IVA+de.impoconsumo)/100.00)))-((DE.Valor/(1+((de.IVA+de.impoconsumo)/100.00)))*(DE.descuento/100.00)))*DE.cantidad)*(de.IVA/100.00)), 0) * -1 AS IVA,
                                                                        ROUND(SUM((((DE.Valor/(1+((de.IVA+de.impoconsumo)/100.00)))-((DE.Valor/(1+((de.IVA+de.impoconsumo)/100.00)))*(DE.descuento/100.00)))*DE.cantidad)*(de.impoconsumo/100.00)), 0) * -1 AS Impoconsumo,
                                                                        (ROUND(SUM(((DE.Valor/(1+((de.IVA+de.impoconsumo)/100.00)))-((DE.Valor/(1+((de.IVA+de.impoconsumo)/100.00)))*(DE.descuento/100.00)))*DE.cantidad), 0) +
                                                                        ROUND(SUM((((DE.Valor/(1+((de.IVA+de.impoconsumo)/100.00)))-((DE.Valor/(1+((de.IVA+de.impoconsumo)/100.00)))*(DE.descuento/100.00)))*DE.cantidad)*((de.IVA+de.impoconsumo)/100.00)), 0)) * -1 AS Total,
                                                                        ROUND(SUM(CASE WHEN DE.costo != 0 THEN DE.costo ELSE R.costo END * DE.Cantidad), 0) * -1 as Costo
                                                                    FROM Notas_CxC1 en 
                                                                    INNER JOIN Notas_CxC2 de ON en.Numero = de.numero
                                                                    INNER JOIN Consecutivos cons ON cons.idconsecutivo = en.idconsecutivo
                                                                    INNER JOIN Referencias R ON R.IdReferencia = DE.IdReferencia
                                                                    WHERE en.anulado = 0  
                                                                        AND ISNULL(cons.excluyecomprobante, 0) != 1
                                                                        AND (en.fecha BETWEEN @inicio AND @fin)
                                                                    GROUP BY CAST(en.fecha AS DATE)
                                                                )
                                                                SELECT 
                                                                    Dia,
                                                                    SUM(SubTotal) as SubTotal,
                                                                    SUM(IVA) as IVA,
                                                                    SUM(Impoconsumo) as Impoconsumo,
                                                                    SUM(Total) as Total,
                                                                    SUM(Costo) as CostoTotal,
                                                                    SUM(Total) - SUM(Costo) as Utilidad,
                                                                    CASE 
                                                                        WHEN SUM(Total) != 0 THEN CAST(ROUND((CAST(SUM(Total) - SUM(Costo) AS FLOAT) / CAST(SUM(Total) AS FLOAT)) * 100, 2) AS VARCHAR(10)) + '%'
                                                                        ELSE '0%'
                                                                    END as PorcUtil
                                                                FROM VentasDiarias
                                                                GROUP BY Dia
                                                                ORDER BY Dia");
                // Uses the editor's exact value, including hour and minute, and not just the date.
                adapter.SelectCommand.Parameters.Add("@inicio", SqlDbType.DateTime).Value = dtmFechaInicio.DateTime;
                // BETWEEN includes both ends, and the time of day picked in each editor counts, so
                // rows after the end minute are left out; an end at midnight covers its whole day.
                adapter.SelectCommand.Parameters.Add("@fin", SqlDbType.DateTime).Value = Utilidades.DateUtils.FinDeRango(dtmFechaFin.DateTime);
                adapter.Fill(lineas);
                // The command object is reused for the company query, so the date parameters are
                // removed here first.
                adapter.SelectCommand.Parameters.Clear();
                // "VentasProducto" and "InformacionEmpresa" must match the dataset names defined
                // inside the RDLC file.
                ReportDataSource reportDataSource1 = new ReportDataSource("VentasProducto", lineas);
                reportViewer1.LocalReport.DataSources.Add(reportDataSource1);

                //INFORMACIÓN DE LA EMPRESA
                adapter.SelectCommand.CommandText = string.Format(@"select Nit, RazonSocial, NombreComercial, Direccion, Telefono, Celular, Logo, email, TipoEmpresa from InformacionEmpresa");
                adapter.Fill(informacion_empresa);
                adapter.SelectCommand.Parameters.Clear();
                ReportDataSource reportDataSource2 = new ReportDataSource("InformacionEmpresa", informacion_empresa);
                reportViewer1.LocalReport.DataSources.Add(reportDataSource2);

                string baseDirectory = AppDomain.CurrentDomain.BaseDirectory;
                // The report definition is loaded from the folder the application runs from.
                path = Path.Combine(baseDirectory, "CostoMercanciaVendidaXDia.rdlc");

                reportViewer1.LocalReport.ReportPath = path;
                reportViewer1.LocalReport.EnableExternalImages = true;
                reportViewer1.ShowParameterPrompts = true;
                // Both header parameters are formatted from the editors as typed; they do not use
                // the adjusted end value that was sent to the query.
                ReportParameter rp0 = new ReportParameter("inicio", dtmFechaInicio.DateTime.ToString("yyyy-MM-dd HH:mm"));
                reportViewer1.LocalReport.SetParameters(rp0);
                ReportParameter rp1 = new ReportParameter("fin", dtmFechaFin.DateTime.ToString("yyyy-MM-dd HH:mm"));
                reportViewer1.LocalReport.SetParameters(rp1);
                reportViewer1.RefreshReport();
            }
            catch (Exception ex)
            {
                frmErrores fes = new frmErrores(ex);
                fes.BringToFront();
                fes.ShowDialog(this);
                fes.Dispose();
            }
            finally
            {
                // Close runs only if Open succeeded, so a failure in ConfigurarConexion or the
                // permission step reaches disposal without a Close.
                if (conexion.State == ConnectionState.Open) conexion.Close();
                adapter.Dispose();
                conexion.Dispose();
                informacion_empresa.Dispose();
                lineas.Dispose();
            }
        }

        private void btnConsultar_Click(object sender, EventArgs e)
        {
            CargarReporte();
        }

        /// <summary>
        /// Asks for confirmation, then renders the report currently loaded in the viewer to Excel
        /// bytes. It writes them under the temp folder of the base directory and passes the file to
        /// the mail helper. The helper's boolean result picks the success or warning message.
        /// </summary>
        private void btnEnviarCorreo_Click(object sender, EventArgs e)
        {
            try
            {
                if (MessageBox.Show(string.Format("¿Está seguro de enviar el correo"), this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) return;

                string baseDirectory = AppDomain.CurrentDomain.BaseDirectory;

                // The name is built from today's date plus six characters of a new GUID, so two
                // sends on the same day produce different files.
                string nombre_archivo = "COSTO MERCANCIA VENDIDA_" + DateTime.Now.ToString("yyyy-MM-dd") + "_" + Guid.NewGuid().ToString().Substring(1, 6);

                Warning[] warnings;
                string[] streamIds;
                string mimeType;
                string encoding;
                string extension;
                var bytes = reportViewer1.LocalReport.Render("Excel", null, out mimeType, out encoding, out extension, out streamIds, out warnings);

                string archivo_generado = Path.Combine(baseDirectory + "temp\\", nombre_archivo + ".xls");
                // FileMode.Create replaces any existing file of the same name.
                using (FileStream fs = new FileStream(archivo_generado, FileMode.Create))
                {
                    fs.Write(bytes, 0, bytes.Length);
                    fs.Close();
                }

                // The subject's time uses "hh", which is the 12-hour clock with no AM/PM marker.
                if (General.EnviarCorreoInformes("COSTO MERCANCIA VENDIDA " + DateTime.Now.ToString("yyyy-MM-dd hh:mm"), "COSTO MERCANCIA VENDIDA", baseDirectory + "temp\\\\" + nombre_archivo + ".xls"))
                    MessageBox.Show("El correo se ha enviado correctamente!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                else
                    MessageBox.Show("El correo no se envió correctamente, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            catch (Exception ex)
            {
                frmErrores fes = new frmErrores(ex);
                fes.BringToFront();
                fes.ShowDialog(this);
                fes.Dispose();
            }
        }
    }
}
