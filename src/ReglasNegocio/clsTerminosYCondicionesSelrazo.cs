using System;
using System.Configuration;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SELRAZO.Formularios;

namespace SELRAZO.ReglasNegocio
{
    /// <summary>
    /// Terms and conditions of the terms server (app setting "urlterminos"): whether the company,
    /// by its NIT, has accepted them, and the reading and acceptance of the current PDF.
    /// </summary>
    public class clsTerminosYCondicionesSelrazo
    {
        private readonly string urlTerminos = ConfigurationManager.AppSettings["urlterminos"];

        /// <summary>Network and server errors are thrown to the caller.</summary>
        public async Task<bool> VerificarAceptacionTerminosAsync()
        {
            using (HttpClient client = new HttpClient())
            {
                client.Timeout = TimeSpan.FromSeconds(30);
                HttpResponseMessage response = await client.GetAsync(urlTerminos + "/api/verificar-aceptacion?nit=" + Uri.EscapeDataString(clsEmpresas.nit()));
                response.EnsureSuccessStatusCode();
                JObject respuesta = JObject.Parse(await response.Content.ReadAsStringAsync());
                return respuesta.Value<bool>("aceptado");
            }
        }

        /// <summary>
        /// Shows the current terms and asks the user to accept them; an acceptance is sent to the
        /// server with the company's NIT, the computer and the user. Declining sends nothing.
        /// </summary>
        public void MostrarTerminosManualmente(IWin32Window owner)
        {
            string nit = clsEmpresas.nit();
            string nombreComercial = clsEmpresas.nombrecomercial();

            using (HttpClient client = new HttpClient())
            {
                client.Timeout = TimeSpan.FromSeconds(30);
                byte[] pdf = client.GetByteArrayAsync(urlTerminos + "/api/obtener-terminos").Result;

                string carpetaTemp = Path.Combine(Path.GetTempPath(), "SELRAZO_Terminos");
                Directory.CreateDirectory(carpetaTemp);
                string rutaPDF = Path.Combine(carpetaTemp, $"Terminos_{DateTime.Now:yyyyMMddHHmmss}.pdf");
                File.WriteAllBytes(rutaPDF, pdf);
                try
                {
                    using (var frmPDF = new Formularios.drarolorAbrirPDF(rutaPDF))
                    {
                        frmPDF.Text = $"Términos y Condiciones - SELRAZO Sistemas SAS - {nombreComercial}";
                        frmPDF.StartPosition = FormStartPosition.CenterScreen;
                        frmPDF.ShowDialog(owner);
                    }
                }
                finally
                {
                    File.Delete(rutaPDF);
                }

                if (MessageBox.Show(owner, $"¿El establecimiento '{nombreComercial}' con NIT {nit} acepta los términos y condiciones de SELRAZO Sistemas?",
                        "Términos y Condiciones", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                    return;

                string datos = JsonConvert.SerializeObject(new
                {
                    nit = nit,
                    nombre_comercial = nombreComercial,
                    equipo = Environment.MachineName,
                    usuario = drarolorLogin.IdUsuario
                });
                HttpResponseMessage response = client.PostAsync(urlTerminos + "/api/aceptar-terminos", new StringContent(datos, Encoding.UTF8, "application/json")).Result;
                response.EnsureSuccessStatusCode();

                MessageBox.Show(owner, "Los términos y condiciones quedaron aceptados.", "Términos y Condiciones", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
    }
}
