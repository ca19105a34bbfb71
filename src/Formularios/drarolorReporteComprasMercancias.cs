namespace SELRAZO.Formularios
{
    /// <summary>
    /// The printout of the merchandise purchase whose number it is given: the launcher's "ComprasMercancias" report.
    /// </summary>
    public class drarolorReporteComprasMercancias : drarolorReportes
    {
        public drarolorReporteComprasMercancias(string pnumero)
            : base("ComprasMercancias", ParametroNumero(pnumero), false)
        {
        }
    }
}
