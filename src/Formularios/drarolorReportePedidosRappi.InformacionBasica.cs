/*
 * Builds a multi-line plain-text summary of one order by combining values from its raw JSON (read
 * dynamically under order_detail) with the date and status columns of its DataRow. Fields missing
 * from the JSON get a fallback value or are left out. Any exception is turned into a returned
 * message, so the caller always gets a string.
 */
using System;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.Data;
using DevExpress.Data.Filtering;
using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;
using System.Drawing.Printing;
using System.Data.SqlClient;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace SELRAZO.Formularios
{
    public partial class drarolorReportePedidosRappi : Form
    {
        /// <summary>
        /// The result is lines joined with "\n" in a fixed order. Cliente, Estado and Total always
        /// appear. Fecha appears only if the date parses, and payment, address and phone only if
        /// present. The row must have FechaRecepcion and Estado columns.
        /// </summary>
        private string GenerarInformacionBasica(string jsonCompleto, DataRow pedidoRow)
        {
            try
            {
                string textoCompleto = "";

                // Deserializar el JSON completo
                dynamic pedidoJson = null;
                // Null or empty JSON leaves pedidoJson null, so the client stays "No disponible",
                // the total stays 0 and the optional lines are skipped.
                if (!string.IsNullOrEmpty(jsonCompleto))
                {
                    pedidoJson = JsonConvert.DeserializeObject(jsonCompleto);
                }

                // Extraer información del cliente
                string nombreCliente = "No disponible";
                // If a customer object exists but both names are missing, the name becomes an
                // empty string rather than "No disponible". With first_name "Ana" and no
                // last_name, "Ana " trims to "Ana".
                if (pedidoJson != null && pedidoJson.order_detail != null && pedidoJson.order_detail.customer != null)
                {
                    string nombre = "";
                    string apellido = "";
                    if (pedidoJson.order_detail.customer.first_name != null)
                    {
                        nombre = pedidoJson.order_detail.customer.first_name.ToString();
                    }
                    if (pedidoJson.order_detail.customer.last_name != null)
                    {
                        apellido = pedidoJson.order_detail.customer.last_name.ToString();
                    }
                    nombreCliente = (nombre + " " + apellido).Trim();
                }

                textoCompleto += "Cliente: " + nombreCliente;

                // Fecha del pedido
                if (pedidoRow["FechaRecepcion"] != DBNull.Value)
                {
                    DateTime fecha;
                    // The value is turned into a string and parsed again with the current culture.
                    // If parsing fails, the Fecha line is dropped without any error.
                    if (DateTime.TryParse(pedidoRow["FechaRecepcion"].ToString(), out fecha))
                    {
                        textoCompleto += "\nFecha: " + fecha.ToString("dd/MM/yyyy HH:mm:ss");
                    }
                }

                // Estado del pedido
                textoCompleto += "\nEstado: " + pedidoRow["Estado"].ToString();

                // Total del pedido
                decimal total = 0;
                if (pedidoJson != null && pedidoJson.order_detail != null)
                {
                    // total_order takes precedence over totals.total. A value that fails TryParse
                    // leaves total at 0 instead of throwing.
                    if (pedidoJson.order_detail.total_order != null)
                    {
                        decimal.TryParse(pedidoJson.order_detail.total_order.ToString(), out total);
                    }
                    else if (pedidoJson.order_detail.totals != null && pedidoJson.order_detail.totals.total != null)
                    {
                        decimal.TryParse(pedidoJson.order_detail.totals.total.ToString(), out total);
                    }
                }
                // "C2" uses the current culture's currency symbol with two decimals.
                textoCompleto += "\nTotal: " + total.ToString("C2");

                if (pedidoJson != null && pedidoJson.order_detail != null)
                {
                    // Método de pago
                    if (pedidoJson.order_detail.payment_method != null)
                    {
                        textoCompleto += "\nMétodo de pago: " + pedidoJson.order_detail.payment_method.ToString();
                    }

                    // Dirección de entrega
                    if (pedidoJson.order_detail.delivery_address != null && pedidoJson.order_detail.delivery_address.address != null)
                    {
                        textoCompleto += "\nDirección: " + pedidoJson.order_detail.delivery_address.address.ToString();
                    }

                    // Teléfono del cliente
                    if (pedidoJson.order_detail.customer != null && pedidoJson.order_detail.customer.phone != null)
                    {
                        textoCompleto += "\nTeléfono: " + pedidoJson.order_detail.customer.phone.ToString();
                    }
                }

                return textoCompleto;
            }
            catch (Exception ex)
            {
                // This also catches a missing row column or a dynamic member access that fails,
                // and returns the message as the summary text.
                return "Error al cargar información básica: " + ex.Message;
            }
        }
    }
}
