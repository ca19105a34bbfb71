namespace SELRAZO.ReglasNegocio
{
    /// <summary>
    /// Clase para manejar datos temporales del cliente en pedidos a domicilio
    /// Estos datos NO se guardan en la tabla Referencias
    /// </summary>
    public static class ClienteTemporalDomicilio
    {
        /// <summary>
        /// Nombre del cliente temporal
        /// </summary>
        public static string NombreCliente { get; set; }
        
        /// <summary>
        /// Dirección del cliente temporal (no se guarda en tabla)
        /// </summary>
        public static string DireccionCliente { get; set; }
        
        /// <summary>
        /// Teléfono del cliente temporal
        /// </summary>
        public static string TelefonoCliente { get; set; }
        
        /// <summary>
        /// Indica si el pedido actual usa datos temporales del cliente
        /// </summary>
        public static bool UsaClienteTemporal { get; set; }
        
        /// <summary>
        /// Limpia todos los datos temporales
        /// </summary>
        public static void LimpiarDatos()
        {
            // Static state is shared by the whole process. It stays set across orders until this
            // method runs, so call it after each delivery order finishes.
            NombreCliente = string.Empty;
            DireccionCliente = string.Empty;
            TelefonoCliente = string.Empty;
            // Clearing this flag is what marks the temporary data as unused. The strings are reset
            // to empty, not null.
            UsaClienteTemporal = false;
        }
    }
}
