/*
 * Builds and shows a sales report listing each invoice line with month, day and weekday, product
 * family, discount, tax and totals, for a chosen start and end date. Every query path first passes
 * the start date through ValidarPermisos and then gets its connection string from
 * ConfigurarConexion, so the bd_Admin value chosen at construction decides which database is read.
 * CargarReporte fills two tables and binds them to a local RDLC report; the email button renders
 * whatever that report currently holds to an Excel file and sends it. The chart button runs the
 * same detail query and hands the table to a separate chart form.
 */
using DevExpress.XtraEditors;
using System;
using System.Data.SqlClient;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;
using SELRAZO.ReglasNegocio;
using SELRAZO.Formularios;
using System.Configuration;

namespace SELRAZO.Informes
{
    public partial class drarolorVentasXDiasHoras : Form
    {
        /// <summary>
        /// Either empty, meaning the application's own configuration supplies the connection
        /// string, or a path to another configuration file opened by ConfigurarConexion. It also
        /// selects which company name goes into the window title.
        /// </summary>
        string bd_Admin = "";
        /// <summary>
        /// Report identifier passed to the permission lookup in ValidarPermisos, so it must match
        /// whatever key that lookup expects.
        /// </summary>
        string nombre_reporte = "";
        /// <summary>
        /// Sets the title after InitializeComponent so it overrides the designer text; the
        /// company-name helper is chosen by whether a configuration path was supplied.
        /// </summary>
        public drarolorVentasXDiasHoras(string pnombre_reporte, string bd)
        {
            InitializeComponent();
            bd_Admin = bd;
            nombre_reporte = pnombre_reporte;
            if (!string.IsNullOrEmpty(bd_Admin))
                this.Text = "VENTAS X DIAS Y HORAS  - " + clsEmpresas.nombrecomercialrutabd(bd_Admin);
            else
                this.Text = "VENTAS X DIAS Y HORAS - " + clsEmpresas.nombrecomercial();
        }

        /// <summary>
        /// The range runs from midnight today to the current time, so the first load falls in the
        /// current month and skips the permission lookup.
        /// </summary>
        private void drarolorVentasXDiasHoras_Load(object sender, EventArgs e)
        {
            dtmFechaFin.DateTime = DateTime.Now;
            dtmFechaInicio.DateTime = DateTime.Today;

            CargarReporte();
        }
        /// <summary>
        /// Only the start date is checked; the end date is never tested. A start date in the
        /// current calendar month and year returns true without querying permissions. Any earlier
        /// month, or a later one, triggers the lookup.
        /// </summary>
        private bool ValidarPermisos(DateTime fechadocumento)
        {
            DataTable dtb = new DataTable();
            try
            {
                // Compares against the machine clock, so a start date in the same month of a
                // different year still goes on to the permission lookup.
                if (fechadocumento.Year == DateTime.Now.Year && fechadocumento.Month == DateTime.Now.Month)
                {
                    return true;
                }

                dtb = clsSeguridad.ValidarPermisosReportes(nombre_reporte, drarolorLogin.IdUsuario);
                // Only the exact text "False" denies access; any other value, including an empty
                // or null column, is treated as permitted. If the lookup returns no rows, Rows[0]
                // throws, the catch shows the error form and the method returns false.
                switch (dtb.Rows[0]["vermesesanteriores"].ToString())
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
                // Any failure is reported to the user here and counts as no permission, so callers
                // simply stop without a second message.
                frmErrores frmError = new frmErrores(ex);
                frmError.BringToFront();
                frmError.ShowDialog(this);
                frmError.Dispose();
                return false;
            }
            finally
            {
                dtb.Dispose();
            }
        }

        /// <summary>
        /// Fills in the connection string on a connection the caller already created and later
        /// disposes. With bd_Admin set, that path is opened as an exe configuration file and its
        /// "globalConexion" entry is read; otherwise the running application's own "globalConexion"
        /// entry is used.
        /// </summary>
        private void ConfigurarConexion(SqlConnection sqlconexion)
        {
            try
            {
                if (!string.IsNullOrEmpty(bd_Admin))
                {
                    ExeConfigurationFileMap fileMap = new ExeConfigurationFileMap();
                    fileMap.ExeConfigFilename = bd_Admin; // Ruta al archivo de configuración

                    Configuration config = ConfigurationManager.OpenMappedExeConfiguration(fileMap, ConfigurationUserLevel.None);
                    // If the file has no "globalConexion" entry, the indexer returns null and
                    // reading ConnectionString throws, which the catch below wraps.
                    string connectionstring = config.ConnectionStrings.ConnectionStrings["globalConexion"].ConnectionString;
                    sqlconexion.ConnectionString = connectionstring;

                }
                else
                {
                    sqlconexion.ConnectionString = ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                }

            }
            catch (Exception ex)
            {
                // Wraps every failure with the configured path in the message and keeps the
                // original as the inner exception; callers catch it and show it through the error
                // form.
                throw new Exception($"Error al configurar la conexión desde {bd_Admin}: {ex.Message}", ex);
            }
        }

        /// <summary>
        /// Order matters: permission check, connection, detail query, company query, then report
        /// path, parameters and refresh. A return from the permission check still runs the finally
        /// block, where closing a connection that was never opened is harmless.
        /// </summary>
        private void CargarReporte()
        {
            SqlConnection sqlconexion = new SqlConnection();
            SqlDataAdapter sqlsaldo = new SqlDataAdapter();

            DataTable dtbdatos = new DataTable();
            DataTable dtbinformacion = new DataTable();
           
            string Path = "";
            string AppPath = "";
            try
            {

                // Checked before any connection work, so a denied user never opens the database.
                if (!ValidarPermisos(dtmFechaInicio.DateTime))
                    return;
                //Aqui Configuramos la conexion desde la base de datos de Rutas
                ConfigurarConexion(sqlconexion);

                sqlconexion.Open();

                sqlsaldo.SelectCommand = new SqlCommand();
                sqlsaldo.SelectCommand.Connection = sqlconexion;

                //Elimina los DataSources que se hayan agregado antes
                reportViewer1.LocalReport.DataSources.Clear();

                // string.Format is called with no arguments, so the SQL passes through unchanged,
                // but any literal brace added to this text would make it throw. Rows come from
                // non-voided invoices (Anulado '0') that are not on hold (espera 0); the inner
                // join to Clientes drops invoices whose Nit has no client row. Values appear to be
                // stored tax-inclusive: with Valor 11900, IVA 19, impoconsumo 0, descuento 10 and
                // Cantidad 2, the base is 11900/1.19 = 10000, less 10% is 9000, times 2 gives
                // SUBTOTAL-DTO 18000, and total is 18000 × 1.19 = 21420.
                sqlsaldo.SelectCommand.CommandText = string.Format(@"select 
                                                                        case 
	                                                                        WHEN DATEPART(MONTH, EN.fecha)='01' THEN 'Enero'
	                                                                        WHEN DATEPART(MONTH, EN.fecha)='02' THEN 'Febrero'
	                                                                        WHEN DATEPART(MONTH, EN.fecha)='03' THEN 'Marzo'
	                                                                        WHEN DATEPART(MONTH, EN.fecha)='04' THEN 'Abril'
	                                                                        WHEN DATEPART(MONTH, EN.fecha)='05' THEN 'Mayo'
	                                                                        WHEN DATEPART(MONTH, EN.fecha)='06' THEN 'Junio'
	                                                                        WHEN DATEPART(MONTH, EN.fecha)='07' THEN 'Julio'
	                                                                        WHEN DATEPART(MONTH, EN.fecha)='08' THEN 'Agosto'
	                                                                        WHEN DATEPART(MONTH, EN.fecha)='09' THEN 'Septiembre'
	                                                                        WHEN DATEPART(MONTH, EN.fecha)='10' THEN 'Octubre'
	                                                                        WHEN DATEPART(MONTH, EN.fecha)='11' THEN 'Noviembre'
	                                                                        WHEN DATEPART(MONTH, EN.fecha)='12' THEN 'Diciembre'
                                                                        end Mes,
                                                                        cast(DAY(EN.fecha) as varchar) + ' - ' +
                                                                        case 
	                                                                        WHEN DATEPART(WEEKDAY, EN.fecha)='7' THEN 'Domingo'
	                                                                        WHEN DATEPART(WEEKDAY, EN.fecha)='1' THEN 'Lunes'
	                                                                        WHEN DATEPART(WEEKDAY, EN.fecha)='2' THEN 'Martes'
	                                                                        WHEN DATEPART(WEEKDAY, EN.fecha)='3' THEN 'Miércoles'
	                                                                        WHEN DATEPART(WEEKDAY, EN.fecha)='4' THEN 'Jueves'
	                                                                        WHEN DATEPART(WEEKDAY, EN.fecha)='5' THEN 'Viernes'
	                                                                        WHEN DATEPART(WEEKDAY, EN.fecha)='6' THEN 'Sábado'
                                                                        end Dia,
                                                                        EN.Numero as Factura, EN.Vendedor AS Mesero,
                                                                        G.Grupo as Familia, R.IdReferencia as cod_producto, R.Referencia as Nombre_producto, DE.Cantidad, 
                                                                        DE.DESCUENTO AS PorcDescuento, ROUND(((DE.Valor/(1+((DE.IVA+DE.impoconsumo)/100)))-((DE.Valor/(1+((DE.IVA+DE.impoconsumo)/100)))*(DE.descuento/100)))*DE.cantidad,0) as 'SUBTOTAL-DTO', 
                                                                        UPPER(EN.IdUsuario) as Usuario, EN.IdCaja, (DE.IVA+DE.impoconsumo) as Impuesto,
                                                                        ROUND((((DE.Valor/(1+((DE.IVA+DE.impoconsumo)/100)))-((DE.Valor/(1+((DE.IVA+DE.impoconsumo)/100)))*(DE.descuento/100)))*DE.cantidad)*(1+((DE.IVA+DE.impoconsumo)/100)),0) as total
                                                                        FROM Facturas1 EN 
                                                                        INNER JOIN Facturas2 DE ON EN.Numero=DE.Numero 
                                                                        INNER JOIN Clientes C on C.IdCliente = EN.Nit 
                                                                        INNER JOIN Referencias R on R.IdReferencia=DE.IdReferencia 
                                                                        INNER JOIN Grupos G on G.IdGrupo=R.IdGrupo 
                                                                        LEFT OUTER JOIN Lineas L on L.idlinea=R.idlinea 
                                                                        WHERE EN.Anulado='0' AND EN.espera=0 and EN.Fecha between @inicio and @fin");

                

                // Both bounds are parameters typed as DateTime, so the picker values including
                // hours and minutes reach BETWEEN, which includes both ends.
                sqlsaldo.SelectCommand.Parameters.Add("@inicio", SqlDbType.DateTime).Value = dtmFechaInicio.DateTime;
                // The end bound is passed through Utilidades.DateUtils.FinDeRango, while the "fin"
                // report parameter further down shows the raw picker value.
                sqlsaldo.SelectCommand.Parameters.Add("@fin", SqlDbType.DateTime).Value = Utilidades.DateUtils.FinDeRango(dtmFechaFin.DateTime);
                sqlsaldo.Fill(dtbdatos);
                // The same SelectCommand is reused for the company query, so its parameters are
                // cleared first.
                sqlsaldo.SelectCommand.Parameters.Clear();
               
                // "DataSet1" and "InformacionEmpresa" must match the dataset names declared inside
                // the RDLC, or the report cannot bind them.
                ReportDataSource rds = new ReportDataSource("DataSet1", dtbdatos);

                reportViewer1.LocalReport.DataSources.Add(rds);

                // Reads every row of InformacionEmpresa without a filter; the report decides which
                // row it uses.
                sqlsaldo.SelectCommand.CommandText = string.Format(@"select Nit, RazonSocial, NombreComercial, Direccion, Telefono, Celular, Logo, email, TipoEmpresa from InformacionEmpresa");


                sqlsaldo.Fill(dtbinformacion);
                sqlsaldo.SelectCommand.Parameters.Clear();

                ReportDataSource rds1 = new ReportDataSource("InformacionEmpresa", dtbinformacion);

                reportViewer1.LocalReport.DataSources.Add(rds1);



                //Obtenemos la pate del local report///
                AppPath = AppDomain.CurrentDomain.BaseDirectory;
                // The RDLC file is expected next to the executable, in the application's base
                // directory, not in the working directory.
                Path = System.IO.Path.Combine(AppPath, "VentasXDiaNombre.rdlc");
                //Carmamos el ruta del reporte .RDLC
                reportViewer1.LocalReport.ReportPath = Path;

                //Activamos las imagenes externas del local report
                reportViewer1.LocalReport.EnableExternalImages = true;

                // Parameters are set after ReportPath because SetParameters checks names against
                // the loaded report definition; "inicio" and "fin" must exist there as parameters
                // that accept text.
                reportViewer1.ShowParameterPrompts = true;
                // Sent as formatted text, matching the editors' yyyy-MM-dd HH:mm display, not as
                // date values.
                ReportParameter inicio = new ReportParameter("inicio", dtmFechaInicio.DateTime.ToString("yyyy-MM-dd HH:mm"));
                reportViewer1.LocalReport.SetParameters(inicio);

                ReportParameter fin = new ReportParameter("fin", dtmFechaFin.DateTime.ToString("yyyy-MM-dd HH:mm"));
                reportViewer1.LocalReport.SetParameters(fin);

                // Renders with the data sources and parameters set above; until this succeeds the
                // viewer keeps its previous report.
                reportViewer1.RefreshReport();
            }
            catch (Exception ex)
            {
                // Every failure in loading, including the wrapped connection error, ends here; the
                // viewer is left as it was before the call.
                frmErrores frmError = new frmErrores(ex);
                frmError.BringToFront();
                frmError.ShowDialog(this);
                frmError.Dispose();
            }
            finally
            {
                // Runs on success, failure and the early permission return, releasing the adapter,
                // connection and both tables.
                sqlsaldo.Dispose();
                sqlconexion.Close();
                sqlconexion.Dispose();

                dtbinformacion.Dispose();
                dtbdatos.Dispose();
            }
        }

        /// <summary>
        /// Reloads with the current picker values; the data sources are cleared inside
        /// CargarReporte, so repeated clicks do not stack duplicate datasets.
        /// </summary>
        private void btnConsultar_Click(object sender, EventArgs e)
        {
            CargarReporte();
        }

        /// <summary>
        /// Sends whatever the viewer last loaded successfully; it does not re-run the query, so
        /// changed dates are ignored until "Ver reporte" is pressed.
        /// </summary>
        private void btnEnviarCorreo_Click(object sender, EventArgs e)
        {
            try
            {
                if (MessageBox.Show(string.Format("¿Está seguro de enviar el correo"), this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    return;

                string directorioBase = AppDomain.CurrentDomain.BaseDirectory;
                // The name combines today's date with six characters of a new GUID, taken from the
                // second character onward, so repeated sends on one day rarely collide.
                string nombreArchivo = "VENTAS POR DIAS Y HORAS_" + DateTime.Now.ToString("yyyy-MM-dd") + "_" + Guid.NewGuid().ToString().Substring(1, 6);
                Warning[] warnings;
                string[] streamids;
                string mimeType, encoding, filenameExtension;



                // "Excel" selects the local report's XLS renderer, which matches the .xls
                // extension used for the file. If no report was ever loaded, Render throws and the
                // catch below reports it.
                byte[] bytes = reportViewer1.LocalReport.Render("Excel", null, out mimeType, out encoding, out filenameExtension, out streamids, out warnings);
                // The temp folder under the base directory must already exist; FileStream does not
                // create folders and throws instead.
                string fileName = System.IO.Path.Combine(directorioBase + "temp\\", nombreArchivo + ".xls");
                // FileMode.Create overwrites an existing file of the same name.
                using (var fs = new FileStream(fileName, FileMode.Create))
                {

                    fs.Write(bytes, 0, bytes.Length);

                    fs.Close();
                }


                // The subject uses hh, a 12-hour clock with no AM/PM marker. Success or failure is
                // taken only from the boolean returned by the mail helper; exceptions it throws go
                // to the catch.
                if (General.EnviarCorreoInformes("VENTAS POR DIAS Y HORAS " + DateTime.Now.ToString("yyyy-MM-dd hh:mm"), "VENTAS POR DIAS Y HORAS", directorioBase + @"temp\\" + nombreArchivo + ".xls"))
                    MessageBox.Show("El correo se ha enviado correctamente!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                else
                    MessageBox.Show("El correo no se envió correctamente, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            catch (Exception ex)
            {
                // A failure while rendering, writing or sending is shown in the error form;
                // nothing is retried.
                frmErrores frmError = new frmErrores(ex);
                frmError.BringToFront();
                frmError.ShowDialog(this);
                frmError.Dispose();
            }
        }

        /// <summary>
        /// Closing the form also disposes its designer components through the designer's Dispose
        /// override.
        /// </summary>
        private void btnCancelar_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Runs the same permission check, connection setup and detail query as CargarReporte,
        /// without the company table, so any change to that SQL or its parameters has to be made in
        /// both places.
        /// </summary>
        private void btnGrafica_Click(object sender, EventArgs e)
        {
            SqlConnection cnnrestaurante = new SqlConnection();
            SqlDataAdapter daconsulta = new SqlDataAdapter();
            DataTable dtb = new DataTable();
            try
            {
                if (!ValidarPermisos(dtmFechaInicio.DateTime))
                    return;
                ConfigurarConexion(cnnrestaurante);

                cnnrestaurante.Open();
                daconsulta.SelectCommand = new SqlCommand();
                daconsulta.SelectCommand.Connection = cnnrestaurante;

                daconsulta.SelectCommand.CommandText = string.Format(@"select 
                                                                        case 
	                                                                        WHEN DATEPART(MONTH, EN.fecha)='01' THEN 'Enero'
	                                                                        WHEN DATEPART(MONTH, EN.fecha)='02' THEN 'Febrero'
	                                                                        WHEN DATEPART(MONTH, EN.fecha)='03' THEN 'Marzo'
	                                                                        WHEN DATEPART(MONTH, EN.fecha)='04' THEN 'Abril'
	                                                                        WHEN DATEPART(MONTH, EN.fecha)='05' THEN 'Mayo'
	                                                                        WHEN DATEPART(MONTH, EN.fecha)='06' THEN 'Junio'
	                                                                        WHEN DATEPART(MONTH, EN.fecha)='07' THEN 'Julio'
	                                                                        WHEN DATEPART(MONTH, EN.fecha)='08' THEN 'Agosto'
	                                                                        WHEN DATEPART(MONTH, EN.fecha)='09' THEN 'Septiembre'
	                                                                        WHEN DATEPART(MONTH, EN.fecha)='10' THEN 'Octubre'
	                                                                        WHEN DATEPART(MONTH, EN.fecha)='11' THEN 'Noviembre'
	                                                                        WHEN DATEPART(MONTH, EN.fecha)='12' THEN 'Diciembre'
                                                                        end Mes,
                                                                        cast(DAY(EN.fecha) as varchar) + ' - ' +
                                                                        case 
	                                                                        WHEN DATEPART(WEEKDAY, EN.fecha)='7' THEN 'Domingo'
	                                                                        WHEN DATEPART(WEEKDAY, EN.fecha)='1' THEN 'Lunes'
	                                                                        WHEN DATEPART(WEEKDAY, EN.fecha)='2' THEN 'Martes'
	                                                                        WHEN DATEPART(WEEKDAY, EN.fecha)='3' THEN 'Miércoles'
	                                                                        WHEN DATEPART(WEEKDAY, EN.fecha)='4' THEN 'Jueves'
	                                                                        WHEN DATEPART(WEEKDAY, EN.fecha)='5' THEN 'Viernes'
	                                                                        WHEN DATEPART(WEEKDAY, EN.fecha)='6' THEN 'Sábado'
                                                                        end Dia,
                                                                        EN.Numero as Factura, EN.Vendedor AS Mesero,
                                                                        G.Grupo as Familia, R.IdReferencia as cod_producto, R.Referencia as Nombre_producto, DE.Cantidad, 
                                                                        DE.DESCUENTO AS PorcDescuento, ROUND(((DE.Valor/(1+((DE.IVA+DE.impoconsumo)/100)))-((DE.Valor/(1+((DE.IVA+DE.impoconsumo)/100)))*(DE.descuento/100)))*DE.cantidad,0) as 'SUBTOTAL-DTO', 
                                                                        UPPER(EN.IdUsuario) as Usuario, EN.IdCaja, (DE.IVA+DE.impoconsumo) as Impuesto,
                                                                        ROUND((((DE.Valor/(1+((DE.IVA+DE.impoconsumo)/100)))-((DE.Valor/(1+((DE.IVA+DE.impoconsumo)/100)))*(DE.descuento/100)))*DE.cantidad)*(1+((DE.IVA+DE.impoconsumo)/100)),0) as total
                                                                        FROM Facturas1 EN 
                                                                        INNER JOIN Facturas2 DE ON EN.Numero=DE.Numero 
                                                                        INNER JOIN Clientes C on C.IdCliente = EN.Nit 
                                                                        INNER JOIN Referencias R on R.IdReferencia=DE.IdReferencia 
                                                                        INNER JOIN Grupos G on G.IdGrupo=R.IdGrupo 
                                                                        LEFT OUTER JOIN Lineas L on L.idlinea=R.idlinea 
                                                                        WHERE EN.Anulado='0' AND EN.espera=0 and EN.Fecha between @inicio and @fin");

                daconsulta.SelectCommand.Parameters.Add("@inicio", SqlDbType.DateTime).Value = dtmFechaInicio.DateTime;
                daconsulta.SelectCommand.Parameters.Add("@fin", SqlDbType.DateTime).Value = Utilidades.DateUtils.FinDeRango(dtmFechaFin.DateTime);
                // The table is filled with the same rows and column names the report receives, so
                // the chart form works from the report's detail data.
                daconsulta.Fill(dtb);
                daconsulta.SelectCommand.Parameters.Clear();

                // The chart form is shown without blocking, so this form stays usable while it is
                // open.
                drarolorGraficar frmGraficar = new drarolorGraficar("VENTAS POR DIAS Y HORAS", dtb);
                frmGraficar.BringToFront();
                frmGraficar.StartPosition = FormStartPosition.CenterScreen;
                frmGraficar.Show();
            }
            catch (Exception ex)
            {
                frmErrores frmError = new frmErrores(ex);
                frmError.BringToFront();
                frmError.ShowDialog(this);
                frmError.Dispose();
            }
            finally
            {
                // Releases the adapter and the connection once the chart form has been created and
                // shown.
                daconsulta.Dispose();
                cnnrestaurante.Close();
                cnnrestaurante.Dispose();
                dtb.Dispose();
            }
        }
    }
}
