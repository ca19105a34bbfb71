// Stand-in for DevExpress.XtraEditors.Repository (DevExpress WinForms editors): the settings and
// events of each editor kind. An editor's Properties is one of these; a grid column's ColumnEdit
// too. The item turns values into display text, reads typed text back through its mask, and for
// lookups finds rows of its DataSource by ValueMember.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;

namespace DevExpress.XtraEditors.Repository
{
    public enum CalendarView { Default, Classic, Vista, TouchUI }

    public class RepositoryItem : Component, ISupportInitialize
    {
        int initCount;
        public RepositoryItem()
        {
            Appearance.Changed += (s, e) => OnPropertiesChanged();
            DisplayFormat = new FormatInfo();
            EditFormat = new FormatInfo();
        }

        public string Name { get; set; }
        public object Tag { get; set; }
        public BaseEdit OwnerEdit { get; internal set; }

        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public AppearanceObject AppearanceDisabled { get; } = new AppearanceObject();
        public FormatInfo DisplayFormat { get; }
        public FormatInfo EditFormat { get; }

        bool readOnly;
        public bool ReadOnly { get => readOnly; set { readOnly = value; OnPropertiesChanged(); } }
        BorderStyles borderStyle;
        public BorderStyles BorderStyle { get => borderStyle; set { borderStyle = value; OnPropertiesChanged(); } }
        public bool AutoHeight { get; set; } = true;
        public bool AllowMouseWheel { get; set; } = true;
        public DefaultBoolean AllowNullInput { get; set; } = DefaultBoolean.Default;
        public bool ValidateOnEnterKey { get; set; }
        public EditValueChangedFiringMode EditValueChangedFiringMode { get; set; }

        // Tells the editor that uses this item to take up the changed settings.
        protected internal void OnPropertiesChanged()
        {
            if (initCount == 0) OwnerEdit?.ApplyProperties();
        }
        public void BeginInit() { initCount++; OnBeginInit(); }
        protected virtual void OnBeginInit() { }
        public void EndInit() { if (initCount > 0 && --initCount == 0) OnPropertiesChanged(); }

        // The text shown for a value when the editor is not being edited.
        public virtual string GetDisplayText(object editValue) => DisplayFormat.GetDisplayText(editValue);
        public string GetDisplayText(FormatInfo format, object editValue) => (format ?? DisplayFormat).GetDisplayText(editValue);

        // A new standalone editor of this kind that uses this item, so that its events reach this
        // item's handlers (grids use it for in-place editing).
        public virtual BaseEdit CreateEditor()
        {
            var edit = CreateEditorCore();
            edit.UseRepositoryItem(this);
            return edit;
        }
        protected virtual BaseEdit CreateEditorCore() => new BaseEdit();

        public event EventHandler EditValueChanged;
        public event ChangingEventHandler EditValueChanging;
        public event KeyEventHandler KeyDown;
        public event KeyPressEventHandler KeyPress;
        public event KeyEventHandler KeyUp;
        public event EventHandler Click;
        public event EventHandler DoubleClick;
        public event EventHandler Enter;
        public event EventHandler Leave;

        protected internal void RaiseEditValueChanged(object sender, EventArgs e) => EditValueChanged?.Invoke(sender, e);
        protected internal void RaiseEditValueChanging(object sender, ChangingEventArgs e) => EditValueChanging?.Invoke(sender, e);
        protected internal void RaiseKeyDown(object sender, KeyEventArgs e) => KeyDown?.Invoke(sender, e);
        protected internal void RaiseKeyPress(object sender, KeyPressEventArgs e) => KeyPress?.Invoke(sender, e);
        protected internal void RaiseKeyUp(object sender, KeyEventArgs e) => KeyUp?.Invoke(sender, e);
        protected internal void RaiseClick(object sender, EventArgs e) => Click?.Invoke(sender, e);
        // Raised for the editor that uses this item (a grid cell without one: the item itself).
        protected internal void RaiseClick(EventArgs e) => Click?.Invoke((object)OwnerEdit ?? this, e);
        protected internal void RaiseEditValueChanged(EventArgs e) => EditValueChanged?.Invoke((object)OwnerEdit ?? this, e);
        protected internal void RaiseDoubleClick(object sender, EventArgs e) => DoubleClick?.Invoke(sender, e);
        protected internal void RaiseEnter(object sender, EventArgs e) => Enter?.Invoke(sender, e);
        protected internal void RaiseLeave(object sender, EventArgs e) => Leave?.Invoke(sender, e);
    }

    public class RepositoryItemTextEdit : RepositoryItem
    {
        public RepositoryItemTextEdit() { Mask.Changed += (s, e) => OnPropertiesChanged(); }
        public MaskProperties Mask { get; } = new MaskProperties();
        int maxLength;
        public int MaxLength { get => maxLength; set { maxLength = value; OnPropertiesChanged(); } }
        CharacterCasing characterCasing;
        public CharacterCasing CharacterCasing { get => characterCasing; set { characterCasing = value; OnPropertiesChanged(); } }
        char passwordChar;
        public char PasswordChar { get => passwordChar; set { passwordChar = value; OnPropertiesChanged(); } }
        internal virtual TextEditStyles TextEditStyleValue => TextEditStyles.Standard;
        protected override BaseEdit CreateEditorCore() => new TextEdit();

        // True when the text shown outside editing differs from the text edited (a format applies).
        internal bool HasDisplayFormat => (Mask.UseMaskAsDisplayFormat && Mask.MaskType != MaskType.None) || !DisplayFormat.IsEmpty;

        string MaskFormat
        {
            get
            {
                string m = Mask.EditMask;
                return Mask.IsNumeric && string.IsNullOrEmpty(m) ? "N" : m;
            }
        }

        public override string GetDisplayText(object editValue)
        {
            if (editValue == null || editValue == DBNull.Value) return "";
            if (Mask.UseMaskAsDisplayFormat && (Mask.IsNumeric || Mask.IsDateTime))
                return new FormatInfo { FormatType = Mask.IsNumeric ? FormatType.Numeric : FormatType.DateTime, FormatString = MaskFormat }.GetDisplayText(editValue);
            return base.GetDisplayText(editValue);
        }

        // The text put in the box while the user edits: the plain number or the date in its mask.
        internal string GetEditText(object editValue)
        {
            if (editValue == null || editValue == DBNull.Value) return "";
            if (Mask.IsNumeric)
            {
                object v = editValue;
                if (v is string s && decimal.TryParse(s, NumberStyles.Any, CultureInfo.CurrentCulture, out var d)) v = d;
                // While editing, a numeric value is written through NumericEditFormat with no
                // group separators and no trailing zeros. For example, with EditMask "n2" the
                // format is "0.##", so 1234.50m shows as "1234.5". The DevExpress numeric mask
                // keeps the mask's layout, with separators and fixed decimals, as the user types.
                if (v is IFormattable f && !(v is DateTime)) return f.ToString(NumericEditFormat(), CultureInfo.CurrentCulture);
                return Convert.ToString(editValue, CultureInfo.CurrentCulture);
            }
            if (Mask.IsDateTime && editValue is DateTime dt) return dt.ToString(string.IsNullOrEmpty(Mask.EditMask) ? "g" : Mask.EditMask, CultureInfo.CurrentCulture);
            if (!EditFormat.IsEmpty) return EditFormat.GetDisplayText(editValue);
            return Convert.ToString(editValue, CultureInfo.CurrentCulture);
        }

        // Digits after the decimal point that the numeric mask keeps ("c2", "n0", "#,##0.00").
        string NumericEditFormat()
        {
            // A leading letter is read as a standard format with a digit count, so "c2" and "n2"
            // both give "0.##" and "n0" gives "0.". Otherwise the characters after the dot are
            // counted, so "#,##0.00" gives "0.##".
            string m = Mask.EditMask ?? "";
            if (m.Length > 0 && char.IsLetter(m[0]))
            {
                if (m.Length > 1 && int.TryParse(m.Substring(1), out int digits)) return "0." + new string('#', Math.Max(digits, 0)) ;
                return "0.##";
            }
            int dot = m.IndexOf('.');
            return dot < 0 ? "0" : "0." + new string('#', m.Length - dot - 1);
        }

        // Reads typed text as the value the mask gives: a decimal for a numeric mask (0 when empty
        // unless null input is allowed), a DateTime for a date mask, the text otherwise.
        internal bool TryParseText(string text, object current, out object value)
        {
            value = text;
            if (Mask.IsNumeric)
            {
                string t = (text ?? "").Trim();
                var nf = CultureInfo.CurrentCulture.NumberFormat;
                if (t.Length == 0) { value = AllowNullInput == DefaultBoolean.True ? null : (object)0m; return true; }
                t = t.Replace(nf.CurrencySymbol, "").Replace("%", "").Trim();
                if (decimal.TryParse(t, NumberStyles.Any, CultureInfo.CurrentCulture, out var d)) { value = d; return true; }
                return false;
            }
            if (Mask.IsDateTime)
            {
                string t = (text ?? "").Trim();
                if (t.Length == 0) { value = null; return true; }
                if (!string.IsNullOrEmpty(Mask.EditMask) && DateTime.TryParseExact(t, Mask.EditMask, CultureInfo.CurrentCulture, DateTimeStyles.None, out var d)) { value = d; return true; }
                if (DateTime.TryParse(t, CultureInfo.CurrentCulture, DateTimeStyles.None, out d)) { value = d; return true; }
                return false;
            }
            // Any other mask kind ends here and keeps the text unchanged, so a RegEx, Regular or
            // Simple mask never rejects input in this stub. A DevExpress editor with such a mask
            // does not accept text that breaks its pattern.
            return true;
        }
    }

    public class RepositoryItemMemoEdit : RepositoryItemTextEdit
    {
        protected override BaseEdit CreateEditorCore() => new MemoEdit();
    }

    public class RepositoryItemButtonEdit : RepositoryItemTextEdit
    {
        // A new item has one button (Combo for popup editors, else Ellipsis); designer code that
        // initializes the item lists its buttons itself, so the default one goes at BeginInit.
        readonly EditorButton defaultButton;
        public RepositoryItemButtonEdit()
        {
            defaultButton = new EditorButton(this is RepositoryItemPopupBase ? ButtonPredefines.Combo : ButtonPredefines.Ellipsis);
            Buttons.Add(defaultButton);
            Buttons.Changed += (s, e) => OnPropertiesChanged();
        }
        protected override void OnBeginInit()
        {
            if (Buttons.Count == 1 && ReferenceEquals(Buttons[0], defaultButton)) Buttons.Clear();
        }
        public EditorButtonCollection Buttons { get; } = new EditorButtonCollection();
        public BorderStyles ButtonsStyle { get; set; }
        TextEditStyles textEditStyle;
        public TextEditStyles TextEditStyle { get => textEditStyle; set { textEditStyle = value; OnPropertiesChanged(); } }
        internal override TextEditStyles TextEditStyleValue => textEditStyle;
        protected override BaseEdit CreateEditorCore() => new ButtonEdit();

        public event ButtonPressedEventHandler ButtonClick;
        protected internal void RaiseButtonClick(object sender, ButtonPressedEventArgs e) => ButtonClick?.Invoke(sender, e);
        protected internal void RaiseButtonClick(ButtonPressedEventArgs e) => ButtonClick?.Invoke((object)OwnerEdit ?? this, e);
    }

    public class RepositoryItemPopupBase : RepositoryItemButtonEdit
    {
        public Size PopupFormSize { get; set; }
        public bool CloseOnOuterMouseClick { get; set; } = true;
        public bool SuppressMouseEventOnOuterMouseClick { get; set; }
        protected override BaseEdit CreateEditorCore() => new PopupBaseEdit();

        public event CancelEventHandler QueryPopUp;
        public event EventHandler Popup;
        public event ClosedEventHandler Closed;
        protected internal void RaiseQueryPopUp(object sender, CancelEventArgs e) => QueryPopUp?.Invoke(sender, e);
        protected internal void RaisePopup(object sender, EventArgs e) => Popup?.Invoke(sender, e);
        protected internal void RaiseClosed(object sender, ClosedEventArgs e) => Closed?.Invoke(sender, e);
    }

    public class RepositoryItemDateEdit : RepositoryItemPopupBase
    {
        public RepositoryItemTimeEdit CalendarTimeProperties { get; } = new RepositoryItemTimeEdit();
        public DefaultBoolean CalendarTimeEditing { get; set; }
        public DefaultBoolean VistaDisplayMode { get; set; }
        public CalendarView CalendarView { get; set; }
        protected override BaseEdit CreateEditorCore() => new DateEdit();

        // The .NET format that shows a date: the mask's when it is the display format, else
        // DisplayFormat's, else the short date.
        internal string DateFormatString
        {
            get
            {
                if (Mask.UseMaskAsDisplayFormat && !string.IsNullOrEmpty(Mask.EditMask)) return ExpandStandard(Mask.EditMask);
                if (!string.IsNullOrEmpty(DisplayFormat.FormatString)) return ExpandStandard(DisplayFormat.FormatString);
                if (!string.IsNullOrEmpty(Mask.EditMask)) return ExpandStandard(Mask.EditMask);
                return CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern;
            }
        }
        static string ExpandStandard(string f)
        {
            var dtf = CultureInfo.CurrentCulture.DateTimeFormat;
            switch (f)
            {
                case "d": return dtf.ShortDatePattern;
                case "D": return dtf.LongDatePattern;
                case "g": return dtf.ShortDatePattern + " " + dtf.ShortTimePattern;
                case "G": return dtf.ShortDatePattern + " " + dtf.LongTimePattern;
                case "t": return dtf.ShortTimePattern;
                case "T": return dtf.LongTimePattern;
                default: return f;
            }
        }

        public override string GetDisplayText(object editValue)
        {
            if (editValue is DateTime d) return d.ToString(DateFormatString, CultureInfo.CurrentCulture);
            return base.GetDisplayText(editValue);
        }
    }

    public class RepositoryItemTimeEdit : RepositoryItemButtonEdit
    {
        public SpinStyles SpinStyle { get; set; }
        public bool SuppressMouseEventOnOuterMouseClick { get; set; }
        protected override BaseEdit CreateEditorCore() => new TimeEdit();
        internal string TimeFormatString
        {
            get
            {
                string f = Mask.UseMaskAsDisplayFormat || DisplayFormat.IsEmpty ? Mask.EditMask : DisplayFormat.FormatString;
                if (string.IsNullOrEmpty(f) || f == "t") return CultureInfo.CurrentCulture.DateTimeFormat.ShortTimePattern;
                if (f == "T") return CultureInfo.CurrentCulture.DateTimeFormat.LongTimePattern;
                return f;
            }
        }
        public override string GetDisplayText(object editValue)
        {
            if (editValue is DateTime d) return d.ToString(TimeFormatString, CultureInfo.CurrentCulture);
            return base.GetDisplayText(editValue);
        }
    }

    public class RepositoryItemColorEdit : RepositoryItemPopupBase
    {
        public bool ShowSystemColors { get; set; } = true;
        public bool ShowCustomColors { get; set; } = true;
        protected override BaseEdit CreateEditorCore() => new ColorEdit();
        public override string GetDisplayText(object editValue)
        {
            if (editValue is Color c) return c.IsEmpty ? "" : c.IsNamedColor ? c.Name : string.Format("{0}, {1}, {2}", c.R, c.G, c.B);
            return base.GetDisplayText(editValue);
        }
    }

    // Lookup settings: the rows come from DataSource (a DataTable, DataView, list or array); a
    // row's ValueMember is its value and DisplayMember its text.
    public class RepositoryItemLookUpEditBase : RepositoryItemPopupBase
    {
        object dataSource;
        string displayMember = "", valueMember = "";
        internal object ListStamp = new object();

        public object DataSource { get => dataSource; set { dataSource = value; Changed(); } }
        public string DisplayMember { get => displayMember; set { displayMember = value ?? ""; Changed(); } }
        public string ValueMember { get => valueMember; set { valueMember = value ?? ""; Changed(); } }
        void Changed() { ListStamp = new object(); OnPropertiesChanged(); }
        public bool ImmediatePopup { get; set; }
        public PopupFilterMode PopupFilterMode { get; set; }
        protected override BaseEdit CreateEditorCore() => new LookUpEditBase();

        // The rows of the data source, each as the list gives it (DataRowView for a DataTable).
        internal IList GetRows()
        {
            if (dataSource == null) return new object[0];
            var list = ListBindingHelper.GetList(dataSource) as IList;
            if (list != null) return list;
            if (ListBindingHelper.GetList(dataSource) is IEnumerable e) { var l = new ArrayList(); foreach (var o in e) l.Add(o); return l; }
            return new object[0];
        }

        // A field of a row, or the row itself when no member is named.
        internal object GetRowValue(object row, string member)
        {
            if (row == null) return null;
            if (string.IsNullOrEmpty(member)) return row;
            if (row is System.Data.DataRowView drv) return drv.Row.Table.Columns.Contains(member) ? Norm(drv[member]) : null;
            if (row is System.Data.DataRow dr) return dr.Table.Columns.Contains(member) ? Norm(dr[member]) : null;
            var prop = TypeDescriptor.GetProperties(row).Find(member, true);
            return prop == null ? null : Norm(prop.GetValue(row));
        }
        static object Norm(object v) => v == DBNull.Value ? null : v;

        internal string GetRowDisplayText(object row)
        {
            object v = GetRowValue(row, string.IsNullOrEmpty(displayMember) ? valueMember : displayMember);
            return v == null ? "" : Convert.ToString(v, CultureInfo.CurrentCulture);
        }

        // The row whose ValueMember equals the key (the same value, or the same text).
        public object GetRowByKeyValue(object keyValue)
        {
            if (keyValue == null || keyValue == DBNull.Value) return null;
            foreach (var row in GetRows())
                if (DevExpress.XtraEditors.EditorHelpers.ValuesMatch(GetRowValue(row, valueMember), keyValue)) return row;
            return null;
        }

        public override string GetDisplayText(object editValue)
        {
            if (editValue == null || editValue == DBNull.Value) return "";
            var row = GetRowByKeyValue(editValue);
            return row == null ? "" : GetRowDisplayText(row);
        }
    }

    public class RepositoryItemLookUpEdit : RepositoryItemLookUpEditBase
    {
        public LookUpColumnInfoCollection Columns { get; } = new LookUpColumnInfoCollection();
        public bool ShowFooter { get; set; } = true;
        protected override BaseEdit CreateEditorCore() => new LookUpEdit();

        // Makes one column for each field of the data source.
        public void PopulateColumns()
        {
            Columns.Clear();
            var list = DataSource == null ? null : ListBindingHelper.GetList(DataSource);
            if (list == null) return;
            foreach (PropertyDescriptor p in ListBindingHelper.GetListItemProperties(list))
                Columns.Add(new LookUpColumnInfo(p.Name, p.DisplayName));
        }
    }

    public class RepositoryItemGridLookUpEditBase : RepositoryItemLookUpEditBase
    {
        protected override BaseEdit CreateEditorCore() => new GridLookUpEditBase();
    }

    // A lookup whose popup is a grid: View (a GridView) gets one column per data source field.
    public class RepositoryItemGridLookUpEdit : RepositoryItemGridLookUpEditBase
    {
        DevExpress.XtraGrid.Views.Grid.GridView view;
        DevExpress.XtraGrid.GridControl popupGrid;
        public DevExpress.XtraGrid.Views.Grid.GridView View
        {
            get => view ?? (view = new DevExpress.XtraGrid.Views.Grid.GridView());
            set => view = value;
        }
        protected override BaseEdit CreateEditorCore() => new GridLookUpEdit();

        // Binds the popup grid to DataSource through View and makes View's columns from its fields.
        public void PopulateViewColumns()
        {
            if (popupGrid == null) popupGrid = new DevExpress.XtraGrid.GridControl();
            popupGrid.MainView = View;
            popupGrid.DataSource = DataSource;
            View.PopulateColumns();
        }
    }

    public class RepositoryItemCheckEdit : RepositoryItem
    {
        string caption = "";
        public string Caption { get => caption; set { caption = value ?? ""; OnPropertiesChanged(); } }
        protected override BaseEdit CreateEditorCore() => new CheckEdit();
        public override string GetDisplayText(object editValue) => "";
        public event EventHandler CheckedChanged;
        protected internal void RaiseCheckedChanged(object sender, EventArgs e) => CheckedChanged?.Invoke(sender, e);
    }

    public class RepositoryItemToggleSwitch : RepositoryItem
    {
        string onText = "On", offText = "Off";
        public string OnText { get => onText; set { onText = value ?? ""; OnPropertiesChanged(); } }
        public string OffText { get => offText; set { offText = value ?? ""; OnPropertiesChanged(); } }
        protected override BaseEdit CreateEditorCore() => new ToggleSwitch();
        public override string GetDisplayText(object editValue) => ToggleSwitch.IsTrue(editValue) ? OnText : OffText;
        public event EventHandler Toggled;
        protected internal void RaiseToggled(object sender, EventArgs e) => Toggled?.Invoke(sender, e);
    }

    public class RepositoryItemRadioGroup : RepositoryItem
    {
        public RadioGroupItemCollection Items { get; } = new RadioGroupItemCollection();
        public int Columns { get; set; }
        protected override BaseEdit CreateEditorCore() => new RadioGroup();
        public override string GetDisplayText(object editValue)
        {
            int i = Items.GetItemIndexByValue(editValue);
            return i < 0 ? "" : Items[i].Description;
        }
        public event EventHandler SelectedIndexChanged;
        protected internal void RaiseSelectedIndexChanged(object sender, EventArgs e) => SelectedIndexChanged?.Invoke(sender, e);
    }

    public class RepositoryItemPictureEdit : RepositoryItem
    {
        PictureSizeMode sizeMode;
        public PictureSizeMode SizeMode { get => sizeMode; set { sizeMode = value; OnPropertiesChanged(); } }
        public CameraMenuItemVisibility ShowCameraMenuItem { get; set; }
        protected override BaseEdit CreateEditorCore() => new PictureEdit();
        public override string GetDisplayText(object editValue) => "";
    }

    public class RepositoryItemProgressBar : RepositoryItem
    {
        public bool ShowTitle { get; set; }
        protected override BaseEdit CreateEditorCore() => new ProgressBarControl();
    }
}
