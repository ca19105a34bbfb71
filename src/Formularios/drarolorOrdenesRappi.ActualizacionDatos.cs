using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using SELRAZO.ReglasNegocios;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using RawPrint;
using System;
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace SELRAZO.Formularios
{
    public partial class drarolorOrdenesRappi : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Actualiza la grilla y contadores con los datos ya cargados
        /// </summary>
        private void ActualizarDatosRapido()
        {
            // Solo actualiza la visualización, no hace llamadas API
            this.ActualizarGrilla();
            // Redraws only from _ordenesActuales, with no API call.
            this.ActualizarContadores();
        }

        /// <summary>
        /// Actualiza el label con la hora de la última actualización
        /// </summary>
        private void ActualizarLabelUltimaActualizacion()
        {
            // Uses the same format as the label update after a full load.
            this.lblUltimaActualizacion.Text = $"Última actualización: {_ultimaActualizacion:dd/MM/yyyy HH:mm:ss}";
        }

        /// <summary>
        /// Actualiza todos los datos: órdenes activas y confirmadas del día
        /// Versión mejorada para evitar pedidos incompletos
        /// </summary>
        private async Task ActualizarTodosLosDatosAsync()
        {
            // A call made while a load is still running returns at once without reloading, so
            // overlapping timer ticks don't run two loads.
            if (_actualizandoDatos)
                return;

            _actualizandoDatos = true;

            try
            {
                // Cargar órdenes activas (pendientes)
                var ordenesActivas = await _rappiApi.ConsultarOrdenesRappiAsync();

                // Cargar órdenes confirmadas del día
                var ordenesConfirmadas = await _rappiApi.ConsultarOrdenesSentAsync();

                // Combinar todas las órdenes
                var todasLasOrdenes = new List<OrdenRappi>();
                // A null result from either query counts as an empty list, so one empty source
                // still shows the other.
                todasLasOrdenes.AddRange(ordenesActivas ?? new List<OrdenRappi>());
                todasLasOrdenes.AddRange(ordenesConfirmadas ?? new List<OrdenRappi>());

                // MEJORADO: Asegurar que cada orden tenga datos completos
                var ordenesConDatosCompletos = new List<OrdenRappiExtendida>();

                foreach (var orden in todasLasOrdenes)
                {
                    // Null entries and entries without an OrderId are skipped, because OrderId is
                    // the key for fetching details and for removing duplicates.
                    if (string.IsNullOrEmpty(orden?.OrderId))
                        continue;

                    // Crear orden extendida con datos mínimos
                    var ordenExtendida = new OrdenRappiExtendida
                    {
                        OrderId = orden.OrderId,
                        CustomerName = orden.CustomerName,
                        OrderDate = orden.OrderDate,
                        Status = orden.Status,
                        Total = orden.Total,
                        // Valores por defecto seguros
                        PaymentMethod = "unknown",
                        PaymentMethodDisplay = "No especificado",
                        ShippingCost = 0,
                        ServiceFee = 0,
                        ItemsCount = 1,
                        CookingTime = 15,
                        PriorityLevel = "Normal"
                    };

                    // A failure fetching one order's details leaves that order with the defaults
                    // above instead of aborting the whole load.
                    try
                    {
                        // CRÍTICO: Obtener detalles SIEMPRE para cada orden
                        var detallesOriginales = ObtenerDatosOriginalesPedidoRappi(orden.OrderId);

                        if (detallesOriginales != null)
                        {
                            // Agregar información detallada
                            AgregarInformacionDetallada(ordenExtendida, detallesOriginales);
                        }

                        // Liberar memoria inmediatamente
                        detallesOriginales = null;
                    }
                    catch (Exception ex)
                    {
                        // Log error pero continuar (no fallar toda la carga)
                        Console.WriteLine($"Error obteniendo detalles para {orden.OrderId}: {ex.Message}");
                        // La orden se queda con los valores por defecto, pero se mantiene
                    }

                    // Every order with an id reaches this list, even when its details failed to
                    // load. Orders in both the active and sent lists are merged afterwards,
                    // keeping the one with the latest OrderDate. On a tie, the active-list copy
                    // wins, because GroupBy keeps input order and OrderByDescending is stable.
                    ordenesConDatosCompletos.Add(ordenExtendida);
                }

                // Guardar las órdenes sin duplicados (la más reciente por OrderId) como OrdenRappi para el resto del código
                _ordenesActuales = ordenesConDatosCompletos
                    .Where(o => !string.IsNullOrEmpty(o?.OrderId))
                    .GroupBy(o => o.OrderId)
                    .Select(g => g.OrderByDescending(o => o.OrderDate).First())
                    .OrderByDescending(o => o.OrderDate)
                    .Cast<OrdenRappi>()
                    .ToList();

                // Actualizar interfaz en el hilo principal
                this.Invoke(new Action(() =>
                {
                    ActualizarGrilla();
                    ActualizarContadores();
                }));

                // The timestamp is set only after the grid has been refreshed, so a failed load
                // keeps showing the previous time.
                _ultimaActualizacion = DateTime.Now;
                this.Invoke(new Action(() =>
                {
                    this.lblUltimaActualizacion.Text = $"Última actualización: {_ultimaActualizacion:dd/MM/yyyy HH:mm:ss}";
                }));
            }
            catch (Exception ex)
            {
                // The original exception stays as InnerException, and callers must catch this one.
                throw new Exception($"Error al actualizar órdenes: {ex.Message}", ex);
            }
            finally
            {
                // The flag is cleared even on failure; otherwise every later refresh would return
                // early forever.
                _actualizandoDatos = false;
            }
        }

        #region Métodos de Auto-Completación

        private async Task ProcesarAutoAceptacionAsync()
        {
            try
            {
                // Does nothing while auto-accept is off or before the first load has filled
                // _ordenesActuales.
                if (!_autoAceptacionActivada || _ordenesActuales == null)
                    return;

                // Obtener pedidos pendientes
                var ordenesPendientes = _ordenesActuales
                    .Where(o => o.Status == "Pendiente")
                    .ToList();

                if (ordenesPendientes.Count == 0)
                    return;

                System.Console.WriteLine($"Auto-aceptación: Procesando {ordenesPendientes.Count} pedidos pendientes");

                // Works on a snapshot of pending orders, one at a time. A failed order doesn't
                // stop the rest. The 2-second pause follows only successful orders, so 3 successes
                // add 6 seconds.
                foreach (var orden in ordenesPendientes)
                {
                    try
                    {
                        // Procesar automáticamente (IMPRIMIR + ACEPTAR + CONFIRMAR)
                        await ProcesarPedidoAutomaticamente(orden);

                        // Pausa entre pedidos para evitar sobrecarga
                        await Task.Delay(2000);
                    }
                    catch (Exception ex)
                    {
                        System.Console.WriteLine($"Error procesando pedido automático {orden.OrderId}: {ex.Message}");

                        // The message box is marshalled to the UI thread, and each failure shows
                        // its own dialog.
                        this.Invoke(new Action(() =>
                        {
                            XtraMessageBox.Show(
                                $"Error en auto-aceptación del pedido {orden.OrderId}:\n{ex.Message}",
                                "Error Auto-Aceptación",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Warning);
                        }));
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures here are only logged, so the caller never sees an exception from this
                // method.
                System.Console.WriteLine($"Error general en auto-aceptación: {ex.Message}");
            }
        }

        #endregion
    }
}
