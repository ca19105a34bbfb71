/*
 * Manages webhook store lists and store availability on the remote restaurants-integrations API
 * through four async methods that share one pattern: get a token from GetToken2Async, read
 * access_token from its JSON, reset the default headers of the shared _httpClient to carry that
 * token, then send a JSON request and return the raw response text. A success status returns the
 * body string unchanged. A non-success status, an unusable token or any other exception is logged
 * to the console and rethrown as a plain Exception that keeps the original as InnerException. Each
 * call overwrites whatever default headers _httpClient had before it.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;



namespace SELRAZO.ReglasNegocio
{
    public partial class clsRappiApi
    {
        /// <summary>
        /// Sends a DELETE to .../webhook/{evento}/remove-stores with a body that maps the event
        /// name to the store IDs. For example, evento "ev" with storeIds ["12","34"] gives {"ev":
        /// ["12","34"]}. An empty list sends an empty array. A null list throws at ToArray, and the
        /// outer catch wraps that error.
        /// </summary>
        public async Task<string> EliminarTiendasDeWebhookAsync(string evento, List<string> storeIds)
        {
            try
            {
                // The token response is parsed as dynamic JSON, so a missing or malformed
                // access_token only fails when ToString runs below.
                string tokenResponse = await GetToken2Async();
                dynamic tokenData = JsonConvert.DeserializeObject(tokenResponse);
                string token;
                // Any failure reading access_token, such as a missing property or a response that
                // is not an object, lands in the bare catch. The full token response text goes
                // into the message so the cause shows in the logs.
                try
                {
                    token = tokenData.access_token.ToString();
                }
                catch
                {
                    throw new Exception($"No se pudo extraer el token de la respuesta: {tokenResponse}");
                }
                // An access_token that is present but empty passes the ToString above and is
                // rejected here instead.
                if (string.IsNullOrEmpty(token))
                {
                    throw new Exception("No se pudo obtener el token de autenticación de Rappi");
                }

                // Clear runs first because Add appends: without it, a second call would keep the
                // previous Bearer value beside the new one. Clearing also drops any default header
                // set on _httpClient elsewhere. These headers then apply to every later request
                // sent through the same client.
                _httpClient.DefaultRequestHeaders.Clear();
                _httpClient.DefaultRequestHeaders.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue("application/json"));
                _httpClient.DefaultRequestHeaders.Add("User-Agent", "Mozilla/5.0");
                _httpClient.DefaultRequestHeaders.Add("x-authorization", $"Bearer {token}");

                // evento is placed into the path as is and reused as the body's only key, so the
                // path and the body always name the same event.
                string url = $"{UrlRappi}/api/v2/restaurants-integrations-public-api/webhook/{evento}/remove-stores";

                // Create the request body with the specified format
                var requestBody = new Dictionary<string, object>
                {
                    [evento] = storeIds.ToArray()
                };

                // Indented formatting changes only whitespace. The server receives the same
                // structure that is echoed to the console.
                string jsonContent = JsonConvert.SerializeObject(requestBody, Formatting.Indented);
                var content = new StringContent(jsonContent, Encoding.UTF8, "application/json");

                Console.WriteLine($"URL: {url}");
                Console.WriteLine($"Request Body: {jsonContent}");

                // HttpClient.DeleteAsync takes no content, so a DELETE that carries a JSON body
                // has to be built as an HttpRequestMessage and sent with SendAsync.
                var request = new HttpRequestMessage(HttpMethod.Delete, url)
                {
                    Content = content
                };

                var response = await _httpClient.SendAsync(request);
                // The body is read before the status check so that an error response can put the
                // server's text into the exception.
                string responseContent = await response.Content.ReadAsStringAsync();

                Console.WriteLine($"Respuesta de eliminar tiendas del webhook {evento}: Código {response.StatusCode}");
                Console.WriteLine($"Contenido: {responseContent}");

                if (response.IsSuccessStatusCode)
                {
                    Console.WriteLine($"Tiendas eliminadas exitosamente del webhook {evento}");
                    return responseContent;
                }
                else
                {
                    Console.WriteLine($"Error al eliminar tiendas del webhook {evento}: {response.StatusCode}");
                    Console.WriteLine($"Detalles: {responseContent}");
                    // The catch below catches this HttpRequestException and wraps it again, so
                    // callers see a plain Exception. For example, a 404 yields "Error al eliminar
                    // tiendas del webhook: Error al eliminar tiendas del webhook: NotFound -
                    // <body>".
                    throw new HttpRequestException($"Error al eliminar tiendas del webhook: {response.StatusCode} - {responseContent}");
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine($"Error en EliminarTiendasDeWebhookAsync: {ex.Message}");
                if (ex.InnerException != null)
                {
                    Console.WriteLine($"Inner Exception: {ex.InnerException.Message}");
                }
                Console.WriteLine($"Stack Trace: {ex.StackTrace}");
                // Every failure leaves as Exception with the original kept as InnerException.
                // Callers that need the HTTP status must look at that inner exception or parse the
                // message.
                throw new Exception($"Error al eliminar tiendas del webhook: {ex.Message}", ex);
            }
        }
        /// <summary>
        /// Reinicia el secret de un webhook de Rappi
        /// </summary>
        /// <param name="evento">Evento del webhook</param>
        /// <returns>Respuesta de la API de Rappi</returns>
        public async Task<string> ReiniciarSecretWebhookAsync(string evento)
        {
            try
            {
                string tokenResponse = await GetToken2Async();
                dynamic tokenData = JsonConvert.DeserializeObject(tokenResponse);
                string token;
                try
                {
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

                // This is the same header reset as in the other methods. It must finish before
                // PutAsync because the token reaches the server only through
                // DefaultRequestHeaders.
                _httpClient.DefaultRequestHeaders.Clear();
                _httpClient.DefaultRequestHeaders.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue("application/json"));
                _httpClient.DefaultRequestHeaders.Add("User-Agent", "Mozilla/5.0");
                _httpClient.DefaultRequestHeaders.Add("x-authorization", $"Bearer {token}");

                // The caller supplies only evento, which appears in the path. Nothing else
                // identifies the request.
                string url = $"{UrlRappi}/api/v2/restaurants-integrations-public-api/webhook/{evento}/reset-secret";

                // El body para reset-secret está vacío según la especificación
                var emptyContent = new StringContent(string.Empty, Encoding.UTF8, "application/json");

                Console.WriteLine($"URL: {url}");
                Console.WriteLine($"Request Body: (vacío)");

                // Sends a PUT whose body is empty but still declared as application/json.
                var response = await _httpClient.PutAsync(url, emptyContent);
                string responseContent = await response.Content.ReadAsStringAsync();

                Console.WriteLine($"Respuesta de reiniciar secret del webhook {evento}: Código {response.StatusCode}");
                // On failure the body is printed here and again as Detalles below. On success it
                // is not printed at all, only returned.
                if (!response.IsSuccessStatusCode)
                {
                    Console.WriteLine($"Contenido: {responseContent}");
                }

                if (response.IsSuccessStatusCode)
                {
                    Console.WriteLine($"Secret del webhook {evento} reiniciado exitosamente");
                    // Whatever the server returns is passed back as unparsed text, and the caller
                    // must read any fields from it.
                    return responseContent;
                }
                else
                {
                    Console.WriteLine($"Error al reiniciar secret del webhook {evento}: {response.StatusCode}");
                    Console.WriteLine($"Detalles: {responseContent}");
                    throw new HttpRequestException($"Error al reiniciar secret del webhook: {response.StatusCode} - {responseContent}");
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine($"Error en ReiniciarSecretWebhookAsync: {ex.Message}");
                if (ex.InnerException != null)
                {
                    Console.WriteLine($"Inner Exception: {ex.InnerException.Message}");
                }
                Console.WriteLine($"Stack Trace: {ex.StackTrace}");
                // Wraps failures the same way as the other methods, including the
                // HttpRequestException thrown just above.
                throw new Exception($"Error al reiniciar secret del webhook: {ex.Message}", ex);
            }
        }
        /// <summary>
        /// Cambia el estado de tiendas en un webhook (habilitar/deshabilitar)
        /// </summary>
        /// <param name="evento">Evento del webhook</param>
        /// <param name="tiendasHabilitar">Lista de IDs de tiendas a habilitar</param>
        /// <param name="tiendasDeshabilitar">Lista de IDs de tiendas a deshabilitar</param>
        /// <returns>Respuesta de la API de Rappi</returns>
        public async Task<string> CambiarEstadoWebhookAsync(string evento, List<string> tiendasHabilitar, List<string> tiendasDeshabilitar = null)
        {
            try
            {
                string tokenResponse = await GetToken2Async();
                dynamic tokenData = JsonConvert.DeserializeObject(tokenResponse);
                string token;
                try
                {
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

                _httpClient.DefaultRequestHeaders.Clear();
                _httpClient.DefaultRequestHeaders.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue("application/json"));
                _httpClient.DefaultRequestHeaders.Add("User-Agent", "Mozilla/5.0");
                _httpClient.DefaultRequestHeaders.Add("x-authorization", $"Bearer {token}");

                // This is the third webhook endpoint. It differs from the other two only in its
                // final path segment and its body.
                string url = $"{UrlRappi}/api/v2/restaurants-integrations-public-api/webhook/{evento}/change-status";

                // Create the request body with the specified format
                var requestBody = new Dictionary<string, object>
                {
                    [evento] = new
                    {
                        TIENDAS_HABILITAR = tiendasHabilitar?.ToArray() ?? new string[0],
                        TIENDAS_DESHABILITAR = tiendasDeshabilitar?.ToArray() ?? new string[0]
                    }
                };

                // With default serializer settings, the anonymous members keep their names. For
                // example, evento "ev" with tiendasHabilitar ["1"] and tiendasDeshabilitar null
                // serializes as {"ev": {"TIENDAS_HABILITAR": ["1"], "TIENDAS_DESHABILITAR": []}}.
                // Null lists become empty arrays. Unlike ConfigurarDisponibilidadTiendasAsync,
                // nothing stops a request in which both lists are empty.
                string jsonContent = JsonConvert.SerializeObject(requestBody, Formatting.Indented);
                var content = new StringContent(jsonContent, Encoding.UTF8, "application/json");

                Console.WriteLine($"URL: {url}");
                Console.WriteLine($"Request Body: {jsonContent}");

                // Uses PUT, as reset-secret and the availability endpoint do. Only remove-stores
                // uses DELETE.
                var response = await _httpClient.PutAsync(url, content);
                string responseContent = await response.Content.ReadAsStringAsync();

                Console.WriteLine($"Respuesta de cambiar estado del webhook {evento}: Código {response.StatusCode}");
                // On success the body is both printed and returned. On failure it is printed a
                // second time as Detalles.
                Console.WriteLine($"Contenido: {responseContent}");

                if (response.IsSuccessStatusCode)
                {
                    Console.WriteLine($"Estado del webhook {evento} cambiado exitosamente");
                    return responseContent;
                }
                else
                {
                    Console.WriteLine($"Error al cambiar estado del webhook {evento}: {response.StatusCode}");
                    Console.WriteLine($"Detalles: {responseContent}");
                    throw new HttpRequestException($"Error al cambiar estado del webhook: {response.StatusCode} - {responseContent}");
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine($"Error en CambiarEstadoWebhookAsync: {ex.Message}");
                if (ex.InnerException != null)
                {
                    Console.WriteLine($"Inner Exception: {ex.InnerException.Message}");
                }
                Console.WriteLine($"Stack Trace: {ex.StackTrace}");
                // The outer message repeats the inner one, because the HttpRequestException text
                // already starts with the same phrase.
                throw new Exception($"Error al cambiar estado del webhook: {ex.Message}", ex);
            }
        }
        /// <summary>
        /// Configura cambios en la disponibilidad de tiendas en Rappi
        /// </summary>
        /// <param name="tiendasHabilitar">Lista de IDs de tiendas a habilitar</param>
        /// <param name="tiendasDeshabilitar">Lista de IDs de tiendas a deshabilitar</param>
        /// <returns>Respuesta de la API de Rappi</returns>
        public async Task<string> ConfigurarDisponibilidadTiendasAsync(List<string> tiendasHabilitar = null, List<string> tiendasDeshabilitar = null)
        {
            try
            {
                // Validar que al menos una lista tenga elementos
                if ((tiendasHabilitar == null || tiendasHabilitar.Count == 0) &&
                    (tiendasDeshabilitar == null || tiendasDeshabilitar.Count == 0))
                {
                    // This check runs before the token request, so empty input never reaches the
                    // network. The ArgumentException is still wrapped by the outer catch, so
                    // callers cannot catch it by its own type.
                    throw new ArgumentException("Debe especificar al menos una tienda para habilitar o deshabilitar");
                }

                string tokenResponse = await GetToken2Async();
                dynamic tokenData = JsonConvert.DeserializeObject(tokenResponse);
                string token;
                try
                {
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

                _httpClient.DefaultRequestHeaders.Clear();
                _httpClient.DefaultRequestHeaders.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue("application/json"));
                _httpClient.DefaultRequestHeaders.Add("User-Agent", "Mozilla/5.0");
                _httpClient.DefaultRequestHeaders.Add("x-authorization", $"Bearer {token}");

                // Unlike the webhook endpoints, this path has no event segment. The body alone
                // says which stores change.
                string url = UrlRappi + "/api/v2/restaurants-integrations-public-api/availability/stores";

                // Crear el cuerpo de la petición
                var requestBody = new Dictionary<string, object>();

                // A key is added only when its list is non-empty. For example, tiendasHabilitar
                // ["5"] with tiendasDeshabilitar empty gives {"turn_on": ["5"]} and no turn_off
                // key. The validation above ensures at least one key is present.
                if (tiendasHabilitar != null && tiendasHabilitar.Count > 0)
                {
                    requestBody["turn_on"] = tiendasHabilitar.ToArray();
                }

                if (tiendasDeshabilitar != null && tiendasDeshabilitar.Count > 0)
                {
                    requestBody["turn_off"] = tiendasDeshabilitar.ToArray();
                }

                string jsonContent = JsonConvert.SerializeObject(requestBody, Formatting.Indented);
                var content = new StringContent(jsonContent, Encoding.UTF8, "application/json");

                Console.WriteLine($"URL: {url}");
                Console.WriteLine($"Request Body: {jsonContent}");

                // Uses PUT, and the content-type comes from the StringContent, not from the
                // cleared default headers.
                var response = await _httpClient.PutAsync(url, content);
                string responseContent = await response.Content.ReadAsStringAsync();

                Console.WriteLine($"Respuesta de configurar disponibilidad de tiendas: Código {response.StatusCode}");
                Console.WriteLine($"Contenido: {responseContent}");

                if (response.IsSuccessStatusCode)
                {
                    // The summary message lists the IDs for console output only. The method still
                    // returns the server's raw response, not this text.
                    string mensaje = "Disponibilidad de tiendas configurada exitosamente.";
                    if (tiendasHabilitar != null && tiendasHabilitar.Count > 0)
                    {
                        // string.Join separates the IDs with ", ", so ["5","7"] prints as "Tiendas
                        // habilitadas: 5, 7.".
                        mensaje += $" Tiendas habilitadas: {string.Join(", ", tiendasHabilitar)}.";
                    }
                    if (tiendasDeshabilitar != null && tiendasDeshabilitar.Count > 0)
                    {
                        mensaje += $" Tiendas deshabilitadas: {string.Join(", ", tiendasDeshabilitar)}.";
                    }

                    Console.WriteLine(mensaje);
                    return responseContent;
                }
                else
                {
                    Console.WriteLine($"Error al configurar disponibilidad de tiendas: {response.StatusCode}");
                    Console.WriteLine($"Detalles: {responseContent}");
                    throw new HttpRequestException($"Error al configurar disponibilidad de tiendas: {response.StatusCode} - {responseContent}");
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine($"Error en ConfigurarDisponibilidadTiendasAsync: {ex.Message}");
                if (ex.InnerException != null)
                {
                    Console.WriteLine($"Inner Exception: {ex.InnerException.Message}");
                }
                Console.WriteLine($"Stack Trace: {ex.StackTrace}");
                // As in the other methods, the validation, token, HTTP and parsing failures all
                // surface as one Exception type, and the original error is available only through
                // InnerException.
                throw new Exception($"Error al configurar disponibilidad de tiendas: {ex.Message}", ex);
            }
        }
    }
}
