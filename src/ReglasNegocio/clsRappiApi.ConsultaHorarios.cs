/*
 * Two asynchronous queries read a store's holiday and special schedules from the Rappi API and
 * return each response body as parsed JSON. Both methods follow the same steps: resolve the store
 * id, get a token from GetToken2Async, send one GET with that token, then parse the body. Both use
 * the instance's shared _httpClient and UrlRappi, and both log every step to the console. Any
 * failure reaches the caller as a plain Exception wrapping the original one.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using Newtonsoft.Json;
using System.Net.Http.Headers;

namespace SELRAZO.ReglasNegocio
{
public partial class clsRappiApi
{
    #region TiendaRappi
    /// <summary>
    /// Returns the parsed holiday schedule as a dynamic JSON value, or throws a wrapping Exception
    /// whose message starts with "Error al consultar horario de festivos".
    /// </summary>
    public async Task<object> ConsultarHorarioFestivosAsync(string storeId = null)
        {
            try
            {
                // A null or empty argument falls back to the store id the instance resolves for
                // itself, so callers may pass nothing.
                if (string.IsNullOrEmpty(storeId))
                {
                    storeId = GetStoreId();
                }


                // The fallback can also come back empty, so this check applies to the resolved
                // value too; the ArgumentException is caught below and rethrown wrapped.
                if (string.IsNullOrEmpty(storeId))
                {
                    throw new ArgumentException("Debe especificar el ID de la tienda");
                }

                // 1. Primero obtener el token
                string tokenResponse = await GetToken2Async();

                // 2. Extraer el token real
                dynamic tokenData = JsonConvert.DeserializeObject(tokenResponse);
                // If tokenResponse is not JSON, DeserializeObject throws before this point, and
                // the outer catch reports the parser's message instead of the one below.
                string token;

                try
                {
                    // A body without access_token yields a null member, and calling ToString on it
                    // throws; the bare catch turns that into a message that includes the whole
                    // token response.
                    token = tokenData.access_token.ToString();
                }
                catch
                {
                    throw new Exception($"No se pudo extraer el token de la respuesta: {tokenResponse}");
                }

                // This catches a token that exists but is an empty string, which the extraction
                // above lets through.
                if (string.IsNullOrEmpty(token))
                {
                    throw new Exception("No se pudo obtener el token de autenticación de Rappi");
                }

                // 3. Configurar headers
                // The headers go on this request alone (a new request is a GET), not on the
                // client the instance's other calls share, so calls at once keep their own token.
                var request = new HttpRequestMessage();
                request.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                request.Headers.Add("User-Agent", "Mozilla/5.0");
                request.Headers.TryAddWithoutValidation("Content-Type", "application/json");
                // The token goes in an x-authorization header with a Bearer prefix, not in the
                // standard Authorization header.
                request.Headers.Add("x-authorization", $"Bearer {token}");

                // 4. Enviar solicitud
                string url = $"{UrlRappi}/api/rest-ops-utils/store/schedule/{storeId}/holiday";
                Console.WriteLine($"URL: {url}");

                request.RequestUri = new Uri(url);
                // Non-success status codes do not throw here; they are handled by the branch below
                // using the body that was read.
                HttpResponseMessage response = await _httpClient.SendAsync(request);
                string responseContent = await response.Content.ReadAsStringAsync();

                Console.WriteLine($"Respuesta de consultar horario festivos tienda {storeId}: Código {response.StatusCode}");
                Console.WriteLine($"Contenido: {responseContent}");

                // 5. Procesar respuesta
                if (response.IsSuccessStatusCode)
                {
                    Console.WriteLine($"Horario de festivos de tienda {storeId} consultado exitosamente");
                    // Convertir la respuesta JSON a un objeto
                    dynamic horarioFestivos = JsonConvert.DeserializeObject(responseContent);
                    // An empty success body deserializes to null, so a 200 with no content ends up
                    // as the "no contiene datos válidos" error rather than a null result.
                    if (horarioFestivos != null)
                    {
                        return horarioFestivos;
                    }
                    else
                    {
                        throw new Exception("La respuesta de la API no contiene datos válidos");
                    }
                }
                else
                {
                    Console.WriteLine($"Error al consultar horario de festivos de tienda {storeId}: {response.StatusCode}");
                    Console.WriteLine($"Detalles: {responseContent}");

                    // Intentar parsear la respuesta como JSON
                    try
                    {
                        // A body that is not JSON makes this throw a JsonReaderException, which is
                        // a JsonException, so control goes to the catch that quotes the raw body
                        // instead.
                        dynamic errorResponse = JsonConvert.DeserializeObject(responseContent);
                        // For example, an error body of {"message":"Store not found"} with status
                        // 404 gives "NotFound - Store not found"; an empty body deserializes to
                        // null and gives "Error desconocido".
                        string errorMessage = errorResponse?.message?.ToString() ?? "Error desconocido";
                        // This HttpRequestException is not a JsonException, so it skips the catch
                        // below and goes straight to the outer handler.
                        throw new HttpRequestException($"Error al consultar horario de festivos: {response.StatusCode} - {errorMessage}");
                    }
                    catch (JsonException)
                    {
                        throw new HttpRequestException($"Error al consultar horario de festivos: {response.StatusCode} - {responseContent}");
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine($"Error en ConsultarHorarioFestivosAsync: {ex.Message}");
                if (ex.InnerException != null)
                {
                    Console.WriteLine($"Inner Exception: {ex.InnerException.Message}");
                }
                Console.WriteLine($"Stack Trace: {ex.StackTrace}");
                // The original exception is kept as the inner exception, so callers who need the
                // HttpRequestException or ArgumentException must inspect InnerException.
                throw new Exception($"Error al consultar horario de festivos: {ex.Message}", ex);
            }
        }

        /// <summary>
        /// Same flow as the holiday query, except that the path ends in /special and the messages
        /// say "horario especial"; a change to one method usually needs the same change in the
        /// other.
        /// </summary>
        public async Task<object> ConsultarHorarioEspecialAsync(string storeId = null)
        {
            try
            {
                if (string.IsNullOrEmpty(storeId))
                {
                    storeId = GetStoreId();
                }


                // As in the holiday query, an id that is still empty after the fallback raises an
                // ArgumentException that the outer catch wraps.
                if (string.IsNullOrEmpty(storeId))
                {
                    throw new ArgumentException("Debe especificar el ID de la tienda");
                }

                // 1. Primero obtener el token
                string tokenResponse = await GetToken2Async();

                // 2. Extraer el token real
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

                // 3. Configurar headers
                // The headers go on this request alone (a new request is a GET), not on the
                // client the instance's other calls share, so calls at once keep their own token.
                var request = new HttpRequestMessage();
                request.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                request.Headers.Add("User-Agent", "Mozilla/5.0");
                request.Headers.TryAddWithoutValidation("Content-Type", "application/json");
                request.Headers.Add("x-authorization", $"Bearer {token}");

                // 4. Enviar solicitud
                string url = $"{UrlRappi}/api/rest-ops-utils/store/schedule/{storeId}/special";
                Console.WriteLine($"URL: {url}");

                request.RequestUri = new Uri(url);
                // The request built above holds the only copy of the token, so the shared client's
                // own default headers stay as they were.
                HttpResponseMessage response = await _httpClient.SendAsync(request);
                string responseContent = await response.Content.ReadAsStringAsync();

                Console.WriteLine($"Respuesta de consultar horario especial tienda {storeId}: Código {response.StatusCode}");
                Console.WriteLine($"Contenido: {responseContent}");

                // 5. Procesar respuesta
                if (response.IsSuccessStatusCode)
                {
                    Console.WriteLine($"Horario especial de tienda {storeId} consultado exitosamente");
                    // Convertir la respuesta JSON a un objeto
                    dynamic horarioEspecial = JsonConvert.DeserializeObject(responseContent);
                    // A JSON null or an empty body lands in the else branch and becomes an error,
                    // so a successful call never returns null.
                    if (horarioEspecial != null)
                    {
                        return horarioEspecial;
                    }
                    else
                    {
                        throw new Exception("La respuesta de la API no contiene datos válidos");
                    }
                }
                else
                {
                    Console.WriteLine($"Error al consultar horario especial de tienda {storeId}: {response.StatusCode}");
                    Console.WriteLine($"Detalles: {responseContent}");

                    // Intentar parsear la respuesta como JSON
                    try
                    {
                        dynamic errorResponse = JsonConvert.DeserializeObject(responseContent);
                        string errorMessage = errorResponse?.message?.ToString() ?? "Error desconocido";
                        // The status code and the API's message field are combined in the
                        // exception text, and that text is later wrapped again with the outer
                        // prefix.
                        throw new HttpRequestException($"Error al consultar horario especial: {response.StatusCode} - {errorMessage}");
                    }
                    catch (JsonException)
                    {
                        throw new HttpRequestException($"Error al consultar horario especial: {response.StatusCode} - {responseContent}");
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine($"Error en ConsultarHorarioEspecialAsync: {ex.Message}");
                if (ex.InnerException != null)
                {
                    Console.WriteLine($"Inner Exception: {ex.InnerException.Message}");
                }
                Console.WriteLine($"Stack Trace: {ex.StackTrace}");
                // The final message nests both prefixes, for example "Error al consultar horario
                // especial: Error al consultar horario especial: NotFound - ...".
                throw new Exception($"Error al consultar horario especial: {ex.Message}", ex);
            }
        }
        #endregion
    }
}
