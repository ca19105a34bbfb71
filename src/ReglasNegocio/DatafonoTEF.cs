/*
 * Reads the card terminals registered for a register from CajaDatafonos and calls the terminals'
 * payment service over HTTP. A token is first requested with a terminal's stored credentials, then
 * sent as a bearer header on purchase, void and delete requests. Voids and deletes look up the
 * register's terminals themselves and always use the lowest-id one, while a purchase takes its
 * token and terminal from the caller. Every call waits for the reply, and a refused request or a
 * missing token comes back as null, "" or false rather than as an exception.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Net.Http;
using System.Text;
using Newtonsoft.Json;
using SELRAZO.AccesoDatos;

namespace SELRAZO.ReglasNegocio
{
    /// <summary>
    /// A card terminal registered for a register in CajaDatafonos, with the credentials its
    /// payment service asks for.
    /// </summary>
    public class DatafonoInfo
    {
        public int Id { get; set; }
        public string NombreDatafono { get; set; }
        public string CodigoDeComercio { get; set; }
        public string CodigoDeTerminal { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }
        public string ClientId { get; set; }
        public string GrantType { get; set; }
        public string ClientSecret { get; set; }
        public string IdCaja { get; set; }
    }

    /// <summary>
    /// Charges and voids through the card terminals' payment service (TEF). The service address
    /// is the "urldatafonotef" setting; with no address no token is issued, so no charge or void
    /// is made and the callers report it.
    /// </summary>
    public class DatafonoTEF
    {
        /// <summary>
        /// A missing setting gives "" rather than null, and every request checks for that value
        /// before contacting the service.
        /// </summary>
        string Url
        {
            get { return ConfigurationManager.AppSettings["urldatafonotef"] ?? ""; }
        }

        public List<DatafonoInfo> ObtenerDatafonosAsociadosACaja(string idCaja)
        {
            List<DatafonoInfo> lista = new List<DatafonoInfo>();
            using (clsAccesoDatos datos = new clsAccesoDatos())
            {
                // A null idCaja is sent as "". Ordering by id puts the lowest id first, which
                // PrimerDatafono relies on, and a register with no rows gives an empty list.
                DataTable dt = datos.EjecutarQry(@"select id, nombredatafono, CodigoDeComercio, CodigoDeTerminal, username, password, clientId, grant_type, clientSecret, IdCaja
                                                   from CajaDatafonos where IdCaja=@idcaja order by id", new SqlParameter("idcaja", idCaja ?? ""));
                foreach (DataRow dr in dt.Rows)
                {
                    // A null id becomes 0. The other columns go through ToString, so a database
                    // null arrives as an empty string rather than null.
                    lista.Add(new DatafonoInfo
                    {
                        Id = dr["id"] == DBNull.Value ? 0 : Convert.ToInt32(dr["id"]),
                        NombreDatafono = dr["nombredatafono"].ToString(),
                        CodigoDeComercio = dr["CodigoDeComercio"].ToString(),
                        CodigoDeTerminal = dr["CodigoDeTerminal"].ToString(),
                        Username = dr["username"].ToString(),
                        Password = dr["password"].ToString(),
                        ClientId = dr["clientId"].ToString(),
                        GrantType = dr["grant_type"].ToString(),
                        ClientSecret = dr["clientSecret"].ToString(),
                        IdCaja = dr["IdCaja"].ToString()
                    });
                }
            }
            return lista;
        }

        /// <summary>
        /// Asks the service for an access token with the terminal's credentials; "" when no
        /// address is set or the service refuses.
        /// </summary>
        public string GenerarToken_TEF(DatafonoInfo datafono)
        {
            if (Url == "" || datafono == null) return "";
            using (HttpClient client = new HttpClient())
            {
                // The credentials are sent as a form-encoded body that uses the field names of an
                // OAuth 2.0 token request.
                FormUrlEncodedContent contenido = new FormUrlEncodedContent(new Dictionary<string, string>
                {
                    { "username", datafono.Username }, { "password", datafono.Password },
                    { "client_id", datafono.ClientId }, { "client_secret", datafono.ClientSecret },
                    { "grant_type", datafono.GrantType }
                });
                // TrimEnd drops trailing slashes, so the address gives exactly one slash before
                // token whether or not the setting ends in one. The call waits for the reply.
                HttpResponseMessage respuesta = client.PostAsync(Url.TrimEnd('/') + "/token", contenido).Result;
                if (!respuesta.IsSuccessStatusCode) return "";
                // The reply is parsed without a fixed type. A body with no access_token gives "",
                // while a body that is not JSON makes DeserializeObject throw out of this method.
                dynamic token = JsonConvert.DeserializeObject(respuesta.Content.ReadAsStringAsync().Result);
                return token == null || token.access_token == null ? "" : (string)token.access_token;
            }
        }

        /// <summary>
        /// The body's property names are the anonymous type's member names, and numeroDeCaja comes
        /// from the terminal's IdCaja. With an empty token or no address nothing is sent and null
        /// is returned. A successful reply is read as Respuesta_Compra.
        /// </summary>
        public Respuesta_Compra GenerarCompra_TEF(string token, decimal valorVenta, string idCajero, decimal valorIVA, decimal valorPropina, decimal valorIAC, DatafonoInfo datafono)
        {
            string respuesta = Enviar(HttpMethod.Post, "/compra", token, new
            {
                codigoDeComercio = datafono.CodigoDeComercio,
                codigoDeTerminal = datafono.CodigoDeTerminal,
                numeroDeCaja = datafono.IdCaja,
                idCajero,
                valorVenta,
                valorIVA,
                valorPropina,
                valorIAC
            });
            return respuesta == null ? null : JsonConvert.DeserializeObject<Respuesta_Compra>(respuesta);
        }

        /// <summary>Voids the last purchase of the register's first terminal.</summary>
        public bool AnularCompra_TEF(string idCaja)
        {
            // The register's lowest-id terminal is used. A register with no terminal gives false
            // without any request.
            DatafonoInfo datafono = PrimerDatafono(idCaja);
            if (datafono == null) return false;
            // A fresh token is requested for every void. If it comes back as "", Enviar sends
            // nothing and the result is false.
            string respuesta = Enviar(HttpMethod.Post, "/anulacion", GenerarToken_TEF(datafono), new
            {
                codigoDeComercio = datafono.CodigoDeComercio,
                codigoDeTerminal = datafono.CodigoDeTerminal,
                numeroDeCaja = idCaja
            });
            if (respuesta == null) return false;
            Respuesta_Anulacion anulacion = JsonConvert.DeserializeObject<Respuesta_Anulacion>(respuesta);
            // Only a state of COMPLETADA, in any letter case, counts as a completed void. A
            // missing state counts as failure.
            return anulacion != null && (anulacion.estadoDeTransaccion ?? "").ToUpper() == "COMPLETADA";
        }

        public bool EliminarAnulacion_TEF(string numeroAnulacion, string idCaja)
        {
            DatafonoInfo datafono = PrimerDatafono(idCaja);
            if (datafono == null) return false;
            // The number and the register are escaped into the path and the query. Any successful
            // status counts as deleted, even with an empty body, because only a null from Enviar
            // means failure.
            return Enviar(HttpMethod.Delete, "/anulacion/" + Uri.EscapeDataString(numeroAnulacion ?? "") + "?numeroDeCaja=" + Uri.EscapeDataString(idCaja ?? ""), GenerarToken_TEF(datafono), null) != null;
        }

        public bool EliminarCompra_TEF(string numeroFactura, string idCaja)
        {
            DatafonoInfo datafono = PrimerDatafono(idCaja);
            if (datafono == null) return false;
            // This follows the same pattern as EliminarAnulacion_TEF, on the purchase path.
            return Enviar(HttpMethod.Delete, "/compra/" + Uri.EscapeDataString(numeroFactura ?? "") + "?numeroDeCaja=" + Uri.EscapeDataString(idCaja ?? ""), GenerarToken_TEF(datafono), null) != null;
        }

        DatafonoInfo PrimerDatafono(string idCaja)
        {
            List<DatafonoInfo> datafonos = ObtenerDatafonosAsociadosACaja(idCaja);
            return datafonos.Count == 0 ? null : datafonos[0];
        }

        /// <summary>Sends one request with the token; the body of a successful reply, else null.</summary>
        string Enviar(HttpMethod metodo, string ruta, string token, object cuerpo)
        {
            // An empty token also covers a token request that was refused, so a failed login never
            // reaches the service.
            if (string.IsNullOrEmpty(token) || Url == "") return null;
            using (HttpClient client = new HttpClient())
            using (HttpRequestMessage solicitud = new HttpRequestMessage(metodo, Url.TrimEnd('/') + ruta))
            {
                solicitud.Headers.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", token);
                // Delete requests pass null and are sent with no body. All other requests are sent
                // as UTF-8 JSON.
                if (cuerpo != null)
                    solicitud.Content = new StringContent(JsonConvert.SerializeObject(cuerpo), Encoding.UTF8, "application/json");
                HttpResponseMessage respuesta = client.SendAsync(solicitud).Result;
                // A non-success status gives null. Network errors are not caught and reach the
                // caller.
                return respuesta.IsSuccessStatusCode ? respuesta.Content.ReadAsStringAsync().Result : null;
            }
        }
    }
}
