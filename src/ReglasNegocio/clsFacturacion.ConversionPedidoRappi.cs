/*
 * Turns a dynamically typed Rappi order into a flat DataTable of line items, giving each item one
 * row followed by rows for its subitems and their nested subitems. Only three levels are read.
 * Every row has the same 17 typed columns, fixed zero or empty defaults for tax, discount, cost,
 * seller and warehouse, and an idregistro value shared by an item and all its children. On any
 * failure the message is written to the console and the exception is rethrown, so the caller gets
 * either the finished table or the exception.
 */
using System;
using System.Data;
using SELRAZO.ReglasNegocio;

namespace SELRAZO.ReglasNegocio
{
    partial class clsFacturacion
    {
        /// <summary>
        /// Convierte los datos del pedido Rappi (dynamic) en un DataTable con los items
        /// </summary>
        public static DataTable ConvertirPedidoRappiADataTable(dynamic orderData)
        {
            // Crear DataTable directamente
            DataTable dt = new DataTable();
            // Columns are typed, so each value assigned to a row later must convert to the
            // column's type or the assignment throws.
            dt.Columns.Add("ID", typeof(string));
            dt.Columns.Add("IdReferencia", typeof(string));
            dt.Columns.Add("Descripcion", typeof(string));
            dt.Columns.Add("Cantidad", typeof(decimal));
            dt.Columns.Add("Valor", typeof(decimal));
            dt.Columns.Add("IVA", typeof(decimal));
            dt.Columns.Add("Descuento", typeof(decimal));
            dt.Columns.Add("impoconsumo", typeof(decimal));
            dt.Columns.Add("oculto", typeof(bool));
            dt.Columns.Add("imprimir", typeof(bool));
            dt.Columns.Add("comandaenviada", typeof(bool));
            dt.Columns.Add("estado", typeof(string));
            dt.Columns.Add("tipo", typeof(string));
            dt.Columns.Add("idregistro", typeof(string));
            dt.Columns.Add("idvendedor", typeof(string));
            dt.Columns.Add("costo", typeof(decimal));
            dt.Columns.Add("idbodega", typeof(string));

            try
            {
                // A null orderData fails here with a runtime binding error and goes to the catch.
                // A null order_detail only makes items null through ?., which yields an empty
                // table.
                dynamic orderDetail = orderData.order_detail;
                dynamic items = orderDetail?.items;

                if (items != null)
                {
                    // Counts top-level items only, starting at 1 in input order. Subitems do not
                    // advance it.
                    int cuenta = 0;
                    foreach (var item in items)
                    {
                        cuenta++;
                        
                        // Generar ID único para cada item
                        string subPedido = string.Format("RAPPI_{0}_{1}", orderData.order_detail.order_id, cuenta);

                        // Crear fila del item principal
                        DataRow fila = dt.NewRow();
                        fila["ID"] = "";
                        fila["IdReferencia"] = item.sku?.ToString() ?? "";
                        fila["Descripcion"] = item.name?.ToString() ?? "";
                        // ?? only replaces null, so a missing quantity becomes 1 and a missing
                        // price becomes 0. A present value that Convert.ToDecimal cannot convert
                        // throws and is handled by the catch.
                        fila["Cantidad"] = Convert.ToDecimal(item.quantity ?? 1);
                        fila["Valor"] = Convert.ToDecimal(item.price ?? 0);
                        // The int 0 is converted by the decimal column when stored. The same
                        // applies to every zero default below.
                        fila["IVA"] = 0;
                        fila["Descuento"] = 0;
                        fila["impoconsumo"] = 0;
                        // The top-level item is the visible row. Its subitem rows are marked
                        // oculto = true.
                        fila["oculto"] = false;
                        fila["imprimir"] = true;
                        fila["comandaenviada"] = false;
                        fila["estado"] = "";
                        fila["tipo"] = "";
                        // idregistro ties this row to every subitem row added under it, because
                        // all of them reuse subPedido.
                        fila["idregistro"] = subPedido;
                        fila["idvendedor"] = "";
                        fila["costo"] = 0;
                        fila["idbodega"] = "";

                        dt.Rows.Add(fila);

                        // Agregar subitems si existen
                        dynamic subitems = item.subitems;
                        // Items without subitems produce just the single row above.
                        if (subitems != null)
                        {
                            foreach (var subitem in subitems)
                            {
                                DataRow filaSub = dt.NewRow();
                                filaSub["ID"] = "";
                                filaSub["IdReferencia"] = subitem.sku?.ToString() ?? "";
                                filaSub["Descripcion"] = subitem.name?.ToString() ?? "";
                                filaSub["Cantidad"] = Convert.ToDecimal(subitem.quantity ?? 1);
                                filaSub["Valor"] = Convert.ToDecimal(subitem.price ?? 0);
                                filaSub["IVA"] = 0;
                                filaSub["Descuento"] = 0;
                                filaSub["impoconsumo"] = 0;
                                // Subitem rows are hidden but still printable, as with imprimir =
                                // true.
                                filaSub["oculto"] = true;
                                filaSub["imprimir"] = true;
                                filaSub["comandaenviada"] = false;
                                filaSub["estado"] = "";
                                filaSub["tipo"] = "";
                                // Shares the parent's subPedido, so the whole group can be found
                                // by one idregistro.
                                filaSub["idregistro"] = subPedido;
                                filaSub["idvendedor"] = "";
                                filaSub["costo"] = 0;
                                filaSub["idbodega"] = "";

                                dt.Rows.Add(filaSub);

                                // Agregar subitems anidados si existen
                                dynamic subitemsAnidados = subitem.subitems;
                                // This is the last level read. Any subitems below these nested
                                // subitems are ignored.
                                if (subitemsAnidados != null)
                                {
                                    foreach (var subitemAnidado in subitemsAnidados)
                                    {
                                        DataRow filaAnidada = dt.NewRow();
                                        filaAnidada["ID"] = "";
                                        filaAnidada["IdReferencia"] = subitemAnidado.sku?.ToString() ?? "";
                                        filaAnidada["Descripcion"] = subitemAnidado.name?.ToString() ?? "";
                                        filaAnidada["Cantidad"] = Convert.ToDecimal(subitemAnidado.quantity ?? 1);
                                        filaAnidada["Valor"] = Convert.ToDecimal(subitemAnidado.price ?? 0);
                                        filaAnidada["IVA"] = 0;
                                        filaAnidada["Descuento"] = 0;
                                        filaAnidada["impoconsumo"] = 0;
                                        filaAnidada["oculto"] = true;
                                        filaAnidada["imprimir"] = true;
                                        filaAnidada["comandaenviada"] = false;
                                        filaAnidada["estado"] = "";
                                        filaAnidada["tipo"] = "";
                                        filaAnidada["idregistro"] = subPedido;
                                        filaAnidada["idvendedor"] = "";
                                        filaAnidada["costo"] = 0;
                                        filaAnidada["idbodega"] = "";

                                        dt.Rows.Add(filaAnidada);
                                    }
                                }
                            }
                        }
                    }
                }

                // The count includes subitem and nested rows, so it can exceed the number of items
                // in the order.
                Console.WriteLine(string.Format("DataTable creado con {0} items para pedido Rappi", dt.Rows.Count));
                return dt;
            }
            catch (Exception ex)
            {
                Console.WriteLine(string.Format("Error al convertir pedido Rappi a DataTable: {0}", ex.Message));
                // A bare throw keeps the original exception and its stack trace for the caller.
                throw;
            }
        }
    }
}
