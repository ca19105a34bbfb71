// Stand-in for DevExpress.XtraGrid.Views (DevExpress grid views): how a view draws on Windows Forms.
// The view's rows go to a DataGridView in virtual mode; an auto-filter strip of text boxes sits
// above it and a footer with the column summaries below. The DataGridView's events become the
// view's (focus, editing, keys, clicks, row validation, styles).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace DevExpress.XtraGrid.Views.Base
{
    public abstract partial class ColumnView
    {
        GridDataGridView grid;
        Panel host, filterStrip, footerStrip;
        readonly Dictionary<GridColumn, TextBox> filterBoxes = new Dictionary<GridColumn, TextBox>();
        readonly Dictionary<GridColumn, Label> footerLabels = new Dictionary<GridColumn, Label>();

        internal override Control HostControl { get { EnsureGrid(); return host; } }
        internal DataGridView Grid { get { EnsureGrid(); return grid; } }

        void EnsureGrid()
        {
            if (host != null) return;
            host = new Panel { Dock = DockStyle.Fill };
            grid = new GridDataGridView(this)
            {
                Dock = DockStyle.Fill, VirtualMode = true, AutoGenerateColumns = false,
                AllowUserToAddRows = false, AllowUserToDeleteRows = false, AllowUserToResizeRows = false,
                RowHeadersWidth = 24, SelectionMode = DataGridViewSelectionMode.FullRowSelect,
                EditMode = DataGridViewEditMode.EditOnKeystrokeOrF2, BackgroundColor = SystemColors.Window,
                MultiSelect = false,
            };
            filterStrip = new Panel { Dock = DockStyle.Top, Height = 22, Visible = false };
            footerStrip = new Panel { Dock = DockStyle.Bottom, Height = 20, Visible = false, BackColor = SystemColors.Control };
            host.Controls.Add(grid);
            host.Controls.Add(filterStrip);
            host.Controls.Add(footerStrip);

            grid.CellValueNeeded += (s, e) => e.Value = GetRowCellValue(HandleOfGridRow(e.RowIndex), ColumnOf(e.ColumnIndex));
            grid.CellValuePushed += OnGridCellValuePushed;
            grid.CellFormatting += OnGridCellFormatting;
            grid.CellParsing += OnGridCellParsing;
            grid.CurrentCellChanged += OnGridCurrentCellChanged;
            grid.RowValidating += OnGridRowValidating;
            grid.CellBeginEdit += OnGridCellBeginEdit;
            grid.EditingControlShowing += (s, e) => { if (activeEditor != null || OpenEditor(null)) OpenEditor(e.Control); };
            grid.CellEndEdit += (s, e) => { if (sync == 0) EndEditor(); };
            grid.CellValidating += OnGridCellValidating;
            grid.CellContentClick += OnGridCellContentClick;
            grid.DataError += (s, e) => e.ThrowException = false;
            grid.SelectionChanged += OnGridSelectionChanged;
            grid.ColumnHeaderMouseClick += OnGridColumnHeaderMouseClick;
            grid.ColumnWidthChanged += (s, e) => { if (e.Column.Tag is GridColumn c && sync == 0) c.Width = e.Column.Width; LayoutStrips(); };
            grid.ColumnDisplayIndexChanged += (s, e) => LayoutStrips();
            grid.Scroll += (s, e) => LayoutStrips();
            grid.Resize += (s, e) => LayoutStrips();
            grid.Click += (s, e) => RaiseClick(e);
            grid.DoubleClick += (s, e) => RaiseDoubleClick(e);
            grid.KeyDown += (s, e) => RaiseKeyDown(e);
            grid.KeyUp += (s, e) => RaiseKeyUp(e);
            grid.KeyPress += (s, e) => RaiseKeyPress(e);
            grid.MouseDown += (s, e) => RaiseMouseDown(e);
            grid.MouseUp += OnGridMouseUp;
            grid.GotFocus += (s, e) => RaiseGotFocus(e);
            grid.LostFocus += (s, e) => RaiseLostFocus(e);
            ApplyOptions();
            SyncGridColumns();
            SyncGridRows();
        }

        internal override void Detach()
        {
            if (host != null && host.Parent != null) host.Parent.Controls.Remove(host);
        }

        int HandleOfGridRow(int rowIndex) { return rowIndex < rows.Count ? rowIndex : NewRow; }
        int GridRowOfHandle(int handle) { return handle >= 0 ? handle : handle == NewRow ? rows.Count : -1; }
        GridColumn ColumnOf(int columnIndex) { return grid != null && columnIndex >= 0 && columnIndex < grid.Columns.Count ? grid.Columns[columnIndex].Tag as GridColumn : null; }
        bool ShowsNewRow { get { return pending != null || (OptionsView.NewItemRowPosition != NewItemRowPosition.None && Editable && OptionsBehavior.AllowAddRows != DefaultBoolean.False && bindingList != null && bindingList.AllowNew); } }

        /// <summary>Applies the view's options to the DataGridView.</summary>
        internal void ApplyOptions()
        {
            if (grid == null) return;
            grid.MultiSelect = OptionsSelection.MultiSelect;
            grid.SelectionMode = OptionsSelection.MultiSelect && OptionsSelection.MultiSelectMode == GridMultiSelectMode.CellSelect ? DataGridViewSelectionMode.CellSelect : DataGridViewSelectionMode.FullRowSelect;
            grid.RowHeadersVisible = OptionsView.ShowIndicator;
            grid.ColumnHeadersVisible = OptionsView.ShowColumnHeaders;
            grid.AutoSizeColumnsMode = OptionsView.ColumnAutoWidth ? DataGridViewAutoSizeColumnsMode.Fill : DataGridViewAutoSizeColumnsMode.None;
            grid.AutoSizeRowsMode = OptionsView.RowAutoHeight ? DataGridViewAutoSizeRowsMode.DisplayedCells : DataGridViewAutoSizeRowsMode.None;
            if (this is GridView gv)
            {
                if (gv.RowHeight > 0) grid.RowTemplate.Height = gv.RowHeight;
                if (gv.ColumnPanelRowHeight > 0) { grid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing; grid.ColumnHeadersHeight = gv.ColumnPanelRowHeight; }
                // Always and Auto both give DataGridView bars that appear only when needed, while
                // DevExpress keeps an Always bar shown. ApplyOptions also leaves the vertical bar
                // enabled whatever VertScrollVisibility holds.
                grid.ScrollBars = gv.HorzScrollVisibility == ScrollVisibility.Never ? ScrollBars.Vertical : ScrollBars.Both;
            }
            if (Appearance.Row.Font != null) grid.DefaultCellStyle.Font = Appearance.Row.Font;
            if (Appearance.HeaderPanel.Font != null) grid.ColumnHeadersDefaultCellStyle.Font = Appearance.HeaderPanel.Font;
            filterStrip.Visible = OptionsView.ShowAutoFilterRow;
            footerStrip.Visible = OptionsView.ShowFooter;
            SyncGridRows();
            UpdateFilterBoxes();
            UpdateFooter();
        }

        /// <summary>Builds one DataGridView column per grid column, in the visible order.</summary>
        void SyncGridColumns()
        {
            if (grid == null) return;
            sync++;
            try
            {
                grid.CancelEdit();
                grid.Columns.Clear();
                foreach (var c in Columns)
                {
                    DataGridViewColumn dc;
                    Type t = GetColumnType(c);
                    // A button column shows a single button captioned with the column's caption,
                    // whatever buttons the repository item defines. DevExpress draws each of the
                    // item's buttons with its own caption or glyph.
                    if (c.ColumnEdit is RepositoryItemButtonEdit be && be.TextEditStyle == DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor)
                        dc = new DataGridViewButtonColumn { Text = c.Caption, UseColumnTextForButtonValue = true };
                    else if (t == typeof(bool))
                        dc = new DataGridViewCheckBoxColumn { ThreeState = false };
                    else
                        dc = new DataGridViewTextBoxColumn();
                    dc.Tag = c;
                    dc.Name = string.IsNullOrEmpty(c.Name) ? c.FieldName : c.Name;
                    dc.HeaderText = c.Caption;
                    dc.ValueType = t;
                    dc.Width = Math.Max(c.Width, 5);
                    dc.SortMode = DataGridViewColumnSortMode.Programmatic;
                    if (Appearance.HeaderPanel.Font != null) dc.HeaderCell.Style.Font = Appearance.HeaderPanel.Font;
                    grid.Columns.Add(dc);
                    c.gridColumn = dc;
                }
            }
            finally { sync--; }
            SyncGridRows();
            ApplyColumnOrder();
        }

        void ApplyColumnOrder()
        {
            if (grid == null || columnLock > 0) return;
            sync++;
            try
            {
                foreach (var c in Columns) if (c.gridColumn != null) c.gridColumn.Visible = visibleOrder.Contains(c);
                for (int i = 0; i < visibleOrder.Count; i++) if (visibleOrder[i].gridColumn != null) visibleOrder[i].gridColumn.DisplayIndex = i;
            }
            finally { sync--; }
            SyncGridFocus();
            UpdateFilterBoxes();
            UpdateFooter();
        }

        void SyncGridRows()
        {
            if (grid == null) return;
            sync++;
            try
            {
                int count = grid.ColumnCount == 0 ? 0 : rows.Count + (ShowsNewRow ? 1 : 0);
                if (grid.IsCurrentCellInEditMode && activeEditor == null) grid.CancelEdit();
                if (grid.RowCount != count)
                {
                    if (count < grid.RowCount) grid.CurrentCell = null;
                    grid.RowCount = count;
                }
                grid.Invalidate();
            }
            catch (InvalidOperationException) { }
            catch (ArgumentOutOfRangeException) { }
            finally { sync--; }
            SyncGridFocus();
            SyncGridSelection();
        }

        void SyncGridFocus()
        {
            if (grid == null || activeEditor != null && grid.IsCurrentCellInEditMode) return;
            int r = GridRowOfHandle(focused);
            var dc = focusedColumn?.gridColumn ?? grid.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).OrderBy(c => c.DisplayIndex).FirstOrDefault();
            sync++;
            try
            {
                if (r < 0 || r >= grid.RowCount || dc == null || !dc.Visible) { if (grid.CurrentCell != null && r < 0) grid.CurrentCell = null; }
                else if (grid.CurrentCell == null || grid.CurrentCell.RowIndex != r || grid.CurrentCell.ColumnIndex != dc.Index) grid.CurrentCell = grid[dc.Index, r];
            }
            catch (InvalidOperationException) { }
            finally { sync--; }
        }

        void SyncGridSelection()
        {
            if (grid == null || !OptionsSelection.MultiSelect) return;
            sync++;
            try
            {
                for (int r = 0; r < grid.RowCount; r++)
                {
                    object item = ItemAt(r);
                    bool sel = item != null && selection.Contains(item);
                    if (grid.Rows[r].Selected != sel) grid.Rows[r].Selected = sel;
                }
            }
            finally { sync--; }
        }

        void OnGridSelectionChanged(object sender, EventArgs e)
        {
            if (sync > 0 || !OptionsSelection.MultiSelect || list == null) return;
            selection.Clear();
            foreach (int r in grid.SelectedCells.Cast<DataGridViewCell>().Select(c => c.RowIndex).Concat(grid.SelectedRows.Cast<DataGridViewRow>().Select(x => x.Index)).Distinct())
                if (ItemAt(r) != null) selection.Add(ItemAt(r));
            SelectionChanged?.Invoke(this, EventArgs.Empty);
        }

        void OnGridCurrentCellChanged(object sender, EventArgs e)
        {
            if (sync > 0 || grid.CurrentCell == null) return;
            int h = HandleOfGridRow(grid.CurrentCell.RowIndex);
            var c = ColumnOf(grid.CurrentCell.ColumnIndex);
            if (c != focusedColumn) { focusedColumn = c; FocusedColumnChanged?.Invoke(this, EventArgs.Empty); }
            if (h == focused) return;
            if (!CloseEditor() || !CommitFocusedRow())
            {
                if (grid.IsHandleCreated) grid.BeginInvoke((Action)SyncGridFocus);
                return;
            }
            MoveFocus(h, focused);
        }

        void OnGridRowValidating(object sender, DataGridViewCellCancelEventArgs e)
        {
            if (sync > 0) return;
            if (HandleOfGridRow(e.RowIndex) != focused) return;
            if (!CloseEditor() || !CommitFocusedRow()) e.Cancel = true;
        }

        void OnGridCellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            if (sync > 0 || activeEditor != null) return;
            var c = ColumnOf(e.ColumnIndex);
            int h = HandleOfGridRow(e.RowIndex);
            if (h != focused || c != focusedColumn) { focusedColumn = c; if (h != focused) MoveFocus(h, focused); }
            if (!CanEditColumn(c)) { e.Cancel = true; return; }
            if (h == NewRow && pending == null)
            {
                sync++;
                try { StartNewRow(); }
                catch (InvalidOperationException) { e.Cancel = true; return; }
                finally { sync--; }
                focused = NewRow;
            }
            if (!OpenEditor(null)) e.Cancel = true;
        }

        void OnGridCellValuePushed(object sender, DataGridViewCellValueEventArgs e)
        {
            if (activeEditor == null) { OpenEditor(null); }
            if (activeEditor == null) return;
            CommitEditorValue(e.Value);
        }

        void OnGridCellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            if (sync > 0 || activeEditor == null || !grid.IsCurrentCellInEditMode || ValidatingEditor == null) return;
            var ve = new DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventArgs(e.FormattedValue);
            ValidatingEditor(this, ve);
            if (!ve.Valid)
            {
                var ie = new DevExpress.XtraEditors.Controls.InvalidValueExceptionEventArgs(ve.ErrorText, e.FormattedValue);
                InvalidValueException?.Invoke(this, ie);
                if (ie.ExceptionMode == DevExpress.XtraEditors.Controls.ExceptionMode.DisplayError) MessageBox.Show(ie.ErrorText, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                if (ie.ExceptionMode != DevExpress.XtraEditors.Controls.ExceptionMode.Ignore) e.Cancel = true;
            }
        }

        void OnGridCellParsing(object sender, DataGridViewCellParsingEventArgs e)
        {
            if (!(e.Value is string s) || e.DesiredType == typeof(string) || e.DesiredType == typeof(object)) return;
            try { e.Value = s.Trim().Length == 0 ? (object)DBNull.Value : ParseText(s, e.DesiredType); e.ParsingApplied = true; }
            catch (FormatException) { }
            catch (OverflowException) { }
        }

        void OnGridCellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            var c = ColumnOf(e.ColumnIndex);
            if (c == null || e.RowIndex < 0) return;
            int h = HandleOfGridRow(e.RowIndex);
            if (!(grid.Columns[e.ColumnIndex] is DataGridViewTextBoxColumn)) { ApplyCellStyle(h, c, e.CellStyle); return; }
            bool editing = grid.IsCurrentCellInEditMode && grid.CurrentCell != null && grid.CurrentCell.RowIndex == e.RowIndex && grid.CurrentCell.ColumnIndex == e.ColumnIndex;
            if (!editing) { e.Value = GetDisplayText(c, e.Value); e.FormattingApplied = true; }
            else if (e.Value != null && !(e.Value is DBNull)) { e.Value = Convert.ToString(e.Value, CultureInfo.CurrentCulture); e.FormattingApplied = true; }
            ApplyCellStyle(h, c, e.CellStyle);
        }

        void ApplyCellStyle(int h, GridColumn c, DataGridViewCellStyle style)
        {
            Apply(Appearance.Row, style);
            Apply(c.AppearanceCell, style);
            if (c.AppearanceCell.TextOptions.HAlignment == HorzAlignment.Far) style.Alignment = DataGridViewContentAlignment.MiddleRight;
            else if (c.AppearanceCell.TextOptions.HAlignment == HorzAlignment.Center) style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            else if (c.AppearanceCell.TextOptions.HAlignment == HorzAlignment.Default && IsNumeric(GetColumnType(c))) style.Alignment = DataGridViewContentAlignment.MiddleRight;
            if (OptionsView.EnableAppearanceEvenRow && h >= 0 && h % 2 == 0) Apply(Appearance.EvenRow, style);
            if (OptionsView.EnableAppearanceOddRow && h >= 0 && h % 2 == 1) Apply(Appearance.OddRow, style);
            if (this is GridView gv)
            {
                var ra = new AppearanceObject();
                gv.RaiseRowStyle(new RowStyleEventArgs(h, ra));
                Apply(ra, style);
                var ca = new AppearanceObject();
                gv.RaiseRowCellStyle(new RowCellStyleEventArgs(h, c, ca) { CellValue = GetRowCellValue(h, c) });
                Apply(ca, style);
            }
            if (Appearance.FocusedRow.BackColor != Color.Empty) style.SelectionBackColor = Appearance.FocusedRow.BackColor;
            if (Appearance.FocusedRow.ForeColor != Color.Empty) style.SelectionForeColor = Appearance.FocusedRow.ForeColor;
            if (!OptionsSelection.EnableAppearanceFocusedRow) { style.SelectionBackColor = style.BackColor.IsEmpty ? grid.DefaultCellStyle.BackColor : style.BackColor; style.SelectionForeColor = style.ForeColor.IsEmpty ? grid.DefaultCellStyle.ForeColor : style.ForeColor; }
        }

        static void Apply(AppearanceObject a, DataGridViewCellStyle style)
        {
            if (a.BackColor != Color.Empty) style.BackColor = a.BackColor;
            if (a.ForeColor != Color.Empty) style.ForeColor = a.ForeColor;
            if (a.Font != null) style.Font = a.Font;
        }

        static bool IsNumeric(Type t) { return t == typeof(decimal) || t == typeof(double) || t == typeof(float) || t == typeof(int) || t == typeof(long) || t == typeof(short); }

        /// <summary>A click on a button column raises the repository item's ButtonClick and Click.</summary>
        void OnGridCellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            var c = ColumnOf(e.ColumnIndex);
            if (c == null || e.RowIndex < 0 || !(c.ColumnEdit is RepositoryItemButtonEdit be) || !(grid.Columns[e.ColumnIndex] is DataGridViewButtonColumn)) return;
            FocusedRowHandle = HandleOfGridRow(e.RowIndex);
            FocusedColumn = c;
            be.RaiseClick(EventArgs.Empty);
            // The whole cell acts as one button, so the first button of the item is always
            // reported, or null when it has none. DevExpress passes the button that was actually
            // clicked.
            be.RaiseButtonClick(new DevExpress.XtraEditors.Controls.ButtonPressedEventArgs(be.Buttons.Count > 0 ? be.Buttons[0] : null));
        }

        void OnGridColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            var c = ColumnOf(e.ColumnIndex);
            if (c == null || e.Button != MouseButtons.Left || !c.OptionsColumn.AllowSort || !OptionsCustomization.AllowSort) return;
            // Every header click sorts by this column alone and flips between ascending and
            // descending. DevExpress also lets Shift+click add a column to a multi-column sort and
            // Ctrl+click clear a column's sort.
            var order = c.SortOrder == ColumnSortOrder.Ascending ? ColumnSortOrder.Descending : ColumnSortOrder.Ascending;
            foreach (var o in Columns) if (o != c) o.SortOrder = ColumnSortOrder.None;
            c.SortOrder = order;
            foreach (DataGridViewColumn dc in grid.Columns) dc.HeaderCell.SortGlyphDirection = SortOrder.None;
            c.gridColumn.HeaderCell.SortGlyphDirection = order == ColumnSortOrder.Ascending ? SortOrder.Ascending : SortOrder.Descending;
        }

        void OnGridMouseUp(object sender, MouseEventArgs e)
        {
            RaiseMouseUp(e);
            if (e.Button != MouseButtons.Right || !(this is GridView gv)) return;
            var hit = gv.CalcHitInfo(e.Location);
            if (hit.InRow && hit.RowHandle != focused) FocusedRowHandle = hit.RowHandle;
            gv.RaisePopupMenuShowing(new PopupMenuShowingEventArgs(hit, e.Location));
        }

        /// <summary>Enter opens or posts the editor (and moves to the next column when set so).</summary>
        internal bool ProcessEnter(Keys keyData)
        {
            var e = new KeyEventArgs(keyData);
            RaiseKeyDown(e);
            if (e.Handled) return true;
            if (activeEditor != null) { if (!CloseEditor()) return true; }
            else if (!OptionsNavigation.EnterMoveNextColumn) { ShowEditor(); return true; }
            if (OptionsNavigation.EnterMoveNextColumn)
            {
                int i = focusedColumn == null ? -1 : visibleOrder.IndexOf(focusedColumn);
                if (i + 1 < visibleOrder.Count) FocusedColumn = visibleOrder[i + 1];
                else if (focused >= 0 && focused + 1 < rows.Count) { FocusedRowHandle = focused + 1; FocusedColumn = visibleOrder.FirstOrDefault(); }
                else if (focused == NewRow || (focused == rows.Count - 1 && ShowsNewRow)) { if (UpdateCurrentRow()) { FocusedRowHandle = NewRow; FocusedColumn = visibleOrder.FirstOrDefault(); } }
            }
            return true;
        }

        // ---------------------------------------------------------------- auto-filter row and footer

        void UpdateFilterBoxes()
        {
            if (filterStrip == null) return;
            if (!OptionsView.ShowAutoFilterRow) { filterStrip.Visible = false; return; }
            filterStrip.Visible = true;
            foreach (var c in filterBoxes.Keys.Where(c => !visibleOrder.Contains(c)).ToList()) { filterBoxes[c].Dispose(); filterBoxes.Remove(c); }
            foreach (var c in visibleOrder)
            {
                if (!filterBoxes.TryGetValue(c, out var tb))
                {
                    var col = c;
                    // Every column gets a plain TextBox in a strip above the grid, whatever its
                    // type. DevExpress's auto-filter row is a row inside the grid whose cells use
                    // each column's own editor, such as check boxes or date and lookup editors.
                    tb = new TextBox { BorderStyle = BorderStyle.FixedSingle };
                    tb.TextChanged += (s, e) => { if (sync == 0) SetFilterText(col, tb.Text); };
                    tb.Enter += (s, e) => { focusedColumn = col; if (focused != FilterRow) { int prev = focused; focused = FilterRow; focusedItem = null; FocusedRowChanged?.Invoke(this, new FocusedRowChangedEventArgs(prev, FilterRow)); } };
                    tb.Leave += (s, e) => { if (focused == FilterRow) { focused = Invalid; MoveFocus(rows.Count > 0 ? 0 : Invalid, FilterRow); } };
                    filterBoxes[c] = tb;
                    filterStrip.Controls.Add(tb);
                }
                string text = filterTexts.TryGetValue(c, out var t) ? t : "";
                if (tb.Text != text) { sync++; try { tb.Text = text; } finally { sync--; } }
                tb.Enabled = c.OptionsFilter.AllowAutoFilter;
            }
            LayoutStrips();
        }

        void UpdateFooter()
        {
            if (footerStrip == null) return;
            footerStrip.Visible = OptionsView.ShowFooter;
            if (!OptionsView.ShowFooter) return;
            foreach (var c in footerLabels.Keys.Where(c => !visibleOrder.Contains(c) || c.Summary.Count == 0).ToList()) { footerLabels[c].Dispose(); footerLabels.Remove(c); }
            foreach (var c in visibleOrder.Where(c => c.Summary.Count > 0))
            {
                if (!footerLabels.TryGetValue(c, out var lb))
                {
                    lb = new Label { TextAlign = ContentAlignment.MiddleRight, AutoEllipsis = true };
                    footerLabels[c] = lb;
                    footerStrip.Controls.Add(lb);
                }
                lb.Text = string.Join(" ", c.Summary.Select(s => s.ToString()));
            }
            LayoutStrips();
        }

        void LayoutStrips()
        {
            if (grid == null || sync > 0 || columnLock > 0) return;
            int offset = grid.RowHeadersVisible ? grid.RowHeadersWidth : 0;
            var controls = filterBoxes.Select(p => new KeyValuePair<GridColumn, Control>(p.Key, p.Value))
                .Concat(footerLabels.Select(p => new KeyValuePair<GridColumn, Control>(p.Key, p.Value)));
            foreach (var kv in controls)
            {
                var dc = kv.Key.gridColumn;
                if (dc == null || !dc.Visible || !grid.Columns.Contains(dc)) { kv.Value.Visible = false; continue; }
                Rectangle r = grid.GetColumnDisplayRectangle(dc.Index, false);
                kv.Value.Visible = r.Width > 0;
                kv.Value.SetBounds(r.X, 0, r.Width, kv.Value.Parent == null ? 20 : kv.Value.Parent.Height);
            }
        }

        /// <summary>
        /// Only cells, row headers and column headers are recognised. Any other point, such as the
        /// empty area below the rows, gives GridHitTest.None with an invalid row handle, and the
        /// filter and footer strips are separate controls outside this grid. DevExpress reports
        /// Footer, EmptyRow and the view's other parts instead.
        /// </summary>
        internal GridHitInfo HitTest(Point pt)
        {
            var info = new GridHitInfo();
            if (grid == null) return info;
            var ht = grid.HitTest(pt.X, pt.Y);
            info.HitPoint = pt;
            if (ht.Type == DataGridViewHitTestType.Cell || ht.Type == DataGridViewHitTestType.RowHeader)
            {
                info.RowHandle = HandleOfGridRow(ht.RowIndex);
                info.Column = ColumnOf(ht.ColumnIndex);
                info.HitTest = ht.Type == DataGridViewHitTestType.Cell ? GridHitTest.RowCell : GridHitTest.RowIndicator;
            }
            else if (ht.Type == DataGridViewHitTestType.ColumnHeader)
            {
                info.Column = ColumnOf(ht.ColumnIndex);
                info.HitTest = GridHitTest.Column;
            }
            return info;
        }

        /// <summary>The index of the last row on screen (the new-item row counts as the row after the data rows).</summary>
        internal int LastVisibleGridRow()
        {
            int count = rows.Count + (ShowsNewRow ? 1 : 0);
            int shown = grid == null || !grid.IsHandleCreated ? 0 : grid.DisplayedRowCount(false);
            if (shown == 0) return count - 1;
            return Math.Min(count, Math.Max(0, grid.FirstDisplayedScrollingRowIndex) + shown) - 1;
        }
    }

    /// <summary>The DataGridView a view draws on; Enter goes to the view first.</summary>
    class GridDataGridView : DataGridView
    {
        readonly ColumnView view;
        public GridDataGridView(ColumnView view) { this.view = view; DoubleBuffered = true; }
        protected override bool ProcessDialogKey(Keys keyData)
        {
            if ((keyData & Keys.KeyCode) == Keys.Enter && (keyData & (Keys.Alt | Keys.Control)) == 0) return view.ProcessEnter(keyData);
            return base.ProcessDialogKey(keyData);
        }
        protected override bool ProcessDataGridViewKey(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter && !e.Alt && !e.Control) return view.ProcessEnter(e.KeyData);
            return base.ProcessDataGridViewKey(e);
        }
    }

    /// <summary>The columns of a view, found by index, by column name or by field name.</summary>
    public class GridColumnCollection : Collection<GridColumn>
    {
        readonly ColumnView view;
        internal GridColumnCollection(ColumnView view) { this.view = view; }
        public ColumnView View { get { return view; } }
        public GridColumn this[string fieldName] { get { return ColumnByFieldName(fieldName) ?? ColumnByName(fieldName); } }
        public GridColumn ColumnByFieldName(string fieldName) { return this.FirstOrDefault(c => string.Equals(c.FieldName, fieldName, StringComparison.OrdinalIgnoreCase)); }
        public GridColumn ColumnByName(string columnName) { return this.FirstOrDefault(c => c.Name == columnName); }
        public void AddRange(GridColumn[] columns) { view.columnLock++; try { foreach (var c in columns) Add(c); } finally { view.columnLock--; } view.OnColumnLayoutChanged(); }
        public GridColumn AddField(string fieldName) { var c = new GridColumn { FieldName = fieldName, Name = "col" + fieldName }; Add(c); return c; }
        public GridColumn AddVisible(string fieldName) { var c = AddField(fieldName); c.Visible = true; return c; }
        public GridColumn AddVisible(string fieldName, string caption) { var c = AddVisible(fieldName); c.Caption = caption; return c; }
        public new bool Contains(GridColumn column) { return column != null && base.Contains(column); }
        protected override void InsertItem(int index, GridColumn item) { base.InsertItem(index, item); view.OnColumnAdded(item); }
        protected override void RemoveItem(int index) { var c = this[index]; base.RemoveItem(index); view.OnColumnRemoved(c); }
        protected override void SetItem(int index, GridColumn item) { var c = this[index]; base.SetItem(index, item); view.OnColumnRemoved(c); view.OnColumnAdded(item); }
        protected override void ClearItems()
        {
            var old = this.ToList();
            base.ClearItems();
            view.columnLock++;
            try { foreach (var c in old) view.OnColumnRemoved(c); }
            finally { view.columnLock--; }
            view.OnColumnLayoutChanged();
        }
    }

    /// <summary>A read-only list of columns (the visible ones, in order).</summary>
    public class GridColumnReadOnlyCollection : ReadOnlyCollection<GridColumn>
    {
        internal GridColumnReadOnlyCollection(IList<GridColumn> list) : base(list) { }
        public GridColumn this[string fieldName] { get { return this.FirstOrDefault(c => c.FieldName == fieldName); } }
    }

    // ---------------------------------------------------------------- options (plain settings the view reads)

    public class GridOptionsBehavior
    {
        public bool Editable { get; set; } = true;
        public bool ReadOnly { get; set; }
        public DefaultBoolean AllowAddRows { get; set; } = DefaultBoolean.Default;
        public DefaultBoolean AllowDeleteRows { get; set; } = DefaultBoolean.Default;
        public bool AllowIncrementalSearch { get; set; }
        public bool KeepFocusedRowOnUpdate { get; set; } = true;
        public bool AutoPopulateColumns { get; set; } = true;
        public bool AutoSelectAllInEditor { get; set; } = true;
        public bool ImmediateUpdateRowPosition { get; set; } = true;
        public DevExpress.XtraGrid.Views.Base.EditorShowMode EditorShowMode { get; set; }
    }
    public enum EditorShowMode { Default, MouseDown, MouseUp, Click, MouseDownFocused }

    public class GridOptionsView
    {
        readonly ColumnView view;
        bool showAutoFilterRow, showFooter, columnAutoWidth = true, showIndicator = true, rowAutoHeight, showColumnHeaders = true;
        NewItemRowPosition newItemRowPosition;
        internal GridOptionsView(ColumnView view) { this.view = view; }
        public bool ShowGroupPanel { get; set; } = true;
        public bool ShowAutoFilterRow { get { return showAutoFilterRow; } set { showAutoFilterRow = value; view.ApplyOptions(); } }
        public bool ShowFooter { get { return showFooter; } set { showFooter = value; view.ApplyOptions(); } }
        public bool ColumnAutoWidth { get { return columnAutoWidth; } set { columnAutoWidth = value; view.ApplyOptions(); } }
        public bool RowAutoHeight { get { return rowAutoHeight; } set { rowAutoHeight = value; view.ApplyOptions(); } }
        public bool ShowIndicator { get { return showIndicator; } set { showIndicator = value; view.ApplyOptions(); } }
        public bool ShowColumnHeaders { get { return showColumnHeaders; } set { showColumnHeaders = value; view.ApplyOptions(); } }
        public NewItemRowPosition NewItemRowPosition { get { return newItemRowPosition; } set { newItemRowPosition = value; view.ApplyOptions(); } }
        public bool EnableAppearanceEvenRow { get; set; }
        public bool EnableAppearanceOddRow { get; set; }
        public bool ShowGroupedColumns { get; set; }
        public bool ShowHorizontalLines { get; set; } = true;
        public bool ShowVerticalLines { get; set; } = true;
        public ShowButtonModeEnum ShowButtonMode { get; set; }
    }

    public class GridOptionsSelection
    {
        readonly ColumnView view;
        bool multiSelect;
        GridMultiSelectMode mode;
        internal GridOptionsSelection(ColumnView view) { this.view = view; }
        public bool MultiSelect { get { return multiSelect; } set { multiSelect = value; view.ApplyOptions(); } }
        public GridMultiSelectMode MultiSelectMode { get { return mode; } set { mode = value; view.ApplyOptions(); } }
        public bool EnableAppearanceFocusedRow { get; set; } = true;
        public bool EnableAppearanceFocusedCell { get; set; } = true;
        public bool EnableAppearanceHideSelection { get; set; } = true;
        public bool InvertSelection { get; set; }
    }

    public class GridOptionsNavigation
    {
        public bool AutoFocusNewRow { get; set; }
        public bool EnterMoveNextColumn { get; set; }
        public bool AutoMoveRowFocus { get; set; } = true;
    }

    public class GridOptionsCustomization
    {
        public bool AllowSort { get; set; } = true;
        public bool AllowFilter { get; set; } = true;
        public bool AllowGroup { get; set; } = true;
        public bool AllowColumnMoving { get; set; } = true;
        public bool AllowColumnResizing { get; set; } = true;
    }

    public class GridOptionsPrint
    {
        public bool PrintHeader { get; set; } = true;
        public bool PrintFooter { get; set; } = true;
        public bool AutoWidth { get; set; } = true;
    }

    public class GridOptionsFilter { public bool AllowFilterEditor { get; set; } = true; }
    public class GridOptionsMenu { public bool EnableColumnMenu { get; set; } = true; public bool EnableFooterMenu { get; set; } = true; }
    public class GridOptionsFind { public bool AlwaysVisible { get; set; } }
    public class GridOptionsDetail { public bool EnableMasterViewMode { get; set; } = true; }

    /// <summary>The appearances of a view's parts.</summary>
    public class GridViewAppearances
    {
        public AppearanceObject Row { get; } = new AppearanceObject();
        public AppearanceObject HeaderPanel { get; } = new AppearanceObject();
        public AppearanceObject FocusedRow { get; } = new AppearanceObject();
        public AppearanceObject FocusedCell { get; } = new AppearanceObject();
        public AppearanceObject SelectedRow { get; } = new AppearanceObject();
        public AppearanceObject EvenRow { get; } = new AppearanceObject();
        public AppearanceObject OddRow { get; } = new AppearanceObject();
        public AppearanceObject FooterPanel { get; } = new AppearanceObject();
        public AppearanceObject GroupPanel { get; } = new AppearanceObject();
        public AppearanceObject GroupButton { get; } = new AppearanceObject();
        public AppearanceObject GroupRow { get; } = new AppearanceObject();
        public AppearanceObject Empty { get; } = new AppearanceObject();
    }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    using DevExpress.XtraGrid.Views.Base;

    /// <summary>The table view of a grid.</summary>
    public class GridView : ColumnView
    {
        int rowHeight = -1, columnPanelRowHeight = -1;
        ScrollVisibility horzScroll;

        public GridView() { }
        public GridView(GridControl ownerGrid) { GridControl = ownerGrid; }

        public DrawFocusRectStyle FocusRectStyle { get; set; }
        public int RowHeight { get { return rowHeight; } set { rowHeight = value; ApplyOptions(); } }
        public int ColumnPanelRowHeight { get { return columnPanelRowHeight; } set { columnPanelRowHeight = value; ApplyOptions(); } }
        public int GroupRowHeight { get; set; }
        public int FooterPanelHeight { get; set; }
        public ScrollVisibility HorzScrollVisibility { get { return horzScroll; } set { horzScroll = value; ApplyOptions(); } }
        public ScrollVisibility VertScrollVisibility { get; set; }
        public string GroupPanelText { get; set; }
        /// <summary>
        /// This is always 0, because this view never groups rows. In DevExpress it counts the
        /// columns the rows are grouped by.
        /// </summary>
        public int GroupCount { get { return 0; } }

        public event CustomRowCellEditEventHandler CustomRowCellEdit;
        public event CustomRowCellEditEventHandler CustomRowCellEditForEditing;
        public event RowStyleEventHandler RowStyle;
        public event RowCellStyleEventHandler RowCellStyle;
        public event PopupMenuShowingEventHandler PopupMenuShowing;

        /// <summary>
        /// Both events fire on every call here. DevExpress raises CustomRowCellEditForEditing only
        /// when an editor is about to open for a cell, and CustomRowCellEdit for display as well.
        /// </summary>
        internal override void RaiseCustomRowCellEdit(CustomRowCellEditEventArgs e) { CustomRowCellEdit?.Invoke(this, e); CustomRowCellEditForEditing?.Invoke(this, e); }
        internal void RaiseRowStyle(RowStyleEventArgs e) { RowStyle?.Invoke(this, e); }
        internal void RaiseRowCellStyle(RowCellStyleEventArgs e) { RowCellStyle?.Invoke(this, e); }
        internal void RaisePopupMenuShowing(PopupMenuShowingEventArgs e) { PopupMenuShowing?.Invoke(this, e); }

        public GridHitInfo CalcHitInfo(Point pt) { return HitTest(pt); }
        public GridHitInfo CalcHitInfo(int x, int y) { return HitTest(new Point(x, y)); }
        public DevExpress.XtraGrid.Views.Base.ViewInfo.BaseViewInfo GetViewInfo() { return new GridViewInfo(this); }

        /// <summary>
        /// These bodies do nothing: this view has no groups, find panel, customization form or
        /// filter editor. DevExpress expands or collapses the groups and opens those panels and
        /// dialogs.
        /// </summary>
        public void ExpandAllGroups() { }
        public void CollapseAllGroups() { }
        /// <summary>
        /// BeginSort does nothing and EndSort only refreshes the data. In DevExpress, BeginSort
        /// holds back re-sorting until the matching EndSort.
        /// </summary>
        public void BeginSort() { }
        public void EndSort() { RefreshData(); }
        public void ShowFindPanel() { }
        public void ShowCustomization() { }
        public void ShowFilterEditor(DevExpress.XtraGrid.Columns.GridColumn defaultColumn) { }
    }
}

namespace DevExpress.XtraGrid.Views.Base.ViewInfo
{
    public class BaseViewInfo { }
}

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.Base;

    public enum GridHitTest { None, Column, RowCell, RowIndicator, Row, EmptyRow, Footer, FilterPanel }

    /// <summary>What lies under a point of the grid.</summary>
    public class GridHitInfo
    {
        public GridHitTest HitTest { get; internal set; }
        public int RowHandle { get; internal set; } = GridControl.InvalidRowHandle;
        public GridColumn Column { get; internal set; }
        public Point HitPoint { get; internal set; }
        public bool InRow { get { return HitTest == GridHitTest.RowCell || HitTest == GridHitTest.RowIndicator; } }
        public bool InRowCell { get { return HitTest == GridHitTest.RowCell; } }
        public bool InColumn { get { return HitTest == GridHitTest.Column; } }
        public bool InColumnPanel { get { return HitTest == GridHitTest.Column; } }
        public bool IsValid { get { return HitTest != GridHitTest.None; } }
    }

    /// <summary>The layout of a grid view as shown (the rows on screen).</summary>
    public class GridViewInfo : DevExpress.XtraGrid.Views.Base.ViewInfo.BaseViewInfo
    {
        internal GridViewInfo(ColumnView view) { RowsInfo = new GridRowInfoCollection(view); }
        public GridRowInfoCollection RowsInfo { get; }
    }

    public class GridRowInfoCollection
    {
        readonly ColumnView view;
        internal GridRowInfoCollection(ColumnView view) { this.view = view; }
        /// <summary>One past the last row shown on screen.</summary>
        public int GetLastVisibleRowIndex() { return view.LastVisibleGridRow(); }
    }
}
