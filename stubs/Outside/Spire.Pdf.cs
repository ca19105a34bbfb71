// Stand-in for Spire.Pdf (PdfDocument), the PDF loader and printer. It is a plain stand-in: it
// loads the file, reads its pages and hands printing to Windows Forms printing on the printer it
// is given (through the same page reading as the PdfiumViewer stand-in).
using System;
using System.Drawing.Printing;
using PdfiumViewer;

namespace Spire.Pdf
{
    public class PdfDocument : IDisposable
    {
        private PaginasPdf paginas;
        private PrintDocument impresion;

        public void LoadFromFile(string filename)
        {
            paginas = new PaginasPdf(filename);
            impresion = null;
        }

        /// <summary>The printer the document is printed on; empty keeps the default printer.</summary>
        public string PrinterName { get; set; }

        /// <summary>The Windows Forms print document of the loaded file, on PrinterName.</summary>
        public PrintDocument PrintDocument
        {
            get
            {
                if (paginas == null) throw new InvalidOperationException("No se ha cargado ningún archivo PDF.");
                if (impresion == null) impresion = paginas.CrearDocumentoImpresion();
                if (!string.IsNullOrEmpty(PrinterName)) impresion.PrinterSettings.PrinterName = PrinterName;
                return impresion;
            }
        }

        public void Dispose()
        {
            if (impresion != null) impresion.Dispose();
        }
    }
}
