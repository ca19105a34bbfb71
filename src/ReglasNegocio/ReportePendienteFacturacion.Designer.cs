using System;

namespace SELRAZO.ReglasNegocio
{
    /// <summary>
    /// Clase para representar un reporte de documentos pendientes de facturación
    /// </summary>
    public class ReportePendienteFacturacion
    {
        /// <summary>
        /// Identificador único del reporte
        /// </summary>
        public int ReporteID { get; set; }

        /// <summary>
        /// Periodo de facturación
        /// </summary>
        public string Periodo { get; set; }

        /// <summary>
        /// NIT del cliente
        /// </summary>
        public string ClienteNIT { get; set; }

        /// <summary>
        /// Razón social del cliente
        /// </summary>
        public string ClienteRazonSocial { get; set; }

        /// <summary>
        /// Nombre comercial del cliente
        /// </summary>
        public string ClienteNombreComercial { get; set; }

        /// <summary>
        /// Valor total
        /// </summary>
        public decimal ValorTotal { get; set; }

        /// <summary>
        /// Total de documentos en el periodo
        /// </summary>
        public int TotalDocumentos { get; set; }

        /// <summary>
        /// Cantidad de documentos procesados exitosamente
        /// </summary>
        public int DocumentosExitosos { get; set; }

        /// <summary>
        /// Fecha del envío
        /// </summary>
        public DateTime FechaEnvio { get; set; }

        /// <summary>
        /// Indica si el cliente ya fue facturado
        /// </summary>
        public bool Facturado { get; set; }
    }
}
