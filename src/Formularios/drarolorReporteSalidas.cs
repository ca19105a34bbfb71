namespace SELRAZO.Formularios
{
    /// <summary>
    /// The printout of the stock exit whose number it is given: the launcher's "Salidas" report.
    /// </summary>
    public class drarolorReporteSalidas : drarolorReportes
    {
        public drarolorReporteSalidas(string pnumero)
            : base("Salidas", ParametroNumero(pnumero), false)
        {
        }
    }
}
