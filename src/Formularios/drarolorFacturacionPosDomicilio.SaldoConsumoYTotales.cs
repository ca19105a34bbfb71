/*
 * Sends a home-delivery order's detail, header and balance-type payments to an external
 * consumption-balance web API. It also saves the order as a ticket, reloads a saved ticket into
 * the form, and recomputes the order totals. ActualizarSaldoConsumo first obtains a bearer token
 * with client credentials. It then posts one JSON message per detail row, one for the header and
 * one per qualifying payment to a single endpoint, stopping at the first failure. Totalizar reads
 * the grid's DataTable and writes the Totales_ fields, which GuardarTicket passes to
 * clsFacturacion.GuardarTicket and the header message embeds, so those values reflect the grid
 * only as of the last Totalizar call. CargarFactura fills the form from a saved ticket and ends by
 * calling Totalizar.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;

using SELRAZO.ReglasNegocio;

using System.Net.Http;
using System.Net.Http.Headers;
using Newtonsoft.Json;


namespace SELRAZO.Formularios
{
    public partial class drarolorFacturacionPosDomicilio : System.Windows.Forms.Form
    {

        /// <summary>
        /// Returns true only when the login and every post are accepted. Any missing setting,
        /// rejected response or exception shows a message and returns false. Posts already sent
        /// before a failure are not withdrawn by this method, so the remote side may hold a partial
        /// order.
        /// </summary>
        public bool ActualizarSaldoConsumo(string pedido, string nit, string idmesero, DataTable dtdetalle, DataTable dtformaspago)
        {
            try
            {
                //PASO 1. LOGIN EN LA WEB API 
                Dictionary<string, string> values = new Dictionary<string, string>();

                // Settings are validated in this order: point of sale, url, client_id,
                // client_secret. The first blank one stops the method with its own message.
                string urlConsumos = clsConfiguracionAPIConsumos.url();
                string client_idConsumos = clsConfiguracionAPIConsumos.client_id();
                string client_secretConsumos = clsConfiguracionAPIConsumos.client_secret();
                string grant_typeConsumos = clsConfiguracionAPIConsumos.grant_type();
                string puntoDeVentaConsumos = clsConfiguracionAPIConsumos.puntoventa();

                if (string.IsNullOrEmpty(puntoDeVentaConsumos))
                {
                    System.Windows.Forms.MessageBox.Show("Falta configurar el nombre del punto de venta, comuniquese con el administrador del sistema! ", "Actualizar saldo consumo", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                    return false;
                }

                if (string.IsNullOrEmpty(urlConsumos))
                {
                    System.Windows.Forms.MessageBox.Show("Falta configurar la url, comuniquese con el administrador del sistema! ", "Actualizar saldo consumo", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                    return false;
                }

                if (string.IsNullOrEmpty(client_idConsumos))
                {
                    System.Windows.Forms.MessageBox.Show("Falta configurar el client_id, comuniquese con el administrador del sistema! ", "Actualizar saldo consumo", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                    return false;
                }

                if (string.IsNullOrEmpty(client_secretConsumos))
                {
                    System.Windows.Forms.MessageBox.Show("Falta configurar el client_secret, comuniquese con el administrador del sistema! ", "Actualizar saldo consumo", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                    return false;
                }

                // Grant type is the only setting that does not abort when blank; it falls back to
                // client_credentials.
                if (string.IsNullOrEmpty(grant_typeConsumos))
                {
                    grant_typeConsumos = "client_credentials";
                }

                values.Add("client_id", client_idConsumos);
                values.Add("client_secret", client_secretConsumos);
                values.Add("grant_type", grant_typeConsumos);

                string token = "";

                using (HttpClient httpClient = new HttpClient())
                {
                    httpClient.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                    // .Result blocks the calling thread until the login response arrives. The
                    // login path is appended to the configured base url, so the url setting should
                    // carry no trailing path of its own.
                    HttpResponseMessage response = httpClient.PostAsync(urlConsumos + "/loginToken/api", new FormUrlEncodedContent(values)).Result;

                    if (response.IsSuccessStatusCode)
                    {
                        string jsonResult = response.Content.ReadAsStringAsync().Result;
                        // A success status alone is not enough. A body whose token is empty counts
                        // as failure, and the server's message is shown when present, otherwise a
                        // generic error.
                        ResultadoConsumo_Token resultado = JsonConvert.DeserializeObject<ResultadoConsumo_Token>(jsonResult);

                        if (string.IsNullOrEmpty(resultado.token))
                        {
                            if (!string.IsNullOrEmpty(resultado.message))
                            {
                                System.Windows.Forms.MessageBox.Show(resultado.message, "Actualizar saldo consumo", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                                return false;
                            }

                            System.Windows.Forms.MessageBox.Show("Error desconocido, comuniquese con el administrador del sistema! ", "Actualizar saldo consumo", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                            return false;
                        }

                        token = resultado.token;
                    }
                    else
                    {
                        System.Windows.Forms.MessageBox.Show("Error de conexión a la api, comuniquese con el administrador del sistema! ", "Actualizar saldo consumo", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                        return false;
                    }
                }

                // Guard kept for the case where no branch above assigned a usable token.
                if (string.IsNullOrWhiteSpace(token))
                {
                    return false;
                }


                //PASO 2. ENVIO PRODUCTOS 
                string contenido = "";

                // One post per detail row, each reusing contenido. A failed row returns
                // immediately, so later rows are never sent. Zero rows skips straight to the
                // header message.
                for (int i = 0; i < dtdetalle.Rows.Count; i++)
                {
                    // JSON is built by concatenation. Only Descripcion passes through TextoJson;
                    // the other values are inserted as their ToString text. dato01 is "D" here,
                    // "E" for the header and "P" for payments. dato08 is Valor × Cantidad, e.g.
                    // Valor 2500 and Cantidad 3 give "7500". decimal.Parse and ToString both
                    // follow the current culture. dato22 carries the local time as dd/MM/yyyy
                    // HH:mm:ss.
                    contenido = "{ \"cualsp\":\"8\"," +
                                             "\"dato00\":\"1\", " +
                                             "\"dato01\":\"D\", " +
                                             "\"dato02\":\"" + IdBodega + "\", " +
                                             "\"dato03\":\"\", " +
                                             "\"dato04\":\"" + dtdetalle.Rows[i]["IdReferencia"].ToString() + "\", " +
                                             "\"dato05\":\"" + TextoJson(dtdetalle.Rows[i]["Descripcion"].ToString()) + "\", " +
                                             "\"dato06\":\"" + dtdetalle.Rows[i]["Cantidad"].ToString() + "\", " +
                                             "\"dato07\":\"" + dtdetalle.Rows[i]["Valor"].ToString() + "\"," +
                                             "\"dato08\":\"" + (decimal.Parse(dtdetalle.Rows[i]["Valor"].ToString()) * decimal.Parse(dtdetalle.Rows[i]["Cantidad"].ToString())).ToString() + "\"," +
                                             "\"dato09\":\"" + dtdetalle.Rows[i]["Descuento"].ToString() + "\"," +
                                             "\"dato10\":\"0\"," +
                                             "\"dato11\":\"" + dtdetalle.Rows[i]["IVA"].ToString() + "\"," +
                                             "\"dato12\":\"\"," +
                                             "\"dato13\":\"" + pedido + "\"," +
                                             "\"dato14\":\"\"," +
                                             "\"dato15\":\"" + dtdetalle.Rows[i]["impoconsumo"].ToString() + "\"," +
                                             "\"dato16\":\"0\"," +
                                             "\"dato17\":\"\"," +
                                             "\"dato18\":\"\"," +
                                             "\"dato19\":\"\"," +
                                             "\"dato20\":\"\"," +
                                             "\"dato21\":\"1\"," +
                                             "\"dato22\":\"" + System.DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss") + "\"" +
                                            "}";

                    // Each message gets a fresh HttpClient carrying the same bearer token from the
                    // login step.
                    using (HttpClient httpClient = new HttpClient())
                    {
                        httpClient.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                        httpClient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", token);
                        // Detail, header and payment messages all go to the same cons_bas path and
                        // are told apart only by their dato01 letter.
                        HttpResponseMessage response = httpClient.PostAsync(urlConsumos + "/check_consumo/Check_Saldos/cons_bas", new StringContent(contenido, Encoding.UTF8, "application/json")).Result;

                        if (response.IsSuccessStatusCode)
                        {
                            string jsonResult = response.Content.ReadAsStringAsync().Result;
                            // The body must deserialize as a DataSet with at least one table. If
                            // the first table has rows and a Mensaje column, the first row's
                            // Mensaje is shown as a rejection. A table without that column, or
                            // with no rows, is accepted.
                            DataSet resultad = JsonConvert.DeserializeObject<DataSet>(jsonResult);

                            if (!(resultad.Tables.Count > 0))
                            {
                                System.Windows.Forms.MessageBox.Show("No se pudo cargar un dataset, , comuniquese con el administrador del sistema!", "Actualizar saldo consumo", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                                return false;
                            }

                            DataTable dtResultado = resultad.Tables[0];

                            if (dtResultado.Rows.Count > 0)
                            {
                                if (dtResultado.Columns.Contains("Mensaje")) {
                                    System.Windows.Forms.MessageBox.Show(dtResultado.Rows[0]["Mensaje"].ToString(), "Actualizar saldo consumo", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                                    return false;
                                }

                                if (!(dtResultado.Rows.Count > 0))
                                {
                                    System.Windows.Forms.MessageBox.Show("NO SE PUDO CONFIRMAR EL SALDO, Por favor verifique", "Actualizar saldo consumo", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                                    return false;
                                }
                            }
                        }
                        else
                        {
                            // On a non-success status the raw response body is shown, with the
                            // form title as caption.
                            string mensajeResultado = response.Content.ReadAsStringAsync().Result;
                            System.Windows.Forms.MessageBox.Show(mensajeResultado, this.Text, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                            return false;
                        }
                    }
                }



                //ENCABEZADO PEDIDO
                contenido = "{ \"cualsp\":\"8\"," +
                                    "\"dato00\":\"1\", " +
                                    "\"dato01\":\"E\", " +
                                    "\"dato02\":\"" + IdCaja + "\", " +
                                    "\"dato03\":\"" + clsCajas.ConsultarIdCajaApertura(IdUsuario, IdCaja) + "\", " +
                                    "\"dato04\":\"" + drarolorLogin.IdUsuario + "\", " +
                                    "\"dato05\":\"" + idmesero + "\", " +
                                    "\"dato06\":\"\", " +
                                    "\"dato07\":\"0\"," +
                                    "\"dato08\":\"0\"," +
                                    "\"dato09\":\"" + nit + "\"," +
                                    "\"dato10\":\"0\"," +
                                    "\"dato11\":\"0\"," +
                                    "\"dato12\":\"" + TextoJson(txtObservaciones.Text) + "\"," +
                                    "\"dato13\":\"0\"," +
                                    "\"dato14\":\"" + Totales_TotalUnidades.ToString() + "\"," +
                                    "\"dato15\":\"" + Totales_TotalAntesDescuento.ToString() + "\"," +
                                    "\"dato16\":\"0\"," +
                                    "\"dato17\":\"" + Totales_TotalDescuento.ToString() + "\"," +
                                    "\"dato18\":\"" + Totales_PorcentajePropina.ToString() + "\"," +
                                    "\"dato19\":\"" + Totales_TotalPropina.ToString() + "\"," +
                                    "\"dato20\":\"0\"," +
                                    "\"dato21\":\"" + Totales_ValorIVA.ToString() + "\"," +
                                    "\"dato22\":\"" + Totales_TotalImpoconsumo.ToString() + "\"," +
                                    "\"dato23\":\"" + Totales_TotalFactura.ToString() + "\"," +
                                      "\"dato24\":\"0\"," +
                                      "\"dato25\":\"0\"," +
                                      "\"dato26\":\"0\"," +
                                      "\"dato27\":\"0\"," +
                                      "\"dato28\":\"0\"," +
                                      "\"dato29\":\"0\"," +
                                      "\"dato30\":\"\"," +
                                      "\"dato31\":\"\"," +
                                      "\"dato32\":\"1\"," +
                                      "\"dato33\":\"" + pedido + "\"," +
                                      "\"dato34\":\"1\"," +
                                      "\"dato35\":\"" + pedido + "\"," +
                                      "\"dato36\":\"" + System.DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss") + "\"," +
                                      "\"dato37\":\"" + System.DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss") + "\"" +
                                "}";


                    
                // Header message, sent once after every detail row succeeded. It carries the cash
                // register, its opening id from clsCajas.ConsultarIdCajaApertura, the logged-in
                // user, the seller, the nit, escaped observations and the Totales_ fields. It also
                // repeats pedido in dato33 and dato35. The acceptance checks match the detail
                // loop.
                using (HttpClient httpClient = new HttpClient())
                {
                    httpClient.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                    httpClient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", token);
                    HttpResponseMessage response = httpClient.PostAsync(urlConsumos + "/check_consumo/Check_Saldos/cons_bas", new StringContent(contenido, Encoding.UTF8, "application/json")).Result;

                    if (response.IsSuccessStatusCode)
                    {
                        string jsonResult = response.Content.ReadAsStringAsync().Result;
                        DataSet resultad = JsonConvert.DeserializeObject<DataSet>(jsonResult);

                        if (!(resultad.Tables.Count > 0))
                        {
                            System.Windows.Forms.MessageBox.Show("No se pudo cargar un dataset, , comuniquese con el administrador del sistema!", "Actualizar saldo consumo", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                            return false;
                        }

                        DataTable dtResultado = resultad.Tables[0];

                        if (dtResultado.Rows.Count > 0)
                        {
                            if (dtResultado.Columns.Contains("Mensaje"))
                            {
                                System.Windows.Forms.MessageBox.Show(dtResultado.Rows[0]["Mensaje"].ToString(), "Actualizar saldo consumo", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                                return false;
                            }

                            if (!(dtResultado.Rows.Count > 0))
                            {
                                System.Windows.Forms.MessageBox.Show("NO SE PUDO CONFIRMAR EL SALDO, Por favor verifique", "Actualizar saldo consumo", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                                return false;
                            }
                        }
                    }
                    else
                    {
                        string mensajeResultado = response.Content.ReadAsStringAsync().Result;
                        System.Windows.Forms.MessageBox.Show(mensajeResultado, this.Text, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                        return false;
                    }
                }

                

                //FORMAS DE PAGO
                for (int i = 0; i < dtformaspago.Rows.Count; i++)
                {
                    //VERIFICAR SI ES SALDO CONSUMO
                    if (clsMediosPago.validasaldoconsumo(dtformaspago.Rows[i]["Codigo"].ToString()))
                    {
                        // Only payment rows whose Codigo passes clsMediosPago.validasaldoconsumo
                        // are posted; other payment methods are skipped without a message. Each
                        // message links the payment to pedido and escapes only its description.
                        contenido = "{ \"cualsp\":\"8\"," +
                                    "\"dato00\":\"1\", " +
                                    "\"dato01\":\"P\", " +
                                    "\"dato02\":\"" + pedido + "\", " +
                                    "\"dato03\":\"" + dtformaspago.Rows[i]["Codigo"].ToString() + "\", " +
                                    "\"dato04\":\"" + dtformaspago.Rows[i]["Valor"].ToString() + "\", " +
                                    "\"dato05\":\"" + TextoJson(dtformaspago.Rows[i]["Descripcion"].ToString()) + "\"" +
                                "}";

                        
                        using (HttpClient httpClient = new HttpClient())
                        {
                            httpClient.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                            httpClient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", token);
                            HttpResponseMessage response = httpClient.PostAsync(urlConsumos + "/check_consumo/Check_Saldos/cons_bas", new StringContent(contenido, Encoding.UTF8, "application/json")).Result;

                            if (response.IsSuccessStatusCode)
                            {
                                string jsonResult = response.Content.ReadAsStringAsync().Result;
                                DataSet resultad = JsonConvert.DeserializeObject<DataSet>(jsonResult);

                                if (!(resultad.Tables.Count > 0))
                                {
                                    System.Windows.Forms.MessageBox.Show("No se pudo cargar un dataset, , comuniquese con el administrador del sistema!", "Actualizar saldo consumo", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                                    return false;
                                }

                                DataTable dtResultado = resultad.Tables[0];

                                if (dtResultado.Rows.Count > 0)
                                {
                                    if (dtResultado.Columns.Contains("Mensaje"))
                                    {
                                        System.Windows.Forms.MessageBox.Show(dtResultado.Rows[0]["Mensaje"].ToString(), "Actualizar saldo consumo", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                                        return false;
                                    }

                                    if (!(dtResultado.Rows.Count > 0))
                                    {
                                        System.Windows.Forms.MessageBox.Show("NO SE PUDO CONFIRMAR EL SALDO, Por favor verifique", "Actualizar saldo consumo", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                                        return false;
                                    }
                                }
                            }
                            else
                            {
                                string mensajeResultado = response.Content.ReadAsStringAsync().Result;
                                System.Windows.Forms.MessageBox.Show(mensajeResultado, this.Text, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                                return false;
                            }
                        }
                    }
                }

                // Reached only after login, all detail rows, the header and every qualifying
                // payment were accepted.
                return true;
            }

            catch (System.Exception excepcion)
            {
                // Exceptions are shown modally in frmErrores and turned into false. These include
                // network failures, a non-numeric Valor or Cantidad, or a missing DataTable
                // column.
                frmErrores fr = new frmErrores(excepcion);
                fr.BringToFront();
                fr.ShowDialog();
                fr.Dispose();
                return false;
            }
        }

        /// <summary>
        /// Validates the form, then saves through clsFacturacion.GuardarTicket only when chkespera
        /// is checked. With chkespera unchecked it still returns true after passing validation,
        /// without saving. numerorappi is passed through unchanged to the save call.
        /// </summary>
        public bool GuardarTicket(string numerorappi)
        {
            DataTable dt_1 = new DataTable();

            try
            {

                // A consecutive must be chosen before any other check runs.
                if (IdConsecutivo == "")
                {
                    System.Windows.Forms.MessageBox.Show("Debe seleccionar un consecutivo para poder continuar la facturación!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }


                // The trimmed client id must match an existing client; focus moves to the field so
                // the user can correct it.
                if (!clsClientes.ExisteCliente(txtIdCliente.Text.Trim()))
                {
                    System.Windows.Forms.MessageBox.Show("Debe ingresar el documento del cliente.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtIdCliente.Focus();
                    return false;
                }


                // The grid is expected to be bound to a DataTable. Any other source type throws
                // and is reported by the catch below.
                dt_1 = (DataTable)grdDetalle.DataSource;

                // An empty detail is allowed only for a ticket saved on hold (chkespera checked).
                if (dt_1.Rows.Count == 0)
                {
                    if (!chkespera.Checked)
                    {
                        System.Windows.Forms.MessageBox.Show("Debe ingresar almenos un artículo para facturar.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return false;
                    }
                }

                // An empty number means a new ticket. Its three dates are reset to now, and the
                // seller is resolved. A loaded ticket keeps its stored dates and seller.
                if (txtNumero.Text == "")
                {
                    dtmFecha = System.DateTime.Now;
                    dtmFechaCreacion = System.DateTime.Now;
                    dtmFechaVencimiento = System.DateTime.Now;

                    // Seller resolution: a preset gIdVendedor wins. Otherwise the mesero dialog
                    // opens only when the login is not self-service and PideMeseroEnFactura is
                    // "1". In every other case gIdMesero keeps its prior value.
                    if (string.IsNullOrEmpty(gIdVendedor))
                    {
                        if (drarolorLogin.EsAutoServicio != "1")
                        {
                            if (drarolorLogin.PideMeseroEnFactura == "1")
                            {
                                //PEDIR MESERO
                                drarolorSeleccionarMesero frmMesero = new drarolorSeleccionarMesero();
                                frmMesero.StartPosition = FormStartPosition.CenterScreen;
                                // The dialog is modal, so Documento and Nombres are read after the
                                // user closes it; the form is disposed only after both are copied.
                                frmMesero.ShowDialog();

                                gIdMesero = frmMesero.Documento;
                                txtIdMesero.Text = this.gIdMesero + " - " + frmMesero.Nombres;
                                frmMesero.Dispose();
                            }
                        }
                    }
                    else
                        gIdMesero = gIdVendedor;
                }

                // A seller is required for new and loaded tickets alike, whichever branch above
                // set it.
                if (gIdMesero.Trim() == "")
                {
                    System.Windows.Forms.MessageBox.Show("Debe seleccionar un vendedor de la lista.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }

                // Tickets without an order type are saved as DOMICILIO.
                if (string.IsNullOrEmpty(TipoPedido))
                    TipoPedido = "DOMICILIO";

                string strIdSede;
                strIdSede = "";
                // With no sede selected, an empty id is passed to the save call.
                if (cmbSede.SelectedValue != null)
                    strIdSede = cmbSede.SelectedValue.ToString();


                string strIdUbicacion, idtomapedido;
                strIdUbicacion = "";
                idtomapedido = "";

                // idtomapedido comes from the payment combo's edit value and stays empty when
                // nothing is chosen.
                if (cmbFormasPago.EditValue != null)
                    idtomapedido = cmbFormasPago.EditValue.ToString();


                if (chkespera.Checked)
                {
                    // The save call receives the form state plus the Totales_ fields, several
                    // literal zeros and empty strings. It returns the ticket number. Writing that
                    // number into txtNumero makes later calls skip the new-ticket branch above.
                    strIdUbicacion = clsFacturacion.GuardarTicket(txtNumero.Text, "", this.chkAnulado.Checked, this.IdBodega, "", this.txtIdCliente.Text, this.txtNombreCliente.Text, this.gIdMesero,
                                                    this.Totales_PorcDescuento, decimal.Zero, this.txtObservaciones.Text, this.IdCaja,
                                                    dt_1, this.dtmFechaVencimiento, this.dtmFecha, this.dtmFechaCreacion, this.strCodigoMesa,
                                                    decimal.Parse("0"), this.IdUsuario, strIdSede,
                                                    this.Totales_PorcentajePropina, this.chkTrasmitido.Checked,
                                                    Totales_TotalUnidades, Totales_TotalAntesDescuento, Totales_TotalDescuento, Totales_ValorIVA, Totales_TotalImpoconsumo, Totales_TotalFactura, decimal.Zero,
                                                    "", decimal.Zero, decimal.Zero, decimal.Zero, decimal.Zero, "", "", false, false, gCantidadClientes, Totales_TotalPropina,
                                                    TipoPedido, txtVale.Text, numerorappi, idtomapedido, grescatada, Totales_IPC, Totales_ICUI, Totales_IBUA, gIdEstudiante);

                    txtNumero.Text = strIdUbicacion;
                }

                return true;
            }
            catch (System.Exception excepcion)
            {
                frmErrores fr = new frmErrores(excepcion);
                fr.BringToFront();
                fr.ShowDialog(this);
                fr.Dispose();
                return false;
            }
            finally
            {
                dt_1.Dispose();
            }
        }

        /// <summary>
        /// Fills the form from a saved ticket. If SeleccionarTicket returns no row it returns
        /// silently and leaves the form unchanged. Errors are shown in frmErrores and do not
        /// propagate.
        /// </summary>
        public void CargarFactura(string Numero)
        {
        DataTable dt = new DataTable();
                try
                {

                    dt = clsFacturacion.SeleccionarTicket(Numero);

                    if (dt.Rows.Count == 0)
                        return;

                    // The grid is bound before Totalizar runs, because Totalizar reads its
                    // DataSource.
                    grdDetalle.DataSource = clsFacturacion.SeleccionarDetallePOS(Numero);
                    txtNumero.Text = dt.Rows[0]["Numero"].ToString();
                    txtIdCliente.Text = dt.Rows[0]["Nit"].ToString();
                    this.IdBodega = dt.Rows[0]["IdBodega"].ToString();
                    this.txtVale.Text = dt.Rows[0]["vale"].ToString();
                    this.txtObservaciones.Text = dt.Rows[0]["Observaciones"].ToString();
                    // Blank percentages load as 0. Non-blank text must parse as a decimal in the
                    // current culture, or the whole load stops in the catch.
                    Totales_PorcentajePropina = decimal.Parse(dt.Rows[0]["propina"].ToString() == "" ? "0" : dt.Rows[0]["propina"].ToString());
                    Totales_PorcDescuento = decimal.Parse(dt.Rows[0]["Descuento"].ToString() == "" ? "0" : dt.Rows[0]["Descuento"].ToString());

                    // The display text joins the seller id and name as "id - name", the same
                    // format GuardarTicket uses after the mesero dialog.
                    gIdMesero = dt.Rows[0]["Vendedor"].ToString();
                    txtIdMesero.Text = this.gIdMesero + " - " + clsVendedores.SeleccionarNombres(this.gIdMesero);
                    gIdEstudiante = dt.Rows[0]["idestudiante"].ToString();
                    
                    // Anulado has no blank default, so it must hold text bool.Parse accepts
                    // ("True" or "False", case-insensitive). Transmitido and rescatada treat blank
                    // as False.
                    chkAnulado.Checked = bool.Parse(dt.Rows[0]["Anulado"].ToString());
                    // A loaded ticket is marked as on hold, so GuardarTicket will save it again
                    // under its existing number.
                    chkespera.Checked = true;
                    chkTrasmitido.Checked = bool.Parse(dt.Rows[0]["Transmitido"].ToString() == "" ? "False" : dt.Rows[0]["Transmitido"].ToString());
                    // A blank client count loads as 1.
                    gCantidadClientes = int.Parse(dt.Rows[0]["cantidadclientes"].ToString() == "" ? "1" : dt.Rows[0]["cantidadclientes"].ToString());

                    TipoPedido = dt.Rows[0]["tipopedido"].ToString();

                    configurarcolorbotondomicilio();
            
                    CargarCliente(txtIdCliente.Text);
                    cmbSede.SelectedValue = dt.Rows[0]["idsede"].ToString();

                    grescatada = bool.Parse(dt.Rows[0]["rescatada"].ToString() == "" ? "False" : dt.Rows[0]["rescatada"].ToString());

                    // Dates are parsed with the current culture; a blank or unparseable value
                    // throws into the catch.
                    dtmFecha = DateTime.Parse(dt.Rows[0]["Fecha"].ToString());
                    dtmFechaCreacion = DateTime.Parse(dt.Rows[0]["FechaCreacion"].ToString());
                    dtmFechaVencimiento = DateTime.Parse(dt.Rows[0]["FechaVencimiento"].ToString());

                    this.LimpiarControlesLecturaItems();

                    // Runs after the grid and Totales_PorcentajePropina are loaded, since the tip
                    // is computed from that percentage.
                    Totalizar();


                    // The table code is stored uppercased and is used to look up the table name
                    // shown in the label and window title.
                    this.strCodigoMesa = dt.Rows[0]["placa"].ToString().ToUpper();
                    lblMesa.Text = clsVehiculos.SeleccionarNombreMesa(this.strCodigoMesa);
                    this.Text = "FACTURACIÓN - CAJA: " + this.IdCaja + "  | " + lblMesa.Text;
                    
                }
                catch (System.Exception excepcion)
                {
                    frmErrores fr = new frmErrores(excepcion);
                    fr.BringToFront();
                    fr.ShowDialog(this);
                    fr.Dispose();
                }
                finally
                {
                    dt.Dispose();
                }
        }

        #region "Metodos Privados"


            /// <summary>
            /// Recomputes every Totales_ field from the grid rows and returns the invoice total, or
            /// zero after showing an error. Blank cells are written back with defaults, so the
            /// bound table is modified even when only totals are wanted. The row loop runs before
            /// any Totales_ field is assigned, so an exception inside it leaves those fields
            /// unchanged.
            /// </summary>
            private decimal Totalizar()
            {
                DataRow dr;
                DataTable dt_1 = new DataTable();
                try
                {
                    decimal Total_TotalUnidades;
                    decimal Total_SubTotal;

                    decimal TotalUnitarioXCantidad;
                    decimal TotalConIVA;
                    decimal SubtotalIVA;
                    decimal SubtotalImpoconsumo;
                    decimal TotalFactura;
                    decimal TotalUnidades;
                    decimal TotalAntesDescuento;
                    decimal TotalDescuento;

                    decimal Total_ValorIVA;
                    decimal Total_ValorImpoconsumo;
                    decimal Total_ipc;
                    decimal Total_CUI;

                    decimal Total_ibua;

                    SubtotalIVA = 0;
                    SubtotalImpoconsumo = 0;
                    TotalFactura = 0;
                    TotalUnidades = 0;
                    TotalAntesDescuento = 0;
                    TotalDescuento = 0;

                    Total_TotalUnidades = 0;
                    Total_SubTotal = 0;
                    Total_ValorIVA = 0;
                    Total_ValorImpoconsumo = 0;
                    Total_ipc = 0;
                    Total_CUI = 0;
                    Total_ibua = 0;

                    dt_1 = (DataTable)grdDetalle.DataSource;

                    for (int i = 0; i < dt_1.Rows.Count; i++)
                    {
                        dr = dt_1.Rows[i];
                        if (dr == null)
                        {
                            break;
                        }

                        // Each blank cell gets a default so the decimal.Parse calls below do not
                        // fail on empty text.
                        if (dr["oculto"].ToString() == "")
                            dr["oculto"] = false;

                        if (dr["Valor"].ToString() == "")
                            dr["Valor"] = "0";

                        if (dr["costo"].ToString() == "")
                            dr["costo"] = "0";

                        if (dr["IVA"].ToString() == "")
                            dr["IVA"] = "0";

                        if (dr["impoconsumo"].ToString() == "")
                            dr["impoconsumo"] = "0";

                        // A row with a positive impoconsumo has its IVA set to 0, so the two
                        // percentages never both apply to one row.
                        if (decimal.Parse(dr["impoconsumo"].ToString()) > 0)
                            dr["IVA"] = decimal.Parse("0");

                        if (dr["imprimir"].ToString() == "")
                            dr["imprimir"] = false;

                        if (dr["comandaenviada"].ToString() == "")
                            dr["comandaenviada"] = false;

                        if (dr["estado"].ToString() == "")
                            dr["estado"] = "E";

                        if (dr["ipc"].ToString() == "")
                            dr["ipc"] = "0";

                        if (dr["ibua"].ToString() == "")
                            dr["ibua"] = "0";

                        if (dr["icui"].ToString() == "")
                            dr["icui"] = "0";


                        // Extracts the pre-tax base from a tax-inclusive Valor. Per-unit ipc and
                        // ibua are subtracted first, then the remainder is divided by 1 plus the
                        // IVA, impoconsumo and icui percentages, then multiplied by Cantidad.
                        // Example: Valor 11900, IVA 19, others 0, Cantidad 2 gives 11900 / 1.19 ×
                        // 2 = 20000.
                        TotalConIVA = (decimal.Parse(dr["Valor"].ToString()) - decimal.Parse(dr["ipc"].ToString()) - decimal.Parse(dr["ibua"].ToString())) / ((decimal.Parse(dr["IVA"].ToString()) / 100) + (decimal.Parse(dr["impoconsumo"].ToString()) / 100) + (decimal.Parse(dr["icui"].ToString()) / 100) + 1) * decimal.Parse(dr["Cantidad"].ToString());

                        // Applies the row's Descuento percentage to the base: 20000 with 10% gives
                        // −2000 + 20000 = 18000. Despite its name, the value is the discounted
                        // base.
                        TotalUnitarioXCantidad = (((decimal.MinusOne) * TotalConIVA) * decimal.Parse(dr["Descuento"].ToString()) / 100) + TotalConIVA;

                        TotalAntesDescuento += TotalUnitarioXCantidad;
                        // Discount is base minus discounted base: 20000 − 18000 = 2000.
                        TotalDescuento += TotalConIVA - TotalUnitarioXCantidad;

                        // Taxes are recomputed on the discounted base, so the discount also lowers
                        // them: 18000 × 0.19 = 3420.
                        SubtotalIVA = TotalUnitarioXCantidad * (decimal.Parse(dr["IVA"].ToString()) / 100);
                        Total_ValorIVA += SubtotalIVA;


                        SubtotalImpoconsumo = TotalUnitarioXCantidad * (decimal.Parse(dr["impoconsumo"].ToString()) / 100);
                        
                        Total_ValorImpoconsumo += SubtotalImpoconsumo;

                        // icui is a percentage of the discounted base. ibua and ipc are per-unit
                        // amounts multiplied by Cantidad, not percentages.
                        Total_CUI += TotalUnitarioXCantidad * (decimal.Parse(dr["icui"].ToString()) / 100);

                        Total_ibua += decimal.Parse(dr["Cantidad"].ToString()) * decimal.Parse(dr["ibua"].ToString());

                        Total_TotalUnidades += decimal.Parse(dr["Valor"].ToString()) * decimal.Parse(dr["Cantidad"].ToString());
                        
                            if (dr["SubTotal"].ToString() == "")
                                dr["SubTotal"] = "0";

                            // SubTotal stores the gross tax-inclusive Valor × Cantidad; in the
                            // example that is 23800. Any earlier value, including the blank
                            // default, is overwritten.
                            dr["SubTotal"] = decimal.Parse(dr["Valor"].ToString()) * decimal.Parse(dr["Cantidad"].ToString());
                        
                        // Total_SubTotal accumulates the undiscounted base (20000 in the example).
                        Total_SubTotal += TotalConIVA;

                        Total_ipc += decimal.Parse(dr["Cantidad"].ToString()) * decimal.Parse(dr["ipc"].ToString());

                        TotalUnidades += decimal.Parse(dr["Cantidad"].ToString());

                    }

                    // Totals are rounded to whole units with AwayFromZero, so 0.5 becomes 1 and
                    // −0.5 becomes −1.
                    Total_SubTotal = System.Math.Round(Total_SubTotal, MidpointRounding.AwayFromZero);

                    TotalAntesDescuento = System.Math.Round(TotalAntesDescuento, MidpointRounding.AwayFromZero);
                    TotalDescuento = System.Math.Round(TotalDescuento, MidpointRounding.AwayFromZero);
                    Total_ValorIVA = System.Math.Round(Total_ValorIVA, MidpointRounding.AwayFromZero);
                    Total_ValorImpoconsumo = System.Math.Round(Total_ValorImpoconsumo, MidpointRounding.AwayFromZero);
                    Total_ibua = System.Math.Round(Total_ibua, MidpointRounding.AwayFromZero);
                    Total_CUI = System.Math.Round(Total_CUI, MidpointRounding.AwayFromZero);


                    this.Totales_TotalUnidades = TotalUnidades;
                    // Totales_TotalAntesDescuento receives the undiscounted base (Total_SubTotal),
                    // while the local TotalAntesDescuento, the discounted base, feeds TotalFactura
                    // below.
                    this.Totales_TotalAntesDescuento = Total_SubTotal;
                    this.Totales_TotalDescuento = TotalDescuento;
                    this.Totales_ValorIVA = Total_ValorIVA;
                    this.Totales_TotalImpoconsumo = Total_ValorImpoconsumo;
                    // ipc is rounded only here, as it is assigned.
                    this.Totales_IPC = System.Math.Round(Total_ipc, MidpointRounding.AwayFromZero);
                    this.Totales_ICUI = Total_CUI;
                    Totales_IBUA = Total_ibua;

                    decimal TotalPropina;

                    // The tip is the tip percentage of base minus discount: (20000 − 2000) × 10 /
                    // 100 = 1800. Math.Round with two decimals uses the default to-even midpoint
                    // rule, unlike the totals above.
                    TotalPropina = (Total_SubTotal - TotalDescuento) * (Totales_PorcentajePropina / 100);
                    TotalPropina = Math.Round(TotalPropina, 2);

                    this.Totales_TotalPropina = TotalPropina;


                    // Example total: 18000 + 3420 + 0 + 1800 + 0 + 0 + 0 = 23220.
                    TotalFactura = TotalAntesDescuento + Totales_ValorIVA + Totales_TotalImpoconsumo + TotalPropina + Totales_IPC + Totales_ICUI + Totales_IBUA;


                    this.Totales_TotalFactura = TotalFactura;
                    // "c0" shows the total as currency without decimals, in the current culture.
                    this.txtTotalFacturaDoc.Text = this.Totales_TotalFactura.ToString("c0");

                    // Runs after Totales_TotalFactura is set, because the threshold check reads
                    // it.
                    this.Validar_UVT();
                    
                    return this.Totales_TotalFactura;
                }
                catch (System.Exception excepcion)
                {
                    frmErrores fr = new frmErrores(excepcion);
                    fr.BringToFront();
                    fr.ShowDialog(this);
                    fr.Dispose();
                    return decimal.Zero;
                }
                finally
                {
                    dr = null;
                    dt_1.Dispose();
                }
            }

            /// <summary>
            /// Shows the electronic-invoice reminder once when the total reaches uvt_ventaspos.
            /// mensajemostrado_uvt suppresses repeats while the total stays at or above the
            /// threshold. Falling below resets the flag, so crossing again shows the reminder
            /// again. A threshold of zero or less disables the check and leaves the flag untouched.
            /// </summary>
            private void Validar_UVT()
            {
            if (uvt_ventaspos > 0)
            {
                if (this.Totales_TotalFactura >= uvt_ventaspos)
                {
                    if (!mensajemostrado_uvt)
                    {
                        drarolorMensaje mensaje = new drarolorMensaje("Señor usuario por favor recuerde hacer su factura electrónica");
                        mensaje.StartPosition = FormStartPosition.CenterParent;
                        mensaje.BringToFront();
                        mensaje.ShowDialog();
                        mensaje.Dispose();
                    }

                    mensajemostrado_uvt = true;
                }
                else
                {
                    mensajemostrado_uvt = false;
                }
            }
            
        }

            /// <summary>
            /// Escapes a value for insertion between quotes in a hand-built JSON string.
            /// JsonConvert.ToString returns the value as a quoted JSON literal, and the outer
            /// quotes are stripped. Example: a"b becomes "a\"b", which is returned as a\"b. Null is
            /// treated as an empty string.
            /// </summary>
            internal static string TextoJson(string valor)
            {
                string texto = JsonConvert.ToString(valor ?? "");
                return texto.Substring(1, texto.Length - 2);
            }
        #endregion

    }
}
