/*
 * Extends the main ribbon form with startup SQL maintenance, a user-started database backup,
 * shutdown cleanup, a timed retransmission of pending electronic invoices and a viewer for the
 * terms and conditions. Retransmission runs from a Windows Forms timer created in
 * InicializarTransmisionAutomatica to TimerTransmisionAutomatica_Tick, which blocks overlapping
 * runs with transmisionEnProceso. The tick then calls ProcesarFacturasPendientesAsync, which loads
 * candidates with ObtenerFacturasPendientesAsync and passes each number to
 * TransmitirFacturaAutomaticaAsync. Form closing stops that timer through
 * LimpiarRecursosTransmision. The backup path confirms with the user, builds a file name with
 * GetNombreComercialParaBackup and LimpiarNombreArchivo, and hands the chosen path to a progress
 * form whose Resultado text it reports.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Configuration;
using System.Data.SqlClient;
using System.IO;
using SELRAZO.ReglasNegocio;
using SELRAZO.Formularios;
using SELRAZO.AccesoDatos;



namespace SELRAZO
{
    public partial class drarolorPrincipal : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        #region Variables de instancia para Validación VPS

        /// <summary>
        /// Read here only in FormClosing, where the null-conditional Dispose allows it to be
        /// unassigned when the form closes.
        /// </summary>
        private ReglasNegocio.clsValidacionEmpresaVPS validadorVPS;

        #endregion

        #region Variables para Transmisión Automática

        /// <summary>
        /// Resolves to the Windows Forms timer, because System.Windows.Forms is the only imported
        /// namespace with a Timer. Its Tick runs on the UI thread, so the handler and the
        /// transmisionEnProceso flag are always touched from that one thread. It is null before
        /// InicializarTransmisionAutomatica runs and again after LimpiarRecursosTransmision.
        /// </summary>
        private Timer timerTransmisionAutomatica;
        /// <summary>
        /// Dereferenced without a null check in the terms hyperlink handler, so it must be assigned
        /// before that link can be clicked; otherwise the handler's catch shows its generic error
        /// box.
        /// </summary>
        private SELRAZO.ReglasNegocio.clsTerminosYCondicionesSelrazo gestorTerminos;
        /// <summary>
        /// True from the start of a tick's processing until its finally block, including the time
        /// spent awaiting, so a tick that arrives during a long run returns at once instead of
        /// starting a second pass.
        /// </summary>
        private bool transmisionEnProceso = false;




        #endregion

        #region QUERYS SQL

        /// <summary>
        /// Runs two maintenance statements in sequence through General.EjecutarQuery. If the first
        /// one throws, the second is skipped and the error form is shown instead.
        /// </summary>
        public void EjecutarQuery()
        {
            try
            {

                string qry = "";

                // ================================================================
                // Elimina facturasreimpresion de hace más de un mes
                // ================================================================
                qry = "DELETE FROM facturasreimpresion WHERE CAST(fecha AS DATE) <= '{0}';";

                // The cut-off is one calendar month back, not a fixed 30 days. AddMonths clamps to
                // the end of a shorter month, so the 31st of a month that follows a 30-day month
                // maps to the 30th. The CAST to DATE in the SQL compares whole days, so rows from
                // the cut-off day itself are deleted too.
                DateTime fechaactual = DateTime.Now;
                fechaactual = fechaactual.AddMonths(-1);
                // The yyyy-MM-dd text replaces the {0} placeholder, so the date reaches SQL Server
                // as a literal string that the server converts for the comparison.
                qry = String.Format(qry, fechaactual.ToString("yyyy-MM-dd"));
                General.EjecutarQuery(qry);
                // ================================================================

                // ================================================================
                // Organizar tabla Proveedores, con el sistema anterior se debe insertar este registro
                // ================================================================
                qry = @"IF NOT EXISTS (SELECT Nit FROM Proveedores WHERE Nit = '11111111')
                    BEGIN
                        INSERT INTO Proveedores (
                            Nit, RazonSocial, Contacto1, Direccion, Telefono1, IdCiudad, Autoretenedor, 
                            Actividad, Nombre1, Nombre2, Apellido1, Apellido2, IdBanco, Numero, Cuenta, 
                            Telefono2, Telefono3, Fax, Celular, Email, Contacto2, Contacto3, Estado, 
                            DiasCredito, IdDepartamento, IdTipoTercero, CxP, DV, retefuente, clasificacion, 
                            tipo, aplicareteica, fechacreacion
                        )
                        VALUES (
                            '11111111', 'VARIOS', '', '', '', '001', '0', 
                            '', '', '', '', '', '', '', '', 
                            '', '', '', '', '', '', '', 1, 
                            0, '05', '13', '', '6', 0, '', 
                            'RS', 0, GETDATE()
                        );
                    END";
                // The IF NOT EXISTS guard makes this statement idempotent: the supplier row is
                // inserted on the first run only, and later calls find it and do nothing.
                General.EjecutarQuery(qry);
                // ================================================================
            }
            catch (Exception ex)
            {
                // The error form is modal: ShowDialog blocks until the user closes it, and the
                // form is disposed right after it returns.
                Formularios.frmErrores frm = new Formularios.frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog();
                frm.Dispose();
            }

        }

        /// <summary>
        /// Sends one batch that creates the three auxiliary tables and then their foreign keys.
        /// There is no existence check, so on a database that already has these tables the CREATE
        /// fails, the exception lands in the empty catch, and the method returns without any
        /// message.
        /// </summary>
        public void EjecutarQueryTabla()
        {
            try
            {
                // The SQL text contains no braces, so String.Format with no arguments returns it
                // unchanged.
                string qry = "";

                // ================================================================
                // Creación de nuevas tablas auxiliares para factura restaurante
                // ================================================================
                qry = String.Format(@"-- Tabla Facturas1_Aux
                                            CREATE TABLE [Facturas1_Aux] (
                                                [Numero] VARCHAR(15) NOT NULL DEFAULT '1',
                                                [Mes] VARCHAR(6) NOT NULL,
                                                [Anulado] BIT NOT NULL DEFAULT 0,
                                                [IdBodega] VARCHAR(20) NOT NULL,
                                                [Nit] VARCHAR(50) NOT NULL,
                                                [Vendedor] VARCHAR(15) NOT NULL,
                                                [Descuento] FLOAT DEFAULT 0,
                                                [FechaCreacion] DATETIME NOT NULL,
                                                [Observaciones] TEXT,
                                                [IdUsuario] VARCHAR(15) NOT NULL,
                                                [FechaVencimiento] DATETIME NOT NULL,
                                                [Fecha] DATETIME NOT NULL,
                                                [IdCaja] VARCHAR(20) NULL,
                                                [Transmitido] BIT DEFAULT 0,
                                                [placa] VARCHAR(50) NULL,
                                                [kilometraje] FLOAT DEFAULT 0,
                                                [espera] BIT NOT NULL,
                                                [ordenservicio] VARCHAR(15) NULL,
                                                [IdCentroCosto] VARCHAR(10) NULL,
                                                [Cortesia] FLOAT NOT NULL DEFAULT 0,
                                                [Cotizacion] VARCHAR(15) NULL,
                                                [IdConsecutivo] INT NOT NULL DEFAULT 1,
                                                [Flete] FLOAT NULL,
                                                [IdLinea] VARCHAR(10) NULL,
                                                [idsede] VARCHAR(15) NULL,
                                                [IdContrato] VARCHAR(10) NULL,
                                                [propina] FLOAT NULL,
                                                [idimpuesto] VARCHAR(10) NULL,
                                                [porcretefuente] DECIMAL(5, 2) NULL,
                                                [retefuente] DECIMAL(14, 0) NULL,
                                                [numerocajaapertura] VARCHAR(10) NULL,
                                                [totalitems] DECIMAL(10, 2) NULL,
                                                [subtotal] DECIMAL(14, 2) NULL,
                                                [valordescuento] DECIMAL(14, 2) NULL,
                                                [valoriva] DECIMAL(14, 2) NULL,
                                                [valorimpoconsumo] DECIMAL(14, 2) NULL,
                                                [total] DECIMAL(14, 2) NULL,
                                                [totalanticipo] DECIMAL(14, 2) NULL,
                                                [tipoempresa] VARCHAR(2) NULL,
                                                [tipocliente] VARCHAR(2) NULL,
                                                [calculareteiva] BIT NULL,
                                                [reteiva] DECIMAL(14, 2) NULL,
                                                [reteica] DECIMAL(14, 2) NULL,
                                                [calculareteica] BIT NULL,
                                                [numerofe] VARCHAR(50) NULL,
                                                [xmloriginal] TEXT,
                                                [xmlfirmado] TEXT,
                                                [cufe] VARCHAR(200) NULL,
                                                [transmitidodian] BIT NULL,
                                                [numeroticket] VARCHAR(15) NULL,
                                                [cantidadclientes] INT NULL,
                                                [valorpropina] DECIMAL(14, 2) NULL,
                                                [recogerdinero] TEXT,
                                                [prefijo] TEXT,
                                                [desde] TEXT,
                                                [hasta] TEXT,
                                                [resolucion] TEXT,
                                                [fecharesolucion] TEXT,
                                                [fechafinresolucion] TEXT,
                                                [contingencia] BIT,
                                                [tipopedido] TEXT,
                                                [vale] TEXT,
                                                [fechadespacho] DATETIME,
                                                [totalipc] DECIMAL(14, 2) DEFAULT 0,
                                                [total_ibua] DECIMAL(14, 2) DEFAULT 0,
                                                [total_icui] DECIMAL(14, 2) DEFAULT 0,
                                                [idestudiante] TEXT,
                                                [transmitidocontabilidad] BIT,
                                                PRIMARY KEY ([Numero])
                                            );

                                            -- Tabla Facturas2_Aux
                                            CREATE TABLE [Facturas2_Aux] (
                                                [ID] VARCHAR(30) NOT NULL,
                                                [Numero] VARCHAR(15) NOT NULL,
                                                [IdReferencia] VARCHAR(50) NOT NULL,
                                                [Descripcion] VARCHAR(500) NOT NULL,
                                                [Cantidad] FLOAT NOT NULL DEFAULT 0,
                                                [Valor] FLOAT NOT NULL DEFAULT 0,
                                                [Descuento] FLOAT NOT NULL DEFAULT 0,
                                                [IVA] FLOAT NOT NULL DEFAULT 0,
                                                [Anulado] BIT NOT NULL DEFAULT 0,
                                                [remision] VARCHAR(15) NULL,
                                                [pedido] VARCHAR(15) NULL,
                                                [idfuente] VARCHAR(30) NULL,
                                                [numordenservicio] VARCHAR(15) NULL,
                                                [oculto] BIT NULL,
                                                [impoconsumo] DECIMAL(2, 0) NULL,
                                                [imprimir] BIT NULL,
                                                [estado] VARCHAR(1) NULL,
                                                [faltaseriales] BIT NULL,
                                                [tipo] BIT NULL,
                                                [idregistro] VARCHAR(30) NULL,
                                                [fechaenviocomanda] DATETIME NULL,
                                                [comandaenviada] BIT NULL,
                                                [descripunidad] TEXT,
                                                [idvendedor] TEXT,
                                                [costo] DECIMAL(14, 2) DEFAULT 0,
                                                [idbodega] TEXT,
                                                [lote] TEXT,
                                                [ipc] DECIMAL(14, 2) DEFAULT 0,
                                                [imp_ibua] DECIMAL(14, 2) DEFAULT 0,
                                                [imp_icui] DECIMAL(14, 2) DEFAULT 0,
                                                PRIMARY KEY ([ID])
                                            );

                                            -- Tabla FormasPago_Aux
                                            CREATE TABLE [FormasPago_Aux] (
                                                [ID] VARCHAR(30) NOT NULL,
                                                [Numero] VARCHAR(15) NOT NULL,
                                                [Tipo] VARCHAR(2) NOT NULL,
                                                [Mes] VARCHAR(6) NOT NULL,
                                                [Fecha] DATETIME NOT NULL,
                                                [MedioPago] VARCHAR(5) NOT NULL,
                                                [Cheque] VARCHAR(25) NOT NULL,
                                                [Entidad] VARCHAR(50) NOT NULL,
                                                [FechaCobro] DATETIME NOT NULL,
                                                [Valor] FLOAT NOT NULL DEFAULT 0,
                                                [Devuelta] FLOAT NOT NULL DEFAULT 0,
                                                [Anulado] BIT NOT NULL DEFAULT 0,
                                                [IdBodega] VARCHAR(20) NULL,
                                                [IdCaja] VARCHAR(20) NULL,
                                                [IdUsuario] VARCHAR(15) NULL,
                                                [numerocajaapertura] VARCHAR(10) NULL,
                                                [voucher] TEXT,
                                                PRIMARY KEY ([ID])
                                            );

                                            -- Restricciones de clave foránea
                                            ALTER TABLE [Facturas1_Aux] ADD CONSTRAINT [FK_Facturas1_Aux_Clientes] FOREIGN KEY ([Nit]) REFERENCES [Clientes]([IdCliente]);
                                            ALTER TABLE [Facturas1_Aux] ADD CONSTRAINT [FK_Facturas1_Aux_Vendedores] FOREIGN KEY ([Vendedor]) REFERENCES [Vendedores]([IdVendedor]);
                                            ALTER TABLE [Facturas1_Aux] ADD CONSTRAINT [FK_Facturas1_Aux_Usuarios] FOREIGN KEY ([IdUsuario]) REFERENCES [Usuarios]([IdUsuario]);
                                            ALTER TABLE [Facturas1_Aux] ADD CONSTRAINT [FK_Facturas1_Aux_Bodegas] FOREIGN KEY ([IdBodega]) REFERENCES [Bodegas]([IdBodega]);

                                            ALTER TABLE [Facturas2_Aux] ADD CONSTRAINT [FK_Facturas1_Aux_Facturas2_Aux] FOREIGN KEY ([Numero]) REFERENCES [Facturas1_Aux]([Numero]);

                                            ALTER TABLE [FormasPago_Aux] ADD CONSTRAINT [FK_FormasPago_Aux_MediosPago] FOREIGN KEY ([MedioPago]) REFERENCES [MediosPago]([Codigo]);");
                // Order inside the batch matters: Facturas1_Aux must exist before Facturas2_Aux
                // can reference its Numero key. All foreign keys also require Clientes,
                // Vendedores, Usuarios, Bodegas and MediosPago with the referenced key columns.
                General.EjecutarQuery(qry);
                // ================================================================
            }
            catch (Exception)
            {
            }
        }

        #endregion

        #region Backup de Base de Datos

        /// <summary>
        /// Backup flow: confirm with the user, choose the destination file, then let the modal
        /// progress form do its work and report its result. Every exception raised in these steps
        /// is caught by the outer catch, which shows it and writes it to the log.
        /// </summary>
        private void nvbBackup_ElementClick(object sender, DevExpress.XtraBars.Navigation.NavElementEventArgs e)
        {
            try
            {
                // Mostrar mensaje de confirmación usando el formulario de confirmación
                Formularios.drarolorMensajeConfirmar confirmarForm = new Formularios.drarolorMensajeConfirmar(
                    "¿Está seguro de realizar un backup de la base de datos?\n\nEste proceso puede tomar varios minutos dependiendo del tamaño de la base de datos.");

                // ShowDialog blocks here, so Respuesta is read only after the user has answered.
                confirmarForm.StartPosition = FormStartPosition.CenterScreen;
                confirmarForm.BringToFront();
                confirmarForm.ShowDialog();


                // Only the exact text "NO" cancels; any other Respuesta value lets the backup
                // continue.
                if (confirmarForm.Respuesta == "NO")
                {
                    confirmarForm.Close();
                    return;
                }



                // Close runs on both paths so the confirmation form is released before the file
                // dialog opens.
                confirmarForm.Close();


                // Obtener información del nombre comercial y configurar el dialog de guardado
                string nombreBackup = GetNombreComercialParaBackup();



                // Configurar el dialog de guardar
                SaveFileDialog saveDialog = new SaveFileDialog();
                // The suggested name combines the cleaned comercial name, the literal "_Backup_"
                // and a timestamp: eight date digits, an underscore, and six digits of 24-hour
                // time. A run at 14:05:09 ends in _140509.bak, so two backups taken in different
                // seconds never share a default name.
                saveDialog.Title = "Seleccionar ubicación para el backup";
                saveDialog.Filter = "Archivos de Backup (*.bak)|*.bak";
                saveDialog.FileName = $"{nombreBackup}_Backup_{DateTime.Now:yyyyMMdd_HHmmss}.bak";

                string rutaCompleta = null;

                // Mostrar dialog de guardar
                if (saveDialog.ShowDialog() == DialogResult.OK)
                {
                    // Only an OK result copies the chosen path; it is then passed to the progress
                    // form's constructor.
                    rutaCompleta = saveDialog.FileName;
                }

                // Mostrar formulario de progreso y ejecutar backup
                using (Formularios.drarolorBackupProgress progressForm = new Formularios.drarolorBackupProgress(rutaCompleta))
                {
                    // ShowDialog(this) makes the main form the owner and blocks until the progress
                    // form closes, so Resultado is already set when it is read below.
                    progressForm.ShowDialog(this);

                    // Mostrar resultado
                    if (progressForm.Resultado.StartsWith("✅"))
                    {
                        MessageBox.Show(progressForm.Resultado, "Backup Exitoso",
                                      MessageBoxButtons.OK, MessageBoxIcon.Information);

                        // Success and failure are both written to the log with the full result
                        // text, so the log keeps a record of every attempt.
                        LogToFile($"Backup realizado exitosamente: {progressForm.Resultado}");
                    }
                    else
                    {
                        MessageBox.Show(progressForm.Resultado, "Error en Backup",
                                      MessageBoxButtons.OK, MessageBoxIcon.Error);

                        LogToFile($"Error en backup: {progressForm.Resultado}");
                    }
                }
            }
            catch (Exception ex)
            {
                // Catches failures from any step above, including the dialogs themselves, and both
                // shows the message and logs it.
                string mensaje = $"Error inesperado al realizar backup: {ex.Message}";
                MessageBox.Show(mensaje, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                LogToFile(mensaje);
            }
        }

        /// <summary>
        /// Returns "Backup" as the fallback name in four cases: no "globalConexion" connection
        /// string, no usable row, a name that cleans down to nothing, or any exception. It opens
        /// its own SqlConnection from that configured string rather than using the shared
        /// data-access helpers.
        /// </summary>
        private string GetNombreComercialParaBackup()
        {
            try
            {
                // Obtener connection string
                string connectionString = System.Configuration.ConfigurationManager.ConnectionStrings["globalConexion"]?.ConnectionString;

                if (string.IsNullOrEmpty(connectionString))
                {
                    return "Backup";
                }

                using (var connection = new System.Data.SqlClient.SqlConnection(connectionString))
                {
                    connection.Open();

                    // Consultar el nombre comercial de la tabla InformacionEmpresa
                    string query = "SELECT TOP 1 NombreComercial FROM InformacionEmpresa WHERE NombreComercial IS NOT NULL AND NombreComercial != ''";

                    // TOP 1 with no ORDER BY means that when several rows have a non-empty
                    // NombreComercial, any one of them may be returned.
                    using (var cmd = new System.Data.SqlClient.SqlCommand(query, connection))
                    {
                        // ExecuteScalar returns the first column of the first row, or null when
                        // the query returns no rows; the check below also rejects a DBNull value.
                        var resultado = cmd.ExecuteScalar();

                        if (resultado != null && resultado != DBNull.Value)
                        {
                            // The value is trimmed before cleaning, so leading and trailing spaces
                            // never become underscores.
                            string nombreComercial = resultado.ToString().Trim();

                            // Limpiar el nombre para usar en nombre de archivo
                            string nombreLimpio = LimpiarNombreArchivo(nombreComercial);

                            // A name made only of characters that cleaning removes comes back
                            // empty and falls back to "Backup".
                            return string.IsNullOrEmpty(nombreLimpio) ? "Backup" : nombreLimpio;
                        }
                    }
                }

                return "Backup";
            }
            catch (Exception ex)
            {
                // Errors are logged but never shown, so a database problem here still lets the
                // backup continue under the default name.
                LogToFile($"Error al obtener nombre comercial para backup: {ex.Message}");
                return "Backup";
            }
        }

        /// <summary>
        /// Turns free text into a file-name fragment. Example input "Café  &amp; Bar/Norte": '/' is
        /// invalid and becomes '_', giving "Café  &amp; Bar_Norte"; the double space collapses to
        /// one; spaces become underscores, giving "Café_&amp;_Bar_Norte". An empty or null input
        /// returns an empty string.
        /// </summary>
        private string LimpiarNombreArchivo(string nombre)
        {
            if (string.IsNullOrEmpty(nombre))
                return "";

            // Caracteres no válidos para nombres de archivo en Windows
            char[] caracteresInvalidos = Path.GetInvalidFileNameChars();
            string nombreLimpio = nombre;

            // Remover caracteres inválidos
            foreach (char c in caracteresInvalidos)
            {
                // Invalid characters are replaced rather than removed, so word boundaries around
                // them survive as underscores.
                nombreLimpio = nombreLimpio.Replace(c, '_');
            }

            // Remover espacios múltiples y reemplazar por guiones bajos
            while (nombreLimpio.Contains("  "))
            {
                // The loop repeats until no pair of spaces remains, because one Replace pass on
                // three spaces still leaves two.
                nombreLimpio = nombreLimpio.Replace("  ", " ");
            }

            // Reemplazar espacios por guiones bajos
            nombreLimpio = nombreLimpio.Replace(" ", "_");

            // Limitar la longitud del nombre
            if (nombreLimpio.Length > 50)
            {
                // The cut to 50 characters happens before underscores are trimmed, so the final
                // result can be shorter than 50.
                nombreLimpio = nombreLimpio.Substring(0, 50);
            }

            // Remover guiones bajos al inicio y final
            nombreLimpio = nombreLimpio.Trim('_');

            // Trimming only underscores means a name such as "_ACME_" becomes "ACME". A name made
            // only of spaces and invalid characters ends up empty.
            return nombreLimpio;
        }




        #endregion

        /// <summary>
        /// Each click creates a new, non-modal instance of the menu form, so repeated clicks open
        /// separate windows.
        /// </summary>
        private void tnvcRappi_ElementClick(object sender, DevExpress.XtraBars.Navigation.NavElementEventArgs e)
        {
            drarolorMenuRappi frmRappi = new drarolorMenuRappi();
            frmRappi.BringToFront();
            frmRappi.StartPosition = FormStartPosition.CenterScreen;
            frmRappi.Show();
        }


        /// <summary>
        /// Shutdown runs in a fixed order: mark the user inactive, dispose the validator, release
        /// the user's tables, stop the transmission timer. Closing this form then calls
        /// Application.Exit unless Exit itself started the close, which avoids calling Exit a
        /// second time.
        /// </summary>
        private void drarolorPrincipal_FormClosing(object sender, FormClosingEventArgs e)
        {
            // ================================================================
            // PROGRAMA DESCONECCTADO
            // ================================================================
            clsUsuario.MarcarUsuarioInactivo(drarolorLogin.IdUsuario);
            // ================================================================

            // ================================================================
            // LIBERACIÓN DEL VALIDADOR VPS
            // ================================================================
            try
            {
                // Kept in its own try so that a failure while disposing the validator is logged
                // and the remaining cleanup steps still run.
                validadorVPS?.Dispose();
            }
            catch (Exception ex)
            {
                // Logged only, because the form is closing and there is no point in showing the
                // user a message.
                LogToFile($"Error al liberar validador VPS: {ex.Message}");
            }
            // ================================================================

            // ================================================================
            // LIBERACIÓN DE MESAS
            // ================================================================
            SELRAZO.ReglasNegocio.clsVehiculos.LiberarMesasUsuario();
            // ================================================================

            // ================================================================
            // LIMPIEZA DE RECURSOS DE TRANSMISIÓN
            // ================================================================
            LimpiarRecursosTransmision();
            // ================================================================

            // Cierre completo de la aplicación
            if (e.CloseReason != CloseReason.ApplicationExitCall) Application.Exit();
        }

        #region Transmisión Automática de Facturas

        /// <summary>
        /// Starts the two-hour timer. A Windows Forms timer raises its first Tick only after a full
        /// interval has passed, so the first automatic pass happens two hours after this call, not
        /// immediately.
        /// </summary>
        private void InicializarTransmisionAutomatica()
        {
            try
            {
                // Configurar y iniciar el timer para transmisión cada 2 horas
                timerTransmisionAutomatica = new Timer();
                timerTransmisionAutomatica.Interval = 7200000; // 2 horas en milisegundos (2 * 60 * 60 * 1000)
                timerTransmisionAutomatica.Tick += TimerTransmisionAutomatica_Tick;
                timerTransmisionAutomatica.Enabled = true;
                timerTransmisionAutomatica.Start();

                // Errors while creating the timer are only logged, so the application keeps
                // running without automatic transmission.
                LogToFile("Timer de transmisión automática iniciado - Intervalo: 2 horas");
            }
            catch (Exception ex)
            {
                LogToFile($"Error al inicializar timer de transmisión automática: {ex.Message}");
            }
        }

        /// <summary>
        /// This async void event handler catches every exception itself, so none can escape to the
        /// message loop. The await resumes on the UI thread, where the flag was set, and the
        /// finally block clears it even after a failure so that later ticks can run again.
        /// </summary>
        private async void TimerTransmisionAutomatica_Tick(object sender, EventArgs e)
        {
            // Evitar múltiples ejecuciones simultáneas
            if (transmisionEnProceso)
            {
                LogToFile("Transmisión automática ya en proceso, omitiendo ejecución");
                return;
            }

            transmisionEnProceso = true;
            LogToFile("Iniciando proceso de transmisión automática de facturas pendientes");

            try
            {
                await ProcesarFacturasPendientesAsync();
            }
            catch (Exception ex)
            {
                LogToFile($"Error en transmisión automática: {ex.Message}");
            }
            finally
            {
                transmisionEnProceso = false;
                LogToFile("Proceso de transmisión automática finalizado");
            }
        }

        /// <summary>
        /// Sends pending invoices one at a time, oldest first. A failure on one invoice is counted
        /// and logged, and the loop moves on to the next. Example: three rows with the second one
        /// failing gives Exitosas 2 and Fallidas 1. A failure while loading the list is logged and
        /// rethrown to the tick handler.
        /// </summary>
        private async Task ProcesarFacturasPendientesAsync()
        {
            try
            {
                // Obtener facturas pendientes de la tabla fe_documentos con todos los datos necesarios
                var facturasPendientes = await ObtenerFacturasPendientesAsync();

                // An empty result ends the pass with a single log line and no summary line.
                if (facturasPendientes.Rows.Count == 0)
                {
                    LogToFile("No se encontraron facturas pendientes para transmitir");
                    return;
                }

                LogToFile($"Se encontraron {facturasPendientes.Rows.Count} facturas pendientes para transmitir");

                int exitosas = 0;
                int fallidas = 0;

                foreach (DataRow row in facturasPendientes.Rows)
                {
                    try
                    {
                        // Obtener datos adicionales para el log
                        string numeroFactura = row["Numero"].ToString();
                        // ToString on a DBNull column gives an empty string, so missing values
                        // appear as blanks in the log line instead of throwing.
                        string fechaCreacion = row["fechacreacion"].ToString();
                        string nit = row["nit"].ToString();
                        string nombres = row["nombres"].ToString();

                        LogToFile($"Procesando factura: {numeroFactura} - Cliente: {nombres} ({nit}) - Fecha: {fechaCreacion}");

                        // Ejecutar transmisión automática usando DIANService
                        await TransmitirFacturaAutomaticaAsync(numeroFactura);

                        exitosas++;
                        LogToFile($"✅ Factura {numeroFactura} transmitida exitosamente");

                        // Pausa pequeña entre facturas para no sobrecargar la API de DIAN
                        await Task.Delay(2000);
                    }
                    catch (Exception ex)
                    {
                        fallidas++;
                        string numeroFactura = row["Numero"]?.ToString() ?? "Desconocida";
                        LogToFile($"❌ Error transmitiendo factura {numeroFactura}: {ex.Message}");
                    }
                }

                LogToFile($"Resumen transmisión automática - Exitosas: {exitosas}, Fallidas: {fallidas}");
            }
            catch (Exception ex)
            {
                LogToFile($"Error general en ProcesarFacturasPendientesAsync: {ex.Message}");
                // Rethrowing lets the tick handler log the failure as well, so a loading error
                // appears at each level in the log.
                throw;
            }
        }

        /// <summary>
        /// Builds the candidate list from fe_documentos: type 'F', not yet transmitted, created
        /// between five days ago and the end of today. The method contains no await, so the query
        /// runs synchronously before the task is returned.
        /// </summary>
        private async Task<DataTable> ObtenerFacturasPendientesAsync()
        {
            try
            {
                // Calcular fechas para buscar facturas de los últimos 5 días
                DateTime fechaLimite = DateTime.Now.AddDays(-5);
                // Example: a call at 10:30 gives a lower bound of 10:30 five days earlier, since
                // AddDays keeps the time of day, and an upper bound of 23:59:59 today.
                DateTime fechaHasta = DateTime.Now.Date.AddDays(1).AddSeconds(-1); // Final del día actual

                // Obtener el ID del consecutivo que debe excluirse de la transmisión automática
                string idConsecutivoExcluir = clsConfiguracion.SeleccionarValor("idconsecutivo");

                // Consulta mejorada usando la tabla fe_documentos con JOIN a Clientes para obtener el email correcto
                string query;
                // Both variants LEFT JOIN Clientes, so documents without a matching client are
                // still returned, with Email coalesced to ''. The second variant keeps rows that
                // have no Facturas1 match or that have a NULL IdConsecutivo, because a plain <>
                // comparison against NULL would drop them. Only invoices on the configured
                // consecutivo are excluded.
                if (string.IsNullOrEmpty(idConsecutivoExcluir))
                {
                    // Si no hay consecutivo configurado, usar la consulta original
                    query = @"
                SELECT 
                    fd.documento as Numero, 
                    fd.nit, 
                    fd.nombres, 
                    COALESCE(c.Email, '') AS Email,  
                    fd.emaildestino AS EmailDestino, 
                    fd.fechacreacion, 
                    fd.transmitido, 
                    fd.fechatransmitido, 
                    fd.valor
                FROM fe_documentos fd
                LEFT JOIN Clientes c ON fd.nit = c.IdCliente
                WHERE fd.fechacreacion BETWEEN @fechaLimite AND @fechaHasta
                AND fd.tipo = 'F'
                AND (fd.transmitido = 0 OR fd.transmitido IS NULL)
                ORDER BY fd.fechacreacion ASC";
                }
                else
                {
                    // Si hay consecutivo configurado, agregar JOIN a Facturas1 y filtro
                    query = @"
                SELECT 
                    fd.documento as Numero, 
                    fd.nit, 
                    fd.nombres, 
                    COALESCE(c.Email, '') AS Email,  
                    fd.emaildestino AS EmailDestino, 
                    fd.fechacreacion, 
                    fd.transmitido, 
                    fd.fechatransmitido, 
                    fd.valor
                FROM fe_documentos fd
                LEFT JOIN Clientes c ON fd.nit = c.IdCliente
                LEFT JOIN Facturas1 f1 ON fd.documento = f1.Numero
                WHERE fd.fechacreacion BETWEEN @fechaLimite AND @fechaHasta
                AND fd.tipo = 'F'
                AND (fd.transmitido = 0 OR fd.transmitido IS NULL)
                AND (f1.IdConsecutivo IS NULL OR f1.IdConsecutivo <> @idConsecutivoExcluir)
                ORDER BY fd.fechacreacion ASC";
                }

                // The data-access object is disposed when the query returns or throws.
                using (var accesoDatos = new AccesoDatos.clsAccesoDatos())
                {
                    // The dates are sent as text in 24-hour format, so SQL Server converts them
                    // for the BETWEEN comparison.
                    List<SqlParameter> parametros = new List<SqlParameter>
                    {
                        new SqlParameter("@fechaLimite", fechaLimite.ToString("yyyy-MM-dd HH:mm:ss")),
                        new SqlParameter("@fechaHasta", fechaHasta.ToString("yyyy-MM-dd HH:mm:ss"))
                    };
                    // The parameter is added only in the case that selected the query referencing
                    // @idConsecutivoExcluir, keeping the parameter list in step with the SQL text.
                    if (!string.IsNullOrEmpty(idConsecutivoExcluir))
                    {
                        parametros.Add(new SqlParameter("@idConsecutivoExcluir", idConsecutivoExcluir));
                    }
                    DataTable resultado = accesoDatos.EjecutarQry(query, parametros.ToArray());

                    return resultado;
                }
            }
            catch (Exception ex)
            {
                LogToFile($"Error en ObtenerFacturasPendientesAsync: {ex.Message}");
                // Rethrown after logging, so ProcesarFacturasPendientesAsync and the tick handler
                // each log the same failure again.
                throw;
            }
        }

        /// <summary>
        /// Transmits one invoice by number. It resolves the technical key, builds a DIANService for
        /// it, and awaits TransmitirFactura. Only the replies "OK" and "CONTINGENCIA" count as
        /// success; any other reply, or any exception, is logged here and rethrown, and the caller
        /// counts it as a failure.
        /// </summary>
        private async Task TransmitirFacturaAutomaticaAsync(string numeroFactura)
        {
            try
            {
                // Obtener la clave técnica específica del consecutivo de la factura
                string claveTecnica = "";
                using (var accesoDatos = new AccesoDatos.clsAccesoDatos())
                {
                    string query = @"
                SELECT c.clavetecnica 
                FROM Consecutivos c 
                INNER JOIN Facturas1 f ON f.IdConsecutivo = c.IdConsecutivo 
                WHERE f.Numero = @documento";

                    SqlParameter[] parametros = new SqlParameter[]
                    {
                new SqlParameter("@documento", numeroFactura)
                    };

                    DataTable dt = accesoDatos.EjecutarQry(query, parametros);
                    // The technical key comes from the consecutivo joined through Facturas1. No
                    // matching row, or a NULL value, leaves it empty and triggers the app.config
                    // fallback below.
                    if (dt.Rows.Count > 0 && dt.Rows[0]["clavetecnica"] != DBNull.Value)
                    {
                        claveTecnica = dt.Rows[0]["clavetecnica"].ToString();
                    }
                }

                // Si no se encuentra en la BD, usar la del app.config como respaldo
                if (string.IsNullOrEmpty(claveTecnica))
                {
                    // A missing or empty clave_tecnica_dian setting, together with no database
                    // value, makes this invoice fail with an exception.
                    claveTecnica = ConfigurationManager.AppSettings["clave_tecnica_dian"];
                    if (string.IsNullOrEmpty(claveTecnica))
                    {
                        throw new Exception("No se ha configurado la clave técnica DIAN");
                    }
                }

                // Crear instancia del DIANService con la clave técnica
                DIANCore.DIANService dianService = new DIANCore.DIANService(claveTecnica);

                // Configurar ruta para PDFs
                string rutaPDFs = Path.Combine(Application.StartupPath, "PDFs");
                // The PDF folder is set before transmitting, under the application's start-up
                // directory.
                dianService.ConfigurarRutaPDF(rutaPDFs);

                // Llamar al método de transmisión
                string respuesta = await dianService.TransmitirFactura(numeroFactura);

                // The check is an exact, case-sensitive string comparison; the reply text is
                // carried into the exception message.
                if (respuesta != "OK" && respuesta != "CONTINGENCIA")
                {
                    throw new Exception($"Error en la transmisión: {respuesta}");
                }

                // Actualizar configuración de ruta para generación de PDFs después de transmisión exitosa
                try
                {
                    // The ?? fallback applies only when the RutaPDFs key is absent. A key that is
                    // present but empty passes its empty value through.
                    rutaPDFs = ConfigurationManager.AppSettings["RutaPDFs"] ??
                              Path.Combine(Application.StartupPath, "PDFs");
                    dianService.ConfigurarRutaPDF(rutaPDFs);
                }
                catch (Exception pdfEx)
                {
                    // Failures in this step are only logged as a warning and not rethrown, so the
                    // invoice still counts as transmitted.
                    LogToFile($"Warning - Error generando PDF para factura {numeroFactura}: {pdfEx.Message}");
                }
            }
            catch (Exception ex)
            {
                LogToFile($"Error en TransmitirFacturaAutomaticaAsync para factura {numeroFactura}: {ex.Message}");
                // Rethrowing after logging lets the loop's own catch increment the failure
                // counter.
                throw;
            }
        }

        /// <summary>
        /// Stops the timer before disposing it and then sets the field to null. A second call finds
        /// null and does nothing, and any error is only logged.
        /// </summary>
        private void LimpiarRecursosTransmision()
        {
            try
            {
                // Detener y liberar el timer
                if (timerTransmisionAutomatica != null)
                {
                    timerTransmisionAutomatica.Stop();
                    timerTransmisionAutomatica.Dispose();
                    timerTransmisionAutomatica = null;
                    LogToFile("Timer de transmisión automática detenido y recursos liberados");
                }
            }
            catch (Exception ex)
            {
                LogToFile($"Error al limpiar recursos de transmisión: {ex.Message}");
            }
        }


        #endregion

        #region Términos y Condiciones desde Hipervínculo

        /// <summary>
        /// Maneja el clic en el hipervínculo de términos y condiciones
        /// Verifica si ya están firmados antes de mostrar el proceso completo
        /// </summary>
        private async void hyperlinkTerminosCondiciones_Click(object sender, EventArgs e)
        {
            // Any failure in the steps below, including a null gestorTerminos, ends in the catch
            // with a warning box and a log line.
            try
            {
                // Mostrar indicador de carga
                Formularios.drarolorMensaje progressForm = new Formularios.drarolorMensaje("Verificando estado de términos y condiciones...\nPor favor espere...");
                // The wait message is shown non-modally so the awaited check can run while it
                // stays on screen.
                progressForm.Show();

                // Verificar si ya están aceptados
                bool yaAceptado = await gestorTerminos.VerificarAceptacionTerminosAsync();

                // The wait message closes before either branch opens its own window.
                progressForm.Close();

                // When the terms are already accepted, they are shown read-only. Otherwise the
                // manager runs its full acceptance flow, with this form passed as owner.
                if (yaAceptado)
                {
                    // Ya están firmados - mostrar mensaje informativo
                    string nit = ReglasNegocio.clsEmpresas.nit();
                    // These values are read only for the log line in this branch.
                    string nombreComercial = ReglasNegocio.clsEmpresas.nombrecomercial();

                    // The log line records the NIT and comercial name so each consultation of
                    // signed terms can be traced to the company.
                    LogToFile($"Usuario consultando términos ya firmados - NIT: {nit}, Comercial: {nombreComercial}");

                    // Mostrar los términos ya firmados en solo lectura
                    await MostrarTerminosSoloLectura();
                }
                else
                {
                    // No están firmados - mostrar proceso completo
                    LogToFile("Usuario consultando términos - No firmados, iniciando proceso completo");

                    // Usar el método del gestor que maneja todo el proceso
                    gestorTerminos.MostrarTerminosManualmente(this);
                }
            }
            catch (Exception ex)
            {
                LogToFile($"Error abriendo términos desde hipervínculo: {ex.Message}");
                MessageBox.Show("Error al abrir términos y condiciones.\n\nContacte soporte técnico si el problema persiste.",
                               "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Muestra los términos y condiciones en modo solo lectura
        /// </summary>
        private async Task MostrarTerminosSoloLectura()
        {
            // Downloads the current terms to a local file, shows it maximised and modal, then
            // deletes that file. An empty path from the download is treated as a connection
            // failure.
            try
            {
                // Descargar y mostrar los términos actuales en modo LECTURA
                Formularios.drarolorMensaje progressForm = new Formularios.drarolorMensaje("Descargando términos y condiciones...\nPor favor espere...");
                // A second wait message covers the download; it closes before the viewer or the
                // error box appears.
                progressForm.Show();

                // Obtener la URL y descargar el PDF actual
                string rutaPDFLocal = await DescargarTerminosParaLectura();

                progressForm.Close();

                // A null or empty path skips the viewer and shows the connection warning instead.
                if (!string.IsNullOrEmpty(rutaPDFLocal))
                {
                    // Mostrar con todos los botones habilitados - El usuario puede volver a firmar si lo desea
                    string nit = ReglasNegocio.clsEmpresas.nit();
                    string nombreComercial = ReglasNegocio.clsEmpresas.nombrecomercial();

                    // Mostrar el PDF de los términos en drarolorAbrirPDF
                    using (var frmPDF = new Formularios.drarolorAbrirPDF(rutaPDFLocal))
                    {
                        // The window title marks the document as already signed and includes the
                        // comercial name read above.
                        frmPDF.Text = $"Términos y Condiciones - SELRAZO Sistemas SAS - {nombreComercial} (YA FIRMADO)";
                        frmPDF.StartPosition = FormStartPosition.CenterScreen;
                        frmPDF.WindowState = FormWindowState.Maximized;

                        // Todos los botones habilitados - El usuario puede volver a firmar
                        frmPDF.ShowDialog(this);

                        // The log entry is written after the viewer closes, once the user has
                        // finished with it.
                        LogToFile($"Usuario consultó términos ya firmados - {nit} - {nombreComercial}");
                    }

                    // Limpiar archivo temporal
                    try
                    {
                        // Deletion runs only after the using block has disposed the viewer. Any
                        // failure is ignored, and the downloaded file then stays on disk.
                        if (File.Exists(rutaPDFLocal))
                            File.Delete(rutaPDFLocal);
                    }
                    catch { }
                }
                else
                {
                    // Shown only when no local path came back from the download.
                    MessageBox.Show("No se pudieron descargar los términos y condiciones desde el servidor.\n\nVerifique su conexión a internet y contacte soporte si el problema persiste.",
                                   "Error de Conexión", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and shown as a warning, so the caller's own catch does not run
                // for failures inside this method.
                LogToFile($"Error mostrando términos en modo lectura: {ex.Message}");
                MessageBox.Show("Error al mostrar términos y condiciones.\nContacte soporte técnico si el problema persiste.",
                               "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        #endregion
    }
}
