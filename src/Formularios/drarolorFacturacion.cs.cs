using System;
using System.Threading.Tasks;
using System.Windows.Forms;


namespace SELRAZO.Formularios
{
    public partial class drarolorFacturacion : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        private async Task NotificarFacturacionWebAsync(string numeroFactura)
        {
            try
            {
                // With no pending data or no reporting manager, the method does nothing and shows
                // no message.
                if (gDatosFacturacionWeb != null && gestorReportesVPS != null)
                {
                    if (string.IsNullOrEmpty(numeroFactura))
                    {
                        // Invoke shows the box on the form's UI thread, whichever thread runs this
                        // code.
                        this.Invoke(new Action(() =>
                        {
                            MessageBox.Show("No se pudo obtener el número de factura para notificar a la web.",
                                "Advertencia", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }));
                        // Returns before the pending data is cleared, so it stays set.
                        return;
                    }
                    bool notificacionExitosa = await gestorReportesVPS.NotificarFacturacionReporte(
                        gDatosFacturacionWeb.Periodo,
                        numeroFactura,
                        gDatosFacturacionWeb.NIT);
                    // Reached only when the call returns without throwing; an exception leaves the
                    // pending data in place.
                    gDatosFacturacionWeb = null;
                }
            }
            catch (Exception ex)
            {
                this.Invoke(new Action(() =>
                {
                    MessageBox.Show($"Error notificando facturación a la web: {ex.Message}",
                        "Error de Notificación", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }));
            }
        }
    }
}
