using System;
using System.Collections.Generic;
using System.Data;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Configuration;
using System.Data.SqlClient;
using System.Web;
using SELRAZO.ReglasNegocios;

namespace SELRAZO.ReglasNegocio
{
    public partial class clsRappiApi
    {
        /// <summary>
        /// The host of the Rappi API, from the setting urlrappi (the stand-in stubs/Rappi on this
        /// machine).
        /// </summary>
        private static readonly string UrlRappi = ConfigurationManager.AppSettings["urlrappi"] ?? "http://127.0.0.1:7130";
        private static readonly string UrlApi = UrlRappi + "/api/v2/restaurants-integrations-public-api";

        private readonly HttpClient _httpClient;

        public clsRappiApi()
        {
            _httpClient = new HttpClient();
        }

        /// <summary>
        /// The store's Rappi credentials as the credentials screen saves them in InformacionEmpresa.
        /// </summary>
        private static DataRow CredencialesRappi()
        {
            DataTable dt = AccesoDatos.clsAccesoDatos.EjecutarQryParameter(
                "SELECT TOP 1 StoreIdRappi, ClientIdRappi, ClientSecretRappi FROM InformacionEmpresa");
            return dt != null && dt.Rows.Count > 0 ? dt.Rows[0] : null;
        }

        /// <summary>
        /// The store id saved in the credentials, or an empty string when there is none.
        /// </summary>
        public string GetStoreId()
        {
            DataRow credenciales = CredencialesRappi();
            return credenciales == null ? "" : credenciales["StoreIdRappi"].ToString().Trim();
        }

        /// <summary>
        /// Asks for an access token with the store's client id and secret (OAuth client
        /// credentials) and returns the raw response, whose access_token the callers read.
        /// </summary>
        public async Task<string> GetToken2Async()
        {
            DataRow credenciales = CredencialesRappi();
            if (credenciales == null || credenciales["ClientIdRappi"].ToString().Trim() == "")
                throw new Exception("No se han configurado las credenciales de Rappi");

            TokenRequest solicitud = new TokenRequest
            {
                ClientId = credenciales["ClientIdRappi"].ToString().Trim(),
                ClientSecret = credenciales["ClientSecretRappi"].ToString().Trim(),
                Audience = "https://int-public-api-v2/api",
                GrantType = "client_credentials"
            };
            var content = new StringContent(JsonConvert.SerializeObject(solicitud), Encoding.UTF8, "application/json");
            var response = await _httpClient.PostAsync(UrlRappi + "/oauth/token", content);
            string responseContent = await response.Content.ReadAsStringAsync();

            if (!response.IsSuccessStatusCode)
                throw new HttpRequestException($"Error al obtener el token de Rappi: {response.StatusCode} - {responseContent}");
            return responseContent;
        }

        /// <summary>
        /// Sends one authenticated request (the token is asked for when none is given) and returns
        /// the response body; a status other than success throws with the body in the message.
        /// </summary>
        private async Task<string> EnviarAsync(HttpMethod metodo, string url, object cuerpo, string token = null)
        {
            if (string.IsNullOrEmpty(token))
            {
                string tokenResponse = await GetToken2Async();
                token = JObject.Parse(tokenResponse)["access_token"]?.ToString();
                if (string.IsNullOrEmpty(token))
                    throw new Exception("No se pudo obtener el token de autenticación de Rappi");
            }

            var request = new HttpRequestMessage(metodo, url);
            request.Headers.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue("application/json"));
            request.Headers.Add("x-authorization", $"Bearer {token}");
            if (cuerpo != null)
                request.Content = new StringContent(JsonConvert.SerializeObject(cuerpo), Encoding.UTF8, "application/json");

            Console.WriteLine($"URL: {metodo} {url}");
            var response = await _httpClient.SendAsync(request);
            string responseContent = await response.Content.ReadAsStringAsync();
            Console.WriteLine($"Respuesta: Código {response.StatusCode} {responseContent}");

            if (!response.IsSuccessStatusCode)
                throw new HttpRequestException($"{response.StatusCode} - {responseContent}");
            return responseContent;
        }

        #region Órdenes

        /// <summary>
        /// The orders waiting for the store's answer. Each one is saved in RappiPedidos (once) so
        /// the screens and the ticket can read its full data.
        /// </summary>
        public async Task<List<OrdenRappi>> ConsultarOrdenesRappiAsync()
        {
            string respuesta = await EnviarAsync(HttpMethod.Get, $"{UrlApi}/orders?storeId={Uri.EscapeDataString(GetStoreId())}", null);
            var ordenes = new List<OrdenRappi>();
            foreach (JObject pedido in JArray.Parse(respuesta))
            {
                GuardarPedidoEnBaseDatos(pedido);
                ordenes.Add(CrearOrden(pedido, "Pendiente"));
            }
            return ordenes;
        }

        /// <summary>
        /// The orders the store took that the platform still has open (taken or ready).
        /// </summary>
        public async Task<List<OrdenRappi>> ConsultarOrdenesSentAsync()
        {
            string respuesta = await EnviarAsync(HttpMethod.Get, $"{UrlApi}/orders/status/sent?storeId={Uri.EscapeDataString(GetStoreId())}", null);
            var ordenes = new List<OrdenRappi>();
            foreach (JObject pedido in JArray.Parse(respuesta))
                ordenes.Add(CrearOrden(pedido, "Aceptada"));
            return ordenes;
        }

        /// <summary>
        /// The orders the orders screen shows: those waiting for an answer and those taken.
        /// </summary>
        public List<OrdenRappi> GetPendingOrdersFromWatcher()
        {
            return Task.Run(async () =>
            {
                List<OrdenRappi> ordenes = await ConsultarOrdenesRappiAsync();
                ordenes.AddRange(await ConsultarOrdenesSentAsync());
                return ordenes;
            }).GetAwaiter().GetResult();
        }

        private static OrdenRappi CrearOrden(JObject pedido, string estado)
        {
            JToken detalle = pedido["order_detail"] ?? new JObject();
            JToken cliente = detalle["customer"] ?? pedido["customer"] ?? new JObject();
            JArray items = detalle["items"] as JArray ?? new JArray();

            decimal total = 0;
            JToken valorTotal = detalle["total_order"] ?? detalle.SelectToken("totals.total");
            if (valorTotal == null || !decimal.TryParse(valorTotal.ToString(), System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture, out total))
                foreach (JToken item in items)
                    total += (item["price"]?.Value<decimal>() ?? 0) * (item["quantity"]?.Value<decimal>() ?? 1);

            DateTime fecha;
            if (!DateTime.TryParse(detalle["created_at"]?.ToString(), out fecha))
                fecha = DateTime.Now;

            var orden = new OrdenRappi
            {
                OrderId = detalle["order_id"]?.ToString(),
                CustomerName = $"{cliente["first_name"]} {cliente["last_name"]}".Trim(),
                Customer = new ClienteOrdenRappi
                {
                    FirstName = cliente["first_name"]?.ToString() ?? "",
                    LastName = cliente["last_name"]?.ToString() ?? "",
                    Phone = cliente["phone"]?.ToString() ?? "",
                    Address = detalle.SelectToken("delivery_address.address")?.ToString() ?? "",
                    Comments = detalle["delivery_instructions"]?.ToString() ?? ""
                },
                Total = total,
                OrderDate = fecha,
                OrderTime = fecha,
                Status = estado,
                StatusName = pedido["state"]?.ToString(),
                PaymentMethod = detalle["payment_method"]?.ToString(),
                PaymentMethodId = detalle["payment_method"]?.ToString(),
                ItemsCount = items.Count,
                CookingTime = detalle["cooking_time"]?.Value<int>() ?? 0,
                Source = "rappi",
                IdTipoEnvio = 2,
                OrderDetails = pedido.ToString(Formatting.None)
            };
            long id;
            if (long.TryParse(orden.OrderId, out id))
                orden.Id = id;
            return orden;
        }

        /// <summary>
        /// Takes the order on the platform with its cooking time; true when the platform took it.
        /// </summary>
        public async Task<bool> AceptarOrdenAsync(string orderId, int tiempoPreparacion)
        {
            try
            {
                await EnviarAsync(HttpMethod.Put, $"{UrlApi}/orders/{orderId}/take/{tiempoPreparacion}", null);
                Clases.Rappi_IdsPedidos.ActualizarEstadoPedido(orderId, "Aceptado");
                return true;
            }
            catch (Exception ex)
            {
                Console.WriteLine($"Error en AceptarOrdenAsync: {ex.Message}");
                return false;
            }
        }

        /// <summary>
        /// Rejects the order on the platform with the reason given; true when it was rejected.
        /// </summary>
        public async Task<bool> RechazarOrdenAsync(string orderId, string motivo)
        {
            try
            {
                await EnviarAsync(HttpMethod.Put, $"{UrlApi}/orders/{orderId}/reject", new { reason = motivo });
                Clases.Rappi_IdsPedidos.ActualizarEstadoPedido(orderId, "Rechazado");
                return true;
            }
            catch (Exception ex)
            {
                Console.WriteLine($"Error en RechazarOrdenAsync: {ex.Message}");
                return false;
            }
        }

        /// <summary>
        /// Tells the platform the order is ready for the courier; true when it was marked.
        /// </summary>
        public async Task<bool> MarcarPedidoListoAsync(string orderId)
        {
            try
            {
                await EnviarAsync(HttpMethod.Post, $"{UrlApi}/orders/{orderId}/ready-for-pickup", null);
                return true;
            }
            catch (Exception ex)
            {
                Console.WriteLine($"Error en MarcarPedidoListoAsync: {ex.Message}");
                return false;
            }
        }

        /// <summary>
        /// Accepts the order (with its cooking time, 25 minutes when it has none) or rejects it.
        /// </summary>
        public Task<bool> ConfirmOrRejectOrder(OrdenRappi orden, string accion, bool aceptar)
        {
            return aceptar
                ? AceptarOrdenAsync(orden.GetRappiOrderId(), orden.CookingTime > 0 ? orden.CookingTime : 25)
                : RechazarOrdenAsync(orden.GetRappiOrderId(), accion);
        }

        public Task<bool> CancelOrder(OrdenRappi orden, string motivo)
        {
            return RechazarOrdenAsync(orden.GetRappiOrderId(), motivo);
        }

        /// <summary>
        /// Fills the order's full data from RappiPedidos (E_STORE_ORDER_DOES_NOT_EXIST when the
        /// order was never received).
        /// </summary>
        public OrdenRappi LoadOrderDetails(OrdenRappi orden)
        {
            DataTable dt = AccesoDatos.clsAccesoDatos.EjecutarQryParameter(
                "SELECT JsonCompleto FROM RappiPedidos WHERE OrderId = @orderId", new SqlParameter("@orderId", orden.GetRappiOrderId()));
            orden.OrderDetails = dt != null && dt.Rows.Count > 0 ? dt.Rows[0]["JsonCompleto"].ToString() : "E_STORE_ORDER_DOES_NOT_EXIST";
            return orden;
        }

        #endregion

        /// <summary>
        /// Sends the store's menu with a token already obtained and returns the platform's answer.
        /// </summary>
        public Task<string> UpdateMenuAsync(string token, MenuRequest menu)
        {
            return EnviarAsync(HttpMethod.Post, $"{UrlApi}/menu", menu, token);
        }

        #region Webhooks

        /// <summary>
        /// The webhooks of the event given, or all of them when it is empty, as the API lists them.
        /// </summary>
        public Task<string> ObtenerWebhooksAsync(string evento)
        {
            return EnviarAsync(HttpMethod.Get, string.IsNullOrEmpty(evento) ? $"{UrlApi}/webhook" : $"{UrlApi}/webhook/{evento}", null);
        }

        public Task<string> CrearWebhookAsync(string evento, string url, List<string> tiendas)
        {
            return EnviarAsync(HttpMethod.Post, $"{UrlApi}/webhook", new { @event = evento, url = url, stores = tiendas });
        }

        public Task<string> CambiarUrlWebhookAsync(string evento, string url)
        {
            return EnviarAsync(HttpMethod.Put, $"{UrlApi}/webhook/{evento}/change-url", new { url = url });
        }

        /// <summary>
        /// Adds stores to the event's webhook, and gives it a new URL when one is given.
        /// </summary>
        public Task<string> AgregarTiendasAWebhookAsync(string evento, List<string> tiendas, string url)
        {
            return EnviarAsync(HttpMethod.Put, $"{UrlApi}/webhook/{evento}/add-stores", new { stores = tiendas, url = url });
        }

        #endregion

        public void GuardarPedidoEnBaseDatos(dynamic orderData)
        {
            try
            {
                // Obtener el ID del pedido
                string orderId;
                try 
                {
                    orderId = orderData.order_detail?.order_id?.ToString();
                }
                catch (Exception ex)
                {
                    Console.WriteLine($"Error al obtener el ID del pedido: {ex.Message}");
                    return;
                }
                
                if (string.IsNullOrEmpty(orderId))
                {
                    Console.WriteLine("Error: No se pudo obtener el ID del pedido");
                    return;
                }
                
                // Convertir el objeto JSON a string
                string jsonCompleto = JsonConvert.SerializeObject(orderData);
                
                // Conexión a la base de datos
                using (SqlConnection conn = new SqlConnection(ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString))
                {
                    conn.Open();
                    
                    // Verificar que la tabla exista antes de insertar
                    SqlCommand checkTableCmd = new SqlCommand(
                        "SELECT COUNT(*) FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = 'RappiPedidos'", conn);
                    int tableExists = Convert.ToInt32(checkTableCmd.ExecuteScalar());
                    
                    if (tableExists == 0)
                    {
                        // Crear la tabla si no existe
                        SqlCommand createTableCmd = new SqlCommand(
                            @"CREATE TABLE RappiPedidos (
                Id INT IDENTITY(1,1) PRIMARY KEY,
                OrderId VARCHAR(50) NOT NULL,
                FechaRecepcion DATETIME NOT NULL DEFAULT GETDATE(),
                JsonCompleto NVARCHAR(MAX) NOT NULL,
                Estado VARCHAR(20) DEFAULT 'Pendiente',
                FechaRespuesta DATETIME NULL,
                MesaAsignada VARCHAR(50) NULL
            )", conn);
                        createTableCmd.ExecuteNonQuery();
                        
                        // Crear también la tabla de items
                        SqlCommand createItemsTableCmd = new SqlCommand(
                            @"CREATE TABLE RappiPedidosItems (
                Id INT IDENTITY(1,1) PRIMARY KEY,
                OrderId VARCHAR(50) NOT NULL,
                Sku VARCHAR(50) NOT NULL,
                Nombre VARCHAR(255) NOT NULL,
                Cantidad DECIMAL(18,2) NOT NULL,
                PrecioUnitario DECIMAL(18,2) NOT NULL,
                JsonItem NVARCHAR(MAX) NOT NULL,
                TipoItem VARCHAR(20) NOT NULL DEFAULT 'product',
                ItemPadreId INT NULL,
                ToppingId VARCHAR(50) NULL,
                ToppingCategoryId VARCHAR(50) NULL,
                Comentarios VARCHAR(500) NULL
            )", conn);
                        createItemsTableCmd.ExecuteNonQuery();
                    }
                    
                    // Verificar si el pedido ya existe
                    SqlCommand checkCmd = new SqlCommand("SELECT COUNT(*) FROM RappiPedidos WHERE OrderId = @orderId", conn);
                    checkCmd.Parameters.AddWithValue("@orderId", orderId);
                    int exists = Convert.ToInt32(checkCmd.ExecuteScalar());
                    
                    if (exists == 0)
                    {
                        // Insertar el pedido en la tabla
                        SqlCommand cmd = new SqlCommand(
                            @"INSERT INTO RappiPedidos (OrderId, FechaRecepcion, JsonCompleto, Estado)
            VALUES (@orderId, @fechaRecepcion, @jsonCompleto, 'Pendiente')", conn);
                            
                        cmd.Parameters.AddWithValue("@orderId", orderId);
                        cmd.Parameters.AddWithValue("@fechaRecepcion", DateTime.Now);
                        cmd.Parameters.AddWithValue("@jsonCompleto", jsonCompleto);
                        
                        cmd.ExecuteNonQuery();
                        
                        // Procesar cada item del pedido (productos, subproductos, toppings)
                        try
                        {
                            dynamic orderDetail = orderData.order_detail;
                            dynamic items = orderDetail?.items;
                            
                            if (items != null)
                            {
                                foreach (var item in items)
                                {
                                    // Procesar cada item (producto principal)
                                    int itemId = ProcesarItemPedido(conn, orderId, item, null);
                                    
                                    // Procesar subitems si existen
                                    dynamic subitems = item.subitems;
                                    if (subitems != null)
                                    {
                                        foreach (dynamic subitem in subitems)
                                        {
                                            ProcesarItemPedido(conn, orderId, subitem, itemId);
                                            
                                            // Procesar subitems anidados si existen
                                            dynamic nestedSubitems = subitem.subitems;
                                            if (nestedSubitems != null)
                                            {
                                                foreach (dynamic nestedSubitem in nestedSubitems)
                                                {
                                                    ProcesarItemPedido(conn, orderId, nestedSubitem, itemId);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            Console.WriteLine($"Error al insertar items del pedido: {ex.Message}");
                            
                            // Eliminar el pedido incompleto para permitir que se vuelva a guardar
                            SqlCommand deleteCmd = new SqlCommand(
                                @"DELETE FROM RappiPedidosItems WHERE OrderId = @orderId;
            DELETE FROM RappiPedidos WHERE OrderId = @orderId", conn);
                            deleteCmd.Parameters.AddWithValue("@orderId", orderId);
                            deleteCmd.ExecuteNonQuery();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine($"Error al guardar pedido en base de datos: {ex.Message}");
                throw;
            }
        }
    }

    /// <summary>
    /// One event of an order as the platform lists it (taken, ready, handed over, cancelled...).
    /// </summary>
    public class EventoOrden
    {
        public string OrderId { get; set; }
        public string Event { get; set; }
        public DateTime EventTime { get; set; }
        public string AdditionalInformation { get; set; }
        public string EtaToStore { get; set; }
    }
}
