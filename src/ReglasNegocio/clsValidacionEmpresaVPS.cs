using System;
using System.Configuration;
using System.Data;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace SELRAZO.ReglasNegocio
{
    /// <summary>
    /// Validates the company against the company registry of the server when the main window
    /// starts. The company is refused when the registry lists this installation's product key
    /// (claveproducto) with its licence inactive. A failure to reach the server is thrown to the
    /// caller.
    /// </summary>
    public class clsValidacionEmpresaVPS : IDisposable
    {
        private readonly SELRAZO.WSMIG.LorvaRen servidorregistroempresas = new SELRAZO.WSMIG.LorvaRen();

        public clsValidacionEmpresaVPS()
        {
            servidorregistroempresas.Url = ConfigurationManager.AppSettings["urlwsregistroempresas"];
        }

        public async Task<bool> ValidarEmpresaAlIniciar()
        {
            string nit = clsEmpresas.nit();
            if (string.IsNullOrWhiteSpace(nit))
            {
                MessageBox.Show("Registre la información de la empresa", "Notificación", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            string clave = ConfigurationManager.AppSettings["claveproducto"];
            using (DataTable dtEmpresas = await Task.Run(() => servidorregistroempresas.ValidarEmpresa("admin", "<password>", nit)))
            {
                foreach (DataRow fila in dtEmpresas.Rows)
                {
                    // An empty state counts as active, as in General.ValidarEmpresa.
                    string estado = fila["licenciaactiva"].ToString();
                    if (clave == fila["claveproducto"].ToString() && estado != "" && !bool.Parse(estado))
                        return false;
                }
            }
            return true;
        }

        public void Dispose()
        {
            servidorregistroempresas.Dispose();
        }
    }
}
