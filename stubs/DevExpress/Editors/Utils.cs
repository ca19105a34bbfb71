// Stand-in for DevExpress.Utils, DevExpress.Utils.Menu, DevExpress.LookAndFeel and DevExpress.Images
// (DevExpress WinForms helpers): appearance and option settings as plain properties, format
// settings that really format, a wait dialog on a small Form and a placeholder image cache.
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    public enum DefaultBoolean { True, False, Default }
    public enum FormatType { None, Numeric, DateTime, Custom }
    public enum HorzAlignment { Default, Near, Center, Far }
    public enum VertAlignment { Default, Top, Center, Bottom }
    public enum WordWrap { Default, Wrap, NoWrap }

    public class AppearanceOptions
    {
        public bool UseFont { get; set; }
        public bool UseForeColor { get; set; }
        public bool UseBackColor { get; set; }
        public bool UseBorderColor { get; set; }
        public bool UseTextOptions { get; set; }
        public bool UseImage { get; set; }
    }

    public class TextOptions
    {
        internal AppearanceObject Owner;
        HorzAlignment hAlignment;
        public HorzAlignment HAlignment { get => hAlignment; set { hAlignment = value; Owner?.OnChanged(); } }
        public WordWrap WordWrap { get; set; }

        // The WinForms alignment of a text box or label for this horizontal alignment.
        internal static HorizontalAlignment ToHorizontal(HorzAlignment a) =>
            a == HorzAlignment.Far ? HorizontalAlignment.Right : a == HorzAlignment.Center ? HorizontalAlignment.Center : HorizontalAlignment.Left;
    }

    // Colors, font and text options of a control part. Changed tells the owner to repaint or to
    // copy the values onto the Windows Forms control it sits on.
    public class AppearanceObject
    {
        Color backColor, backColor2, foreColor, borderColor;
        Font font;
        public AppearanceObject() { TextOptions = new TextOptions { Owner = this }; }
        public event EventHandler Changed;
        internal void OnChanged() => Changed?.Invoke(this, EventArgs.Empty);
        public AppearanceOptions Options { get; } = new AppearanceOptions();
        public TextOptions TextOptions { get; }
        public Color BackColor { get => backColor; set { backColor = value; Options.UseBackColor = !value.IsEmpty; OnChanged(); } }
        public Color BackColor2 { get => backColor2; set { backColor2 = value; OnChanged(); } }
        public Color ForeColor { get => foreColor; set { foreColor = value; Options.UseForeColor = !value.IsEmpty; OnChanged(); } }
        public Color BorderColor { get => borderColor; set { borderColor = value; Options.UseBorderColor = !value.IsEmpty; OnChanged(); } }
        // Unset, the font is the default control font (so that new Font(Font, style) works).
        public Font Font { get => font ?? Control.DefaultFont; set { font = value; Options.UseFont = value != null; OnChanged(); } }

        // Copies the colors and font that are set onto a Windows Forms control.
        internal void ApplyTo(Control c)
        {
            if (c == null) return;
            if (Options.UseFont && font != null) c.Font = font;
            if (Options.UseForeColor && !foreColor.IsEmpty) c.ForeColor = foreColor;
            if (Options.UseBackColor && !backColor.IsEmpty) c.BackColor = backColor;
        }
    }

    // How a value is turned into text: a .NET format string applied to numbers and dates.
    public class FormatInfo
    {
        public FormatType FormatType { get; set; }
        public string FormatString { get; set; } = "";
        public bool IsEmpty => FormatType == FormatType.None || string.IsNullOrEmpty(FormatString);

        public string GetDisplayText(object value)
        {
            if (value == null || value == DBNull.Value) return "";
            if (IsEmpty) return Convert.ToString(value, CultureInfo.CurrentCulture);
            string fmt = FormatString.Contains("{") ? FormatString : "{0:" + FormatString + "}";
            object v = value;
            if (FormatType == FormatType.Numeric && v is string s && decimal.TryParse(s, NumberStyles.Any, CultureInfo.CurrentCulture, out var d)) v = d;
            if (FormatType == FormatType.DateTime && v is string t && DateTime.TryParse(t, CultureInfo.CurrentCulture, DateTimeStyles.None, out var dt)) v = dt;
            try { return string.Format(CultureInfo.CurrentCulture, fmt, v); }
            catch (FormatException) { return Convert.ToString(value, CultureInfo.CurrentCulture); }
        }
    }

    // A small window with a caption and a title that stays up while its owner works, until it is
    // disposed.
    public class WaitDialogForm : Form
    {
        public WaitDialogForm(string caption, string title)
        {
            Text = title;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ControlBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            TopMost = true;
            ClientSize = new Size(300, 70);
            var label = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter, Text = caption };
            Controls.Add(label);
            Show();
            Refresh();
        }
    }
}

namespace DevExpress.Utils.Menu
{
    // Marks a component (ribbon, bar manager) that draws the context menus of the editors.
    public interface IDXMenuManager { }

    // A popup (menu or container) that a DropDownButton opens below itself.
    public interface IDXDropDownControl
    {
        void Show(IDXMenuManager manager, Control control, Point pos);
        void HidePopup();
    }
}

namespace DevExpress.LookAndFeel
{
    public enum LookAndFeelStyle { Flat, UltraFlat, Style3D, Office2003, WindowsXP, Skin }

    public class UserLookAndFeel
    {
        public UserLookAndFeel() { }
        public UserLookAndFeel(object ownerControl) { }
        public string SkinName { get; set; } = "";
        public LookAndFeelStyle Style { get; set; } = LookAndFeelStyle.Skin;
        public bool UseDefaultLookAndFeel { get; set; } = true;
    }
}

namespace DevExpress.Images
{
    // The product's image library is not here: every image asked for is a blank placeholder of the
    // size its name gives (16x16 unless the name says 32x32), kept so the same name gives the same
    // image.
    public class ImageResourceCache
    {
        public static ImageResourceCache Default { get; } = new ImageResourceCache();
        readonly System.Collections.Generic.Dictionary<string, Image> images = new System.Collections.Generic.Dictionary<string, Image>();
        public Image GetImage(string name)
        {
            name = name ?? "";
            if (!images.TryGetValue(name, out var img))
            {
                int size = name.Contains("32x32") ? 32 : 16;
                images[name] = img = new Bitmap(size, size);
            }
            return img;
        }
    }
}
