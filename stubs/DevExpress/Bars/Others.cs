// Stand-in for DevExpress.XtraLayout, XtraTab, XtraNavBar, XtraCharts, XtraPivotGrid, XtraReports,
// XtraPdfViewer and XtraSplashScreen (DevExpress WinForms): plain controls that keep their data.
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace DevExpress.XtraLayout
{
    public class LayoutControl : Panel { }
    public class BaseLayoutItem : Component { }
    public class LayoutControlItem : BaseLayoutItem { }
    public class LayoutControlGroup : BaseLayoutItem { }
    public class TabbedControlGroup : BaseLayoutItem { }
    public class SimpleSeparator : BaseLayoutItem { }
    public class SplitterItem : BaseLayoutItem { }
}

namespace DevExpress.XtraLayout.Utils
{
    public enum LayoutVisibility { Always, Never, OnlyInCustomization, OnlyInRuntime }
    public struct Padding { }
}

namespace DevExpress.XtraTab
{
    public class XtraTabControl : TabControl { }
    public class XtraTabPage : TabPage { }
}

namespace DevExpress.XtraNavBar
{
    public class NavBarItem : Component { }
}

namespace DevExpress.XtraSplashScreen
{
    public class SplashScreenManager : Component { }
}
