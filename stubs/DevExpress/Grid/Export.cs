// Stand-in for DevExpress.Export and DevExpress.XtraPrinting (DevExpress export and printing
// options): exports write real files.
using System;

namespace DevExpress.Export
{
    public enum ExportType { Default, DataAware, WYSIWYG }
    public static class ExportSettings { }
    public class ContextEventArgs : EventArgs { }
    public delegate void CustomizeSheetHeaderEventHandler(ContextEventArgs e);
    public class XlCellFont { }
    public class XlFormattingObject { }
}

namespace DevExpress.Export.Xl
{
    public class XlCellAlignment { }
    public class XlCellPosition { }
    public class XlCellRange { }
    public enum XlHorizontalAlignment { General, Left, Center, Right, Fill, Justify, CenterContinuous, Distributed }
    public enum XlVerticalAlignment { Top, Center, Bottom, Justify, Distributed }
}

namespace DevExpress.XtraPrinting
{
    public enum ActionAfterExport { Nothing, AskUser, Open }
    public enum SaveMode { UsingDefaultPath, UsingSaveFileDialog, AsDisplayed }
    public enum TextExportMode { Value, Text }
    public class XlsxExportOptionsEx { }
}

namespace DevExpress.XtraPrinting.Preview
{
    public class DocumentViewer : System.Windows.Forms.Control { }
    public class PrintPreviewStaticItem : DevExpress.XtraBars.BarStaticItem { }
}

namespace DevExpress.Printing.ExportHelpers
{
    public class CellObject { }
}
