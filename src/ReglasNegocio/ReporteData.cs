/*
 * Plain data carriers for one period's report. ReporteData groups company data, overall
 * statistics, the full text and separate details for invoices and expenses. The VPS report sender
 * reads these objects to build its JSON payload and serializes the whole graph when it queues a
 * report for retry.
 */
using System;

namespace SELRAZO.ReglasNegocio
{
    public class ReporteData
    {
        public string Periodo { get; set; }
        public DateTime FechaGeneracion { get; set; }
        /// <summary>
        /// Sending ignores this property and reads company fields from the local InformacionEmpresa
        /// table instead.
        /// </summary>
        public EmpresaInfo Empresa { get; set; }
        /// <summary>
        /// Sending dereferences Estadisticas, DetalleFacturas and DetalleGastos directly, so a null
        /// here makes the send throw and the report ends up queued for retry.
        /// </summary>
        public EstadisticasReporte Estadisticas { get; set; }
        public string ContenidoCompleto { get; set; }
        public DetalleFacturas DetalleFacturas { get; set; }
        public DetalleGastos DetalleGastos { get; set; }
    }
    
    public class EmpresaInfo
    {
        public string RazonSocial { get; set; }
        public string NombreComercial { get; set; }
        public string NIT { get; set; }
        public string Email { get; set; }
        public string Telefono { get; set; }
    }
    
    public class EstadisticasReporte
    {
        public int TotalDocumentos { get; set; }
        public int DocumentosExitosos { get; set; }
        public int DocumentosRecibidos { get; set; }
        public int DocumentosAceptados { get; set; }
        public int DocumentosRechazados { get; set; }
        public decimal TotalSubtotal { get; set; }
        public decimal TotalIVA { get; set; }
        public decimal TotalValor { get; set; }
        public double TasaExito { get; set; }
    }
    
    public class DetalleFacturas
    {
        public int TotalDocumentos { get; set; }
        public int DocumentosExitosos { get; set; }
        public decimal TotalValor { get; set; }
        public double TasaExito { get; set; }
    }
    
    public class DetalleGastos
    {
        public int TotalDocumentos { get; set; }
        public int DocumentosExitosos { get; set; }
        public decimal TotalValor { get; set; }
        public double TasaExito { get; set; }
    }
}
