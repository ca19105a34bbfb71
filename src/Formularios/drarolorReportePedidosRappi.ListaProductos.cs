using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using SELRAZO.Clases;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraPrinting;
using DevExpress.XtraLayout;



namespace SELRAZO.Formularios
{
    public partial class drarolorReportePedidosRappi : Form
    {
        /// <summary>
        /// Only appends and never clears lstProductos, so calling it twice stacks both results.
        /// </summary>
        private void CargarProductosEnLista(ListBox lstProductos, string jsonCompleto)
        {
            // Any exception, such as malformed JSON or a non-iterable items node, becomes a list
            // line. Items added before the failure stay in the list.
            try
            {
                if (!string.IsNullOrEmpty(jsonCompleto))
                {
                    // Parsear el JSON como dynamic
                    dynamic jsonData = JsonConvert.DeserializeObject(jsonCompleto);

                    // Verificar si jsonData es diferente de null y si existen los nodos order_detail e items
                    if (jsonData != null && jsonData.order_detail != null && jsonData.order_detail.items != null)
                    {
                        // An empty items array adds nothing, so the list shows no message at all.
                        foreach (var producto in jsonData.order_detail.items)
                        {
                            string nombre = (producto.name != null) ? producto.name.ToString() : "Producto";
                            // A missing quantity is shown as 1. The value is never checked to be
                            // numeric.
                            string cantidad = (producto.quantity != null) ? producto.quantity.ToString() : "1";

                            // If the price is missing or TryParse fails, precio stays 0, so the
                            // line shows a zero price instead of an error. Parsing and the "C2"
                            // format both use the current culture. For example, quantity 2, name
                            // Taco and price 35 give "2x Taco - $35.00" under a dollar-sign
                            // culture.
                            decimal precio = 0;
                            if (producto.price != null)
                            {
                                // Convertir el precio a decimal
                                decimal.TryParse(producto.price.ToString(), out precio);
                            }

                            // Concatenar los datos directamente
                            string productoTexto = cantidad + "x " + nombre + " - " + precio.ToString("C2");

                            // Agregar comentario si está presente
                            if (producto.comments != null && !string.IsNullOrEmpty(producto.comments.ToString()))
                            {
                                productoTexto += " (Nota: " + producto.comments.ToString() + ")";
                            }

                            // Agregar el SKU si está presente
                            if (producto.sku != null && !string.IsNullOrEmpty(producto.sku.ToString()))
                            {
                                productoTexto += " [SKU: " + producto.sku.ToString() + "]";
                            }

                            // Agregar el producto al control ListBox
                            lstProductos.Items.Add(productoTexto);
                        }
                    }
                    else
                    {
                        // Si no hay productos o jsonData es null
                        lstProductos.Items.Add("No se pudieron cargar los productos del pedido.");
                    }
                }
                else
                {
                    lstProductos.Items.Add("No se pudo cargar la información de productos.");
                }
            }
            catch (Exception ex)
            {
                // Si ocurre un error al cargar productos (por ejemplo, JSON mal formado), mostrarlo
                lstProductos.Items.Add("Error al cargar productos: " + ex.Message);
            }
        }
    }
}
