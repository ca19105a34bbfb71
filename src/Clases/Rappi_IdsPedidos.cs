using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace SELRAZO.Clases
{
    /// <summary>
    /// The ids of the Rappi orders the orders screen follows: the state each order has in
    /// RappiPedidos, the orders still waiting for an answer, and the orders in FIRE follow-up with
    /// their phase (1 accepted, 2 preparing, 3 waiting for the courier, 4 on the way, 5 done).
    /// </summary>
    public static class Rappi_IdsPedidos
    {
        private static readonly List<string> ordenesPendientes = new List<string>();
        private static readonly Dictionary<string, int> ordenesFire = new Dictionary<string, int>();

        public static string GetRappiOrderStatus(string orderId)
        {
            DataTable dt = AccesoDatos.clsAccesoDatos.EjecutarQryParameter(
                "SELECT Estado FROM RappiPedidos WHERE OrderId = @orderId", new SqlParameter("@orderId", orderId ?? ""));
            return dt != null && dt.Rows.Count > 0 ? dt.Rows[0]["Estado"].ToString() : "";
        }

        public static void ActualizarOrdenesPendientes(List<string> pendientes)
        {
            lock (ordenesPendientes)
            {
                ordenesPendientes.Clear();
                ordenesPendientes.AddRange(pendientes);
            }
        }

        /// <summary>
        /// Records the state of the order at the time the store answered it.
        /// </summary>
        public static void ActualizarEstadoPedido(string orderId, string estado)
        {
            AccesoDatos.clsAccesoDatos.EjecutarQryParameter(
                "UPDATE RappiPedidos SET Estado = @estado, FechaRespuesta = @fecha WHERE OrderId = @orderId",
                new SqlParameter("@estado", estado), new SqlParameter("@fecha", DateTime.Now), new SqlParameter("@orderId", orderId ?? ""));
        }

        public static bool OrdenFire(string orderId)
        {
            lock (ordenesFire) return ordenesFire.ContainsKey(orderId ?? "");
        }

        /// <summary>
        /// Moves a FIRE order to its next phase and returns it.
        /// </summary>
        public static int AvanzarOrdenFire(string orderId)
        {
            lock (ordenesFire)
            {
                int fase;
                ordenesFire.TryGetValue(orderId, out fase);
                ordenesFire[orderId] = fase + 1;
                return fase + 1;
            }
        }

        public static int GetOrdenFireFase(string orderId)
        {
            int fase;
            lock (ordenesFire) ordenesFire.TryGetValue(orderId ?? "", out fase);
            return fase;
        }

        public static void RemoverOrdenFire(string orderId)
        {
            lock (ordenesFire) ordenesFire.Remove(orderId ?? "");
        }

        /// <summary>
        /// The order id as the number the order list keeps (0 when it is not a number).
        /// </summary>
        public static long ConvertOrderId(string orderId)
        {
            long numero;
            return long.TryParse(orderId, out numero) ? numero : 0;
        }
    }
}
