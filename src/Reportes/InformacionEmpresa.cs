namespace SELRAZO.Reportes
{
    /// <summary>
    /// Clase para almacenar la información de la empresa que se mostrará en reportes
    /// </summary>
    public class InformacionEmpresa
    {
        /// <summary>
        /// Plain data holder with no validation. Any of these values may be null if the caller
        /// never sets them, so report code must handle missing fields.
        /// </summary>
        public string Nit { get; set; }
        public string RazonSocial { get; set; }
        public string NombreComercial { get; set; }
        public string Direccion { get; set; }
        public string Telefono { get; set; }
        public string Celular { get; set; }
        public string Email { get; set; }
    }
}
