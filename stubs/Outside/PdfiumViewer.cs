// Stand-in for PdfiumViewer (PdfDocument), the PDF renderer and printer. It is a plain stand-in:
// the file is read with the served iTextSharp.LGPLv2.Core, which reports its pages and the text on
// them, and printing goes through Windows Forms printing, one printed page per PDF page with that
// page's text in its place.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using iTextSharp.text.pdf;

namespace PdfiumViewer
{
    public class PdfDocument : IDisposable
    {
        private readonly PaginasPdf paginas;

        private PdfDocument(string ruta)
        {
            paginas = new PaginasPdf(ruta);
        }

        public static PdfDocument Load(string path)
        {
            return new PdfDocument(path);
        }

        public int PageCount
        {
            get { return paginas.Cantidad; }
        }

        public PrintDocument CreatePrintDocument()
        {
            return paginas.CrearDocumentoImpresion();
        }

        public void Dispose()
        {
        }
    }

    /// <summary>
    /// The pages of a PDF file as lines of text placed on the page, read once when the file is
    /// loaded. Shared by the PDF stand-ins.
    /// </summary>
    internal class PaginasPdf
    {
        internal class Linea
        {
            public float X;
            public float Y;
            public float Tamano;
            public string Texto;
        }

        internal class Pagina
        {
            public float Ancho;
            public float Alto;
            public List<Linea> Lineas = new List<Linea>();
        }

        private readonly List<Pagina> paginas = new List<Pagina>();

        public PaginasPdf(string ruta)
        {
            PdfReader lector = new PdfReader(ruta);
            try
            {
                for (int n = 1; n <= lector.NumberOfPages; n++)
                {
                    iTextSharp.text.Rectangle tamano = lector.GetPageSize(n);
                    Pagina pagina = new Pagina { Ancho = tamano.Width, Alto = tamano.Height };
                    LeerTexto(lector.GetPageContent(n), pagina);
                    paginas.Add(pagina);
                }
            }
            finally
            {
                lector.Close();
            }
        }

        public int Cantidad
        {
            get { return paginas.Count; }
        }

        /// <summary>
        /// Walks the page's content operators and keeps each text run at the place the text
        /// matrix puts it (x and y in points from the bottom left).
        /// </summary>
        private static void LeerTexto(byte[] contenido, Pagina pagina)
        {
            PdfContentParser analizador = new PdfContentParser(new PrTokeniser(contenido));
            List<PdfObject> operandos = new List<PdfObject>();
            float x = 0, y = 0, xLinea = 0, yLinea = 0, tamano = 10, interlineado = 0;

            while (analizador.Parse(operandos).Count > 0)
            {
                string operador = operandos[operandos.Count - 1].ToString();
                switch (operador)
                {
                    case "BT":
                        x = xLinea = 0; y = yLinea = 0;
                        break;
                    case "Tf":
                        tamano = Numero(operandos, 1);
                        break;
                    case "TL":
                        interlineado = Numero(operandos, 0);
                        break;
                    case "Td":
                    case "TD":
                        xLinea += Numero(operandos, 0); yLinea += Numero(operandos, 1);
                        if (operador == "TD") interlineado = -Numero(operandos, 1);
                        x = xLinea; y = yLinea;
                        break;
                    case "Tm":
                        xLinea = x = Numero(operandos, 4); yLinea = y = Numero(operandos, 5);
                        break;
                    case "T*":
                        yLinea -= interlineado; x = xLinea; y = yLinea;
                        break;
                    case "'":
                    case "\"":
                        yLinea -= interlineado; x = xLinea; y = yLinea;
                        Agregar(pagina, x, y, tamano, Texto(operandos[operandos.Count - 2]));
                        break;
                    case "Tj":
                    case "TJ":
                        string texto = Texto(operandos[0]);
                        Agregar(pagina, x, y, tamano, texto);
                        x += texto.Length * tamano * 0.5f;
                        break;
                }
            }
        }

        private static float Numero(List<PdfObject> operandos, int posicion)
        {
            PdfNumber numero = operandos[posicion] as PdfNumber;
            return numero == null ? 0 : numero.FloatValue;
        }

        private static string Texto(PdfObject objeto)
        {
            PdfString cadena = objeto as PdfString;
            if (cadena != null) return cadena.ToUnicodeString();
            PdfArray arreglo = objeto as PdfArray;
            if (arreglo == null) return "";
            string texto = "";
            foreach (PdfObject parte in arreglo.ArrayList)
            {
                if (parte is PdfString) texto += ((PdfString)parte).ToUnicodeString();
                // A large negative kerning step is a gap between words.
                else if (parte is PdfNumber && ((PdfNumber)parte).FloatValue < -200) texto += " ";
            }
            return texto;
        }

        private static void Agregar(Pagina pagina, float x, float y, float tamano, string texto)
        {
            if (string.IsNullOrEmpty(texto)) return;
            pagina.Lineas.Add(new Linea { X = x, Y = y, Tamano = Math.Abs(tamano) < 1 ? 10 : Math.Abs(tamano), Texto = texto });
        }

        /// <summary>
        /// A print document with one printed page per PDF page. Each text run is drawn at its
        /// place, the PDF page scaled to fit the printed page.
        /// </summary>
        public PrintDocument CrearDocumentoImpresion()
        {
            PrintDocument documento = new PrintDocument();
            int siguiente = 0;
            documento.BeginPrint += (s, e) => siguiente = 0;
            documento.PrintPage += (s, e) =>
            {
                if (siguiente >= paginas.Count)
                {
                    e.HasMorePages = false;
                    return;
                }
                Pagina pagina = paginas[siguiente++];
                // The PDF page (in points, 1/72 inch) is scaled to the printed page (1/100 inch).
                Rectangle area = e.PageBounds;
                float escala = Math.Min(area.Width / Math.Max(pagina.Ancho, 1), area.Height / Math.Max(pagina.Alto, 1));
                foreach (Linea linea in pagina.Lineas)
                {
                    using (Font fuente = new Font(FontFamily.GenericSansSerif, Math.Max(linea.Tamano * escala * 72 / 100, 1), GraphicsUnit.Point))
                    {
                        float px = linea.X * escala;
                        float py = (pagina.Alto - linea.Y - linea.Tamano) * escala;
                        e.Graphics.DrawString(linea.Texto, fuente, Brushes.Black, px, py);
                    }
                }
                e.HasMorePages = siguiente < paginas.Count;
            };
            return documento;
        }
    }
}
