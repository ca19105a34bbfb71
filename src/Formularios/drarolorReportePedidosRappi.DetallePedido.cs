/*
 * Filters the form's order table by reception date and an optional status, recounts the status
 * totals, exports the visible grid to CSV, and opens a detail window for an order when its detail
 * cell is clicked. dtPedidosOriginal stays as the unfiltered source: AplicarFiltros builds
 * dtPedidos from it through a DataView, then calls ProcesarDatos and ActualizarEstadisticas, which
 * both read dtPedidos. The detail window is built in code and filled from the row's JsonCompleto
 * text. It is shown without blocking, and its history list is then filled by an awaited call to
 * clsRappiApi.ConsultarEventosOrdenAsync. Most failures go to MostrarError, but a failed history
 * load is written into the detail window's own list.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using SELRAZO.ReglasNegocio;
using Newtonsoft.Json;

namespace SELRAZO.Formularios
{
    public partial class drarolorReportePedidosRappi : Form
    {
        /// <summary>
        /// Rebuilds dtPedidos as the subset of dtPedidosOriginal that matches the date pickers and
        /// the status combo, then reprocesses and recounts it, so the filter always starts from the
        /// full data and never narrows an earlier result.
        /// </summary>
        private void AplicarFiltros()
        {
            // With no data loaded there is nothing to filter, and dtPedidos is left as it is.
            if (dtPedidosOriginal == null) return;
            
            try
            {
                // Crear una vista de datos para filtrar
                DataView dv = new DataView(dtPedidosOriginal);
                
                // Aplicar filtro de fechas y estado
                DateTime fechaDesde = dtpFechaDesde.Value.Date;
                // The end bound is the last second of the chosen day: a "hasta" day D becomes D at
                // 23:59:59, while "desde" is D at midnight, so every order received on either end
                // day is included.
                DateTime fechaHasta = dtpFechaHasta.Value.Date.AddDays(1).AddSeconds(-1);
                // Both bounds are inclusive, and the start bound is written with the date part
                // only, which the filter reads as midnight.
                string filtro = $"FechaRecepcion >= '{fechaDesde:yyyy-MM-dd}' AND FechaRecepcion <= '{fechaHasta:yyyy-MM-dd HH:mm:ss}'";
                
                // Index 0 of the status combo means no status filter, and btnLimpiar_Click resets
                // the combo to it. Any other item's text must equal the Estado value exactly.
                if (cmbEstado.SelectedIndex > 0)
                {
                    string estado = cmbEstado.SelectedItem.ToString();
                    filtro += $" AND Estado = '{estado}'";
                }
                
                // An expression that cannot be parsed or compared throws here and sends control to
                // the catch below.
                dv.RowFilter = filtro;
                
                // Actualizar datos filtrados
                dtPedidos = dv.ToTable();
                
                // Procesar nuevamente con los datos filtrados
                ProcesarDatos();
                // Runs after ProcesarDatos so that both work on the same newly filtered dtPedidos.
                ActualizarEstadisticas();
            }
            catch (Exception ex)
            {
                // On any failure, the full unfiltered data is restored and processed again so the
                // grid and counters still agree, and then the error is reported.
                dtPedidos = dtPedidosOriginal.Copy();
                ProcesarDatos();
                ActualizarEstadisticas();
                MostrarError(ex);
            }
        }

        /// <summary>
        /// Counts the rows of dtPedidos by Estado, ignoring case. The total includes rows with any
        /// status, so it can exceed aceptados plus rechazados: rows "Aceptado", "RECHAZADO" and
        /// "Pendiente" give total 3, aceptados 1, rechazados 1.
        /// </summary>
        private void ActualizarEstadisticas()
        {
            if (dtPedidos == null) return;
            
            try
            {
                // Calcular estadísticas
                int total = dtPedidos.Rows.Count;
                // Only the two status words compared below are counted separately; every other
                // value counts only toward the total.
                int aceptados = 0;
                int rechazados = 0;
                
                foreach (DataRow row in dtPedidos.Rows)
                {
                    // Lowercasing makes the comparison ignore case. A DBNull value turns into an
                    // empty string and so counts only toward the total.
                    string estado = row["Estado"].ToString().ToLower();
                    if (estado == "aceptado") aceptados++;
                    else if (estado == "rechazado") rechazados++;
                }
                
                // Actualizar labels
                lblTotalCount.Text = total.ToString();
                lblAceptadosCount.Text = aceptados.ToString();
                lblRechazadosCount.Text = rechazados.ToString();
            }
            catch (Exception ex)
            {
                MostrarError(ex);
            }
        }

        /// <summary>
        /// Reloads through CargarDatos. The status text is set only if that call returns without
        /// throwing.
        /// </summary>
        private void btnFiltrar_Click(object sender, EventArgs e)
        {
            try
            {
                CargarDatos();
                lblStatus.Text = "Filtros aplicados correctamente";
            }
            catch (Exception ex)
            {
                MostrarError(ex);
            }
        }

        private void btnLimpiar_Click(object sender, EventArgs e)
        {
            try
            {
                // Resets the range to the last month up to now and the status to index 0 (no
                // filter), then reloads with those values.
                dtpFechaDesde.Value = DateTime.Now.AddMonths(-1);
                dtpFechaHasta.Value = DateTime.Now;
                cmbEstado.SelectedIndex = 0;
                CargarDatos();
                lblStatus.Text = "Filtros limpiados";
            }
            catch (Exception ex)
            {
                MostrarError(ex);
            }
        }        
        
        /// <summary>
        /// Refuses to export an empty grid, asks for a target path with a time-stamped default
        /// name, and writes the grid through ExportarACSV.
        /// </summary>
        private void btnExportarExcel_Click(object sender, EventArgs e)
        {
            try
            {
                if (dgvPedidos.Rows.Count == 0)
                {
                    MessageBox.Show("No hay datos para exportar.", "Información", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                SaveFileDialog sfd = new SaveFileDialog();
                sfd.Filter = "Archivos CSV (*.csv)|*.csv|Todos los archivos (*.*)|*.*";
                // The default name carries the current time down to the second, so repeated
                // exports in the same folder do not suggest the same name unless they happen
                // within one second.
                sfd.FileName = $"ReportePedidosRappi_{DateTime.Now:yyyyMMdd_HHmmss}.csv";

                if (sfd.ShowDialog() == DialogResult.OK)
                {
                    // The success message and status text are reached only if writing finished
                    // without an exception.
                    ExportarACSV(sfd.FileName);
                    MessageBox.Show("Archivo exportado exitosamente.", "Éxito", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    lblStatus.Text = "Archivo exportado correctamente";
                }
            }
            catch (Exception ex)
            {
                MostrarError(ex);
            }
        }

        /// <summary>
        /// Writes the grid as CSV in UTF-8, replacing any existing file at the path because append
        /// is false: first one header line, then one line for each grid row.
        /// </summary>
        private void ExportarACSV(string rutaArchivo)
        {
            using (StreamWriter sw = new StreamWriter(rutaArchivo, false, System.Text.Encoding.UTF8))
            {
                // Escribir encabezados (excluyendo la columna de botón)
                string[] encabezados = new string[dgvPedidos.Columns.Count - 1];
                // Only the last column by position is left out, so the detail button column must
                // stay last in the grid; otherwise a data column would be dropped instead.
                for (int i = 0; i < dgvPedidos.Columns.Count - 1; i++)
                {
                    encabezados[i] = dgvPedidos.Columns[i].HeaderText;
                }
                // Header texts are written as they are, without the quoting that is applied to
                // data cells.
                sw.WriteLine(string.Join(",", encabezados));

                // Escribir datos
                foreach (DataGridViewRow row in dgvPedidos.Rows)
                {
                    string[] valores = new string[dgvPedidos.Columns.Count - 1];
                    // Each cell is always wrapped in quotes with inner quotes doubled. A value He
                    // said "hi" becomes "He said ""hi""", so commas inside a value stay within one
                    // field.
                    for (int i = 0; i < dgvPedidos.Columns.Count - 1; i++)
                    {
                        // A null cell value is written as an empty quoted field.
                        valores[i] = row.Cells[i].Value?.ToString() ?? "";
                        // Entrecomillar los valores y escapar comillas
                        valores[i] = "\"" + valores[i].Replace("\"", "\"\"") + "\"";
                    }
                    // Cells follow the same column order as the header line, so the values line up
                    // with their headers.
                    sw.WriteLine(string.Join(",", valores));
                }
            }
        }

        /// <summary>
        /// Reacts only to clicks on a data row in the colVerDetalle column, and opens the detail
        /// window for that row's colOrderId.
        /// </summary>
        private void dgvPedidos_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // RowIndex is -1 for the header row, so clicking a column header never opens a
                // detail window.
                if (e.RowIndex >= 0 && e.ColumnIndex == dgvPedidos.Columns["colVerDetalle"].Index)
                {
                    // Obtener el ID del pedido
                    var orderId = dgvPedidos.Rows[e.RowIndex].Cells["colOrderId"].Value;
                    // A null or empty order id is ignored without any message.
                    if (orderId != null)
                    {
                        string orderIdStr = orderId.ToString();
                        if (!string.IsNullOrEmpty(orderIdStr))
                        {
                            MostrarDetallePedido(orderIdStr);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MostrarError(ex);
            }
        }

        /// <summary>
        /// Looks up the order in dtPedidosOriginal rather than in the filtered table and builds a
        /// detail window in code. If no row matches, nothing is shown, and if several match, only
        /// the first is used.
        /// </summary>
        private void MostrarDetallePedido(string orderId)
        {
            try
            {
                // Buscar el detalle completo del pedido en los datos originales
                DataRow[] filas = dtPedidosOriginal.Select($"OrderId = '{orderId}'");
                // The order id is placed inside quotes in the Select expression, so it is compared
                // as text against the OrderId column.
                if (filas.Length > 0)
                {
                    DataRow row = filas[0];
                    // The same JSON text feeds both the basic information block and the product
                    // list.
                    string jsonCompleto = row["JsonCompleto"].ToString();
                    
                    // Crear un formulario para mostrar los detalles
                    Form frmDetalles = new Form();
                    frmDetalles.Text = "Detalles de la Orden Rappi";
                    frmDetalles.Size = new Size(750, 850);
                    frmDetalles.StartPosition = FormStartPosition.CenterParent;
                    frmDetalles.FormBorderStyle = FormBorderStyle.Sizable;
                    // The minimum size keeps the window tall enough for the fixed layout below to
                    // stay usable.
                    frmDetalles.MinimumSize = new Size(700, 700);
                    frmDetalles.MaximizeBox = true;                    frmDetalles.BackColor = Color.White;
                    frmDetalles.ShowIcon = false;
                    
                    // Panel de título
                    Panel pnlTitulo = new Panel();
                    pnlTitulo.BackColor = Color.FromArgb(255, 90, 0); // Color naranja de Rappi
                    pnlTitulo.Location = new Point(0, 0);
                    pnlTitulo.Size = new Size(750, 70);
                    // Anchored left and right so the colored title bar stretches when the window
                    // is resized.
                    pnlTitulo.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
                    
                    Label lblTituloForm = new Label();
                    lblTituloForm.Text = $"ORDEN RAPPI #{orderId}";
                    lblTituloForm.ForeColor = Color.White;
                    lblTituloForm.Font = new Font("Segoe UI", 14F, FontStyle.Bold);
                    lblTituloForm.Location = new Point(20, 20);
                    lblTituloForm.AutoSize = true;
                    pnlTitulo.Controls.Add(lblTituloForm);
                    
                    frmDetalles.Controls.Add(pnlTitulo);
                    
                    // Panel principal con scroll
                    Panel pnlPrincipal = new Panel();
                    pnlPrincipal.Location = new Point(10, 80);
                    pnlPrincipal.Size = new Size(720, 650);
                    // Anchored on all four sides so the panel grows with the window. AutoScroll is
                    // needed because the history list ends at 520 + 200 = 720 pixels, which is
                    // past the panel's height of 650.
                    pnlPrincipal.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
                    pnlPrincipal.AutoScroll = true;
                    pnlPrincipal.BorderStyle = BorderStyle.FixedSingle;
                    pnlPrincipal.BackColor = Color.White;
                    
                    // Panel superior para información básica
                    Panel pnlInfoBasica = new Panel();
                    pnlInfoBasica.Location = new Point(10, 10);
                    pnlInfoBasica.Size = new Size(680, 220);
                    pnlInfoBasica.BorderStyle = BorderStyle.FixedSingle;
                    pnlInfoBasica.BackColor = Color.FromArgb(248, 248, 252);
                      // Información básica
                    string infoBasica = GenerarInformacionBasica(jsonCompleto, row);
                    Label lblInfoBasica = new Label();
                    lblInfoBasica.Text = infoBasica;
                    lblInfoBasica.Location = new Point(15, 15);
                    lblInfoBasica.Size = new Size(650, 190);
                    lblInfoBasica.Font = new Font("Segoe UI", 10F);
                    lblInfoBasica.ForeColor = Color.FromArgb(60, 60, 60);
                    lblInfoBasica.AutoSize = false;
                    lblInfoBasica.UseMnemonic = false; // Para evitar interpretación de &
                    pnlInfoBasica.Controls.Add(lblInfoBasica);
                    
                    pnlPrincipal.Controls.Add(pnlInfoBasica);
                    
                    // Label para productos
                    Label lblProductos = new Label();
                    lblProductos.Text = "PRODUCTOS DEL PEDIDO:";
                    lblProductos.Location = new Point(10, 250);
                    lblProductos.Size = new Size(300, 25);
                    lblProductos.Font = new Font("Segoe UI", 12F, FontStyle.Bold);
                    lblProductos.ForeColor = Color.FromArgb(255, 90, 0);
                    pnlPrincipal.Controls.Add(lblProductos);
                    
                    // ListBox para productos
                    ListBox lstProductos = new ListBox();
                    lstProductos.Location = new Point(10, 285);
                    lstProductos.Size = new Size(680, 180);
                    lstProductos.Font = new Font("Segoe UI", 10F);
                    lstProductos.BackColor = Color.FromArgb(250, 250, 253);
                    lstProductos.BorderStyle = BorderStyle.FixedSingle;
                    
                    // Cargar productos detallados
                    CargarProductosEnLista(lstProductos, jsonCompleto);
                    pnlPrincipal.Controls.Add(lstProductos);
                    
                    // Label para historial
                    Label lblHistorial = new Label();
                    lblHistorial.Text = "HISTORIAL DEL PEDIDO:";
                    lblHistorial.Location = new Point(10, 485);
                    lblHistorial.Size = new Size(300, 25);
                    lblHistorial.Font = new Font("Segoe UI", 12F, FontStyle.Bold);
                    lblHistorial.ForeColor = Color.FromArgb(255, 90, 0);
                    pnlPrincipal.Controls.Add(lblHistorial);

                    // Panel de carga para eventos
                    Panel pnlLoading = new Panel();
                    pnlLoading.Location = new Point(10, 520);
                    pnlLoading.Size = new Size(680, 40);
                    pnlLoading.BackColor = Color.FromArgb(248, 249, 250);
                    pnlLoading.BorderStyle = BorderStyle.FixedSingle;
                    
                    Label lblLoading = new Label();
                    lblLoading.Text = "Cargando historial del pedido...";
                    lblLoading.Location = new Point(20, 10);
                    lblLoading.Font = new Font("Segoe UI", 10F, FontStyle.Italic);
                    lblLoading.ForeColor = Color.FromArgb(108, 117, 125);
                    lblLoading.AutoSize = true;
                    pnlLoading.Controls.Add(lblLoading);
                    pnlPrincipal.Controls.Add(pnlLoading);

                    // ListBox para eventos (inicialmente oculto)
                    ListBox lstEventos = new ListBox();
                    lstEventos.Location = new Point(10, 520);
                    lstEventos.Size = new Size(680, 200);
                    lstEventos.Font = new Font("Segoe UI", 10F);
                    lstEventos.BackColor = Color.FromArgb(250, 250, 253);
                    lstEventos.BorderStyle = BorderStyle.FixedSingle;
                    // Made visible later by ActualizarListaEventos or MostrarErrorEnEventos, which
                    // also take pnlLoading.
                    lstEventos.Visible = false;
                    pnlPrincipal.Controls.Add(lstEventos);
                    
                    frmDetalles.Controls.Add(pnlPrincipal);
                    
                    // Panel inferior con botón cerrar
                    Panel pnlInferior = new Panel();
                    pnlInferior.BackColor = Color.FromArgb(240, 240, 240);
                    // Anchored to the bottom so the button bar follows the window's bottom edge
                    // when it is resized.
                    pnlInferior.Location = new Point(0, 740);
                    pnlInferior.Size = new Size(750, 80);
                    pnlInferior.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
                    pnlInferior.BorderStyle = BorderStyle.FixedSingle;
                    
                    Button btnCerrar = new Button();
                    btnCerrar.Text = "Cerrar";
                    // The window is shown with Show, not ShowDialog, so this DialogResult does not
                    // close it; the Click handler below closes it explicitly.
                    btnCerrar.DialogResult = DialogResult.OK;
                    btnCerrar.Location = new Point(640, 20);
                    btnCerrar.Size = new Size(90, 40);
                    btnCerrar.BackColor = Color.FromArgb(108, 117, 125);
                    btnCerrar.ForeColor = Color.White;
                    btnCerrar.FlatStyle = FlatStyle.Flat;
                    btnCerrar.FlatAppearance.BorderSize = 0;
                    btnCerrar.Font = new Font("Segoe UI", 11F, FontStyle.Bold);
                    btnCerrar.Cursor = Cursors.Hand;
                    
                    // Efecto hover para el botón
                    btnCerrar.MouseEnter += (s, args) => btnCerrar.BackColor = Color.FromArgb(90, 98, 104);
                    btnCerrar.MouseLeave += (s, args) => btnCerrar.BackColor = Color.FromArgb(108, 117, 125);
                    btnCerrar.Click += (s, args) => frmDetalles.Close();
                    
                    pnlInferior.Controls.Add(btnCerrar);
                    // After this, the window is shown without blocking, so the main form stays
                    // usable. The history load starts only after the window is visible, and this
                    // method returns without waiting for the load to finish.
                    frmDetalles.Controls.Add(pnlInferior);
                    
                    // Mostrar la ventana
                    frmDetalles.Show();
                    
                    // Cargar eventos del pedido asíncronamente
                    CargarEventosDelPedidoAsincrono(orderId, lstEventos, pnlLoading, lblLoading);
                }
            }
            catch (Exception ex)
            {
                // Only failures while building the window arrive here. History-load failures are
                // caught inside CargarEventosDelPedidoAsincrono.
                MostrarError(ex);
            }
        }

        // Método auxiliar para cargar eventos de manera asíncrona
        private async void CargarEventosDelPedidoAsincrono(string orderId, ListBox lstEventos, Panel pnlLoading, Label lblLoading)
        {
            // Awaits the history load and turns any failure into text in the window's list. The
            // exception it receives is the wrapper from CargarEventosDelPedidoAsync, so its
            // message starts with "Error al consultar eventos: ".
            try
            {
                await CargarEventosDelPedidoAsync(orderId, lstEventos, pnlLoading, lblLoading);
            }
            catch (Exception ex)
            {
                // Manejo de error de forma segura
                try
                {
                    // If the user closed the detail window before the call finished, the list is
                    // disposed or has no handle, and the error is silently dropped.
                    if (lstEventos != null && !lstEventos.IsDisposed && lstEventos.IsHandleCreated)
                    {
                        // Marshals to the UI thread if this code is running on another thread;
                        // otherwise it writes directly.
                        if (lstEventos.InvokeRequired)
                        {
                            lstEventos.Invoke((System.Action)(() => MostrarErrorEnEventos(lstEventos, pnlLoading, ex)));
                        }
                        else
                        {
                            MostrarErrorEnEventos(lstEventos, pnlLoading, ex);
                        }
                    }
                }
                catch
                {
                    // Silenciar errores en el manejo de errores
                }
            }
        }

        // Método auxiliar para mostrar errores en eventos (hilo de UI garantizado)
        private void MostrarErrorEnEventos(ListBox lstEventos, Panel pnlLoading, Exception ex)
        {
            // Replaces the loading panel with the list and writes a fixed banner followed by the
            // exception message. Each control is checked separately because either one may already
            // be disposed.
            try
            {
                // Ocultar panel de carga y mostrar ListBox
                if (pnlLoading != null && !pnlLoading.IsDisposed)
                {
                    pnlLoading.Visible = false;
                }
                
                if (lstEventos != null && !lstEventos.IsDisposed)
                {
                    lstEventos.Visible = true;
                    lstEventos.Items.Clear();
                    lstEventos.Items.Add("═══════════════════════════════════════════════════");
                    lstEventos.Items.Add("          ERROR AL CARGAR HISTORIAL");
                    lstEventos.Items.Add("═══════════════════════════════════════════════════");
                    lstEventos.Items.Add("");
                    lstEventos.Items.Add("No se pudo cargar el historial del pedido");
                    lstEventos.Items.Add("");
                    lstEventos.Items.Add("Detalles del error:");
                    lstEventos.Items.Add(ex.Message);
                    
                    // Sugerencias para el usuario
                    if (ex.Message.Contains("404") || ex.Message.Contains("no encontrada"))
                    {
                        // The hints appear only when the message contains "404" or "no
                        // encontrada". The wrapper message still contains the inner message, so a
                        // matching inner message produces the hints.
                        lstEventos.Items.Add("");
                        lstEventos.Items.Add("Posibles causas:");
                        lstEventos.Items.Add("• El pedido no existe en el sistema Rappi");
                        lstEventos.Items.Add("• No hay eventos registrados para este pedido");
                        lstEventos.Items.Add("• Problemas de conectividad con la API");
                    }
                }
            }
            catch
            {
                // Silenciar errores en el manejo de errores
            }
        }

        // Carga los eventos del pedido de forma asíncrona
        private async Task CargarEventosDelPedidoAsync(string orderId, ListBox lstEventos, Panel pnlLoading, Label lblLoading)
        {
            // Shows the querying text, calls the API, and then fills the list through
            // ActualizarListaEventos. Any failure is logged and rethrown as a wrapped exception.
            try
            {
                // Actualizar mensaje de carga
                if (lstEventos == null || lstEventos.IsDisposed) return;

                // The label is updated directly on the UI thread, or through Invoke from any other
                // thread.
                if (lblLoading.InvokeRequired)
                {
                    lblLoading.Invoke((System.Action)(() => lblLoading.Text = "Consultando historial del pedido..."));
                }
                else
                {
                    lblLoading.Text = "Consultando historial del pedido...";
                }
                
                // Forzar actualización de la UI
                Application.DoEvents();

                // Consultar eventos de forma asíncrona
                System.Diagnostics.Debug.WriteLine($"Iniciando consulta de eventos para orden: {orderId}");
                
                // A new API client is created for each detail window. Everything up to the first
                // await runs synchronously on the calling thread, which is why DoEvents was used
                // to repaint the label beforehand.
                SELRAZO.ReglasNegocio.clsRappiApi rappiApi = new SELRAZO.ReglasNegocio.clsRappiApi();
                System.Diagnostics.Debug.WriteLine("API creada, consultando eventos...");
                
                // The window stays responsive while this is awaited, so the user may close it
                // before the result arrives.
                var eventos = await rappiApi.ConsultarEventosOrdenAsync(orderId);
                
                // The result may be null. It is logged as "null" and passed as it is to
                // ActualizarListaEventos.
                System.Diagnostics.Debug.WriteLine($"Consulta completada. Eventos encontrados: {(eventos != null ? eventos.Count.ToString() : "null")}");

                // Actualizar la interfaz en el hilo principal
                if (lstEventos != null && !lstEventos.IsDisposed)
                {
                    // Checking for disposal first covers a window closed during the await. Invoke
                    // is used only if the continuation did not resume on the UI thread.
                    if (lstEventos.InvokeRequired)
                    {
                        lstEventos.Invoke((System.Action)(() => ActualizarListaEventos(lstEventos, pnlLoading, eventos)));
                    }
                    else
                    {
                        ActualizarListaEventos(lstEventos, pnlLoading, eventos);
                    }
                }
            }
            catch (Exception ex)
            {
                System.Diagnostics.Debug.WriteLine($"Error en CargarEventosDelPedidoAsync: {ex.Message}");
                System.Diagnostics.Debug.WriteLine($"StackTrace: {ex.StackTrace}");
                // The original exception is kept as InnerException, and its message is copied into
                // the new message that MostrarErrorEnEventos later displays.
                throw new Exception($"Error al consultar eventos: {ex.Message}", ex);
            }
        }


    }
}
