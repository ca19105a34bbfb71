namespace SELRAZO.Formularios
{
    /// <summary>
    /// The printout of the stock entry (inventory receipt) whose number it is given: the launcher's "Entradas" report.
    /// </summary>
    public class drarolorReporteEntradas : drarolorReportes
    {
        public drarolorReporteEntradas(string pnumero)
            : base("Entradas", ParametroNumero(pnumero), false)
        {
        }
    }
}
