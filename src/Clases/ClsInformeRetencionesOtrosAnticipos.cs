/*
 * Holds the same members as ClsInformeRetenciones, with the same names and types, again as public
 * auto-properties with no logic. Decimal members default to 0 and strings to null.
 */
namespace SELRAZO.Clases
{
    /// <summary>
    /// The two classes share no base type or interface, so an instance of one cannot stand in for
    /// the other; moving data between them means copying each property.
    /// </summary>
    public class ClsInformeRetencionesOtrosAnticipos
    {
        public decimal IdComprobante { get; set; }
        public decimal AñoGravable { get; set; }
        public string Identificacion { get; set; }
        public string Sucursal { get; set; }
        public string RazonSocial { get; set; }
        public string Direccion { get; set; }
        public string Departamento { get; set; }
        public string Municipio { get; set; }
        public string IdCiudad { get; set; }
        public string Telefono { get; set; }
        public string IdPais { get; set; }
        public decimal Periodo { get; set; }
        public string ConceptoRetencion { get; set; }
        public decimal BaseRetencion { get; set; }
        public decimal PorIVA { get; set; }
        public decimal PorRetencionFuente { get; set; }
        public decimal IVA { get; set; }
        public decimal RetencionFuente { get; set; }
        public decimal Manual { get; set; }
        public decimal Director { get; set; }
        public string IdConceptoRetencionFuente { get; set; }
        public decimal BaseRetencionIVA { get; set; }
        public decimal BaseIVA { get; set; }
        public decimal RetencionIVA { get; set; }
        public string IdConceptoRetencionIVA { get; set; }
        public decimal PorRetencionIVA { get; set; }
        public string Empresa { get; set; }
        public string Codigo { get; set; }
        public string NIT { get; set; }
        /// <summary>
        /// As in the sibling class, IdUsuario is the only int member.
        /// </summary>
        public int IdUsuario { get; set; }                
        public string CentroCosto { get; set; }
    }
}
