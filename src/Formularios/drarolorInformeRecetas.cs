namespace SELRAZO.Formularios
{
    /// <summary>
    /// The recipes report (Informes.drarolorRecetas) as the item masters open it.
    /// </summary>
    public class drarolorInformeRecetas : Informes.drarolorRecetas
    {
    }
}
