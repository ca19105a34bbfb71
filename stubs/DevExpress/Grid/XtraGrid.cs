// Stand-in for DevExpress.XtraGrid (DevExpress WinForms data grid): a GridControl shows its
// DataSource through its MainView, which draws on a DataGridView (see GridView.cs). This file holds
// the control, the columns with their summaries, and the event arguments the views raise.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid
{
    /// <summary>The grid control: holds the data source and shows it through its main view.</summary>
    public class GridControl : Control, ISupportInitialize
    {
        public const int InvalidRowHandle = int.MinValue;
        public const int NewItemRowHandle = int.MinValue + 1;
        public const int AutoFilterRowHandle = int.MinValue + 2;

        object dataSource;
        string dataMember = "";
        BaseView mainView;
        int initCount;

        public GridControl()
        {
            ViewCollection = new ViewRepositoryCollection(this);
            LevelTree = new GridLevelNode();
            RepositoryItems = new RepositoryItemCollection();
            EmbeddedNavigator = new ControlNavigator();
            LookAndFeel = new DevExpress.LookAndFeel.UserLookAndFeel(this);
            Size = new Size(400, 200);
        }

        public object DataSource { get { return dataSource; } set { dataSource = value; Rebind(); } }
        public string DataMember { get { return dataMember; } set { dataMember = value ?? ""; Rebind(); } }

        public BaseView MainView
        {
            get
            {
                if (mainView == null) MainView = new GridView(this);
                return mainView;
            }
            set
            {
                if (mainView == value) return;
                if (mainView != null) mainView.Detach();
                mainView = value;
                if (mainView == null) return;
                if (!ViewCollection.Contains(mainView)) ViewCollection.Add(mainView);
                mainView.GridControl = this;
                Controls.Clear();
                Controls.Add(mainView.HostControl);
                Rebind();
            }
        }

        public BaseView DefaultView { get { return MainView; } }
        /// <summary>
        /// The FocusedView setter ignores the value it is given, and the getter always returns
        /// MainView. In DevExpress, assigning FocusedView moves focus to that view.
        /// </summary>
        public BaseView FocusedView { get { return MainView; } set { } }
        public ViewRepositoryCollection ViewCollection { get; }
        public ViewRepositoryCollection Views { get { return ViewCollection; } }
        public GridLevelNode LevelTree { get; }
        public RepositoryItemCollection RepositoryItems { get; }
        public ControlNavigator EmbeddedNavigator { get; }
        public DevExpress.LookAndFeel.UserLookAndFeel LookAndFeel { get; }
        public object MenuManager { get; set; }
        public bool UseEmbeddedNavigator { get; set; }
        public bool UseDisabledStatePainter { get; set; }
        public bool ShowOnlyPredefinedDetails { get; set; }

        void Rebind()
        {
            if (initCount > 0) return;
            MainView.Bind(dataSource, dataMember);
        }

        /// <summary>Builds the columns and rows now instead of when the control is first shown.</summary>
        public void ForceInitialize() { Rebind(); }
        public void RefreshDataSource() { if (mainView != null) mainView.RefreshData(); }
        public void BeginInit() { initCount++; }
        public void EndInit() { if (initCount > 0) initCount--; Rebind(); }
        /// <summary>
        /// BeginUpdate does nothing here, so changes made between BeginUpdate and EndUpdate still
        /// take effect as they are made, and nothing is held back. In DevExpress, BeginUpdate locks
        /// repainting until the matching EndUpdate.
        /// </summary>
        public void BeginUpdate() { }
        public void EndUpdate() { if (mainView != null) mainView.RefreshData(); }

        ColumnView ExportView { get { return MainView as ColumnView; } }
        public void ExportToXlsx(string filePath) { ExportView.ExportToXlsx(filePath, null); }
        public void ExportToXlsx(string filePath, DevExpress.XtraPrinting.XlsxExportOptions options) { ExportView.ExportToXlsx(filePath, options); }
        public void ExportToXls(string filePath) { ExportView.ExportToXls(filePath, null); }
        public void ExportToXls(string filePath, DevExpress.XtraPrinting.XlsxExportOptions options) { ExportView.ExportToXls(filePath, options); }
        public void ExportToPdf(string filePath) { ExportView.ExportToPdf(filePath); }

        protected override void Dispose(bool disposing)
        {
            if (disposing && mainView != null) mainView.Detach();
            base.Dispose(disposing);
        }
    }

    /// <summary>The views a grid holds.</summary>
    public class ViewRepositoryCollection : Collection<BaseView>
    {
        readonly GridControl grid;
        internal ViewRepositoryCollection(GridControl grid) { this.grid = grid; }
        public void AddRange(BaseView[] views) { foreach (var v in views) if (!Contains(v)) Add(v); }
        protected override void InsertItem(int index, BaseView item)
        {
            base.InsertItem(index, item);
            if (item.GridControl == null) item.GridControl = grid;
        }
    }

    /// <summary>The repository items a grid keeps for its columns, found by index or by Name.</summary>
    public class RepositoryItemCollection : Collection<RepositoryItem>
    {
        public void AddRange(RepositoryItem[] items) { foreach (var i in items) Add(i); }
        public RepositoryItem this[string name] { get { return this.FirstOrDefault(i => i.Name == name); } }
    }

    /// <summary>The record navigator under a grid (not drawn).</summary>
    public class ControlNavigator
    {
        public Padding Margin { get; set; }
        public bool Visible { get; set; }
    }

    /// <summary>A level of master-detail views (only the main level is shown).</summary>
    public class GridLevelNode
    {
        public GridLevelNode() { Nodes = new GridLevelNodeCollection(); }
        public string RelationName { get; set; }
        public BaseView LevelTemplate { get; set; }
        public GridLevelNodeCollection Nodes { get; }
    }

    public class GridLevelNodeCollection : Collection<GridLevelNode>
    {
        public void AddRange(GridLevelNode[] nodes) { foreach (var n in nodes) Add(n); }
    }
}

namespace DevExpress.XtraGrid.Columns
{
    /// <summary>A grid column: a field of the data source (or an unbound value) shown by a view.</summary>
    public class GridColumn : Component
    {
        string fieldName = "", caption, name = "";
        int width = 75, visibleIndex = -1;
        bool visible;
        RepositoryItem columnEdit;
        UnboundColumnType unboundType;
        ColumnSortOrder sortOrder;
        internal ColumnView view;
        internal DataGridViewColumn gridColumn;

        public GridColumn()
        {
            OptionsColumn = new OptionsColumn();
            OptionsFilter = new OptionsColumnFilter();
            DisplayFormat = new FormatInfo();
            AppearanceCell = new AppearanceObject();
            AppearanceHeader = new AppearanceObject();
            Summary = new GridColumnSummaryItemCollection(this);
        }

        public string Name { get { return name; } set { name = value ?? ""; } }
        public string FieldName { get { return fieldName; } set { fieldName = value ?? ""; view?.OnColumnLayoutChanged(); } }
        public string Caption { get { return string.IsNullOrEmpty(caption) ? ColumnView.SplitName(fieldName) : caption; } set { caption = value; if (gridColumn != null) gridColumn.HeaderText = Caption; } }
        public string CustomizationCaption { get; set; }
        public string ToolTip { get; set; }
        public int Width { get { return width; } set { width = value; if (gridColumn != null && value > 0) gridColumn.Width = Math.Max(value, gridColumn.MinimumWidth); } }
        public int MinWidth { get; set; }
        public int MaxWidth { get; set; }
        public int AbsoluteIndex { get { return view == null ? -1 : view.Columns.IndexOf(this); } }
        public ColumnView View { get { return view; } }

        public bool Visible
        {
            get { return view == null ? visible : view.IsColumnVisible(this); }
            set
            {
                if (view == null) { visible = value; if (!value) visibleIndex = -1; return; }
                if (value != Visible) view.SetColumnVisibleIndex(this, value ? int.MaxValue : -1);
            }
        }

        public int VisibleIndex
        {
            get { return view == null ? (visible ? visibleIndex : -1) : view.GetColumnVisibleIndex(this); }
            set
            {
                if (view == null) { visibleIndex = value; visible = value >= 0; return; }
                view.SetColumnVisibleIndex(this, value);
            }
        }

        internal int PendingVisibleIndex { get { return visible ? (visibleIndex < 0 ? int.MaxValue : visibleIndex) : -1; } }

        public RepositoryItem ColumnEdit { get { return columnEdit; } set { columnEdit = value; view?.OnColumnLayoutChanged(); } }
        public UnboundColumnType UnboundType { get { return unboundType; } set { unboundType = value; view?.OnColumnLayoutChanged(); } }
        public string UnboundExpression { get; set; }
        public ColumnSortOrder SortOrder { get { return sortOrder; } set { sortOrder = value; view?.RefreshData(); } }
        public int SortIndex { get; set; }
        public int GroupIndex { get; set; }
        public ShowButtonModeEnum ShowButtonMode { get; set; }
        public FormatInfo DisplayFormat { get; }
        public OptionsColumn OptionsColumn { get; }
        public OptionsColumnFilter OptionsFilter { get; }
        public AppearanceObject AppearanceCell { get; }
        public AppearanceObject AppearanceHeader { get; }
        public GridColumnSummaryItemCollection Summary { get; }
        public GridColumnSummaryItem SummaryItem { get { if (Summary.Count == 0) Summary.Add(new GridColumnSummaryItem()); return Summary[0]; } }
        public object Tag { get; set; }
        public Type ColumnType { get { return view == null ? typeof(object) : view.GetColumnType(this); } }

        public void BestFit() { view?.BestFitColumn(this); }

        /// <summary>The field name, so that a column joined into a filter text names its field.</summary>
        public override string ToString() { return fieldName; }
    }

    public class OptionsColumn
    {
        public bool AllowEdit { get; set; } = true;
        public bool ReadOnly { get; set; }
        public bool AllowFocus { get; set; } = true;
        public bool AllowSort { get; set; } = true;
        public bool AllowMove { get; set; } = true;
        public bool AllowSize { get; set; } = true;
        public bool FixedWidth { get; set; }
        public bool ShowCaption { get; set; } = true;
        public bool AllowGroup { get; set; } = true;
    }

    public class OptionsColumnFilter
    {
        public bool AllowFilter { get; set; } = true;
        public bool AllowAutoFilter { get; set; } = true;
    }

    /// <summary>The summaries of a column, shown in the view's footer.</summary>
    public class GridColumnSummaryItemCollection : Collection<GridColumnSummaryItem>
    {
        readonly GridColumn column;
        internal GridColumnSummaryItemCollection(GridColumn column) { this.column = column; }
        public GridColumnSummaryItem Add(SummaryItemType summaryType, string fieldName, string displayFormat)
        {
            var item = new GridColumnSummaryItem(summaryType, fieldName, displayFormat);
            Add(item);
            return item;
        }
        public GridColumnSummaryItem Add(SummaryItemType summaryType) { return Add(summaryType, column.FieldName, null); }
        public void AddRange(GridColumnSummaryItem[] items) { foreach (var i in items) Add(i); }
        protected override void InsertItem(int index, GridColumnSummaryItem item)
        {
            base.InsertItem(index, item);
            item.column = column;
            column.view?.RefreshSummaries();
        }
    }

    public class GridSummaryItem
    {
        internal GridColumn column;
        object value;
        public GridSummaryItem() { SummaryType = SummaryItemType.None; }
        public GridSummaryItem(SummaryItemType summaryType, string fieldName, string displayFormat)
        {
            SummaryType = summaryType; FieldName = fieldName; DisplayFormat = displayFormat;
        }
        public SummaryItemType SummaryType { get; set; }
        public string FieldName { get; set; }
        public string DisplayFormat { get; set; }
        public object Tag { get; set; }
        /// <summary>The summary computed over the view's rows.</summary>
        public object SummaryValue { get { return value; } }
        internal void SetValue(object v) { value = v; }

        public string GetDisplayText(object v)
        {
            string format = string.IsNullOrEmpty(DisplayFormat) ? (SummaryType == SummaryItemType.Count ? "{0}" : "{0:n2}") : DisplayFormat;
            if (!format.Contains("{")) format = "{0:" + format + "}";
            try { return string.Format(format, v); } catch (FormatException) { return Convert.ToString(v); }
        }
        public override string ToString() { return SummaryType == SummaryItemType.None ? "" : GetDisplayText(value); }
    }

    public class GridColumnSummaryItem : GridSummaryItem
    {
        public GridColumnSummaryItem() { }
        public GridColumnSummaryItem(SummaryItemType summaryType, string fieldName, string displayFormat) : base(summaryType, fieldName, displayFormat) { }
        public GridColumnSummaryItem(SummaryItemType summaryType) : base(summaryType, null, null) { }
    }

}

namespace DevExpress.XtraGrid.Views.Base
{
    using DevExpress.XtraGrid.Columns;

    public enum ScrollVisibility { Auto, Always, Never }
    public enum ShowButtonModeEnum { Default, ShowAlways, ShowForFocusedRow, ShowForFocusedCell, ShowOnlyInEditor }

    public class RowEventArgs : EventArgs
    {
        public RowEventArgs(int rowHandle) { RowHandle = rowHandle; }
        public int RowHandle { get; }
    }

    public class RowObjectEventArgs : RowEventArgs
    {
        public RowObjectEventArgs(int rowHandle, object row) : base(rowHandle) { Row = row; }
        public object Row { get; }
    }

    public class CellValueChangedEventArgs : EventArgs
    {
        public CellValueChangedEventArgs(int rowHandle, GridColumn column, object value) { RowHandle = rowHandle; Column = column; Value = value; }
        public int RowHandle { get; }
        public GridColumn Column { get; }
        public object Value { get; }
    }
    public delegate void CellValueChangedEventHandler(object sender, CellValueChangedEventArgs e);

    public class FocusedRowChangedEventArgs : EventArgs
    {
        public FocusedRowChangedEventArgs(int prevFocusedRowHandle, int focusedRowHandle) { PrevFocusedRowHandle = prevFocusedRowHandle; FocusedRowHandle = focusedRowHandle; }
        public int PrevFocusedRowHandle { get; }
        public int FocusedRowHandle { get; }
    }
    public delegate void FocusedRowChangedEventHandler(object sender, FocusedRowChangedEventArgs e);

    public class ValidateRowEventArgs : RowObjectEventArgs
    {
        public ValidateRowEventArgs(int rowHandle, object row) : base(rowHandle, row) { Valid = true; }
        public bool Valid { get; set; }
        public string ErrorText { get; set; }
    }
    public delegate void ValidateRowEventHandler(object sender, ValidateRowEventArgs e);

    public class InvalidRowExceptionEventArgs : EventArgs
    {
        public InvalidRowExceptionEventArgs(int rowHandle, object row, string errorText)
        {
            RowHandle = rowHandle; Row = row; ErrorText = errorText;
            WindowCaption = "Error";
            ExceptionMode = DevExpress.XtraEditors.Controls.ExceptionMode.DisplayError;
        }
        public int RowHandle { get; }
        public object Row { get; }
        public string ErrorText { get; set; }
        public string WindowCaption { get; set; }
        public DevExpress.XtraEditors.Controls.ExceptionMode ExceptionMode { get; set; }
    }
    public delegate void InvalidRowExceptionEventHandler(object sender, InvalidRowExceptionEventArgs e);

    public class RowFilterEventArgs : EventArgs
    {
        public RowFilterEventArgs(int listSourceRow, bool visible) { ListSourceRow = listSourceRow; Visible = visible; }
        public int ListSourceRow { get; }
        public bool Visible { get; set; }
        public bool Handled { get; set; }
    }
    public delegate void RowFilterEventHandler(object sender, RowFilterEventArgs e);

}

namespace DevExpress.XtraGrid.Views.Grid
{
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.Base;
    using DevExpress.XtraGrid.Views.Grid.ViewInfo;

    public enum DrawFocusRectStyle { None, CellFocus, RowFocus, RowFullFocus }
    public enum GridMultiSelectMode { RowSelect, CellSelect }
    public enum NewItemRowPosition { None, Top, Bottom }
    public enum GridMenuType { User, Column, Group, Summary, Row }

    public class CustomRowCellEditEventArgs : EventArgs
    {
        public CustomRowCellEditEventArgs(int rowHandle, GridColumn column, RepositoryItem repositoryItem) { RowHandle = rowHandle; Column = column; RepositoryItem = repositoryItem; }
        public int RowHandle { get; }
        public GridColumn Column { get; }
        public RepositoryItem RepositoryItem { get; set; }
    }
    public delegate void CustomRowCellEditEventHandler(object sender, CustomRowCellEditEventArgs e);

    public class InitNewRowEventArgs : RowEventArgs { public InitNewRowEventArgs(int rowHandle) : base(rowHandle) { } }
    public delegate void InitNewRowEventHandler(object sender, InitNewRowEventArgs e);

    public class PopupMenuShowingEventArgs : EventArgs
    {
        /// <summary>
        /// MenuType is set only to Column, Row or User here, so Group and Summary never occur. In
        /// DevExpress, a right-click on the footer gives Summary and one on the group panel gives
        /// Group.
        /// </summary>
        public PopupMenuShowingEventArgs(GridHitInfo hitInfo, Point point) { HitInfo = hitInfo; Point = point; Allow = true; MenuType = hitInfo.InColumnPanel ? GridMenuType.Column : hitInfo.InRow ? GridMenuType.Row : GridMenuType.User; }
        public GridHitInfo HitInfo { get; }
        public Point Point { get; }
        public bool Allow { get; set; }
        public GridMenuType MenuType { get; }
    }
    public delegate void PopupMenuShowingEventHandler(object sender, PopupMenuShowingEventArgs e);

    public class RowStyleEventArgs : EventArgs
    {
        public RowStyleEventArgs(int rowHandle, AppearanceObject appearance) { RowHandle = rowHandle; Appearance = appearance; }
        public int RowHandle { get; }
        public AppearanceObject Appearance { get; }
        public bool HighPriority { get; set; }
    }
    public delegate void RowStyleEventHandler(object sender, RowStyleEventArgs e);

    public class RowCellStyleEventArgs : EventArgs
    {
        public RowCellStyleEventArgs(int rowHandle, GridColumn column, AppearanceObject appearance) { RowHandle = rowHandle; Column = column; Appearance = appearance; }
        public int RowHandle { get; }
        public GridColumn Column { get; }
        public AppearanceObject Appearance { get; }
        public object CellValue { get; internal set; }
    }
    public delegate void RowCellStyleEventHandler(object sender, RowCellStyleEventArgs e);
}
