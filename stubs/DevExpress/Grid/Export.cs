// Stand-in for DevExpress.Export, DevExpress.XtraPrinting and DevExpress.Printing (DevExpress export
// and printing): grid views export their rows to real files (xlsx/xls through ClosedXML, pdf by
// drawing pages with System.Drawing.Printing and writing them into a PDF), and a DocumentViewer
// renders a PrintDocument's pages the same way.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using ClosedXML.Excel;
using DevExpress.Export;
using DevExpress.Export.Xl;
using DevExpress.Printing.ExportHelpers;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraPrinting;

namespace DevExpress.Export
{
    public enum ExportType { Default, DataAware, WYSIWYG }
    /// <summary>
    /// ExportType and DefaultExportType are never read by the exports below. Every workbook is
    /// built one way, from the view's visible columns and shown rows. In DevExpress, the WYSIWYG
    /// mode lays the sheet out the way the grid prints.
    /// </summary>
    public static class ExportSettings { public static ExportType DefaultExportType { get; set; } }

    /// <summary>Where a sheet header handler writes its rows (above the grid's columns).</summary>
    public interface IExportContext
    {
        void AddRow();
        void AddRow(params CellObject[] cells);
        void MergeCells(XlCellRange range);
    }

    public class ContextEventArgs : EventArgs
    {
        public ContextEventArgs(IExportContext exportContext) { ExportContext = exportContext; }
        public IExportContext ExportContext { get; }
    }
    public delegate void CustomizeSheetHeaderEventHandler(ContextEventArgs e);

    public class XlCellFont
    {
        public bool Bold { get; set; }
        public bool Italic { get; set; }
        public double Size { get; set; }
        public string Name { get; set; }
    }

    public class XlFormattingObject
    {
        public XlCellFont Font { get; set; }
        public XlCellAlignment Alignment { get; set; }
    }
}

namespace DevExpress.Export.Xl
{
    public enum XlHorizontalAlignment { General, Left, Center, Right, Fill, Justify, CenterContinuous, Distributed }
    public enum XlVerticalAlignment { Top, Center, Bottom, Justify, Distributed }

    public class XlCellAlignment
    {
        public XlHorizontalAlignment HorizontalAlignment { get; set; }
        public XlVerticalAlignment VerticalAlignment { get; set; } = XlVerticalAlignment.Bottom;
        public bool WrapText { get; set; }
    }

    /// <summary>A zero-based cell position (column, row).</summary>
    public class XlCellPosition
    {
        public XlCellPosition(int column, int row) { Column = column; Row = row; }
        public int Column { get; }
        public int Row { get; }
    }

    public class XlCellRange
    {
        public XlCellRange(XlCellPosition topLeft, XlCellPosition bottomRight) { TopLeft = topLeft; BottomRight = bottomRight; }
        public XlCellPosition TopLeft { get; }
        public XlCellPosition BottomRight { get; }
    }
}

namespace DevExpress.Printing.ExportHelpers
{
    /// <summary>A cell a sheet header handler adds: its value and formatting.</summary>
    public class CellObject
    {
        public object Value { get; set; }
        public XlFormattingObject Formatting { get; set; }
    }
}

namespace DevExpress.XtraPrinting
{
    public enum ActionAfterExport { Nothing, AskUser, Open }
    public enum SaveMode { UsingDefaultPath, UsingSaveFileDialog, AsDisplayed }
    public enum TextExportMode { Value, Text }

    public class XlsxExportOptions
    {
        public TextExportMode TextExportMode { get; set; }
        public bool ShowGridLines { get; set; } = true;
        public string SheetName { get; set; }
        public ExportType ExportType { get; set; }
    }

    public class XlsxExportOptionsEx : XlsxExportOptions
    {
        public event CustomizeSheetHeaderEventHandler CustomizeSheetHeader;
        internal void RaiseCustomizeSheetHeader(ContextEventArgs e) { CustomizeSheetHeader?.Invoke(e); }
    }

    /// <summary>The .xls export's options: the stand-in writes the same workbook for both.</summary>
    public class XlsExportOptionsEx : XlsxExportOptionsEx { }

    public class PrintPreviewExportOptions
    {
        public SaveMode SaveMode { get; set; }
        public bool ShowOptionsBeforeExport { get; set; } = true;
        public ActionAfterExport ActionAfterExport { get; set; }
        public string DefaultFileName { get; set; }
        public string DefaultDirectory { get; set; }
    }

    public class ExportOptions { public PrintPreviewExportOptions PrintPreview { get; } = new PrintPreviewExportOptions(); }

    /// <summary>Holds the pages of a document and writes them out.</summary>
    public class PrintingSystem
    {
        internal PrintDocument Source { get; set; }
        internal List<Bitmap> Pages { get; } = new List<Bitmap>();
        public ExportOptions ExportOptions { get; } = new ExportOptions();

        internal void CreateDocument()
        {
            foreach (var p in Pages) p.Dispose();
            Pages.Clear();
            if (Source != null) Pages.AddRange(PageRenderer.Render(Source));
        }

        public void ExportToPdf(string filePath)
        {
            if (Pages.Count == 0) CreateDocument();
            PdfWriter.Write(filePath, Pages);
        }
    }

    /// <summary>Draws every page of a PrintDocument onto bitmaps, without a printer (at 200 dpi).</summary>
    static class PageRenderer
    {
        const float Scale = 2f;

        internal static List<Bitmap> Render(PrintDocument doc)
        {
            var pages = new List<Bitmap>();
            PageSettings settings = doc.DefaultPageSettings;
            Size size = new Size(827, 1169);
            Margins margins = new Margins(50, 50, 50, 50);
            try { margins = settings.Margins; }
            catch (InvalidPrinterException) { }
            try { if (settings.PaperSize != null && settings.PaperSize.Width > 0) size = new Size(settings.PaperSize.Width, settings.PaperSize.Height); }
            catch (InvalidPrinterException) { }
            try { if (settings.Landscape) size = new Size(size.Height, size.Width); }
            catch (InvalidPrinterException) { }
            var bounds = new Rectangle(Point.Empty, size);
            var marginBounds = Rectangle.FromLTRB(margins.Left, margins.Top, Math.Max(margins.Left + 1, size.Width - margins.Right), Math.Max(margins.Top + 1, size.Height - margins.Bottom));
            Invoke(doc, "OnBeginPrint", new PrintEventArgs());
            // Rendering stops after 1000 pages even if the document still sets HasMorePages. The
            // DevExpress printing system renders every page the document asks for.
            for (int n = 0; n < 1000; n++)
            {
                var bmp = new Bitmap((int)(size.Width * Scale), (int)(size.Height * Scale));
                bmp.SetResolution(100 * Scale, 100 * Scale);
                var args = new PrintPageEventArgs(null, marginBounds, bounds, settings);
                using (var g = Graphics.FromImage(bmp))
                {
                    g.Clear(Color.White);
                    g.ScaleTransform(Scale, Scale);
                    g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
                    args = new PrintPageEventArgs(g, marginBounds, bounds, settings);
                    Invoke(doc, "OnPrintPage", args);
                }
                if (args.Cancel) { bmp.Dispose(); break; }
                pages.Add(bmp);
                if (!args.HasMorePages) break;
            }
            Invoke(doc, "OnEndPrint", new PrintEventArgs());
            return pages;
        }

        static void Invoke(PrintDocument doc, string method, EventArgs e)
        {
            try { typeof(PrintDocument).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(doc, new object[] { e }); }
            catch (TargetInvocationException ex) { throw ex.InnerException; }
        }
    }

    /// <summary>Writes page images into a PDF file (one JPEG image per page).</summary>
    static class PdfWriter
    {
        /// <summary>
        /// Every page becomes a picture, so the PDF has no selectable or searchable text.
        /// DevExpress's PDF export writes the text and lines as vector content.
        /// </summary>
        internal static void Write(string path, IList<Bitmap> pages)
        {
            using (var fs = new FileStream(path, FileMode.Create, FileAccess.Write))
            {
                var offsets = new List<long>();
                void Obj(string text) { offsets.Add(fs.Position); Put(fs, (offsets.Count) + " 0 obj\n" + text + "\nendobj\n"); }
                Put(fs, "%PDF-1.4\n%\u00e2\u00e3\u00cf\u00d3\n");
                int n = pages.Count;
                Obj("<< /Type /Catalog /Pages 2 0 R >>");
                Obj("<< /Type /Pages /Kids [" + string.Join(" ", Enumerable.Range(0, n).Select(i => (3 + i * 3) + " 0 R")) + "] /Count " + n + " >>");
                var jpeg = ImageCodecInfo.GetImageEncoders().First(c => c.FormatID == ImageFormat.Jpeg.Guid);
                var ep = new EncoderParameters(1);
                ep.Param[0] = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, 85L);
                for (int i = 0; i < n; i++)
                {
                    Bitmap page = pages[i];
                    float w = page.Width * 72f / page.HorizontalResolution, h = page.Height * 72f / page.VerticalResolution;
                    string W = w.ToString("0.##", CultureInfo.InvariantCulture), H = h.ToString("0.##", CultureInfo.InvariantCulture);
                    int id = 3 + i * 3;
                    Obj("<< /Type /Page /Parent 2 0 R /MediaBox [0 0 " + W + " " + H + "] /Resources << /XObject << /Im" + i + " " + (id + 2) + " 0 R >> >> /Contents " + (id + 1) + " 0 R >>");
                    string content = "q " + W + " 0 0 " + H + " 0 0 cm /Im" + i + " Do Q";
                    Obj("<< /Length " + content.Length + " >>\nstream\n" + content + "\nendstream");
                    byte[] data;
                    using (var ms = new MemoryStream()) { page.Save(ms, jpeg, ep); data = ms.ToArray(); }
                    offsets.Add(fs.Position);
                    Put(fs, (id + 2) + " 0 obj\n<< /Type /XObject /Subtype /Image /Width " + page.Width + " /Height " + page.Height + " /ColorSpace /DeviceRGB /BitsPerComponent 8 /Filter /DCTDecode /Length " + data.Length + " >>\nstream\n");
                    fs.Write(data, 0, data.Length);
                    Put(fs, "\nendstream\nendobj\n");
                }
                long xref = fs.Position;
                var sb = new StringBuilder("xref\n0 " + (offsets.Count + 1) + "\n0000000000 65535 f \n");
                foreach (long o in offsets) sb.Append(o.ToString("0000000000", CultureInfo.InvariantCulture)).Append(" 00000 n \n");
                sb.Append("trailer\n<< /Size " + (offsets.Count + 1) + " /Root 1 0 R >>\nstartxref\n" + xref + "\n%%EOF\n");
                Put(fs, sb.ToString());
            }
        }

        static void Put(Stream s, string text) { var b = Encoding.GetEncoding(28591).GetBytes(text); s.Write(b, 0, b.Length); }
    }
}

namespace DevExpress.XtraPrinting.Preview
{
    /// <summary>Shows a document's pages; here it renders its DocumentSource (a PrintDocument) for export.</summary>
    public class DocumentViewer : System.Windows.Forms.Control
    {
        object documentSource;
        /// <summary>
        /// This control paints nothing itself, so no pages appear on screen. DevExpress's viewer
        /// shows the rendered pages with scrolling and zoom.
        /// </summary>
        public DocumentViewer() { PrintingSystem = new PrintingSystem(); }
        public PrintingSystem PrintingSystem { get; }
        /// <summary>
        /// Only a PrintDocument is taken as a source; any other object, such as a report, leaves
        /// the printing system with no pages. DevExpress's viewer accepts reports, printable
        /// components and printing systems as sources.
        /// </summary>
        public object DocumentSource { get { return documentSource; } set { documentSource = value; PrintingSystem.Source = value as PrintDocument; } }
        public void InitiateDocumentCreation() { PrintingSystem.CreateDocument(); }
    }

    /// <summary>A status-bar item of a print preview (a static bar item that keeps its Type).</summary>
    public class PrintPreviewStaticItem : DevExpress.XtraBars.BarStaticItem
    {
        public string Type { get; set; }
    }
}

namespace DevExpress.XtraGrid.Views.Base
{
    /// <summary>The exports of a view: its visible columns and shown rows, with headers and summaries.</summary>
    public abstract partial class ColumnView
    {
        public void ExportToXlsx(string filePath) { ExportToXlsx(filePath, null); }
        public void ExportToXlsx(string filePath, XlsxExportOptions options) { File.WriteAllBytes(filePath, BuildWorkbook(options)); }
        public void ExportToXls(string filePath) { ExportToXls(filePath, null); }
        /// <summary>Writes the same workbook (Office Open XML) under the .xls name the caller chose.</summary>
        public void ExportToXls(string filePath, XlsxExportOptions options) { File.WriteAllBytes(filePath, BuildWorkbook(options)); }

        byte[] BuildWorkbook(XlsxExportOptions options)
        {
            CloseEditor();
            using (var wb = new XLWorkbook())
            {
                var ws = wb.Worksheets.Add(string.IsNullOrEmpty(options?.SheetName) ? "Sheet" : options.SheetName);
                var header = new SheetHeader(ws);
                (options as XlsxExportOptionsEx)?.RaiseCustomizeSheetHeader(new ContextEventArgs(header));
                int r = header.Row + 1;
                var cols = visibleOrder.ToList();
                for (int i = 0; i < cols.Count; i++)
                {
                    var cell = ws.Cell(r, i + 1);
                    cell.Value = cols[i].Caption;
                    cell.Style.Font.Bold = true;
                    cell.Style.Fill.BackgroundColor = XLColor.LightGray;
                    ws.Column(i + 1).Width = Math.Max(8, cols[i].Width / 7.0);
                }
                bool asText = options != null && options.TextExportMode == TextExportMode.Text;
                for (int h = 0; h < rows.Count; h++)
                {
                    r++;
                    for (int i = 0; i < cols.Count; i++)
                    {
                        var c = cols[i];
                        object v = GetRowCellValue(h, c);
                        var cell = ws.Cell(r, i + 1);
                        if (asText || c.ColumnEdit is RepositoryItemLookUpEditBase || c.ColumnEdit is RepositoryItemButtonEdit) { cell.Value = GetDisplayText(c, v); continue; }
                        SetCell(cell, v);
                        string nf = ExcelFormat(c.DisplayFormat.FormatString);
                        if (nf != null && (v is decimal || v is double || v is float || v is int || v is long || v is DateTime)) cell.Style.NumberFormat.Format = nf;
                    }
                }
                if (OptionsView.ShowFooter && cols.Any(c => c.Summary.Count > 0))
                {
                    r++;
                    for (int i = 0; i < cols.Count; i++)
                        if (cols[i].Summary.Count > 0) { ws.Cell(r, i + 1).Value = string.Join(" ", cols[i].Summary.Select(s => s.ToString())); ws.Cell(r, i + 1).Style.Font.Bold = true; }
                }
                ws.ShowGridLines = options == null || options.ShowGridLines;
                using (var ms = new MemoryStream()) { wb.SaveAs(ms); return ms.ToArray(); }
            }
        }

        internal static void SetCell(IXLCell cell, object v)
        {
            switch (v)
            {
                case null: case DBNull _: break;
                case string s: cell.Value = s; break;
                case DateTime d: cell.Value = d; break;
                case bool b: cell.Value = b; break;
                case decimal m: cell.Value = m; break;
                case double d: cell.Value = d; break;
                case float f: cell.Value = f; break;
                case int i: cell.Value = i; break;
                case long l: cell.Value = l; break;
                case short s: cell.Value = s; break;
                case byte b: cell.Value = b; break;
                default: cell.Value = Convert.ToString(v, CultureInfo.CurrentCulture); break;
            }
        }

        /// <summary>The Excel number format for a .NET format string such as "c2", "n0" or "{0:dd/MM/yyyy}".</summary>
        static string ExcelFormat(string format)
        {
            if (string.IsNullOrEmpty(format)) return null;
            if (format.StartsWith("{0:") && format.EndsWith("}")) format = format.Substring(3, format.Length - 4);
            char kind = char.ToLowerInvariant(format[0]);
            int digits = format.Length > 1 && int.TryParse(format.Substring(1), out int d) ? d : (kind == 'c' || kind == 'n' || kind == 'f' || kind == 'p' ? 2 : 0);
            string dec = digits > 0 ? "." + new string('0', digits) : "";
            if (format.Length <= 3)
            {
                switch (kind)
                {
                    case 'c': return "\"$\" #,##0" + dec;
                    case 'n': return "#,##0" + dec;
                    case 'f': return "0" + dec;
                    case 'p': return "0" + dec + "%";
                    case 'd': return format.Length == 1 && format[0] == 'd' ? "dd/mm/yyyy" : null;
                    case 'g': return null;
                }
            }
            return format.Replace("tt", "AM/PM");
        }

        /// <summary>Writes the view's pages into a PDF file.</summary>
        public void ExportToPdf(string filePath)
        {
            CloseEditor();
            using (var doc = new GridPrintDocument(this))
            {
                var ps = new PrintingSystem { Source = doc };
                ps.ExportToPdf(filePath);
            }
        }

        /// <summary>Draws the view as a table over as many pages as its rows need.</summary>
        class GridPrintDocument : PrintDocument
        {
            readonly ColumnView view;
            int next;
            public GridPrintDocument(ColumnView view) { this.view = view; }
            protected override void OnBeginPrint(PrintEventArgs e) { next = 0; base.OnBeginPrint(e); }
            protected override void OnPrintPage(PrintPageEventArgs e)
            {
                base.OnPrintPage(e);
                var g = e.Graphics;
                var area = e.MarginBounds;
                var cols = view.visibleOrder.ToList();
                float total = Math.Max(1, cols.Sum(c => Math.Max(c.Width, 20)));
                float scale = Math.Min(1f, area.Width / total);
                using (var font = new Font("Arial", 7.5f))
                using (var bold = new Font("Arial", 7.5f, FontStyle.Bold))
                using (var pen = new Pen(Color.Gray, 0.5f))
                using (var near = new StringFormat { Trimming = StringTrimming.EllipsisCharacter, FormatFlags = StringFormatFlags.NoWrap, LineAlignment = StringAlignment.Center })
                using (var far = new StringFormat(near) { Alignment = StringAlignment.Far })
                {
                    float rowH = font.GetHeight(g) + 6, y = area.Top;
                    void Row(Func<GridColumn, string> text, Font f, bool fill)
                    {
                        float x = area.Left;
                        foreach (var c in cols)
                        {
                            float w = Math.Max(c.Width, 20) * scale;
                            var rect = new RectangleF(x, y, w, rowH);
                            if (fill) g.FillRectangle(Brushes.Gainsboro, rect);
                            g.DrawRectangle(pen, rect.X, rect.Y, rect.Width, rect.Height);
                            bool right = IsNumeric(view.GetColumnType(c));
                            g.DrawString(text(c), f, Brushes.Black, RectangleF.Inflate(rect, -2, 0), right ? far : near);
                            x += w;
                        }
                        y += rowH;
                    }
                    Row(c => c.Caption, bold, true);
                    while (next < view.rows.Count && y + rowH <= area.Bottom)
                    {
                        int h = next++;
                        Row(c => view.GetRowCellDisplayText(h, c), font, false);
                    }
                    e.HasMorePages = next < view.rows.Count;
                    if (!e.HasMorePages && view.OptionsView.ShowFooter && cols.Any(c => c.Summary.Count > 0))
                    {
                        if (y + rowH > area.Bottom) { e.HasMorePages = true; next = view.rows.Count; return; }
                        Row(c => string.Join(" ", c.Summary.Select(s => s.ToString())), bold, true);
                    }
                }
            }
        }
    }

    /// <summary>The rows a sheet header handler writes above the exported table.</summary>
    class SheetHeader : IExportContext
    {
        readonly IXLWorksheet ws;
        internal int Row { get; private set; }
        internal SheetHeader(IXLWorksheet ws) { this.ws = ws; }
        public void AddRow() { Row++; }
        public void AddRow(params CellObject[] cells)
        {
            Row++;
            for (int i = 0; i < cells.Length; i++)
            {
                var c = cells[i];
                if (c == null) continue;
                var cell = ws.Cell(Row, i + 1);
                ColumnView.SetCell(cell, c.Value);
                var f = c.Formatting;
                if (f?.Font != null)
                {
                    cell.Style.Font.Bold = f.Font.Bold;
                    cell.Style.Font.Italic = f.Font.Italic;
                    if (f.Font.Size > 0) cell.Style.Font.FontSize = f.Font.Size;
                    if (!string.IsNullOrEmpty(f.Font.Name)) cell.Style.Font.FontName = f.Font.Name;
                }
                if (f?.Alignment != null)
                {
                    // Only Left, Center and Right keep their meaning here. Fill, Justify,
                    // CenterContinuous and Distributed become General, and vertical Justify and
                    // Distributed become Bottom. DevExpress carries each of these alignments into
                    // the sheet.
                    cell.Style.Alignment.Horizontal = f.Alignment.HorizontalAlignment == XlHorizontalAlignment.Center ? XLAlignmentHorizontalValues.Center
                        : f.Alignment.HorizontalAlignment == XlHorizontalAlignment.Right ? XLAlignmentHorizontalValues.Right
                        : f.Alignment.HorizontalAlignment == XlHorizontalAlignment.Left ? XLAlignmentHorizontalValues.Left : XLAlignmentHorizontalValues.General;
                    cell.Style.Alignment.Vertical = f.Alignment.VerticalAlignment == XlVerticalAlignment.Top ? XLAlignmentVerticalValues.Top
                        : f.Alignment.VerticalAlignment == XlVerticalAlignment.Center ? XLAlignmentVerticalValues.Center : XLAlignmentVerticalValues.Bottom;
                    cell.Style.Alignment.WrapText = f.Alignment.WrapText || (c.Value as string)?.Contains("\n") == true;
                }
                else if ((c.Value as string)?.Contains("\n") == true) cell.Style.Alignment.WrapText = true;
            }
        }
        public void MergeCells(XlCellRange range)
        {
            ws.Range(range.TopLeft.Row + 1, range.TopLeft.Column + 1, range.BottomRight.Row + 1, range.BottomRight.Column + 1).Merge();
        }
    }
}
