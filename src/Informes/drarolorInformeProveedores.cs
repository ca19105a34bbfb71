using SELRAZO.Formularios;

namespace SELRAZO.Informes
{
    /// <summary>
    /// The list of suppliers, opened from the suppliers master: the launcher's "Proveedores"
    /// report.
    /// </summary>
    public class drarolorInformeProveedores : drarolorReportes
    {
        public drarolorInformeProveedores()
            : base("Proveedores")
        {
        }
    }
}
