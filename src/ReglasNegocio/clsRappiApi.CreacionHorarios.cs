/*
 * Sends store schedule changes to the Rappi REST API by POSTing JSON: a weekly time slot for a day
 * of the week, time slots for a holiday, a new special day with its slots, and extra slots for an
 * existing special day. Each method follows the same sequence. It resolves the store id, validates
 * its arguments, fetches a token through GetToken2Async and reads access_token from it, then
 * resets the shared _httpClient default headers, builds an anonymous object that Json.NET
 * serializes, and posts it. The raw response body is returned on a 2xx status. Every other outcome
 * surfaces to the caller as a plain Exception that wraps the original.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SELRAZO.ReglasNegocios;

namespace SELRAZO.ReglasNegocio
{
    public partial class clsRappiApi
    {
        #region Gestion Franjas Horarias
        /// <summary>
        /// Crea una franja horaria para un día específico
        /// </summary>
        /// <param name="storeId">ID de la tienda (opcional, se usa el configurado por defecto)</param>
        /// <param name="dia">Día de la semana: mon, tue, wed, thu, fri, sat, sun</param>
        /// <param name="horaInicio">Hora de inicio en formato HH:mm:ss</param>
        /// <param name="horaFin">Hora de fin en formato HH:mm:ss</param>
        public async Task<string> CrearFranjaHorariaAsync(string dia, string horaInicio, string horaFin, string storeId = null)
        {
            // The catch at the end of this method rewraps every exception, including the
            // ArgumentException and HttpRequestException thrown here, as a plain Exception. A 400
            // response therefore reaches callers with the message "Error al crear franja horaria:
            // Error al crear franja horaria: BadRequest - {body}", and the original exception is
            // kept as InnerException.
            try
            {
                // Usar storeId por defecto si no se proporciona
                if (string.IsNullOrEmpty(storeId))
                {
                    // A null or empty storeId both fall back to the configured store.
                    storeId = GetStoreId();
                }
                // This is checked again after the fallback because GetStoreId can itself yield
                // null or empty.
                if (string.IsNullOrEmpty(storeId))
                {
                    throw new ArgumentException("Debe especificar el ID de la tienda");
                }

                // Validar día
                var diasValidos = new[] { "mon", "tue", "wed", "thu", "fri", "sat", "sun" };
                // The lowercased input is compared, so "MON" and "Mon" pass and are sent as "mon".
                // A null dia throws a NullReferenceException here, which the outer catch wraps.
                if (!diasValidos.Contains(dia.ToLower()))
                {
                    throw new ArgumentException("Día inválido. Use: mon, tue, wed, thu, fri, sat, sun");
                }

                // Obtener el token
                var tokenResponse = await GetToken2Async();
                
                // Deserializar el JSON
                dynamic tokenData = JsonConvert.DeserializeObject(tokenResponse);
                
                // tokenData is dynamic, so a missing access_token property or a token response
                // that is not a JSON object fails at runtime in the try below. Malformed JSON has
                // already thrown from DeserializeObject, outside this try, and goes straight to
                // the outer catch.
                string token;
                try
                {
                    // Intentar access_token directo
                    token = tokenData.access_token.ToString();
                }
                catch
                {
                    // The runtime binder exception is replaced by one that carries the full token
                    // response, to show what came back instead of an access_token.
                    throw new Exception($"No se pudo extraer el token de la respuesta: {tokenResponse}");
                }

                // An access_token that is present but empty, or JSON null (a JValue with no value
                // prints as an empty string), gets past the try and is rejected here.
                if (string.IsNullOrEmpty(token))
                {
                    throw new Exception("No se pudo obtener el token de autenticación de Rappi");
                }

                // Limpiar headers anteriores
                _httpClient.DefaultRequestHeaders.Clear();
                // Clear removed every default header, including Accept and User-Agent, so they are
                // added back before each request. The authorization header then holds only the
                // token fetched by this call.
                _httpClient.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                _httpClient.DefaultRequestHeaders.Add("User-Agent", "Mozilla/5.0");
                _httpClient.DefaultRequestHeaders.Add("x-authorization", $"Bearer {token}");

                // The store id is placed in the path as given, with no escaping.
                var url = $"{UrlRappi}/api/rest-ops-utils/store/schedule/{storeId}";
                
                // The anonymous property names become the JSON keys. For example, dia "MON" with
                // 08:00:00 and 14:00:00 serializes to
                // {"day":"mon","hour_start":"08:00:00","hour_end":"14:00:00"}. The hour strings
                // are sent as given.
                var requestBody = new
                {
                    day = dia.ToLower(),
                    hour_start = horaInicio,
                    hour_end = horaFin
                };

                // Indented formatting changes only whitespace; it makes the logged body readable.
                var jsonContent = JsonConvert.SerializeObject(requestBody, Formatting.Indented);
                var content = new StringContent(jsonContent, Encoding.UTF8, "application/json");

                // Debug: Mostrar URL y body que se está enviando
                Console.WriteLine($"URL: {url}");
                Console.WriteLine($"Request Body: {jsonContent}");

                var response = await _httpClient.PostAsync(url, content);
                var responseContent = await response.Content.ReadAsStringAsync();

                Console.WriteLine($"Respuesta de crear franja horaria: Código {response.StatusCode}");
                Console.WriteLine($"Contenido: {responseContent}");

                // IsSuccessStatusCode covers 200 through 299. The body is returned unparsed, so
                // callers must interpret it themselves.
                if (response.IsSuccessStatusCode)
                {
                    // This success message prints dia as passed in, not lowercased.
                    Console.WriteLine($"Franja horaria creada exitosamente para {dia}: {horaInicio} - {horaFin}");
                    return responseContent;
                }
                
                Console.WriteLine($"Error al crear franja horaria: {response.StatusCode}");
                Console.WriteLine($"Detalles: {responseContent}");
                // This throw is caught by the method's own catch below and wrapped once more.
                throw new HttpRequestException($"Error al crear franja horaria: {response.StatusCode} - {responseContent}");
            }
            catch (Exception ex)
            {
                Console.WriteLine($"Error en CrearFranjaHorariaAsync: {ex.Message}");
                if (ex.InnerException != null)
                {
                    Console.WriteLine($"Inner Exception: {ex.InnerException.Message}");
                }
                Console.WriteLine($"Stack Trace: {ex.StackTrace}");
                // Passing ex as the inner exception keeps the original type and stack trace
                // available to callers.
                throw new Exception($"Error al crear franja horaria: {ex.Message}", ex);
            }
        }

        /// <summary>
        /// Crea una o más franjas horarias completas para un día festivo
        /// </summary>
        /// <param name="storeId">ID de la tienda (opcional, se usa el configurado por defecto)</param>
        /// <param name="holidayDayId">ID del día festivo a modificar</param>
        /// <param name="franjas">Lista de franjas horarias a crear</param>
        public async Task<string> CrearFranjaHorariaFestivoAsync(string holidayDayId, List<FranjaHoraria> franjas, string storeId = null)
        {
            // Same control flow as CrearFranjaHorariaAsync: every failure, including validation,
            // leaves this method as a wrapped Exception.
            try
            {
                // Usar storeId por defecto si no se proporciona
                if (string.IsNullOrEmpty(storeId))
                {
                    // The store id is resolved the same way as in the other methods.
                    storeId = GetStoreId();
                }
                if (string.IsNullOrEmpty(storeId))
                {
                    throw new ArgumentException("Debe especificar el ID de la tienda");
                }

                // Validar parámetros
                if (string.IsNullOrEmpty(holidayDayId))
                {
                    throw new ArgumentException("Debe especificar el ID del día festivo");
                }

                // An empty list is rejected before any token request is made, so no network call
                // happens on that input.
                if (franjas == null || franjas.Count == 0)
                {
                    throw new ArgumentException("Debe especificar al menos una franja horaria");
                }

                // Obtener el token
                var tokenResponse = await GetToken2Async();
                
                // Deserializar el JSON
                dynamic tokenData = JsonConvert.DeserializeObject(tokenResponse);
                
                // Token extraction matches the other methods, with the same failure paths for a
                // missing or null access_token.
                string token;
                try
                {
                    // Intentar access_token directo
                    token = tokenData.access_token.ToString();
                }
                catch
                {
                    throw new Exception($"No se pudo extraer el token de la respuesta: {tokenResponse}");
                }

                if (string.IsNullOrEmpty(token))
                {
                    throw new Exception("No se pudo obtener el token de autenticación de Rappi");
                }

                // Limpiar headers anteriores
                _httpClient.DefaultRequestHeaders.Clear();
                // The default headers on the shared client are rebuilt here, replacing whatever an
                // earlier call left.
                _httpClient.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                _httpClient.DefaultRequestHeaders.Add("User-Agent", "Mozilla/5.0");
                _httpClient.DefaultRequestHeaders.Add("x-authorization", $"Bearer {token}");

                // holidayDayId is placed in the path as given, so the holiday is chosen by URL and
                // not by body.
                var url = $"{UrlRappi}/api/rest-ops-utils/store/schedule/{storeId}/holiday/{holidayDayId}";
                
                // El endpoint espera un array de franjas horarias en la raíz del JSON
                var requestBody = franjas.Select(f => new
                {
                    hour_start = f.HoraInicio,
                    hour_end = f.HoraFin
                }).ToList();

                // Two slots serialize as
                // [{"hour_start":"08:00:00","hour_end":"12:00:00"},{"hour_start":"16:00:00","hour_end":"20:00:00"}].
                // A null element in franjas throws a NullReferenceException inside Select, before
                // anything is sent.
                var jsonContent = JsonConvert.SerializeObject(requestBody, Formatting.Indented);
                var content = new StringContent(jsonContent, Encoding.UTF8, "application/json");

                // Debug: Mostrar URL y body que se está enviando
                Console.WriteLine($"URL: {url}");
                Console.WriteLine($"Request Body: {jsonContent}");

                var response = await _httpClient.PostAsync(url, content);
                var responseContent = await response.Content.ReadAsStringAsync();

                Console.WriteLine($"Respuesta de crear franja horaria festivo: Código {response.StatusCode}");
                Console.WriteLine($"Contenido: {responseContent}");

                // Only a 2xx status returns; any other status falls through to the throw below.
                if (response.IsSuccessStatusCode)
                {
                    Console.WriteLine($"Franjas horarias creadas exitosamente para el día festivo {holidayDayId}");
                    return responseContent;
                }
                
                Console.WriteLine($"Error al crear franjas horarias para festivo: {response.StatusCode}");
                Console.WriteLine($"Detalles: {responseContent}");
                throw new HttpRequestException($"Error al crear franjas horarias para festivo: {response.StatusCode} - {responseContent}");
            }
            catch (Exception ex)
            {
                Console.WriteLine($"Error en CrearFranjaHorariaFestivoAsync: {ex.Message}");
                if (ex.InnerException != null)
                {
                    Console.WriteLine($"Inner Exception: {ex.InnerException.Message}");
                }
                Console.WriteLine($"Stack Trace: {ex.StackTrace}");
                throw new Exception($"Error al crear franjas horarias para festivo: {ex.Message}", ex);
            }
        }

        /// <summary>
        /// Crea un día especial con sus franjas horarias
        /// </summary>
        /// <param name="storeId">ID de la tienda (opcional, se usa el configurado por defecto)</param>
        /// <param name="dia">Día del mes (1-31)</param>
        /// <param name="mes">Mes (1-12)</param>
        /// <param name="nombre">Nombre del día especial</param>
        /// <param name="franjas">Lista de franjas horarias para este día</param>
        public async Task<string> CrearDiaEspecialAsync(int dia, int mes, string nombre, 
            List<FranjaHoraria> franjas, string storeId = null)
        {
            // Same control flow as the other methods, but the special day is described entirely by
            // the body instead of by an id in the path.
            try
            {
                // Usar storeId por defecto si no se proporciona
                if (string.IsNullOrEmpty(storeId))
                {
                    // The store id is resolved the same way as in the other methods.
                    storeId = GetStoreId();
                }
                if (string.IsNullOrEmpty(storeId))
                {
                    throw new ArgumentException("Debe especificar el ID de la tienda");
                }

                // Validar parámetros
                if (dia < 1 || dia > 31)
                {
                    // Each bound is checked on its own, without reference to the month, so this
                    // check accepts any value from 1 to 31 for every month.
                    throw new ArgumentException("El día debe estar entre 1 y 31");
                }

                // The month is limited to 1 to 12.
                if (mes < 1 || mes > 12)
                {
                    throw new ArgumentException("El mes debe estar entre 1 y 12");
                }

                // The name must be non-empty; IsNullOrEmpty treats a name made only of spaces as
                // valid.
                if (string.IsNullOrEmpty(nombre))
                {
                    throw new ArgumentException("Debe especificar un nombre para el día especial");
                }

                // At least one slot is required before the token is requested.
                if (franjas == null || franjas.Count == 0)
                {
                    throw new ArgumentException("Debe especificar al menos una franja horaria");
                }

                // Obtener el token
                var tokenResponse = await GetToken2Async();
                
                // Deserializar el JSON
                dynamic tokenData = JsonConvert.DeserializeObject(tokenResponse);
                
                // Token extraction matches the other methods.
                string token;
                try
                {
                    // Intentar access_token directo
                    token = tokenData.access_token.ToString();
                }
                catch
                {
                    throw new Exception($"No se pudo extraer el token de la respuesta: {tokenResponse}");
                }

                if (string.IsNullOrEmpty(token))
                {
                    throw new Exception("No se pudo obtener el token de autenticación de Rappi");
                }

                // Limpiar headers anteriores
                _httpClient.DefaultRequestHeaders.Clear();
                // The headers are rebuilt here as in the other methods.
                _httpClient.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                _httpClient.DefaultRequestHeaders.Add("User-Agent", "Mozilla/5.0");
                _httpClient.DefaultRequestHeaders.Add("x-authorization", $"Bearer {token}");

                // The collection path has no id segment; the day and month are sent in the body.
                var url = $"{UrlRappi}/api/rest-ops-utils/store/schedule/{storeId}/special";
                
                // For dia 25, mes 12, nombre "Navidad" and one slot, the body is
                // {"day":25,"month":12,"name":"Navidad","franjas":[{"hour_start":...,"hour_end":...}]}.
                // Day and month are JSON numbers, and the nested key is the literal "franjas".
                var requestBody = new
                {
                    day = dia,
                    month = mes,
                    name = nombre,
                    franjas = franjas.Select(f => new
                    {
                        hour_start = f.HoraInicio,
                        hour_end = f.HoraFin
                    }).ToList()
                };

                // Indented formatting only affects how the logged body looks.
                var jsonContent = JsonConvert.SerializeObject(requestBody, Formatting.Indented);
                var content = new StringContent(jsonContent, Encoding.UTF8, "application/json");

                // Debug: Mostrar URL y body que se está enviando
                Console.WriteLine($"URL: {url}");
                Console.WriteLine($"Request Body: {jsonContent}");

                var response = await _httpClient.PostAsync(url, content);
                var responseContent = await response.Content.ReadAsStringAsync();

                Console.WriteLine($"Respuesta de crear día especial: Código {response.StatusCode}");
                Console.WriteLine($"Contenido: {responseContent}");

                // The returned body is the only place a caller can find whatever the API reports
                // about the created day.
                if (response.IsSuccessStatusCode)
                {
                    // The date is printed day first, e.g. "25/12".
                    Console.WriteLine($"Día especial '{nombre}' creado exitosamente para {dia}/{mes}");
                    return responseContent;
                }
                
                Console.WriteLine($"Error al crear día especial: {response.StatusCode}");
                Console.WriteLine($"Detalles: {responseContent}");
                throw new HttpRequestException($"Error al crear día especial: {response.StatusCode} - {responseContent}");
            }
            catch (Exception ex)
            {
                Console.WriteLine($"Error en CrearDiaEspecialAsync: {ex.Message}");
                if (ex.InnerException != null)
                {
                    Console.WriteLine($"Inner Exception: {ex.InnerException.Message}");
                }
                Console.WriteLine($"Stack Trace: {ex.StackTrace}");
                // The wrapped message is built the same way as in the other methods.
                throw new Exception($"Error al crear día especial: {ex.Message}", ex);
            }
        }

        /// <summary>
        /// Crea una o más franjas horarias completas para un día especial
        /// </summary>
        /// <param name="storeId">ID de la tienda (opcional, se usa el configurado por defecto)</param>
        /// <param name="specialDayId">ID del día especial a modificar</param>
        /// <param name="franjas">Lista de franjas horarias a crear</param>
        public async Task<string> CrearFranjaHorariaDiaEspecialAsync(string specialDayId, List<FranjaHoraria> franjas, string storeId = null)
        {
            // Same flow as CrearFranjaHorariaFestivoAsync; only the path segment differs, special
            // instead of holiday.
            try
            {
                // Usar storeId por defecto si no se proporciona
                if (string.IsNullOrEmpty(storeId))
                {
                    // The store id is resolved the same way as in the other methods.
                    storeId = GetStoreId();
                }
                if (string.IsNullOrEmpty(storeId))
                {
                    throw new ArgumentException("Debe especificar el ID de la tienda");
                }

                // Validar parámetros
                if (string.IsNullOrEmpty(specialDayId))
                {
                    throw new ArgumentException("Debe especificar el ID del día especial");
                }

                // The slot list must be non-null and non-empty, as in the holiday method.
                if (franjas == null || franjas.Count == 0)
                {
                    throw new ArgumentException("Debe especificar al menos una franja horaria");
                }

                // Obtener el token
                var tokenResponse = await GetToken2Async();
                
                // Deserializar el JSON
                dynamic tokenData = JsonConvert.DeserializeObject(tokenResponse);
                
                // Token extraction matches the other methods.
                string token;
                try
                {
                    // Intentar access_token directo
                    token = tokenData.access_token.ToString();
                }
                catch
                {
                    throw new Exception($"No se pudo extraer el token de la respuesta: {tokenResponse}");
                }

                if (string.IsNullOrEmpty(token))
                {
                    throw new Exception("No se pudo obtener el token de autenticación de Rappi");
                }

                // Limpiar headers anteriores
                _httpClient.DefaultRequestHeaders.Clear();
                // The headers are rebuilt here as in the other methods.
                _httpClient.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                _httpClient.DefaultRequestHeaders.Add("User-Agent", "Mozilla/5.0");
                _httpClient.DefaultRequestHeaders.Add("x-authorization", $"Bearer {token}");

                // specialDayId identifies an existing special day in the path. This differs from
                // CrearDiaEspecialAsync, which posts to the collection without an id.
                var url = $"{UrlRappi}/api/rest-ops-utils/store/schedule/{storeId}/special/{specialDayId}";
                
                // El endpoint espera un array de franjas horarias en la raíz del JSON
                var requestBody = franjas.Select(f => new
                {
                    hour_start = f.HoraInicio,
                    hour_end = f.HoraFin
                }).ToList();

                // The body is a bare top-level array of slots, with no day, month or name, so the
                // day's other details are left out of this request.
                var jsonContent = JsonConvert.SerializeObject(requestBody, Formatting.Indented);
                var content = new StringContent(jsonContent, Encoding.UTF8, "application/json");

                // Debug: Mostrar URL y body que se está enviando
                Console.WriteLine($"URL: {url}");
                Console.WriteLine($"Request Body: {jsonContent}");

                var response = await _httpClient.PostAsync(url, content);
                var responseContent = await response.Content.ReadAsStringAsync();

                Console.WriteLine($"Respuesta de crear franja horaria día especial: Código {response.StatusCode}");
                Console.WriteLine($"Contenido: {responseContent}");

                // A 2xx status returns the raw body; anything else is thrown below and then
                // wrapped by the catch.
                if (response.IsSuccessStatusCode)
                {
                    Console.WriteLine($"Franjas horarias creadas exitosamente para el día especial {specialDayId}");
                    return responseContent;
                }
                
                Console.WriteLine($"Error al crear franjas horarias para día especial: {response.StatusCode}");
                Console.WriteLine($"Detalles: {responseContent}");
                throw new HttpRequestException($"Error al crear franjas horarias para día especial: {response.StatusCode} - {responseContent}");
            }
            catch (Exception ex)
            {
                Console.WriteLine($"Error en CrearFranjaHorariaDiaEspecialAsync: {ex.Message}");
                if (ex.InnerException != null)
                {
                    Console.WriteLine($"Inner Exception: {ex.InnerException.Message}");
                }
                Console.WriteLine($"Stack Trace: {ex.StackTrace}");
                // The wrapped message is built the same way as in the other methods.
                throw new Exception($"Error al crear franjas horarias para día especial: {ex.Message}", ex);
            }
        }
        #endregion
    }
}
