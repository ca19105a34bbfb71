// Stand-in for PC.PCPrint, a print document that prints a block of text in a given font. It is
// built on Windows Forms printing (System.Drawing.Printing): the text is laid out inside the page
// margins, page after page, as the callers set it up (printer name, font, margins, text).
using System.Drawing;
using System.Drawing.Printing;

namespace PC
{
    public class PCPrint : PrintDocument
    {
        private int posicion;

        public PCPrint()
        {
            PrinterFont = new Font("Courier New", 9F);
            TextToPrint = "";
        }

        /// <summary>The font the text is printed in.</summary>
        public Font PrinterFont { get; set; }

        /// <summary>The text to print. Lines longer than the page are wrapped.</summary>
        public string TextToPrint { get; set; }

        protected override void OnBeginPrint(PrintEventArgs e)
        {
            posicion = 0;
            base.OnBeginPrint(e);
        }

        protected override void OnPrintPage(PrintPageEventArgs e)
        {
            base.OnPrintPage(e);
            if (string.IsNullOrEmpty(TextToPrint) || posicion >= TextToPrint.Length) return;

            // With OriginAtMargins the graphics origin is already at the top-left margin.
            RectangleF area = OriginAtMargins
                ? new RectangleF(0, 0, e.MarginBounds.Width, e.MarginBounds.Height)
                : new RectangleF(e.MarginBounds.Left, e.MarginBounds.Top, e.MarginBounds.Width, e.MarginBounds.Height);

            string resto = TextToPrint.Substring(posicion);
            using (StringFormat formato = new StringFormat(StringFormat.GenericTypographic))
            {
                formato.FormatFlags |= StringFormatFlags.LineLimit;
                int caracteres, lineas;
                e.Graphics.MeasureString(resto, PrinterFont, area.Size, formato, out caracteres, out lineas);
                // At least one character goes on each page, so a page too small for one line
                // still ends.
                if (caracteres < 1) caracteres = 1;
                e.Graphics.DrawString(resto.Substring(0, caracteres), PrinterFont, Brushes.Black, area, formato);
                posicion += caracteres;
            }
            e.HasMorePages = posicion < TextToPrint.Length;
        }
    }
}
