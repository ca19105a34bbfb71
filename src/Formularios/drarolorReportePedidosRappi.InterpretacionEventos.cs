/*
 * Turns the raw courier-type and order-event codes of a Rappi order into Spanish text for display
 * and into short bracketed tags. The three helpers share no state and can be called in any order.
 * Each compares codes in lower case, returns a fixed fallback for null or empty input, and
 * otherwise passes unknown codes through.
 */
namespace SELRAZO.Formularios
{
    public partial class drarolorReportePedidosRappi : System.Windows.Forms.Form
    {
        /// <summary>
        /// Maps four known courier types to display names. Any other value is returned exactly as
        /// given, keeping its casing, so "BIKE" stays "BIKE".
        /// </summary>
        private string InterpretarTipoRepartidor(string tipo)
        {
            // This check must come before ToLower, which would throw on null.
            if (string.IsNullOrEmpty(tipo)) return "No especificado";
            
            switch (tipo.ToLower())
            {
                case "rappitendero":
                    return "Rappitendero";
                case "courier":
                    return "Mensajero";
                case "delivery":
                    return "Repartidor";
                case "express":
                    return "Express";
                default:
                    return tipo;
            }
        }

        /// <summary>
        /// Gives a customer-facing sentence for each known event code. An unrecognised code is
        /// shown raw rather than hidden, so new event types still appear in the report.
        /// </summary>
        private string InterpretarEventoParaCliente(string evento)
        {
            if (string.IsNullOrEmpty(evento)) return "Evento desconocido";
            
            switch (evento.ToLower())
            {
                case "taken_visible_order":
                    return "Pedido confirmado y repartidor asignado";
                case "ready_for_pick_up":
                    return "Pedido listo para recoger en la tienda";
                case "replace_storekeeper":
                    return "Nuevo repartidor asignado al pedido";
                case "domiciliary_in_store":
                    return "Repartidor ha llegado a la tienda";
                case "hand_to_domiciliary":
                    return "Pedido entregado al repartidor";
                case "arrive":
                    return "Repartidor ha llegado al destino";
                case "close_order":
                    return "Pedido completado exitosamente";
                case "cancel_by_user":
                    return "Pedido cancelado por el cliente";
                case "canceled_with_charge":
                    return "Pedido cancelado (con cargo por cancelación)";
                case "cancel_without_charges":
                    return "Pedido cancelado sin cargos adicionales";
                case "cancel_by_support":
                    return "Pedido cancelado por atención al cliente de Rappi";
                case "cancel_by_support_with_charge":
                    return "Pedido cancelado por soporte (con cargo aplicado)";
                case "cancel_by_application_user":
                    return "Pedido cancelado por el comercio aliado";
                case "canceled_from_cms":
                    return "Pedido cancelado por administración de Rappi";
                case "canceled_by_fraud_automation":
                    return "Pedido cancelado por detección automática de fraude";
                case "canceled_store_closed":
                    return "Pedido cancelado - tienda cerrada";
                case "cancel_by_sk_with_charge":
                    return "Pedido cancelado por el repartidor (con cargo)";
                default:
                    return evento;
            }
        }

        /// <summary>
        /// Gives a short tag for an event. Only non-cancel events get their own case; cancellations
        /// are caught by the default branch.
        /// </summary>
        private string ObtenerIconoEvento(string evento)
        {
            if (string.IsNullOrEmpty(evento)) return "[INFO]";
            
            switch (evento.ToLower())
            {
                case "taken_visible_order":
                    return "[OK]";
                case "ready_for_pick_up":
                    return "[LISTO]";
                case "domiciliary_in_store":
                    return "[TIENDA]";
                case "hand_to_domiciliary":
                    return "[ENTREGADO]";
                case "arrive":
                    return "[LLEGADA]";
                case "close_order":
                    return "[COMPLETADO]";
                case "replace_storekeeper":
                    return "[CAMBIO]";
                default:
                    // Every cancellation code listed in InterpretarEventoParaCliente contains
                    // "cancel", so each one gets this tag. This test runs on the original string
                    // and is case-sensitive, unlike the switch: "cancel_by_user" matches, but
                    // "CANCEL_X" falls to "[INFO]".
                    if (evento.Contains("cancel")) return "[CANCELADO]";
                    return "[INFO]";
            }
        }
    }
}
