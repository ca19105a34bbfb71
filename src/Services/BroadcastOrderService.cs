using System;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace SELRAZO.Services
{
    /// <summary>
    /// Sends new orders to the delivery dashboard. This program has no dashboard connected, so a
    /// batch is written to the console, the channel the order screens report on.
    /// </summary>
    public class BroadcastOrderService
    {
        public static BroadcastOrderService Instance { get; } = new BroadcastOrderService();

        public Task NotifyOrdersBatch(object ordenes)
        {
            Console.WriteLine("Órdenes para el tablero de domicilios: " + JsonConvert.SerializeObject(ordenes));
            return Task.CompletedTask;
        }
    }
}
