namespace SELRAZO.Clases
{
    /// <summary>
    /// The customer of a sale as the order detail window shows it.
    /// </summary>
    public class ventasCliente
    {
        public string nombre_completo { get; set; }
        public string nombre { get; set; }
        public string apellido { get; set; }
        public string telefono { get; set; }
        public string direccion { get; set; }
        public string aclaraciones { get; set; }
    }
}
