// Stand-in for DevExpress.XtraEditors (DevExpress WinForms editors): forms, base controls, the
// editors and the lookups. Each editor sits on the nearest Windows Forms control (TextEdit on a
// TextBox, DateEdit on a DateTimePicker, lookups on a ComboBox filled from Properties.DataSource,
// CheckEdit on a CheckBox, ...), keeps its value in EditValue and raises the editor events through
// its Properties, so that an editor made by a repository item raises that item's handlers.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    /// <summary>
    /// Editors keep their value in a private field and show it on the inner control only with the
    /// updating flag set, so the inner control's own change events don't send it back through
    /// SetEditValue. SetEditValue raises EditValueChanging through Properties, where a handler may
    /// cancel or replace the value, and then raises EditValueChanged. Settings made between
    /// BeginInit and EndInit aren't copied to the inner control until the last EndInit, which
    /// copies them once. Lookups rebuild their list when the data source changes or when the bound
    /// list raises ListChanged.
    /// </summary>
    public enum ImageAlignToText { None, LeftCenter, RightCenter, TopCenter, BottomCenter }
    public enum ImageLocation { Default, MiddleCenter, MiddleLeft, MiddleRight, TopCenter, TopLeft }
    public enum LineLocation { Default, Top, Bottom, Left, Right, Center }
    public enum LabelAutoSizeMode { Default, None, Horizontal, Vertical }
    public enum LabelLineOrientation { Default, Horizontal, Vertical }
    public enum PopupCloseMode { Normal, Immediate }
    public enum PopupFilterMode { Default, StartsWith, Contains }

    // Tool tips and error marks shared by all the stand-in controls.
    static class EditorHelpers
    {
        static ToolTip toolTip;
        static ErrorProvider errors;
        internal static void SetToolTip(Control c, string text)
        {
            if (toolTip == null) { if (string.IsNullOrEmpty(text)) return; toolTip = new ToolTip(); }
            toolTip.SetToolTip(c, text ?? "");
        }
        internal static void SetError(Control c, string text)
        {
            if (errors == null) { if (string.IsNullOrEmpty(text)) return; errors = new ErrorProvider { BlinkStyle = ErrorBlinkStyle.NeverBlink }; }
            errors.SetError(c, text ?? "");
        }
        internal static bool ValuesMatch(object a, object b) => RadioGroupItemCollection.ValuesMatch(a, b);
    }

    public class XtraForm : Form
    {
        public XtraForm() { Appearance.Changed += (s, e) => Appearance.ApplyTo(this); }
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
        public AppearanceObject Appearance { get; } = new AppearanceObject();
    }

    public class XtraUserControl : UserControl { }

    public class XtraScrollableControl : ScrollableControl
    {
        public XtraScrollableControl() { AutoScroll = true; }
    }

    public class BaseControl : Control, ISupportInitialize
    {
        string toolTip = "";
        public string ToolTip { get => toolTip; set { toolTip = value ?? ""; EditorHelpers.SetToolTip(this, toolTip); } }
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
        public virtual void BeginInit() { }
        public virtual void EndInit() { }
    }

    public class BaseStyleControl : BaseControl { }

    // An editor: a Control hosting one Windows Forms control (the inner control) that shows the
    // value. Keys, clicks and focus of the inner control are the editor's own.
    public class BaseEdit : BaseControl
    {
        RepositoryItem properties;
        protected Control inner;
        object editValue;
        int initCount;
        internal bool updating;
        bool ownFocus;

        public BaseEdit()
        {
            properties = CreateRepositoryItem();
            properties.OwnerEdit = this;
            TabStop = false;
            inner = CreateInnerControl();
            if (inner != null)
            {
                inner.Dock = DockStyle.Fill;
                Controls.Add(inner);
                HookInner(inner);
            }
        }

        protected virtual RepositoryItem CreateRepositoryItem() => new RepositoryItem();
        protected virtual Control CreateInnerControl() => null;
        protected override Size DefaultSize => new Size(100, 20);

        // Forwards the inner control's keys, mouse and focus events as the editor's own.
        protected void HookInner(Control c)
        {
            c.KeyDown += (s, e) => { OnKeyDown(e); if (!e.Handled && e.KeyCode == Keys.Enter && EnterMoveNextControl && Parent != null) { Parent.SelectNextControl(this, !e.Shift, true, true, true); e.Handled = true; } };
            c.KeyPress += (s, e) => OnKeyPress(e);
            c.KeyUp += (s, e) => OnKeyUp(e);
            c.PreviewKeyDown += (s, e) => OnPreviewKeyDown(e);
            c.Click += (s, e) => OnClick(e);
            c.DoubleClick += (s, e) => OnDoubleClick(e);
            c.MouseDown += (s, e) => OnMouseDown(e);
            c.MouseUp += (s, e) => OnMouseUp(e);
            c.MouseMove += (s, e) => OnMouseMove(e);
            c.MouseWheel += (s, e) => OnMouseWheel(e);
            c.GotFocus += (s, e) => { ownFocus = true; OnGotFocus(e); ownFocus = false; OnInnerFocusChanged(); };
            c.LostFocus += (s, e) => { ownFocus = true; OnLostFocus(e); ownFocus = false; OnInnerFocusChanged(); };
        }

        protected override void OnGotFocus(EventArgs e)
        {
            if (!ownFocus && inner != null && inner.CanFocus) { inner.Focus(); return; }
            base.OnGotFocus(e);
        }
        protected override void OnLostFocus(EventArgs e) { if (ownFocus || inner == null) base.OnLostFocus(e); }
        public new bool TabStop { get => inner == null ? base.TabStop : inner.TabStop; set { if (inner == null) base.TabStop = value; else inner.TabStop = value; } }
        protected virtual void OnInnerFocusChanged() { }

        protected override void OnKeyDown(KeyEventArgs e) { base.OnKeyDown(e); properties.RaiseKeyDown(this, e); }
        protected override void OnKeyPress(KeyPressEventArgs e) { base.OnKeyPress(e); properties.RaiseKeyPress(this, e); }
        protected override void OnKeyUp(KeyEventArgs e) { base.OnKeyUp(e); properties.RaiseKeyUp(this, e); }
        protected override void OnClick(EventArgs e) { base.OnClick(e); properties.RaiseClick(this, e); }
        protected override void OnDoubleClick(EventArgs e) { base.OnDoubleClick(e); properties.RaiseDoubleClick(this, e); }
        // Focus passes from the editor to its inner control; Mono then raises Enter once more.
        bool entered;
        protected override void OnEnter(EventArgs e) { if (entered) return; entered = true; base.OnEnter(e); properties.RaiseEnter(this, e); }
        protected override void OnLeave(EventArgs e) { entered = false; base.OnLeave(e); properties.RaiseLeave(this, e); }
        protected override void OnEnabledChanged(EventArgs e) { base.OnEnabledChanged(e); ApplyProperties(); }
        protected override void OnFontChanged(EventArgs e) { base.OnFontChanged(e); if (inner != null) inner.Font = Font; }
        // Mono does not always lay out a plain Control's docked children again when it is resized.
        protected override void OnSizeChanged(EventArgs e) { base.OnSizeChanged(e); PerformLayout(); }
        protected override void OnVisibleChanged(EventArgs e) { base.OnVisibleChanged(e); PerformLayout(); }

        public RepositoryItem Properties => properties;

        // Lets an editor made from a repository item use that item (and its handlers).
        internal void UseRepositoryItem(RepositoryItem item)
        {
            properties = item;
            item.OwnerEdit = this;
            ApplyProperties();
        }

        [Bindable(true)]
        public virtual object EditValue
        {
            get => editValue;
            set => SetEditValue(value, true);
        }
        public object OldEditValue { get; private set; }

        // Changes the value: EditValueChanging may cancel it, EditValueChanged follows. A value set
        // by the user (showValue false) is already on the inner control.
        internal bool SetEditValue(object value, bool showValue)
        {
            if (value == DBNull.Value) value = null;
            if (Equals(value, editValue) && (value == null || value.GetType() == editValue.GetType()))
            {
                if (showValue) ShowEditValue();
                return true;
            }
            var changing = new ChangingEventArgs(editValue, value);
            properties.RaiseEditValueChanging(this, changing);
            if (changing.Cancel) { ShowEditValue(); return false; }
            OldEditValue = editValue;
            editValue = changing.NewValue == DBNull.Value ? null : changing.NewValue;
            if (showValue || !ReferenceEquals(changing.NewValue, value)) ShowEditValue();
            OnEditValueChanged();
            properties.RaiseEditValueChanged(this, EventArgs.Empty);
            return true;
        }
        protected virtual void OnEditValueChanged() { }

        // Puts EditValue on the inner control.
        internal void ShowEditValue()
        {
            bool was = updating;
            updating = true;
            try { UpdateInner(); } finally { updating = was; }
        }
        protected virtual void UpdateInner() { }

        // Copies the repository item's settings onto the inner control.
        internal void ApplyProperties()
        {
            if (initCount > 0) return;
            bool was = updating;
            updating = true;
            try { ApplyPropertiesCore(); UpdateInner(); } finally { updating = was; }
        }
        protected virtual void ApplyPropertiesCore()
        {
            if (inner == null) return;
            var a = properties.Appearance;
            inner.Font = a.Options.UseFont ? a.Font : Font;
            if (a.Options.UseForeColor && !a.ForeColor.IsEmpty) inner.ForeColor = a.ForeColor;
            if (a.Options.UseBackColor && !a.BackColor.IsEmpty) inner.BackColor = a.BackColor;
        }

        public override void BeginInit() { initCount++; }
        public override void EndInit() { if (initCount > 0 && --initCount == 0) ApplyProperties(); }

        public override string Text
        {
            get => properties.GetDisplayText(EditValue);
            set => EditValue = value;
        }

        public bool ReadOnly { get => properties.ReadOnly; set => properties.ReadOnly = value; }
        public bool EnterMoveNextControl { get; set; }
        public IDXMenuManager MenuManager { get; set; }
        public BorderStyles BorderStyle { get => properties.BorderStyle; set => properties.BorderStyle = value; }
        string errorText = "";
        public string ErrorText { get => errorText; set { errorText = value ?? ""; EditorHelpers.SetError(this, errorText); } }

        // Checks the value as leaving the editor would; false when a Validating handler cancels.
        public bool DoValidate()
        {
            var e = new CancelEventArgs();
            OnValidating(e);
            if (!e.Cancel) OnValidated(EventArgs.Empty);
            return !e.Cancel;
        }
        public virtual void SelectAll() { }

        public event EventHandler EditValueChanged { add => properties.EditValueChanged += value; remove => properties.EditValueChanged -= value; }
        public event ChangingEventHandler EditValueChanging { add => properties.EditValueChanging += value; remove => properties.EditValueChanging -= value; }
    }

    // Text editor on a TextBox. With a numeric or date mask, EditValue is the number or date that
    // the text gives; otherwise the text.
    public class TextEdit : BaseEdit
    {
        protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemTextEdit();
        protected override Control CreateInnerControl()
        {
            var t = new TextBox { BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D };
            t.TextChanged += (s, e) => { if (!updating) OnUserText(t.Text); };
            t.KeyPress += FilterMaskedKey;
            return t;
        }
        public new RepositoryItemTextEdit Properties => (RepositoryItemTextEdit)base.Properties;
        internal TextBox TextBox => inner as TextBox;

        // Typed text becomes the value; text the mask can't read leaves the value as it was.
        protected void OnUserText(string text)
        {
            if (Properties.TryParseText(text, EditValue, out object value))
                SetEditValue(value, false);
        }

        // A numeric mask takes only digits, signs and separators.
        void FilterMaskedKey(object sender, KeyPressEventArgs e)
        {
            if (e.Handled || char.IsControl(e.KeyChar) || !Properties.Mask.IsNumeric) return;
            var nf = CultureInfo.CurrentCulture.NumberFormat;
            string k = e.KeyChar.ToString();
            if (char.IsDigit(e.KeyChar) || k == nf.NegativeSign || k == nf.NumberDecimalSeparator || k == nf.CurrencyDecimalSeparator || k == "." || k == ",") return;
            e.Handled = true;
        }

        protected override void OnInnerFocusChanged()
        {
            // Shows the edit text while focused and the display text after.
            if (TextBox != null && Properties.HasDisplayFormat && !TextBox.ReadOnly) ShowEditValue();
        }

        protected override void UpdateInner()
        {
            if (TextBox == null) return;
            string text = TextBox.Focused ? Properties.GetEditText(EditValue) : Properties.GetDisplayText(EditValue);
            if (TextBox.Text != text) TextBox.Text = text;
        }

        protected override void ApplyPropertiesCore()
        {
            base.ApplyPropertiesCore();
            var t = TextBox;
            if (t == null) return;
            var p = Properties;
            t.ReadOnly = p.ReadOnly || p.TextEditStyleValue != TextEditStyles.Standard;
            t.MaxLength = p.MaxLength > 0 ? p.MaxLength : 32767;
            t.CharacterCasing = p.CharacterCasing;
            t.PasswordChar = p.PasswordChar;
            t.BorderStyle = p.BorderStyle == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.Fixed3D;
            // Mono keeps a one-line TextBox at its font's height, so a text editor that fills a
            // taller box (AutoHeight off) is a multi-line TextBox that takes no Enter.
            if (!(this is MemoEdit) && t.Multiline == p.AutoHeight) { t.Multiline = !p.AutoHeight; t.WordWrap = false; t.AutoSize = p.AutoHeight; PerformLayout(); }
            if (p.Appearance.Options.UseTextOptions) t.TextAlign = DevExpress.Utils.TextOptions.ToHorizontal(p.Appearance.TextOptions.HAlignment);
        }

        public override string Text
        {
            get => TextBox != null ? TextBox.Text : base.Text;
            set
            {
                if (Properties.TryParseText(value ?? "", EditValue, out object v)) EditValue = v;
                else EditValue = value;
            }
        }
        public override void SelectAll() { TextBox?.SelectAll(); }
    }

    public class MemoEdit : TextEdit
    {
        protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemMemoEdit();
        protected override Control CreateInnerControl()
        {
            var t = (TextBox)base.CreateInnerControl();
            t.Multiline = true;
            t.AutoSize = false;
            t.AcceptsReturn = true;
            t.ScrollBars = ScrollBars.Vertical;
            return t;
        }
        public new RepositoryItemMemoEdit Properties => (RepositoryItemMemoEdit)base.Properties;
        protected override Size DefaultSize => new Size(100, 96);
    }

    // Text editor with buttons beside the text; a button's click raises ButtonClick.
    public class ButtonEdit : TextEdit
    {
        readonly Panel buttonPanel = new Panel { Dock = DockStyle.Right, Width = 0 };

        EditorButtonCollection shownButtons;
        public ButtonEdit()
        {
            Controls.Add(buttonPanel);
            BuildButtons();
        }
        protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemButtonEdit();
        public new RepositoryItemButtonEdit Properties => (RepositoryItemButtonEdit)base.Properties;

        // True when the inner control draws its own drop-down arrow (combo, date picker).
        protected virtual bool InnerShowsDropDown => false;

        void OnButtonsChanged(object sender, EventArgs e) => BuildButtons();
        internal void BuildButtons()
        {
            if (!ReferenceEquals(shownButtons, Properties.Buttons))
            {
                if (shownButtons != null) shownButtons.Changed -= OnButtonsChanged;
                shownButtons = Properties.Buttons;
                shownButtons.Changed += OnButtonsChanged;
            }
            buttonPanel.Controls.Clear();
            int x = 0;
            foreach (EditorButton b in Properties.Buttons)
            {
                if (!b.Visible) continue;
                if (InnerShowsDropDown && (b.Kind == ButtonPredefines.Combo || b.Kind == ButtonPredefines.DropDown)) continue;
                var btn = new EditorButtonView { Glyph = b.DisplayText, Image = b.Image, Enabled = b.Enabled, TabStop = false, Width = b.Width > 0 ? b.Width : 20, Dock = DockStyle.Left };
                btn.Click += (s, e) => OnEditorButtonClick(b);
                if (!string.IsNullOrEmpty(b.ToolTip)) EditorHelpers.SetToolTip(btn, b.ToolTip);
                buttonPanel.Controls.Add(btn);
                btn.BringToFront();
                x += btn.Width;
            }
            buttonPanel.Width = x;
            buttonPanel.Visible = x > 0;
        }

        protected virtual void OnEditorButtonClick(EditorButton button)
        {
            Properties.RaiseButtonClick(this, new ButtonPressedEventArgs(button));
        }

        // Clicks the editor button as the user would.
        public void PerformClick(EditorButton button) { if (button != null) OnEditorButtonClick(button); }

        protected override void ApplyPropertiesCore()
        {
            base.ApplyPropertiesCore();
            if (!ReferenceEquals(shownButtons, Properties.Buttons)) BuildButtons();
            if (TextBox != null) TextBox.Visible = Properties.TextEditStyleValue != TextEditStyles.HideTextEditor;
            buttonPanel.Enabled = !Properties.ReadOnly;
        }

        public event ButtonPressedEventHandler ButtonClick { add => Properties.ButtonClick += value; remove => Properties.ButtonClick -= value; }
    }

    // A button of a ButtonEdit; draws its glyph itself, as the editor is often too low for the
    // Button's own text margins.
    sealed class EditorButtonView : Button
    {
        internal string Glyph = "";
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (Image == null && Glyph.Length > 0)
                TextRenderer.DrawText(e.Graphics, Glyph, Font, ClientRectangle, Enabled ? ForeColor : SystemColors.GrayText,
                    TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.NoPadding | TextFormatFlags.NoClipping);
        }
    }

    // An editor with a drop-down: its Combo button (or the inner control's arrow) opens the popup.
    public class PopupBaseEdit : ButtonEdit
    {
        protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemPopupBase();
        public new RepositoryItemPopupBase Properties => (RepositoryItemPopupBase)base.Properties;

        protected override void OnEditorButtonClick(EditorButton button)
        {
            if (button.Kind == ButtonPredefines.Combo || button.Kind == ButtonPredefines.DropDown) ShowPopup();
            else base.OnEditorButtonClick(button);
        }

        public bool IsPopupOpen { get; protected set; }

        // Raises QueryPopUp (a handler may cancel), then opens the popup.
        public void ShowPopup()
        {
            if (Properties.ReadOnly || IsPopupOpen) return;
            var e = new CancelEventArgs();
            Properties.RaiseQueryPopUp(this, e);
            if (e.Cancel) return;
            IsPopupOpen = true;
            Properties.RaisePopup(this, EventArgs.Empty);
            OpenPopup();
        }
        protected virtual void OpenPopup() { }

        public void ClosePopup() => ClosePopup(PopupCloseMode.Normal);
        internal void ClosePopup(PopupCloseMode mode)
        {
            if (!IsPopupOpen) return;
            ClosePopupCore();
            OnPopupClosed(mode);
        }
        protected virtual void ClosePopupCore() { }
        internal void OnPopupClosed(PopupCloseMode mode)
        {
            if (!IsPopupOpen) return;
            IsPopupOpen = false;
            Properties.RaiseClosed(this, new ClosedEventArgs(mode));
        }

        public event CancelEventHandler QueryPopUp { add => Properties.QueryPopUp += value; remove => Properties.QueryPopUp -= value; }
        public event EventHandler Popup { add => Properties.Popup += value; remove => Properties.Popup -= value; }
        public event ClosedEventHandler Closed { add => Properties.Closed += value; remove => Properties.Closed -= value; }
    }

    // Date editor on a DateTimePicker. EditValue is a DateTime, or null (then the picker is blank
    // and DateTime gives DateTime.MinValue).
    public class DateEdit : PopupBaseEdit
    {
        protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemDateEdit();
        protected override Control CreateInnerControl()
        {
            var d = new DateTimePicker { Format = DateTimePickerFormat.Custom };
            d.ValueChanged += (s, e) => { if (!updating) SetEditValue(d.Value, true); };
            d.DropDown += (s, e) => { if (!IsPopupOpen) { IsPopupOpen = true; Properties.RaisePopup(this, EventArgs.Empty); } };
            d.CloseUp += (s, e) => { if (EditValue == null) SetEditValue(d.Value, true); OnPopupClosed(PopupCloseMode.Normal); };
            d.KeyDown += (s, e) => { if ((e.KeyCode == Keys.Delete || e.KeyCode == Keys.Back) && !Properties.ReadOnly && Properties.AllowNullInput != DefaultBoolean.False) EditValue = null; };
            return d;
        }
        public new RepositoryItemDateEdit Properties => (RepositoryItemDateEdit)base.Properties;
        protected override bool InnerShowsDropDown => true;
        internal DateTimePicker Picker => (DateTimePicker)inner;

        public DateTime DateTime
        {
            get => EditValue is DateTime d ? d : EditValue is string s && DateTime.TryParse(s, out var p) ? p : DateTime.MinValue;
            set => EditValue = value;
        }

        public override object EditValue
        {
            get => base.EditValue;
            set
            {
                if (value is string s) value = string.IsNullOrWhiteSpace(s) ? null : ParseDate(s);
                base.EditValue = value;
            }
        }

        object ParseDate(string s)
        {
            if (DateTime.TryParseExact(s, Properties.DateFormatString, CultureInfo.CurrentCulture, DateTimeStyles.None, out var d)) return d;
            if (DateTime.TryParse(s, CultureInfo.CurrentCulture, DateTimeStyles.None, out d)) return d;
            return s;
        }

        public override string Text
        {
            get => EditValue == null ? "" : Properties.GetDisplayText(EditValue);
            set => EditValue = value;
        }

        protected override void UpdateInner()
        {
            var d = Picker;
            if (EditValue is DateTime v)
            {
                d.CustomFormat = Properties.DateFormatString;
                if (v < d.MinDate) v = d.MinDate;
                if (v > d.MaxDate) v = d.MaxDate;
                d.Value = v;
            }
            else d.CustomFormat = " ";
        }

        protected override void ApplyPropertiesCore()
        {
            base.ApplyPropertiesCore();
            Picker.Enabled = Enabled && !Properties.ReadOnly;
            Picker.ShowUpDown = false;
        }

        // The picker's calendar opens only from its arrow: the editor takes the focus instead.
        protected override void OpenPopup() { Picker.Focus(); OnPopupClosed(PopupCloseMode.Normal); }
    }

    // Time editor on a DateTimePicker with up/down buttons; EditValue is a DateTime.
    public class TimeEdit : ButtonEdit
    {
        protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemTimeEdit();
        protected override Control CreateInnerControl()
        {
            var d = new DateTimePicker { Format = DateTimePickerFormat.Custom, ShowUpDown = true, CustomFormat = "HH:mm" };
            d.ValueChanged += (s, e) => { if (!updating) SetEditValue(d.Value, true); };
            return d;
        }
        public new RepositoryItemTimeEdit Properties => (RepositoryItemTimeEdit)base.Properties;
        protected override bool InnerShowsDropDown => true;
        DateTimePicker Picker => (DateTimePicker)inner;

        public DateTime Time { get => EditValue is DateTime d ? d : DateTime.MinValue; set => EditValue = value; }

        public override object EditValue
        {
            get => base.EditValue;
            set
            {
                if (value is string s)
                {
                    if (string.IsNullOrWhiteSpace(s)) value = null;
                    else if (DateTime.TryParse(s, CultureInfo.CurrentCulture, DateTimeStyles.NoCurrentDateDefault, out var d)) value = d;
                    else if (TimeSpan.TryParse(s, out var ts)) value = DateTime.Today.Add(ts);
                }
                else if (value is TimeSpan ts2) value = DateTime.Today.Add(ts2);
                base.EditValue = value;
            }
        }
        public override string Text { get => EditValue == null ? "" : Properties.GetDisplayText(EditValue); set => EditValue = value; }

        protected override void UpdateInner()
        {
            var d = Picker;
            d.CustomFormat = Properties.TimeFormatString;
            if (EditValue is DateTime v && v >= d.MinDate && v <= d.MaxDate) d.Value = v;
            else if (EditValue is DateTime t) d.Value = DateTime.Today.Add(t.TimeOfDay);
        }
        protected override void ApplyPropertiesCore() { base.ApplyPropertiesCore(); Picker.Enabled = Enabled && !Properties.ReadOnly; }
    }

    // Color editor: shows the color and opens a ColorDialog from its button. EditValue is a Color.
    public class ColorEdit : PopupBaseEdit
    {
        public ColorEdit()
        {
            if (TextBox != null) { TextBox.ReadOnly = true; TextBox.Click += (s, e) => ShowPopup(); }
        }
        protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemColorEdit();
        public new RepositoryItemColorEdit Properties => (RepositoryItemColorEdit)base.Properties;

        public Color Color
        {
            get => EditValue is Color c ? c : EditValue is int i ? Color.FromArgb(i) : Color.Empty;
            set => EditValue = value;
        }

        public override object EditValue
        {
            get => base.EditValue;
            set
            {
                if (value is string s && !string.IsNullOrWhiteSpace(s))
                {
                    try { value = int.TryParse(s, out int argb) ? Color.FromArgb(argb) : ColorTranslator.FromHtml(s); } catch (Exception) { }
                }
                else if (value is int i) value = Color.FromArgb(i);
                base.EditValue = value;
            }
        }

        protected override void UpdateInner()
        {
            if (TextBox == null) return;
            var c = Color;
            TextBox.Text = c.IsEmpty ? "" : c.IsNamedColor ? c.Name : string.Format("{0}, {1}, {2}", c.R, c.G, c.B);
            TextBox.BackColor = c.IsEmpty ? SystemColors.Window : Color.FromArgb(255, c);
            TextBox.ForeColor = c.IsEmpty || c.GetBrightness() > 0.5f ? Color.Black : Color.White;
        }

        /// <summary>
        /// Opens a modal ColorDialog and raises Closed once the dialog returns, unlike DevExpress,
        /// whose ColorEdit drops a color palette down below the editor.
        /// </summary>
        protected override void OpenPopup()
        {
            using (var dlg = new ColorDialog { Color = Color.IsEmpty ? Color.White : Color, FullOpen = Properties.ShowCustomColors })
            {
                if (dlg.ShowDialog(FindForm()) == DialogResult.OK)
                    EditValue = dlg.Color;
            }
            OnPopupClosed(PopupCloseMode.Normal);
        }
        protected override void ApplyPropertiesCore() { base.ApplyPropertiesCore(); if (TextBox != null) TextBox.ReadOnly = true; }
    }

    // A lookup on a ComboBox whose entries come from Properties.DataSource: each entry shows the
    // DisplayMember of a row and gives its ValueMember. EditValue keeps the value set even when no
    // row has it (nothing is shown then).
    public class LookUpEditBase : PopupBaseEdit
    {
        LookUpListItem[] entries = new LookUpListItem[0];
        object listSource;

        protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemLookUpEditBase();
        protected override Control CreateInnerControl()
        {
            var c = new ComboBox { DropDownStyle = ComboBoxStyle.DropDown, IntegralHeight = false, MaxDropDownItems = 12 };
            c.SelectedIndexChanged += (s, e) => { if (!updating && c.SelectedIndex >= 0 && c.SelectedIndex < entries.Length) SetEditValue(entries[c.SelectedIndex].Value, false); };
            c.DropDown += (s, e) =>
            {
                if (IsPopupOpen) return;
                var q = new CancelEventArgs();
                Properties.RaiseQueryPopUp(this, q);
                if (q.Cancel) { BeginInvoke((MethodInvoker)(() => Combo.DroppedDown = false)); return; }
                IsPopupOpen = true;
                Properties.RaisePopup(this, EventArgs.Empty);
            };
            c.DropDownClosed += (s, e) => OnPopupClosed(PopupCloseMode.Normal);
            c.Validating += (s, e) => MatchTypedText();
            c.KeyDown += (s, e) => { if (e.KeyCode == Keys.Enter) MatchTypedText(); };
            return c;
        }
        public new RepositoryItemLookUpEditBase Properties => (RepositoryItemLookUpEditBase)base.Properties;
        protected override bool InnerShowsDropDown => true;
        internal ComboBox Combo => (ComboBox)inner;

        // Text typed into the box picks the row that shows it (or whose display text holds it, with
        // the Contains filter); text that matches nothing goes back to the current value's text.
        void MatchTypedText()
        {
            var c = Combo;
            string text = c.Text;
            if (c.SelectedIndex >= 0 && c.SelectedIndex < entries.Length && entries[c.SelectedIndex].Text == text) return;
            int found = -1;
            for (int i = 0; i < entries.Length && found < 0; i++)
                if (string.Equals(entries[i].Text, text, StringComparison.CurrentCultureIgnoreCase)) found = i;
            for (int i = 0; i < entries.Length && found < 0 && text.Length > 0; i++)
                if (Properties.PopupFilterMode == PopupFilterMode.Contains ? entries[i].Text.IndexOf(text, StringComparison.CurrentCultureIgnoreCase) >= 0
                    : entries[i].Text.StartsWith(text, StringComparison.CurrentCultureIgnoreCase)) found = i;
            if (found >= 0) SetEditValue(entries[found].Value, true);
            else if (text.Length == 0 && Properties.AllowNullInput != DefaultBoolean.False) SetEditValue(null, true);
            else ShowEditValue();
        }

        // Refills the entries when the data source or its members change, and again whenever the
        // bound list (a DataTable's view) changes its rows.
        IBindingList watched;
        void RefreshEntries()
        {
            var rows = Properties.GetRows();
            if (!ReferenceEquals(watched, rows))
            {
                if (watched != null) watched.ListChanged -= OnListChanged;
                watched = rows as IBindingList;
                if (watched != null) watched.ListChanged += OnListChanged;
            }
            var list = new List<LookUpListItem>();
            foreach (var row in rows)
                list.Add(new LookUpListItem(Properties.GetRowValue(row, Properties.ValueMember), Properties.GetRowDisplayText(row), row));
            entries = list.ToArray();
            var c = Combo;
            c.BeginUpdate();
            c.Items.Clear();
            c.Items.AddRange(entries);
            c.EndUpdate();
        }

        void OnListChanged(object sender, ListChangedEventArgs e)
        {
            if (IsDisposed) return;
            bool was = updating;
            updating = true;
            try { RefreshEntries(); UpdateInner(); } finally { updating = was; }
        }

        protected override void ApplyPropertiesCore()
        {
            base.ApplyPropertiesCore();
            var p = Properties;
            if (!ReferenceEquals(listSource, p.ListStamp)) { listSource = p.ListStamp; RefreshEntries(); }
            Combo.DropDownStyle = p.TextEditStyleValue == TextEditStyles.Standard && !p.ReadOnly ? ComboBoxStyle.DropDown : ComboBoxStyle.DropDownList;
            if (Combo.DropDownStyle == ComboBoxStyle.DropDown) { Combo.AutoCompleteSource = AutoCompleteSource.ListItems; Combo.AutoCompleteMode = AutoCompleteMode.SuggestAppend; }
            Combo.Enabled = Enabled && !p.ReadOnly;
        }

        protected override void UpdateInner()
        {
            var c = Combo;
            int index = -1;
            if (EditValue != null)
                for (int i = 0; i < entries.Length && index < 0; i++)
                    if (EditorHelpers.ValuesMatch(entries[i].Value, EditValue)) index = i;
            c.SelectedIndex = index;
            if (c.DropDownStyle == ComboBoxStyle.DropDown)
            {
                string text = index >= 0 ? entries[index].Text : "";
                if (c.Text != text) c.Text = text;
            }
        }

        protected override void OpenPopup() { Combo.Focus(); Combo.DroppedDown = true; }
        protected override void ClosePopupCore() { Combo.DroppedDown = false; }

        public override string Text { get => Combo.Text; set { MatchText(value); } }
        void MatchText(string text)
        {
            foreach (var e in entries) if (e.Text == text) { EditValue = e.Value; return; }
            EditValue = null;
        }
        public override void SelectAll() { if (Combo.DropDownStyle == ComboBoxStyle.DropDown) Combo.SelectAll(); }

        // The data source row (a DataRowView for a DataTable) whose value is EditValue.
        public object GetSelectedDataRow() => Properties.GetRowByKeyValue(EditValue);
    }

    // An entry of a lookup's list: the row, its value and the text it shows.
    sealed class LookUpListItem
    {
        internal LookUpListItem(object value, string text, object row) { Value = value; Text = text; Row = row; }
        internal object Value { get; }
        internal string Text { get; }
        internal object Row { get; }
        public override string ToString() => Text;
    }

    public class LookUpEdit : LookUpEditBase
    {
        protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemLookUpEdit();
        public new RepositoryItemLookUpEdit Properties => (RepositoryItemLookUpEdit)base.Properties;
    }

    public class GridLookUpEditBase : LookUpEditBase
    {
        protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemGridLookUpEditBase();
        public new RepositoryItemGridLookUpEditBase Properties => (RepositoryItemGridLookUpEditBase)base.Properties;
    }

    public class GridLookUpEdit : GridLookUpEditBase
    {
        /// <summary>
        /// The drop-down is the same plain combo list as in LookUpEdit here, unlike DevExpress,
        /// whose GridLookUpEdit drops down a grid view with columns.
        /// </summary>
        protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemGridLookUpEdit();
        public new RepositoryItemGridLookUpEdit Properties => (RepositoryItemGridLookUpEdit)base.Properties;
    }

    // Check box editor on a CheckBox. EditValue is true or false (1, "1" and "true" read as true).
    public class CheckEdit : BaseEdit
    {
        protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemCheckEdit();
        protected override Control CreateInnerControl()
        {
            var c = new CheckBox { AutoSize = false, AutoCheck = true };
            c.CheckedChanged += (s, e) => { if (!updating) SetEditValue(c.Checked, false); };
            return c;
        }
        public CheckEdit() { base.EditValue = false; ShowEditValue(); }
        public new RepositoryItemCheckEdit Properties => (RepositoryItemCheckEdit)base.Properties;
        CheckBox Box => (CheckBox)inner;

        public bool Checked { get => ToggleSwitch.IsTrue(EditValue); set => EditValue = value; }

        protected override void UpdateInner() { Box.Checked = Checked; }
        protected override void OnEditValueChanged() { CheckedChanged?.Invoke(this, EventArgs.Empty); Properties.RaiseCheckedChanged(this, EventArgs.Empty); }

        protected override void ApplyPropertiesCore()
        {
            base.ApplyPropertiesCore();
            Box.Text = Properties.Caption;
            Box.AutoCheck = !Properties.ReadOnly;
            if (Properties.Appearance.Options.UseTextOptions && Properties.Appearance.TextOptions.HAlignment == HorzAlignment.Far) Box.CheckAlign = ContentAlignment.MiddleRight;
        }

        public override string Text { get => Properties.Caption; set => Properties.Caption = value; }
        public event EventHandler CheckedChanged;
    }

    // On/off switch on a button-looking CheckBox showing OnText/OffText. EditValue is true/false.
    public class ToggleSwitch : BaseEdit
    {
        protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemToggleSwitch();
        protected override Control CreateInnerControl()
        {
            var c = new CheckBox { Appearance = System.Windows.Forms.Appearance.Button, TextAlign = ContentAlignment.MiddleCenter };
            c.CheckedChanged += (s, e) => { if (!updating) SetEditValue(c.Checked, false); };
            return c;
        }
        public ToggleSwitch() { base.EditValue = false; ShowEditValue(); }
        public new RepositoryItemToggleSwitch Properties => (RepositoryItemToggleSwitch)base.Properties;
        CheckBox Box => (CheckBox)inner;

        // True for true, 1 and the texts "1"/"true".
        internal static bool IsTrue(object v)
        {
            if (v is bool b) return b;
            if (v is string s) return s == "1" || s.Equals("true", StringComparison.OrdinalIgnoreCase);
            if (v == null || v == DBNull.Value) return false;
            try { return Convert.ToDecimal(v, CultureInfo.InvariantCulture) == 1; } catch (Exception) { return false; }
        }

        public bool IsOn { get => IsTrue(EditValue); set => EditValue = value; }

        protected override void UpdateInner()
        {
            Box.Checked = IsOn;
            Box.Text = IsOn ? Properties.OnText : Properties.OffText;
        }
        protected override void OnEditValueChanged() { Toggled?.Invoke(this, EventArgs.Empty); Properties.RaiseToggled(this, EventArgs.Empty); }
        protected override void ApplyPropertiesCore() { base.ApplyPropertiesCore(); Box.AutoCheck = !Properties.ReadOnly; }
        public event EventHandler Toggled;
    }

    // A group of radio buttons made from Properties.Items. EditValue is the chosen item's Value.
    public class RadioGroup : BaseEdit
    {
        readonly List<RadioButton> buttons = new List<RadioButton>();
        int selectedIndex = -1;

        protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemRadioGroup();
        protected override Control CreateInnerControl() => new Panel { BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle };
        public RadioGroup() { Properties.Items.Changed += (s, e) => BuildButtons(); }
        public new RepositoryItemRadioGroup Properties => (RepositoryItemRadioGroup)base.Properties;
        protected override Size DefaultSize => new Size(100, 96);

        void BuildButtons()
        {
            inner.Controls.Clear();
            buttons.Clear();
            for (int i = 0; i < Properties.Items.Count; i++)
            {
                var item = Properties.Items[i];
                var rb = new RadioButton { Text = item.Description, Enabled = item.Enabled, AutoSize = false, Tag = i };
                rb.CheckedChanged += (s, e) => { if (!updating && rb.Checked) SelectIndex((int)rb.Tag, false); };
                HookInner(rb);
                buttons.Add(rb);
                inner.Controls.Add(rb);
            }
            LayoutButtons();
            ShowEditValue();
        }

        // Lays the items out in Properties.Columns columns (one row when the group is wide, one
        // column when it is tall).
        void LayoutButtons()
        {
            int n = buttons.Count;
            if (n == 0) return;
            var area = inner.ClientRectangle;
            int cols = Properties.Columns > 0 ? Properties.Columns : (area.Width >= area.Height * 2 ? n : 1);
            int rows = (n + cols - 1) / cols;
            int w = Math.Max(1, area.Width / cols), h = Math.Max(1, area.Height / rows);
            for (int i = 0; i < n; i++)
                buttons[i].Bounds = new Rectangle(area.X + (i % cols) * w + 2, area.Y + (i / cols) * h, w - 4, h);
        }
        protected override void OnResize(EventArgs e) { base.OnResize(e); LayoutButtons(); }

        void SelectIndex(int index, bool show)
        {
            object v = index >= 0 && index < Properties.Items.Count ? Properties.Items[index].Value : null;
            SetEditValue(v, show);
        }

        public int SelectedIndex
        {
            get => selectedIndex;
            set => SelectIndex(value, true);
        }

        protected override void UpdateInner()
        {
            int index = EditValue == null ? -1 : Properties.Items.GetItemIndexByValue(EditValue);
            for (int i = 0; i < buttons.Count; i++) buttons[i].Checked = i == index;
        }

        protected override void OnEditValueChanged()
        {
            int index = EditValue == null ? -1 : Properties.Items.GetItemIndexByValue(EditValue);
            if (index != selectedIndex)
            {
                selectedIndex = index;
                SelectedIndexChanged?.Invoke(this, EventArgs.Empty);
                Properties.RaiseSelectedIndexChanged(this, EventArgs.Empty);
            }
        }

        protected override void ApplyPropertiesCore()
        {
            base.ApplyPropertiesCore();
            foreach (var b in buttons) { b.Font = inner.Font; b.AutoCheck = !Properties.ReadOnly; }
        }
        public event EventHandler SelectedIndexChanged;
    }

    // Picture editor on a PictureBox. EditValue is the Image (a byte[] set there is read as one).
    public class PictureEdit : BaseEdit
    {
        protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemPictureEdit();
        protected override Control CreateInnerControl() => new PictureBox { SizeMode = PictureBoxSizeMode.Normal };
        public PictureEdit() { SetStyle(ControlStyles.SupportsTransparentBackColor, true); }
        public new RepositoryItemPictureEdit Properties => (RepositoryItemPictureEdit)base.Properties;
        PictureBox Box => (PictureBox)inner;
        protected override Size DefaultSize => new Size(100, 96);

        public Image Image
        {
            get => EditValue as Image;
            set => EditValue = value;
        }

        public override object EditValue
        {
            get => base.EditValue;
            set
            {
                if (value is byte[] bytes)
                {
                    if (bytes.Length == 0) value = null;
                    else try { value = Image.FromStream(new System.IO.MemoryStream(bytes)); } catch (ArgumentException) { value = null; }
                }
                base.EditValue = value;
            }
        }

        protected override void UpdateInner() { Box.Image = EditValue as Image; }
        protected override void ApplyPropertiesCore()
        {
            base.ApplyPropertiesCore();
            switch (Properties.SizeMode)
            {
                case PictureSizeMode.Stretch: case PictureSizeMode.StretchHorizontal: case PictureSizeMode.StretchVertical: Box.SizeMode = PictureBoxSizeMode.StretchImage; break;
                case PictureSizeMode.Zoom: case PictureSizeMode.Squeeze: Box.SizeMode = PictureBoxSizeMode.Zoom; break;
                default: Box.SizeMode = PictureBoxSizeMode.CenterImage; break;
            }
            Box.BorderStyle = Properties.BorderStyle == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle;
        }
    }

    // Progress bar on a ProgressBar; EditValue is the position, 0 to 100.
    public class ProgressBarControl : BaseEdit
    {
        protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemProgressBar();
        /// <summary>
        /// The range is fixed at 0 to 100, and UpdateInner clamps the value to it, so 250 shows as
        /// 100 and -5 as 0. DevExpress instead takes the range from Properties.Minimum and
        /// Properties.Maximum.
        /// </summary>
        protected override Control CreateInnerControl() => new ProgressBar { Minimum = 0, Maximum = 100 };
        public ProgressBarControl() { base.EditValue = 0; }
        public new RepositoryItemProgressBar Properties => (RepositoryItemProgressBar)base.Properties;
        protected override Size DefaultSize => new Size(100, 18);

        protected override void UpdateInner()
        {
            int v = 0;
            try { if (EditValue != null) v = Convert.ToInt32(EditValue, CultureInfo.CurrentCulture); } catch (FormatException) { }
            ((ProgressBar)inner).Value = Math.Max(0, Math.Min(100, v));
        }
    }

    // Label on a Label, with an optional line drawn beside its text.
    public class LabelControl : Label
    {
        LabelAutoSizeMode autoSizeMode;
        bool lineVisible;
        public LabelControl()
        {
            AutoSize = true;
            Appearance.Changed += (s, e) => ApplyAppearance();
        }
        public AppearanceObject Appearance { get; } = new AppearanceObject();

        void ApplyAppearance()
        {
            Appearance.ApplyTo(this);
            if (Appearance.Options.UseTextOptions || Appearance.TextOptions.HAlignment != HorzAlignment.Default)
            {
                var h = Appearance.TextOptions.HAlignment;
                TextAlign = h == HorzAlignment.Far ? ContentAlignment.MiddleRight : h == HorzAlignment.Center ? ContentAlignment.MiddleCenter : ContentAlignment.MiddleLeft;
            }
        }

        public LabelAutoSizeMode AutoSizeMode
        {
            get => autoSizeMode;
            set { autoSizeMode = value; AutoSize = value == LabelAutoSizeMode.Default || value == LabelAutoSizeMode.Horizontal; }
        }
        public bool LineVisible { get => lineVisible; set { lineVisible = value; Invalidate(); } }
        public LabelLineOrientation LineOrientation { get; set; }
        public LineLocation LineLocation { get; set; }
        public Color LineColor { get; set; }
        public ImageAlignToText ImageAlignToText { get; set; }
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
        string toolTip = "";
        public string ToolTip { get => toolTip; set { toolTip = value ?? ""; EditorHelpers.SetToolTip(this, toolTip); } }

        // The line: vertical labels get a line down the middle, others one across after the text.
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (!lineVisible) return;
            using (var pen = new Pen(LineColor.IsEmpty ? SystemColors.ControlDark : LineColor))
            {
                var r = ClientRectangle;
                if (LineOrientation == LabelLineOrientation.Vertical)
                {
                    int x = LineLocation == LineLocation.Left ? r.Left : LineLocation == LineLocation.Right ? r.Right - 1 : r.Left + r.Width / 2;
                    e.Graphics.DrawLine(pen, x, r.Top, x, r.Bottom);
                }
                else
                {
                    int textWidth = string.IsNullOrEmpty(Text) ? 0 : TextRenderer.MeasureText(e.Graphics, Text, Font).Width;
                    int y = LineLocation == LineLocation.Top ? r.Top : LineLocation == LineLocation.Bottom ? r.Bottom - 1 : r.Top + r.Height / 2;
                    int x0 = LineLocation == LineLocation.Top || LineLocation == LineLocation.Bottom ? r.Left : r.Left + textWidth + 2;
                    if (x0 < r.Right) e.Graphics.DrawLine(pen, x0, y, r.Right, y);
                }
            }
        }
    }

    public class HyperlinkLabelControl : LabelControl
    {
        /// <summary>
        /// Only colors the text blue and shows a hand cursor. There is no HyperlinkClick event
        /// here, unlike DevExpress, whose HyperlinkLabelControl raises HyperlinkClick when its link
        /// is clicked.
        /// </summary>
        public HyperlinkLabelControl() { ForeColor = Color.Blue; Cursor = Cursors.Hand; }
    }

    // Button on a Button: Appearance, image placement and tool tip as DevExpress sets them.
    public class SimpleButton : Button
    {
        ImageLocation imageLocation;
        ImageAlignToText imageToTextAlignment;
        BorderStyles buttonStyle;
        public SimpleButton()
        {
            Appearance.Changed += (s, e) => Appearance.ApplyTo(this);
            UseVisualStyleBackColor = true;
        }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
        string toolTip = "";
        public string ToolTip { get => toolTip; set { toolTip = value ?? ""; EditorHelpers.SetToolTip(this, toolTip); } }

        public BorderStyles ButtonStyle
        {
            get => buttonStyle;
            set
            {
                buttonStyle = value;
                FlatStyle = value == BorderStyles.NoBorder || value == BorderStyles.Flat || value == BorderStyles.HotFlat || value == BorderStyles.UltraFlat ? FlatStyle.Flat : FlatStyle.Standard;
                if (value == BorderStyles.NoBorder) FlatAppearance.BorderSize = 0;
            }
        }

        public ImageLocation ImageLocation
        {
            get => imageLocation;
            set
            {
                imageLocation = value;
                switch (value)
                {
                    case ImageLocation.TopCenter: case ImageLocation.TopLeft: TextImageRelation = TextImageRelation.ImageAboveText; ImageAlign = ContentAlignment.TopCenter; break;
                    case ImageLocation.MiddleLeft: TextImageRelation = TextImageRelation.ImageBeforeText; ImageAlign = ContentAlignment.MiddleLeft; break;
                    case ImageLocation.MiddleRight: TextImageRelation = TextImageRelation.TextBeforeImage; ImageAlign = ContentAlignment.MiddleRight; break;
                    case ImageLocation.MiddleCenter: TextImageRelation = TextImageRelation.Overlay; ImageAlign = ContentAlignment.MiddleCenter; break;
                }
            }
        }

        public ImageAlignToText ImageToTextAlignment
        {
            get => imageToTextAlignment;
            set
            {
                imageToTextAlignment = value;
                switch (value)
                {
                    case ImageAlignToText.LeftCenter: TextImageRelation = TextImageRelation.ImageBeforeText; break;
                    case ImageAlignToText.RightCenter: TextImageRelation = TextImageRelation.TextBeforeImage; break;
                    case ImageAlignToText.TopCenter: TextImageRelation = TextImageRelation.ImageAboveText; break;
                    case ImageAlignToText.BottomCenter: TextImageRelation = TextImageRelation.TextAboveImage; break;
                }
            }
        }
        public void BeginInit() { }
        public void EndInit() { }
    }

    // A SimpleButton that stays pressed: each click flips Checked.
    public class CheckButton : SimpleButton
    {
        bool isChecked;
        public bool Checked
        {
            get => isChecked;
            set
            {
                if (isChecked == value) return;
                isChecked = value;
                FlatStyle = value ? FlatStyle.Flat : FlatStyle.Standard;
                CheckedChanged?.Invoke(this, EventArgs.Empty);
            }
        }
        protected override void OnClick(EventArgs e)
        {
            Checked = !Checked;
            base.OnClick(e);
        }
        public event EventHandler CheckedChanged;
    }

    // A SimpleButton that opens its DropDownControl below itself when clicked.
    public class DropDownButton : SimpleButton
    {
        public IDXDropDownControl DropDownControl { get; set; }
        public IDXMenuManager MenuManager { get; set; }
        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            // Every click raises Click and also shows DropDownControl, unlike DevExpress, where
            // the main part of the button raises Click and only the arrow part opens the
            // drop-down, unless ActAsDropDown is set.
            DropDownControl?.Show(MenuManager, this, new Point(0, Height));
        }
    }

    // Panel with a border.
    public class PanelControl : Panel, ISupportInitialize
    {
        BorderStyles borderStyle;
        public PanelControl()
        {
            base.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            Appearance.Changed += (s, e) => Appearance.ApplyTo(this);
        }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
        public new BorderStyles BorderStyle
        {
            get => borderStyle;
            set { borderStyle = value; base.BorderStyle = value == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle; }
        }
        public bool UseDisabledStatePainter { get; set; } = true;
        public void BeginInit() { }
        public void EndInit() { }
    }

    // Panel with a caption bar at its top that shows Text.
    public class GroupControl : PanelControl
    {
        bool showCaption = true;
        public GroupControl() { AppearanceCaption.Changed += (s, e) => { PerformLayout(); Invalidate(); }; }
        public AppearanceObject AppearanceCaption { get; } = new AppearanceObject();
        public bool ShowCaption { get => showCaption; set { showCaption = value; PerformLayout(); Invalidate(); } }

        Font CaptionFont => AppearanceCaption.Options.UseFont ? AppearanceCaption.Font : Font;
        int CaptionHeight => showCaption ? CaptionFont.Height + 8 : 0;
        public override Rectangle DisplayRectangle
        {
            get { var r = base.DisplayRectangle; int h = CaptionHeight; return new Rectangle(r.X, r.Y + h, r.Width, Math.Max(0, r.Height - h)); }
        }
        protected override void OnTextChanged(EventArgs e) { base.OnTextChanged(e); Invalidate(); }
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (!showCaption) return;
            var r = new Rectangle(0, 0, ClientSize.Width, CaptionHeight);
            var back = AppearanceCaption.Options.UseBackColor && !AppearanceCaption.BackColor.IsEmpty ? AppearanceCaption.BackColor : SystemColors.ControlLight;
            using (var b = new SolidBrush(back)) e.Graphics.FillRectangle(b, r);
            var fore = AppearanceCaption.Options.UseForeColor && !AppearanceCaption.ForeColor.IsEmpty ? AppearanceCaption.ForeColor : ForeColor;
            TextRenderer.DrawText(e.Graphics, Text, CaptionFont, new Rectangle(r.X + 4, r.Y, r.Width - 8, r.Height), fore, TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis);
        }
    }

    // Split container on a SplitContainer. Horizontal (the default) puts the panels side by side.
    public class SplitContainerControl : SplitContainer
    {
        bool horizontal = true;
        public SplitContainerControl() { Orientation = Orientation.Vertical; }
        public bool Horizontal { get => horizontal; set { horizontal = value; Orientation = value ? Orientation.Vertical : Orientation.Horizontal; } }
        public int SplitterPosition
        {
            get => SplitterDistance;
            set { if (value >= Panel1MinSize) try { SplitterDistance = value; } catch (InvalidOperationException) { } catch (ArgumentOutOfRangeException) { } }
        }
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
        public AppearanceObject Appearance { get; } = new AppearanceObject();
    }

    public class ListBoxControl : ListBox { }

    // Checked list on a CheckedListBox; items come from DataSource (DisplayMember/ValueMember) or
    // Items.
    public class CheckedListBoxControl : CheckedListBox, ISupportInitialize
    {
        public CheckedListBoxControl() { CheckOnClick = true; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
        public int ItemCount => Items.Count;
        // The ValueMember value of an item (the item itself when no member is named).
        public object GetItemValue(int index)
        {
            if (index < 0 || index >= Items.Count) return null;
            var item = Items[index];
            var prop = string.IsNullOrEmpty(ValueMember) ? null : TypeDescriptor.GetProperties(item).Find(ValueMember, true);
            return prop == null ? item : prop.GetValue(item);
        }
        // The checked items; bound to a data source, their ValueMember values.
        public new System.Collections.IList CheckedItems
        {
            get
            {
                var list = new System.Collections.ArrayList();
                foreach (int i in CheckedIndices) list.Add(DataSource != null && !string.IsNullOrEmpty(ValueMember) ? GetItemValue(i) : Items[i]);
                return list;
            }
        }
        public void ForceInitialize() { CreateControl(); }
        public void BeginInit() { }
        public void EndInit() { }
    }

    // Tiles: plain holders of their groups, items, elements and frames.
    public class TileControl : Panel
    {
        /// <summary>
        /// Nothing in Groups is drawn or can be clicked here, unlike DevExpress, whose TileControl
        /// shows each visible item as a tile.
        /// </summary>
        public TileGroupCollection Groups { get; } = new TileGroupCollection();
        public AppearanceObject AppearanceText { get; } = new AppearanceObject();
    }
    public class TileGroup : Component
    {
        public string Name { get; set; }
        public string Text { get; set; }
        public TileItemCollection Items { get; } = new TileItemCollection();
    }
    public class TileGroupCollection : System.Collections.ObjectModel.Collection<TileGroup> { }
    public class TileItemCollection : System.Collections.ObjectModel.Collection<TileItem> { }
    public class TileItemAppearances
    {
        public AppearanceObject Normal { get; } = new AppearanceObject();
        public AppearanceObject Hovered { get; } = new AppearanceObject();
        public AppearanceObject Pressed { get; } = new AppearanceObject();
        public AppearanceObject Selected { get; } = new AppearanceObject();
    }
    public class TileItem : Component
    {
        public string Name { get; set; }
        public string Text { get; set; }
        public int Id { get; set; }
        public object Tag { get; set; }
        public bool Visible { get; set; } = true;
        public bool Enabled { get; set; } = true;
        public TileItemSize ItemSize { get; set; }
        public int FrameAnimationInterval { get; set; }
        public TileItemAppearances AppearanceItem { get; } = new TileItemAppearances();
        public TileItemElementCollection Elements { get; } = new TileItemElementCollection();
        public TileItemFrameCollection Frames { get; } = new TileItemFrameCollection();
    }
    public class TileItemElement
    {
        public string Text { get; set; } = "";
        public Image Image { get; set; }
        public TileItemImageScaleMode ImageScaleMode { get; set; }
        public TileItemAppearances Appearance { get; } = new TileItemAppearances();
    }
    public class TileItemElementCollection : System.Collections.ObjectModel.Collection<TileItemElement> { }
    public class TileItemFrame
    {
        public Image Image { get; set; }
        public TileItemElementCollection Elements { get; } = new TileItemElementCollection();
        public bool UseImage { get; set; }
    }
    public class TileItemFrameCollection : System.Collections.ObjectModel.Collection<TileItemFrame> { }
    public enum TileItemImageScaleMode { Default, Squeeze }
    public enum TileItemSize { Default, Small, Medium, Wide, Large }

    // Message box on MessageBox: shows the text and gives back the answer.
    public static class XtraMessageBox
    {
        /// <summary>
        /// Shows the plain Windows Forms MessageBox, so the box follows no skin, unlike DevExpress,
        /// whose XtraMessageBox draws its own dialog in the application's look and feel. The
        /// returned DialogResult has the same meaning.
        /// </summary>
        public static DialogResult Show(string text) => MessageBox.Show(text);
        public static DialogResult Show(string text, string caption) => MessageBox.Show(text, caption);
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons) => MessageBox.Show(text, caption, buttons);
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon) => MessageBox.Show(text, caption, buttons, icon);
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton) => MessageBox.Show(text, caption, buttons, icon, defaultButton);
        public static DialogResult Show(IWin32Window owner, string text) => MessageBox.Show(owner, text);
        public static DialogResult Show(IWin32Window owner, string text, string caption) => MessageBox.Show(owner, text, caption);
        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons) => MessageBox.Show(owner, text, caption, buttons);
        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon) => MessageBox.Show(owner, text, caption, buttons, icon);
        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton) => MessageBox.Show(owner, text, caption, buttons, icon, defaultButton);
    }
}
