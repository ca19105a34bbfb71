using SELRAZO.Formularios;

namespace SELRAZO.Informes
{
    /// <summary>
    /// The list of item groups, opened from the groups master: the launcher's "Grupos" report.
    /// </summary>
    public class drarolorInformeGrupos : drarolorReportes
    {
        public drarolorInformeGrupos()
            : base("Grupos")
        {
        }
    }
}
