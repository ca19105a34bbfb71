using System;
using System.Data;

namespace SELRAZO.Clases
{
    /// <summary>
    /// The order list shared by the screens: one row per order action, with its waiter, customer,
    /// state and notes.
    /// </summary>
    public static class clspedidos
    {
        public static DataTable gdtbDatos = CrearTabla();

        private static DataTable CrearTabla()
        {
            DataTable dt = new DataTable("pedidos");
            dt.Columns.Add("id_pedido", typeof(long));
            dt.Columns.Add("fecha_hora", typeof(DateTime));
            dt.Columns.Add("vendedor", typeof(string));
            dt.Columns.Add("tipo_pedido", typeof(string));
            dt.Columns.Add("nombre_cliente", typeof(string));
            dt.Columns.Add("estado", typeof(string));
            dt.Columns.Add("notas", typeof(string));
            dt.Columns.Add("total_carrito", typeof(decimal));
            return dt;
        }
    }
}
