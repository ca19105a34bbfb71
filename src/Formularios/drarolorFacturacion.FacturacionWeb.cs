/*
 * Turns web reports of pending electronic documents into invoices on this form. The ribbon handler
 * pulls the unbilled reports from gestorReportesVPS and has the user confirm prices in the mass
 * price screen. It then starts a new invoice for the first confirmed customer and keeps that
 * report in gDatosFacturacionWeb. CrearFormaPagoAutomaticaWeb builds a single credit payment row
 * for the invoice balance. NotificarFacturacionWebExitosa sends the period, invoice number and NIT
 * back to the web; it does nothing while gDatosFacturacionWeb is null and clears it only after a
 * confirmed success.
 */
using System;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;


namespace SELRAZO.Formularios
{
    public partial class drarolorFacturacion : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        /// <summary>
        /// Bills the customers whose electronic documents the web reports as pending and not yet
        /// billed. Their prices are set in the mass price screen, and the first confirmed customer
        /// opens as a new invoice with the period in its observations; saving it takes the
        /// payment automatically and tells the web.
        /// </summary>
        private async void bbFacturasWeb_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                // Without a report manager the click does nothing and shows no message.
                if (gestorReportesVPS == null) return;
                var pendientes = await gestorReportesVPS.ObtenerReportesPendientesFacturacion();
                // Reports already marked Facturado are dropped. The gastos fields are not set
                // here, so they hold whatever the mass price screen fills in.
                var clientes = pendientes.Where(r => !r.Facturado).Select(r => new DatosFacturacionWeb
                {
                    NIT = r.ClienteNIT,
                    RazonSocial = r.ClienteRazonSocial,
                    NombreComercial = r.ClienteNombreComercial,
                    Periodo = r.Periodo,
                    TotalDocumentosFacturas = r.TotalDocumentos,
                    DocumentosExitososFacturas = r.DocumentosExitosos,
                    ValorTotalFacturas = r.ValorTotal
                }).ToList();
                if (clientes.Count == 0)
                {
                    MessageBox.Show("No hay reportes pendientes de facturar.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                drarolorConfiguracionPreciosMasivo frm = new drarolorConfiguracionPreciosMasivo(clientes);
                frm.StartPosition = FormStartPosition.CenterScreen;
                frm.ShowDialog();
                if (!frm.ConfiguracionConfirmada) return;
                // Only the first configured entry is invoiced by this click, even if the screen
                // returns several.
                DatosFacturacionWeb datos = frm.DatosConfigurados[0];
                frm.Dispose();

                bbNuevo_ItemClick(sender, e);
                // An invoice is only filled in if bbGuardar is enabled after bbNuevo_ItemClick
                // runs.
                if (!bbGuardar.Enabled) return;
                // This field links the new invoice to its web report until the notification
                // succeeds.
                gDatosFacturacionWeb = datos;
                // Only the part before the check digit is used, so "900123456-7" becomes
                // "900123456".
                txtIdCliente.Text = datos.NIT.Split('-')[0].Trim();
                CargarCliente();
                // The c0 format shows currency with no decimals in the current culture.
                txtObservaciones.Text = string.Format("Periodo {0}: {1} facturas {2:c0}, {3} gastos {4:c0}", datos.Periodo,
                    datos.DocumentosExitososFacturas, datos.ValorTotalFacturas, datos.DocumentosExitososGastos, datos.ValorTotalGastos);
            }
            catch (Exception ex)
            {
                // Any failure while loading or preparing is shown in the modal error form.
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
        }

        /// <summary>
        /// A web invoice is paid in full on credit (payment method 35), without the payment
        /// screen.
        /// </summary>
        private DataTable CrearFormaPagoAutomaticaWeb()
        {
            DataTable formas = ReglasNegocio.clsFormasPago.SeleccionarFormasPagoFactura(this.txtNumero.Text, "F");
            // Codigo is compared as text, so the row must hold the code '35' exactly.
            DataRow[] credito = formas.Select("Codigo = '35'");
            if (credito.Length == 0) throw new Exception("No se encuentra activa la forma de pago crédito (35) para la facturación web");
            // Clone copies only the columns, so the returned table holds just the credit row added
            // next.
            DataTable pago = formas.Clone();
            DataRow fila = pago.Rows.Add(credito[0].ItemArray);
            // The row is valued at the total minus the advance. Decimal rounding goes to the even
            // whole number: 150000.5 - 50000 = 100000.5 becomes 100000.
            fila["Valor"] = Math.Round(this.Totalizar() - decimal.Parse(this.txtTotalAnticipo.EditValue.ToString()));
            return pago;
        }

        /// <summary>
        /// Message boxes go through Invoke so they show on the form's thread.
        /// </summary>
        private async Task NotificarFacturacionWebExitosa(string numeroFactura)
        {
            try
            {
                if (gDatosFacturacionWeb != null && gestorReportesVPS != null)
                {
                    // With no invoice number the web is not called and the pending data stays set.
                    if (string.IsNullOrEmpty(numeroFactura))
                    {
                        this.Invoke(new Action(() =>
                        {
                            MessageBox.Show("No se pudo obtener el número de factura para notificar a la web.",
                                "Advertencia", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }));
                        return;
                    }
                    bool notificacionExitosa = await gestorReportesVPS.NotificarFacturacionReporte(
                        gDatosFacturacionWeb.Periodo,
                        numeroFactura,
                        gDatosFacturacionWeb.NIT);
                    if (!notificacionExitosa)
                    {
                        this.Invoke(new Action(() =>
                        {
                            MessageBox.Show("La web no confirmó la notificación de facturación.",
                                "Advertencia", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }));
                        return;
                    }
                    // Reached only when the call reports success; a failed result or an exception
                    // leaves the pending data in place.
                    gDatosFacturacionWeb = null;
                }
            }
            catch (Exception ex)
            {
                // The exception is shown as a warning and not rethrown, so the caller's await
                // completes normally.
                this.Invoke(new Action(() =>
                {
                    MessageBox.Show($"Error notificando facturación a la web: {ex.Message}",
                        "Error de Notificación", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }));
            }
        }
    }
}
