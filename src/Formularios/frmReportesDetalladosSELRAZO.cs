/*
 * Declares plain data holders with no behaviour of their own beyond two derived flags.
 * ReporteCompleto, DetalleJSON and ClienteInfo use snake_case property names that match JSON keys
 * so Json.NET can fill them. DetalleInfo and DatosFacturacionWeb carry the same counts and totals
 * under PascalCase names.
 */
using DevExpress.XtraEditors;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Data.SqlClient;
using System.IO.Compression;
using System.Windows.Forms;
using SELRAZO.Reportes;

namespace SELRAZO.Formularios
{
    // ================================
    // CLASES AUXILIARES
    // ================================

    // Clase para deserializar el reporte completo desde JSON
    public class ReporteCompleto
    {
        public int id { get; set; }
        public string periodo { get; set; }
        public int cliente_id { get; set; }
        public decimal valor_total { get; set; }
        /// <summary>
        /// Typed as object, so Json.NET stores whatever JSON value arrives (a JObject, a JArray or
        /// a primitive), and it must be converted before the counts can be read.
        /// </summary>
        public object detalle_facturas { get; set; }
        public object detalle_gastos { get; set; }
        /// <summary>
        /// Stays null when the JSON has no cliente key.
        /// </summary>
        public ClienteInfo cliente { get; set; }
        public bool facturado { get; set; }
        public string numero_factura { get; set; }
        public string fecha_facturacion { get; set; }
        public string estado_facturacion { get; set; }
    }

    /// <summary>
    /// Any key missing from the JSON leaves its property at 0.
    /// </summary>
    public class DetalleJSON
    {
        public int total_documentos { get; set; }
        public int documentos_exitosos { get; set; }
        public decimal total_valor { get; set; }
    }

    public class DetalleInfo
    {
        public int TotalDocumentos { get; set; } = 0;
        public int DocumentosExitosos { get; set; } = 0;

        /// <summary>
        /// ValorTotal only reads and writes this field, so it acts like an auto-property.
        /// </summary>
        private decimal valorTotalReal = 0;

        public decimal ValorTotal
        {
            get { return valorTotalReal; }
            set { valorTotalReal = value; }
        }
    }

    public class ClienteInfo
    {
        public string razon_social { get; set; }
        public string nombre_comercial { get; set; }
        public string nit { get; set; }
    }

    // Clase para almacenar datos de facturación
    public class DatosFacturacionWeb
    {
        public string NIT { get; set; }
        public string RazonSocial { get; set; }
        public string NombreComercial { get; set; }
        public string Periodo { get; set; }

        public int TotalDocumentosFacturas { get; set; }
        public int DocumentosExitososFacturas { get; set; }
        public decimal ValorTotalFacturas { get; set; }

        public int TotalDocumentosGastos { get; set; }
        public int DocumentosExitososGastos { get; set; }
        public decimal ValorTotalGastos { get; set; }

        /// <summary>
        /// Depends only on the success count, so 5 total documents with 0 successful gives false
        /// whatever ValorTotalFacturas holds.
        /// </summary>
        public bool TieneFacturas { get { return DocumentosExitososFacturas > 0; } }
        /// <summary>
        /// Follows the same rule as TieneFacturas, using the expense counts.
        /// </summary>
        public bool TieneGastos { get { return DocumentosExitososGastos > 0; } }
    }
}
