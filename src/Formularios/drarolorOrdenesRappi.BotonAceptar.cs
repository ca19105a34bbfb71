/*
 * Accepts pending Rappi orders from the orders grid and keeps the grid and its counters current.
 * The accept button handler picks the clicked or focused order and asks in a runtime-built dialog
 * for a preparation time and whether to print kitchen tickets. It then loads the order's original
 * JSON, first from the RappiPedidos table and failing that from a log file. It creates a local
 * ticket only once per Rappi order id and confirms acceptance through the Rappi API. Only on
 * success does it optionally print kitchen tickets to each configured printer and reload the
 * orders.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using SELRAZO.ReglasNegocio;
using SELRAZO.ReglasNegocios;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace SELRAZO.Formularios
{
    public partial class drarolorOrdenesRappi : DevExpress.XtraEditors.XtraForm
    {
        // Local ticket already generated for each Rappi order id, reused when acceptance is retried.
        private readonly Dictionary<string, string> _ticketsRappiGenerados = new Dictionary<string, string>();
        /// <summary>
        /// Comparison is case-insensitive through ToLower, so "CASH" and "cash" both give Efectivo.
        /// A null method turns into a null switch value and falls to the default text, like any
        /// unknown code.
        /// </summary>
        private string ConvertirMetodoPago(string paymentMethod)
        {
            switch (paymentMethod?.ToLower())
            {
                case "cash": return "Efectivo";
                case "cc": return "Tarjeta";
                case "rappi_pay": return "Rappi Pay";
                default: return "No especificado";
            }
        }

        /// <summary>
        /// Ranks an order by minutes elapsed since fechaOrden against tiempoCoccion. For a cooking
        /// time of 20: 13 minutes gives NORMAL, 15 gives MEDIO (over 14), 25 gives ALTO and 31
        /// gives URGENTE. An order dated in the future has negative elapsed minutes and gives
        /// NORMAL.
        /// </summary>
        private string CalcularPrioridad(DateTime fechaOrden, int tiempoCoccion)
        {
            try
            {
                TimeSpan tiempoTranscurrido = DateTime.Now - fechaOrden;
                double minutosTranscurridos = tiempoTranscurrido.TotalMinutes;

                // Thresholds are tested from highest to lowest, so the first match wins.
                // Reordering them would let a late order stop at a lower level.
                if (minutosTranscurridos > tiempoCoccion + 10)
                    return "URGENTE";
                else if (minutosTranscurridos > tiempoCoccion)
                    return "ALTO";
                else if (minutosTranscurridos > tiempoCoccion * 0.7)
                    return "MEDIO";
                else
                    return "NORMAL";
            }
            catch
            {
                return "NORMAL";
            }
        }

        /// <summary>
        /// The grid is bound straight to the current orders list, and RefreshData makes the view
        /// show changes made to that same list.
        /// </summary>
        private void ActualizarGrilla()
        {
            var datosPrueba = _ordenesActuales;

            gridOrdenes.DataSource = datosPrueba;
            vistaOrdenes.RefreshData();
        }

        private void ActualizarContadores()
        {
            // A null list counts as zero in every total. Statuses are matched by exact,
            // case-sensitive text.
            int totalOrdenes = _ordenesActuales?.Count ?? 0;
            int pendientes = _ordenesActuales?.Count(o => o.Status == "Pendiente") ?? 0;
            int aceptadas = _ordenesActuales?.Count(o => o.Status == "Aceptada") ?? 0;
            int rechazadas = _ordenesActuales?.Count(o => o.Status == "Rechazada") ?? 0;

            lblTotalOrdenes.Text = $"Total órdenes: {totalOrdenes}";
            lblTotalPendientes.Text = $"Pendientes: {pendientes}";

            // Alerta visual mejorada para órdenes pendientes
            if (pendientes > 0)
            {
                lblTotalPendientes.Appearance.Font = new Font("Segoe UI",
                    11f, FontStyle.Bold);

                // Five or more pending orders turn the label red and replace its text with an
                // URGENTE suffix. One to four keep the plain text in amber.
                if (pendientes >= 5)
                {
                    lblTotalPendientes.Appearance.ForeColor = Color.FromArgb(255, 71, 87);
                    lblTotalPendientes.Text = $"PENDIENTES: {pendientes} - URGENTE";
                }
                else
                {
                    lblTotalPendientes.Appearance.ForeColor = Color.FromArgb(243, 156, 18);
                }
            }
            else
            {
                // With nothing pending, the bold font and alert color set earlier are reset to
                // regular grey.
                lblTotalPendientes.Appearance.Font = new Font("Segoe UI",
                    11f, FontStyle.Regular);
                lblTotalPendientes.Appearance.ForeColor = Color.FromArgb(120, 120, 120);
            }
        }       
       

        private async void RepBtnAceptar_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            // A row recorded by a click in _filaClickeada takes precedence over the focused row. A
            // negative handle means no usable row, and the handler stops.
            int selectedRowHandle = _filaClickeada >= 0 ? _filaClickeada : vistaOrdenes.FocusedRowHandle ;

            if (selectedRowHandle < 0) return;

            var orden = vistaOrdenes.GetRow(selectedRowHandle) as OrdenRappi;
            if (orden == null) return;
            // The stored click is cleared only once a real order is found, so later clicks fall
            // back to the focused row. The early returns above leave it set.
            _filaClickeada = -1;

            // Only orders in Pendiente status can be accepted. Orders already accepted or rejected
            // are refused with a message.
            if (orden.Status != "Pendiente")
            {
                XtraMessageBox.Show("Solo se pueden aceptar órdenes en estado Pendiente.",
                    "Información", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // When the vendedorcontado setting is present, it replaces gIdMesero as the waiter id
            // used for the ticket. Otherwise the existing value is kept.
            if (!string.IsNullOrEmpty(ConfigurationManager.AppSettings["vendedorcontado"]))
            {
                gIdMesero = ConfigurationManager.AppSettings["vendedorcontado"].ToString();
            }

            // The preparation-time dialog is built in code each time, and the using block disposes
            // it and its controls when the handler ends.
            using (var frmTiempo = new Form())
            {
                // Configurar el formulario
                frmTiempo.Text = "Tiempo de preparación - Rappi";
                frmTiempo.Size = new Size(420, 300);
                frmTiempo.StartPosition = FormStartPosition.CenterParent;
                frmTiempo.FormBorderStyle = FormBorderStyle.FixedDialog;
                frmTiempo.MaximizeBox = false;
                frmTiempo.MinimizeBox = false;
                frmTiempo.BackColor = Color.White;

                Panel pnlHeader = new Panel
                {
                    BackColor = Color.FromArgb(255, 90, 0),
                    Location = new Point(0, 0),
                    Size = new Size(420, 60)
                };
                frmTiempo.Controls.Add(pnlHeader);

                Label lblHeaderTitle = new Label
                {
                    Text = "🛵 ACEPTAR PEDIDO RAPPI",
                    ForeColor = Color.White,
                    Font = new Font("Segoe UI", 12, FontStyle.Bold),
                    Location = new Point(20, 20),
                    AutoSize = true
                };
                pnlHeader.Controls.Add(lblHeaderTitle);

                Label lblOrderId = new Label
                {
                    Text = $"ID Orden: {orden.OrderId}",
                    Font = new Font("Segoe UI", 10, FontStyle.Bold),
                    Location = new Point(20, 80),
                    Size = new Size(370, 20),
                    ForeColor = Color.FromArgb(255, 90, 0)
                };
                frmTiempo.Controls.Add(lblOrderId);

                Label lblTiempo = new Label
                {
                    Text = "Tiempo de preparación (minutos):",
                    Location = new Point(20, 110),
                    Size = new Size(250, 20),
                    Font = new Font("Segoe UI", 10, FontStyle.Regular),
                    ForeColor = Color.FromArgb(60, 60, 60)
                };
                frmTiempo.Controls.Add(lblTiempo);

                // The time must be between 5 and 120 minutes and starts at 25. The value read
                // later is always inside this range.
                NumericUpDown numTiempo = new NumericUpDown
                {
                    Minimum = 5,
                    Maximum = 120,
                    Value = 25,
                    Location = new Point(20, 135),
                    Size = new Size(120, 25),
                    Font = new Font("Segoe UI", 11, FontStyle.Bold)
                };
                frmTiempo.Controls.Add(numTiempo);

                // Kitchen tickets are printed by default unless the user clears this box.
                CheckBox chkDispararComandas = new CheckBox
                {
                    Text = "Enviar comandas a cocina automáticamente",
                    Location = new Point(20, 170),
                    Size = new Size(370, 25),
                    Font = new Font("Segoe UI", 9, FontStyle.Regular),
                    Checked = true,
                    ForeColor = Color.FromArgb(255, 90, 0)
                };
                frmTiempo.Controls.Add(chkDispararComandas);

                // Each button carries a DialogResult, so a click closes ShowDialog with that
                // result without any click handler.
                Button btnCancelar = new Button
                {
                    Text = "✗ Cancelar",
                    DialogResult = DialogResult.Cancel,
                    Location = new Point(180, 220),
                    Size = new Size(100, 35),
                    BackColor = Color.FromArgb(231, 76, 60),
                    ForeColor = Color.White,
                    FlatStyle = FlatStyle.Flat,
                    FlatAppearance = { BorderSize = 0 },
                    Font = new Font("Segoe UI", 9, FontStyle.Bold),
                    Cursor = Cursors.Hand
                };
                frmTiempo.Controls.Add(btnCancelar);

                Button btnAceptar = new Button
                {
                    Text = "✓ Aceptar",
                    DialogResult = DialogResult.OK,
                    Location = new Point(290, 220),
                    Size = new Size(100, 35),
                    BackColor = Color.FromArgb(46, 204, 113),
                    ForeColor = Color.White,
                    FlatStyle = FlatStyle.Flat,
                    FlatAppearance = { BorderSize = 0 },
                    Font = new Font("Segoe UI", 9, FontStyle.Bold),
                    Cursor = Cursors.Hand
                };
                frmTiempo.Controls.Add(btnAceptar);

                // Hover effects
                btnAceptar.MouseEnter += (s, args) => btnAceptar.BackColor = Color.FromArgb(39, 174, 96);
                btnAceptar.MouseLeave += (s, args) => btnAceptar.BackColor = Color.FromArgb(46, 204, 113);

                btnCancelar.MouseEnter += (s, args) => btnCancelar.BackColor = Color.FromArgb(192, 57, 43);
                btnCancelar.MouseLeave += (s, args) => btnCancelar.BackColor = Color.FromArgb(231, 76, 60);

                // Every result other than OK, including Cancel or closing the window, skips all
                // processing.
                if (frmTiempo.ShowDialog() == DialogResult.OK)
                {
                    int tiempoPreparacion = (int)numTiempo.Value;
                    bool dispararComandas = chkDispararComandas.Checked;

                    // The wait dialog stays open through every step and message box below, and
                    // closes when this using block ends, including on the early return.
                    using (var waitDialog = new DevExpress.Utils.WaitDialogForm(
                        "Procesando pedido Rappi...",
                        "Por favor espere mientras se procesa el pedido"))
                    {
                        try
                        {
                            // 1. Obtener datos originales del pedido de Rappi
                            dynamic orderData = ObtenerDatosOriginalesPedidoRappi(orden.OrderId);

                            // Without the original JSON no ticket can be built, so processing
                            // stops before anything is saved or sent to Rappi.
                            if (orderData == null)
                            {
                                XtraMessageBox.Show("No se pudieron obtener los datos originales del pedido.",
                                    "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return;
                            }

                            // 2. Procesar pedido con clsFacturacion.cs usando el método específico de Rappi
                            string numeroTicketRappi;
                            // A ticket is created only once per Rappi order id while this form
                            // lives. If Rappi later refuses acceptance and the user retries, the
                            // stored ticket is reused rather than a second one being generated.
                            // The dictionary is in memory only and is lost when the form closes.
                            if (!_ticketsRappiGenerados.TryGetValue(orden.OrderId, out numeroTicketRappi))
                            {
                                // The dynamic order JSON, the waiter id and a fixed identifier
                                // string are passed to the ticket builder. Its result is the
                                // ticket number used for printing and in the messages.
                                numeroTicketRappi = clsFacturacion.ProcesarOrdenRappiATicket(
                                    orderData,
                                    gIdMesero,
                                    "222222222222"
                                );
                                // The ticket is stored before calling Rappi, so it survives a
                                // failed or thrown acceptance.
                                _ticketsRappiGenerados[orden.OrderId] = numeroTicketRappi;
                            }

                            // 3. Aceptar orden en Rappi API
                            var resultadoRappi = await _rappiApi.AceptarOrdenAsync(orden.OrderId, tiempoPreparacion);

                            // Printing and reloading happen only after Rappi confirms. On false
                            // the ticket exists locally, and the user is told to check the order
                            // on the platform.
                            if (resultadoRappi)
                            {
                                // 4. Disparar comandas a cocina si está habilitado
                                if (dispararComandas)
                                {
                                    try
                                    {
                                        // Printing errors are caught here, not by the outer catch.
                                        // The order then still reports as accepted, with a warning
                                        // to print by hand.
                                        ImprimirComandasRappi(numeroTicketRappi, orden.OrderId);

                                       
                                        XtraMessageBox.Show(
                                            "✅ PEDIDO RAPPI PROCESADO EXITOSAMENTE\n\n" +
                                            $"🆔 ID Rappi: {orden.OrderId}\n" +
                                            $"🎫 Ticket generado: {numeroTicketRappi}\n" +
                                            $"⏰ Tiempo de preparación: {tiempoPreparacion} minutos\n" +
                                            "🖨️ Comandas enviadas a cocina\n\n" +
                                            "El pedido está listo para preparar y será entregado por Rappi.",
                                            "🛵 Pedido Rappi Aceptado",
                                            MessageBoxButtons.OK,
                                            MessageBoxIcon.Information);
                                    }
                                    catch (Exception exComanda)
                                    {
                                        XtraMessageBox.Show(
                                            "⚠️ PEDIDO ACEPTADO CON ADVERTENCIA\n\n" +
                                            $"✅ Pedido guardado: {numeroTicketRappi}\n" +
                                            $"✅ Rappi notificado correctamente\n" +
                                            $"⚠️ Error al imprimir comandas: {exComanda.Message}\n\n" +
                                            "Debe imprimir las comandas manualmente desde el ticket.",
                                            "🛵 Pedido Aceptado - Comandas Manuales",
                                            MessageBoxButtons.OK,
                                            MessageBoxIcon.Warning);
                                    }
                                }
                                else
                                {
                                    XtraMessageBox.Show(
                                        "PEDIDO RAPPI ACEPTADO\n\n" +
                                        $"ID Rappi: {orden.OrderId}\n" +
                                        $"Ticket generado: {numeroTicketRappi}\n" +
                                        $"Tiempo de preparación: {tiempoPreparacion} minutos\n\n" +
                                        "IMPORTANTE: Debe imprimir las comandas manualmente\n" +
                                        "desde el menú de tickets o gestión de pedidos.",
                                        "Pedido Aceptado - Comandas Manuales",
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Information);
                                }

                                // 5. Actualizar UI
                                await ActualizarOrdenes();
                            }
                            else
                            {
                                XtraMessageBox.Show(
                                    "ADVERTENCIA: Pedido guardado localmente\n\n" +
                                    $"Ticket generado: {numeroTicketRappi}\n" +
                                    $"ID Rappi: {orden.OrderId}\n\n" +
                                    "Hubo problemas al confirmar la aceptación en Rappi.\n" +
                                    "Verifique el estado del pedido manualmente en la plataforma Rappi.",
                                    "Advertencia - Verificar Estado",
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Warning);
                            }
                        }
                        catch (Exception ex)
                        {
                            XtraMessageBox.Show(
                                $"Error al procesar la orden de Rappi:\n\n{ex.Message}\n\n" +
                                "Por favor intente nuevamente o procese el pedido manualmente.",
                                "Error de Procesamiento",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the order as an untyped Newtonsoft JSON object, which the caller uses as
        /// dynamic. The database is tried first and the log file second. A failure in the log path
        /// is thrown to the caller.
        /// </summary>
        private object ObtenerDatosOriginalesPedidoRappi(string orderId)
        {
            try
            {
                // 1. Primero intenta obtener desde base de datos (método preferido)
                using (SqlConnection cn = new SqlConnection(ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString))
                {
                    cn.Open();

                    // Verificar si existe la tabla de órdenes de Rappi
                    SqlCommand cmdTablaExiste = new SqlCommand(
                        @"SELECT COUNT(*) FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = 'RappiPedidos'", cn);

                    // The table's existence is checked on every call. If the table is absent, the
                    // database step is skipped and the log is read instead.
                    int existeTabla = Convert.ToInt32(cmdTablaExiste.ExecuteScalar());

                    if (existeTabla > 0)
                    {
                        SqlCommand cmdObtenerPedido = new SqlCommand(
                            @"SELECT JsonCompleto FROM RappiPedidos WHERE OrderId = @orderId", cn);

                        cmdObtenerPedido.Parameters.AddWithValue("@orderId", orderId);

                        // ExecuteScalar gives null when no row matches, which leads to the log
                        // lookup, as an empty JsonCompleto also does.
                        string jsonCompleto = cmdObtenerPedido.ExecuteScalar()?.ToString();

                        if (!string.IsNullOrEmpty(jsonCompleto))
                        {
                            return Newtonsoft.Json.JsonConvert.DeserializeObject(jsonCompleto);
                        }
                    }
                }

                // 2. Si no se pudo obtener de la base de datos, intentar desde el log
                return ObtenerDatosDesdeLog(orderId);
            }
            catch (Exception ex)
            {
                // Any database error, such as a missing connection string or a failed open, also
                // falls back to the log rather than failing at once.
                Console.WriteLine($"Error al obtener datos originales del pedido: {ex.Message}");
                // Intentar como último recurso desde el log
                return ObtenerDatosDesdeLog(orderId);
            }
        }

        /// <summary>
        /// Intenta obtener los datos de un pedido Rappi desde los archivos de log
        /// </summary>
        private object ObtenerDatosDesdeLog(string orderId)
        {
            try
            {
                // Ruta donde se guardan los logs
                string rutaBase = AppDomain.CurrentDomain.BaseDirectory;
                string directorioLogs = Path.Combine(rutaBase, "RappiLogs");

                // Comprobar si existe el archivo de pedidos
                string archivoPedidos = Path.Combine(directorioLogs, "pedidos_rappi.json");

                if (!File.Exists(archivoPedidos))
                {
                    throw new Exception($"No se encontró el archivo de log: {archivoPedidos}");
                }

                // Leer el contenido del archivo
                string contenido = File.ReadAllText(archivoPedidos);

                // Buscar el pedido con el ID específico
                // Asumimos que cada pedido comienza con "--- PEDIDO RECIBIDO:" y termina antes del siguiente "--- PEDIDO RECIBIDO:"
                int indiceInicio = contenido.IndexOf($"\"order_id\": \"{orderId}\"");

                if (indiceInicio < 0)
                {
                    throw new Exception($"No se encontró el pedido {orderId} en el log");
                }

                // Encontrar el inicio del registro de log
                int inicioLog = contenido.LastIndexOf("{", indiceInicio);

                // Encontrar el final (próximo registro o final del archivo)
                int finLog = contenido.IndexOf("--- PEDIDO RECIBIDO:", indiceInicio + 1);
                if (finLog < 0) finLog = contenido.Length;

                // Extraer la sección del log
                string seccionLog = contenido.Substring(inicioLog, finLog - inicioLog);

                // Limpiar y obtener solo el JSON
                seccionLog = seccionLog.Trim();

                // Si hay caracteres adicionales al final, eliminarlos
                int finJson = seccionLog.LastIndexOf("}");
                // Removes anything after the last '}'. For example, `{"a":1}\n---` becomes
                // `{"a":1}`, so the parser sees only the object.
                if (finJson >= 0 && finJson < seccionLog.Length - 1)
                {
                    seccionLog = seccionLog.Substring(0, finJson + 1);
                }

                // Deserializar y devolver el objeto
                return Newtonsoft.Json.JsonConvert.DeserializeObject(seccionLog);
            }
            catch (Exception ex)
            {
                // Every failure is rethrown with a common prefix and the original exception kept
                // as inner. The caller's catch shows that message.
                throw new Exception($"Error al obtener datos desde log: {ex.Message}", ex);
            }
        }

        /// <summary>
        /// Imprime comandas específicas para pedidos de Rappi
        /// </summary>
        private void ImprimirComandasRappi(string numeroTicket, string orderIdRappi)
        {
            DataTable Categorias = new DataTable();

            try
            {
                // Seleccionar impresoras configuradas para pedidos Rappi
                Categorias = clsFacturacion.SeleccionarImpresorasComandaRappi(numeroTicket);

                // A ticket with no printers is treated as an error and goes to the catch below.
                if (Categorias.Rows.Count == 0)
                {
                    throw new Exception("No se encontraron impresoras configuradas para este pedido Rappi.");
                }

                // Actualizar folio de reimpresión
                clsFacturacion.GuardarReimpresion(numeroTicket, drarolorLogin.IdUsuario);

                // Imprimir comandas específicas para Rappi
                int comandasEnviadas = 0;
                int comandasFallidas = 0;
                for (int i = 0; i < Categorias.Rows.Count; i++)
                {
                    string nombreImpresora = Categorias.Rows[i]["nombreimpresora"].ToString();

                    // Rows with an empty name, and printers whose ticket is shown on screen, are
                    // skipped. They count neither as sent nor as failed.
                    if (string.IsNullOrEmpty(nombreImpresora))
                        continue;

                    // Omitir las impresoras cuya comanda se muestra en pantalla
                    if (clsImpresoras.ComandaEnPantalla(nombreImpresora.Trim()))
                        continue;

                    try
                    {
                        // Obtener información de la impresora
                        string marcaImpresora = clsImpresoras.MarcaImpresora(nombreImpresora.Trim());

                        // The setting is read again for each printer. A value of "1" prints
                        // label-style tickets, and anything else builds the Rappi ticket, which
                        // includes the Rappi order id.
                        if (clsConfiguracion.SeleccionarValor("imprimircomandaetiqueta") == "1")
                        {
                            General.ImprimirComandasEtiq(numeroTicket, nombreImpresora);
                        }
                        else
                        {
                            // Comanda que incluye el ID de Rappi
                            ImprimirComandaRappi impresionRappi = new ImprimirComandaRappi(numeroTicket, nombreImpresora, orderIdRappi);
                        }

                        Console.WriteLine($"Comanda Rappi enviada exitosamente a: {nombreImpresora}");
                        comandasEnviadas++;
                    }
                    catch (Exception exImpresion)
                    {
                        Console.WriteLine($"Error al imprimir comanda Rappi en {nombreImpresora}: {exImpresion.Message}");
                        // A failing printer is counted and the loop moves on to the others.
                        comandasFallidas++;
                    }
                }

                // Printing fails only when nothing was sent and at least one printer failed. For
                // example, one success and two failures still continue. If every printer was
                // skipped (0 and 0), the ticket is still marked as printed.
                if (comandasEnviadas == 0 && comandasFallidas > 0)
                {
                    throw new Exception("No se pudo imprimir la comanda en ninguna impresora.");
                }

                // Marcar el pedido como impreso
                clsFacturacion.ActualizarImprimirRappi(numeroTicket);

                Console.WriteLine($"Proceso de comandas Rappi completado para ticket: {numeroTicket}");
            }
            catch (Exception ex)
            {
                // The error form is shown modally and disposed. The exception is then rethrown
                // wrapped, so the caller also shows its warning message.
                frmErrores erro = new frmErrores(ex);
                erro.BringToFront();
                erro.ShowDialog();
                erro.Dispose();
                throw new Exception($"Error crítico al procesar comandas Rappi: {ex.Message}", ex);
            }
            finally
            {
                // Limpieza de recursos
                if (Categorias != null)
                    Categorias.Dispose();
            }
        }
    }
}
