/*
 * Clicking Consultar clears nit, saldo and the label, then calls ConsultarSaldo, which makes two
 * blocking HTTP posts: a form-encoded login that returns a token, then a JSON balance request
 * carrying that token as a bearer header. Only a fully successful reply writes saldo, nit and the
 * label, so after the dialog closes the caller can treat an empty nit as "no balance confirmed".
 * Aceptar closes and keeps the values, while Cancelar (or Escape, since it is the CancelButton)
 * clears them first. Exceptions from the network or from parsing reach the frmErrores dialog
 * through btnConsultar_Click.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Net.Http;
using System.Windows.Forms;
using Newtonsoft.Json;
using SELRAZO.ReglasNegocio;

namespace SELRAZO.Formularios
{
    /// <summary>
    /// Reads a consumption card (its number or the holder's document) and shows the balance the
    /// consumption API holds for it. nit and saldo keep the card and balance last shown.
    /// </summary>
    public partial class drarolorValidarSaldoConsumo : Form
    {
        public string nit = "";
        public decimal saldo = 0;

        public drarolorValidarSaldoConsumo()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Logs in to the consumption API and asks for the card's balance (procedure 1). Returns
        /// false, after telling why, when the API is not configured or refuses.
        /// </summary>
        private bool ConsultarSaldo(string ptarjeta)
        {
            string url = clsConfiguracionAPIConsumos.url();
            string client_id = clsConfiguracionAPIConsumos.client_id();
            string client_secret = clsConfiguracionAPIConsumos.client_secret();
            string grant_type = clsConfiguracionAPIConsumos.grant_type();
            // grant_type is not required, because an empty value falls back to client_credentials
            // below.
            if (string.IsNullOrEmpty(url) || string.IsNullOrEmpty(client_id) || string.IsNullOrEmpty(client_secret))
            {
                MessageBox.Show("Falta configurar el api de consumos, comuniquese con el administrador del sistema! ", Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            if (string.IsNullOrEmpty(grant_type)) grant_type = "client_credentials";

            using (HttpClient client = new HttpClient())
            {
                client.DefaultRequestHeaders.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue("application/json"));
                // Reading .Result blocks the UI thread until the server answers; the client and
                // its headers live only for this one balance check.
                HttpResponseMessage response = client.PostAsync(url + "/loginToken/api", new FormUrlEncodedContent(new Dictionary<string, string>
                {
                    { "client_id", client_id }, { "client_secret", client_secret }, { "grant_type", grant_type }
                })).Result;
                if (!response.IsSuccessStatusCode)
                {
                    MessageBox.Show("Error de conexión a la api, comuniquese con el administrador del sistema! ", Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                ResultadoConsumo_Token resultado = JsonConvert.DeserializeObject<ResultadoConsumo_Token>(response.Content.ReadAsStringAsync().Result);
                // An empty token is how the login reports failure; the API's own message is shown
                // when it sends one.
                if (string.IsNullOrEmpty(resultado.token))
                {
                    MessageBox.Show(string.IsNullOrEmpty(resultado.message) ? "Error desconocido, comuniquese con el administrador del sistema! " : resultado.message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }

                // cualsp "1" picks the balance procedure; dato01 is the typed card and dato02 the
                // configured point of sale.
                string dato = JsonConvert.SerializeObject(new { cualsp = "1", dato01 = ptarjeta, dato02 = clsConfiguracionAPIConsumos.puntoventa() });
                // The bearer header is set only after login succeeds, so only the balance request
                // carries it.
                client.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", resultado.token);
                response = client.PostAsync(url + "/check_consumo/Check_Saldos/cons_bas", new StringContent(dato, System.Text.Encoding.UTF8, "application/json")).Result;
                if (!response.IsSuccessStatusCode)
                {
                    MessageBox.Show("Error de conexión a la api, comuniquese con el administrador del sistema! ", Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                // The reply is read as a DataSet, so it must be a JSON object of named table
                // arrays; only the first row of the first table is used.
                DataSet ds = JsonConvert.DeserializeObject<DataSet>(response.Content.ReadAsStringAsync().Result);
                if (ds.Tables.Count == 0 || ds.Tables[0].Rows.Count == 0)
                {
                    MessageBox.Show("NO SE PUDO CONFIRMAR EL SALDO, Por favor verifique", Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                // A Mensaje column means the API refused the card; its text is shown and nit and
                // saldo stay as the caller cleared them.
                if (ds.Tables[0].Columns.Contains("Mensaje"))
                {
                    MessageBox.Show(ds.Tables[0].Rows[0]["Mensaje"].ToString(), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                // A Saldo that the current culture cannot parse throws here, before nit is set, so
                // a non-empty nit always comes with a parsed balance. "c0" rounds to whole
                // currency units, e.g. 12500.6 shows as 12,501 with the culture's symbol.
                saldo = decimal.Parse(ds.Tables[0].Rows[0]["Saldo"].ToString());
                nit = ptarjeta;
                lblSaldo.Text = "Saldo: " + saldo.ToString("c0");
                return true;
            }
        }

        private void btnConsultar_Click(object sender, EventArgs e)
        {
            try
            {
                // Clearing before the query keeps a failed lookup from leaving the previous card's
                // nit and saldo in place.
                nit = "";
                saldo = 0;
                lblSaldo.Text = "Saldo:";
                // A blank entry ends the lookup with no message, leaving the cleared state.
                if (txtTarjeta.Text.Trim() == "") return;
                ConsultarSaldo(txtTarjeta.Text.Trim());
            }
            catch (Exception ex)
            {
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
        }

        /// <summary>
        /// Closes with whatever the last lookup left, which is an empty nit and zero saldo if none
        /// succeeded.
        /// </summary>
        private void btnAceptar_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void btnCancelar_Click(object sender, EventArgs e)
        {
            // Clearing makes a cancelled dialog look to the caller like one with no confirmed
            // card.
            nit = "";
            saldo = 0;
            Close();
        }
    }

    /// <summary>
    /// The balance check asked from the payment screen: the card whose balance was shown is the
    /// one charged (nit), for at most its balance (saldo).
    /// </summary>
    public class drarolorValidarSaldoConsumoFormp : drarolorValidarSaldoConsumo
    {
    }
}
