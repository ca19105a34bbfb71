using System;

namespace SELRAZO
{
    /// <summary>
    /// The main window's hook for Rappi order changes: the orders screen invokes it after it
    /// accepts or rejects an order.
    /// </summary>
    public class gbfMain
    {
        public Action CambioEstadoOrdenesRappi;
    }
}
