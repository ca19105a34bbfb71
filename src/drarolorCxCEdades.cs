/*
 * Shows an accounts-receivable aging report for a date range and an optional customer NIT, and can
 * mail that report as Excel or open a chart of open balances. The constructor stores a NIT, an
 * optional configuration file path and a report name. Load fills the date pickers and NIT box,
 * then calls CargarReporte, which the "Ver reporte" button and the Enter key also call.
 * CargarReporte and btnGrafica_Click each open their own connection through ConfigurarConexion,
 * run their SQL and dispose everything in finally. btnEnviarCorreo_Click renders whatever the
 * viewer last loaded, so the mailed file matches the last successful CargarReporte. Exceptions are
 * shown in the frmErrores dialog instead of being rethrown.
 */
using System;
using SELRAZO.Formularios;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraGrid;
using Microsoft.Reporting.WinForms;

namespace SELRAZO
{
    public partial class drarolorCxCEdades : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        /// <summary>
        /// NIT passed by the caller; Load copies it into txtNit, so the first report is already
        /// filtered when it is non-empty.
        /// </summary>
        string gNit = "";
        /// <summary>
        /// Optional path to an alternate .config file that holds the "globalConexion" connection
        /// string; empty means the application's own configuration.
        /// </summary>
        string bd_Admin = "";
        /// <summary>
        /// Report key sent to the permission lookup in ValidarPermisos.
        /// </summary>
        string nombre_reporte = "";
        public drarolorCxCEdades(string pnombre_reporte, string pNit, string bd)
        {
            InitializeComponent();
            gNit = pNit;
            bd_Admin = bd;
            nombre_reporte = pnombre_reporte;
        }

        private void drarolorCxCEdades_Load(object sender, EventArgs e)
        {
            // The range runs from midnight today to the current instant, and the report loads
            // immediately with that range.
            dtmFechaFin.DateTime = DateTime.Now;
            dtmFechaInicio.DateTime = DateTime.Today;
            txtNit.Text = gNit;
            CargarReporte();
        }
        /// <summary>
        /// Returns true without querying when the document date is in the current calendar month
        /// and year; otherwise the user's "vermesesanteriores" flag for this report decides.
        /// </summary>
        private bool ValidarPermisos(DateTime fechadocumento)
        {
            DataTable dt = new DataTable();
            try
            {
                if (fechadocumento.Year == DateTime.Now.Year && fechadocumento.Month == DateTime.Now.Month)
                    return true;

                dt = ReglasNegocio.clsSeguridad.ValidarPermisosReportes(nombre_reporte, drarolorLogin.IdUsuario);

                // Only the exact text "False" denies access; "True", an empty value or anything
                // else allows it. An empty permission table makes Rows[0] throw, which the catch
                // turns into the error dialog and a false result.
                switch (dt.Rows[0]["vermesesanteriores"].ToString())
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
                // Every failure denies access, so an unreachable permission service hides earlier
                // months instead of showing them.
                Formularios.frmErrores _fr = new Formularios.frmErrores(ex);
                _fr.BringToFront();
                DialogResult result = _fr.ShowDialog(this);
                _fr.Dispose();
                return false;
            }
            finally { dt.Dispose(); }
        }

        /// <summary>
        /// Fills the connection string of a connection the caller created and still owns; the
        /// caller opens and disposes it.
        /// </summary>
        private void ConfigurarConexion(SqlConnection sqlconexion)
        {
            try
            {
                if (!String.IsNullOrEmpty(bd_Admin))
                {
                    // OpenMappedExeConfiguration reads bd_Admin as a standalone config file, so
                    // the connection string can point at a different database than the
                    // application's own config.
                    var fileMap = new System.Configuration.ExeConfigurationFileMap()
                    {
                        ExeConfigFilename = bd_Admin
                    };
                    System.Configuration.Configuration config = System.Configuration.ConfigurationManager.OpenMappedExeConfiguration(fileMap, System.Configuration.ConfigurationUserLevel.None);
                    string connectionString = config.ConnectionStrings.ConnectionStrings["globalConexion"].ConnectionString;
                    sqlconexion.ConnectionString = connectionString;
                }
                else
                {
                    sqlconexion.ConnectionString = System.Configuration.ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                }
            }
            catch (Exception ex)
            {
                // A missing "globalConexion" entry fails with a NullReferenceException here;
                // wrapping it adds the file path to the message, and the caller's catch shows it.
                throw new Exception($"Error al configurar la conexión desde {bd_Admin}: {ex.Message}", ex);
            }
        }

        /// <summary>
        /// Queries aging rows and company data, binds them to cxcedades.rdlc and refreshes the
        /// viewer. Every call starts from cleared data sources, so repeated consultations replace
        /// the report instead of adding to it.
        /// </summary>
        private void CargarReporte()
        {
            SqlConnection sqlconexion = new SqlConnection();
            SqlDataAdapter adapter = new SqlDataAdapter();
            DataTable dtsimulacion = new DataTable();
            DataTable defaultempresa = new DataTable();
            string rutainformes = "";
            string rutaexe = "";
            try
            {
                ConfigurarConexion(sqlconexion);
                sqlconexion.Open();

                adapter.SelectCommand = new SqlCommand();
                adapter.SelectCommand.Connection = sqlconexion;
                // LocalReport keeps data sources between calls; clearing them keeps the old "cxc"
                // and "InformacionEmpresa" tables from being bound twice.
                reportViewer1.LocalReport.DataSources.Clear();

                string filtronit = "";
                // Any non-blank text, including spaces, adds the NIT clause. The clause compares
                // UPPER(cxc.nit) with the parameter, and the parameter is upper-cased too, so the
                // match ignores case on both sides.
                if (txtNit.Text != "")
                {
                    filtronit = " AND UPPER(cxc.nit) = @nit ";
                }

                // Only the optional NIT clause is formatted into the SQL; the dates and the NIT
                // value go in as parameters. Sucursal, TelefonoSucursal and ContactoSucursal each
                // repeat the same non-voided invoice-to-branch lookup and fall back to '' when no
                // branch matches. Contacto prefers a non-empty mobile number, then the phone. Rows
                // whose number starts with NC are left out, and so is any invoice that an NC row
                // names in its factura column.
                string query = String.Format(@"SELECT ISNULL((SELECT TOP 1 s.descripcion 
               FROM Facturas1 f1 
               INNER JOIN Sucursales s ON UPPER(f1.nit) = UPPER(s.idcliente) AND f1.idsede = s.codigo
               WHERE f1.anulado = 0 AND cxc.Numero = f1.Numero AND UPPER(f1.nit) = UPPER(cxc.nit)), '') as Sucursal,
       ISNULL((SELECT TOP 1 s.telefono 
               FROM Facturas1 f1 
               INNER JOIN Sucursales s ON UPPER(f1.nit) = UPPER(s.idcliente) AND f1.idsede = s.codigo
               WHERE f1.anulado = 0 AND cxc.Numero = f1.Numero AND UPPER(f1.nit) = UPPER(cxc.nit)), '') as TelefonoSucursal,
       ISNULL((SELECT TOP 1 s.contacto 
               FROM Facturas1 f1 
               INNER JOIN Sucursales s ON UPPER(f1.nit) = UPPER(s.idcliente) AND f1.idsede = s.codigo
               WHERE f1.anulado = 0 AND cxc.Numero = f1.Numero AND UPPER(f1.nit) = UPPER(cxc.nit)), '') as ContactoSucursal,
       cxc.numero, 
       cxc.nit, 
       c.nombres,
       CASE 
           WHEN c.Celular IS NOT NULL AND c.Celular <> '' THEN c.Celular
           WHEN c.Telefono IS NOT NULL AND c.Telefono <> '' THEN c.Telefono
           ELSE ''
       END as Contacto,
       CAST(cxc.fecha AS DATE) as Fecha,
       CAST(cxc.Vencimiento AS DATE) as Vencimiento,
       saldoinicial as ValorFactura,
       cxc.Creditos as Abonado, 
       SaldoInicial + Debitos - Creditos as DeudaPendiente,
       CASE 
           WHEN GETDATE() > cxc.Vencimiento THEN DATEDIFF(day, cxc.Vencimiento, GETDATE()) 
           ELSE 0 
       END as Dias_Vencida,
       (SELECT TOP 1 Ciudades.Ciudad 
        FROM Ciudades 
        WHERE Ciudades.IdCiudad = c.IdCiudad 
        AND Ciudades.IdDepartamento = c.IdDepartamento) as Ciudad,
       c.Grupo,
       ISNULL((SELECT TOP 1 f1.observaciones 
              FROM Facturas1 f1 
              WHERE cxc.Numero = f1.Numero 
              AND UPPER(f1.nit) = UPPER(cxc.nit)), '') as observaciones,
       -- NUEVOS CAMPOS PARA ANÁLISIS DE EDADES
       CASE 
           WHEN SaldoInicial + Debitos - Creditos = 0 THEN 'COBRADA'
           WHEN SaldoInicial + Debitos - Creditos > 0 THEN 'PENDIENTE'
           ELSE 'SALDO A FAVOR'
       END as EstadoFactura,
       -- Clasificación por edades de la factura (no del saldo)
       CASE 
           WHEN DATEDIFF(day, cxc.fecha, GETDATE()) <= 30 THEN '0-30 DÍAS'
           WHEN DATEDIFF(day, cxc.fecha, GETDATE()) <= 60 THEN '31-60 DÍAS'
           WHEN DATEDIFF(day, cxc.fecha, GETDATE()) <= 90 THEN '61-90 DÍAS'
           WHEN DATEDIFF(day, cxc.fecha, GETDATE()) <= 120 THEN '91-120 DÍAS'
           ELSE 'MÁS DE 120 DÍAS'
       END as EdadFactura,
       DATEDIFF(day, cxc.fecha, GETDATE()) as DiasFactura
       FROM cxc 
       INNER JOIN Clientes c ON UPPER(c.IdCliente) = UPPER(cxc.Nit)
       WHERE cxc.numero NOT LIKE 'NC%'
       AND cxc.Numero NOT IN (
           SELECT nc.factura 
           FROM cxc nc 
           WHERE nc.numero LIKE 'NC%'
       )
       AND (cxc.fecha BETWEEN @inicio AND @fin)
       {0}
       ORDER BY cxc.fecha ASC", filtronit);

                // Sample values for the computed columns: with SaldoInicial 100, Debitos 0 and
                // Creditos 100, DeudaPendiente is 0 and EstadoFactura is COBRADA; with Creditos
                // 120 it is -20 and SALDO A FAVOR. An invoice dated 45 days ago gets DiasFactura
                // 45 and falls through the 30-day test into '31-60 DÍAS'. Dias_Vencida counts from
                // the due date and stays 0 until that date has passed.
                adapter.SelectCommand.CommandText = query;
                adapter.SelectCommand.Parameters.Add("@inicio", SqlDbType.DateTime).Value = dtmFechaInicio.DateTime;
                // The end date goes through Utilidades.DateUtils.FinDeRango before it reaches
                // BETWEEN, and BETWEEN includes both ends.
                adapter.SelectCommand.Parameters.Add("@fin", SqlDbType.DateTime).Value = Utilidades.DateUtils.FinDeRango(dtmFechaFin.DateTime);
                if (!string.IsNullOrEmpty(filtronit))
                {
                    adapter.SelectCommand.Parameters.Add("@nit", SqlDbType.VarChar).Value = txtNit.Text.ToUpper();
                }
                adapter.Fill(dtsimulacion);
                // Clearing removes @inicio, @fin and @nit before the same command object runs the
                // company query.
                adapter.SelectCommand.Parameters.Clear();

                // "cxc" and "InformacionEmpresa" must match the dataset names defined in
                // cxcedades.rdlc, or the viewer reports a missing data source when rendering.
                ReportDataSource reportDataSource = new ReportDataSource("cxc", dtsimulacion);
                reportViewer1.LocalReport.DataSources.Add(reportDataSource);

                // Configurar datos de la empresa
                adapter.SelectCommand.CommandText = "SELECT Nit, " +
                                                   "RazonSocial, " +
                                                   "NombreComercial, " +
                                                   "Direccion, " +
                                                   "Telefono, " +
                                                   "Celular, " +
                                                   "Logo, " +
                                                   "email, " +
                                                   "TipoEmpresa " +
                                   "FROM InformacionEmpresa";
                adapter.Fill(defaultempresa);
                adapter.SelectCommand.Parameters.Clear();

                ReportDataSource datasourceempresa = new ReportDataSource("InformacionEmpresa", defaultempresa);
                reportViewer1.LocalReport.DataSources.Add(datasourceempresa);

                rutaexe = AppDomain.CurrentDomain.BaseDirectory;
                // The report layout is loaded from disk next to the executable, not from an
                // embedded resource, so the .rdlc file must ship alongside it.
                rutainformes = System.IO.Path.Combine(rutaexe, "cxcedades.rdlc");
                reportViewer1.LocalReport.ReportPath = rutainformes;
                reportViewer1.LocalReport.EnableExternalImages = true;
                reportViewer1.ShowParameterPrompts = true;

                // Configurar parámetros del reporte
                try
                {
                    // These report parameters use the picker values as typed, formatted
                    // "yyyy-MM-dd HH:mm:ss", not the FinDeRango value sent to SQL. SetParameters
                    // throws when the .rdlc does not declare the parameter.
                    reportViewer1.LocalReport.SetParameters(new Microsoft.Reporting.WinForms.ReportParameter("inicio", dtmFechaInicio.DateTime.ToString("yyyy-MM-dd HH:mm:ss")));
                    reportViewer1.LocalReport.SetParameters(new Microsoft.Reporting.WinForms.ReportParameter("fin", dtmFechaFin.DateTime.ToString("yyyy-MM-dd HH:mm:ss")));
                    if (txtNit.Text != "")
                    {
                        string nitValue = txtNit.Text;
                        try
                        {
                            // A failure for "nit" alone is swallowed, so the report still renders
                            // when its layout has no such parameter.
                            reportViewer1.LocalReport.SetParameters(new Microsoft.Reporting.WinForms.ReportParameter("nit", nitValue));
                        }
                        catch
                        {
                            // Parámetro 'nit' no definido en el reporte
                        }
                    }
                }
                catch (Exception paramEx)
                {
                    // A parameter failure only shows a message; RefreshReport below still runs
                    // with the data already bound.
                    MessageBox.Show("Error al configurar los parámetros del reporte: " + paramEx.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

                reportViewer1.RefreshReport();
            }
            catch (Exception ex)
            {
                
                    Formularios.frmErrores _fr = new Formularios.frmErrores(ex);
                    _fr.BringToFront();
                    DialogResult result = _fr.ShowDialog(this);
                    _fr.Dispose();
                
            }
            finally
            {
                // The connection may never have opened if ConfigurarConexion or Open threw, so
                // Close runs only when it is open.
                if (sqlconexion.State == ConnectionState.Open)
                    sqlconexion.Close();
                adapter.Dispose();
                sqlconexion.Dispose();
                dtsimulacion.Dispose();
                defaultempresa.Dispose();
            }
        }

        private void btnConsultar_Click(object sender, EventArgs e)
        {
            CargarReporte();
        }

        /// <summary>
        /// Enter in the NIT box runs the report at once; EnterMoveNextControl on the editor also
        /// moves focus on Enter.
        /// </summary>
        private void txtNit_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Enter)
                CargarReporte();
        }

        /// <summary>
        /// Exports the report currently in the viewer to an Excel file under the executable's temp
        /// folder and passes that file to ReglasNegocio.General.EnviarCorreoInformes. Nothing is
        /// queried again, so the mailed data is whatever the last CargarReporte loaded.
        /// </summary>
        private void btnEnviarCorreo_Click(object sender, EventArgs e)
        {
            try
            {
                if (MessageBox.Show(String.Format("¿Está seguro de enviar el correo", new object[] { }), Text,
                 MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    return;
                
                String rutaexe = AppDomain.CurrentDomain.BaseDirectory;
                // Six characters taken from a new GUID keep several exports on the same date from
                // sharing a file name.
                String nombreArchivo = "CUENTAS POR COBRAR_" + System.DateTime.Now.ToString("yyyy-MM-dd") + "_" + System.Guid.NewGuid().ToString().Substring(1, 6);

                Warning[] warnings;
                string[] streamids;
                string mimeType;
                string encoding;
                string extension;
                // The "Excel" format produces the legacy binary workbook, which is why the file is
                // saved with the .xls extension.
                byte[] bytes = reportViewer1.LocalReport.Render("Excel", null, out mimeType, out encoding, out extension, out streamids, out warnings);
                // The temp folder is not created here; if it does not exist, the FileStream
                // constructor throws and the error dialog appears.
                string rutaArchivo = System.IO.Path.Combine(rutaexe + "temp\\", nombreArchivo + ".xls");
                using (System.IO.FileStream fs = new System.IO.FileStream(rutaArchivo, System.IO.FileMode.Create))
                {
                    fs.Write(bytes, 0, bytes.Length);
                    fs.Close();
                }
                // The subject uses "hh", so the time shows in 12-hour form without AM/PM; a false
                // return shows a warning rather than an error dialog.
                if (ReglasNegocio.General.EnviarCorreoInformes("CUENTAS POR COBRAR " + System.DateTime.Now.ToString("yyyy-MM-dd hh:mm"), "CARTERA CLIENTES", rutaexe + "temp\\\\" + nombreArchivo + ".xls"))
                    MessageBox.Show("El correo se ha enviado correctamente!", Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                else
                    MessageBox.Show("El correo no se envió correctamente, por favor verifique!", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            catch (Exception ex)
            {
                
                    Formularios.frmErrores _fr = new Formularios.frmErrores(ex);
                    _fr.BringToFront();
                    DialogResult result = _fr.ShowDialog(this);
                    _fr.Dispose();
                
            }
        }

        /// <summary>
        /// Loads every cxc row with a non-zero balance, positive or negative, and opens it in a
        /// non-modal drarolorGraficar window. The date pickers play no part here, and the NIT
        /// filter is an exact match without UPPER.
        /// </summary>
        private void btnGrafica_Click(object sender, EventArgs e)
        {
            SqlConnection sqlconexion = new SqlConnection();
            SqlDataAdapter adapter = new SqlDataAdapter();
            DataTable dt = new DataTable();
            try
            {
                ConfigurarConexion(sqlconexion);

                sqlconexion.Open();
                adapter.SelectCommand = new SqlCommand();
                adapter.SelectCommand.Connection = sqlconexion;

                // Both branches run the same projection. The filtered one adds the NIT condition
                // and a case-insensitive collation on the customer join.
                if (txtNit.Text != "")
                {
                    // Unlike the report query, Dias_Vencida is not clamped, so an invoice due in
                    // five days shows -5 here.
                    adapter.SelectCommand.CommandText = String.Format(@"SELECT 
                                                                            ISNULL((SELECT TOP 1 s.descripcion 
                                                                                    FROM Facturas1 f1 
                                                                                    INNER JOIN Sucursales s ON f1.nit = s.idcliente
                                                                                                            AND f1.idsede = s.codigo
                                                                                    WHERE f1.anulado = 0 AND cxc.Numero = f1.Numero AND f1.nit = cxc.nit), '') AS Sucursal,
                                                                            cxc.numero, 
                                                                            cxc.nit, 
                                                                            c.nombres, 
                                                                            CONVERT(DATE, cxc.fecha) AS Fecha, 
                                                                            saldoinicial AS ValorFactura, 
                                                                            cxc.Creditos AS Abonado, 
                                                                            SaldoInicial + Debitos - Creditos AS DeudaPendiente,
                                                                            ROUND(CAST(DATEDIFF(DAY, cxc.vencimiento, GETDATE()) AS decimal(10,0)), 0) AS Dias_Vencida, 
                                                                            (SELECT TOP 1 Ciudades.Ciudad 
                                                                             FROM Ciudades  
                                                                             WHERE Ciudades.IdCiudad = c.IdCiudad AND Ciudades.IdDepartamento = c.IdDepartamento) AS Ciudad
                                                                        FROM cxc 
                                                                        --inner join facturas1 en on cxc.numero=en.Numero
                                                                        INNER JOIN Clientes c ON c.IdCliente = cxc.Nit COLLATE SQL_Latin1_General_CP1_CI_AS
                                                                        WHERE saldoinicial + Debitos - Creditos <> 0 
                                                                            AND cxc.nit = ISNULL(@nit, cxc.nit)
                                                                        ORDER BY cxc.nit");
                    adapter.SelectCommand.Parameters.AddWithValue("nit", txtNit.Text);
                    adapter.Fill(dt);
                    adapter.SelectCommand.Parameters.Clear();
                }
                else
                {
                    adapter.SelectCommand.CommandText = String.Format(@"SELECT 
                                                                            ISNULL((SELECT TOP 1 s.descripcion 
                                                                                    FROM Facturas1 f1 
                                                                                    INNER JOIN Sucursales s ON f1.nit = s.idcliente 
                                                                                                            AND f1.idsede = s.codigo
                                                                                    WHERE f1.anulado = 0 AND cxc.Numero = f1.Numero AND f1.nit = cxc.nit), '') AS Sucursal,
                                                                            cxc.numero, 
                                                                            cxc.nit, 
                                                                            c.nombres, 
                                                                            CONVERT(DATE, cxc.fecha) AS Fecha, 
                                                                            saldoinicial AS ValorFactura, 
                                                                            cxc.Creditos AS Abonado, 
                                                                            SaldoInicial + Debitos - Creditos AS DeudaPendiente,
                                                                            ROUND(CAST(DATEDIFF(DAY, cxc.vencimiento, GETDATE()) AS decimal(10,0)), 0) AS Dias_Vencida, 
                                                                            (SELECT TOP 1 Ciudades.Ciudad 
                                                                             FROM Ciudades  
                                                                             WHERE Ciudades.IdCiudad = c.IdCiudad AND Ciudades.IdDepartamento = c.IdDepartamento) AS Ciudad
                                                                        FROM cxc 
                                                                        --inner join facturas1 en on cxc.numero=en.Numero
                                                                        INNER JOIN Clientes c ON c.IdCliente = cxc.Nit
                                                                        WHERE saldoinicial + Debitos - Creditos <> 0 
                                                                        ORDER BY cxc.nit");
                    adapter.Fill(dt);
                    adapter.SelectCommand.Parameters.Clear();
                }

                // The chart window is opened with Show, not ShowDialog, so this handler returns
                // while the chart stays open.
                drarolorGraficar drarolorGraficar = new drarolorGraficar("CUENTAS POR COBRAR", dt);
                drarolorGraficar.BringToFront();
                drarolorGraficar.StartPosition = FormStartPosition.CenterScreen;
                drarolorGraficar.Show();
            }
            catch (Exception ex)
            {
                Formularios.frmErrores _fr = new Formularios.frmErrores(ex);
                _fr.BringToFront();
                DialogResult result = _fr.ShowDialog(this);
                _fr.Dispose();
            }
            finally
            {
                adapter.Dispose();
                sqlconexion.Close();
                sqlconexion.Dispose();
                dt.Dispose();
            }
        }

        /// <summary>
        /// Closes only this form; the "Salir" button has no other cleanup.
        /// </summary>
        private void btnCancelar_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
