/*
 * Asks Rappi's store-availability endpoint about a batch of store IDs and returns a map from each
 * store ID to a true/false flag. The input is checked for size, a token is fetched through
 * GetToken2Async and its access_token read, and the IDs are converted to integers and POSTed as a
 * JSON array with the token in the x-authorization header. A successful body is read as a
 * string-to-bool dictionary. Any failure along the way is logged to the console and rethrown
 * wrapped in one Exception that keeps the original as InnerException.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace SELRAZO.ReglasNegocio
{
    public partial class clsRappiApi
    {
        /// <summary>
        /// Consulta la disponibilidad de múltiples tiendas (máximo 100)
        /// </summary>
        /// <param name="storeIds">Lista de IDs de tiendas a consultar</param>
        /// <returns>Diccionario con el estado de disponibilidad de cada tienda (store_id = true/false)</returns>
        public async Task<Dictionary<string, bool>> ConsultarDisponibilidadTiendasAsync(List<string> storeIds)
        {
            // Every exception raised inside this try, including the argument checks below, reaches
            // the outer catch and leaves the method as a plain Exception.
            try
            {
                if (storeIds == null || storeIds.Count == 0)
                {
                    throw new ArgumentException("Debe especificar al menos una tienda para consultar");
                }

                // The limit is inclusive: 100 IDs are sent, while 101 are rejected before any
                // token request is made.
                if (storeIds.Count > 100)
                {
                    throw new ArgumentException("No se pueden consultar más de 100 tiendas a la vez");
                }

                // 1. Obtener el token
                string tokenResponse = await GetToken2Async();

                // Parse the JSON response to extract just the token
                dynamic tokenData = JsonConvert.DeserializeObject(tokenResponse);
                string token;
                // If the body has no access_token field, calling ToString on the null dynamic
                // member throws, and the raw token response is put into the error message instead.
                try
                {
                    token = tokenData.access_token.ToString();
                }
                catch
                {
                    throw new Exception($"No se pudo extraer el token de la respuesta: {tokenResponse}");
                }

                // This catches a token field that is present but empty.
                if (string.IsNullOrEmpty(token))
                {
                    throw new Exception("No se pudo obtener el token de autenticación de Rappi");
                }

                // 2. Preparar el cliente HTTP
                // Headers are set on each request message, so the shared client's defaults are
                // left untouched and concurrent calls each send their own token.

                // URL para consultar disponibilidad
                string url = UrlRappi + "/api/v2/restaurants-integrations-public-api/availability/stores";

                // Convertir store IDs a números enteros
                var storeIdsInt = new List<int>();
                // The whole batch is rejected on the first ID that is not a number, so nothing is
                // sent for a partly valid list. For example, ["101","202"] becomes [101, 202], but
                // ["101","x7"] throws.
                foreach (var storeId in storeIds)
                {
                    if (int.TryParse(storeId, out int storeIdNumber))
                    {
                        storeIdsInt.Add(storeIdNumber);
                    }
                    else
                    {
                        throw new ArgumentException($"Store ID inválido: {storeId}. Debe ser un número entero.");
                    }
                }

                // Serializar la lista de enteros a JSON (sin comillas)
                string jsonContent = JsonConvert.SerializeObject(storeIdsInt, Formatting.Indented);
                // The body is a bare JSON array of numbers, not an object that wraps it.
                var content = new StringContent(jsonContent, Encoding.UTF8, "application/json");

                Console.WriteLine($"URL: {url}");
                Console.WriteLine($"Request Body: {jsonContent}");

                // 3. Realizar la petición
                var request = new HttpRequestMessage(HttpMethod.Post, url) { Content = content };
                request.Headers.Accept.Add(
                    new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue("application/json"));
                request.Headers.Add("User-Agent", "Mozilla/5.0");
                // The token goes in the x-authorization header with a Bearer prefix, not in the
                // standard Authorization header.
                request.Headers.Add("x-authorization", $"Bearer {token}");
                var response = await _httpClient.SendAsync(request);
                string responseContent = await response.Content.ReadAsStringAsync();

                Console.WriteLine($"Respuesta de consultar disponibilidad: Código {response.StatusCode}");
                Console.WriteLine($"Contenido: {responseContent}");

                if (response.IsSuccessStatusCode)
                {
                    Console.WriteLine($"Disponibilidad consultada exitosamente");

                    // Deserializar la respuesta a Dictionary<string, bool>
                    var disponibilidadResponse = JsonConvert.DeserializeObject<Dictionary<string, bool>>(responseContent);

                    // A body of the literal JSON null deserializes to null and is turned into an
                    // error here.
                    return disponibilidadResponse ?? throw new Exception("La respuesta de la API no contiene datos válidos de disponibilidad");
                }
                else
                {
                    Console.WriteLine($"Error al consultar disponibilidad: {response.StatusCode}");
                    Console.WriteLine($"Detalles: {responseContent}");

                    // Intentar extraer el mensaje de error de la respuesta
                    try
                    {
                        // A body that is not JSON throws a JsonException and goes to the handler
                        // below with the raw text. An empty body yields null, which gives "Error
                        // desconocido".
                        dynamic errorResponse = JsonConvert.DeserializeObject(responseContent);
                        string errorMessage = errorResponse?.message?.ToString() ?? "Error desconocido";
                        // This HttpRequestException is not a JsonException, so the catch below
                        // skips it and it reaches the outer catch.
                        throw new HttpRequestException($"Error al consultar disponibilidad: {response.StatusCode} - {errorMessage}");
                    }
                    catch (JsonException)
                    {
                        throw new HttpRequestException($"Error al consultar disponibilidad: {response.StatusCode} - {responseContent}");
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine($"Error en ConsultarDisponibilidadTiendasAsync: {ex.Message}");
                if (ex.InnerException != null)
                {
                    Console.WriteLine($"Inner Exception: {ex.InnerException.Message}");
                }
                Console.WriteLine($"Stack Trace: {ex.StackTrace}");
                // Callers see only this wrapper, whose message repeats the inner message. They
                // must inspect InnerException to tell argument errors from HTTP errors.
                throw new Exception($"Error al consultar disponibilidad de tiendas: {ex.Message}", ex);
            }
        }
    }
}
