/*
 * Fetches the event history of one Rappi order: it gets a bearer token from GetToken2Async, sends
 * a GET to the order's events endpoint through the shared _httpClient, and maps each JSON event to
 * an EventoOrden. Events that fail to map are logged and dropped, and the rest come back newest
 * first. Failures, including bad input, reach the caller as an Exception with the cause kept as
 * its inner exception.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;

namespace SELRAZO.ReglasNegocio
{
    public partial class clsRappiApi
    {
        public async Task<List<EventoOrden>> ConsultarEventosOrdenAsync(string orderId)
        {
            try
            {
                // This check runs inside the outer try, so a null or empty id reaches the caller
                // wrapped by the final catch rather than as a bare ArgumentException.
                if (string.IsNullOrEmpty(orderId))
                    throw new ArgumentException("Debe especificar el ID de la orden");

                // Primero obtener el token
                var tokenResponse = await GetToken2Async();
                // If the token reply isn't JSON at all, this parse fails outside the inner try,
                // and only the outer catch reports it.
                dynamic tokenData = Newtonsoft.Json.JsonConvert.DeserializeObject(tokenResponse);
                string token;

                try
                {
                    // A reply without access_token gives a null dynamic member, and calling
                    // ToString on it throws, which the catch turns into a message carrying the raw
                    // reply.
                    token = tokenData.access_token.ToString();
                }
                catch
                {
                    throw new Exception($"No se pudo extraer el token de la respuesta: {tokenResponse}");
                }

                if (string.IsNullOrEmpty(token))
                    throw new Exception("No se pudo obtener el token de autenticación de Rappi");

                // Configurar headers
                // The headers go on this request alone (a new request is a GET), not on the
                // client the instance's other calls share, so calls at once keep their own token.
                var request = new HttpRequestMessage();
                request.Headers.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue("application/json"));
                request.Headers.Add("User-Agent", "Mozilla/5.0");
                request.Headers.Add("x-authorization", $"Bearer {token}");

                string url = $"{UrlRappi}/api/v2/restaurants-integrations-public-api/orders/{orderId}/events";
                Console.WriteLine($"URL: {url}");

                // Hacer la petición GET
                request.RequestUri = new Uri(url);
                var response = await _httpClient.SendAsync(request);
                // The body is read whatever the status, because both the success path and the
                // error path need it.
                var responseContent = await response.Content.ReadAsStringAsync();

                Console.WriteLine($"Respuesta de consultar eventos orden {orderId}: Código {response.StatusCode}");
                Console.WriteLine($"Contenido: {responseContent}");

                if (response.IsSuccessStatusCode)
                {
                    Console.WriteLine($"Eventos de orden {orderId} consultados exitosamente");

                    // Deserializar la lista de eventos
                    var eventosResponse = Newtonsoft.Json.JsonConvert.DeserializeObject<List<dynamic>>(responseContent);
                    var eventos = new List<EventoOrden>();

                    // A body of the JSON literal null gives a null list and ends at the throw
                    // below, while a JSON object instead of an array fails during deserialization
                    // and goes straight to the outer catch.
                    if (eventosResponse != null)
                    {
                        foreach (var eventoJson in eventosResponse)
                        {
                            try
                            {
                                // Each event has its own try, so one malformed entry, such as an
                                // additional_information that is a plain string and has no
                                // eta_to_store to read, costs only that entry.
                                var evento = new EventoOrden
                                {
                                    OrderId = orderId,
                                    Event = eventoJson.@event?.ToString() ?? "",
                                    AdditionalInformation = eventoJson.additional_information?.ToString() ?? "{}"
                                };

                                // Parsear la fecha del evento
                                if (DateTime.TryParse(eventoJson.event_time?.ToString(), out DateTime eventTime))
                                {
                                    evento.EventTime = eventTime;
                                }
                                else
                                {
                                    // A missing or unparseable event_time becomes
                                    // DateTime.MinValue, so the descending sort puts such events
                                    // last.
                                    evento.EventTime = DateTime.MinValue;
                                }

                                // Parsear ETA si existe
                                if (eventoJson.additional_information?.eta_to_store != null)
                                {
                                    evento.EtaToStore = eventoJson.additional_information.eta_to_store.ToString();
                                }

                                eventos.Add(evento);
                                Console.WriteLine($"Evento procesado: {evento.Event} - {evento.EventTime}");
                            }
                            catch (Exception ex)
                            {
                                // Callers can therefore get fewer events than the API sent, or an
                                // empty list.
                                Console.WriteLine($"Error al procesar evento: {ex.Message}");
                                // Continuar con el siguiente evento
                            }
                        }

                        // Ordenar eventos por fecha (más reciente primero)
                        eventos = eventos.OrderByDescending(e => e.EventTime).ToList();

                        // OrderByDescending is stable, so events with equal times keep the API's
                        // order.
                        return eventos;
                    }
                    else
                    {
                        throw new Exception("La respuesta de la API no contiene datos válidos de eventos");
                    }
                }
                else
                {
                    Console.WriteLine($"Error al consultar eventos de orden {orderId}: {response.StatusCode}");
                    Console.WriteLine($"Detalles: {responseContent}");

                    // Intentar deserializar como JSON para obtener el mensaje de error
                    try
                    {
                        // An error body such as {"message":"x"} gives the text x, and a JSON body
                        // without message gives "Error desconocido".
                        dynamic errorResponse = Newtonsoft.Json.JsonConvert.DeserializeObject(responseContent);
                        string errorMessage = errorResponse?.message?.ToString() ?? "Error desconocido";
                        throw new HttpRequestException($"Error al consultar eventos: {response.StatusCode} - {errorMessage}");
                    }
                    catch (Newtonsoft.Json.JsonException)
                    {
                        // Only a non-JSON body reaches here, since the HttpRequestException thrown
                        // above is not a JsonException and passes to the outer catch.
                        throw new HttpRequestException($"Error al consultar eventos: {response.StatusCode} - {responseContent}");
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine($"Error en ConsultarEventosOrdenAsync: {ex.Message}");
                if (ex.InnerException != null)
                {
                    Console.WriteLine($"Inner Exception: {ex.InnerException.Message}");
                }
                Console.WriteLine($"Stack Trace: {ex.StackTrace}");
                // Every exception, including the HttpRequestException for error statuses, is
                // rewrapped as a plain Exception, so callers must read InnerException to tell the
                // kinds apart.
                throw new Exception($"Error al consultar eventos de la orden: {ex.Message}", ex);
            }
        }
    }
}
