// Stand-in for DevExpress.XtraGrid.Views (DevExpress grid views): a view reads the rows of its
// grid's data source (DataTable/DataView, BindingSource, lists), keeps the focused row, the
// selection, the auto-filter row and the footer summaries, and shows them on a DataGridView in
// virtual mode. Row handles are positions among the filtered, sorted rows; the row being added is
// GridControl.NewItemRowHandle. The events src handles are raised from the DataGridView's own.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Data.Filtering;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace DevExpress.XtraGrid.Views.Base
{
    /// <summary>The base of all grid views.</summary>
    public abstract class BaseView : Component, ISupportInitialize
    {
        GridControl grid;
        public GridControl GridControl { get { return grid; } set { grid = value; } }
        public string Name { get; set; }
        public object Tag { get; set; }
        public virtual object DataSource { get { return grid?.DataSource; } }
        internal abstract Control HostControl { get; }
        internal abstract void Bind(object dataSource, string dataMember);
        internal virtual void Detach() { }
        public abstract void RefreshData();
        public virtual bool PostEditor() { return true; }
        public virtual bool UpdateCurrentRow() { return true; }
        public virtual void Focus() { HostControl.Focus(); }
        public virtual bool IsFocusedView { get { return HostControl.ContainsFocus; } }
        public void BeginInit() { }
        public void EndInit() { }
        /// <summary>
        /// BeginUpdate does nothing in this stub, so every change made between it and EndUpdate
        /// still rebuilds and repaints straight away. DevExpress holds back view updates until the
        /// matching EndUpdate. EndUpdate here re-reads the whole data source through RefreshData
        /// rather than only releasing a lock.
        /// </summary>
        public virtual void BeginUpdate() { }
        public virtual void EndUpdate() { RefreshData(); }
        public void Invalidate() { HostControl.Invalidate(true); }
        /// <summary>
        /// In DevExpress, LayoutChanged recalculates and repaints the view's layout. Here it
        /// re-reads the whole data source through RefreshData, so filter, sort, summaries and focus
        /// are all worked out again, and FocusedRowChanged can fire if the focused row moved.
        /// </summary>
        public void LayoutChanged() { RefreshData(); }

        public event EventHandler Click;
        public event EventHandler DoubleClick;
        public event KeyEventHandler KeyDown;
        public event KeyEventHandler KeyUp;
        public event KeyPressEventHandler KeyPress;
        public event MouseEventHandler MouseDown;
        public event MouseEventHandler MouseUp;
        public event EventHandler GotFocus;
        public event EventHandler LostFocus;

        internal void RaiseClick(EventArgs e) { Click?.Invoke(this, e); }
        internal void RaiseDoubleClick(EventArgs e) { DoubleClick?.Invoke(this, e); }
        internal void RaiseKeyDown(KeyEventArgs e) { KeyDown?.Invoke(this, e); }
        internal void RaiseKeyUp(KeyEventArgs e) { KeyUp?.Invoke(this, e); }
        internal void RaiseKeyPress(KeyPressEventArgs e) { KeyPress?.Invoke(this, e); }
        internal void RaiseMouseDown(MouseEventArgs e) { MouseDown?.Invoke(this, e); }
        internal void RaiseMouseUp(MouseEventArgs e) { MouseUp?.Invoke(this, e); }
        internal void RaiseGotFocus(EventArgs e) { GotFocus?.Invoke(this, e); }
        internal void RaiseLostFocus(EventArgs e) { LostFocus?.Invoke(this, e); }
    }

    /// <summary>A view of rows and columns. All row and cell work of the grid is done here.</summary>
    public abstract partial class ColumnView : BaseView
    {
        const int Invalid = GridControl.InvalidRowHandle, NewRow = GridControl.NewItemRowHandle, FilterRow = GridControl.AutoFilterRowHandle;

        IList list;
        IBindingList bindingList;
        PropertyDescriptorCollection props = PropertyDescriptorCollection.Empty;
        object pending;                                  // the row being added (NewItemRowHandle)
        readonly List<int> rows = new List<int>();       // source indices of the shown rows
        readonly List<GridColumn> visibleOrder = new List<GridColumn>();
        readonly HashSet<object> selection = new HashSet<object>();
        readonly Dictionary<GridColumn, string> filterTexts = new Dictionary<GridColumn, string>();
        readonly Dictionary<object, Dictionary<GridColumn, object>> unbound = new Dictionary<object, Dictionary<GridColumn, object>>();
        int focused = Invalid;
        object focusedItem;
        GridColumn focusedColumn;
        bool rowModified, activeFilterEnabled = true;
        object editedItem;                               // the focused row as it was before its edit
        Dictionary<PropertyDescriptor, object> editedValues;
        int sync;                                        // > 0 while the view itself moves the DataGridView
        bool validating;                                 // true while ValidateRow runs; a commit its handler asks for returns at once

        protected ColumnView()
        {
            Columns = new GridColumnCollection(this);
            OptionsBehavior = new GridOptionsBehavior();
            OptionsView = new GridOptionsView(this);
            OptionsSelection = new GridOptionsSelection(this);
            OptionsNavigation = new GridOptionsNavigation();
            OptionsCustomization = new GridOptionsCustomization();
            OptionsPrint = new GridOptionsPrint();
            OptionsFilter = new GridOptionsFilter();
            OptionsMenu = new GridOptionsMenu();
            OptionsFind = new GridOptionsFind();
            OptionsDetail = new GridOptionsDetail();
            Appearance = new GridViewAppearances();
            AppearancePrint = new GridViewAppearances();
        }

        public GridColumnCollection Columns { get; }
        public GridOptionsBehavior OptionsBehavior { get; }
        public GridOptionsView OptionsView { get; }
        public GridOptionsSelection OptionsSelection { get; }
        public GridOptionsNavigation OptionsNavigation { get; }
        public GridOptionsCustomization OptionsCustomization { get; }
        public GridOptionsPrint OptionsPrint { get; }
        public GridOptionsFilter OptionsFilter { get; }
        public GridOptionsMenu OptionsMenu { get; }
        public GridOptionsFind OptionsFind { get; }
        public GridOptionsDetail OptionsDetail { get; }
        public GridViewAppearances Appearance { get; }
        public GridViewAppearances AppearancePrint { get; }
        public string ViewCaption { get; set; }
        public bool Editable { get { return OptionsBehavior.Editable && !OptionsBehavior.ReadOnly; } }
        public GridColumnReadOnlyCollection VisibleColumns { get { return new GridColumnReadOnlyCollection(visibleOrder); } }
        public GridColumnReadOnlyCollection SortedColumns { get { return new GridColumnReadOnlyCollection(Columns.Where(c => c.SortOrder != ColumnSortOrder.None).ToList()); } }

        public event CellValueChangedEventHandler CellValueChanged;
        public event CellValueChangedEventHandler CellValueChanging;
        public event FocusedRowChangedEventHandler FocusedRowChanged;
        public event EventHandler FocusedColumnChanged;
        public event ValidateRowEventHandler ValidateRow;
        public event InvalidRowExceptionEventHandler InvalidRowException;
        public event InitNewRowEventHandler InitNewRow;
        public event EventHandler ShownEditor;
        public event CancelEventHandler ShowingEditor;
        public event EventHandler HiddenEditor;
        public event BaseContainerValidateEditorEventHandler ValidatingEditor;
        public event InvalidValueExceptionEventHandler InvalidValueException;
        public event EventHandler ColumnFilterChanged;
        public event RowFilterEventHandler CustomRowFilter;
        public event EventHandler SelectionChanged;
        public event EventHandler DataSourceChanged;

        // ---------------------------------------------------------------- data source

        internal override void Bind(object dataSource, string dataMember)
        {
            if (bindingList != null) bindingList.ListChanged -= OnListChanged;
            CloseEditorCore(false);
            object oldList = list;
            list = null; bindingList = null; pending = null; rowModified = false;
            unbound.Clear();
            if (dataSource != null)
            {
                try { list = ListBindingHelper.GetList(dataSource, dataMember) as IList; }
                catch (ArgumentException) { list = null; }
                if (list == null && dataSource is IEnumerable en && !(dataSource is string))
                    list = en.Cast<object>().ToList();
            }
            props = list == null ? PropertyDescriptorCollection.Empty : ListBindingHelper.GetListItemProperties(list);
            bindingList = list as IBindingList;
            if (bindingList != null) bindingList.ListChanged += OnListChanged;
            if (Columns.Count == 0 && OptionsBehavior.AutoPopulateColumns && list != null) PopulateColumns();
            else SyncGridColumns();
            Rebuild();
            if (!ReferenceEquals(oldList, list)) DataSourceChanged?.Invoke(this, EventArgs.Empty);
            int prev = focused;
            focused = Invalid; focusedItem = null;
            MoveFocus(rows.Count > 0 ? 0 : Invalid, prev);
        }

        public override object DataSource { get { return list; } }

        internal IList List { get { return list; } }

        void OnListChanged(object sender, ListChangedEventArgs e)
        {
            if (sync > 0) return;
            if (e.ListChangedType == ListChangedType.ItemChanged && e.PropertyDescriptor != null && filterTexts.Count == 0 && !Columns.Any(c => c.SortOrder != ColumnSortOrder.None))
            {
                RefreshSummaries();
                grid?.Invalidate();
                return;
            }
            if (e.ListChangedType == ListChangedType.PropertyDescriptorAdded || e.ListChangedType == ListChangedType.PropertyDescriptorDeleted || e.ListChangedType == ListChangedType.PropertyDescriptorChanged)
                props = ListBindingHelper.GetListItemProperties(list);
            RefreshData();
        }

        /// <summary>Reads the data source again: filter, sort, row count, summaries, focus.</summary>
        public override void RefreshData()
        {
            if (list == null) { Rebuild(); return; }
            int prev = focused;
            Rebuild();
            int h = focusedItem == null ? Invalid : IndexOfItem(focusedItem);
            if (focused == NewRow && pending != null) h = NewRow;
            if (h == Invalid) h = rows.Count == 0 ? Invalid : Math.Max(0, Math.Min(prev < 0 ? 0 : prev, rows.Count - 1));
            focused = Invalid;
            MoveFocus(h, prev);
        }

        void Rebuild()
        {
            rows.Clear();
            if (list != null)
            {
                CriteriaOperator filter = activeFilterEnabled ? ActiveFilterCriteria : null;
                for (int i = 0; i < list.Count; i++)
                {
                    object item = list[i];
                    if (item is DataRowView drv && drv.IsNew) { if (pending == null) pending = item; continue; }
                    if (ReferenceEquals(item, pending)) continue;
                    bool visible = filter == null || filter.Fit(f => GetItemValue(item, Columns.ColumnByFieldName(f), f));
                    if (CustomRowFilter != null)
                    {
                        var fe = new RowFilterEventArgs(i, visible);
                        CustomRowFilter(this, fe);
                        if (fe.Handled) visible = fe.Visible;
                    }
                    if (visible) rows.Add(i);
                }
                var sorted = Columns.Where(c => c.SortOrder != ColumnSortOrder.None).OrderBy(c => c.SortIndex).ToList();
                if (sorted.Count > 0)
                {
                    var keyed = rows.Select((r, n) => new { r, n }).ToList();
                    keyed.Sort((a, b) =>
                    {
                        foreach (var c in sorted)
                        {
                            int cmp = CompareValues(GetItemValue(list[a.r], c, c.FieldName), GetItemValue(list[b.r], c, c.FieldName));
                            if (cmp != 0) return c.SortOrder == ColumnSortOrder.Descending ? -cmp : cmp;
                        }
                        return a.n.CompareTo(b.n);
                    });
                    rows.Clear(); rows.AddRange(keyed.Select(k => k.r));
                }
            }
            selection.RemoveWhere(o => IndexOfItem(o) == Invalid);
            SyncGridRows();
            RefreshSummaries();
        }

        static int CompareValues(object a, object b)
        {
            bool na = a == null || a is DBNull, nb = b == null || b is DBNull;
            if (na || nb) return na == nb ? 0 : na ? -1 : 1;
            try { return Comparer.Default.Compare(a, b); }
            catch (ArgumentException) { return string.Compare(a.ToString(), b.ToString(), StringComparison.CurrentCulture); }
        }

        int IndexOfItem(object item)
        {
            if (item == null) return Invalid;
            if (ReferenceEquals(item, pending)) return NewRow;
            for (int h = 0; h < rows.Count; h++) if (ReferenceEquals(ItemAt(h), item) || Equals(ItemAt(h), item)) return h;
            return Invalid;
        }

        object ItemAt(int rowHandle)
        {
            if (list == null) return null;
            // The list may have lost rows that the view has not refreshed yet (a paint in between).
            if (rowHandle >= 0 && rowHandle < rows.Count) return rows[rowHandle] < list.Count ? list[rows[rowHandle]] : null;
            if (rowHandle == NewRow) return pending;
            return null;
        }

        internal PropertyDescriptor FindProperty(string fieldName)
        {
            return string.IsNullOrEmpty(fieldName) ? null : props.Find(fieldName, true);
        }

        internal Type GetColumnType(GridColumn column)
        {
            var pd = column == null || column.UnboundType != UnboundColumnType.Bound ? null : FindProperty(column.FieldName);
            if (pd == null) return typeof(object);
            return Nullable.GetUnderlyingType(pd.PropertyType) ?? pd.PropertyType;
        }

        object GetItemValue(object item, GridColumn column, string fieldName)
        {
            if (item == null) return null;
            if (column != null && column.UnboundType != UnboundColumnType.Bound)
                return unbound.TryGetValue(item, out var d) && d.TryGetValue(column, out var v) ? v : null;
            var pd = FindProperty(column != null ? column.FieldName : fieldName);
            return pd == null ? null : pd.GetValue(item);
        }

        void SetItemValue(object item, GridColumn column, object value)
        {
            if (column.UnboundType != UnboundColumnType.Bound || FindProperty(column.FieldName) == null)
            {
                if (!unbound.TryGetValue(item, out var d)) unbound[item] = d = new Dictionary<GridColumn, object>();
                d[column] = value;
                grid?.Invalidate();
                return;
            }
            var pd = FindProperty(column.FieldName);
            Type t = Nullable.GetUnderlyingType(pd.PropertyType) ?? pd.PropertyType;
            if (value == null || value is DBNull) value = item is DataRowView ? (object)DBNull.Value : null;
            else if (value is string s && t != typeof(string) && t != typeof(object))
                value = s.Trim().Length == 0 ? (item is DataRowView ? (object)DBNull.Value : null) : ParseText(s, t);
            else if (!t.IsInstanceOfType(value) && value is IConvertible && t != typeof(object))
                value = Convert.ChangeType(value, t, CultureInfo.CurrentCulture);
            sync++;
            try { pd.SetValue(item, value); }
            finally { sync--; }
            RefreshSummaries();
            grid?.Invalidate();
        }

        internal static object ParseText(string s, Type t)
        {
            if (t == typeof(decimal) || t == typeof(double) || t == typeof(float) || t == typeof(int) || t == typeof(long) || t == typeof(short) || t == typeof(byte))
            {
                decimal d = decimal.Parse(s, NumberStyles.Any, CultureInfo.CurrentCulture);
                return Convert.ChangeType(d, t, CultureInfo.CurrentCulture);
            }
            if (t == typeof(DateTime)) return DateTime.Parse(s, CultureInfo.CurrentCulture);
            if (t == typeof(bool)) return s == "1" || s.Equals("true", StringComparison.OrdinalIgnoreCase) || s.Equals("si", StringComparison.OrdinalIgnoreCase);
            if (t == typeof(Guid)) return new Guid(s);
            return Convert.ChangeType(s, t, CultureInfo.CurrentCulture);
        }

        // ---------------------------------------------------------------- rows and cells

        public int RowCount { get { return rows.Count + (pending != null ? 1 : 0); } }
        public int DataRowCount { get { return rows.Count; } }
        public bool IsNewItemRow(int rowHandle) { return rowHandle == NewRow; }
        public bool IsValidRowHandle(int rowHandle) { return (rowHandle >= 0 && rowHandle < rows.Count) || (rowHandle == NewRow && pending != null); }
        public bool IsDataRow(int rowHandle) { return rowHandle >= 0 && rowHandle < rows.Count; }
        /// <summary>
        /// This stub never builds group rows, so IsGroupRow is always false and every non-negative
        /// handle is a data row. In DevExpress, grouping by a column creates group rows with
        /// negative handles, and IsGroupRow returns true for them.
        /// </summary>
        public bool IsGroupRow(int rowHandle) { return false; }
        public int GetRowHandle(int dataSourceIndex) { int h = rows.IndexOf(dataSourceIndex); return h >= 0 ? h : pending != null && dataSourceIndex == list.IndexOf(pending) ? NewRow : Invalid; }
        public int GetVisibleRowHandle(int rowVisibleIndex) { return rowVisibleIndex >= 0 && rowVisibleIndex < rows.Count ? rowVisibleIndex : Invalid; }
        public int GetVisibleIndex(int rowHandle) { return IsDataRow(rowHandle) ? rowHandle : rowHandle == NewRow ? rows.Count : -1; }

        public int GetDataSourceRowIndex(int rowHandle)
        {
            if (IsDataRow(rowHandle)) return rows[rowHandle];
            if (rowHandle == NewRow && pending != null) return list.IndexOf(pending);
            return Invalid;
        }

        public object GetRow(int rowHandle) { return ItemAt(rowHandle); }
        public object GetFocusedRow() { return ItemAt(focused); }
        public DataRow GetDataRow(int rowHandle) { return (ItemAt(rowHandle) as DataRowView)?.Row; }
        public DataRow GetFocusedDataRow() { return GetDataRow(focused); }

        public object GetRowCellValue(int rowHandle, GridColumn column)
        {
            if (column == null) return null;
            if (rowHandle == FilterRow) return filterTexts.TryGetValue(column, out var t) ? t : null;
            return GetItemValue(ItemAt(rowHandle), column, column.FieldName);
        }
        public object GetRowCellValue(int rowHandle, string fieldName)
        {
            var c = Columns.ColumnByFieldName(fieldName);
            return c != null ? GetRowCellValue(rowHandle, c) : GetItemValue(ItemAt(rowHandle), null, fieldName);
        }
        public object GetFocusedRowCellValue(GridColumn column) { return GetRowCellValue(focused, column); }
        public object GetFocusedRowCellValue(string fieldName) { return GetRowCellValue(focused, fieldName); }
        public string GetRowCellDisplayText(int rowHandle, GridColumn column) { return GetDisplayText(column, GetRowCellValue(rowHandle, column)); }
        public string GetRowCellDisplayText(int rowHandle, string fieldName) { return GetRowCellDisplayText(rowHandle, Columns.ColumnByFieldName(fieldName)); }
        public string GetFocusedRowCellDisplayText(GridColumn column) { return GetRowCellDisplayText(focused, column); }
        public string GetFocusedRowCellDisplayText(string fieldName) { return GetRowCellDisplayText(focused, fieldName); }
        public string GetFocusedDisplayText() { return GetRowCellDisplayText(focused, focusedColumn); }

        /// <summary>The value of the focused cell (the typed text while the auto-filter row is focused).</summary>
        public object FocusedValue
        {
            get { return GetRowCellValue(focused, focusedColumn); }
            set { if (focusedColumn != null) SetRowCellValue(focused, focusedColumn, value); }
        }

        public void SetRowCellValue(int rowHandle, GridColumn column, object value)
        {
            if (column == null) return;
            if (rowHandle == FilterRow) { SetFilterText(column, Convert.ToString(value)); return; }
            if (rowHandle == NewRow && pending == null) StartNewRow();
            object item = ItemAt(rowHandle);
            if (item == null) return;
            if (rowHandle == focused && !rowModified) { editedItem = item; editedValues = props.Cast<PropertyDescriptor>().ToDictionary(p => p, p => p.GetValue(item)); }
            SetItemValue(item, column, value);
            if (rowHandle == focused) rowModified = true;
            CellValueChanged?.Invoke(this, new CellValueChangedEventArgs(rowHandle, column, GetItemValue(item, column, column.FieldName)));
        }
        public void SetRowCellValue(int rowHandle, string fieldName, object value) { SetRowCellValue(rowHandle, Columns.ColumnByFieldName(fieldName) ?? Columns.AddField(fieldName), value); }
        public void SetFocusedRowCellValue(GridColumn column, object value) { SetRowCellValue(focused, column, value); }
        public void SetFocusedRowCellValue(string fieldName, object value) { SetRowCellValue(focused, fieldName, value); }
        public void SetFocusedValue(object value) { FocusedValue = value; }

        public int LocateByValue(string fieldName, object value)
        {
            for (int h = 0; h < rows.Count; h++)
            {
                object v = GetRowCellValue(h, fieldName);
                if (Equals(v, value) || (v != null && value != null && Convert.ToString(v, CultureInfo.CurrentCulture) == Convert.ToString(value, CultureInfo.CurrentCulture))) return h;
            }
            return Invalid;
        }
        public int LocateByValue(int startRowHandle, GridColumn column, object value)
        {
            for (int h = Math.Max(0, startRowHandle); h < rows.Count; h++)
                if (Equals(GetRowCellValue(h, column), value)) return h;
            return Invalid;
        }

        // ---------------------------------------------------------------- adding, posting and deleting rows

        void StartNewRow()
        {
            if (bindingList == null || !bindingList.AllowNew) throw new InvalidOperationException("The data source does not allow adding rows.");
            sync++;
            try { pending = bindingList.AddNew(); }
            finally { sync--; }
            Rebuild();
            rowModified = true;
            InitNewRow?.Invoke(this, new InitNewRowEventArgs(NewRow));
            grid?.Invalidate();
        }

        /// <summary>Starts a new row in the new-item row, raises InitNewRow and focuses it.</summary>
        public void AddNewRow()
        {
            if (!CloseEditor() || !CommitFocusedRow()) return;
            StartNewRow();
            MoveFocus(NewRow, focused);
        }

        bool CommitFocusedRow()
        {
            if (validating || (!rowModified && pending == null)) return true;
            int h = focused;
            object item = ItemAt(h);
            if (item != null && ValidateRow != null)
            {
                var e = new ValidateRowEventArgs(h, item);
                validating = true;
                try { ValidateRow(this, e); }
                finally { validating = false; }
                if (!e.Valid)
                {
                    var ie = new InvalidRowExceptionEventArgs(h, item, e.ErrorText);
                    InvalidRowException?.Invoke(this, ie);
                    switch (ie.ExceptionMode)
                    {
                        case ExceptionMode.NoAction: return false;
                        case ExceptionMode.ThrowException: throw new InvalidOperationException(ie.ErrorText);
                        case ExceptionMode.Ignore: CancelUpdateCurrentRow(); return true;
                        default:
                            if (MessageBox.Show(ie.ErrorText + Environment.NewLine + Environment.NewLine + "¿Desea corregir el valor?", ie.WindowCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Error) == DialogResult.Yes) return false;
                            CancelUpdateCurrentRow();
                            return true;
                    }
                }
            }
            rowModified = false;
            if (pending != null)
            {
                object added = pending;
                sync++;
                try
                {
                    if (list is ICancelAddNew can) can.EndNew(list.IndexOf(added));
                    if (added is IEditableObject eo) eo.EndEdit();
                }
                finally { sync--; }
                pending = null;
                Rebuild();
                if (focused == NewRow) { focused = IndexOfItem(added); focusedItem = added; SyncGridFocus(); }
            }
            return true;
        }

        /// <summary>Posts the editor and the focused row (raising ValidateRow).</summary>
        public override bool UpdateCurrentRow() { return CloseEditor() && CommitFocusedRow(); }

        public void CancelUpdateCurrentRow()
        {
            CloseEditorCore(false);
            if (pending == null && rowModified && editedItem != null)
            {
                // An edited row gets back the values it had before the edit.
                sync++;
                try { foreach (var v in editedValues) if (!v.Key.IsReadOnly && !Equals(v.Key.GetValue(editedItem), v.Value)) v.Key.SetValue(editedItem, v.Value); }
                finally { sync--; }
                RefreshSummaries();
                grid?.Invalidate();
            }
            rowModified = false;
            if (pending == null) return;
            object added = pending;
            pending = null;
            sync++;
            try
            {
                if (list is ICancelAddNew can) can.CancelNew(list.IndexOf(added));
                else if (added is IEditableObject eo) eo.CancelEdit();
            }
            finally { sync--; }
            int prev = focused;
            Rebuild();
            focused = Invalid;
            MoveFocus(rows.Count == 0 ? Invalid : rows.Count - 1, prev);
        }

        public void DeleteRow(int rowHandle)
        {
            if (rowHandle == NewRow) { CancelUpdateCurrentRow(); return; }
            object item = ItemAt(rowHandle);
            if (item == null) return;
            if (rowHandle == focused) { CloseEditorCore(false); rowModified = false; }
            sync++;
            try
            {
                if (item is DataRowView drv) drv.Delete();
                else list.Remove(item);
            }
            finally { sync--; }
            selection.Remove(item);
            unbound.Remove(item);
            int prev = focused;
            Rebuild();
            focused = Invalid;
            MoveFocus(rows.Count == 0 ? Invalid : Math.Min(Math.Max(prev, 0), rows.Count - 1), prev);
        }

        public void DeleteSelectedRows()
        {
            foreach (int h in GetSelectedRows().Where(h => h >= 0).OrderByDescending(h => h)) DeleteRow(h);
        }

        // ---------------------------------------------------------------- focus and selection

        public int FocusedRowHandle
        {
            get { return focused; }
            set
            {
                if (value == focused) return;
                if (!CloseEditor() || (value != NewRow && !CommitFocusedRow())) return;
                MoveFocus(value, focused);
            }
        }

        void MoveFocus(int handle, int prev)
        {
            if (handle != NewRow && handle != FilterRow && !IsDataRow(handle)) handle = rows.Count == 0 ? Invalid : handle < 0 ? 0 : rows.Count - 1;
            object prevItem = focusedItem;
            focused = handle;
            focusedItem = ItemAt(handle);
            if (!OptionsSelection.MultiSelect) { selection.Clear(); if (focusedItem != null) selection.Add(focusedItem); }
            if (focusedColumn == null) focusedColumn = visibleOrder.FirstOrDefault();
            SyncGridFocus();
            if (prev != handle || !ReferenceEquals(prevItem, focusedItem))
                FocusedRowChanged?.Invoke(this, new FocusedRowChangedEventArgs(prev, handle));
        }

        public GridColumn FocusedColumn
        {
            get { return focusedColumn; }
            set
            {
                if (focusedColumn == value) return;
                CloseEditor();
                focusedColumn = value;
                SyncGridFocus();
                FocusedColumnChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public void MoveFirst() { FocusedRowHandle = rows.Count > 0 ? 0 : Invalid; }
        public void MoveLast() { FocusedRowHandle = rows.Count > 0 ? rows.Count - 1 : Invalid; }
        public void MoveNext() { if (focused >= 0 && focused + 1 < rows.Count) FocusedRowHandle = focused + 1; }
        public void MovePrev() { if (focused > 0) FocusedRowHandle = focused - 1; }
        public void MoveBy(int delta) { if (rows.Count > 0) FocusedRowHandle = Math.Max(0, Math.Min(rows.Count - 1, Math.Max(focused, 0) + delta)); }
        public void MakeRowVisible(int rowHandle) { if (IsDataRow(rowHandle) && grid != null) try { grid.FirstDisplayedScrollingRowIndex = rowHandle; } catch (InvalidOperationException) { } }
        public int TopRowIndex { get { return grid == null ? 0 : Math.Max(0, grid.FirstDisplayedScrollingRowIndex); } set { MakeRowVisible(value); } }

        public int SelectedRowsCount { get { return GetSelectedRows().Length; } }
        public int[] GetSelectedRows()
        {
            if (!OptionsSelection.MultiSelect) return IsValidRowHandle(focused) ? new[] { focused } : new int[0];
            return selection.Select(IndexOfItem).Where(h => h != Invalid).OrderBy(h => h).ToArray();
        }
        public bool IsRowSelected(int rowHandle) { object item = ItemAt(rowHandle); return item != null && selection.Contains(item); }
        public void SelectRow(int rowHandle) { object item = ItemAt(rowHandle); if (item != null && selection.Add(item)) OnSelectionChanged(); }
        public void UnselectRow(int rowHandle) { object item = ItemAt(rowHandle); if (item != null && selection.Remove(item)) OnSelectionChanged(); }
        public void SelectAll() { for (int h = 0; h < rows.Count; h++) if (ItemAt(h) != null) selection.Add(ItemAt(h)); OnSelectionChanged(); }
        public void ClearSelection() { selection.Clear(); OnSelectionChanged(); }
        public void SelectRange(int startRowHandle, int endRowHandle) { for (int h = Math.Min(startRowHandle, endRowHandle); h <= Math.Max(startRowHandle, endRowHandle); h++) SelectRow(h); }

        void OnSelectionChanged()
        {
            SyncGridSelection();
            SelectionChanged?.Invoke(this, EventArgs.Empty);
        }

        // ---------------------------------------------------------------- columns

        public GridColumn GetColumn(string fieldName) { return Columns.ColumnByFieldName(fieldName); }
        internal bool IsColumnVisible(GridColumn c) { return visibleOrder.Contains(c); }
        internal int GetColumnVisibleIndex(GridColumn c) { return visibleOrder.IndexOf(c); }
        internal void SetColumnVisibleIndex(GridColumn c, int index)
        {
            visibleOrder.Remove(c);
            if (index >= 0) visibleOrder.Insert(Math.Min(index, visibleOrder.Count), c);
            if (focusedColumn == c && index < 0) focusedColumn = visibleOrder.FirstOrDefault();
            ApplyColumnOrder();
        }

        internal void OnColumnAdded(GridColumn c)
        {
            c.view = this;
            int vi = c.PendingVisibleIndex;
            if (vi >= 0) visibleOrder.Insert(Math.Min(vi, visibleOrder.Count), c);
            OnColumnLayoutChanged();
        }
        internal void OnColumnRemoved(GridColumn c)
        {
            visibleOrder.Remove(c);
            filterTexts.Remove(c);
            if (focusedColumn == c) focusedColumn = visibleOrder.FirstOrDefault();
            c.view = null; c.gridColumn = null;
            OnColumnLayoutChanged();
        }
        internal int columnLock;
        internal void OnColumnLayoutChanged() { if (columnLock == 0) SyncGridColumns(); }

        /// <summary>Creates a visible column for each field of the data source.</summary>
        public void PopulateColumns()
        {
            columnLock++;
            try
            {
                Columns.Clear();
                foreach (PropertyDescriptor pd in props)
                {
                    if (typeof(IList).IsAssignableFrom(pd.PropertyType) && pd.PropertyType != typeof(byte[])) continue;
                    Columns.Add(new GridColumn { FieldName = pd.Name, Name = "col" + pd.Name, Visible = true });
                }
            }
            finally { columnLock--; }
            OnColumnLayoutChanged();
        }
        public void PopulateColumns(object dataSource)
        {
            var l = ListBindingHelper.GetList(dataSource) as IList;
            if (l != null) props = ListBindingHelper.GetListItemProperties(l);
            PopulateColumns();
        }

        public void BestFitColumns() { foreach (var c in visibleOrder) BestFitColumn(c); }
        internal void BestFitColumn(GridColumn c)
        {
            using (var bmp = new Bitmap(1, 1))
            using (var g = Graphics.FromImage(bmp))
            {
                Font font = grid != null ? grid.Font : Control.DefaultFont;
                float w = g.MeasureString(c.Caption ?? "", font).Width + 16;
                for (int h = 0; h < Math.Min(rows.Count, 500); h++) w = Math.Max(w, g.MeasureString(GetRowCellDisplayText(h, c) ?? "", font).Width + 8);
                c.Width = (int)Math.Ceiling(w);
            }
        }

        internal static string SplitName(string field)
        {
            if (string.IsNullOrEmpty(field)) return field;
            var sb = new StringBuilder();
            for (int i = 0; i < field.Length; i++)
            {
                char ch = field[i];
                if (ch == '_') { sb.Append(' '); continue; }
                if (i > 0 && char.IsUpper(ch) && char.IsLower(field[i - 1])) sb.Append(' ');
                sb.Append(i == 0 ? char.ToUpper(ch) : ch);
            }
            return sb.ToString();
        }

        // ---------------------------------------------------------------- display text and summaries

        internal string GetDisplayText(GridColumn column, object value)
        {
            if (column == null || value == null || value is DBNull) return "";
            if (column.ColumnEdit is RepositoryItemLookUpEditBase lookup && lookup.DataSource != null && !string.IsNullOrEmpty(lookup.ValueMember))
            {
                var l = ListBindingHelper.GetList(lookup.DataSource) as IList;
                var lp = l == null ? null : ListBindingHelper.GetListItemProperties(l);
                var vp = lp?.Find(lookup.ValueMember, true);
                var dp = lp?.Find(string.IsNullOrEmpty(lookup.DisplayMember) ? lookup.ValueMember : lookup.DisplayMember, true);
                if (vp != null && dp != null)
                    foreach (object o in l)
                    {
                        object v = vp.GetValue(o);
                        if (Equals(v, value) || Convert.ToString(v, CultureInfo.CurrentCulture) == Convert.ToString(value, CultureInfo.CurrentCulture))
                            return Convert.ToString(dp.GetValue(o), CultureInfo.CurrentCulture);
                    }
            }
            string format = column.DisplayFormat.FormatString;
            if (column.DisplayFormat.FormatType != FormatType.None && !string.IsNullOrEmpty(format))
            {
                if (!format.Contains("{")) format = "{0:" + format + "}";
                try { return string.Format(CultureInfo.CurrentCulture, format, value); }
                catch (FormatException) { }
            }
            if (value is DateTime dt) return dt.TimeOfDay == TimeSpan.Zero ? dt.ToShortDateString() : dt.ToString(CultureInfo.CurrentCulture);
            return Convert.ToString(value, CultureInfo.CurrentCulture);
        }

        /// <summary>Computes every column summary over the shown rows.</summary>
        internal void RefreshSummaries()
        {
            foreach (var c in Columns)
                foreach (var s in c.Summary)
                    s.SetValue(ComputeSummary(s, c));
            UpdateFooter();
        }

        object ComputeSummary(GridSummaryItem s, GridColumn c)
        {
            string field = string.IsNullOrEmpty(s.FieldName) ? c.FieldName : s.FieldName;
            var values = Enumerable.Range(0, rows.Count).Select(h => GetRowCellValue(h, field)).Where(v => v != null && !(v is DBNull)).ToList();
            switch (s.SummaryType)
            {
                case SummaryItemType.Count: return rows.Count;
                case SummaryItemType.Sum: return values.Sum(v => ToDecimal(v));
                case SummaryItemType.Average: return values.Count == 0 ? 0m : values.Average(v => ToDecimal(v));
                case SummaryItemType.Min: return values.Count == 0 ? null : values.OrderBy(v => v, Comparer<object>.Create(CompareValues)).First();
                case SummaryItemType.Max: return values.Count == 0 ? null : values.OrderBy(v => v, Comparer<object>.Create(CompareValues)).Last();
                default: return null;
            }
        }

        static decimal ToDecimal(object v)
        {
            try { return Convert.ToDecimal(v, CultureInfo.CurrentCulture); }
            catch (Exception) { return 0m; }
        }

        // ---------------------------------------------------------------- filter

        /// <summary>The filter the auto-filter row builds: text fields start with the typed text, others equal it.</summary>
        public CriteriaOperator ActiveFilterCriteria
        {
            // There is no setter, unlike DevExpress, where ActiveFilterCriteria can be assigned
            // from code. Here the criteria are rebuilt on every read from the auto-filter row's
            // texts only.
            get
            {
                return CriteriaOperator.And(filterTexts.Where(kv => kv.Value.Length > 0).Select(kv =>
                {
                    Type t = GetColumnType(kv.Key);
                    if (t == typeof(string) || t == typeof(object)) return (CriteriaOperator)new BinaryOperator(kv.Key.FieldName, kv.Value, true);
                    try { return new BinaryOperator(kv.Key.FieldName, ParseText(kv.Value, t), false); }
                    catch (Exception) { return null; }
                }));
            }
        }
        /// <summary>
        /// ActiveFilterString is read-only here and comes only from the auto-filter row texts.
        /// DevExpress lets code assign a filter string to this property, and that filter then
        /// becomes part of the view's active filter.
        /// </summary>
        public string ActiveFilterString { get { return CriteriaToWhereClauseHelper.GetDataSetWhere(ActiveFilterCriteria); } }
        public bool ActiveFilterEnabled { get { return activeFilterEnabled; } set { activeFilterEnabled = value; RefreshData(); } }

        public void ClearColumnsFilter()
        {
            if (filterTexts.Count == 0) return;
            filterTexts.Clear();
            UpdateFilterBoxes();
            RefreshData();
            ColumnFilterChanged?.Invoke(this, EventArgs.Empty);
        }

        internal void SetFilterText(GridColumn column, string text)
        {
            text = text ?? "";
            string old = filterTexts.TryGetValue(column, out var o) ? o : "";
            if (old == text) return;
            if (text.Length == 0) filterTexts.Remove(column); else filterTexts[column] = text;
            UpdateFilterBoxes();
            RefreshData();
            ColumnFilterChanged?.Invoke(this, EventArgs.Empty);
        }

        // ---------------------------------------------------------------- editor

        TextEdit activeEditor;
        int editHandle = Invalid;
        GridColumn editColumn;
        object editOldValue;
        bool editorSync;

        /// <summary>The in-place editor of the focused cell while it is open (a TextEdit mirroring the cell's text box).</summary>
        public BaseEdit ActiveEditor { get { return activeEditor; } }
        public bool IsEditing { get { return activeEditor != null; } }
        /// <summary>
        /// IsEditorFocused is true whenever an editor is open, whatever control holds the keyboard
        /// focus. DevExpress checks that the in-place editor itself has the focus.
        /// </summary>
        public bool IsEditorFocused { get { return activeEditor != null; } }
        public object EditingValue { get { return activeEditor?.EditValue; } set { if (activeEditor != null) activeEditor.EditValue = value; } }

        internal bool CanEditColumn(GridColumn c)
        {
            return c != null && Editable && c.OptionsColumn.AllowEdit && !c.OptionsColumn.ReadOnly;
        }

        internal RepositoryItem GetCellRepositoryItem(int rowHandle, GridColumn column)
        {
            var e = new CustomRowCellEditEventArgs(rowHandle, column, column.ColumnEdit);
            RaiseCustomRowCellEdit(e);
            return e.RepositoryItem;
        }
        internal virtual void RaiseCustomRowCellEdit(CustomRowCellEditEventArgs e) { }

        /// <summary>Opens the editor of the focused cell.</summary>
        public void ShowEditor()
        {
            if (activeEditor != null || focusedColumn == null || !CanEditColumn(focusedColumn)) return;
            if (focused != NewRow && !IsDataRow(focused)) return;
            if (grid != null && grid.IsHandleCreated && grid.CurrentCell != null && grid.Visible)
            {
                SyncGridFocus();
                try { grid.BeginEdit(true); } catch (InvalidOperationException) { }
                if (activeEditor != null) return;
            }
            OpenEditor(null);
        }

        bool OpenEditor(Control mirror)
        {
            if (activeEditor == null)
            {
                var ce = new CancelEventArgs();
                ShowingEditor?.Invoke(this, ce);
                if (ce.Cancel) return false;
                GetCellRepositoryItem(focused, focusedColumn);
                editHandle = focused; editColumn = focusedColumn;
                editOldValue = GetRowCellValue(focused, focusedColumn);
                // The editor is always a TextEdit, whatever repository item the column or a
                // CustomRowCellEdit handler names; the item returned by GetCellRepositoryItem just
                // above is not used. DevExpress creates the in-place editor from that repository
                // item, so lookup, check or date columns get their own editor types.
                activeEditor = new TextEdit();
                editorSync = true;
                activeEditor.EditValue = editOldValue is DBNull ? null : editOldValue;
                editorSync = false;
                activeEditor.EditValueChanged += OnActiveEditorValueChanged;
            }
            if (mirror != null) { mirrorControl = mirror; mirror.TextChanged += OnMirrorTextChanged; mirror.KeyDown += OnMirrorKeyDown; mirror.KeyPress += OnMirrorKeyPress; }
            ShownEditor?.Invoke(this, EventArgs.Empty);
            return true;
        }

        Control mirrorControl;

        void OnActiveEditorValueChanged(object sender, EventArgs e)
        {
            if (editorSync) return;
            editorSync = true;
            try { if (mirrorControl != null) mirrorControl.Text = Convert.ToString(activeEditor.EditValue, CultureInfo.CurrentCulture); }
            finally { editorSync = false; }
            CellValueChanging?.Invoke(this, new CellValueChangedEventArgs(editHandle, editColumn, activeEditor.EditValue));
        }

        void OnMirrorTextChanged(object sender, EventArgs e)
        {
            if (editorSync || activeEditor == null) return;
            editorSync = true;
            try { activeEditor.EditValue = mirrorControl.Text; }
            finally { editorSync = false; }
            CellValueChanging?.Invoke(this, new CellValueChangedEventArgs(editHandle, editColumn, activeEditor.EditValue));
        }

        void OnMirrorKeyDown(object sender, KeyEventArgs e) { RaiseKeyDown(e); }
        void OnMirrorKeyPress(object sender, KeyPressEventArgs e) { RaiseKeyPress(e); }

        /// <summary>Checks the editor's value (ValidatingEditor) and writes it to the cell.</summary>
        bool CommitEditorValue(object value)
        {
            if (ValidatingEditor != null)
            {
                var ve = new BaseContainerValidateEditorEventArgs(value);
                ValidatingEditor(this, ve);
                if (!ve.Valid)
                {
                    var ie = new InvalidValueExceptionEventArgs(ve.ErrorText, value);
                    InvalidValueException?.Invoke(this, ie);
                    if (ie.ExceptionMode == ExceptionMode.DisplayError) MessageBox.Show(ie.ErrorText, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return ie.ExceptionMode == ExceptionMode.Ignore;
                }
                value = ve.Value;
            }
            if (value is string text && GetColumnType(editColumn) != typeof(string) && GetColumnType(editColumn) != typeof(object) && text.Trim().Length > 0)
                try { value = ParseText(text, GetColumnType(editColumn)); } catch (FormatException) { } catch (OverflowException) { }
            // The old value is the new one before the cell changes: a handler of CellValueChanged that
            // posts the editor again (PostEditor) finds nothing left to write.
            object antes = editOldValue;
            editOldValue = value;
            if (!Equals(value, antes) && !(IsEmpty(value) && IsEmpty(antes)))
                SetRowCellValue(editHandle, editColumn, value);
            editOldValue = GetRowCellValue(editHandle, editColumn);
            return true;
        }

        static bool IsEmpty(object v) { return v == null || v is DBNull || (v is string s && s.Length == 0); }

        /// <summary>Writes the open editor's value to the cell, keeping the editor open.</summary>
        public override bool PostEditor()
        {
            if (activeEditor == null) return true;
            if (grid != null && grid.IsCurrentCellInEditMode)
            {
                sync++;
                try { if (!grid.CommitEdit(DataGridViewDataErrorContexts.Commit)) return false; }
                finally { sync--; }
            }
            return CommitEditorValue(activeEditor.EditValue);
        }

        /// <summary>Posts and closes the editor.</summary>
        public bool CloseEditor() { return CloseEditorCore(true); }
        public void HideEditor() { CloseEditorCore(false); }

        bool CloseEditorCore(bool post)
        {
            if (activeEditor == null) return true;
            if (post && !PostEditor()) return false;
            EndEditor();
            if (grid != null && grid.IsCurrentCellInEditMode)
            {
                sync++;
                try { grid.CancelEdit(); grid.EndEdit(); } catch (InvalidOperationException) { }
                finally { sync--; }
            }
            return true;
        }

        void EndEditor()
        {
            if (activeEditor == null) return;
            activeEditor.EditValueChanged -= OnActiveEditorValueChanged;
            if (mirrorControl != null) { mirrorControl.TextChanged -= OnMirrorTextChanged; mirrorControl.KeyDown -= OnMirrorKeyDown; mirrorControl.KeyPress -= OnMirrorKeyPress; }
            mirrorControl = null;
            var ed = activeEditor;
            activeEditor = null;
            ed.Dispose();
            HiddenEditor?.Invoke(this, EventArgs.Empty);
        }
    }
}
