/*
 * Windows Forms screen that manages Rappi webhooks through a clsRappiApi instance: it lists
 * webhooks into a grid, creates new ones, and changes the state, URL, stores or secret of an
 * existing event. The constructor builds the controls and the API client; Load then builds the
 * grid's backing table and fills the three event combos, and no query or export can work before
 * that. Action handlers validate input where they need it, disable a button, await an API call,
 * report through message boxes and the status label, and re-enable the button in finally.
 * Selecting a grid row copies its event and URL into the management tab's inputs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;
using Newtonsoft.Json;
using System.Text;
using System.Threading.Tasks;
using SELRAZO.ReglasNegocio;

namespace SELRAZO.Formularios
{
    /// <summary>
    /// Holds no state beyond the API client and the grid's table; every other value is read from
    /// the controls at the moment a handler runs.
    /// </summary>
    public class drarolorWebhooksRappi : Form
    {
        /// <summary>
        /// Created in the constructor and disposed in OnFormClosed; every network operation on the
        /// form goes through this one instance.
        /// </summary>
        private clsRappiApi rappiApi;
        /// <summary>
        /// Null until Load runs ConfigurarDataGridView. A query clears and refills its rows, and
        /// ExportarWebhooks writes whatever rows it holds, so an export reflects the last query.
        /// </summary>
        private DataTable dtWebhooks;

        private Panel pnlHeader;
        private Label lblTitle;
        private Panel pnlMain;
        private TabControl tabControl;
        private TabPage tabConsultar;
        private Panel pnlConsultar;
        private DataGridView dgvWebhooks;
        private Panel pnlConsultarControls;
        private ComboBox cmbEventoConsulta;
        private Label lblEventoConsulta;
        private Button btnConsultarWebhooks;
        private Button btnRefrescar;
        private TabPage tabCrear;
        private Panel pnlCrear;
        private GroupBox grpTiendas;
        private TextBox txtTiendas;
        private Label lblTiendasInfo;
        private GroupBox grpWebhookInfo;
        private TextBox txtWebhookUrl;
        private Label lblWebhookUrl;
        private ComboBox cmbEvento;
        private Label lblEvento;
        private Panel pnlCrearButtons;
        private Button btnCrearWebhook;
        private TabPage tabGestionar;
        private Panel pnlGestionar;
        private GroupBox grpAcciones;
        private Panel pnlAccionesButtons;
        private Button btnReiniciarSecret;
        private Button btnEliminarTiendas;
        private Button btnAgregarTiendas;
        private Button btnCambiarUrl;
        private Button btnCambiarEstado;
        private GroupBox grpParametros;
        private TextBox txtNuevaUrl;
        private Label lblNuevaUrl;
        private TextBox txtTiendasGestion;
        private Label lblTiendasGestion;
        private ComboBox cmbEventoGestion;
        private Label lblEventoGestion;
        private Panel pnlStatus;
        private Label lblStatus;
        private IContainer components = null;

        /// <summary>
        /// InitializeComponent must run first because it creates every control and wires Load; grid
        /// and combo setup waits for Load.
        /// </summary>
        public drarolorWebhooksRappi()
        {
            InitializeComponent();
            rappiApi = new clsRappiApi();
        }

        /// <summary>
        /// Setup failures are shown in a dialog instead of escaping the Load event, and the form
        /// stays open.
        /// </summary>
        private void drarolorWebhooksRappi_Load(object sender, EventArgs e)
        {
            try
            {
                InicializarFormulario();
                ActualizarEstado("Formulario cargado correctamente");
            }
            catch (Exception ex)
            {
                MostrarError("Error al cargar el formulario", ex);
            }
        }

        /// <summary>
        /// ConfigurarDataGridView must run before any query or export because it is what creates
        /// dtWebhooks.
        /// </summary>
        private void InicializarFormulario()
        {
            ConfigurarDataGridView();
            CargarEventos();
            LimpiarFormularios();
        }

        private void ConfigurarDataGridView()
        {
            // Columns are declared by hand and bound by DataPropertyName, so each grid column
            // needs a table column with the same name below; with auto-generation off, an extra
            // table column would not show.
            dgvWebhooks.AutoGenerateColumns = false;
            dgvWebhooks.AllowUserToAddRows = false;
            dgvWebhooks.AllowUserToDeleteRows = false;
            dgvWebhooks.ReadOnly = true;
            dgvWebhooks.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgvWebhooks.MultiSelect = false;
            // Clearing first drops any columns the grid already has, so running this again
            // rebuilds the columns rather than duplicating them.
            dgvWebhooks.Columns.Clear();

            dgvWebhooks.Columns.Add(new DataGridViewTextBoxColumn
            {
                Name = "Id",
                HeaderText = "ID",
                DataPropertyName = "Id",
                Width = 80
            });

            dgvWebhooks.Columns.Add(new DataGridViewTextBoxColumn
            {
                Name = "Event",
                HeaderText = "Evento",
                DataPropertyName = "Event",
                Width = 150
            });

            dgvWebhooks.Columns.Add(new DataGridViewTextBoxColumn
            {
                Name = "Url",
                HeaderText = "URL",
                DataPropertyName = "Url",
                Width = 400
            });

            dgvWebhooks.Columns.Add(new DataGridViewCheckBoxColumn
            {
                Name = "Active",
                HeaderText = "Activo",
                DataPropertyName = "Active",
                Width = 80
            });

            dgvWebhooks.Columns.Add(new DataGridViewTextBoxColumn
            {
                Name = "CreatedAt",
                HeaderText = "Fecha Creación",
                DataPropertyName = "CreatedAt",
                Width = 150
            });

            dgvWebhooks.Columns.Add(new DataGridViewTextBoxColumn
            {
                Name = "UpdatedAt",
                HeaderText = "Fecha Actualización",
                DataPropertyName = "UpdatedAt",
                Width = 150
            });

            // Id and both date columns are strings, so the API's text is shown as is and dates
            // sort as text; Active is bool so it can drive the checkbox column.
            dtWebhooks = new DataTable();
            dtWebhooks.Columns.Add("Id", typeof(string));
            dtWebhooks.Columns.Add("Event", typeof(string));
            dtWebhooks.Columns.Add("Url", typeof(string));
            dtWebhooks.Columns.Add("Active", typeof(bool));
            dtWebhooks.Columns.Add("CreatedAt", typeof(string));
            dtWebhooks.Columns.Add("UpdatedAt", typeof(string));
            dgvWebhooks.DataSource = dtWebhooks;
        }

        private void CargarEventos()
        {
            // The leading empty entry is kept only in the query combo, where it means no event
            // filter; the other two combos drop it, so creation and management always start with a
            // real event.
            var eventos = new List<string>
            {
                "",
                "NEW_ORDER",
                "ORDER_EVENT_CANCEL",
                "ORDER_OTHER_EVENT",
                "MENU_APPROVED",
                "MENU_REJECTED",
                "PING",
                "STORE_CONNECTIVITY",
                "ORDER_RT_TRACKING"
            };

            // Each combo gets its own list instance, because binding one list to several combos on
            // a form shares a CurrencyManager and makes their selections move together.
            cmbEventoConsulta.DataSource = new List<string>(eventos);
            cmbEvento.DataSource = new List<string>(eventos.Where(e => !string.IsNullOrEmpty(e)).ToList());
            cmbEventoGestion.DataSource = new List<string>(eventos.Where(e => !string.IsNullOrEmpty(e)).ToList());

            // After the blank entry is removed, index 0 is NEW_ORDER, so both combos start on a
            // real event.
            if (cmbEvento.Items.Count > 0)
                cmbEvento.SelectedIndex = 0;
            if (cmbEventoGestion.Items.Count > 0)
                cmbEventoGestion.SelectedIndex = 0;
        }

        private void LimpiarFormularios()
        {
            txtWebhookUrl.Text = "";
            txtTiendas.Text = "";
            txtTiendasGestion.Text = "";
            txtNuevaUrl.Text = "";
        }

        /// <summary>
        /// Application.DoEvents pumps pending window messages so the label repaints before the
        /// caller continues; any queued input is also processed during this call.
        /// </summary>
        private void ActualizarEstado(string mensaje)
        {
            lblStatus.Text = mensaje;
            Application.DoEvents();
        }

        /// <summary>
        /// The dialog shows both the outer and the inner message, while the status label shows only
        /// the outer one and the console also gets the stack trace. Example: an exception A
        /// wrapping B shows the title, then A, then 'Detalle: B'.
        /// </summary>
        private void MostrarError(string titulo, Exception ex)
        {
            var mensaje = $"{titulo}:\n{ex.Message}";
            if (ex.InnerException != null)
            {
                mensaje += $"\n\nDetalle: {ex.InnerException.Message}";
            }
            MessageBox.Show(mensaje, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            ActualizarEstado($"Error: {ex.Message}");
            Console.WriteLine($"Error: {ex.Message}");
            if (ex.StackTrace != null)
                Console.WriteLine($"StackTrace: {ex.StackTrace}");
        }

        /// <summary>
        /// Shows the same text in a dialog and in the status bar.
        /// </summary>
        private void MostrarExito(string mensaje)
        {
            MessageBox.Show(mensaje, "Éxito", MessageBoxButtons.OK, MessageBoxIcon.Information);
            ActualizarEstado(mensaje);
        }

        /// <summary>
        /// Splits only on commas, trims each piece and drops empty ones; duplicates and order are
        /// kept. Example: ' 1000, ,1001,' gives [1000, 1001]. Blank input gives an empty list,
        /// never null.
        /// </summary>
        private List<string> ParsearTiendas(string texto)
        {
            if (string.IsNullOrWhiteSpace(texto))
                return new List<string>();

            return texto.Split(new[] { ',' })
                        .Select(t => t.Trim())
                        .Where(t => !string.IsNullOrEmpty(t))
                        .ToList();
        }

        /// <summary>
        /// Checks run in display order and stop at the first failure, focusing that control. Only
        /// blankness is tested; the store text is parsed later by the caller.
        /// </summary>
        private bool ValidarCamposCrear()
        {
            if (cmbEvento.SelectedItem == null || string.IsNullOrEmpty(cmbEvento.SelectedItem.ToString()))
            {
                MessageBox.Show("Debe seleccionar un evento.", "Validación", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                cmbEvento.Focus();
                return false;
            }

            if (string.IsNullOrWhiteSpace(txtWebhookUrl.Text))
            {
                MessageBox.Show("Debe ingresar la URL del webhook.", "Validación", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtWebhookUrl.Focus();
                return false;
            }

            // Text such as ' , ' passes this check but parses to no stores, which is why
            // btnCrearWebhook_Click tests the parsed count again.
            if (string.IsNullOrWhiteSpace(txtTiendas.Text))
            {
                MessageBox.Show("Debe ingresar al menos una tienda.", "Validación", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtTiendas.Focus();
                return false;
            }

            return true;
        }

        /// <summary>
        /// Shared by all five management actions; only the event is required here, and each action
        /// then checks its own extra inputs.
        /// </summary>
        private bool ValidarCamposGestion()
        {
            if (cmbEventoGestion.SelectedItem == null || string.IsNullOrEmpty(cmbEventoGestion.SelectedItem.ToString()))
            {
                MessageBox.Show("Debe seleccionar un evento.", "Validación", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                cmbEventoGestion.Focus();
                return false;
            }

            return true;
        }

        /// <summary>
        /// Shared by Consultar, Refrescar and F5. Rows are cleared before parsing, so a response
        /// that is not a JSON array leaves the grid empty. In that case the raw text goes to the
        /// status bar, and the count message that follows both paths then replaces it.
        /// </summary>
        private async Task btnConsultarWebhooksAsync()
        {
            try
            {
                ActualizarEstado("Consultando webhooks...");
                btnConsultarWebhooks.Enabled = false;

                // Choosing the blank entry passes an empty string, not null; null is passed only
                // when nothing is selected.
                string evento = cmbEventoConsulta.SelectedItem != null ? cmbEventoConsulta.SelectedItem.ToString() : null;
                string resultado = await rappiApi.ObtenerWebhooksAsync(evento);

                dtWebhooks.Rows.Clear();

                try
                {
                    // Each element is read dynamically, and @event escapes the C# keyword. Missing
                    // text fields become empty strings, and a missing active flag becomes false.
                    var webhooks = JsonConvert.DeserializeObject<dynamic[]>(resultado);
                    if (webhooks != null)
                    {
                        foreach (var webhook in webhooks)
                        {
                            DataRow row = dtWebhooks.NewRow();
                            row["Id"] = webhook.id != null ? webhook.id.ToString() : "";
                            row["Event"] = webhook.@event != null ? webhook.@event.ToString() : "";
                            row["Url"] = webhook.url != null ? webhook.url.ToString() : "";
                            row["Active"] = Convert.ToBoolean(webhook.active ?? false);
                            row["CreatedAt"] = webhook.created_at != null ? webhook.created_at.ToString() : "";
                            row["UpdatedAt"] = webhook.updated_at != null ? webhook.updated_at.ToString() : "";
                            dtWebhooks.Rows.Add(row);
                        }
                    }
                }
                catch (Exception parseEx)
                {
                    Console.WriteLine($"Error al parsear webhooks: {parseEx.Message}");
                    ActualizarEstado($"Resultado obtenido (formato crudo): {resultado}");
                }

                ActualizarEstado($"Consultados {dtWebhooks.Rows.Count} webhooks");
            }
            catch (Exception ex)
            {
                MostrarError("Error al consultar webhooks", ex);
            }
            finally
            {
                // Runs on success, on a parse failure and on an exception from the API call, so
                // the button cannot stay disabled.
                btnConsultarWebhooks.Enabled = true;
            }
        }

        private async void btnConsultarWebhooks_Click(object sender, EventArgs e)
        {
            await btnConsultarWebhooksAsync();
        }

        private async void btnRefrescar_Click(object sender, EventArgs e)
        {
            await btnConsultarWebhooksAsync();
        }

        /// <summary>
        /// Validation happens before the button is disabled. The later return for an empty parsed
        /// list still passes through finally, which re-enables the button.
        /// </summary>
        private async void btnCrearWebhook_Click(object sender, EventArgs e)
        {
            try
            {
                if (!ValidarCamposCrear()) return;

                btnCrearWebhook.Enabled = false;
                ActualizarEstado("Creando webhook...");

                string evento = cmbEvento.SelectedItem.ToString();
                string url = txtWebhookUrl.Text.Trim();
                var tiendas = ParsearTiendas(txtTiendas.Text);

                if (tiendas.Count == 0)
                {
                    MessageBox.Show("No se pudieron procesar las tiendas ingresadas.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // The returned value is not inspected; success is reported whenever the call
                // completes without throwing.
                var resultado = await rappiApi.CrearWebhookAsync(evento, url, tiendas);
                MostrarExito($"Webhook creado exitosamente para el evento '{evento}'");
                // Clears all four text boxes, including the two on the management tab.
                LimpiarFormularios();

                if (tabControl.SelectedTab == tabConsultar)
                    await btnConsultarWebhooksAsync();
            }
            catch (Exception ex)
            {
                MostrarError("Error al crear webhook", ex);
            }
            finally
            {
                btnCrearWebhook.Enabled = true;
            }
        }

        /// <summary>
        /// The three-button dialog picks the direction. Yes passes the stores as the second
        /// argument of CambiarEstadoWebhookAsync with the third null; No passes them as the third
        /// with the second null. Closing the dialog with its close button returns Cancel and aborts
        /// before anything is disabled.
        /// </summary>
        private async void btnCambiarEstado_Click(object sender, EventArgs e)
        {
            try
            {
                if (!ValidarCamposGestion()) return;

                var tiendas = ParsearTiendas(txtTiendasGestion.Text);
                if (tiendas.Count == 0)
                {
                    MessageBox.Show("Debe ingresar las tiendas para cambiar estado.", "Validación", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                var resultado = MessageBox.Show(
                    "¿Qué acción desea realizar?\n\nSí = Habilitar tiendas\nNo = Deshabilitar tiendas\nCancelar = Cancelar operación",
                    "Cambiar Estado", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);

                if (resultado == DialogResult.Cancel) return;

                ActualizarEstado("Cambiando estado del webhook...");
                btnCambiarEstado.Enabled = false;

                string evento = cmbEventoGestion.SelectedItem.ToString();
                string respuesta;

                if (resultado == DialogResult.Yes)
                {
                    respuesta = await rappiApi.CambiarEstadoWebhookAsync(evento, tiendas, null);
                    MostrarExito($"Tiendas habilitadas exitosamente en el webhook '{evento}'");
                }
                else
                {
                    respuesta = await rappiApi.CambiarEstadoWebhookAsync(evento, null, tiendas);
                    MostrarExito($"Tiendas deshabilitadas exitosamente en el webhook '{evento}'");
                }
            }
            catch (Exception ex)
            {
                MostrarError("Error al cambiar estado del webhook", ex);
            }
            finally
            {
                btnCambiarEstado.Enabled = true;
            }
        }

        /// <summary>
        /// Requires an event and a non-blank new URL. After success only the URL box is cleared, so
        /// the store list stays for a following action.
        /// </summary>
        private async void btnCambiarUrl_Click(object sender, EventArgs e)
        {
            try
            {
                if (!ValidarCamposGestion()) return;

                if (string.IsNullOrWhiteSpace(txtNuevaUrl.Text))
                {
                    MessageBox.Show("Debe ingresar la nueva URL.", "Validación", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtNuevaUrl.Focus();
                    return;
                }

                ActualizarEstado("Cambiando URL del webhook...");
                btnCambiarUrl.Enabled = false;

                string evento = cmbEventoGestion.SelectedItem.ToString();
                string nuevaUrl = txtNuevaUrl.Text.Trim();

                var resultado = await rappiApi.CambiarUrlWebhookAsync(evento, nuevaUrl);
                MostrarExito($"URL del webhook '{evento}' cambiada exitosamente");
                txtNuevaUrl.Text = "";
            }
            catch (Exception ex)
            {
                MostrarError("Error al cambiar URL del webhook", ex);
            }
            finally
            {
                btnCambiarUrl.Enabled = true;
            }
        }

        private async void btnAgregarTiendas_Click(object sender, EventArgs e)
        {
            try
            {
                if (!ValidarCamposGestion()) return;

                var tiendas = ParsearTiendas(txtTiendasGestion.Text);
                if (tiendas.Count == 0)
                {
                    MessageBox.Show("Debe ingresar las tiendas a agregar.", "Validación", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtTiendasGestion.Focus();
                    return;
                }

                ActualizarEstado("Agregando tiendas al webhook...");
                btnAgregarTiendas.Enabled = false;

                string evento = cmbEventoGestion.SelectedItem.ToString();
                // The optional URL comes from txtNuevaUrl when it holds non-blank text, otherwise
                // null. Selecting a grid row fills that box with the row's URL, so adding stores
                // after a selection sends that URL.
                string webhookUrl = !string.IsNullOrWhiteSpace(txtNuevaUrl.Text) ? txtNuevaUrl.Text.Trim() : null;

                var resultado = await rappiApi.AgregarTiendasAWebhookAsync(evento, tiendas, webhookUrl);
                MostrarExito($"Tiendas agregadas exitosamente al webhook '{evento}'");
                txtTiendasGestion.Text = "";
            }
            catch (Exception ex)
            {
                MostrarError("Error al agregar tiendas al webhook", ex);
            }
            finally
            {
                btnAgregarTiendas.Enabled = true;
            }
        }

        /// <summary>
        /// Confirmation is asked only once the store list is known to be non-empty, and the button
        /// is disabled only after a Yes, so answering No leaves everything unchanged.
        /// </summary>
        private async void btnEliminarTiendas_Click(object sender, EventArgs e)
        {
            try
            {
                if (!ValidarCamposGestion()) return;

                var tiendas = ParsearTiendas(txtTiendasGestion.Text);
                if (tiendas.Count == 0)
                {
                    MessageBox.Show("Debe ingresar las tiendas a eliminar.", "Validación", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtTiendasGestion.Focus();
                    return;
                }

                var confirmacion = MessageBox.Show($"¿Está seguro de eliminar las tiendas del webhook '{cmbEventoGestion.SelectedItem}'?",
                    "Confirmar eliminación", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (confirmacion != DialogResult.Yes) return;

                ActualizarEstado("Eliminando tiendas del webhook...");
                btnEliminarTiendas.Enabled = false;

                string evento = cmbEventoGestion.SelectedItem.ToString();

                var resultado = await rappiApi.EliminarTiendasDeWebhookAsync(evento, tiendas);
                MostrarExito($"Tiendas eliminadas exitosamente del webhook '{evento}'");
                txtTiendasGestion.Text = "";
            }
            catch (Exception ex)
            {
                MostrarError("Error al eliminar tiendas del webhook", ex);
            }
            finally
            {
                btnEliminarTiendas.Enabled = true;
            }
        }

        /// <summary>
        /// The reset happens before the response is read. The response is then treated as a JSON
        /// object with a secret property, which is shown in full when present. A response that is
        /// not JSON, or that has no secret, still ends in the generic success message because the
        /// call did not throw.
        /// </summary>
        private async void btnReiniciarSecret_Click(object sender, EventArgs e)
        {
            try
            {
                if (!ValidarCamposGestion()) return;

                var confirmacion = MessageBox.Show($"¿Está seguro de reiniciar el secret del webhook '{cmbEventoGestion.SelectedItem}'?\n\nEsta acción generará un nuevo secret y deberá actualizarlo en su aplicación para validar las peticiones.",
                    "Confirmar reinicio de secret", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                if (confirmacion != DialogResult.Yes) return;

                ActualizarEstado("Reiniciando secret del webhook...");
                btnReiniciarSecret.Enabled = false;

                string evento = cmbEventoGestion.SelectedItem.ToString();

                var resultado = await rappiApi.ReiniciarSecretWebhookAsync(evento);
                
                try
                {
                    var secretData = JsonConvert.DeserializeObject<dynamic>(resultado);
                    string nuevoSecret = secretData != null && secretData.secret != null ? secretData.secret.ToString() : null;
                    
                    if (!string.IsNullOrEmpty(nuevoSecret))
                    {
                        MessageBox.Show($"Secret reiniciado exitosamente para el webhook '{evento}'.\n\nNuevo secret: {nuevoSecret}\n\nIMPORTANTE: Guarde este secret de forma segura y actualícelo en su aplicación.",
                            "Secret Reiniciado", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        MostrarExito($"Secret del webhook '{evento}' reiniciado exitosamente");
                    }
                }
                catch
                {
                    MostrarExito($"Secret del webhook '{evento}' reiniciado exitosamente");
                }
                
                // Runs after any of the three message paths and replaces any status text they set.
                ActualizarEstado("Secret reiniciado correctamente");
            }
            catch (Exception ex)
            {
                MostrarError("Error al reiniciar secret del webhook", ex);
            }
            finally
            {
                btnReiniciarSecret.Enabled = true;
            }
        }

        /// <summary>
        /// Copies the selected row into the management tab. The event combo moves to the entry
        /// whose text matches exactly, and the URL box gets the row's URL. An event that is not in
        /// the combo, or an empty cell, leaves that input as it was.
        /// </summary>
        private void dgvWebhooks_SelectionChanged(object sender, EventArgs e)
        {
            if (dgvWebhooks.SelectedRows.Count > 0)
            {
                var row = dgvWebhooks.SelectedRows[0];
                string evento = row.Cells["Event"].Value?.ToString();
                string url = row.Cells["Url"].Value?.ToString();

                if (!string.IsNullOrEmpty(evento))
                {
                    for (int i = 0; i < cmbEventoGestion.Items.Count; i++)
                    {
                        if (cmbEventoGestion.Items[i].ToString() == evento)
                        {
                            cmbEventoGestion.SelectedIndex = i;
                            break;
                        }
                    }
                }

                if (!string.IsNullOrEmpty(url))
                {
                    txtNuevaUrl.Text = url;
                }
            }
        }

        /// <summary>
        /// Prefills the scheme only when the box is empty and puts the caret after it, so text
        /// already typed is never replaced.
        /// </summary>
        private void txtWebhookUrl_Enter(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(txtWebhookUrl.Text))
            {
                txtWebhookUrl.Text = "https://";
                txtWebhookUrl.SelectionStart = txtWebhookUrl.Text.Length;
            }
        }

        /// <summary>
        /// Not attached to the box: it is optional and Agregar Tiendas sends any text in it as the
        /// new URL, so a scheme filled in by merely passing through the box would be sent.
        /// </summary>
        private void txtNuevaUrl_Enter(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(txtNuevaUrl.Text))
            {
                txtNuevaUrl.Text = "https://";
                txtNuevaUrl.SelectionStart = txtNuevaUrl.Text.Length;
            }
        }

        /// <summary>
        /// Leave only colors the box and updates the status. ValidarUrl's return value is ignored,
        /// so an invalid URL does not block Crear Webhook.
        /// </summary>
        private void txtWebhookUrl_Leave(object sender, EventArgs e)
        {
            ValidarUrl(txtWebhookUrl);
        }

        private void txtNuevaUrl_Leave(object sender, EventArgs e)
        {
            ValidarUrl(txtNuevaUrl);
        }

        private bool ValidarUrl(TextBox textBox)
        {
            if (!string.IsNullOrWhiteSpace(textBox.Text))
            {
                if (!Uri.TryCreate(textBox.Text, UriKind.Absolute, out var uri) ||
                    (uri.Scheme != Uri.UriSchemeHttp && uri.Scheme != Uri.UriSchemeHttps))
                {
                    textBox.BackColor = Color.LightPink;
                    ActualizarEstado("URL inválida - debe ser una URL completa (http:// o https://)");
                    return false;
                }
                else
                {
                    textBox.BackColor = SystemColors.Window;
                    ActualizarEstado("URL válida");
                    return true;
                }
            }
            else
            {
                textBox.BackColor = SystemColors.Window;
                return true;
            }
        }

        /// <summary>
        /// Blocks every typed character except digits, comma, space and backspace, which blocks
        /// Enter in this multiline box as well. char.IsDigit also accepts decimal digits from other
        /// scripts.
        /// </summary>
        private void txtTiendas_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!(char.IsDigit(e.KeyChar) || e.KeyChar == ',' || e.KeyChar == ' ' || e.KeyChar == (char)Keys.Back))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Applies the same filter as txtTiendas_KeyPress to the management store box.
        /// </summary>
        private void txtTiendasGestion_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!(char.IsDigit(e.KeyChar) || e.KeyChar == ',' || e.KeyChar == ' ' || e.KeyChar == (char)Keys.Back))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Reached only through Ctrl+E. Writes a header and one line per row of dtWebhooks, quoting
        /// only the URL so commas in it stay in one field; Active is written as True or False. The
        /// default file name carries the current local time to the second.
        /// </summary>
        private void ExportarWebhooks()
        {
            try
            {
                if (dtWebhooks.Rows.Count == 0)
                {
                    MessageBox.Show("No hay datos para exportar.", "Exportar", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                SaveFileDialog saveFileDialog = new SaveFileDialog();
                saveFileDialog.Filter = "Archivo CSV|*.csv";
                saveFileDialog.Title = "Exportar Webhooks";
                saveFileDialog.FileName = $"webhooks_rappi_{DateTime.Now:yyyyMMdd_HHmmss}.csv";

                if (saveFileDialog.ShowDialog() == DialogResult.OK)
                {
                    var csv = new StringBuilder();
                    csv.AppendLine("ID,Evento,URL,Activo,Fecha Creación,Fecha Actualización");
                    foreach (DataRow row in dtWebhooks.Rows)
                    {
                        csv.AppendLine($"{row["Id"]},{row["Event"]},\"{row["Url"]}\",{row["Active"]},{row["CreatedAt"]},{row["UpdatedAt"]}");
                    }
                    System.IO.File.WriteAllText(saveFileDialog.FileName, csv.ToString(), Encoding.UTF8);
                    MostrarExito($"Webhooks exportados exitosamente a: {saveFileDialog.FileName}");
                }
            }
            catch (Exception ex)
            {
                MostrarError("Error al exportar webhooks", ex);
            }
        }

        /// <summary>
        /// Clears the console where MostrarError and the query parser write their messages.
        /// </summary>
        private void LimpiarLogs()
        {
            Console.Clear();
            ActualizarEstado("Logs de consola limpiados");
        }

        /// <summary>
        /// F5 refreshes only while the query tab is shown and otherwise falls through to normal
        /// handling. The refresh handler is async void, so it returns at its first await and the
        /// key is consumed at once. Ctrl+E, Ctrl+L and Escape work on any tab.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            switch (keyData)
            {
                case Keys.F5:
                    if (tabControl.SelectedTab == tabConsultar)
                    {
                        btnRefrescar_Click(null, null);
                        return true;
                    }
                    break;
                case Keys.Control | Keys.E:
                    ExportarWebhooks();
                    return true;
                case Keys.Control | Keys.L:
                    LimpiarLogs();
                    return true;
                case Keys.Escape:
                    Close();
                    return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Disposes the API client before the base handler runs, ignoring any exception it throws
        /// so that closing always completes.
        /// </summary>
        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            try
            {
                if (rappiApi != null)
                {
                    rappiApi.Dispose();
                }
            }
            catch { }

            base.OnFormClosed(e);
        }

        /// <summary>
        /// Releases the designer container when disposing; the API client is released separately in
        /// OnFormClosed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the three-tab layout and wires the event handlers, suspending layout on every
        /// container while it is filled. pnlMain is added to the form before the header and status
        /// panels, so the Fill-docked panel takes only the space the Top and Bottom panels leave.
        /// Grid settings made here are applied again by ConfigurarDataGridView during Load.
        /// </summary>
        private void InitializeComponent()
        {
            pnlHeader = new Panel();
            lblTitle = new Label();
            pnlMain = new Panel();
            tabControl = new TabControl();
            tabConsultar = new TabPage();
            pnlConsultar = new Panel();
            dgvWebhooks = new DataGridView();
            pnlConsultarControls = new Panel();
            cmbEventoConsulta = new ComboBox();
            lblEventoConsulta = new Label();
            btnConsultarWebhooks = new Button();
            btnRefrescar = new Button();
            tabCrear = new TabPage();
            pnlCrear = new Panel();
            grpTiendas = new GroupBox();
            txtTiendas = new TextBox();
            lblTiendasInfo = new Label();
            grpWebhookInfo = new GroupBox();
            txtWebhookUrl = new TextBox();
            lblWebhookUrl = new Label();
            cmbEvento = new ComboBox();
            lblEvento = new Label();
            pnlCrearButtons = new Panel();
            btnCrearWebhook = new Button();
            tabGestionar = new TabPage();
            pnlGestionar = new Panel();
            grpAcciones = new GroupBox();
            pnlAccionesButtons = new Panel();
            btnReiniciarSecret = new Button();
            btnEliminarTiendas = new Button();
            btnAgregarTiendas = new Button();
            btnCambiarUrl = new Button();
            btnCambiarEstado = new Button();
            grpParametros = new GroupBox();
            txtNuevaUrl = new TextBox();
            lblNuevaUrl = new Label();
            txtTiendasGestion = new TextBox();
            lblTiendasGestion = new Label();
            cmbEventoGestion = new ComboBox();
            lblEventoGestion = new Label();
            pnlStatus = new Panel();
            lblStatus = new Label();
            pnlHeader.SuspendLayout();
            pnlMain.SuspendLayout();
            tabControl.SuspendLayout();
            tabConsultar.SuspendLayout();
            pnlConsultar.SuspendLayout();
            ((ISupportInitialize)dgvWebhooks).BeginInit();
            pnlConsultarControls.SuspendLayout();
            tabCrear.SuspendLayout();
            pnlCrear.SuspendLayout();
            grpTiendas.SuspendLayout();
            grpWebhookInfo.SuspendLayout();
            pnlCrearButtons.SuspendLayout();
            tabGestionar.SuspendLayout();
            pnlGestionar.SuspendLayout();
            grpAcciones.SuspendLayout();
            pnlAccionesButtons.SuspendLayout();
            grpParametros.SuspendLayout();
            pnlStatus.SuspendLayout();
            SuspendLayout();

            pnlHeader.BackColor = Color.FromArgb(41, 128, 185);
            pnlHeader.Controls.Add(lblTitle);
            pnlHeader.Dock = DockStyle.Top;
            pnlHeader.Location = new Point(0, 0);
            pnlHeader.Name = "pnlHeader";
            pnlHeader.Size = new Size(1200, 60);
            pnlHeader.TabIndex = 0;

            lblTitle.AutoSize = true;
            lblTitle.Font = new Font("Segoe UI", 18F, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            lblTitle.ForeColor = Color.White;
            lblTitle.Location = new Point(20, 15);
            lblTitle.Name = "lblTitle";
            lblTitle.Size = new Size(301, 32);
            lblTitle.TabIndex = 0;
            lblTitle.Text = "Gestión Webhooks Rappi";

            pnlMain.Controls.Add(tabControl);
            pnlMain.Dock = DockStyle.Fill;
            pnlMain.Location = new Point(0, 60);
            pnlMain.Name = "pnlMain";
            pnlMain.Padding = new Padding(20);
            pnlMain.Size = new Size(1200, 640);
            pnlMain.TabIndex = 1;

            tabControl.Controls.Add(tabConsultar);
            tabControl.Controls.Add(tabCrear);
            tabControl.Controls.Add(tabGestionar);
            tabControl.Dock = DockStyle.Fill;
            tabControl.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            tabControl.Location = new Point(20, 20);
            tabControl.Name = "tabControl";
            tabControl.SelectedIndex = 0;
            tabControl.Size = new Size(1160, 600);
            tabControl.TabIndex = 0;

            tabConsultar.Controls.Add(pnlConsultar);
            tabConsultar.Location = new Point(4, 26);
            tabConsultar.Name = "tabConsultar";
            tabConsultar.Padding = new Padding(3);
            tabConsultar.Size = new Size(1152, 570);
            tabConsultar.TabIndex = 0;
            tabConsultar.Text = "Consultar Webhooks";
            tabConsultar.UseVisualStyleBackColor = true;

            pnlConsultar.Controls.Add(dgvWebhooks);
            pnlConsultar.Controls.Add(pnlConsultarControls);
            pnlConsultar.Dock = DockStyle.Fill;
            pnlConsultar.Location = new Point(3, 3);
            pnlConsultar.Name = "pnlConsultar";
            pnlConsultar.Size = new Size(1146, 564);
            pnlConsultar.TabIndex = 0;

            dgvWebhooks.AllowUserToAddRows = false;
            dgvWebhooks.AllowUserToDeleteRows = false;
            dgvWebhooks.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dgvWebhooks.BackgroundColor = Color.White;
            dgvWebhooks.BorderStyle = BorderStyle.None;
            dgvWebhooks.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgvWebhooks.Dock = DockStyle.Fill;
            dgvWebhooks.Location = new Point(0, 80);
            dgvWebhooks.Name = "dgvWebhooks";
            dgvWebhooks.ReadOnly = true;
            dgvWebhooks.RowHeadersVisible = false;
            dgvWebhooks.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgvWebhooks.Size = new Size(1146, 484);
            dgvWebhooks.TabIndex = 1;
            dgvWebhooks.SelectionChanged += new EventHandler(dgvWebhooks_SelectionChanged);

            pnlConsultarControls.Controls.Add(cmbEventoConsulta);
            pnlConsultarControls.Controls.Add(lblEventoConsulta);
            pnlConsultarControls.Controls.Add(btnConsultarWebhooks);
            pnlConsultarControls.Controls.Add(btnRefrescar);
            pnlConsultarControls.Dock = DockStyle.Top;
            pnlConsultarControls.Location = new Point(0, 0);
            pnlConsultarControls.Name = "pnlConsultarControls";
            pnlConsultarControls.Size = new Size(1146, 80);
            pnlConsultarControls.TabIndex = 0;

            cmbEventoConsulta.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbEventoConsulta.Font = new Font("Segoe UI", 9F);
            cmbEventoConsulta.FormattingEnabled = true;
            cmbEventoConsulta.Location = new Point(20, 35);
            cmbEventoConsulta.Name = "cmbEventoConsulta";
            cmbEventoConsulta.Size = new Size(200, 23);
            cmbEventoConsulta.TabIndex = 3;

            lblEventoConsulta.AutoSize = true;
            lblEventoConsulta.Font = new Font("Segoe UI", 9F, FontStyle.Bold);
            lblEventoConsulta.Location = new Point(20, 15);
            lblEventoConsulta.Name = "lblEventoConsulta";
            lblEventoConsulta.Size = new Size(108, 15);
            lblEventoConsulta.TabIndex = 2;
            lblEventoConsulta.Text = "Evento (Opcional):";

            btnConsultarWebhooks.BackColor = Color.FromArgb(52, 152, 219);
            btnConsultarWebhooks.FlatAppearance.BorderSize = 0;
            btnConsultarWebhooks.FlatStyle = FlatStyle.Flat;
            btnConsultarWebhooks.Font = new Font("Segoe UI", 9F, FontStyle.Bold);
            btnConsultarWebhooks.ForeColor = Color.White;
            btnConsultarWebhooks.Location = new Point(240, 35);
            btnConsultarWebhooks.Name = "btnConsultarWebhooks";
            btnConsultarWebhooks.Size = new Size(120, 30);
            btnConsultarWebhooks.TabIndex = 0;
            btnConsultarWebhooks.Text = "Consultar";
            btnConsultarWebhooks.UseVisualStyleBackColor = false;
            btnConsultarWebhooks.Click += new EventHandler(btnConsultarWebhooks_Click);

            btnRefrescar.BackColor = Color.FromArgb(46, 204, 113);
            btnRefrescar.FlatAppearance.BorderSize = 0;
            btnRefrescar.FlatStyle = FlatStyle.Flat;
            btnRefrescar.Font = new Font("Segoe UI", 9F, FontStyle.Bold);
            btnRefrescar.ForeColor = Color.White;
            btnRefrescar.Location = new Point(370, 35);
            btnRefrescar.Name = "btnRefrescar";
            btnRefrescar.Size = new Size(100, 30);
            btnRefrescar.TabIndex = 1;
            btnRefrescar.Text = "Refrescar";
            btnRefrescar.UseVisualStyleBackColor = false;
            btnRefrescar.Click += new EventHandler(btnRefrescar_Click);

            tabCrear.Controls.Add(pnlCrear);
            tabCrear.Location = new Point(4, 26);
            tabCrear.Name = "tabCrear";
            tabCrear.Padding = new Padding(3);
            tabCrear.Size = new Size(1152, 570);
            tabCrear.TabIndex = 1;
            tabCrear.Text = "Crear Webhook";
            tabCrear.UseVisualStyleBackColor = true;

            pnlCrear.Controls.Add(grpTiendas);
            pnlCrear.Controls.Add(grpWebhookInfo);
            pnlCrear.Controls.Add(pnlCrearButtons);
            pnlCrear.Dock = DockStyle.Fill;
            pnlCrear.Location = new Point(3, 3);
            pnlCrear.Name = "pnlCrear";
            pnlCrear.Padding = new Padding(20);
            pnlCrear.Size = new Size(1146, 564);
            pnlCrear.TabIndex = 0;

            grpTiendas.Controls.Add(txtTiendas);
            grpTiendas.Controls.Add(lblTiendasInfo);
            grpTiendas.Font = new Font("Segoe UI", 10F, FontStyle.Bold);
            grpTiendas.Location = new Point(20, 180);
            grpTiendas.Name = "grpTiendas";
            grpTiendas.Size = new Size(600, 120);
            grpTiendas.TabIndex = 2;
            grpTiendas.TabStop = false;
            grpTiendas.Text = "Tiendas";

            txtTiendas.Font = new Font("Segoe UI", 9F);
            txtTiendas.Location = new Point(20, 50);
            txtTiendas.Multiline = true;
            txtTiendas.Name = "txtTiendas";
            txtTiendas.ScrollBars = ScrollBars.Vertical;
            txtTiendas.Size = new Size(560, 60);
            txtTiendas.TabIndex = 1;
            txtTiendas.KeyPress += new KeyPressEventHandler(txtTiendas_KeyPress);

            lblTiendasInfo.AutoSize = true;
            lblTiendasInfo.Font = new Font("Segoe UI", 8F, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            lblTiendasInfo.ForeColor = Color.Gray;
            lblTiendasInfo.Location = new Point(20, 30);
            lblTiendasInfo.Name = "lblTiendasInfo";
            lblTiendasInfo.Size = new Size(300, 13);
            lblTiendasInfo.TabIndex = 0;
            lblTiendasInfo.Text = "IDs de tiendas separados por comas (ej: 1000, 1001, 1002)";

            grpWebhookInfo.Controls.Add(txtWebhookUrl);
            grpWebhookInfo.Controls.Add(lblWebhookUrl);
            grpWebhookInfo.Controls.Add(cmbEvento);
            grpWebhookInfo.Controls.Add(lblEvento);
            grpWebhookInfo.Font = new Font("Segoe UI", 10F, FontStyle.Bold);
            grpWebhookInfo.Location = new Point(20, 20);
            grpWebhookInfo.Name = "grpWebhookInfo";
            grpWebhookInfo.Size = new Size(600, 140);
            grpWebhookInfo.TabIndex = 1;
            grpWebhookInfo.TabStop = false;
            grpWebhookInfo.Text = "Información del Webhook";

            txtWebhookUrl.Font = new Font("Segoe UI", 9F);
            txtWebhookUrl.Location = new Point(20, 100);
            txtWebhookUrl.Name = "txtWebhookUrl";
            txtWebhookUrl.Size = new Size(560, 23);
            txtWebhookUrl.TabIndex = 3;
            txtWebhookUrl.Enter += new EventHandler(txtWebhookUrl_Enter);
            txtWebhookUrl.Leave += new EventHandler(txtWebhookUrl_Leave);

            lblWebhookUrl.AutoSize = true;
            lblWebhookUrl.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            lblWebhookUrl.Location = new Point(20, 80);
            lblWebhookUrl.Name = "lblWebhookUrl";
            lblWebhookUrl.Size = new Size(85, 15);
            lblWebhookUrl.TabIndex = 2;
            lblWebhookUrl.Text = "URL Webhook:";

            cmbEvento.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbEvento.Font = new Font("Segoe UI", 9F);
            cmbEvento.FormattingEnabled = true;
            cmbEvento.Location = new Point(20, 45);
            cmbEvento.Name = "cmbEvento";
            cmbEvento.Size = new Size(200, 23);
            cmbEvento.TabIndex = 1;

            lblEvento.AutoSize = true;
            lblEvento.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            lblEvento.Location = new Point(20, 25);
            lblEvento.Name = "lblEvento";
            lblEvento.Size = new Size(46, 15);
            lblEvento.TabIndex = 0;
            lblEvento.Text = "Evento:";

            pnlCrearButtons.Controls.Add(btnCrearWebhook);
            pnlCrearButtons.Dock = DockStyle.Bottom;
            pnlCrearButtons.Location = new Point(20, 494);
            pnlCrearButtons.Name = "pnlCrearButtons";
            pnlCrearButtons.Size = new Size(1106, 50);
            pnlCrearButtons.TabIndex = 0;

            btnCrearWebhook.BackColor = Color.FromArgb(46, 204, 113);
            btnCrearWebhook.FlatAppearance.BorderSize = 0;
            btnCrearWebhook.FlatStyle = FlatStyle.Flat;
            btnCrearWebhook.Font = new Font("Segoe UI", 10F, FontStyle.Bold);
            btnCrearWebhook.ForeColor = Color.White;
            btnCrearWebhook.Location = new Point(0, 10);
            btnCrearWebhook.Name = "btnCrearWebhook";
            btnCrearWebhook.Size = new Size(150, 40);
            btnCrearWebhook.TabIndex = 0;
            btnCrearWebhook.Text = "Crear Webhook";
            btnCrearWebhook.UseVisualStyleBackColor = false;
            btnCrearWebhook.Click += new EventHandler(btnCrearWebhook_Click);

            tabGestionar.Controls.Add(pnlGestionar);
            tabGestionar.Location = new Point(4, 26);
            tabGestionar.Name = "tabGestionar";
            tabGestionar.Size = new Size(1152, 570);
            tabGestionar.TabIndex = 2;
            tabGestionar.Text = "Gestionar Webhooks";
            tabGestionar.UseVisualStyleBackColor = true;

            pnlGestionar.Controls.Add(grpAcciones);
            pnlGestionar.Controls.Add(grpParametros);
            pnlGestionar.Dock = DockStyle.Fill;
            pnlGestionar.Location = new Point(0, 0);
            pnlGestionar.Name = "pnlGestionar";
            pnlGestionar.Padding = new Padding(20);
            pnlGestionar.Size = new Size(1152, 570);
            pnlGestionar.TabIndex = 0;

            grpAcciones.Controls.Add(pnlAccionesButtons);
            grpAcciones.Font = new Font("Segoe UI", 10F, FontStyle.Bold);
            grpAcciones.Location = new Point(20, 240);
            grpAcciones.Name = "grpAcciones";
            grpAcciones.Size = new Size(800, 200);
            grpAcciones.TabIndex = 1;
            grpAcciones.TabStop = false;
            grpAcciones.Text = "Acciones";

            pnlAccionesButtons.Controls.Add(btnReiniciarSecret);
            pnlAccionesButtons.Controls.Add(btnEliminarTiendas);
            pnlAccionesButtons.Controls.Add(btnAgregarTiendas);
            pnlAccionesButtons.Controls.Add(btnCambiarUrl);
            pnlAccionesButtons.Controls.Add(btnCambiarEstado);
            pnlAccionesButtons.Dock = DockStyle.Fill;
            pnlAccionesButtons.Location = new Point(3, 21);
            pnlAccionesButtons.Name = "pnlAccionesButtons";
            pnlAccionesButtons.Padding = new Padding(20);
            pnlAccionesButtons.Size = new Size(794, 176);
            pnlAccionesButtons.TabIndex = 0;

            btnReiniciarSecret.BackColor = Color.FromArgb(155, 89, 182);
            btnReiniciarSecret.FlatAppearance.BorderSize = 0;
            btnReiniciarSecret.FlatStyle = FlatStyle.Flat;
            btnReiniciarSecret.Font = new Font("Segoe UI", 9F, FontStyle.Bold);
            btnReiniciarSecret.ForeColor = Color.White;
            btnReiniciarSecret.Location = new Point(420, 60);
            btnReiniciarSecret.Name = "btnReiniciarSecret";
            btnReiniciarSecret.Size = new Size(150, 40);
            btnReiniciarSecret.TabIndex = 4;
            btnReiniciarSecret.Text = "Reiniciar Secret";
            btnReiniciarSecret.UseVisualStyleBackColor = false;
            btnReiniciarSecret.Click += new EventHandler(btnReiniciarSecret_Click);

            btnEliminarTiendas.BackColor = Color.FromArgb(231, 76, 60);
            btnEliminarTiendas.FlatAppearance.BorderSize = 0;
            btnEliminarTiendas.FlatStyle = FlatStyle.Flat;
            btnEliminarTiendas.Font = new Font("Segoe UI", 9F, FontStyle.Bold);
            btnEliminarTiendas.ForeColor = Color.White;
            btnEliminarTiendas.Location = new Point(220, 60);
            btnEliminarTiendas.Name = "btnEliminarTiendas";
            btnEliminarTiendas.Size = new Size(150, 40);
            btnEliminarTiendas.TabIndex = 3;
            btnEliminarTiendas.Text = "Eliminar Tiendas";
            btnEliminarTiendas.UseVisualStyleBackColor = false;
            btnEliminarTiendas.Click += new EventHandler(btnEliminarTiendas_Click);

            btnAgregarTiendas.BackColor = Color.FromArgb(46, 204, 113);
            btnAgregarTiendas.FlatAppearance.BorderSize = 0;
            btnAgregarTiendas.FlatStyle = FlatStyle.Flat;
            btnAgregarTiendas.Font = new Font("Segoe UI", 9F, FontStyle.Bold);
            btnAgregarTiendas.ForeColor = Color.White;
            btnAgregarTiendas.Location = new Point(20, 60);
            btnAgregarTiendas.Name = "btnAgregarTiendas";
            btnAgregarTiendas.Size = new Size(150, 40);
            btnAgregarTiendas.TabIndex = 2;
            btnAgregarTiendas.Text = "Agregar Tiendas";
            btnAgregarTiendas.UseVisualStyleBackColor = false;
            btnAgregarTiendas.Click += new EventHandler(btnAgregarTiendas_Click);

            btnCambiarUrl.BackColor = Color.FromArgb(243, 156, 18);
            btnCambiarUrl.FlatAppearance.BorderSize = 0;
            btnCambiarUrl.FlatStyle = FlatStyle.Flat;
            btnCambiarUrl.Font = new Font("Segoe UI", 9F, FontStyle.Bold);
            btnCambiarUrl.ForeColor = Color.White;
            btnCambiarUrl.Location = new Point(220, 20);
            btnCambiarUrl.Name = "btnCambiarUrl";
            btnCambiarUrl.Size = new Size(150, 40);
            btnCambiarUrl.TabIndex = 1;
            btnCambiarUrl.Text = "Cambiar URL";
            btnCambiarUrl.UseVisualStyleBackColor = false;
            btnCambiarUrl.Click += new EventHandler(btnCambiarUrl_Click);

            btnCambiarEstado.BackColor = Color.FromArgb(52, 152, 219);
            btnCambiarEstado.FlatAppearance.BorderSize = 0;
            btnCambiarEstado.FlatStyle = FlatStyle.Flat;
            btnCambiarEstado.Font = new Font("Segoe UI", 9F, FontStyle.Bold);
            btnCambiarEstado.ForeColor = Color.White;
            btnCambiarEstado.Location = new Point(20, 20);
            btnCambiarEstado.Name = "btnCambiarEstado";
            btnCambiarEstado.Size = new Size(150, 40);
            btnCambiarEstado.TabIndex = 0;
            btnCambiarEstado.Text = "Cambiar Estado";
            btnCambiarEstado.UseVisualStyleBackColor = false;
            btnCambiarEstado.Click += new EventHandler(btnCambiarEstado_Click);

            grpParametros.Controls.Add(txtNuevaUrl);
            grpParametros.Controls.Add(lblNuevaUrl);
            grpParametros.Controls.Add(txtTiendasGestion);
            grpParametros.Controls.Add(lblTiendasGestion);
            grpParametros.Controls.Add(cmbEventoGestion);
            grpParametros.Controls.Add(lblEventoGestion);
            grpParametros.Font = new Font("Segoe UI", 10F, FontStyle.Bold);
            grpParametros.Location = new Point(20, 20);
            grpParametros.Name = "grpParametros";
            grpParametros.Size = new Size(800, 200);
            grpParametros.TabIndex = 0;
            grpParametros.TabStop = false;
            grpParametros.Text = "Parámetros";

            txtNuevaUrl.Font = new Font("Segoe UI", 9F);
            txtNuevaUrl.Location = new Point(20, 160);
            txtNuevaUrl.Name = "txtNuevaUrl";
            txtNuevaUrl.Size = new Size(750, 23);
            txtNuevaUrl.TabIndex = 5;
            txtNuevaUrl.Leave += new EventHandler(txtNuevaUrl_Leave);

            lblNuevaUrl.AutoSize = true;
            lblNuevaUrl.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            lblNuevaUrl.Location = new Point(20, 140);
            lblNuevaUrl.Name = "lblNuevaUrl";
            lblNuevaUrl.Size = new Size(148, 15);
            lblNuevaUrl.TabIndex = 4;
            lblNuevaUrl.Text = "Nueva URL (para cambiar):";

            txtTiendasGestion.Font = new Font("Segoe UI", 9F);
            txtTiendasGestion.Location = new Point(20, 100);
            txtTiendasGestion.Name = "txtTiendasGestion";
            txtTiendasGestion.Size = new Size(750, 23);
            txtTiendasGestion.TabIndex = 3;
            txtTiendasGestion.KeyPress += new KeyPressEventHandler(txtTiendasGestion_KeyPress);

            lblTiendasGestion.AutoSize = true;
            lblTiendasGestion.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            lblTiendasGestion.Location = new Point(20, 80);
            lblTiendasGestion.Name = "lblTiendasGestion";
            lblTiendasGestion.Size = new Size(278, 15);
            lblTiendasGestion.TabIndex = 2;
            lblTiendasGestion.Text = "Tiendas (separadas por comas, ej: 1000, 1001, 1002):";

            cmbEventoGestion.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbEventoGestion.Font = new Font("Segoe UI", 9F);
            cmbEventoGestion.FormattingEnabled = true;
            cmbEventoGestion.Location = new Point(20, 45);
            cmbEventoGestion.Name = "cmbEventoGestion";
            cmbEventoGestion.Size = new Size(200, 23);
            cmbEventoGestion.TabIndex = 1;

            lblEventoGestion.AutoSize = true;
            lblEventoGestion.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            lblEventoGestion.Location = new Point(20, 25);
            lblEventoGestion.Name = "lblEventoGestion";
            lblEventoGestion.Size = new Size(46, 15);
            lblEventoGestion.TabIndex = 0;
            lblEventoGestion.Text = "Evento:";

            pnlStatus.BackColor = Color.FromArgb(236, 240, 241);
            pnlStatus.Controls.Add(lblStatus);
            pnlStatus.Dock = DockStyle.Bottom;
            pnlStatus.Location = new Point(0, 700);
            pnlStatus.Name = "pnlStatus";
            pnlStatus.Size = new Size(1200, 30);
            pnlStatus.TabIndex = 2;

            lblStatus.AutoSize = true;
            lblStatus.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            lblStatus.Location = new Point(20, 8);
            lblStatus.Name = "lblStatus";
            lblStatus.Size = new Size(32, 15);
            lblStatus.TabIndex = 0;
            lblStatus.Text = "Listo";

            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.White;
            ClientSize = new Size(1200, 730);
            Controls.Add(pnlMain);
            Controls.Add(pnlHeader);
            Controls.Add(pnlStatus);
            MinimumSize = new Size(1200, 730);
            Name = "drarolorWebhooksRappi";
            ShowIcon = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Gestión Webhooks Rappi";
            Load += new EventHandler(drarolorWebhooksRappi_Load);

            pnlHeader.ResumeLayout(false);
            pnlHeader.PerformLayout();
            pnlMain.ResumeLayout(false);
            tabControl.ResumeLayout(false);
            tabConsultar.ResumeLayout(false);
            pnlConsultar.ResumeLayout(false);
            ((ISupportInitialize)dgvWebhooks).EndInit();
            pnlConsultarControls.ResumeLayout(false);
            pnlConsultarControls.PerformLayout();
            tabCrear.ResumeLayout(false);
            pnlCrear.ResumeLayout(false);
            grpTiendas.ResumeLayout(false);
            grpTiendas.PerformLayout();
            grpWebhookInfo.ResumeLayout(false);
            grpWebhookInfo.PerformLayout();
            pnlCrearButtons.ResumeLayout(false);
            tabGestionar.ResumeLayout(false);
            pnlGestionar.ResumeLayout(false);
            grpAcciones.ResumeLayout(false);
            pnlAccionesButtons.ResumeLayout(false);
            grpParametros.ResumeLayout(false);
            grpParametros.PerformLayout();
            pnlStatus.ResumeLayout(false);
            pnlStatus.PerformLayout();
            ResumeLayout(false);
        }
    }
}
