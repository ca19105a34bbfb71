/*
 * Renders an order's event history as plain text lines in a WinForms ListBox and hides the loading
 * panel once data arrives. Each event becomes an icon and timestamp line, then a client-facing
 * description, then extra lines taken from its ETA field and from the JSON in
 * AdditionalInformation, parsed with Newtonsoft.Json as a dynamic object. A footer gives the event
 * count, the current state and a courier summary. A null or empty list gets a fixed explanatory
 * message instead. Any exception replaces the whole content with an error text, so the user never
 * sees a half-built list silently.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using SELRAZO.Properties;
using SELRAZO.ReglasNegocio;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace SELRAZO.Formularios
{
    public partial class drarolorReportePedidosRappi : Form
    {
        /// <summary>
        /// Actualiza la lista de eventos con los datos recibidos
        /// </summary>
        /// <param name="lstEventos">ListBox a actualizar</param>
        /// <param name="pnlLoading">Panel de loading</param>
        /// <param name="eventos">Lista de eventos</param>
        private void ActualizarListaEventos(ListBox lstEventos, Panel pnlLoading, List<EventoOrden> eventos)
        {
            try
            {
                System.Diagnostics.Debug.WriteLine("Actualizando lista de eventos...");

                // Returning here skips hiding the loading panel, so the panel stays visible
                // whenever the ListBox is null or disposed.
                if (lstEventos == null || lstEventos.IsDisposed)
                {
                    System.Diagnostics.Debug.WriteLine("ListBox no disponible para actualizar");
                    return;
                }

                // Ocultar panel de loading y mostrar ListBox
                if (pnlLoading != null && !pnlLoading.IsDisposed)
                {
                    pnlLoading.Visible = false;
                }
                lstEventos.Visible = true;

                // Null and empty lists both fall to the else branch. That branch tells them apart
                // only in its last line.
                if (eventos != null && eventos.Count > 0)
                {
                    System.Diagnostics.Debug.WriteLine($"Mostrando {eventos.Count} eventos");

                    // Clearing first makes repeated calls replace the history instead of appending
                    // to it.
                    lstEventos.Items.Clear();

                    // Agregar encabezado
                    lstEventos.Items.Add("═══════════════════════════════════════════════════");
                    lstEventos.Items.Add("          HISTORIAL COMPLETO DEL PEDIDO");
                    lstEventos.Items.Add("═══════════════════════════════════════════════════");
                    lstEventos.Items.Add("");

                    // Agregar cada evento con información detallada
                    foreach (var evento in eventos)
                    {
                        // Formatear la fecha de manera legible
                        string fechaFormateada = evento.EventTime != DateTime.MinValue
                            ? evento.EventTime.ToString("dd/MM/yyyy HH:mm:ss")
                            : "Fecha no disponible";

                        // Obtener el texto del evento en formato cliente
                        string textoEvento = InterpretarEventoParaCliente(evento.Event);

                        // Obtener icono inicial del evento
                        string iconoInicio = ObtenerIconoEvento(evento.Event);

                        // Línea principal del evento
                        lstEventos.Items.Add(string.Format("{0} {1}", iconoInicio, fechaFormateada));
                        // Every event yields at least these two lines. An EventTime of
                        // DateTime.MinValue is shown as "Fecha no disponible" rather than as a
                        // year-0001 date.
                        lstEventos.Items.Add(string.Format("   {0}", textoEvento));

                        // Información adicional si está disponible
                        if (!string.IsNullOrEmpty(evento.EtaToStore))
                        {
                            // The field is printed verbatim and assumed to be in minutes. No
                            // parsing or conversion is done.
                            lstEventos.Items.Add(string.Format("   Tiempo estimado: {0} minutos", evento.EtaToStore));
                        }

                        // Si hay información de repartidor
                        if (!string.IsNullOrEmpty(evento.AdditionalInformation) && evento.AdditionalInformation != "{}")
                        {
                            // A parse failure affects only this event. Lines already added for it
                            // remain, the error goes to Debug output, and the loop continues with
                            // the blank separator.
                            try
                            {
                                // Without a target type this yields a JToken. On a JSON object,
                                // dynamic access to a missing property gives null, which the
                                // checks below rely on. A non-object payload makes member access
                                // throw, and the catch below handles it.
                                dynamic additionalInfo = JsonConvert.DeserializeObject(evento.AdditionalInformation);
                                if (additionalInfo != null && additionalInfo.courier_data != null)
                                {
                                    lstEventos.Items.Add("   --- INFORMACIÓN DEL REPARTIDOR ---");

                                    if (additionalInfo.courier_data.full_name != null)
                                    {
                                        lstEventos.Items.Add(string.Format("   Nombre: {0}", additionalInfo.courier_data.full_name));
                                    }
                                    else if (additionalInfo.courier_data.first_name != null || additionalInfo.courier_data.last_name != null)
                                    {
                                        // This runs only when full_name is absent. A missing part
                                        // becomes an empty string, so at least one of the two
                                        // names is present.
                                        string firstName = additionalInfo.courier_data.first_name?.ToString() ?? "";
                                        string lastName = additionalInfo.courier_data.last_name?.ToString() ?? "";
                                        // Trim also strips the three leading spaces. For example,
                                        // with only last_name set, "   Nombre:  X" becomes
                                        // "Nombre:  X", flush left, with the inner double space
                                        // kept.
                                        lstEventos.Items.Add(string.Format("   Nombre: {0} {1}", firstName, lastName).Trim());
                                    }

                                    if (additionalInfo.courier_data.phone != null)
                                    {
                                        lstEventos.Items.Add(string.Format("   Teléfono: {0}", additionalInfo.courier_data.phone));
                                    }

                                    if (additionalInfo.courier_data.id != null)
                                    {
                                        lstEventos.Items.Add(string.Format("   ID Repartidor: {0}", additionalInfo.courier_data.id));
                                    }

                                    if (additionalInfo.courier_data.type != null)
                                    {
                                        // The raw type value is turned into text and mapped
                                        // through InterpretarTipoRepartidor before display.
                                        string tipo = additionalInfo.courier_data.type.ToString();
                                        string tipoRepartidor = InterpretarTipoRepartidor(tipo);
                                        lstEventos.Items.Add(string.Format("   Tipo: {0}", tipoRepartidor));
                                    }
                                }

                                // Información de tienda
                                if (additionalInfo.eta_to_store != null && string.IsNullOrEmpty(evento.EtaToStore))
                                {
                                    // The JSON ETA is shown only when the EtaToStore field is
                                    // empty, so the same ETA is not printed twice for one event.
                                    lstEventos.Items.Add(string.Format("   ETA a tienda: {0} minutos", additionalInfo.eta_to_store));
                                }

                                // This is checked independently of courier_data, so it can appear
                                // even when no courier block was printed.
                                if (additionalInfo.storekeeper_name != null)
                                {
                                    lstEventos.Items.Add(string.Format("   Repartidor asignado: {0}", additionalInfo.storekeeper_name));
                                }
                            }
                            catch (Exception ex)
                            {
                                System.Diagnostics.Debug.WriteLine("Error parseando additional_information: " + ex.Message);
                            }
                        }

                        // A blank line separates events and also follows the last one, before the
                        // footer rule.
                        lstEventos.Items.Add(""); // Línea vacía entre eventos
                    }

                    // Resumen al final
                    lstEventos.Items.Add("═══════════════════════════════════════════════════");
                    // This counts events, not ListBox lines.
                    lstEventos.Items.Add(string.Format("Total de eventos: {0}", eventos.Count));

                    // Mostrar estado actual del pedido
                    var ultimoEvento = eventos.FirstOrDefault();
                    // The first element of the list is treated as the current state. The order of
                    // the incoming list therefore decides which event appears here.
                    if (ultimoEvento != null)
                    {
                        lstEventos.Items.Add(string.Format("Estado actual: {0}", InterpretarEventoParaCliente(ultimoEvento.Event)));

                        // Si algún evento tiene información del courier, mostrar resumen
                        var eventoConCourier = eventos.FirstOrDefault(e => !string.IsNullOrEmpty(e.AdditionalInformation) && e.AdditionalInformation.Contains("courier_data"));
                        // The event is chosen by a raw substring search on the JSON text. The
                        // first event whose text contains "courier_data" anywhere is used, even if
                        // its parsed object has no full_name.
                        if (eventoConCourier != null)
                        {
                            try
                            {
                                // The empty catch means a malformed payload here just omits the
                                // "Repartidor actual" line. It adds no debug output.
                                dynamic additionalInfo = JsonConvert.DeserializeObject(eventoConCourier.AdditionalInformation);
                                // The null-conditional chain stops quietly when courier_data or
                                // full_name is missing. Only full_name is used, with no
                                // first/last-name fallback as in the detail lines.
                                if (additionalInfo?.courier_data?.full_name != null)
                                {
                                    lstEventos.Items.Add(string.Format("Repartidor actual: {0}", additionalInfo.courier_data.full_name));
                                }
                            }
                            catch { }
                        }
                    }
                }
                else
                {
                    System.Diagnostics.Debug.WriteLine("No se encontraron eventos o la lista es null");
                    // Clearing here also removes any previous order's history left in the control.
                    lstEventos.Items.Clear();
                    lstEventos.Items.Add("═══════════════════════════════════════════════════");
                    lstEventos.Items.Add("          HISTORIAL DEL PEDIDO");
                    lstEventos.Items.Add("═══════════════════════════════════════════════════");
                    lstEventos.Items.Add("");
                    lstEventos.Items.Add("No se encontraron eventos para este pedido.");
                    lstEventos.Items.Add("");
                    lstEventos.Items.Add("Esto puede suceder si:");
                    lstEventos.Items.Add("• El pedido es muy reciente");
                    lstEventos.Items.Add("• No hay historial disponible en Rappi");
                    lstEventos.Items.Add("• El pedido fue procesado antes del sistema de eventos");
                    lstEventos.Items.Add("");
                    // No order ID is printed here. A null list is labeled "Error en API" and an
                    // empty list "Lista vacia".
                    lstEventos.Items.Add("Order ID consultado: " + (eventos != null ? "Lista vacia" : "Error en API"));
                }

                // Asegurar que el scroll esté al inicio
                if (lstEventos.Items.Count > 0)
                {
                    // Scrolling to the top keeps the header visible after a long history was
                    // loaded. It also undoes any earlier scroll position.
                    lstEventos.TopIndex = 0;
                }

                System.Diagnostics.Debug.WriteLine("Lista de eventos actualizada correctamente");
            }
            catch (Exception ex)
            {
                // The ListBox is re-checked because the exception may have come from a control
                // that was disposed while this method was running.
                System.Diagnostics.Debug.WriteLine("Error en ActualizarListaEventos: " + ex.Message);
                if (lstEventos != null && !lstEventos.IsDisposed)
                {
                    // The partially built history is discarded, so the list shows only the error
                    // message and a pointer to the debug output.
                    lstEventos.Items.Clear();
                    lstEventos.Items.Add("Error al mostrar eventos: " + ex.Message);
                    lstEventos.Items.Add("Ver Output Debug para más detalles");
                }
            }
        }
    }
}
