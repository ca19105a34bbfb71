/*
 * Prints a one-page summary of an order. A PrintDocument is built whose PrintPage handler draws a
 * title, the order ID, customer, date, status and total. It then tries to add payment and charge
 * lines from the order's stored original data, and ends with a gray timestamp footer. Every line
 * is placed by advancing a single vertical cursor, and printing starts only if the user confirms
 * the print dialog.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using SELRAZO.ReglasNegocios;
using SELRAZO.AccesoDatos;
using Newtonsoft.Json;
using DevExpress.XtraGrid.Views.Grid;

namespace SELRAZO.Formularios
{
    public partial class drarolorOrdenesRappi : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Drawing does not run here; it runs when Print raises PrintPage, so the lambda reads the
        /// captured orden at that moment. Any failure during setup, the dialog or printing is
        /// rethrown wrapped.
        /// </summary>
        private void ImprimirDetallesOrden(OrdenRappi orden)
        {
            try
            {
                // Crear un documento de impresión
                System.Drawing.Printing.PrintDocument documento = new System.Drawing.Printing.PrintDocument();
                // HasMorePages is never set, so the job is a single page and anything drawn below
                // the page bottom is lost rather than continued.
                documento.PrintPage += new System.Drawing.Printing.PrintPageEventHandler((sender, e) =>
                {
                    // Configurar fuentes y estilos
                    System.Drawing.Font tituloFont = new System.Drawing.Font("Arial", 16, System.Drawing.FontStyle.Bold);
                    System.Drawing.Font encabezadoFont = new System.Drawing.Font("Arial", 12, System.Drawing.FontStyle.Bold);
                    System.Drawing.Font textoFont = new System.Drawing.Font("Arial", 10, System.Drawing.FontStyle.Regular);
                    System.Drawing.Font pequenoFont = new System.Drawing.Font("Arial", 9, System.Drawing.FontStyle.Regular);

                    // Posición inicial
                    float yPos = 50;
                    // xPos never changes, so every line is left-aligned at 50; only yPos advances
                    // after each line.
                    float xPos = 50;

                    // Título
                    e.Graphics.DrawString("DETALLES ORDEN RAPPI", tituloFont, System.Drawing.Brushes.Black, xPos, yPos);
                    // Spacing is 20 after a text line, 25 after a section header and 40 before a
                    // new section. Traced: title at 50, ID at 80, header at 120, customer at 145,
                    // date at 165, status at 185, total at 205, leaving yPos at 245.
                    yPos += 30;

                    // ID de la orden
                    e.Graphics.DrawString($"ID: #{orden.OrderId}", encabezadoFont, System.Drawing.Brushes.Black, xPos, yPos);
                    yPos += 40;

                    // Información general
                    e.Graphics.DrawString("INFORMACIÓN GENERAL:", encabezadoFont, System.Drawing.Brushes.Black, xPos, yPos);
                    yPos += 25;

                    e.Graphics.DrawString($"Cliente: {orden.CustomerName}", textoFont, System.Drawing.Brushes.Black, xPos, yPos);
                    yPos += 20;
                    // In a custom format, "/" and ":" are replaced by the current culture's date
                    // and time separators.
                    e.Graphics.DrawString($"Fecha: {orden.OrderDate.ToString("dd/MM/yyyy HH:mm:ss")}", textoFont, System.Drawing.Brushes.Black, xPos, yPos);
                    yPos += 20;
                    e.Graphics.DrawString($"Estado: {orden.Status}", textoFont, System.Drawing.Brushes.Black, xPos, yPos);
                    yPos += 20;
                    // "C2" uses the current culture's currency symbol with two decimals.
                    e.Graphics.DrawString($"Total: {orden.Total.ToString("C2")}", encabezadoFont, System.Drawing.Brushes.Black, xPos, yPos);
                    yPos += 40;

                    // Información adicional desde datos JSON
                    try
                    {
                        // Members are resolved at runtime, so a missing member or a failed
                        // conversion throws. The empty catch below then drops the rest of this
                        // section, but lines already drawn remain on the page.
                        dynamic datosOriginales = ObtenerDatosOriginalesPedidoRappi(orden.OrderId);

                        // The payment header is drawn only when order_detail exists; without it
                        // the footer follows the total directly.
                        if (datosOriginales != null && datosOriginales.order_detail != null)
                        {
                            dynamic orderDetail = datosOriginales.order_detail;

                            // Información de pago
                            e.Graphics.DrawString("INFORMACIÓN DE PAGO:", encabezadoFont, System.Drawing.Brushes.Black, xPos, yPos);
                            yPos += 25;

                            if (orderDetail.payment_method != null)
                            {
                                e.Graphics.DrawString(string.Format("Método: {0}", ConvertirMetodoPago(orderDetail.payment_method.ToString())), 
                                                     textoFont, System.Drawing.Brushes.Black, xPos, yPos);
                                yPos += 20;
                            }

                            // Charges are nested under totals, and each charge line appears only
                            // when its own value is non-null.
                            if (orderDetail.totals != null && orderDetail.totals.charges != null)
                            {
                                if (orderDetail.totals.charges.shipping != null)
                                {
                                    // Convert.ToDecimal throws if the value cannot be converted,
                                    // and the whole extra section then stops at this point.
                                    e.Graphics.DrawString(string.Format("Envío: {0}", Convert.ToDecimal(orderDetail.totals.charges.shipping).ToString("C2")), 
                                                         textoFont, System.Drawing.Brushes.Black, xPos, yPos);
                                    yPos += 20;
                                }

                                if (orderDetail.totals.charges.service_fee != null)
                                {
                                    e.Graphics.DrawString(string.Format("Tarifa servicio: {0}", Convert.ToDecimal(orderDetail.totals.charges.service_fee).ToString("C2")), 
                                                         textoFont, System.Drawing.Brushes.Black, xPos, yPos);
                                    yPos += 20;
                                }
                            }

                            // This adds a gap after the section; the footer is then drawn a
                            // further 40 below yPos.
                            yPos += 20;
                        }
                    }
                    catch 
                    {
                        // Ignorar errores al obtener datos adicionales
                    }

                    // Pie de página
                    e.Graphics.DrawString($"Impreso: {DateTime.Now.ToString("dd/MM/yyyy HH:mm")}", 
                                         pequenoFont, System.Drawing.Brushes.Gray, xPos, yPos + 40);
                });

                // Mostrar diálogo de impresión
                System.Windows.Forms.PrintDialog printDialog = new System.Windows.Forms.PrintDialog();
                printDialog.Document = documento;

                // Print is called only on OK; cancelling returns without printing or raising an
                // error.
                if (printDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    documento.Print();
                }
            }
            catch (Exception ex)
            {
                // The original exception is kept as InnerException, and its message is added to
                // the outer one for display.
                throw new Exception($"Error al configurar impresión: {ex.Message}", ex);
            }
        }
    }
}
