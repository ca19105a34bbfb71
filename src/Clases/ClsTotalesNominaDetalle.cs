/*
 * Holds five double totals as public auto-properties with no logic; each starts at 0.0, and
 * because they are double, sums may show binary rounding.
 */
namespace SELRAZO.Clases
{
    public class ClsTotalesNominaDetalle
    {
        public double mTotalComprasCreditoCreditoIVA { get; set; }
        public double mTotalComprasContadoIVA { get; set; }
        public double mTotalComprasCreditoSinIVA { get; set; }
        public double mTotalComprasContadoSinIVA { get; set; }
        public double mTotalReservarDisponibilidadVenta { get; set; }
    }
}
