// Stand-in for DevExpress.XtraBars (DevExpress WinForms bars): bar items render as tool strip
// buttons or menu entries whose clicks raise ItemClick on the item and on its bar manager or ribbon.
using System;
using System.Linq;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraBars
{
    using DevExpress.Utils.Menu;
    /// <summary>Collection with AddRange that tells its owner when it changes.</summary>
    public class ChangeCollection<T> : Collection<T>
    {
        internal event Action<T> Added;
        internal event Action Changed;
        public void AddRange(T[] items) { foreach (var i in items) Add(i); }
        protected override void InsertItem(int index, T item) { base.InsertItem(index, item); Added?.Invoke(item); Changed?.Invoke(); }
        protected override void SetItem(int index, T item) { base.SetItem(index, item); Added?.Invoke(item); Changed?.Invoke(); }
        protected override void RemoveItem(int index) { base.RemoveItem(index); Changed?.Invoke(); }
        protected override void ClearItems() { base.ClearItems(); Changed?.Invoke(); }
    }

    /// <summary>The items of a bar manager or ribbon; an item is also found by its Name.</summary>
    public class BarItems : ChangeCollection<BarItem>
    {
        public BarItem this[string name] => this.FirstOrDefault(i => i.Name == name);
    }

    public class StateAppearances
    {
        public AppearanceObject Normal { get; } = new AppearanceObject();
        public AppearanceObject Hovered { get; } = new AppearanceObject();
        public AppearanceObject Pressed { get; } = new AppearanceObject();
        public AppearanceObject Disabled { get; } = new AppearanceObject();
    }

    public class ItemClickEventArgs : EventArgs
    {
        public ItemClickEventArgs(BarItem item, BarItemLink link) { Item = item; Link = link; }
        public BarItem Item { get; }
        public BarItemLink Link { get; }
    }
    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    /// <summary>Something that pops up under a drop-down item (a PopupMenu or a PopupControlContainer).</summary>
    public class BarManager : Component, ISupportInitialize, IDXMenuManager
    {
        public BarManager() { Items.Added += i => i.Manager = this; }
        public BarManager(IContainer container) : this() { container?.Add(this); }
        public ChangeCollection<Bar> Bars { get; } = new ChangeCollection<Bar>();
        public ChangeCollection<BarDockControl> DockControls { get; } = new ChangeCollection<BarDockControl>();
        public BarItems Items { get; } = new BarItems();
        public Control Form { get; set; }
        public int MaxItemId { get; set; }
        public event ItemClickEventHandler ItemClick;
        internal void RaiseItemClick(ItemClickEventArgs e) => ItemClick?.Invoke(this, e);
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class BarOptions
    {
        public bool MultiLine { get; set; }
        public bool UseWholeRow { get; set; }
        public bool AllowRename { get; set; }
        public bool DrawDragBorder { get; set; } = true;
    }

    /// <summary>
    /// A Bar here only keeps its name, text, dock position and options and draws nothing, whereas a
    /// DevExpress bar is a toolbar docked to the form that shows its own item links.
    /// </summary>
    public class Bar : Component
    {
        public string BarName { get; set; }
        public string Text { get; set; }
        public int DockCol { get; set; }
        public int DockRow { get; set; }
        public BarDockStyle DockStyle { get; set; }
        public BarOptions OptionsBar { get; } = new BarOptions();
    }

    public class BarDockControl : Control
    {
        public BarManager Manager { get; set; }
    }

    public class BarItemLink
    {
        private string userCaption;
        internal BarItemLink(BarItem item, bool beginGroup) { Item = item; BeginGroup = beginGroup; }
        public BarItem Item { get; }
        public bool BeginGroup { get; set; }
        /// <summary>The item's caption, or one set on this link alone.</summary>
        public string Caption { get => userCaption ?? Item.Caption; set { userCaption = value; Item.Actualizar(); } }
        /// <summary>
        /// Visible is read-only here and follows only the item's Visibility, whereas DevExpress
        /// lets each link be shown or hidden on its own through a settable Visible.
        /// </summary>
        public bool Visible => Item.Visibility != BarItemVisibility.Never;
    }

    public class BarItemLinkReadOnlyCollection : ChangeCollection<BarItemLink> { }

    public class BarItemLinkCollection : BarItemLinkReadOnlyCollection
    {
        public BarItemLink Add(BarItem item) => Add(item, false);
        public BarItemLink Add(BarItem item, bool beginGroup)
        {
            var link = new BarItemLink(item, beginGroup);
            Add(link);
            return link;
        }
        public void AddRange(BarItem[] items) { foreach (var i in items) Add(i); }
    }

    public class LinkPersistInfo
    {
        public LinkPersistInfo(BarItem item) : this(item, false) { }
        public LinkPersistInfo(BarItem item, bool beginGroup) { Item = item; BeginGroup = beginGroup; }
        public BarItem Item { get; }
        public bool BeginGroup { get; }
    }

    /// <summary>
    /// An item of a ribbon, bar, status bar or menu. Each place that shows it gets a tool strip
    /// entry that follows the item's caption, glyph, enabled state and visibility.
    /// </summary>
    public class BarItem : Component
    {
        private string caption = "";
        private bool enabled = true;
        private BarItemVisibility visibility = BarItemVisibility.Always;
        private Image glyph, largeGlyph;
        private readonly List<ToolStripItem> vistas = new List<ToolStripItem>();

        public BarItem() { }
        public BarItem(BarManager manager, string caption) { Caption = caption; manager?.Items.Add(this); }

        public string Name { get; set; }
        public int Id { get; set; }
        public object Tag { get; set; }
        public string Description { get; set; }
        public string Hint { get; set; }
        public Guid CategoryGuid { get; set; }
        public BarItemLinkAlignment Alignment { get; set; }
        public RibbonItemStyles RibbonStyle { get; set; }
        /// <summary>
        /// Appearance, ItemAppearance, ItemInMenuAppearance, GlyphDisabled and LargeGlyphDisabled
        /// are stored but never applied to the tool strip entries, whereas DevExpress paints items
        /// with these fonts, colors and disabled glyphs.
        /// </summary>
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public StateAppearances ItemAppearance { get; } = new StateAppearances();
        public StateAppearances ItemInMenuAppearance { get; } = new StateAppearances();
        public Image GlyphDisabled { get; set; }
        public Image LargeGlyphDisabled { get; set; }
        public BarManager Manager { get; set; }
        public RibbonControl Ribbon { get; internal set; }
        public string Caption { get => caption; set { caption = value ?? ""; Actualizar(); } }
        public bool Enabled { get => enabled; set { enabled = value; Actualizar(); } }
        public BarItemVisibility Visibility { get => visibility; set { visibility = value; Actualizar(); Ribbon?.Reconstruir(); } }
        public Image Glyph { get => glyph; set { glyph = value; Actualizar(); } }
        public Image LargeGlyph { get => largeGlyph; set { largeGlyph = value; Actualizar(); } }

        public event ItemClickEventHandler ItemClick;

        /// <summary>Raises ItemClick on the item, then on its bar manager and ribbon.</summary>
        public void PerformClick() => OnClick(null);

        protected internal virtual void OnClick(BarItemLink link)
        {
            if (!enabled) return;
            var e = new ItemClickEventArgs(this, link);
            ItemClick?.Invoke(this, e);
            Manager?.RaiseItemClick(e);
            Ribbon?.RaiseItemClick(e);
        }

        /// <summary>A tool strip entry for this item; large puts the large glyph above the text.</summary>
        private sealed class Vista { public BarItemLink Link; public bool Large; }

        internal ToolStripItem CrearVista(BarItemLink link, bool large)
        {
            var v = CrearEntrada(link, large);
            v.Tag = new Vista { Link = link, Large = large };
            Registrar(v);
            return v;
        }

        /// <summary>A menu entry for this item (popup menus, sub-items, radial menu).</summary>
        internal ToolStripItem CrearEntradaMenu(BarItemLink link)
        {
            var v = CrearMenu(link);
            v.Tag = new Vista { Link = link };
            Registrar(v);
            return v;
        }

        protected virtual ToolStripItem CrearEntrada(BarItemLink link, bool large)
        {
            var b = new ToolStripButton();
            b.Click += (s, e) => OnClick(link);
            return b;
        }

        protected virtual ToolStripItem CrearMenu(BarItemLink link)
        {
            var m = new ToolStripMenuItem();
            m.Click += (s, e) => OnClick(link);
            return m;
        }

        private void Registrar(ToolStripItem v)
        {
            vistas.Add(v);
            v.Disposed += (s, e) => vistas.Remove(v);
            if (v is ToolStripControlHost) v.OwnerChanged += (s, e) => { if (v.Owner != null) Aplicar(v); };
            Aplicar(v);
        }

        protected internal void Actualizar() { foreach (var v in vistas.ToArray()) Aplicar(v); }

        protected virtual void Aplicar(ToolStripItem v)
        {
            var info = v.Tag as Vista;
            bool large = info != null && info.Large;
            if (!(v is ToolStripControlHost)) v.Text = info?.Link?.Caption ?? caption;
            v.ToolTipText = string.IsNullOrEmpty(Hint) ? Description : Hint;
            v.Enabled = enabled;
            // A hosted editor is parented only when its entry is available as it joins a strip.
            if (!(v is ToolStripControlHost) || v.Owner != null)
                v.Available = visibility != BarItemVisibility.Never && visibility != BarItemVisibility.OnlyInCustomizing;
            var img = large ? (largeGlyph ?? glyph) : (glyph ?? largeGlyph);
            if (!(v is ToolStripControlHost))
            {
                v.Image = img;
                v.ImageScaling = large ? ToolStripItemImageScaling.None : ToolStripItemImageScaling.SizeToFit;
                v.TextImageRelation = large ? TextImageRelation.ImageAboveText : TextImageRelation.ImageBeforeText;
                v.DisplayStyle = img == null ? ToolStripItemDisplayStyle.Text : ToolStripItemDisplayStyle.ImageAndText;
            }
            v.Alignment = Alignment == BarItemLinkAlignment.Right ? ToolStripItemAlignment.Right : ToolStripItemAlignment.Left;
        }
    }

    public class BarButtonItem : BarItem
    {
        private bool down;
        public BarButtonItem() { }
        public BarButtonItem(BarManager manager, string caption) : base(manager, caption) { }
        public BarButtonStyle ButtonStyle { get; set; }
        public IDXDropDownControl DropDownControl { get; set; }
        public bool Down { get => down; set { down = value; Actualizar(); } }

        protected internal override void OnClick(BarItemLink link)
        {
            if (ButtonStyle == BarButtonStyle.Check || ButtonStyle == BarButtonStyle.CheckDropDown) Down = !down;
            base.OnClick(link);
        }

        protected override ToolStripItem CrearEntrada(BarItemLink link, bool large)
        {
            if (DropDownControl == null) return base.CrearEntrada(link, large);
            // The main part raises ItemClick; the arrow opens the drop-down control below the button.
            var b = new ToolStripSplitButton();
            b.ButtonClick += (s, e) => OnClick(link);
            b.DropDownOpening += (s, e) =>
            {
                var r = b.Bounds;
                DropDownControl?.Show(Manager, b.Owner, new Point(r.Left, r.Bottom));
            };
            b.DropDownItems.Add(new ToolStripSeparator { Visible = false });
            b.DropDown.Opening += (s, e) => e.Cancel = true;
            return b;
        }

        protected override void Aplicar(ToolStripItem v)
        {
            base.Aplicar(v);
            if (v is ToolStripButton b) b.Checked = down;
            else if (v is ToolStripMenuItem m) m.Checked = down;
        }
    }

    public class BarStaticItem : BarItem
    {
        /// <summary>
        /// TextAlignment, AutoSize, Width, the indents and Size are stored but ignored, so the
        /// label always sizes to its text, whereas DevExpress aligns, indents and sizes a static
        /// item by them (Spring fills the remaining space).
        /// </summary>
        public StringAlignment TextAlignment { get; set; }
        public BarStaticItemSize AutoSize { get; set; } = BarStaticItemSize.Content;
        public int Width { get; set; }
        public int LeftIndent { get; set; }
        public int RightIndent { get; set; }
        public Size Size { get; set; }
        protected override ToolStripItem CrearEntrada(BarItemLink link, bool large)
        {
            var l = new ToolStripLabel();
            l.Click += (s, e) => OnClick(link);
            return l;
        }
    }

    /// <summary>An item that opens a menu of its own links.</summary>
    public class BarSubItem : BarItem
    {
        public BarSubItem()
        {
            LinksPersistInfo.Added += p => ItemLinks.Add(p.Item, p.BeginGroup);
        }
        public ChangeCollection<LinkPersistInfo> LinksPersistInfo { get; } = new ChangeCollection<LinkPersistInfo>();
        public BarItemLinkCollection ItemLinks { get; } = new BarItemLinkCollection();

        protected override ToolStripItem CrearEntrada(BarItemLink link, bool large)
        {
            var b = new ToolStripDropDownButton();
            LlenarMenu(b);
            return b;
        }

        protected override ToolStripItem CrearMenu(BarItemLink link)
        {
            var m = new ToolStripMenuItem();
            LlenarMenu(m);
            return m;
        }

        private void LlenarMenu(ToolStripDropDownItem d)
        {
            d.DropDownOpening += (s, e) =>
            {
                d.DropDownItems.Clear();
                Menus.Llenar(d.DropDownItems, ItemLinks);
            };
            d.DropDownItems.Add(new ToolStripSeparator());
        }
    }

    /// <summary>An item that shows an editor of its repository item and keeps its EditValue.</summary>
    public class BarEditItem : BarItem
    {
        private object editValue;
        private readonly List<Control> editores = new List<Control>();
        public RepositoryItem Edit { get; set; }
        public int EditWidth { get; set; } = 100;
        public int EditHeight { get; set; }
        public event EventHandler EditValueChanged;

        public object EditValue
        {
            get => editValue;
            set
            {
                if (Equals(editValue, value)) return;
                editValue = value;
                foreach (var c in editores) Mostrar(c);
                EditValueChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        protected override ToolStripItem CrearEntrada(BarItemLink link, bool large)
        {
            Control c;
            // Only progress bar and date repository items get a matching control here, and every
            // other kind gets a plain TextBox, whereas DevExpress shows the repository item's own
            // editor (a combo box for a combo box item, and so on).
            if (Edit is RepositoryItemProgressBar) c = new ProgressBar { Minimum = 0, Maximum = 100 };
            else if (Edit is RepositoryItemDateEdit)
            {
                var d = new DateTimePicker { Format = DateTimePickerFormat.Short };
                d.ValueChanged += (s, e) => EditValue = d.Value;
                c = d;
            }
            else
            {
                var t = new TextBox();
                t.TextChanged += (s, e) => EditValue = t.Text;
                c = t;
            }
            c.Width = EditWidth;
            editores.Add(c);
            c.Disposed += (s, e) => editores.Remove(c);
            Mostrar(c);
            return Menus.Alojar(c, new Size(EditWidth, 22));
        }

        private void Mostrar(Control c)
        {
            switch (c)
            {
                case ProgressBar p:
                    int n = 0;
                    try { n = Convert.ToInt32(editValue ?? 0); } catch (FormatException) { } catch (InvalidCastException) { }
                    p.Value = Math.Max(p.Minimum, Math.Min(p.Maximum, n));
                    break;
                case DateTimePicker d:
                    if (editValue is DateTime f && f >= d.MinDate && f <= d.MaxDate) d.Value = f;
                    break;
                default:
                    var texto = Convert.ToString(editValue);
                    if (c.Text != texto) c.Text = texto;
                    break;
            }
        }
    }

    /// <summary>Fills tool strip item lists from item links.</summary>
    internal static class Menus
    {
        /// <summary>
        /// A tool strip entry holding a control. Its finalizer is suppressed: Mono's disposes the
        /// hosted control from the finalizer thread and fails at exit; the entry is disposed with its strip.
        /// </summary>
        internal static ToolStripControlHost Alojar(Control c, Size size)
        {
            var h = new ToolStripControlHost(c) { AutoSize = false, Size = size, Margin = Padding.Empty, Padding = Padding.Empty };
            GC.SuppressFinalize(h);
            return h;
        }

        internal static void Llenar(ToolStripItemCollection destino, IEnumerable<BarItemLink> links)
        {
            foreach (var l in links)
            {
                if (l.BeginGroup && destino.Count > 0) destino.Add(new ToolStripSeparator());
                destino.Add(l.Item.CrearEntradaMenu(l));
            }
        }
    }

    /// <summary>A context menu of its item links.</summary>
    public class PopupMenu : Component, ISupportInitialize, IDXDropDownControl
    {
        private ContextMenuStrip menu;
        public PopupMenu() { }
        public PopupMenu(IContainer container) { container?.Add(this); }
        public PopupMenu(BarManager manager) { Manager = manager; }
        public string Name { get; set; }
        public BarManager Manager { get; set; }
        public RibbonControl Ribbon { get; set; }
        public BarItemLinkCollection ItemLinks { get; } = new BarItemLinkCollection();
        public bool Visible => menu != null && menu.Visible;

        public void ShowPopup(Point point)
        {
            if (menu == null) menu = new ContextMenuStrip();
            foreach (ToolStripItem i in new System.Collections.ArrayList(menu.Items)) i.Dispose();
            menu.Items.Clear();
            Menus.Llenar(menu.Items, ItemLinks);
            menu.Show(point);
        }

        public void HidePopup() => menu?.Close();
        void IDXDropDownControl.Show(IDXMenuManager manager, Control control, Point pos) => ShowPopup(control.PointToScreen(pos));
        public void BeginInit() { }
        public void EndInit() { }
        protected override void Dispose(bool disposing) { if (disposing) menu?.Dispose(); base.Dispose(disposing); }
    }

    /// <summary>A panel of controls that pops up under a drop-down button.</summary>
    public class PopupControlContainer : Panel, ISupportInitialize, IDXDropDownControl
    {
        private ToolStripDropDown desplegable;
        private Control padreOriginal;
        public PopupControlContainer() { Visible = false; }
        public PopupControlContainer(IContainer container) : this() { container?.Add(this); }
        public RibbonControl Ribbon { get; set; }
        public BarManager Manager { get; set; }
        /// <summary>
        /// ShowCloseButton, ShowSizeGrip, CloseOnLostFocus and BorderStyle are stored but not used
        /// here, whereas DevExpress draws the close button, size grip and border and closes the
        /// popup on focus loss as they say; only CloseOnOuterMouseClick is honored.
        /// </summary>
        public bool ShowCloseButton { get; set; }
        public bool ShowSizeGrip { get; set; }
        public bool CloseOnOuterMouseClick { get; set; } = true;
        public bool CloseOnLostFocus { get; set; } = true;
        public new XtraEditors.Controls.BorderStyles BorderStyle { get; set; }
        public event EventHandler Popup;
        public event EventHandler CloseUp;

        public void ShowPopup(Point point)
        {
            if (desplegable == null)
            {
                padreOriginal = Parent;
                Parent?.Controls.Remove(this);
                Visible = true;
                desplegable = new ToolStripDropDown { Padding = Padding.Empty };
                desplegable.Items.Add(Menus.Alojar(this, Size));
                desplegable.Closing += (s, e) =>
                {
                    if (e.CloseReason == ToolStripDropDownCloseReason.AppClicked && !CloseOnOuterMouseClick) e.Cancel = true;
                };
                desplegable.Closed += (s, e) => CloseUp?.Invoke(this, EventArgs.Empty);
            }
            Popup?.Invoke(this, EventArgs.Empty);
            desplegable.Show(point);
        }

        public void HidePopup() => desplegable?.Close();
        void IDXDropDownControl.Show(IDXMenuManager manager, Control control, Point pos) => ShowPopup(control.PointToScreen(pos));
        public void BeginInit() { }
        public void EndInit() { }
        protected override void Dispose(bool disposing)
        {
            if (disposing) { padreOriginal = null; desplegable?.Dispose(); }
            base.Dispose(disposing);
        }
    }

    /// <summary>Flyout message box shown as a plain message box.</summary>
    public static class FlyoutMessageBox
    {
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon) => MessageBox.Show(text, caption, buttons, icon);
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton) => MessageBox.Show(text, caption, buttons, icon, defaultButton);
    }

    public enum BarButtonStyle { Default, Check, DropDown, CheckDropDown }
    public enum BarDockStyle { None, Left, Top, Right, Bottom, Standalone }
    public enum BarItemLinkAlignment { Default, Left, Right }
    public enum BarItemVisibility { Always, Never, OnlyInCustomizing, OnlyInRuntime }
    public enum BarStaticItemSize { None, Content, Spring }
}
