// Stand-in for DevExpress.XtraGrid (DevExpress WinForms data grid): a GridControl shows its
// DataSource through its MainView on a DataGridView.
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace DevExpress.XtraGrid
{
    public class GridControl : Control { }
    public class GridLevelNode { }
}

namespace DevExpress.XtraGrid.Columns
{
    public class GridColumn : Component { }
}

namespace DevExpress.XtraGrid.Views.Base
{
    public class BaseView : Component { }
    public class ColumnView : BaseView { }
    public enum ScrollVisibility { Auto, Always, Never }
    public enum ShowButtonModeEnum { Default, ShowAlways, ShowForFocusedRow, ShowForFocusedCell, ShowOnlyInEditor }
    public class CellValueChangedEventArgs : EventArgs { }
    public delegate void CellValueChangedEventHandler(object sender, CellValueChangedEventArgs e);
    public class FocusedRowChangedEventArgs : EventArgs { }
    public delegate void FocusedRowChangedEventHandler(object sender, FocusedRowChangedEventArgs e);
    public class InvalidRowExceptionEventArgs : EventArgs { }
    public class ValidateRowEventArgs : EventArgs { }
    public delegate void ValidateRowEventHandler(object sender, ValidateRowEventArgs e);
    public class RowFilterEventArgs : EventArgs { }
    public delegate void RowFilterEventHandler(object sender, RowFilterEventArgs e);
}

namespace DevExpress.XtraGrid.Views.Grid
{
    using DevExpress.XtraGrid.Views.Base;
    public class GridView : ColumnView { }
    public enum DrawFocusRectStyle { None, CellFocus, RowFocus, RowFullFocus }
    public enum GridMultiSelectMode { RowSelect, CellSelect }
    public enum NewItemRowPosition { None, Top, Bottom }
    public class CustomRowCellEditEventArgs : EventArgs { }
    public delegate void CustomRowCellEditEventHandler(object sender, CustomRowCellEditEventArgs e);
    public class InitNewRowEventArgs : EventArgs { }
    public delegate void InitNewRowEventHandler(object sender, InitNewRowEventArgs e);
    public class PopupMenuShowingEventArgs : EventArgs { }
    public delegate void PopupMenuShowingEventHandler(object sender, PopupMenuShowingEventArgs e);
    public class RowStyleEventArgs : EventArgs { }
    public delegate void RowStyleEventHandler(object sender, RowStyleEventArgs e);
    public class RowCellStyleEventArgs : EventArgs { }
    public delegate void RowCellStyleEventHandler(object sender, RowCellStyleEventArgs e);
}

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
    public class GridViewInfo { }
}
