/*
 * Drives a borderless window that switches one configured store on or off through clsRappiApi and
 * shows the store's current availability. The constructor builds the controls, reads the store ID
 * through _rappiApi and disables the action buttons when that ID is empty or not an integer; Load
 * then runs a first status query. Each network call is bracketed by IniciarOperacion and
 * FinalizarOperacion, which share the _operacionEnCurso flag that the click handlers and the
 * closing code check, so one request runs at a time and the window stays open until it ends.
 * Results and errors go to the log box through AgregarLog, timestamped and colored.
 */
using SELRAZO.ReglasNegocio;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace SELRAZO.Formularios
{
    public partial class drarolorRappiDisponibilidad : Form
    {
        private clsRappiApi _rappiApi;
        /// <summary>
        /// Read once at startup; every request and the button-enable rule in FinalizarOperacion use
        /// this same string, so it must be non-empty and pass int.TryParse for the buttons to be
        /// usable.
        /// </summary>
        private string _storeId;
        /// <summary>
        /// Set from IniciarOperacion until FinalizarOperacion; the click handlers return early and
        /// closing is refused while it is true. It is only touched on the UI thread, since the
        /// async handlers resume there after each await.
        /// </summary>
        private bool _operacionEnCurso = false;

        public drarolorRappiDisponibilidad()
        {
            InitializeComponent();
            // Runs after InitializeComponent because it reads and changes the controls created
            // there.
            InicializarFormulario();
        }

        private void InicializarFormulario()
        {
            // Any exception, including one from creating clsRappiApi or reading the ID, is logged
            // and shown in a dialog, and the form still opens.
            try
            {
                // Configurar tooltips
                ConfigurarTooltips();

                // Aplicar estilos modernos
                AplicarEstilosModernos();

                // Inicializar API y obtener Store ID
                _rappiApi = new ReglasNegocio.clsRappiApi();
                // The ID is shown read-only in txtStoreId; the checks below decide whether the
                // action buttons start enabled.
                _storeId = _rappiApi.GetStoreId();
                txtStoreId.Text = _storeId;

                // Validar Store ID
                if (string.IsNullOrEmpty(_storeId))
                {
                    AgregarLog("WARNING: No se encontró Store ID configurado en la base de datos", TipoLog.Advertencia);
                    // Passing null selects the yellow unknown-state colors in
                    // ActualizarEstadoVisual.
                    ActualizarEstadoVisual("SIN CONFIGURAR", null);
                    
                    // Deshabilitar botones de control
                    btnEncenderTienda.Enabled = false;
                    btnApagarTienda.Enabled = false;
                    btnRefrescarEstado.Enabled = false;
                }
                else
                {
                    // Validar que el Store ID sea numérico
                    if (!int.TryParse(_storeId, out int storeIdNumerico))
                    {
                        // A non-empty but non-numeric value, for example "12A", fails int.TryParse
                        // and gets the same disabled state; FinalizarOperacion repeats this test
                        // so later operations don't turn the buttons back on.
                        AgregarLog($"WARNING: Store ID '{_storeId}' no es un número válido", TipoLog.Advertencia);
                        ActualizarEstadoVisual("ID INVÁLIDO", null);
                        
                        btnEncenderTienda.Enabled = false;
                        btnApagarTienda.Enabled = false;
                        btnRefrescarEstado.Enabled = false;
                    }
                    else
                    {
                        AgregarLog($"Store ID configurado correctamente: {_storeId}", TipoLog.Info);
                    }
                }

                // Logged in every branch, including after the warnings above.
                AgregarLog("Sistema iniciado correctamente", TipoLog.Info);
            }
            catch (Exception ex)
            {
                AgregarLog($"Error al inicializar: {ex.Message}", TipoLog.Error);
                MessageBox.Show($"Error al inicializar el formulario:\n{ex.Message}", "Error", 
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void ConfigurarTooltips()
        {
            toolTip.SetToolTip(btnEncenderTienda, "Habilita la tienda para recibir pedidos de Rappi");
            toolTip.SetToolTip(btnApagarTienda, "Deshabilita la tienda para no recibir más pedidos");
            toolTip.SetToolTip(btnRefrescarEstado, "Consulta el estado actual de la tienda en Rappi");
            toolTip.SetToolTip(txtStoreId, "ID de la tienda configurado en la base de datos");
        }

        private void AplicarEstilosModernos()
        {
            // Aplicar bordes redondeados a los botones
            AplicarBordesRedondeados(btnEncenderTienda, 8);
            AplicarBordesRedondeados(btnApagarTienda, 8);
            AplicarBordesRedondeados(btnRefrescarEstado, 8);
            AplicarBordesRedondeados(btnLimpiarLogs, 8);
            AplicarBordesRedondeados(btnCerrar, 4);

            // Configurar efectos hover
            ConfigurarEfectosHover();
        }

        /// <summary>
        /// Clips the control to a rounded shape through its Region; the rectangle uses the
        /// control's size at call time, so a control resized later keeps the old clip.
        /// </summary>
        private void AplicarBordesRedondeados(Control control, int radio)
        {
            var path = new System.Drawing.Drawing2D.GraphicsPath();
            // radio is the corner size passed in: 8 for the main buttons and 4 for btnCerrar.
            path.AddRoundedRectangle(new Rectangle(0, 0, control.Width, control.Height), radio);
            control.Region = new Region(path);
        }

        /// <summary>
        /// Each MouseEnter sets a darker shade and each MouseLeave restores the BackColor given in
        /// the designer code, so changing a designer color also needs the matching leave color
        /// changed here, or leaving the button switches it to the old color.
        /// </summary>
        private void ConfigurarEfectosHover()
        {
            // Efecto hover para botones de encender (verde)
            btnEncenderTienda.MouseEnter += (s, e) =>
            {
                btnEncenderTienda.BackColor = Color.FromArgb(34, 139, 57);
            };
            btnEncenderTienda.MouseLeave += (s, e) =>
            {
                btnEncenderTienda.BackColor = Color.FromArgb(40, 167, 69);
            };

            // Efecto hover para botones de apagar (rojo)
            btnApagarTienda.MouseEnter += (s, e) =>
            {
                btnApagarTienda.BackColor = Color.FromArgb(200, 48, 62);
            };
            btnApagarTienda.MouseLeave += (s, e) =>
            {
                btnApagarTienda.BackColor = Color.FromArgb(220, 53, 69);
            };

            // Efecto hover para botón refrescar (gris)
            btnRefrescarEstado.MouseEnter += (s, e) =>
            {
                btnRefrescarEstado.BackColor = Color.FromArgb(98, 107, 115);
            };
            btnRefrescarEstado.MouseLeave += (s, e) =>
            {
                btnRefrescarEstado.BackColor = Color.FromArgb(108, 117, 125);
            };

            // Efecto hover para botón limpiar logs (amarillo)
            btnLimpiarLogs.MouseEnter += (s, e) =>
            {
                btnLimpiarLogs.BackColor = Color.FromArgb(235, 173, 6);
            };
            btnLimpiarLogs.MouseLeave += (s, e) =>
            {
                btnLimpiarLogs.BackColor = Color.FromArgb(255, 193, 7);
            };

            // Efecto hover para botón cerrar (rojo oscuro)
            btnCerrar.MouseEnter += (s, e) =>
            {
                btnCerrar.BackColor = Color.FromArgb(200, 48, 62);
            };
            btnCerrar.MouseLeave += (s, e) =>
            {
                btnCerrar.BackColor = Color.FromArgb(220, 53, 69);
            };
        }

        /// <summary>
        /// async void because it is an event handler; RefrescarEstadoTienda wraps its whole body in
        /// try/catch, so its errors end up in the log rather than escaping to the message loop.
        /// </summary>
        private async void drarolorRappiDisponibilidad_Load(object sender, EventArgs e)
        {
            // Cargar estado inicial de la tienda
            await RefrescarEstadoTienda();
        }

        private async void btnEncenderTienda_Click(object sender, EventArgs e)
        {
            // Ignored while a request is running, in addition to the buttons being disabled during
            // that time.
            if (_operacionEnCurso) return;

            if (string.IsNullOrEmpty(_storeId))
            {
                AgregarLog("Error: No se ha configurado el Store ID", TipoLog.Error);
                MessageBox.Show("No se ha configurado el Store ID de la tienda.\nVerifique la configuración en la base de datos.",
                    "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // Nothing is sent unless the user answers Yes.
            var confirmResult = MessageBox.Show(
                $"¿Está seguro que desea ENCENDER la tienda {_storeId}?\n\nEsto permitirá que la tienda reciba nuevos pedidos de Rappi.",
                "Confirmar Encender Tienda",
                MessageBoxButtons.YesNo,
                MessageBoxIcon.Question);

            if (confirmResult == DialogResult.Yes)
            {
                await CambiarEstadoTienda(true);
            }
        }

        /// <summary>
        /// Same steps as btnEncenderTienda_Click with the opposite flag and a warning icon on the
        /// confirmation.
        /// </summary>
        private async void btnApagarTienda_Click(object sender, EventArgs e)
        {
            if (_operacionEnCurso) return;

            if (string.IsNullOrEmpty(_storeId))
            {
                AgregarLog("Error: No se ha configurado el Store ID", TipoLog.Error);
                MessageBox.Show("No se ha configurado el Store ID de la tienda.\nVerifique la configuración en la base de datos.",
                    "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            var confirmResult = MessageBox.Show(
                $"¿Está seguro que desea APAGAR la tienda {_storeId}?\n\nEsto impedirá que la tienda reciba nuevos pedidos de Rappi.",
                "Confirmar Apagar Tienda",
                MessageBoxButtons.YesNo,
                MessageBoxIcon.Warning);

            if (confirmResult == DialogResult.Yes)
            {
                await CambiarEstadoTienda(false);
            }
        }

        private async void btnRefrescarEstado_Click(object sender, EventArgs e)
        {
            if (_operacionEnCurso) return;
            await RefrescarEstadoTienda();
        }

        /// <summary>
        /// Sends one change request: the store goes into the on list when encender is true,
        /// otherwise into the off list, with null for the unused list. A success dialog is shown,
        /// then after 2000 ms the status is queried again to confirm what the API reports.
        /// </summary>
        private async System.Threading.Tasks.Task CambiarEstadoTienda(bool encender)
        {
            try
            {
                IniciarOperacion();

                string accion = encender ? "encender" : "apagar";
                AgregarLog($"Iniciando proceso para {accion} la tienda {_storeId}...", TipoLog.Info);

                // Preparar listas de tiendas para encender y apagar
                List<string> tiendasEncender = encender ? new List<string> { _storeId } : null;
                // For example, encender = false gives tiendasEncender = null and tiendasApagar = {
                // _storeId }.
                List<string> tiendasApagar = encender ? null : new List<string> { _storeId };

                // Llamar a la API
                string resultado = await _rappiApi.ConfigurarDisponibilidadTiendasAsync(tiendasEncender, tiendasApagar);

                // Reaching this line only means the call returned without throwing; the label is
                // set to the requested state before the confirming refresh below replaces it with
                // the reported one.
                AgregarLog($"Tienda {(encender ? "encendida" : "apagada")} exitosamente", TipoLog.Exito);
                AgregarLog($"Respuesta de la API: {resultado}", TipoLog.Info);

                // Actualizar estado visual
                ActualizarEstadoVisual(encender ? "ENCENDIDA" : "APAGADA", encender);

                // Mostrar mensaje de éxito
                MessageBox.Show(
                    $"La tienda ha sido {(encender ? "encendida" : "apagada")} exitosamente.",
                    "Operación Exitosa",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information);

                // Refrescar estado después de 2 segundos para verificar
                await System.Threading.Tasks.Task.Delay(2000);
                // The nested refresh calls IniciarOperacion and FinalizarOperacion itself, so the
                // flag is already cleared when this call returns; the finally below then repeats
                // FinalizarOperacion, which only resets the same fields again.
                await RefrescarEstadoTienda();
            }
            catch (Exception ex)
            {
                string accion = encender ? "encender" : "apagar";
                AgregarLog($"Error al {accion} la tienda: {ex.Message}", TipoLog.Error);
                MessageBox.Show(
                    $"Error al {accion} la tienda:\n{ex.Message}",
                    "Error",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }
            finally
            {
                // Runs on success and on failure, so the buttons and the progress bar are restored
                // either way.
                FinalizarOperacion();
            }
        }

        /// <summary>
        /// Queries the API for the single configured ID and maps the answer to the status label:
        /// true to ENCENDIDA, false to APAGADA, a null result or missing key to DESCONOCIDO, and an
        /// exception to ERROR.
        /// </summary>
        private async System.Threading.Tasks.Task RefrescarEstadoTienda()
        {
            try
            {
                IniciarOperacion();
                AgregarLog("Consultando estado actual de la tienda...", TipoLog.Info);

                if (string.IsNullOrEmpty(_storeId))
                {
                    AgregarLog("Error: No se ha configurado el Store ID", TipoLog.Error);
                    ActualizarEstadoVisual("SIN CONFIGURAR", null);
                    // This return still passes through finally, so the operation state is cleared.
                    return;
                }

                // Consultar estado de la tienda
                List<string> storeIds = new List<string> { _storeId };
                Dictionary<string, bool> disponibilidad = await _rappiApi.ConsultarDisponibilidadTiendasAsync(storeIds);

                // The key must equal _storeId exactly; an answer keyed any other way is treated as
                // unknown.
                if (disponibilidad != null && disponibilidad.ContainsKey(_storeId))
                {
                    bool estaEncendida = disponibilidad[_storeId];
                    ActualizarEstadoVisual(estaEncendida ? "ENCENDIDA" : "APAGADA", estaEncendida);
                    AgregarLog($"Estado consultado exitosamente: Tienda {(estaEncendida ? "ENCENDIDA" : "APAGADA")}", TipoLog.Exito);
                }
                else
                {
                    AgregarLog("No se pudo obtener el estado de la tienda desde la API", TipoLog.Advertencia);
                    ActualizarEstadoVisual("DESCONOCIDO", null);
                }
            }
            catch (Exception ex)
            {
                AgregarLog($"Error al consultar estado: {ex.Message}", TipoLog.Error);
                ActualizarEstadoVisual("ERROR", null);
                
                // Mostrar mensaje específico si es error de configuración
                if (ex.Message.Contains("Store ID inválido") || ex.Message.Contains("token"))
                {
                    MessageBox.Show($"Error de configuración:\n{ex.Message}", 
                        "Error de Configuración", 
                        MessageBoxButtons.OK, 
                        MessageBoxIcon.Warning);
                }
            }
            finally
            {
                FinalizarOperacion();
            }
        }

        /// <summary>
        /// encendida picks the color scheme: true green, false red, null yellow for every
        /// non-answer state such as SIN CONFIGURAR, DESCONOCIDO or ERROR; estado is shown exactly
        /// as given.
        /// </summary>
        private void ActualizarEstadoVisual(string estado, bool? encendida)
        {
            lblEstadoActual.Text = estado;

            if (encendida.HasValue)
            {
                // Color verde para tienda encendida
                if (encendida.Value)
                {
                    lblEstadoActual.ForeColor = Color.FromArgb(40, 167, 69);
                    panelEstadoActual.BackColor = Color.FromArgb(212, 237, 218);
                }
                // Color rojo para tienda apagada
                else
                {
                    lblEstadoActual.ForeColor = Color.FromArgb(220, 53, 69);
                    panelEstadoActual.BackColor = Color.FromArgb(248, 215, 218);
                }
            }
            else
            {
                // Color amarillo/naranja para estados desconocidos o error
                lblEstadoActual.ForeColor = Color.FromArgb(255, 193, 7);
                panelEstadoActual.BackColor = Color.FromArgb(255, 243, 205);
            }
        }

        /// <summary>
        /// Shows the marquee bar and disables all three action buttons; each caller pairs it with
        /// FinalizarOperacion in a finally so the form is not left locked.
        /// </summary>
        private void IniciarOperacion()
        {
            _operacionEnCurso = true;
            progressBar.Visible = true;
            progressBar.Style = ProgressBarStyle.Marquee;
            
            btnEncenderTienda.Enabled = false;
            btnApagarTienda.Enabled = false;
            btnRefrescarEstado.Enabled = false;
        }

        private void FinalizarOperacion()
        {
            _operacionEnCurso = false;
            progressBar.Visible = false;

            int storeIdNumerico;
            // Same rule as at startup: "" or "abc" gives false and keeps the buttons off, "1234"
            // gives true. The parsed number itself is not used.
            bool storeIdValido = !string.IsNullOrEmpty(_storeId) && int.TryParse(_storeId, out storeIdNumerico);
            
            btnEncenderTienda.Enabled = storeIdValido;
            btnApagarTienda.Enabled = storeIdValido;
            btnRefrescarEstado.Enabled = storeIdValido;
        }

        private void AgregarLog(string mensaje, TipoLog tipo)
        {
            // Calls from another thread are passed to the UI thread by re-entering this method
            // through Invoke, which blocks the caller until the text has been added.
            if (this.InvokeRequired)
            {
                this.Invoke(new Action(() => AgregarLog(mensaje, tipo)));
                return;
            }

            string timestamp = DateTime.Now.ToString("HH:mm:ss");
            string prefijo = ObtenerPrefijoTipo(tipo);
            Color color = ObtenerColorTipo(tipo);

            // Agregar timestamp
            txtLogs.SelectionStart = txtLogs.TextLength;
            txtLogs.SelectionLength = 0;
            txtLogs.SelectionColor = Color.Gray;
            txtLogs.AppendText($"[{timestamp}] ");

            // Agregar mensaje
            txtLogs.SelectionColor = color;
            txtLogs.AppendText($"{prefijo} {mensaje}\n");

            // Restablecer color por defecto
            txtLogs.SelectionColor = txtLogs.ForeColor;

            // Scroll al final
            txtLogs.ScrollToCaret();
        }

        /// <summary>
        /// Any value outside the four known cases falls back to [LOG]; ObtenerColorTipo does the
        /// same with white.
        /// </summary>
        private string ObtenerPrefijoTipo(TipoLog tipo)
        {
            switch (tipo)
            {
                case TipoLog.Info:
                    return "[INFO]";
                case TipoLog.Exito:
                    return "[OK]";
                case TipoLog.Error:
                    return "[ERROR]";
                case TipoLog.Advertencia:
                    return "[WARN]";
                default:
                    return "[LOG]";
            }
        }

        private Color ObtenerColorTipo(TipoLog tipo)
        {
            switch (tipo)
            {
                case TipoLog.Info:
                    return Color.FromArgb(23, 162, 184); // Azul
                case TipoLog.Exito:
                    return Color.FromArgb(40, 167, 69); // Verde
                case TipoLog.Error:
                    return Color.FromArgb(220, 53, 69); // Rojo
                case TipoLog.Advertencia:
                    return Color.FromArgb(255, 193, 7); // Amarillo
                default:
                    return Color.White;
            }
        }

        private void btnLimpiarLogs_Click(object sender, EventArgs e)
        {
            // The clearing itself is logged right after, so the box holds one line after this
            // click.
            txtLogs.Clear();
            AgregarLog("Logs limpiados", TipoLog.Info);
        }

        private void btnCerrar_Click(object sender, EventArgs e)
        {
            if (_operacionEnCurso)
            {
                MessageBox.Show("Hay una operación en curso. Por favor espere a que termine.",
                    "Operación en Curso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            this.Close();
        }

        /// <summary>
        /// Every close, including the one from btnCerrar_Click, passes through here; while a
        /// request runs the close is cancelled and base.OnFormClosing is skipped, so FormClosing
        /// subscribers are not notified. Otherwise the API object is disposed, any exception from
        /// Dispose is discarded, and the base call follows.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (_operacionEnCurso)
            {
                e.Cancel = true;
                MessageBox.Show("Hay una operación en curso. Por favor espere a que termine.",
                    "Operación en Curso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // Liberar recursos
            try
            {
                _rappiApi?.Dispose();
            }
            catch { }

            base.OnFormClosing(e);
        }

        /// <summary>
        /// Severity of a log line; it selects the line's prefix and color.
        /// </summary>
        private enum TipoLog
        {
            Info,
            Exito,
            Error,
            Advertencia
        }
    }
}
