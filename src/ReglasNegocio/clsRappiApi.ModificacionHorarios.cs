/*
 * Sends schedule changes for a Rappi store over HTTP: a PUT updates the opening and closing time
 * of one time slot, and DELETE requests remove a time slot or a special day. Every request method
 * follows the same path: resolve the store ID, falling back to GetStoreId, get a token from
 * GetToken2Async, read its access_token, rebuild the default headers of the shared _httpClient,
 * then send. The update rethrows every failure wrapped in a new Exception, while both deletes
 * report any failure as false. A static helper turns event codes into Spanish labels, and Dispose
 * releases the shared client.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;
using System.Collections.Generic;
using Newtonsoft.Json;


namespace SELRAZO.ReglasNegocio
{
    public partial class clsRappiApi
    {
        /// <summary>
        /// Returns the raw response body on a 2xx status. The times are sent exactly as given, with
        /// no format check. Every failure, including the ArgumentException from validation, is
        /// caught below and rethrown as a plain Exception, so callers can't catch ArgumentException
        /// or HttpRequestException directly.
        /// </summary>
        public async Task<string> ActualizarFranjaHorariaAsync(string storeScheduleId, string horaInicio, string horaFin, string storeId = null)
        {
            try
            {
                // A null or empty storeId falls back to GetStoreId. The second check covers the
                // case where that fallback also yields nothing.
                if (string.IsNullOrEmpty(storeId))
                {
                    storeId = GetStoreId();
                }
                if (string.IsNullOrEmpty(storeId))
                {
                    throw new ArgumentException("Debe especificar el ID de la tienda");
                }
                if (string.IsNullOrEmpty(storeScheduleId))
                {
                    throw new ArgumentException("Debe especificar el ID de la franja horaria");
                }

                var tokenResponse = await GetToken2Async();
                // The token response is parsed dynamically. If access_token can't be read, the
                // bare catch below turns the failure into an Exception whose message carries the
                // whole token response text.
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
                // Covers a token property that is present but empty.
                if (string.IsNullOrEmpty(token))
                {
                    throw new Exception("No se pudo obtener el token de autenticación de Rappi");
                }

                // Clear runs first because the client is shared by all request methods and its
                // headers persist between calls. Without it, each call would add another
                // x-authorization value next to the earlier one.
                _httpClient.DefaultRequestHeaders.Clear();
                _httpClient.DefaultRequestHeaders.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue("application/json"));
                _httpClient.DefaultRequestHeaders.Add("User-Agent", "Mozilla/5.0");
                // The token goes in a custom x-authorization header with a Bearer prefix, not in
                // the standard Authorization header.
                _httpClient.DefaultRequestHeaders.Add("x-authorization", $"Bearer {token}");

                // For example, storeId 123 and storeScheduleId 456 give
                // {UrlRappi}/api/rest-ops-utils/store/schedule/123/456.
                var url = $"{UrlRappi}/api/rest-ops-utils/store/schedule/{storeId}/{storeScheduleId}";
                var requestBody = new
                {
                    openingTime = horaInicio,
                    closingTime = horaFin
                };
                // Indented formatting only adds whitespace. The payload is an object with
                // openingTime and closingTime.
                var jsonContent = JsonConvert.SerializeObject(requestBody, Formatting.Indented);
                var content = new StringContent(jsonContent, System.Text.Encoding.UTF8, "application/json");

                Console.WriteLine($"URL: {url}");
                Console.WriteLine($"Request Body: {jsonContent}");

                var response = await _httpClient.PutAsync(url, content);
                // The body is read before the status check so it can be logged and included in the
                // error on failure.
                var responseContent = await response.Content.ReadAsStringAsync();

                Console.WriteLine($"Respuesta de actualizar franja horaria: Código {response.StatusCode}");
                Console.WriteLine($"Contenido: {responseContent}");

                if (response.IsSuccessStatusCode)
                {
                    Console.WriteLine($"Franja horaria {storeScheduleId} actualizada exitosamente: {horaInicio} - {horaFin}");
                    return responseContent;
                }
                else
                {
                    Console.WriteLine($"Error al actualizar franja horaria: {response.StatusCode}");
                    Console.WriteLine($"Detalles: {responseContent}");
                    // This is thrown inside the try, so the catch below wraps it again. The final
                    // message reads "Error al actualizar franja horaria: Error al actualizar
                    // franja horaria: <status> - <body>".
                    throw new HttpRequestException($"Error al actualizar franja horaria: {response.StatusCode} - {responseContent}");
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine($"Error en ActualizarFranjaHorariaAsync: {ex.Message}");
                if (ex.InnerException != null)
                {
                    Console.WriteLine($"Inner Exception: {ex.InnerException.Message}");
                }
                Console.WriteLine($"Stack Trace: {ex.StackTrace}");
                // The original exception is kept as the inner exception, so its type and stack
                // survive the wrapping.
                throw new Exception($"Error al actualizar franja horaria: {ex.Message}", ex);
            }
        }

        /// <summary>
        /// Follows the same validation, token and header steps as the update, then sends a DELETE
        /// and returns true on a 2xx status. It never throws. A missing ID, a token failure, a
        /// network error and a server rejection all return false, and only the console output tells
        /// them apart.
        /// </summary>
        public async Task<bool> EliminarFranjaHorariaAsync(string storeScheduleId, string storeId = null)
        {
            try
            {
                if (string.IsNullOrEmpty(storeId))
                {
                    storeId = GetStoreId();
                }
                if (string.IsNullOrEmpty(storeId))
                {
                    throw new ArgumentException("Debe especificar el ID de la tienda");
                }
                if (string.IsNullOrEmpty(storeScheduleId))
                {
                    throw new ArgumentException("Debe especificar el ID de la franja horaria");
                }

                // The access token is fetched again on each call; nothing here caches it between
                // requests.
                var tokenResponse = await GetToken2Async();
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

                // This is the same URL as the update. Only the HTTP verb chooses between changing
                // and removing the slot.
                var url = $"{UrlRappi}/api/rest-ops-utils/store/schedule/{storeId}/{storeScheduleId}";

                Console.WriteLine($"URL: {url}");

                var response = await _httpClient.DeleteAsync(url);
                var responseContent = await response.Content.ReadAsStringAsync();

                Console.WriteLine($"Respuesta de eliminar franja horaria: Código {response.StatusCode}");
                Console.WriteLine($"Contenido: {responseContent}");

                if (response.IsSuccessStatusCode)
                {
                    Console.WriteLine($"Franja horaria {storeScheduleId} eliminada exitosamente");
                    return true;
                }
                else
                {
                    Console.WriteLine($"Error al eliminar franja horaria: {response.StatusCode}");
                    Console.WriteLine($"Detalles: {responseContent}");
                    // The response body of a failed delete is only logged, never returned.
                    return false;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine($"Error en EliminarFranjaHorariaAsync: {ex.Message}");
                if (ex.InnerException != null)
                {
                    Console.WriteLine($"Inner Exception: {ex.InnerException.Message}");
                }
                Console.WriteLine($"Stack Trace: {ex.StackTrace}");
                // Any exception, including the validation ArgumentException, ends up here and
                // becomes false.
                return false;
            }
        }

        /// <summary>
        /// Removes a special day, not a weekly slot. It follows the same false-on-any-failure
        /// contract as EliminarFranjaHorariaAsync.
        /// </summary>
        public async Task<bool> EliminarDiaEspecialAsync(string specialDayId, string storeId = null)
        {
            try
            {
                if (string.IsNullOrEmpty(storeId))
                {
                    storeId = GetStoreId();
                }
                if (string.IsNullOrEmpty(storeId))
                {
                    throw new ArgumentException("Debe especificar el ID de la tienda");
                }
                if (string.IsNullOrEmpty(specialDayId))
                {
                    throw new ArgumentException("Debe especificar el ID del día especial");
                }

                var tokenResponse = await GetToken2Async();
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

                // For example, storeId 123 and specialDayId 9 give
                // {UrlRappi}/api/rest-ops-utils/store/schedule/123/special/9. The special segment
                // separates this from the slot path.
                var url = $"{UrlRappi}/api/rest-ops-utils/store/schedule/{storeId}/special/{specialDayId}";

                Console.WriteLine($"URL: {url}");

                var response = await _httpClient.DeleteAsync(url);
                var responseContent = await response.Content.ReadAsStringAsync();

                Console.WriteLine($"Respuesta de eliminar día especial: Código {response.StatusCode}");
                Console.WriteLine($"Contenido: {responseContent}");

                if (response.IsSuccessStatusCode)
                {
                    Console.WriteLine($"Día especial {specialDayId} eliminado exitosamente");
                    return true;
                }
                else
                {
                    Console.WriteLine($"Error al eliminar día especial: {response.StatusCode}");
                    Console.WriteLine($"Detalles: {responseContent}");
                    return false;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine($"Error en EliminarDiaEspecialAsync: {ex.Message}");
                if (ex.InnerException != null)
                {
                    Console.WriteLine($"Inner Exception: {ex.InnerException.Message}");
                }
                Console.WriteLine($"Stack Trace: {ex.StackTrace}");
                return false;
            }
        }

        /// <summary>
        /// Matching ignores case because the input is lowered with the current culture first:
        /// "READY_FOR_PICK_UP" gives "Lista para recoger". A null input lowers to null, matches no
        /// case, and returns "Evento desconocido". An unknown non-null code such as "Foo" comes
        /// back unchanged, keeping its casing.
        /// </summary>
        public static string InterpretarTipoEvento(string evento)
        {
            // The null-conditional operator keeps ToLower from being called on a null string.
            switch (evento?.ToLower())
            {
                case "taken_visible_order":
                    return "Orden asignada/Repartidor asignado";
                case "ready_for_pick_up":
                    return "Lista para recoger";
                case "replace_storekeeper":
                    return "Repartidor reemplazado";
                case "domiciliary_in_store":
                    return "Repartidor en tienda";
                case "hand_to_domiciliary":
                    return "Entregada al repartidor";
                case "arrive":
                    return "Llegó al destino";
                case "close_order":
                    return "Orden completada";
                case "cancel_by_user":
                    return "Cancelada por usuario";
                case "canceled_with_charge":
                    return "Cancelada con cargo";
                case "cancel_without_charges":
                    return "Cancelada sin cargo";
                case "cancel_by_support":
                    return "Cancelada por soporte";
                case "cancel_by_support_with_charge":
                    return "Cancelada por soporte con cargo";
                case "cancel_by_application_user":
                    return "Cancelada por aliado";
                case "canceled_from_cms":
                    return "Cancelada desde CMS";
                case "canceled_by_fraud_automation":
                    return "Cancelada por fraude";
                case "canceled_store_closed":
                    return "Cancelada por tienda cerrada";
                case "cancel_by_sk_with_charge":
                    return "Cancelada por repartidor con cargo";
                default:
                    // Unknown codes pass through so callers still see the raw value instead of a
                    // generic label.
                    return evento ?? "Evento desconocido";
            }
        }

        /// <summary>
        /// Releases the client shared by all request methods. After this, HttpClient throws
        /// ObjectDisposedException on any further send, so Dispose must come after the last
        /// request.
        /// </summary>
        public void Dispose()
        {
            // Does nothing when _httpClient is null.
            _httpClient?.Dispose();
        }
    }
}
