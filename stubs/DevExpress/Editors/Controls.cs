// Stand-in for DevExpress.XtraEditors.Controls, DevExpress.XtraEditors.Mask and
// DevExpress.XtraEditors.DXErrorProvider (DevExpress WinForms editors): editor buttons, lookup
// columns, radio items, mask settings and the editors' event arguments.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Mask;

namespace DevExpress.XtraEditors.Controls
{
    public enum BorderStyles { Default, NoBorder, Simple, Flat, HotFlat, UltraFlat, Style3D, Office2003 }
    public enum ButtonPredefines { Glyph, Combo, Ellipsis, Delete, OK, Plus, Minus, Search, Clear, Left, Right, Up, Down, Redo, Undo, Close, DropDown, SpinUp, SpinDown }
    public enum CameraMenuItemVisibility { Auto, Always, Never }
    public enum EditValueChangedFiringMode { Default, Buffered }
    public enum ExceptionMode { Default, DisplayError, Ignore, NoAction, ThrowException }
    public enum PictureSizeMode { Clip, Stretch, Zoom, Squeeze, StretchHorizontal, StretchVertical }
    public enum SpinStyles { Vertical, Horizontal }
    public enum TextEditStyles { Standard, DisableTextEditor, HideTextEditor }

    // A button of a ButtonEdit: drawn beside the text, its click raises ButtonClick/ButtonPressed.
    public class EditorButton
    {
        public EditorButton() : this(ButtonPredefines.Ellipsis) { }
        public EditorButton(ButtonPredefines kind) { Kind = kind; }
        public ButtonPredefines Kind { get; set; }
        public string Caption { get; set; } = "";
        public Image Image { get; set; }
        public bool Visible { get; set; } = true;
        public bool Enabled { get; set; } = true;
        public int Width { get; set; } = -1;
        public string ToolTip { get; set; } = "";
        public object Tag { get; set; }
        public DevExpress.Utils.AppearanceObject Appearance { get; } = new DevExpress.Utils.AppearanceObject();
        public int Index => Collection == null ? -1 : Collection.IndexOf(this);
        internal EditorButtonCollection Collection;

        // The text drawn on the button for its kind.
        internal string DisplayText
        {
            // Button faces here are plain text characters picked by Kind, while DevExpress paints
            // each predefined kind with a skin glyph.
            get
            {
                if (!string.IsNullOrEmpty(Caption)) return Caption;
                switch (Kind)
                {
                    case ButtonPredefines.Combo: case ButtonPredefines.DropDown: case ButtonPredefines.Down: case ButtonPredefines.SpinDown: return "\u25BC";
                    case ButtonPredefines.Up: case ButtonPredefines.SpinUp: return "\u25B2";
                    case ButtonPredefines.Delete: case ButtonPredefines.Clear: case ButtonPredefines.Close: return "X";
                    case ButtonPredefines.OK: return "OK";
                    case ButtonPredefines.Plus: return "+";
                    case ButtonPredefines.Minus: return "-";
                    case ButtonPredefines.Search: return "?";
                    case ButtonPredefines.Left: return "<";
                    case ButtonPredefines.Right: return ">";
                    case ButtonPredefines.Redo: return "\u21BB";
                    case ButtonPredefines.Undo: return "\u21BA";
                    case ButtonPredefines.Glyph: return "";
                    default: return "...";
                }
            }
        }
    }

    public class EditorButtonCollection : CollectionBase
    {
        internal event EventHandler Changed;
        public EditorButton this[int index] => (EditorButton)List[index];
        public int Add(EditorButton button) { button.Collection = this; int i = List.Add(button); Changed?.Invoke(this, EventArgs.Empty); return i; }
        public void AddRange(EditorButton[] buttons) { foreach (var b in buttons) { b.Collection = this; List.Add(b); } Changed?.Invoke(this, EventArgs.Empty); }
        public int IndexOf(EditorButton button) => List.IndexOf(button);
        protected override void OnClearComplete() => Changed?.Invoke(this, EventArgs.Empty);
    }

    // A column of a LookUpEdit's list.
    public class LookUpColumnInfo
    {
        public LookUpColumnInfo(string fieldName) { FieldName = fieldName; Caption = fieldName; }
        public LookUpColumnInfo(string fieldName, string caption) { FieldName = fieldName; Caption = caption; }
        public string FieldName { get; set; } = "";
        public string Caption { get; set; } = "";
        public bool Visible { get; set; } = true;
        public int Width { get; set; } = 20;
        public string FormatString { get; set; } = "";
        public DevExpress.Utils.FormatType FormatType { get; set; }
    }

    public class LookUpColumnInfoCollection : CollectionBase
    {
        public LookUpColumnInfo this[int index] => (LookUpColumnInfo)List[index];
        public LookUpColumnInfo this[string fieldName]
        {
            get { foreach (LookUpColumnInfo c in List) if (string.Equals(c.FieldName, fieldName, StringComparison.OrdinalIgnoreCase)) return c; return null; }
        }
        public int Add(LookUpColumnInfo column) => List.Add(column);
        public void AddRange(LookUpColumnInfo[] columns) { foreach (var c in columns) List.Add(c); }
    }

    // An option of a RadioGroup: the value it gives and the text it shows.
    public class RadioGroupItem
    {
        public RadioGroupItem(object value, string description) { Value = value; Description = description; }
        public object Value { get; set; }
        public string Description { get; set; } = "";
        public bool Enabled { get; set; } = true;
        public object Tag { get; set; }
    }

    public class RadioGroupItemCollection : CollectionBase
    {
        internal event EventHandler Changed;
        public RadioGroupItem this[int index] => (RadioGroupItem)List[index];
        public int Add(RadioGroupItem item) { int i = List.Add(item); Changed?.Invoke(this, EventArgs.Empty); return i; }
        public void AddRange(RadioGroupItem[] items) { foreach (var i in items) List.Add(i); Changed?.Invoke(this, EventArgs.Empty); }
        protected override void OnClearComplete() => Changed?.Invoke(this, EventArgs.Empty);
        public int GetItemIndexByValue(object value)
        {
            for (int i = 0; i < Count; i++) if (ValuesMatch(this[i].Value, value)) return i;
            return -1;
        }
        internal static bool ValuesMatch(object a, object b)
        {
            if (Equals(a, b)) return true;
            if (a == null || b == null || a == DBNull.Value || b == DBNull.Value) return false;
            return string.Equals(Convert.ToString(a, System.Globalization.CultureInfo.InvariantCulture), Convert.ToString(b, System.Globalization.CultureInfo.InvariantCulture));
        }
    }

    public class ChangingEventArgs : CancelEventArgs
    {
        public ChangingEventArgs(object oldValue, object newValue) { OldValue = oldValue; NewValue = newValue; }
        public object OldValue { get; }
        public object NewValue { get; set; }
    }
    public delegate void ChangingEventHandler(object sender, ChangingEventArgs e);

    public class ButtonPressedEventArgs : EventArgs
    {
        public ButtonPressedEventArgs(EditorButton button) { Button = button; }
        public EditorButton Button { get; }
    }
    public delegate void ButtonPressedEventHandler(object sender, ButtonPressedEventArgs e);

    public class ClosedEventArgs : EventArgs
    {
        public ClosedEventArgs(DevExpress.XtraEditors.PopupCloseMode closeMode) { CloseMode = closeMode; }
        public DevExpress.XtraEditors.PopupCloseMode CloseMode { get; }
    }
    public delegate void ClosedEventHandler(object sender, ClosedEventArgs e);

    public class BaseContainerValidateEditorEventArgs : EventArgs
    {
        public BaseContainerValidateEditorEventArgs(object value) { Value = value; }
        public object Value { get; set; }
        public bool Valid { get; set; } = true;
        public string ErrorText { get; set; } = "";
    }
    public delegate void BaseContainerValidateEditorEventHandler(object sender, BaseContainerValidateEditorEventArgs e);

    public class InvalidValueExceptionEventArgs : EventArgs
    {
        public InvalidValueExceptionEventArgs(string errorText, object value) { ErrorText = errorText; Value = value; }
        public string ErrorText { get; set; }
        public object Value { get; }
        public ExceptionMode ExceptionMode { get; set; } = ExceptionMode.DisplayError;
        public string WindowCaption { get; set; } = "Error";
    }
    public delegate void InvalidValueExceptionEventHandler(object sender, InvalidValueExceptionEventArgs e);
}

namespace DevExpress.XtraEditors.Mask
{
    public enum MaskType { None, DateTime, DateTimeAdvancingCaret, Numeric, RegEx, Regular, Simple }

    // The editor's mask: numbers and dates are typed as plain text and read back as values.
    public class MaskProperties
    {
        internal event EventHandler Changed;
        MaskType maskType;
        string editMask = "";
        bool useMaskAsDisplayFormat;
        public MaskType MaskType { get => maskType; set { maskType = value; Changed?.Invoke(this, EventArgs.Empty); } }
        public string EditMask { get => editMask; set { editMask = value ?? ""; Changed?.Invoke(this, EventArgs.Empty); } }
        public bool UseMaskAsDisplayFormat { get => useMaskAsDisplayFormat; set { useMaskAsDisplayFormat = value; Changed?.Invoke(this, EventArgs.Empty); } }
        /// <summary>
        /// Only the Numeric and the two date kinds change how text is shown or read back in this
        /// stub. A RegEx, Regular or Simple mask only stores its EditMask and checks nothing, while
        /// DevExpress keeps typed text to such a mask's pattern.
        /// </summary>
        internal bool IsNumeric => maskType == MaskType.Numeric;
        internal bool IsDateTime => maskType == MaskType.DateTime || maskType == MaskType.DateTimeAdvancingCaret;
    }
}

namespace DevExpress.XtraEditors.DXErrorProvider
{
    /// <summary>
    /// In this stub DXErrorProvider is an empty subclass of the WinForms ErrorProvider, so it works
    /// exactly as that class does. DevExpress's DXErrorProvider is a separate component with its
    /// own error types and icons.
    /// </summary>
    public class DXErrorProvider : ErrorProvider { }
}
