/*
 * Finds one order in a text log of received orders stored beside the executable, parses that
 * order's JSON with Newtonsoft.Json, and adds one row per order item to the product table the
 * caller passes in. Each item's sku is looked up through clsReferencias.SeleccionarFacturacionPOS
 * to fill the tax, cost and warehouse columns. Those columns fall back to zeros when the lookup
 * fails, returns no rows or holds values that won't convert. The table must already have every
 * column written here. Any failure reaches the caller as one wrapped exception that keeps the
 * original as its inner exception.
 */
using System;
using System.Data;
using System.IO;
using DevExpress.XtraEditors;
using SELRAZO.ReglasNegocio;
using Newtonsoft.Json;

namespace SELRAZO.Formularios
{
    public partial class drarolorOrdenesRappi : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Obtiene los detalles del pedido desde el log de pedidos
        /// </summary>
        private DataTable ObtenerDetallesPedidoDesdeLog(string orderId, DataTable dtProductos)
        {
            try
            {
                // Ruta del archivo de log
                string carpetaLogs = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "RappiLogs");
                // The log path depends on the application's base directory, not the working
                // directory, so the file must sit in a RappiLogs folder next to the executable.
                string rutaArchivo = Path.Combine(carpetaLogs, "pedidos_rappi.json");
                
                if (!File.Exists(rutaArchivo))
                {
                    throw new Exception($"No se encontró el archivo de log de pedidos: {rutaArchivo}");
                }
                
                // Leer el contenido del archivo
                string contenido = File.ReadAllText(rutaArchivo);
                
                // Buscar el pedido por su ID
                int indicePedido = contenido.IndexOf($"\"order_id\": \"{orderId}\"");
                // The search is an exact text match on the key, a colon, one space and the quoted
                // id, so a log written with other spacing won't match. Only the first occurrence
                // is used if the same id was logged more than once.
                if (indicePedido < 0)
                {
                    throw new Exception($"No se encontró el pedido {orderId} en el log");
                }
                
                // Buscar el inicio del JSON del pedido
                int inicioJson = contenido.LastIndexOf("{", indicePedido);
                // The nearest opening brace before the matched key is taken as the start of the
                // order's JSON object.
                if (inicioJson < 0)
                {
                    throw new Exception("No se pudo encontrar el inicio del JSON del pedido");
                }
                
                // Buscar el inicio del pedido completo
                int inicioPedido = contenido.LastIndexOf("--- PEDIDO RECIBIDO:", inicioJson);
                // Each log entry must start with this header line before its JSON; the position is
                // only used to check that the header exists.
                if (inicioPedido < 0)
                {
                    throw new Exception("No se pudo encontrar el inicio del registro del pedido");
                }
                
                // Buscar el final del pedido (próximo inicio de pedido o final del archivo)
                int finPedido = contenido.IndexOf("--- PEDIDO RECIBIDO:", inicioJson + 1);
                // The next entry's header marks where this order's text ends; the last entry in
                // the file runs to the end of the content.
                if (finPedido < 0)
                {
                    finPedido = contenido.Length;
                }
                
                // Extraer el JSON completo del pedido
                string jsonPedido = contenido.Substring(inicioJson, finPedido - inicioJson);
                
                // Limpiar el JSON si tiene texto adicional al final
                jsonPedido = jsonPedido.Trim();
                // Anything after the last closing brace is cut off. For example, "{...}\r\n"
                // followed by a blank line becomes "{...}" so the parser sees only the JSON.
                int finJson = jsonPedido.LastIndexOf("}");
                if (finJson >= 0 && finJson < jsonPedido.Length - 1)
                {
                    jsonPedido = jsonPedido.Substring(0, finJson + 1);
                }
                
                // Parsear el JSON usando Newtonsoft.Json
                dynamic pedido = JsonConvert.DeserializeObject(jsonPedido);
                
                // DeserializeObject returns a JSON token tree, so the property accesses below are
                // resolved at run time and a missing property yields null rather than a compile
                // error.
                if (pedido == null)
                {
                    throw new Exception("No se pudo parsear el JSON del pedido");
                }
                
                // Obtener los items del pedido
                dynamic items = pedido.order_detail?.items;
                // The null-conditional access makes a missing order_detail produce null, so an
                // order without items and an order without details both end up here.
                if (items == null || items.Count == 0)
                {
                    throw new Exception("No se encontraron items en el pedido");
                }
                
                // Procesar cada item
                foreach (var item in items)
                {
                    // A missing sku becomes an empty string, and that empty string is still passed
                    // to the reference lookup.
                    string sku = item.sku?.ToString() ?? "";
                    string descripcion = item.name?.ToString() ?? "Producto sin nombre";
                    decimal cantidad;
                    decimal precio;
                    
                    try
                    {
                        // If the quantity can't be converted, it becomes 1 and the item is still
                        // added; a price that can't be converted likewise becomes 0.
                        cantidad = Convert.ToDecimal(item.quantity);
                    }
                    catch
                    {
                        cantidad = 1;
                    }
                    
                    try
                    {
                        precio = Convert.ToDecimal(item.price);
                    }
                    catch
                    {
                        precio = 0;
                    }
                    
                    // Buscar el producto en la base de datos
                    DataTable dtReferencia = null;
                    try
                    {
                        // A failed lookup is only written to the console; the item is still added
                        // with the default tax and cost values.
                        dtReferencia = clsReferencias.SeleccionarFacturacionPOS(sku);
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine($"Error al buscar referencia {sku}: {ex.Message}");
                    }
                    
                    // Crear fila para el producto
                    DataRow filaProducto = dtProductos.NewRow();
                    filaProducto["IdReferencia"] = sku;
                    filaProducto["Descripcion"] = descripcion;
                    filaProducto["Cantidad"] = cantidad;
                    filaProducto["Valor"] = precio;
                    filaProducto["idvendedor"] = DBNull.Value;
                    
                    // Obtener impuestos y otros datos de la referencia si existe
                    if (dtReferencia != null && dtReferencia.Rows.Count > 0)
                    {
                        try
                        {
                            // A DBNull value prints as an empty string, so null database values
                            // become 0 instead of making Convert.ToDecimal throw. If any field in
                            // this block fails to convert, the catch below resets all seven fields
                            // to zero, including ones already filled.
                            filaProducto["impoconsumo"] = dtReferencia.Rows[0]["impoconsumo"].ToString() == "" ? 0 : Convert.ToDecimal(dtReferencia.Rows[0]["impoconsumo"]);
                            filaProducto["IVA"] = dtReferencia.Rows[0]["IVA"].ToString() == "" ? 0 : Convert.ToDecimal(dtReferencia.Rows[0]["IVA"]);
                            filaProducto["costo"] = dtReferencia.Rows[0]["costoreal"].ToString() == "" ? 0 : Convert.ToDecimal(dtReferencia.Rows[0]["costoreal"]);
                            filaProducto["idbodega"] = dtReferencia.Rows[0]["idbodega"]?.ToString() ?? "";
                            filaProducto["ipc"] = dtReferencia.Rows[0]["ipc"].ToString() == "" ? 0 : Convert.ToDecimal(dtReferencia.Rows[0]["ipc"]);
                            filaProducto["icui"] = dtReferencia.Rows[0]["icui"].ToString() == "" ? 0 : Convert.ToDecimal(dtReferencia.Rows[0]["icui"]);
                            filaProducto["ibua"] = dtReferencia.Rows[0]["ibua"].ToString() == "" ? 0 : Convert.ToDecimal(dtReferencia.Rows[0]["ibua"]);
                        }
                        catch (Exception ex)
                        {
                            Console.WriteLine($"Error al procesar campos del producto: {ex.Message}");
                            // Establecer valores por defecto
                            filaProducto["impoconsumo"] = 0;
                            filaProducto["IVA"] = 0;
                            filaProducto["costo"] = 0;
                            filaProducto["idbodega"] = "";
                            filaProducto["ipc"] = 0;
                            filaProducto["icui"] = 0;
                            filaProducto["ibua"] = 0;
                        }
                    }
                    else
                    {
                        // Valores por defecto si no se encuentra la referencia
                        filaProducto["impoconsumo"] = 0;
                        filaProducto["IVA"] = 0;
                        filaProducto["costo"] = 0;
                        filaProducto["idbodega"] = "";
                        filaProducto["ipc"] = 0;
                        filaProducto["icui"] = 0;
                        filaProducto["ibua"] = 0;
                    }
                    
                    filaProducto["Descuento"] = 0;
                    // Every imported line starts in the same state: status "E", no discount, not
                    // printed, not hidden, and no kitchen order sent.
                    filaProducto["estado"] = "E";
                    filaProducto["imprimir"] = false;
                    filaProducto["oculto"] = false;
                    // idregistro holds the first 15 hex characters of a new GUID, while ID uses an
                    // underscore plus 15 characters of a separate GUID, 16 characters in all.
                    filaProducto["idregistro"] = Guid.NewGuid().ToString("N").Substring(0, 15);
                    filaProducto["tipo"] = false;
                    filaProducto["comandaenviada"] = false;
                    filaProducto["fechaenviocomanda"] = DBNull.Value;
                    // The subtotal is quantity times unit price only; for example, 2 × 8500 gives
                    // 17000, with no discount or taxes applied.
                    filaProducto["SubTotal"] = cantidad * precio;
                    filaProducto["ID"] = "_" + Guid.NewGuid().ToString("N").Substring(0, 15);
                    filaProducto["Numero"] = "";
                    
                    dtProductos.Rows.Add(filaProducto);
                }
                
                // The same table object the caller passed in is returned, so new rows are added
                // after any rows it already held.
                return dtProductos;
            }
            catch (Exception ex)
            {
                // The wrapper adds a fixed prefix to the inner message and keeps the original
                // exception as the inner exception.
                throw new Exception($"Error al obtener detalles del pedido desde el log: {ex.Message}", ex);
            }
        }
    }
}
