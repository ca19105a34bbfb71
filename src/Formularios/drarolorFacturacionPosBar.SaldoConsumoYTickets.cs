/*
 * Saves a bar sale's ticket and sends its data to outside services. TrasmitirFE takes the
 * technical key for the electronic invoice from the invoice's numbering sequence, or from app
 * settings when the sequence has none. It then transmits on a worker thread and reports the result
 * through contextoUI. ActualizarSaldoConsumo gets a bearer token, then posts the item lines, the
 * header and the qualifying payments, in that order, to one balance endpoint, and stops at the
 * first rejection. GuardarTicket and GuardarTicketRappi check the sale, save a waiting ticket
 * through clsFacturacion and write the returned number into txtNumero; the second also copies the
 * ticket to a second SQL Server connection when one is configured.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid;
using System.IO;
using System.Threading.Tasks;
using DIANCore;

namespace SELRAZO.Formularios
{
    public partial class drarolorFacturacionPosBar : Form
    {
        /// <summary>
        /// Returns as soon as the worker task is started, so a caller cannot assume the invoice was
        /// sent when this returns. The outcome appears later as a form refresh or an error form. A
        /// failure before the task starts, such as no key anywhere, goes to the outer catch; a
        /// failure inside the task goes to the task's own catch.
        /// </summary>
        public void TrasmitirFE(string numeroFactura)
        {
            try
            {
                // Obtener la clave técnica desde el consecutivo en lugar de desde appSettings
                if (_dianService == null)
                {
                    // Starting from an empty string means that no matching row, a NULL column and
                    // an empty column all lead to the settings fallback below.
                    string claveTecnica = "";

                    // Consultar la clave técnica desde el consecutivo en lugar de desde appSettings
                    using (SELRAZO.AccesoDatos.clsAccesoDatos accesoDatos = new SELRAZO.AccesoDatos.clsAccesoDatos())
                    {
                        // The invoice number joins Facturas1 to its Consecutivos row, so the key
                        // is the one of the sequence the invoice was numbered with; only the first
                        // returned row is read.
                        string query = @"
                    SELECT c.clavetecnica 
                    FROM Consecutivos c 
                    INNER JOIN Facturas1 f ON f.IdConsecutivo = c.IdConsecutivo 
                    WHERE f.Numero = @documento";

                        // The number is passed as a parameter, so it is never spliced into the SQL
                        // text.
                        System.Data.SqlClient.SqlParameter[] parametros = new System.Data.SqlClient.SqlParameter[]
                        {
                    new System.Data.SqlClient.SqlParameter("@documento", numeroFactura)
                        };

                        DataTable dt = accesoDatos.EjecutarQry(query, parametros);
                        // The row count check keeps Rows[0] from being indexed on an empty result.
                        if (dt.Rows.Count > 0 && dt.Rows[0]["clavetecnica"] != DBNull.Value)
                        {
                            claveTecnica = dt.Rows[0]["clavetecnica"].ToString();
                        }
                    }

                    // Si no hay clave técnica en el consecutivo, usar la del archivo de configuración
                    if (string.IsNullOrEmpty(claveTecnica))
                    {
                        // Falls back to the appSettings key clave_tecnica_dian. If both places are
                        // empty, the exception below goes to the outer catch and no transmission
                        // task is started.
                        claveTecnica = System.Configuration.ConfigurationManager.AppSettings["clave_tecnica_dian"];
                        if (string.IsNullOrEmpty(claveTecnica))
                        {
                            throw new Exception("No se ha configurado la clave técnica DIAN ni en el consecutivo ni en el archivo de configuración");
                        }
                    }

                    // The service is built here only while _dianService is still null; the worker
                    // task rebuilds it on every call anyway.
                    _dianService = new DIANService(claveTecnica);

                    // Configurar la ruta de PDFs
                    string rutaPDFs = Path.Combine(Application.StartupPath, "PDFs");
                    // Default PDF folder: a PDFs folder under the application's startup directory.
                    _dianService.ConfigurarRutaPDF(rutaPDFs);
                }

                // Transmitir de forma asíncrona para evitar bloqueos en la UI
                Task.Run(async () =>
                {
                    // Everything in this block runs on a thread-pool thread, so no control is
                    // touched directly; all UI work goes through contextoUI.Post.
                    try
                    {
                        // Obtener la clave técnica del consecutivo
                        string claveTecnica = "";
                        // The key lookup runs again here, so each invoice is sent with the key of
                        // its own sequence even when _dianService was built earlier for another
                        // invoice.
                        using (SELRAZO.AccesoDatos.clsAccesoDatos accesoDatos = new SELRAZO.AccesoDatos.clsAccesoDatos())
                        {
                            string query = @"
                        SELECT c.clavetecnica 
                        FROM Consecutivos c 
                        INNER JOIN Facturas1 f ON f.IdConsecutivo = c.IdConsecutivo 
                        WHERE f.Numero = @documento";

                            System.Data.SqlClient.SqlParameter[] parametros = new System.Data.SqlClient.SqlParameter[]
                            {
                        new System.Data.SqlClient.SqlParameter("@documento", numeroFactura)
                            };

                            DataTable dt = accesoDatos.EjecutarQry(query, parametros);
                            if (dt.Rows.Count > 0 && dt.Rows[0]["clavetecnica"] != DBNull.Value)
                            {
                                claveTecnica = dt.Rows[0]["clavetecnica"].ToString();
                            }
                        }

                        // Si no hay clave técnica en el consecutivo, usar la del archivo de configuración
                        if (string.IsNullOrEmpty(claveTecnica))
                        {
                            // Unlike the first-call setup, a missing setting does not throw here;
                            // whatever value was found, possibly empty, is passed to DIANService.
                            claveTecnica = System.Configuration.ConfigurationManager.AppSettings["clave_tecnica_dian"];
                        }

                        // Crear o actualizar el servicio con la clave técnica correcta
                        _dianService = new DIANService(claveTecnica);

                        // Configurar la ruta de PDFs
                        string rutaPDFs = Path.Combine(Application.StartupPath, "PDFs");
                        // Same default folder as the first-call setup, applied to the service just
                        // created.
                        _dianService.ConfigurarRutaPDF(rutaPDFs);

                        // Transmitir la factura
                        string resultado = await _dianService.TransmitirFactura(numeroFactura);

                        // Procesar resultado
                        if (resultado == "OK" || resultado == "CONTINGENCIA")
                        {
                            // Only "OK" and "CONTINGENCIA" count as success; any other text goes
                            // to the else branch. On success the PDF folder is repointed: the
                            // RutaPDFs setting wins, and the startup PDFs folder is used when it
                            // is absent. A failure here is only written to the console, so an
                            // invoice that was already transmitted is not reported as failed.
                            try
                            {
                                // La ruta ya fue configurada previamente, solo verificamos que esté disponible
                                rutaPDFs = System.Configuration.ConfigurationManager.AppSettings["RutaPDFs"]
                                    ?? Path.Combine(Application.StartupPath, "PDFs");
                                _dianService.ConfigurarRutaPDF(rutaPDFs);
                            }
                            catch (Exception pdfEx)
                            {
                                // Solo log del error, la transmisión fue exitosa
                                Console.WriteLine($"Error generando PDF: {pdfEx.Message}");
                            }

                            // Actualizar UI en el hilo principal
                            contextoUI.Post(_ =>
                            {
                                // Runs on the UI thread through contextoUI. The IsDisposed check
                                // covers the form having been closed while the transmission was
                                // running.
                                if (!this.IsDisposed) this.Refresh();
                            }, null);
                        }
                        else
                        {
                            // Throwing here sends a rejection to the same catch as any other
                            // exception, so the user sees the invoice number and the service's
                            // answer in one error form.
                            throw new Exception($"Error en la transmisión de la factura {numeroFactura}: {resultado}");
                        }
                    }
                    catch (Exception ex)
                    {
                        // Mostrar error amigable sin crashear la aplicación
                        contextoUI.Post(_ =>
                        {
                            // Posted back to the UI thread, where the error form is shown modally;
                            // the using block disposes it after it closes.
                            using (frmErrores frm = new frmErrores(ex))
                            {
                                frm.BringToFront();
                                frm.ShowDialog();
                            }
                        }, null);
                    }
                });
            }
            catch (Exception ex)
            {
                // Mostrar error amigable
                using (frmErrores frm = new frmErrores(ex))
                {
                    // Only failures of the synchronous setup reach this catch, and it runs on the
                    // caller's thread.
                    frm.BringToFront();
                    frm.ShowDialog();
                }
            }
        }
    }
}

//== INTEGRACION_CONSUMOS_DRAROLOR.cs ==//
namespace SELRAZO.Formularios
{
    partial class drarolorFacturacionPosBar
    {

        /// <summary>
        /// Returns true only when the token request and every post were accepted. Each failure
        /// shows a message and returns false at once, and posts already accepted stay sent.
        /// dtdetalle needs IdReferencia, Descripcion, Cantidad, Valor, Descuento, IVA and
        /// impoconsumo columns; dtformaspago needs Codigo, Valor and Descripcion. Header totals
        /// come from the form's Totales_ fields, not from dtdetalle.
        /// </summary>
        public bool ActualizarSaldoConsumo(string pedido, string nit, string idmesero, DataTable dtdetalle, DataTable dtformaspago)
        {
            try
            {
                // Holds the form fields of the token request, which are sent as a URL-encoded
                // body.
                System.Collections.Generic.Dictionary<string, string> parametros = new System.Collections.Generic.Dictionary<string, string>();

                //OBTIENE LAS CREDENCIALES
                string url = SELRAZO.ReglasNegocio.clsConfiguracionAPIConsumos.url();
                string client_id = SELRAZO.ReglasNegocio.clsConfiguracionAPIConsumos.client_id();
                string client_secret = SELRAZO.ReglasNegocio.clsConfiguracionAPIConsumos.client_secret();
                string grant_type = SELRAZO.ReglasNegocio.clsConfiguracionAPIConsumos.grant_type();
                // All values come from clsConfiguracionAPIConsumos. They are checked in this
                // order: point of sale, url, client_id, client_secret. Each of these is required;
                // grant_type alone has a default.
                string PuntoVenta = SELRAZO.ReglasNegocio.clsConfiguracionAPIConsumos.puntoventa();

                //VALIDACIONES DE CONFIGURACION
                if (string.IsNullOrEmpty(PuntoVenta))
                {
                    MessageBox.Show("Falta configurar el nombre del punto de venta, comuniquese con el administrador del sistema! ", "Actualizar saldo consumo", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }

                if (string.IsNullOrEmpty(url))
                {
                    MessageBox.Show("Falta configurar la url, comuniquese con el administrador del sistema! ", "Actualizar saldo consumo", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }

                if (string.IsNullOrEmpty(client_id))
                {
                    MessageBox.Show("Falta configurar el client_id, comuniquese con el administrador del sistema! ", "Actualizar saldo consumo", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }

                if (string.IsNullOrEmpty(client_secret))
                {
                    MessageBox.Show("Falta configurar el client_secret, comuniquese con el administrador del sistema! ", "Actualizar saldo consumo", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }

                if (string.IsNullOrEmpty(grant_type))
                {
                    // An empty grant_type becomes client_credentials instead of stopping the
                    // method.
                    grant_type = "client_credentials";
                }


                parametros.Add("client_id", client_id);
                parametros.Add("client_secret", client_secret);
                parametros.Add("grant_type", grant_type);
                //** VALIDACIONES DE CONFIGURACION **//



                /* OBTIENE EL TOKEN */
                string token = "";

                // A new HttpClient is created for the token request and disposed right after it.
                using (System.Net.Http.HttpClient client = new System.Net.Http.HttpClient())
                {
                    client.DefaultRequestHeaders.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue("application/json"));

                    // The path is appended to url with no separator added, so url must not end in
                    // a slash to avoid a doubled one. Calling .Result makes the calling thread
                    // wait for the response.
                    System.Net.Http.HttpResponseMessage response = client.PostAsync(url + "/loginToken/api", new System.Net.Http.FormUrlEncodedContent(parametros)).Result;

                    if (response.IsSuccessStatusCode)
                    {
                        string respuesta = response.Content.ReadAsStringAsync().Result;

                        // The body must be JSON matching ResultadoConsumo_Token. A success status
                        // with no token still counts as a rejection; the server's message is shown
                        // when one is present, otherwise a generic one.
                        ResultadoConsumo_Token objResult = Newtonsoft.Json.JsonConvert.DeserializeObject<ResultadoConsumo_Token>(respuesta);

                        if (string.IsNullOrEmpty(objResult.token))
                        {
                            if (!string.IsNullOrEmpty(objResult.message))
                            {
                                MessageBox.Show(objResult.message, "Actualizar saldo consumo", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return false;
                            }
                            else
                            {
                                MessageBox.Show("Error desconocido, comuniquese con el administrador del sistema! ", "Actualizar saldo consumo", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return false;
                            }
                        }
                        else
                        {
                            token = objResult.token;
                        }
                    }
                    else
                    {
                        MessageBox.Show("Error de conexión a la api, comuniquese con el administrador del sistema! ", "Actualizar saldo consumo", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                }

                // Returns false without any message; every branch above either sets a token or has
                // already returned.
                if (string.IsNullOrWhiteSpace(token))
                {
                    return false;
                }

                /* ** OBTIENE EL TOKEN ** */




                /* ENVIA EL DETALLE */

                string dato = "";
                // Sends one POST per detail row, each with a new HttpClient and the same token.
                // The loop stops at the first rejected row, so later rows are not sent. An empty
                // dtdetalle sends nothing and goes straight to the header.
                for (Int32 i = 0; i < dtdetalle.Rows.Count; i++)
                {
                    // dato01 "D" marks a detail line and dato13 ties it to pedido. Only
                    // Descripcion passes through TextoJson; the other values go in as their
                    // ToString text, which follows the current culture. dato08 is Valor ×
                    // Cantidad: Valor "2500" and Cantidad "3" give "7500". dato22 is the current
                    // time, day first, in 24-hour format.
                    dato = @"{ ""cualsp"":""8"",
                                             ""dato00"":""1"", 
                                             ""dato01"":""D"", 
                                             ""dato02"":""" + IdBodega + @""", 
                                             ""dato03"":"""", 
                                             ""dato04"":""" + dtdetalle.Rows[i]["IdReferencia"].ToString() + @""", 
                                             ""dato05"":""" + drarolorFacturacionPosDomicilio.TextoJson(dtdetalle.Rows[i]["Descripcion"].ToString()) + @""", 
                                             ""dato06"":""" + dtdetalle.Rows[i]["Cantidad"].ToString() + @""", 
                                             ""dato07"":""" + dtdetalle.Rows[i]["Valor"].ToString() + @""",
                                             ""dato08"":""" + (decimal.Parse(dtdetalle.Rows[i]["Valor"].ToString()) * decimal.Parse(dtdetalle.Rows[i]["Cantidad"].ToString())).ToString() + @""",
                                             ""dato09"":""" + dtdetalle.Rows[i]["Descuento"].ToString() + @""",
                                             ""dato10"":""0"",
                                             ""dato11"":""" + dtdetalle.Rows[i]["IVA"].ToString() + @""",
                                             ""dato12"":"""",
                                             ""dato13"":""" + pedido + @""",
                                             ""dato14"":"""",
                                             ""dato15"":""" + dtdetalle.Rows[i]["impoconsumo"].ToString() + @""",
                                             ""dato16"":""0"",
                                             ""dato17"":"""",
                                             ""dato18"":"""",
                                             ""dato19"":"""",
                                             ""dato20"":"""",
                                             ""dato21"":""1"",
                                             ""dato22"":""" + DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss") + @"""
                                            }";



                    using (System.Net.Http.HttpClient client = new System.Net.Http.HttpClient())
                    {
                        client.DefaultRequestHeaders.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue("application/json"));
                        // Every call after login carries the token as a Bearer authorization
                        // header.
                        client.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", token);
                        // Detail, header and payment posts all use this same path; the server
                        // tells them apart by dato01.
                        System.Net.Http.HttpResponseMessage response = client.PostAsync(url + "/check_consumo/Check_Saldos/cons_bas", new System.Net.Http.StringContent(dato, System.Text.Encoding.UTF8, "application/json")).Result;


                        if (response.IsSuccessStatusCode)
                        {
                            string respuesta = response.Content.ReadAsStringAsync().Result;

                            // Newtonsoft reads a JSON object whose properties are arrays of rows
                            // as a DataSet, and only its first table is checked. If that table has
                            // a Mensaje column, the first row's message is shown and the post
                            // counts as rejected. A first table with rows and no Mensaje column,
                            // or with no rows at all, counts as accepted.
                            DataSet ds = Newtonsoft.Json.JsonConvert.DeserializeObject<DataSet>(respuesta);

                            if (ds.Tables.Count > 0)
                            {
                                DataTable dtEncabezado = ds.Tables[0];

                                if (dtEncabezado.Rows.Count > 0)
                                {
                                    if (dtEncabezado.Columns.Contains("Mensaje"))
                                    {
                                        MessageBox.Show(dtEncabezado.Rows[0]["Mensaje"].ToString(), "Actualizar saldo consumo", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                        return false;
                                    }
                                    else
                                    {
                                        if (dtEncabezado.Rows.Count <= 0)
                                        {
                                            MessageBox.Show("NO SE PUDO CONFIRMAR EL SALDO, Por favor verifique", "Actualizar saldo consumo", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                            return false;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // A response with no tables is treated as a failure.
                                MessageBox.Show("No se pudo cargar un dataset, , comuniquese con el administrador del sistema!", "Actualizar saldo consumo", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return false;
                            }
                        }
                        else
                        {
                            // On a non-success status, the raw response body is shown under the
                            // form's own caption.
                            string errorString = response.Content.ReadAsStringAsync().Result;
                            MessageBox.Show(errorString, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return false;
                        }
                    }
                }
                /* ** ENVIA EL DETALLE ** */




                /* ENVIA EL ENCABEZADO */
                dato = @"{ ""cualsp"":""8"",
                                    ""dato00"":""1"", 
                                    ""dato01"":""E"", 
                                    ""dato02"":""" + IdCaja + @""", 
                                    ""dato03"":""" + SELRAZO.ReglasNegocio.clsCajas.ConsultarIdCajaApertura(IdUsuario, IdCaja) + @""", 
                                    ""dato04"":""" + drarolorLogin.IdUsuario + @""", 
                                    ""dato05"":""" + idmesero + @""", 
                                    ""dato06"":"""", 
                                    ""dato07"":""0"",
                                    ""dato08"":""0"",
                                    ""dato09"":""" + nit + @""",
                                    ""dato10"":""0"",
                                    ""dato11"":""0"",
                                    ""dato12"":""" + drarolorFacturacionPosDomicilio.TextoJson(txtObservaciones.Text) + @""",
                                    ""dato13"":""0"",
                                    ""dato14"":""" + Totales_TotalUnidades.ToString() + @""",
                                    ""dato15"":""" + Totales_TotalAntesDescuento.ToString() + @""",
                                    ""dato16"":""0"",
                                    ""dato17"":""" + Totales_TotalDescuento.ToString() + @""",
                                    ""dato18"":""" + Totales_PorcentajePropina.ToString() + @""",
                                    ""dato19"":""" + Totales_TotalPropina.ToString() + @""",
                                    ""dato20"":""0"",
                                    ""dato21"":""" + Totales_ValorIVA.ToString() + @""",
                                    ""dato22"":""" + Totales_TotalImpoconsumo.ToString() + @""",
                                    ""dato23"":""" + Totales_TotalFactura.ToString() + @""",
                                      ""dato24"":""0"",
                                      ""dato25"":""0"",
                                      ""dato26"":""0"",
                                      ""dato27"":""0"",
                                      ""dato28"":""0"",
                                      ""dato29"":""0"",
                                      ""dato30"":"""",
                                      ""dato31"":"""",
                                      ""dato32"":""1"",
                                      ""dato33"":""" + pedido + @""",
                                      ""dato34"":""1"",
                                      ""dato35"":""" + pedido + @""",
                                      ""dato36"":""" + DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss") + @""",
                                      ""dato37"":""" + DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss") + @"""
                                }";

                // Posts the header, built just above, only after every detail line was accepted.
                // dato01 "E" marks the header. dato02 is IdCaja and dato03 is the opening found by
                // ConsultarIdCajaApertura for IdUsuario and IdCaja. dato04 is the logged-in user,
                // dato05 is idmesero and dato09 is nit. dato33 and dato35 both carry pedido, and
                // dato36 and dato37 are the same timestamp. The response is checked by the same
                // rules as the detail lines.
                using (System.Net.Http.HttpClient client = new System.Net.Http.HttpClient())
                {
                    client.DefaultRequestHeaders.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue("application/json"));
                    client.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", token);
                    System.Net.Http.HttpResponseMessage response = client.PostAsync(url + "/check_consumo/Check_Saldos/cons_bas", new System.Net.Http.StringContent(dato, System.Text.Encoding.UTF8, "application/json")).Result;


                    if (response.IsSuccessStatusCode)
                    {
                        string respuesta = response.Content.ReadAsStringAsync().Result;

                        DataSet ds = Newtonsoft.Json.JsonConvert.DeserializeObject<DataSet>(respuesta);

                        if (ds.Tables.Count > 0)
                        {
                            DataTable dtEncabezado = ds.Tables[0];

                            if (dtEncabezado.Rows.Count > 0)
                            {
                                if (dtEncabezado.Columns.Contains("Mensaje"))
                                {
                                    MessageBox.Show(dtEncabezado.Rows[0]["Mensaje"].ToString(), "Actualizar saldo consumo", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    return false;
                                }
                                else
                                {
                                    if (dtEncabezado.Rows.Count <= 0)
                                    {
                                        MessageBox.Show("NO SE PUDO CONFIRMAR EL SALDO, Por favor verifique", "Actualizar saldo consumo", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                        return false;
                                    }
                                }
                            }
                        }
                        else
                        {
                            MessageBox.Show("No se pudo cargar un dataset, , comuniquese con el administrador del sistema!", "Actualizar saldo consumo", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return false;
                        }
                    }
                    else
                    {
                        string errorString = response.Content.ReadAsStringAsync().Result;
                        MessageBox.Show(errorString, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                }
                /* ** ENVIA EL ENCABEZADO ** */




                /* ENVIA FORMAS PAGO */
                for (Int32 i = 0; i < dtformaspago.Rows.Count; i++)
                {
                    // Only payment rows whose Codigo passes validasaldoconsumo are posted; other
                    // rows are skipped without a message. For example, with two payment rows of
                    // which only the second passes, one post with dato01 "P" is sent. dato02
                    // carries pedido, linking the payment to the detail and header.
                    if (SELRAZO.ReglasNegocio.clsMediosPago.validasaldoconsumo(dtformaspago.Rows[i]["Codigo"].ToString()) == true)
                    {
                        dato = @"{ ""cualsp"":""8"",
                                    ""dato00"":""1"", 
                                    ""dato01"":""P"", 
                                    ""dato02"":""" + pedido + @""", 
                                    ""dato03"":""" + dtformaspago.Rows[i]["Codigo"].ToString() + @""", 
                                    ""dato04"":""" + dtformaspago.Rows[i]["Valor"].ToString() + @""", 
                                    ""dato05"":""" + drarolorFacturacionPosDomicilio.TextoJson(dtformaspago.Rows[i]["Descripcion"].ToString()) + @"""
                                }";

                        using (System.Net.Http.HttpClient client = new System.Net.Http.HttpClient())
                        {
                            client.DefaultRequestHeaders.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue("application/json"));
                            client.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", token);
                            // A rejected payment returns false after the detail lines and the
                            // header were already accepted.
                            System.Net.Http.HttpResponseMessage response = client.PostAsync(url + "/check_consumo/Check_Saldos/cons_bas", new System.Net.Http.StringContent(dato, System.Text.Encoding.UTF8, "application/json")).Result;


                            if (response.IsSuccessStatusCode)
                            {
                                string respuesta = response.Content.ReadAsStringAsync().Result;

                                DataSet ds = Newtonsoft.Json.JsonConvert.DeserializeObject<DataSet>(respuesta);

                                if (ds.Tables.Count > 0)
                                {
                                    DataTable dtEncabezado = ds.Tables[0];

                                    if (dtEncabezado.Rows.Count > 0)
                                    {
                                        if (dtEncabezado.Columns.Contains("Mensaje"))
                                        {
                                            MessageBox.Show(dtEncabezado.Rows[0]["Mensaje"].ToString(), "Actualizar saldo consumo", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                            return false;
                                        }
                                        else
                                        {
                                            if (dtEncabezado.Rows.Count <= 0)
                                            {
                                                MessageBox.Show("NO SE PUDO CONFIRMAR EL SALDO, Por favor verifique", "Actualizar saldo consumo", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                                return false;
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    MessageBox.Show("No se pudo cargar un dataset, , comuniquese con el administrador del sistema!", "Actualizar saldo consumo", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    return false;
                                }
                            }
                            else
                            {
                                string errorString = response.Content.ReadAsStringAsync().Result;
                                MessageBox.Show(errorString, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return false;
                            }
                        }
                    }
                }
                /* ** ENVIA FORMAS PAGO ** */

                return true; // ÉXITO
            }
            catch (Exception ex)
            {
                // Any exception ends here and the method returns false. Examples are a network
                // failure surfacing from .Result, a Valor or Cantidad that decimal.Parse rejects,
                // or a missing column.
                frmErrores form = new frmErrores(ex);
                form.BringToFront();
                form.ShowDialog();
                form.Dispose();
                return false;
            }
        }

    }
}
//== FIN INTEGRACION_CONSUMOS_DRAROLOR.cs ==//


//== INTEGRACION_RAPPI.cs ==//
namespace SELRAZO.Formularios
{
    partial class drarolorFacturacionPosBar
    {
        /// <summary>
        /// Checks, in order, the consecutivo, the client, the items and the seller; each failure
        /// shows a warning and returns false. The ticket is saved only when chkespera is checked.
        /// Otherwise the method returns true after the checks without saving, though dates and
        /// seller may already have been set. numrappi is passed through to
        /// clsFacturacion.GuardarTicket.
        /// </summary>
        public bool GuardarTicket(string numrappi)
        {
            // A placeholder so the finally block always has a table to dispose. Once it is
            // reassigned below, the finally disposes the table the grid is bound to.
            DataTable dtDetalle = new DataTable();

            try
            {
                if (IdConsecutivo == "")
                {
                    MessageBox.Show("Debe seleccionar un consecutivo para poder continuar la facturación!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }

                // The trimmed id must match an existing client, so a blank or unknown id stops the
                // save.
                if (!SELRAZO.ReglasNegocio.clsClientes.ExisteCliente(txtIdCliente.Text.Trim()))
                {
                    MessageBox.Show("Debe ingresar el documento del cliente.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtIdCliente.Focus();
                    return false;
                }


                dtDetalle = (DataTable)this.grdDetalle.DataSource;

                // An empty grid is accepted only for a waiting ticket, that is, when chkespera is
                // checked.
                if (dtDetalle.Rows.Count == 0)
                {
                    if (chkespera.Checked == false)
                    {
                        MessageBox.Show("Debe ingresar almenos un artículo para facturar.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return false;
                    }
                }


                // An empty txtNumero means a new ticket: the three dates are set to now and the
                // seller is resolved. An existing ticket keeps its earlier dates and gIdMesero.
                if (this.txtNumero.Text == "")
                {
                    dtmFecha = DateTime.Now;
                    dtmFechaCreacion = DateTime.Now;
                    dtmFechaVencimiento = DateTime.Now;
                    // When set, gIdVendedor is used as the seller. Otherwise the seller dialog
                    // opens only when the session is not self-service and PideMeseroEnFactura is
                    // "1"; both flags are compared as strings.
                    if (string.IsNullOrEmpty(gIdVendedor))
                    {
                        if (drarolorLogin.EsAutoServicio != "1")
                        {
                            if (drarolorLogin.PideMeseroEnFactura == "1")
                            {
                                using (drarolorSeleccionarMesero frm = new drarolorSeleccionarMesero())
                                {
                                    frm.StartPosition = FormStartPosition.CenterScreen;
                                    frm.ShowDialog();
                                    // Documento is taken however the dialog was closed; an empty
                                    // value is caught by the seller check below.
                                    gIdMesero = frm.Documento;
                                    txtIdMesero.Text = gIdMesero + " - " + frm.Nombres;
                                }
                            }
                        }
                    }
                    else
                        gIdMesero = gIdVendedor;
                }

                // The seller check applies to new and existing tickets alike.
                if (gIdMesero.Trim() == "")
                {
                    MessageBox.Show("Debe seleccionar un vendedor de la lista.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }

                // An order with no type defaults to CONSUMIR.
                if (string.IsNullOrEmpty(TipoPedido)) TipoPedido = "CONSUMIR";

                //GENERA EL TICKET
                String numero;
                String Sede;

                numero = "";
                Sede = "";

                // Sede stays empty when no branch is selected.
                if (cmbSede.SelectedValue != null)
                    Sede = cmbSede.SelectedValue.ToString();

                if (chkespera.Checked == true)
                {
                    // The arguments are positional and must follow clsFacturacion.GuardarTicket's
                    // parameter list exactly. Many neighbours share a type (decimal zeros, empty
                    // strings, bools), so a shifted argument would still compile. txtNumero is
                    // empty for a new ticket.
                    numero = SELRAZO.ReglasNegocio.clsFacturacion.GuardarTicket(
                    this.txtNumero.Text,
                     "",
                    chkAnulado.Checked,
                    this.IdBodega,
                    "",
                    this.txtIdCliente.Text,
                    this.txtNombreCliente.Text,
                    this.gIdMesero,
                    this.Totales_PorcDescuento,
                    decimal.Zero,
                    this.txtObservaciones.Text,
                    this.IdCaja,
                    dtDetalle,
                    dtmFechaVencimiento,
                    dtmFecha,
                    dtmFechaCreacion,
                    strCodigoMesa,
                    decimal.Parse("0"),
                    IdUsuario,
                    Sede, this.Totales_PorcentajePropina,
                    chkTrasmitido.Checked,
                    Totales_TotalUnidades,
                    Totales_TotalAntesDescuento,
                    Totales_TotalDescuento,
                    Totales_ValorIVA,
                    Totales_TotalImpoconsumo,
                    Totales_TotalFactura,
                    decimal.Zero
                    , ""
                    , decimal.Zero
                    , decimal.Zero
                    , decimal.Zero
                    , decimal.Zero
                    , ""
                    , ""
                    , false
                    , false
                    , gCantidadClientes
                    , Totales_TotalPropina
                    , TipoPedido, txtVale.Text, numrappi, "", grescatada, Totales_IPC, Totales_ICUI, Totales_IBUA
                    , gIdEstudiante);
                    // Writing the returned number back makes the next call treat the ticket as
                    // existing, so it skips the new-ticket dates and the seller prompt.
                    this.txtNumero.Text = numero;
                    //** FIN GENERA EL TICKET **//
                }
                return true;
            }
            catch (Exception ex)
            {
                // The error form is shown modally with this form as its owner, and the save is
                // reported as failed.
                frmErrores form = new frmErrores(ex);
                form.BringToFront();
                form.ShowDialog(this);
                form.Dispose();
                return false;
            }
            finally
            {
                // Runs on every return path, including the early validation returns.
                dtDetalle.Dispose();
            }
        }

        /// <summary>
        /// Uses the same checks, seller logic and ticket save as GuardarTicket. After saving, it
        /// copies the ticket to a second SQL Server when the conexionserver connection string is
        /// configured.
        /// </summary>
        public bool GuardarTicketRappi(string numrappi)
        {
            DataTable dtDetalle = new DataTable();

            try
            {
                if (IdConsecutivo == "")
                {
                    MessageBox.Show("Debe seleccionar un consecutivo para poder continuar la facturación!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }

                if (!SELRAZO.ReglasNegocio.clsClientes.ExisteCliente(txtIdCliente.Text.Trim()))
                {
                    MessageBox.Show("Debe ingresar el documento del cliente.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtIdCliente.Focus();
                    return false;
                }

                dtDetalle = (DataTable)this.grdDetalle.DataSource;

                // Same rule as GuardarTicket: an empty grid is accepted only for a waiting ticket.
                if (dtDetalle.Rows.Count == 0 && chkespera.Checked == false)
                {
                    MessageBox.Show("Debe ingresar almenos un artículo para facturar.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }

                if (this.txtNumero.Text == "")
                {
                    dtmFecha = DateTime.Now;
                    dtmFechaCreacion = DateTime.Now;
                    dtmFechaVencimiento = DateTime.Now;

                    // Same order as GuardarTicket: gIdVendedor first, then the dialog only when
                    // not self-service and PideMeseroEnFactura is "1".
                    if (!string.IsNullOrEmpty(gIdVendedor))
                    {
                        gIdMesero = gIdVendedor;
                    }
                    else if (drarolorLogin.EsAutoServicio != "1" && drarolorLogin.PideMeseroEnFactura == "1")
                    {
                        using (drarolorSeleccionarMesero frmMesero = new drarolorSeleccionarMesero())
                        {
                            frmMesero.StartPosition = FormStartPosition.CenterScreen;
                            frmMesero.ShowDialog();
                            gIdMesero = frmMesero.Documento;
                            txtIdMesero.Text = gIdMesero + " - " + frmMesero.Nombres;
                        }
                    }
                }

                if (gIdMesero.Trim() == "")
                {
                    MessageBox.Show("Debe seleccionar un vendedor de la lista.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }

                if (string.IsNullOrEmpty(TipoPedido)) TipoPedido = "CONSUMIR";

                //GENERA EL TICKET
                String numeroTicket = "";
                String sedeTicket = "";

                if (cmbSede.SelectedValue != null)
                    sedeTicket = cmbSede.SelectedValue.ToString();

                if (chkespera.Checked == true)
                {
                    // Same positional argument list as GuardarTicket; the order must match the
                    // callee, and sedeTicket is empty when no branch is selected.
                    numeroTicket = SELRAZO.ReglasNegocio.clsFacturacion.GuardarTicket(
                        this.txtNumero.Text, "", chkAnulado.Checked, this.IdBodega, "",
                        this.txtIdCliente.Text, this.txtNombreCliente.Text, this.gIdMesero,
                        this.Totales_PorcDescuento, decimal.Zero, this.txtObservaciones.Text, this.IdCaja,
                        dtDetalle, dtmFechaVencimiento, dtmFecha, dtmFechaCreacion, strCodigoMesa,
                        decimal.Parse("0"), IdUsuario, sedeTicket, this.Totales_PorcentajePropina,
                        chkTrasmitido.Checked, Totales_TotalUnidades, Totales_TotalAntesDescuento,
                        Totales_TotalDescuento, Totales_ValorIVA, Totales_TotalImpoconsumo, Totales_TotalFactura,
                        decimal.Zero, "", decimal.Zero, decimal.Zero, decimal.Zero, decimal.Zero, "", "",
                        false, false, gCantidadClientes, Totales_TotalPropina, TipoPedido, txtVale.Text,
                        numrappi, "", grescatada, Totales_IPC, Totales_ICUI, Totales_IBUA, gIdEstudiante);
                    // The number is written back before the copy, so a failure in the copy still
                    // leaves the local ticket numbered on the form.
                    this.txtNumero.Text = numeroTicket;

                    //GUARDA EN SQL SERVER
                    if (System.Configuration.ConfigurationManager.ConnectionStrings["conexionserver"] != null)
                    {
                        // Runs only when conexionserver exists in the configuration.
                        // ActualizarImprimirComanda runs before the four reads, then header,
                        // detail, characteristics and references for the ticket go to
                        // GuardarTicketSQLServer with the anulado flag. An exception here returns
                        // false even though the local ticket is already saved.
                        SELRAZO.ReglasNegocio.clsFacturacion.ActualizarImprimirComanda(numeroTicket);

                        DataTable dtencabezado = SELRAZO.ReglasNegocio.clsFacturacion.SeleccionarTicketSQLServer(numeroTicket);
                        DataTable dtdetalle = SELRAZO.ReglasNegocio.clsFacturacion.SeleccionarDetalleSQLServer(numeroTicket);
                        DataTable dtcaracteristicas = SELRAZO.ReglasNegocio.clsFacturacion.SeleccionarDetalleCaracteristicasSQLServer(numeroTicket);
                        DataTable dtreferencias = SELRAZO.ReglasNegocio.clsFacturacion.SeleccionarDetalleReferenciasImprimirSQLServer(numeroTicket);

                        SELRAZO.ReglasNegocio.clsFacturacion.GuardarTicketSQLServer(numeroTicket, chkAnulado.Checked, dtencabezado, dtdetalle, dtcaracteristicas, dtreferencias);

                        // The four copied tables are disposed once GuardarTicketSQLServer returns;
                        // an exception before this point skips these calls.
                        dtencabezado.Dispose();
                        dtdetalle.Dispose();
                        dtcaracteristicas.Dispose();
                        dtreferencias.Dispose();
                    }
                    //== FIN GUARDA EN SQL SERVER ==//
                }
                // Also returned when chkespera is unchecked and nothing was saved.
                return true;
            }
            catch (Exception ex)
            {
                // Same error handling as GuardarTicket: a modal error form owned by this form,
                // then false.
                frmErrores form = new frmErrores(ex);
                form.BringToFront();
                form.ShowDialog(this);
                form.Dispose();
                return false;
            }
            finally
            {
                // As in GuardarTicket, this disposes the grid's bound table on every return path.
                dtDetalle.Dispose();
            }
        }

    }
}
//== FIN INTEGRACION_RAPPI.cs ==//
