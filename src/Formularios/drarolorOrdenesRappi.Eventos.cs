/*
 * Handles the Rappi orders window's events: manual and timed refresh, plus an auto-accept mode
 * that turns open orders into tickets, accepts them through the Rappi API and prints their kitchen
 * orders. Each timer tick calls ActualizarOrdenes and then, when _autoAceptacionActivada is set,
 * ProcesarAutoAceptacion, which passes each new order in _ordenesActuales to
 * ProcesarPedidoAutomaticamente. Both checkboxes share refreshTimer and its interval.
 * _ticketsRappiGenerados maps order IDs to ticket numbers, so an order retried on a later tick
 * reuses its ticket.
 */
using System;
using System.Data;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Linq;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.Utils;
using SELRAZO.ReglasNegocio;
using SELRAZO.ReglasNegocios;
using System.IO.Ports;

namespace SELRAZO.Formularios
{
    /// <summary>
    /// Ventana para mostrar y gestionar las órdenes de Rappi
    /// </summary>
    public partial class drarolorOrdenesRappi : DevExpress.XtraEditors.XtraForm
    {
        #region Inicialización
        /// <summary>
        /// Selecciona una orden específica en la grilla
        /// </summary>
        public void SeleccionarOrden(OrdenRappi ordenSeleccionada)
        {
            // Reloads the data first when the grid has no source or no cached orders, so the
            // search below has rows to scan.
            try
            {
                // Refrescar la grilla si es necesario
                if (gridOrdenes.DataSource == null || _ordenesActuales.Count == 0)
                {
                    CargarDatosIniciales();
                }

                // Buscar la orden en la grilla
                int targetRowHandle = -1;
                // Linear scan that uses each index as a row handle and stops at the first row
                // whose OrderId matches. If the order is not among the view's rows, for example
                // because the status filter hides it, nothing is selected and no message is shown.
                for (int i = 0; i < vistaOrdenes.RowCount; i++)
                {
                    OrdenRappi orden = vistaOrdenes.GetRow(i) as OrdenRappi;
                    if (orden != null && orden.OrderId == ordenSeleccionada.OrderId)
                    {
                        targetRowHandle = i;
                        break;
                    }
                }

                // Si encontramos la orden, seleccionarla
                if (targetRowHandle >= 0)
                {
                    // Focus is set before the details handler runs, and that handler is called
                    // with null sender and arguments.
                    vistaOrdenes.FocusedRowHandle = targetRowHandle;
                    vistaOrdenes.SelectRow(targetRowHandle);

                    // Mostrar detalles automáticamente
                    RepBtnDetalles_ButtonClick(null, null);
                }
            }
            catch (Exception ex)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show($"Error al seleccionar la orden: {ex.Message}",
                    "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion

        #region Eventos
        private async void BtnRefrescar_Click(object sender, EventArgs e)
        {
            // The using block keeps the wait dialog open for the whole awaited update and disposes
            // it whether the update succeeds or throws.
            using (var waitDialog = new WaitDialogForm("Actualizando órdenes...", "Sincronizando con Rappi..."))
            {
                try
                {
                    await ActualizarOrdenes();
                }
                catch (Exception ex)
                {
                    DevExpress.XtraEditors.XtraMessageBox.Show($"Error al actualizar órdenes:\n{ex.Message}",
                        "Error de Actualización", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        private void ChkAutoRefresh_CheckedChanged(object sender, EventArgs e)
        {
            // Unchecking only stops the timer. Auto-accept runs only from the timer tick, so it
            // also stops even while its own checkbox stays checked.
            refreshTimer.Enabled = chkAutoRefresh.Checked;
            if (chkAutoRefresh.Checked)
            {
                // When this runs because auto-accept checked the box, the 15000 set afterwards in
                // ChkAutoAceptacion_CheckedChanged replaces this value.
                refreshTimer.Interval = 30000;
                DevExpress.XtraEditors.XtraMessageBox.Show("Actualización automática activada (cada 30 segundos)",
                    "Auto-actualización", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Errors are only written to the console, with no dialog, so an unattended failure does
        /// not block the UI and the next tick tries again.
        /// </summary>
        private async void RefreshTimer_Tick(object sender, EventArgs e)
        {
            try
            {
                await ActualizarOrdenes();

                // Si auto-aceptación está activada, procesar pedidos nuevos
                if (_autoAceptacionActivada)
                {
                    // Runs after the refresh so that it works on the freshly loaded
                    // _ordenesActuales.
                    await ProcesarAutoAceptacion();
                }

                Console.WriteLine($"Auto-actualización exitosa: {DateTime.Now}");
            }
            catch (Exception ex)
            {
                Console.WriteLine($"Error en actualización automática: {ex.Message}");
            }
        }

        /// <summary>
        /// Procesa automáticamente los pedidos nuevos cuando la auto-aceptación está activada
        /// </summary>
        private async Task ProcesarAutoAceptacion()
        {
            try
            {
                // Buscar pedidos nuevos pendientes
                var pedidosNuevos = _ordenesActuales?.Where(o =>
                    o.StatusName == "new" ||
                    o.StatusName == "NEW" ||
                    o.StatusName == "OPEN" ||
                    o.StatusName == "open").ToList();

                // Statuses are compared exactly against four spellings, so "Open" would not match.
                // The result is null when _ordenesActuales is null, and ToList takes a snapshot
                // before any order is processed.
                if (pedidosNuevos == null || pedidosNuevos.Count == 0)
                {
                    return; // No hay pedidos nuevos para procesar
                }

                // Procesar cada pedido nuevo automáticamente
                foreach (var orden in pedidosNuevos)
                {
                    // Each order has its own try, so one failed order is logged and the rest of
                    // the list is still processed.
                    try
                    {
                        await ProcesarPedidoAutomaticamente(orden);
                        Console.WriteLine($"Pedido {orden.OrderId} procesado automáticamente");
                    }
                    catch (Exception exPedido)
                    {
                        // Si falla un pedido, continuar con el siguiente
                        Console.WriteLine($"Error procesando pedido {orden.OrderId}: {exPedido.Message}");
                        continue;
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine($"Error en auto-aceptación: {ex.Message}");
            }
        }

        /// <summary>
        /// Procesa un pedido individualmente de forma automática CON IMPRESIÓN
        /// </summary>
        private async Task ProcesarPedidoAutomaticamente(OrdenRappi orden)
        {
            try
            {

                // The waiter ID comes from the "vendedorcontado" app setting only when gIdMesero
                // is empty. If that setting is also empty, the empty value is passed on to ticket
                // creation.
                if (string.IsNullOrEmpty(gIdMesero))
                {
                    if (!string.IsNullOrEmpty(System.Configuration.ConfigurationManager.AppSettings["vendedorcontado"]))
                    {
                        gIdMesero = System.Configuration.ConfigurationManager.AppSettings["vendedorcontado"].ToString();
                    }

                }
                // PASO 1: Determinar tiempo de preparación automático
                int tiempoPreparacionAuto = ObtenerTiempoPreparacionAutomatico();

                Console.WriteLine($"Auto-procesando pedido {orden.OrderId} con tiempo {tiempoPreparacionAuto} minutos");

                // PASO 2: Obtener datos originales del pedido
                dynamic orderData = ObtenerDatosOriginalesPedidoRappi(orden.OrderId);

                // Stops before any ticket is created or any acceptance is sent to Rappi.
                if (orderData == null)
                {
                    throw new Exception("No se pudieron obtener los datos originales del pedido para auto-aceptación");
                }

                // PASO 3: SIMULAR LA ACEPTACIÓN MANUAL - LLAMAR LA MISMA LÓGICA
                // 3.1: Llamar a la misma lógica de creación de ticket
                string numeroTicketRappi;
                // A ticket is created only the first time for each order ID. It is stored before
                // acceptance, so if Rappi rejects the order and it is still new on the next tick,
                // the same ticket is reused and not duplicated.
                if (!_ticketsRappiGenerados.TryGetValue(orden.OrderId, out numeroTicketRappi))
                {
                    numeroTicketRappi = clsFacturacion.ProcesarOrdenRappiATicket(orderData, gIdMesero, "222222222222");
                    _ticketsRappiGenerados[orden.OrderId] = numeroTicketRappi;
                }

                // 3.2: Aceptar el pedido en Rappi (igual que manual)
                bool resultadoRappi = await _rappiApi.AceptarOrdenAsync(orden.OrderId, tiempoPreparacionAuto);

                // PASO 4: Procesar impresiones automáticamente
                if (resultadoRappi)
                {
                    // A printing failure is logged but not rethrown, so the order still counts as
                    // accepted once Rappi has confirmed it.
                    try
                    {
                        // Imprimir comandas como lo hace el manual
                        ImprimirComandasRappi(numeroTicketRappi, orden.OrderId);

                        Console.WriteLine($"Comandas enviadas automáticamente para pedido {orden.OrderId}");
                    }
                    catch (Exception exComanda)
                    {
                        Console.WriteLine($"Error enviando comandas automáticas para {orden.OrderId}: {exComanda.Message}");
                        // No fallar todo el proceso por error de comanda
                    }
                }
                else
                {
                    // A false result from the API becomes an exception, which the outer catch
                    // wraps and ProcesarAutoAceptacion logs.
                    throw new Exception($"No se pudo aceptar el pedido {orden.OrderId} en la plataforma Rappi");
                }
            }
            catch (Exception ex)
            {
                // Wraps every failure with the order ID and keeps the original exception as the
                // inner exception.
                throw new Exception($"Error procesando pedido automático {orden.OrderId}: {ex.Message}", ex);
            }
        }

        /// <summary>
        /// Obtiene el tiempo de preparación configurado para auto-aceptación
        /// </summary>
        private int ObtenerTiempoPreparacionAutomatico()
        {
            try
            {
                // Obtener de configuración o usar valor por defecto
                string tiempoConfigurado = clsConfiguracion.SeleccionarValor("tiempopreparacionauto");

                // Only values from 5 to 60 minutes are kept. For example, "20" gives 20, "90"
                // gives 35, an empty value gives 35, and "abc" throws in Convert.ToInt32, which
                // the catch turns into 35.
                if (!string.IsNullOrEmpty(tiempoConfigurado))
                {
                    int tiempo = Convert.ToInt32(tiempoConfigurado);
                    return (tiempo >= 5 && tiempo <= 60) ? tiempo : 35; // Validar rango
                }

                return 35; // Valor por defecto para producción
            }
            catch
            {
                return 35; // Valor por defecto si hay error
            }
        }

        /// <summary>
        /// Maneja el evento de activar/desactivar auto-aceptación
        /// </summary>

        private void ChkAutoAceptacion_CheckedChanged(object sender, EventArgs e)
        {
            _autoAceptacionActivada = chkAutoAceptacion.Checked;

            // Checking chkAutoRefresh here also raises its handler when the box was unchecked,
            // which enables the timer and shows its message. The interval is then set to 15000,
            // replacing that handler's 30000.
            if (_autoAceptacionActivada)
            {
                // Activar también el auto-refresh automáticamente
                chkAutoRefresh.Checked = true;

                // Actualizar cada 15 segundos cuando auto-aceptación esté activa
                refreshTimer.Interval = 15000;

                DevExpress.XtraEditors.XtraMessageBox.Show(
                    "Auto-aceptación ACTIVADA\n\n" +
                    "- Se activó la actualización automática (cada 15 segundos)\n" +
                    "- Los pedidos pendientes se aceptarán automáticamente\n" +
                    "- Se enviarán comandas e impresiones automáticamente\n\n" +
                    "IMPORTANTE: Supervise el proceso regularmente",
                    "Auto-Aceptación Activada",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
            }
            else
            {
                // Volver a velocidad normal
                refreshTimer.Interval = 30000;

                DevExpress.XtraEditors.XtraMessageBox.Show(
                    "Auto-aceptación DESACTIVADA\n\n" +
                    "Los pedidos requerirán aceptación manual.",
                    "Auto-Aceptación Desactivada",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Changing the status filter only rebuilds the grid from the data already loaded, with no
        /// call to Rappi.
        /// </summary>
        private void CboEstado_SelectedIndexChanged(object sender, EventArgs e)
        {
            ActualizarGrilla();
        }
        #endregion

        #region Métodos auxiliares
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // Stops the timer before the form closes, so no tick or auto-accept starts on a
            // closing form. It also clears the _actualizandoDatos flag.
            refreshTimer.Enabled = false;
            _actualizandoDatos = false;
            base.OnFormClosing(e);
        }
        #endregion

        /// <summary>
        /// Disposes the designer-created components container, when there is one, before the base
        /// form cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


    }
}
