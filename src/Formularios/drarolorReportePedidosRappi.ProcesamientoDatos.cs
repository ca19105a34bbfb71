/*
 * Rebuilds the orders grid from the dtPedidos table. Each row's stored JSON is parsed for a
 * customer name and an order total, the reception date is reformatted, and a grid row is added and
 * tinted by its status. dtPedidos must already be loaded, and dgvPedidos must have columns
 * matching the order of the values added. Errors are caught per row, so one bad order is skipped
 * without stopping the rest, and the counter label is updated from the grid afterwards.
 */
using DevExpress.XtraEditors;
using Newtonsoft.Json;
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace SELRAZO.Formularios
{
    public partial class drarolorReportePedidosRappi : Form
    {
        /// <summary>
        /// Runs once over every row of dtPedidos. Each call starts from an empty grid, so calling
        /// it again after reloading the table does not duplicate rows.
        /// </summary>
        private void ProcesarDatos()
        {
            // Without this clear, a second call would append every order again on top of the old
            // rows.
            dgvPedidos.Rows.Clear();

            foreach (DataRow row in dtPedidos.Rows)
            {
                try
                {
                    // A DBNull value turns into an empty string here, so the JSON block is skipped
                    // and the order shows a total of 0 and a blank customer.
                    string jsonCompleto = row["JsonCompleto"].ToString();
                    dynamic jsonObj = null;
                    string nombreCliente = "";
                    decimal totalPedido = 0;

                    if (!string.IsNullOrEmpty(jsonCompleto))
                    {
                        try
                        {
                            jsonObj = JsonConvert.DeserializeObject(jsonCompleto);

                            if (jsonObj != null && jsonObj.order_detail != null)
                            {
                                // Buscar cliente en el bloque de detalle (order_detail.customer)
                                if (jsonObj.order_detail.customer != null)
                                {
                                    string nombre = "";
                                    string apellido = "";

                                    // Leer Nombre
                                    if (jsonObj.order_detail.customer.first_name != null)
                                        nombre = jsonObj.order_detail.customer.first_name.ToString();

                                    // Leer Apellido
                                    if (jsonObj.order_detail.customer.last_name != null)
                                        apellido = jsonObj.order_detail.customer.last_name.ToString();

                                    // Juntar
                                    nombreCliente = (nombre + " " + apellido).Trim();
                                }

                                // PRIORIDAD 1: order_detail.total_order
                                if (jsonObj.order_detail.total_order != null)
                                {
                                    decimal valOrder;
                                    // If total_order exists but does not parse, the totals.total
                                    // branch is skipped because of the else. The item sum and
                                    // later fallbacks still run, because the total is still 0.
                                    if (decimal.TryParse(jsonObj.order_detail.total_order.ToString(), out valOrder))
                                    {
                                        totalPedido = valOrder;
                                    }
                                }
                                // PRIORIDAD 2: order_detail.totals.total
                                else if (jsonObj.order_detail.totals != null && jsonObj.order_detail.totals.total != null)
                                {
                                    decimal valTot;
                                    if (decimal.TryParse(jsonObj.order_detail.totals.total.ToString(), out valTot))
                                    {
                                        totalPedido = valTot;
                                    }
                                }

                                // PRIORIDAD 3: Si sigue en 0, sumar precio por cantidad de los items
                                if (totalPedido == 0 && jsonObj.order_detail.items != null)
                                {
                                    foreach (dynamic item in jsonObj.order_detail.items)
                                    {
                                        if (item.price != null && item.quantity != null)
                                        {
                                            decimal precio = 0;
                                            int cantidad = 0;
                                            // An item whose price or quantity fails to parse adds
                                            // nothing, and the other items are still summed.
                                            bool okPrecio = decimal.TryParse(item.price.ToString(), out precio);
                                            bool okCantidad = int.TryParse(item.quantity.ToString(), out cantidad);
                                            if (okPrecio && okCantidad)
                                            {
                                                totalPedido += precio * cantidad;
                                            }
                                        }
                                    }
                                }

                                // PRIORIDAD 4: Si sigue en 0, order_detail.amount
                                if (totalPedido == 0 && jsonObj.order_detail.amount != null)
                                {
                                    decimal valAmount = 0;
                                    if (decimal.TryParse(jsonObj.order_detail.amount.ToString(), out valAmount))
                                    {
                                        totalPedido = valAmount;
                                    }
                                }

                                // PRIORIDAD 5: Si sigue en 0, 'total' del nivel superior
                                if (totalPedido == 0 && jsonObj.total != null)
                                {
                                    decimal valManual = 0;
                                    if (decimal.TryParse(jsonObj.total.ToString(), out valManual))
                                    {
                                        totalPedido = valManual;
                                    }
                                }
                            }
                        }
                        catch (Newtonsoft.Json.JsonException)
                        {
                            // Ignorar errores de JSON corrupto
                        }
                    }

                    // FORMATO DE FECHA (dd/MM/yyyy HH:mm)
                    string fechaFormateada = "";
                    if (row["FechaRecepcion"] != DBNull.Value)
                    {
                        DateTime fechaTemp;
                        // If the date does not parse, the column stays blank and the row is still
                        // added.
                        if (DateTime.TryParse(row["FechaRecepcion"].ToString(), out fechaTemp))
                        {
                            // For example, a reception time of 5 March 2024 at 14:07 is shown as
                            // "05/03/2024 14:07".
                            fechaFormateada = fechaTemp.ToString("dd/MM/yyyy HH:mm");
                        }
                    }

                    // Agregar a la grilla
                    dgvPedidos.Rows.Add(
                        row["OrderId"].ToString(),
                        fechaFormateada,
                        row["Estado"].ToString(),
                        totalPedido,
                        nombreCliente,
                        "Ver"
                    );

                    // Colorear la fila según el estado
                    int idx = dgvPedidos.Rows.Count - 1;
                    string estado = row["Estado"].ToString();

                    // The comparison ignores case, so "Aceptado" and "ACEPTADO" both match. Any
                    // other status keeps the default row color.
                    switch (estado.ToLower())
                    {
                        case "aceptado":
                            dgvPedidos.Rows[idx].DefaultCellStyle.BackColor = Color.FromArgb(212, 237, 218);
                            break;
                        case "rechazado":
                            dgvPedidos.Rows[idx].DefaultCellStyle.BackColor = Color.FromArgb(248, 215, 218);
                            break;
                        case "pendiente":
                            dgvPedidos.Rows[idx].DefaultCellStyle.BackColor = Color.FromArgb(255, 243, 205);
                            break;
                    }
                }
                catch (Exception ex)
                {
                    string id = "Desconocido";
                    if (row["OrderId"] != null) id = row["OrderId"].ToString();
                    System.Diagnostics.Debug.WriteLine("Error procesando pedido " + id + ": " + ex.Message);
                }
            }

            // The counter uses the grid's rows, not dtPedidos, so orders that failed before being
            // added are not counted.
            lblRegistros.Text = "Registros: " + dgvPedidos.Rows.Count.ToString();
        }
    }
}
