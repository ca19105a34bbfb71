// Stand-in for DIANCore (BillingManager, DIANService, IDIANService), the electronic invoicing
// client of the tax authority (DIAN), which cannot be reached from here. It reads the document the
// callers name from the program's database (connection string "globalConexion"), computes its
// CUFE (invoices) or CUDE (credit notes) with the authority's published SHA-384 formula from the
// document's own fields, writes the document as XML to the configured folder, records the code
// (and, once transmitted, the transmission) in the database where the program reads it back, and
// answers from that input. Settings: "clave_tecnica_dian" (technical key when the document's
// numbering has none), "pin_software_dian" (software PIN for the CUDE), "tipoambiente_dian"
// (1 production, 2 testing; 2 when unset) and "RutaPDFs" (where ProcesarFactura leaves the QR image).
using System;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using System.Xml.Linq;
using ZXing;
using ZXing.Common;

namespace DIANCore
{
    public interface IDIANService
    {
        void ConfigurarRutaPDF(string rutaPDF);

        Task<string> TransmitirFactura(string numeroFactura);

        Task<string> TransmitirNotaCredito(string numeroNotaCredito);
    }

    public class DIANService : IDIANService
    {
        private readonly string claveTecnica;
        private string carpeta;

        public DIANService(string claveTecnica)
        {
            this.claveTecnica = claveTecnica;
            carpeta = DocumentoElectronico.Ruta(ConfigurationManager.AppSettings["RutaPDFs"]);
        }

        /// <summary>The folder the documents are written to.</summary>
        public void ConfigurarRutaPDF(string rutaPDF)
        {
            carpeta = DocumentoElectronico.Ruta(rutaPDF);
        }

        /// <summary>Answers "OK" once the invoice is written, else the reason it could not be.</summary>
        public Task<string> TransmitirFactura(string numeroFactura)
        {
            return Task.Run(() => Transmitir(() => DocumentoElectronico.Factura(numeroFactura, claveTecnica), "la factura " + numeroFactura));
        }

        /// <summary>Answers "OK" once the credit note is written, else the reason it could not be.</summary>
        public Task<string> TransmitirNotaCredito(string numeroNotaCredito)
        {
            return Task.Run(() => Transmitir(() => DocumentoElectronico.NotaCredito(numeroNotaCredito), "la nota crédito " + numeroNotaCredito));
        }

        private string Transmitir(Func<DocumentoElectronico> leer, string descripcion)
        {
            try
            {
                DocumentoElectronico documento = leer();
                if (documento == null) return "No se encontró " + descripcion;
                documento.EscribirXml(carpeta);
                documento.Registrar(true);
                return "OK";
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }
    }

    public class BillingManager
    {
        private readonly string claveTecnica;

        public BillingManager(string claveTecnica)
        {
            this.claveTecnica = claveTecnica;
        }

        public class FacturaResult
        {
            public bool Success { get; set; }

            public string Error { get; set; }

            public string CUFE { get; set; }

            /// <summary>The QR image that goes on the printed invoice.</summary>
            public string QRPath { get; set; }
        }

        /// <summary>Computes the invoice's CUFE and draws its QR code.</summary>
        public Task<FacturaResult> ProcesarFactura(string numeroFactura)
        {
            return Task.Run(() =>
            {
                try
                {
                    DocumentoElectronico factura = DocumentoElectronico.Factura(numeroFactura, claveTecnica);
                    if (factura == null)
                        return new FacturaResult { Success = false, Error = "No se encontró la factura " + numeroFactura };
                    string qr = factura.EscribirQR(DocumentoElectronico.Ruta(ConfigurationManager.AppSettings["RutaPDFs"]));
                    factura.Registrar(false);
                    return new FacturaResult { Success = true, CUFE = factura.Codigo, QRPath = qr };
                }
                catch (Exception ex)
                {
                    return new FacturaResult { Success = false, Error = ex.Message };
                }
            });
        }
    }

    /// <summary>An invoice or credit note as read from the database, with its CUFE or CUDE.</summary>
    internal class DocumentoElectronico
    {
        private static readonly CultureInfo Invariante = CultureInfo.InvariantCulture;

        public bool EsNota;
        public string Numero;
        public DateTime Fecha;
        public DateTime Hora;
        public decimal ValorBruto;
        public decimal Iva;
        public decimal Consumo;
        public decimal Total;
        public string NitEmisor;
        public string NitAdquiriente;
        public string TipoAmbiente;
        public string Codigo;
        /// <summary>Its type in fe_documentos: F (FP on an electronic POS numbering), or the note's NC/ND.</summary>
        public string Tipo;

        public static string Ruta(string ruta)
        {
            if (string.IsNullOrEmpty(ruta)) ruta = "PDFs";
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ruta);
        }

        public static DocumentoElectronico Factura(string numero, string claveTecnica)
        {
            DataTable datos = Consultar(@"SELECT f.Numero, f.Fecha, f.FechaCreacion, f.Nit, f.subtotal, f.valoriva, f.valorimpoconsumo, f.total, c.clavetecnica, c.fepos
                                          FROM Facturas1 f LEFT JOIN Consecutivos c ON c.IdConsecutivo = f.IdConsecutivo
                                          WHERE f.Numero = @numero", numero);
            if (datos.Rows.Count == 0) return null;
            DataRow fila = datos.Rows[0];

            if (string.IsNullOrEmpty(claveTecnica)) claveTecnica = Convert.ToString(fila["clavetecnica"]);
            if (string.IsNullOrEmpty(claveTecnica)) claveTecnica = ConfigurationManager.AppSettings["clave_tecnica_dian"];
            if (string.IsNullOrEmpty(claveTecnica))
                throw new Exception("No se ha configurado la clave técnica DIAN ni en el consecutivo ni en el archivo de configuración");

            DocumentoElectronico factura = Leer(fila, false, Decimal(fila["subtotal"]), Decimal(fila["valoriva"]), Decimal(fila["valorimpoconsumo"]));
            factura.Codigo = factura.Calcular(claveTecnica);
            factura.Tipo = Equals(fila["fepos"], true) ? "FP" : "F";
            return factura;
        }

        public static DocumentoElectronico NotaCredito(string numero)
        {
            DataTable datos = Consultar(@"SELECT n.Numero, n.Fecha, n.FechaCreacion, n.Nit, n.subtotal, n.totaliva, n.totalimpoconsumo, n.total, n.tiponota
                                          FROM Notas_CxC1 n WHERE n.Numero = @numero", numero);
            if (datos.Rows.Count == 0) return null;
            DataRow fila = datos.Rows[0];

            DocumentoElectronico nota = Leer(fila, true, Decimal(fila["subtotal"]), Decimal(fila["totaliva"]), Decimal(fila["totalimpoconsumo"]));
            nota.Codigo = nota.Calcular(ConfigurationManager.AppSettings["pin_software_dian"] ?? "");
            nota.Tipo = Convert.ToString(fila["tiponota"]);
            return nota;
        }

        private static DocumentoElectronico Leer(DataRow fila, bool esNota, decimal bruto, decimal iva, decimal consumo)
        {
            DateTime fecha = fila["Fecha"] == DBNull.Value ? DateTime.Today : Convert.ToDateTime(fila["Fecha"]);
            DataTable empresa = Consultar("SELECT TOP 1 Nit FROM InformacionEmpresa", null);
            if (empresa.Rows.Count == 0) throw new Exception("Registre la información de la empresa");

            string ambiente = ConfigurationManager.AppSettings["tipoambiente_dian"];
            return new DocumentoElectronico
            {
                EsNota = esNota,
                Numero = Convert.ToString(fila["Numero"]).Trim(),
                Fecha = fecha,
                Hora = fila["FechaCreacion"] == DBNull.Value ? fecha : Convert.ToDateTime(fila["FechaCreacion"]),
                ValorBruto = bruto,
                Iva = iva,
                Consumo = consumo,
                Total = Decimal(fila["total"]),
                NitEmisor = SinDigitoVerificacion(empresa.Rows[0]["Nit"]),
                NitAdquiriente = SinDigitoVerificacion(fila["Nit"]),
                TipoAmbiente = string.IsNullOrEmpty(ambiente) ? "2" : ambiente
            };
        }

        /// <summary>
        /// SHA-384 of number, date, time, value before taxes, 01 + VAT, 04 + consumption tax,
        /// 03 + ICA, total, issuer NIT, buyer id, the technical key (the software PIN for a credit
        /// note) and the environment, amounts with two decimals.
        /// </summary>
        private string Calcular(string clave)
        {
            string cadena = Numero + Fecha.ToString("yyyy-MM-dd", Invariante) + HoraDian
                + Monto(ValorBruto) + "01" + Monto(Iva) + "04" + Monto(Consumo) + "03" + Monto(0m)
                + Monto(Total) + NitEmisor + NitAdquiriente + clave + TipoAmbiente;
            using (SHA384 sha = SHA384.Create())
            {
                StringBuilder hex = new StringBuilder();
                foreach (byte b in sha.ComputeHash(Encoding.UTF8.GetBytes(cadena)))
                    hex.Append(b.ToString("x2"));
                return hex.ToString();
            }
        }

        private string HoraDian
        {
            get { return Hora.ToString("HH:mm:ss", Invariante) + "-05:00"; }
        }

        private string TextoQR
        {
            get
            {
                string consulta = TipoAmbiente == "1" ? "https://catalogo-vpfe.dian.gov.co" : "https://catalogo-vpfe-hab.dian.gov.co";
                return "NumFac: " + Numero + "\nFecFac: " + Fecha.ToString("yyyy-MM-dd", Invariante) + "\nHorFac: " + HoraDian
                    + "\nNitFac: " + NitEmisor + "\nDocAdq: " + NitAdquiriente + "\nValFac: " + Monto(ValorBruto)
                    + "\nValIva: " + Monto(Iva) + "\nValOtroIm: " + Monto(Consumo) + "\nValTolFac: " + Monto(Total)
                    + "\nCUFE: " + Codigo + "\nQRCode: " + consulta + "/document/searchqr?documentkey=" + Codigo;
            }
        }

        public string EscribirQR(string carpeta)
        {
            Directory.CreateDirectory(carpeta);
            string archivo = Path.Combine(carpeta, "QR_" + NombreArchivo + ".png");
            BarcodeWriter escritor = new BarcodeWriter
            {
                Format = BarcodeFormat.QR_CODE,
                Options = new EncodingOptions { Width = 300, Height = 300, Margin = 1 }
            };
            using (System.Drawing.Bitmap imagen = escritor.Write(TextoQR))
                imagen.Save(archivo, ImageFormat.Png);
            return archivo;
        }

        public string EscribirXml(string carpeta)
        {
            Directory.CreateDirectory(carpeta);
            string archivo = Path.Combine(carpeta, (EsNota ? "nc" : "fv") + NombreArchivo + ".xml");
            new XDocument(new XElement(EsNota ? "CreditNote" : "Invoice",
                new XElement("ID", Numero),
                new XElement("UUID", new XAttribute("schemeName", EsNota ? "CUDE-SHA384" : "CUFE-SHA384"), new XAttribute("schemeID", TipoAmbiente), Codigo),
                new XElement("IssueDate", Fecha.ToString("yyyy-MM-dd", Invariante)),
                new XElement("IssueTime", HoraDian),
                new XElement("SupplierParty", NitEmisor),
                new XElement("CustomerParty", NitAdquiriente),
                new XElement("TaxTotal", new XAttribute("schemeID", "01"), Monto(Iva)),
                new XElement("TaxTotal", new XAttribute("schemeID", "04"), Monto(Consumo)),
                new XElement("LineExtensionAmount", Monto(ValorBruto)),
                new XElement("PayableAmount", Monto(Total)),
                new XElement("QRCode", TextoQR))).Save(archivo);
            return archivo;
        }

        /// <summary>
        /// Records the CUFE/CUDE on the invoice (Facturas1) or note (Notas_CxC1); once transmitted
        /// also its transmitidodian flag, and the transmitted flag, date and code on the
        /// fe_documentos row of the document and its type, which the program queued when it saved it.
        /// </summary>
        public void Registrar(bool transmitido)
        {
            string sql = "UPDATE " + (EsNota ? "Notas_CxC1" : "Facturas1") + " SET cufe = @cufe" + (transmitido ? ", transmitidodian = 1" : "") + " WHERE Numero = @numero";
            if (transmitido)
                sql += "; UPDATE fe_documentos SET transmitido = 1, fechatransmitido = @fecha, cufe = @cufe WHERE documento = @numero AND tipo = @tipo";
            using (SqlConnection conexion = new SqlConnection(ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString))
            using (SqlCommand comando = new SqlCommand(sql, conexion))
            {
                comando.Parameters.AddWithValue("@cufe", Codigo);
                comando.Parameters.AddWithValue("@numero", Numero);
                comando.Parameters.AddWithValue("@tipo", Tipo);
                comando.Parameters.AddWithValue("@fecha", DateTime.Now);
                conexion.Open();
                comando.ExecuteNonQuery();
            }
        }

        private string NombreArchivo
        {
            get
            {
                string nombre = Numero;
                foreach (char c in Path.GetInvalidFileNameChars())
                    nombre = nombre.Replace(c, '_');
                return nombre;
            }
        }

        private static DataTable Consultar(string sql, string numero)
        {
            DataTable datos = new DataTable();
            using (SqlConnection conexion = new SqlConnection(ConfigurationManager.ConnectionStrings["globalConexion"].ConnectionString))
            using (SqlDataAdapter adaptador = new SqlDataAdapter(sql, conexion))
            {
                if (numero != null) adaptador.SelectCommand.Parameters.AddWithValue("@numero", numero);
                adaptador.Fill(datos);
            }
            return datos;
        }

        private static decimal Decimal(object valor)
        {
            return valor == null || valor == DBNull.Value ? 0m : Convert.ToDecimal(valor);
        }

        private static string Monto(decimal valor)
        {
            return Math.Round(valor, 2, MidpointRounding.AwayFromZero).ToString("0.00", Invariante);
        }

        /// <summary>The id number alone: the part before a dash, digits only.</summary>
        private static string SinDigitoVerificacion(object nit)
        {
            string texto = Convert.ToString(nit).Trim();
            int guion = texto.IndexOf('-');
            if (guion >= 0) texto = texto.Substring(0, guion);
            StringBuilder digitos = new StringBuilder();
            foreach (char c in texto)
                if (char.IsDigit(c)) digitos.Append(c);
            return digitos.ToString();
        }
    }
}
