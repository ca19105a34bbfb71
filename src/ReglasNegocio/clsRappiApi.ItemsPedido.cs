using System;
using System.Data.SqlClient;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace SELRAZO.ReglasNegocio
{
    public partial class clsRappiApi
    {
        /// <summary>
        /// Inserts one order line and returns its new row id; a failure is logged and thrown on to
        /// the caller. Callers can pass that id as itemPadreId so toppings point at their product,
        /// and null marks a top-level item.
        /// </summary>
        private int ProcesarItemPedido(SqlConnection sqlCon, string orderId, dynamic item, int? itemPadreId)
        {
            try
            {
                // Extraer datos del item
                string sku = item.sku?.ToString() ?? "";
                string nombre = item.name?.ToString() ?? "";
                string tipoItem = item.type?.ToString() ?? "product";
                
                // Extraer ToppingId y ToppingCategoryId (null si no existen)
                string toppingId = item.toppingId != null ? item.toppingId.ToString() : null;
                string toppingCategoryId = item.toppingCategoryId != null ? item.toppingCategoryId.ToString() : null;
                // Optional fields stay null rather than empty so the insert below writes SQL NULL.
                string comentarios = item.comments != null ? item.comments.ToString() : null;
                
                decimal cantidad = 0;
                decimal precio = 0;

                // A missing or unconvertible quantity falls back to 1, so the line still counts as
                // one unit instead of zero.
                try { cantidad = Convert.ToDecimal(item.quantity); } catch { cantidad = 1; }
                // A missing or unconvertible price is stored as 0.
                try { precio = Convert.ToDecimal(item.price); } catch { precio = 0; }

                // Guardar JSON completo del item
                string jsonItem = Newtonsoft.Json.JsonConvert.SerializeObject(item);

                // Insertar item
                SqlCommand cmd = new SqlCommand(@"INSERT INTO RappiPedidosItems (OrderId, Sku, Nombre, Cantidad, PrecioUnitario, JsonItem, TipoItem, ItemPadreId, ToppingId, ToppingCategoryId, Comentarios)
        OUTPUT INSERTED.Id
        VALUES (@orderId, @sku, @nombre, @cantidad, @precio, @jsonItem, @tipoItem, @itemPadreId, @toppingId, @toppingCategoryId, @comentarios)", sqlCon);
                cmd.Parameters.AddWithValue("@orderId", orderId);
                cmd.Parameters.AddWithValue("@sku", sku);
                cmd.Parameters.AddWithValue("@nombre", nombre);
                cmd.Parameters.AddWithValue("@cantidad", cantidad);
                cmd.Parameters.AddWithValue("@precio", precio);
                cmd.Parameters.AddWithValue("@jsonItem", jsonItem);
                cmd.Parameters.AddWithValue("@tipoItem", tipoItem);
                cmd.Parameters.AddWithValue("@itemPadreId", itemPadreId.HasValue ? (object)itemPadreId.Value : DBNull.Value);
                cmd.Parameters.AddWithValue("@toppingId", (object)toppingId ?? DBNull.Value);
                cmd.Parameters.AddWithValue("@toppingCategoryId", (object)toppingCategoryId ?? DBNull.Value);
                cmd.Parameters.AddWithValue("@comentarios", (object)comentarios ?? DBNull.Value);
                
                // OUTPUT INSERTED.Id makes the insert itself return the new identity, so no second
                // query is needed.
                int itemId = (int)cmd.ExecuteScalar();

                Console.WriteLine($"Item procesado: {nombre} (SKU: {sku}, Tipo: {tipoItem}, ID: {itemId})");
                
                return itemId;
            }
            catch (Exception ex)
            {
                // Thrown on so the caller removes the incomplete order and a later save retries it.
                Console.WriteLine($"Error al procesar item: {ex.Message}");
                throw;
            }
        }
    }
}
