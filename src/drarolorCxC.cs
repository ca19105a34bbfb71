/*
 * Shows a receivables report for one client or for all clients and offers Excel export by e-mail
 * and a chart view. On Load, the NIT passed to the constructor is copied into txtNit and
 * CargarReporte runs. CargarReporte builds a connection through ConfigurarConexion, fills two
 * tables and binds them by name to the local cxc.rdlc report. The Ver reporte button and Enter in
 * txtNit re-run the same load with whatever NIT is typed. The e-mail button renders the report as
 * it was last loaded. The chart button runs its own query and hands the rows to drarolorGraficar.
 */
#region Importaciones
using DevExpress.XtraEditors;
using Microsoft.Reporting.WinForms;
using SELRAZO.Formularios;
using SELRAZO.ReglasNegocio;
using System;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Windows.Forms;
#endregion
#region Codigo
namespace SELRAZO
{
    public partial class drarolorCxC : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        #region Variables globales
        /// <summary>
        /// Initial NIT filter from the caller. Load copies it into txtNit, and after that the text
        /// box, not this field, drives every query.
        /// </summary>
        string gNit = "";
        /// <summary>
        /// Path of an external configuration file that holds the connection string. When empty, the
        /// application's own configuration is used instead.
        /// </summary>
        string bd_Admin = "";
        /// <summary>
        /// Report key passed to clsSeguridad when checking whether the user may see earlier months.
        /// </summary>
        string nombre_reporte = "";
        #endregion

        #region Constructor del formulario
        public drarolorCxC(String pnombre_reporte, String pNit, String bd)
        {
            // InitializeComponent must run before anything touches the controls. The fields are
            // only stored here, and the report is not loaded until the Load event.
            InitializeComponent();
            gNit = pNit;
            bd_Admin = bd;
            nombre_reporte = pnombre_reporte;
        }
        #endregion

        #region Formulario
        private void drarolorCxC_Load(object sender, EventArgs e)
        {
            // An empty gNit leaves txtNit empty, so the first load lists every client with a
            // balance.
            txtNit.Text = gNit;
            CargarReporte();
        }
        #endregion

        #region Funciones
        /// <summary>
        /// Returns true for a document dated in the current month and year without querying the
        /// database. For any other date it asks the security rules about the logged-in user.
        /// Example: in March, a February document of the same year, or a March document of the
        /// previous year, both reach the query.
        /// </summary>
        private bool ValidarPermisos(DateTime fechadocumento)
        {
            DataTable dtPermisos = new DataTable();
            try
            {
                if (fechadocumento.Year == DateTime.Now.Year && fechadocumento.Month == DateTime.Now.Month)
                    return true;

                // Rows[0] assumes at least one permission row. With no rows the indexer throws,
                // the catch shows the error dialog, and the method returns false.
                dtPermisos = clsSeguridad.ValidarPermisosReportes(nombre_reporte, drarolorLogin.IdUsuario);
                // Only the exact text "False" denies access. Any other value, including the empty
                // text that a null column gives, lets the user through.
                if (dtPermisos.Rows[0]["vermesesanteriores"].ToString() == "False")
                {
                    MessageBox.Show("El usuario logueado no tiene permiso para ver informes de meses anteriores!", "Permiso Inválido",
                        MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
                return false;
            }
            finally
            {
                dtPermisos.Dispose();
            }
        }

        /// <summary>
        /// Sets the connection string on a connection the caller owns and will open itself. It
        /// reads the entry "globalConexion" either from the mapped file named by bd_Admin or from
        /// the running application's configuration.
        /// </summary>
        private void ConfigurarConexion(SqlConnection sqlconexion)
        {
            try
            {
                if (!string.IsNullOrEmpty(bd_Admin))
                {
                    ExeConfigurationFileMap config = new ExeConfigurationFileMap();
                    config.ExeConfigFilename = bd_Admin;
                    // OpenMappedExeConfiguration reads the given file as if it were an application
                    // configuration file, so bd_Admin must be a full path to such a file.
                    Configuration outConfig = System.Configuration.ConfigurationManager.OpenMappedExeConfiguration(config, ConfigurationUserLevel.None);
                    string cnnAdmin = outConfig.ConnectionStrings.ConnectionStrings["globalConexion"].ConnectionString;
                    sqlconexion.ConnectionString = cnnAdmin;
                }
                else
                {
                    sqlconexion.ConnectionString = System.Configuration.ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString;
                }
            }
            catch (Exception ex)
            {
                // Any failure is wrapped, keeping the original as the inner exception, and the
                // bd_Admin path is added to the message. Examples are an unreadable file or a
                // missing "globalConexion" entry, whose indexer returns null. Callers show the
                // error in frmErrores.
                throw new Exception($"Error al configurar la conexión desde {bd_Admin}: {ex.Message}", ex);
            }
        }

        /// <summary>
        /// Loads the report in a fixed order: open the connection, clear old data sources, fill the
        /// "cxc" table, fill the "InformacionEmpresa" table, point to cxc.rdlc, then refresh. The
        /// data source names must match the dataset names inside the RDLC file.
        /// </summary>
        private void CargarReporte()
        {
            #region Variables locales
            SqlConnection sqlconexion = new SqlConnection();
            SqlDataAdapter sqldataAdapter = new SqlDataAdapter();
            DataTable dtdatos = new DataTable();
            DataTable infoCliente = new DataTable();
            String strArchivoRPT = "";
            string root = "";
            #endregion

            try
            {
                ConfigurarConexion(sqlconexion);
                sqlconexion.Open();
                sqldataAdapter.SelectCommand = new SqlCommand();
                sqldataAdapter.SelectCommand.Connection = sqlconexion;
                // Clearing first stops repeated loads from adding a second source with the same
                // name.
                reportViewer1.LocalReport.DataSources.Clear();
                //Radiografia cartera
                string consultaBase = @"SELECT ISNULL((SELECT TOP 1 s.descripcion 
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
               CONVERT(DATE, cxc.fecha) as Fecha,
               CONVERT(DATE, cxc.Vencimiento) as Vencimiento,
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
                      AND UPPER(f1.nit) = UPPER(cxc.nit)), '') as observaciones
               FROM cxc 
               INNER JOIN Clientes c ON UPPER(c.IdCliente) = UPPER(cxc.Nit)
               WHERE saldoinicial + Debitos - Creditos <> 0
               AND cxc.numero NOT LIKE 'NC%'
               AND cxc.Numero NOT IN (
                   SELECT nc.factura 
                   FROM cxc nc 
                   WHERE nc.numero LIKE 'NC%'
               )";

                // With an empty box the filter is left out entirely, so every open balance is
                // listed. Otherwise rows are matched on the NIT case-insensitively through UPPER,
                // so "abc" matches a stored "ABC".
                if (txtNit.Text != "")
                {
                    // The base query keeps rows whose balance SaldoInicial + Debitos - Creditos is
                    // nonzero, for example 1000 + 0 - 400 = 600. It drops numbers starting with NC
                    // and any invoice a NC row points to through its factura column. Dias_Vencida
                    // is 0 until the due date has passed, then the days since, so an invoice due
                    // ten days ago shows 10. Contacto takes Celular, then Telefono, then an empty
                    // string.
                    sqldataAdapter.SelectCommand.CommandText = consultaBase
                    + " AND UPPER(cxc.nit) = ISNULL(UPPER(@nit), UPPER(cxc.nit)) ORDER BY cxc.fecha ASC";
                    sqldataAdapter.SelectCommand.Parameters.AddWithValue("@nit", txtNit.Text);
                }
                else
                {
                    sqldataAdapter.SelectCommand.CommandText = consultaBase + " ORDER BY cxc.fecha ASC";
                }
                sqldataAdapter.Fill(dtdatos);
                // The adapter and its command are reused for the company query below, so the @nit
                // parameter is removed first.
                sqldataAdapter.SelectCommand.Parameters.Clear();

                ReportDataSource rds = new ReportDataSource("cxc", dtdatos);
                reportViewer1.LocalReport.DataSources.Add(rds);

                sqldataAdapter.SelectCommand.CommandText = @"SELECT Nit, 
                                              RazonSocial, 
                                              NombreComercial, 
                                              Direccion, 
                                              Telefono, 
                                              Celular, 
                                              Logo, 
                                              email, 
                                              TipoEmpresa 
                                       FROM InformacionEmpresa";
                // Company details for the report header. The query has no filter, so every row of
                // InformacionEmpresa is bound.
                sqldataAdapter.Fill(infoCliente);
                sqldataAdapter.SelectCommand.Parameters.Clear();
                ReportDataSource rds2 = new ReportDataSource("InformacionEmpresa", infoCliente);
                reportViewer1.LocalReport.DataSources.Add(rds2);

                root = AppDomain.CurrentDomain.BaseDirectory;
                // The RDLC file is looked up next to the executable, not in the working directory.
                strArchivoRPT = Path.Combine(root, "cxc.rdlc");
                reportViewer1.LocalReport.ReportPath = strArchivoRPT;
                // Allows images the report references from outside the RDLC file to be loaded.
                reportViewer1.LocalReport.EnableExternalImages = true;
                reportViewer1.ShowParameterPrompts = true;
                
                #region Refrescar reporte
                reportViewer1.RefreshReport();
                #endregion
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
                // Close is called even if Open failed. Calling Close on a connection that never
                // opened does nothing.
                sqldataAdapter.Dispose();
                sqlconexion.Close();
                sqlconexion.Dispose();
                dtdatos.Dispose();
                infoCliente.Dispose();
            }
        }
        #endregion

        #region Botones
        private void btnConsultar_Click(object sender, EventArgs e)
        {
            #region Ver reporte
            CargarReporte();
            #endregion
        }

        private void txtNit_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyData includes modifier keys, so only a bare Enter reloads. Ctrl+Enter, for
            // example, gives Return combined with Control and does not match.
            if (e.KeyData == Keys.Return) CargarReporte();
        }

        /// <summary>
        /// Asks for confirmation, then renders the currently loaded report to Excel. It saves the
        /// file in the temp folder under the application directory and sends it through
        /// General.EnviarCorreoInformes. The result decides which message is shown.
        /// </summary>
        private void btnEnviarCorreo_Click(object sender, EventArgs e)
        {
            #region Enviar Correo
            try
            {
                if (MessageBox.Show(String.Format("¿Está seguro de enviar el correo"), this.Text,
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) return;
                String root = AppDomain.CurrentDomain.BaseDirectory;
                // The name is made unique per send: the date in yyyy-MM-dd format plus six
                // characters of a new GUID taken from index 1. For a GUID starting "3f2a9c1e" that
                // gives "f2a9c1".
                String fileName = "CUENTAS POR COBRAR_" + System.DateTime.Now.ToString("yyyy-MM-dd") + "_" + Guid.NewGuid().ToString().Substring(1, 6);


                Warning[] warnings;
                string[] streamids;
                string mimeType;
                string encoding;
                string extension;
                // Renders whatever the viewer last loaded, so the e-mail reflects the latest
                // CargarReporte call, not the current text in txtNit.
                byte[] bytes = reportViewer1.LocalReport.Render("Excel", null, out mimeType, out encoding, out extension, out streamids, out warnings);

                String pathArchivoImg = Path.Combine(root + "temp\\", fileName + ".xls");
                // FileMode.Create replaces an existing file but does not create folders. The temp
                // folder must already exist, or the catch below shows the error.
                using (FileStream fs = new FileStream(pathArchivoImg, FileMode.Create))
                {
                    fs.Write(bytes, 0, bytes.Length);
                    fs.Close();
                }

                // The subject uses the hh format, a 12-hour clock with no AM/PM marker, so 3 PM
                // appears as 03.
                if (General.EnviarCorreoInformes("CUENTAS POR COBRAR " + System.DateTime.Now.ToString("yyyy-MM-dd hh:mm"),
                        "CARTERA CLIENTES",
                        root + "temp\\\\" + fileName + ".xls"))
                    MessageBox.Show("El correo se ha enviado correctamente!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                else MessageBox.Show("El correo no se envió correctamente, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            catch (Exception ex)
            {
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
            #endregion
        }

        /// <summary>
        /// Runs a chart query separate from the report. It selects open balances ordered by NIT,
        /// filtered by the typed NIT when one is given. The rows go to a drarolorGraficar window
        /// that is shown without blocking this form.
        /// </summary>
        private void btnGrafica_Click(object sender, EventArgs e)
        {
            #region Grafica
            SqlConnection sqlconexion = new SqlConnection();
            SqlDataAdapter sqldataAdapter = new SqlDataAdapter();
            DataTable dtdatos = new DataTable();
            try
            {
                ConfigurarConexion(sqlconexion);
                sqlconexion.Open();
                sqldataAdapter.SelectCommand = new SqlCommand();
                sqldataAdapter.SelectCommand.Connection = sqlconexion;

                if (txtNit.Text != "")
                {
                    // Here Dias_Vencida is the raw DATEDIFF with no floor at zero, so an invoice
                    // due in five days gives -5. This query applies no NC exclusion. It compares
                    // NITs directly instead of through UPPER, with an explicit collation on the
                    // client join.
                    sqldataAdapter.SelectCommand.CommandText = string.Format(@"SELECT 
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
                    // The parameter value is always the non-empty box text in this branch, so the
                    // ISNULL fallback in the WHERE clause does not change the result.
                    sqldataAdapter.SelectCommand.Parameters.AddWithValue("nit", txtNit.Text);
                    sqldataAdapter.Fill(dtdatos);
                    sqldataAdapter.SelectCommand.Parameters.Clear();
                }
                else
                {
                    // Same columns as the filtered branch, with no NIT condition and no explicit
                    // collation on the join.
                    sqldataAdapter.SelectCommand.CommandText = string.Format(@"SELECT 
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
                    sqldataAdapter.Fill(dtdatos);
                    sqldataAdapter.SelectCommand.Parameters.Clear();
                }

                drarolorGraficar frm = new drarolorGraficar("CUENTAS POR COBRAR", dtdatos);
                frm.BringToFront();
                frm.StartPosition = FormStartPosition.CenterScreen;
                // Show returns at once, so the finally block below runs while the chart window is
                // still open.
                frm.Show();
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
                sqldataAdapter.Dispose();
                sqlconexion.Close();
                sqlconexion.Dispose();
                dtdatos.Dispose();
            }
            #endregion
        }

        private void btnCancelar_Click(object sender, EventArgs e)
        {
            #region Cancelar
            // Closing the form also disposes it through the designer's Dispose override.
            this.Close();
            #endregion
        }
        #endregion
    }
}
#endregion
