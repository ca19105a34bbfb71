using System;
using System.Configuration;
using System.IO;
using System.Net;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SELRAZO.Tests.Reglas;

namespace SELRAZO.Tests.Rappi
{
    /// <summary>
    /// The Rappi platform as the tests see it: the stand-in stubs/Rappi at the program's setting
    /// urlrappi, the orders a customer places there, what it keeps, and the store's credentials and
    /// products in the program's database.
    /// </summary>
    static class Plataforma
    {
        public const string Tienda = "900";
        private static int pedidos;

        public static string Url
        {
            get { return ConfigurationManager.AppSettings["urlrappi"] ?? "http://127.0.0.1:7130"; }
        }

        /// <summary>The store's Rappi credentials as the credentials screen saves them.</summary>
        public static void Credenciales()
        {
            Datos.Ejecutar("update InformacionEmpresa set StoreIdRappi=@p0, ClientIdRappi='cliente-pruebas', ClientSecretRappi='secreto-pruebas'", Tienda);
        }

        /// <summary>A product the kitchen printer COCINA prints (the receipt printer queue POS).</summary>
        public static void Producto(string id, decimal precio)
        {
            Datos.Ejecutar("delete from Referencias where IdReferencia=@p0", id);
            Datos.Ejecutar(@"insert into Referencias(IdReferencia, Referencia, IdGrupo, IdUnidad, PrecioVenta1, PrecioVentaRappi, IVA, impoconsumo, Costo, Estado, Tipo,
                             Compuesto, ManejaInventario, clasificacionimpuesto, Rappi, nombreimpresora)
                             values(@p0, @p1, '01', 'UND', @p2, @p2, 0, 0, 0, 1, 0, 0, 0, 'NINGUNO', 1, 'COCINA')", id, "PLATO " + id, precio);
            Datos.Ejecutar("delete from impresoras where nombre='COCINA'");
            Datos.Ejecutar("insert into impresoras(nombre, impresora, redireccionada, marca, comandaenpantalla) values('COCINA', 'POS', 0, '', 0)");
        }

        /// <summary>A customer's order of one product, placed on the platform for the store.</summary>
        public static string NuevoPedido(string sku, decimal precio, int cantidad, string nombre)
        {
            string orderId = (DateTime.Now.Ticks / 10000 % 100000000 * 10 + ++pedidos % 10).ToString();
            var pedido = new JObject
            {
                ["order_detail"] = new JObject
                {
                    ["order_id"] = orderId,
                    ["created_at"] = DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss"),
                    ["payment_method"] = "cash",
                    ["customer"] = new JObject { ["first_name"] = nombre, ["last_name"] = "Pruebas", ["phone"] = "3001234567" },
                    ["items"] = new JArray(new JObject { ["sku"] = sku, ["name"] = "PLATO " + sku, ["quantity"] = cantidad, ["price"] = precio }),
                    ["totals"] = new JObject { ["total_products"] = precio * cantidad, ["total"] = precio * cantidad }
                }
            };
            Enviar("POST", "/simulador/pedidos/" + Tienda, pedido, null);
            return orderId;
        }

        /// <summary>The order as the platform keeps it: its state and the events it went through.</summary>
        public static JObject Pedido(string orderId)
        {
            return (JObject)Enviar("GET", "/simulador/pedidos/" + orderId, null, null);
        }

        /// <summary>A request to the platform's API with a token of its own.</summary>
        public static JToken Consultar(string ruta, string metodo = "GET", JToken cuerpo = null)
        {
            JToken token = Enviar("POST", "/oauth/token",
                new JObject { ["client_id"] = "pruebas", ["client_secret"] = "pruebas", ["grant_type"] = "client_credentials" }, null);
            return Enviar(metodo, ruta, cuerpo, token["access_token"].ToString());
        }

        private static JToken Enviar(string metodo, string ruta, JToken cuerpo, string token)
        {
            var peticion = (HttpWebRequest)WebRequest.Create(Url + ruta);
            peticion.Method = metodo;
            if (token != null)
                peticion.Headers.Add("x-authorization", "Bearer " + token);
            if (cuerpo != null)
            {
                peticion.ContentType = "application/json";
                byte[] datos = Encoding.UTF8.GetBytes(cuerpo.ToString());
                using (Stream flujo = peticion.GetRequestStream())
                    flujo.Write(datos, 0, datos.Length);
            }
            try
            {
                using (var respuesta = (HttpWebResponse)peticion.GetResponse())
                using (var lector = new StreamReader(respuesta.GetResponseStream(), Encoding.UTF8))
                    return JToken.Parse(lector.ReadToEnd());
            }
            catch (WebException ex) when (ex.Response != null)
            {
                using (var lector = new StreamReader(ex.Response.GetResponseStream(), Encoding.UTF8))
                    throw new InvalidOperationException($"{metodo} {ruta}: {lector.ReadToEnd()}");
            }
        }
    }
}
