// Stand-in for DevExpress.Utils, DevExpress.LookAndFeel, DevExpress.Skins and DevExpress.Images
// (DevExpress WinForms helpers): appearance and option settings as plain properties.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    public enum DefaultBoolean { True, False, Default }
    public enum FormatType { None, Numeric, DateTime, Custom }
    public enum HorzAlignment { Default, Near, Center, Far }
    public enum VertAlignment { Default, Top, Center, Bottom }
    public enum WordWrap { Default, Wrap, NoWrap }
    public class AppearanceObject { }
    public class WaitDialogForm : Form { }
}

namespace DevExpress.LookAndFeel
{
    public enum LookAndFeelStyle { Flat, UltraFlat, Style3D, Office2003, WindowsXP, Skin }
}

namespace DevExpress.Images
{
    public class ImageResourceCache { }
}
