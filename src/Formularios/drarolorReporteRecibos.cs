namespace SELRAZO.Formularios
{
    /// <summary>
    /// The printout of the cash receipt whose number it is given: the launcher's "Recibos" report.
    /// </summary>
    public class drarolorReporteRecibos : drarolorReportes
    {
        public drarolorReporteRecibos(string pnumero)
            : base("Recibos", ParametroNumero(pnumero), false)
        {
        }
    }
}
