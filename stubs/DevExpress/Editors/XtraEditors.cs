// Stand-in for DevExpress.XtraEditors (DevExpress WinForms editors): each editor sits on the nearest
// Windows Forms control.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class XtraForm : Form { }
    public class XtraUserControl : UserControl { }
    public class XtraScrollableControl : ScrollableControl { }
    public class BaseControl : Control { }
    public class BaseStyleControl : BaseControl { }

    public class BaseEdit : BaseControl { }
    public class TextEdit : BaseEdit { }
    public class ButtonEdit : TextEdit { }
    public class PopupBaseEdit : ButtonEdit { }
    public class DateEdit : PopupBaseEdit { }
    public class TimeEdit : ButtonEdit { }
    public class ColorEdit : PopupBaseEdit { }
    public class LookUpEditBase : PopupBaseEdit { }
    public class LookUpEdit : LookUpEditBase { }
    public class GridLookUpEditBase : LookUpEditBase { }
    public class GridLookUpEdit : GridLookUpEditBase { }
    public class MemoEdit : TextEdit { }
    public class CheckEdit : BaseEdit { }
    public class ToggleSwitch : BaseEdit { }
    public class PictureEdit : BaseEdit { }
    public class RadioGroup : BaseEdit { }
    public class ProgressBarControl : BaseEdit { }

    public class LabelControl : BaseStyleControl { }
    public class HyperlinkLabelControl : LabelControl { }
    public class SimpleButton : Button { }
    public class CheckButton : SimpleButton { }
    public class DropDownButton : SimpleButton { }
    public class PanelControl : Panel { }
    public class GroupControl : PanelControl { }
    public class SplitContainerControl : SplitContainer { }
    public class ListBoxControl : ListBox { }
    public class CheckedListBoxControl : CheckedListBox { }

    public class TileControl : Panel { }
    public class TileGroup : Component { }
    public class TileItem : Component { }
    public class TileItemElement { }
    public class TileItemFrame { }
    public enum TileItemImageScaleMode { Default, Squeeze }
    public enum TileItemSize { Default, Small, Medium, Wide, Large }

    public static class XtraMessageBox { }

    public enum ImageAlignToText { None, LeftCenter, RightCenter, TopCenter, BottomCenter }
    public enum ImageLocation { Default, MiddleCenter, MiddleLeft, MiddleRight, TopCenter, TopLeft }
    public enum LineLocation { Default, Top, Bottom, Left, Right, Center }
    public enum LabelAutoSizeMode { Default, None, Horizontal, Vertical }
    public enum LabelLineOrientation { Default, Horizontal, Vertical }
    public enum PopupCloseMode { Normal, Immediate }
    public enum PopupFilterMode { Default, StartsWith, Contains }
}

namespace DevExpress.XtraEditors.Controls
{
    public enum BorderStyles { Default, NoBorder, Simple, Flat, HotFlat, UltraFlat, Style3D, Office2003 }
    public enum ButtonPredefines { Glyph, Combo, Ellipsis, Delete, OK, Plus, Minus, Search, Clear }
    public enum CameraMenuItemVisibility { Auto, Always, Never }
    public enum EditValueChangedFiringMode { Default, Buffered }
    public enum ExceptionMode { Default, DisplayError, Ignore, NoAction, ThrowException }
    public enum PictureSizeMode { Clip, Stretch, Zoom, Squeeze, StretchHorizontal, StretchVertical }
    public enum SpinStyles { Vertical, Horizontal }
    public enum TextEditStyles { Standard, DisableTextEditor, HideTextEditor }

    public class EditorButton { }
    public class LookUpColumnInfo { }
    public class RadioGroupItem { }

    public class ChangingEventArgs : CancelEventArgs { }
    public delegate void ChangingEventHandler(object sender, ChangingEventArgs e);
    public class ButtonPressedEventArgs : EventArgs { }
    public delegate void ButtonPressedEventHandler(object sender, ButtonPressedEventArgs e);
    public class ClosedEventArgs : EventArgs { }
    public class BaseContainerValidateEditorEventArgs : EventArgs { }
    public delegate void BaseContainerValidateEditorEventHandler(object sender, BaseContainerValidateEditorEventArgs e);
    public class InvalidValueExceptionEventArgs : EventArgs { }
    public delegate void InvalidValueExceptionEventHandler(object sender, InvalidValueExceptionEventArgs e);
}

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItem : Component { }
    public class RepositoryItemTextEdit : RepositoryItem { }
    public class RepositoryItemButtonEdit : RepositoryItemTextEdit { }
    public class RepositoryItemPopupBase : RepositoryItemButtonEdit { }
    public class RepositoryItemDateEdit : RepositoryItemPopupBase { }
    public class RepositoryItemLookUpEditBase : RepositoryItemPopupBase { }
    public class RepositoryItemLookUpEdit : RepositoryItemLookUpEditBase { }
    public class RepositoryItemGridLookUpEdit : RepositoryItemLookUpEditBase { }
    public class RepositoryItemToggleSwitch : RepositoryItem { }
    public class RepositoryItemProgressBar : RepositoryItem { }
    public enum CalendarView { Default, Classic, Vista, TouchUI }
}

namespace DevExpress.XtraEditors.Mask
{
    public enum MaskType { None, DateTime, DateTimeAdvancingCaret, Numeric, RegEx, Regular, Simple }
}

namespace DevExpress.XtraEditors.DXErrorProvider
{
    public class DXErrorProvider : ErrorProvider { }
}
