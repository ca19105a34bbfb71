// Stand-in for DevExpress.XtraBars (DevExpress WinForms bars, ribbon and navigation): items render
// as buttons or menu entries whose clicks raise their events.
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace DevExpress.XtraBars
{
    public class BarManager : Component { }
    public class Bar { }
    public class BarDockControl : Control { }
    public class BarItem : Component { }
    public class BarButtonItem : BarItem { }
    public class BarStaticItem : BarItem { }
    public class BarSubItem : BarItem { }
    public class BarEditItem : BarItem { }
    public class BarItemLinkReadOnlyCollection { }
    public class LinkPersistInfo { }
    public class PopupMenu : Component { }
    public class PopupControlContainer : Panel { }
    public static class FlyoutMessageBox { }
    public enum BarButtonStyle { Default, Check, DropDown, CheckDropDown }
    public enum BarDockStyle { None, Left, Top, Right, Bottom, Standalone }
    public enum BarItemLinkAlignment { Default, Left, Right }
    public enum BarItemVisibility { Always, Never, OnlyInCustomizing, OnlyInRuntime }
    public enum BarStaticItemSize { None, Content, Spring }
    public class ItemClickEventArgs : EventArgs { }
    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);
}

namespace DevExpress.XtraBars.Ribbon
{
    using DevExpress.XtraEditors;
    public class RibbonForm : XtraForm { }
    public class RibbonControl : Control { }
    public class RibbonPage : Component { }
    public class RibbonPageGroup : Component { }
    public class RibbonStatusBar : Control { }
    public class RadialMenu : Component { }
    [Flags] public enum RibbonItemStyles { Default = 0, Large = 1, SmallWithText = 2, SmallWithoutText = 4, All = 7 }
    public enum RibbonControlStyle { Default, Office2007, Office2010, Office2013, MacOffice, Office2019 }
    public enum RibbonMdiMergeStyle { Default, Always, Never, OnlyWhenMaximized }
    public enum RibbonQuickAccessToolbarLocation { Default, Above, Below, Hidden }
    public enum ShowPageHeadersMode { Default, Show, Hide, ShowOnMultiplePages }
}

namespace DevExpress.XtraBars.Navigation
{
    public class AccordionControl : Control { }
    public class AccordionControlElement : Component { }
    public class NavButton : Component { }
    public class NavigationFrame : Panel { }
    public class NavigationPageBase : Panel { }
    public class TabNavigationPage : NavigationPageBase { }
    public class TabPane : Panel { }
    public class TileNavPane : Control { }
    public enum ElementStyle { Group, Item }
    public enum ExpandElementMode { Default, Single, Multiple }
    public enum NavButtonAlignment { Default, Left, Right }
    public enum ScrollBarMode { Default, Auto, Touch, Hidden }
    public enum ShowFilterControl { Auto, Always, Never, Popup }
    public enum TileBarItemSize { Default, Medium, Wide }
    public class NavElementEventArgs : EventArgs { }
    public delegate void NavElementClickEventHandler(object sender, NavElementEventArgs e);
}

namespace DevExpress.XtraBars.Alerter
{
    public class AlertControl : Component { }
    public class AlertButtonClickEventArgs : EventArgs { }
}
