// Stand-in for DevExpress.XtraLayout (DevExpress WinForms layout control): a panel that hosts its
// controls where the designer placed them, shows each item's caption beside its control, shows the
// controls of its items and hides those of items and groups whose Visibility is Never or that are in
// its hidden list, and shows one tab of a tabbed group at a time.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraLayout.Utils;

namespace DevExpress.XtraLayout
{
    public class OptionsFocus { public bool EnableAutoTabOrder { get; set; } = true; }
    public class OptionsCustomizationForm { public Rectangle DesignTimeCustomizationFormPositionAndSize { get; set; } }
    public class OptionsItemText { public int TextToControlDistance { get; set; } = 5; }

    public class LayoutLookAndFeel
    {
        public string SkinName { get; set; }
        public bool UseDefaultLookAndFeel { get; set; } = true;
    }

    public class LayoutControl : Panel, ISupportInitialize
    {
        private LayoutControlGroup root;
        private bool iniciando;
        public LayoutControl() { AutoScroll = true; HiddenItems.Changed += Organizar; }
        public LayoutControlGroup Root
        {
            get => root;
            set { root = value; if (root != null) root.Asignar(this); Organizar(); }
        }
        public ChangeCollection<BaseLayoutItem> HiddenItems { get; } = new ChangeCollection<BaseLayoutItem>();
        public OptionsFocus OptionsFocus { get; } = new OptionsFocus();
        public OptionsCustomizationForm OptionsCustomizationForm { get; } = new OptionsCustomizationForm();
        public OptionsItemText OptionsItemText { get; } = new OptionsItemText();
        public LayoutLookAndFeel LookAndFeel { get; } = new LayoutLookAndFeel();

        public void BeginInit() { iniciando = true; }
        public void EndInit() { iniciando = false; Organizar(); }

        private bool pendiente;

        /// <summary>Shows and hides the controls and captions of the items after their visibility (after the current event once the control has a window).</summary>
        internal void Organizar()
        {
            if (iniciando || root == null || pendiente) return;
            if (IsHandleCreated)
            {
                pendiente = true;
                BeginInvoke((Action)(() => { pendiente = false; if (!IsDisposed) Rehacer(); }));
            }
            else Rehacer();
        }

        private void Rehacer()
        {
            Recorrer(root, true);
            foreach (var h in HiddenItems) Recorrer(h, false);
        }

        private void Recorrer(BaseLayoutItem item, bool visible)
        {
            visible &= item.EnPantalla;
            switch (item)
            {
                case LayoutControlItem li:
                    li.Mostrar(this, visible);
                    break;
                case LayoutControlGroup g:
                    foreach (var i in g.Items) Recorrer(i, visible);
                    break;
                case TabbedControlGroup t:
                    t.MostrarCabecera(this, visible);
                    foreach (var p in t.TabPages) Recorrer(p, visible && p == t.SelectedTabPage);
                    break;
            }
        }
    }

    public class BaseLayoutItem : Component, ISupportInitialize
    {
        private LayoutVisibility visibility;
        private string text = "";
        internal LayoutControl Owner;

        public string Name { get; set; }
        public string CustomizationFormText { get; set; }
        /// <summary>
        /// Location, Size, Spacing and Padding of an item are only stored here. A control keeps the
        /// bounds set on it directly, and only a tabbed group's header reads Location and Size. In
        /// DevExpress, by contrast, the item tree sizes and places every control.
        /// </summary>
        public Point Location { get; set; }
        public Size Size { get; set; }
        public bool TextVisible { get; set; } = true;
        public Size TextSize { get; set; }
        public bool AllowHotTrack { get; set; }
        public Utils.Padding Spacing { get; set; }
        public Utils.Padding Padding { get; set; }
        public string Text { get => text; set { text = value ?? ""; Owner?.Organizar(); } }
        public LayoutVisibility Visibility { get => visibility; set { visibility = value; Owner?.Organizar(); } }

        /// <summary>Whether the item shows in regular (not customization) mode.</summary>
        internal bool EnPantalla => visibility != LayoutVisibility.Never && visibility != LayoutVisibility.OnlyInCustomization;

        internal virtual void Asignar(LayoutControl owner) { Owner = owner; }
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class LayoutControlItem : BaseLayoutItem
    {
        private Label etiqueta;
        public Control Control { get; set; }

        /// <summary>Shows or hides the item's control and caption: the layout, not the control's own Visible, decides.</summary>
        internal void Mostrar(LayoutControl owner, bool visible)
        {
            if (Control == null) return;
            Control.Visible = visible;
            bool conTexto = TextVisible && Text.Length > 0 && TextSize.Width > 0;
            if (!conTexto) { if (etiqueta != null) etiqueta.Visible = false; return; }
            var padre = Control.Parent ?? owner;
            if (etiqueta == null) etiqueta = new Label { AutoSize = false, TextAlign = ContentAlignment.MiddleLeft, BackColor = Color.Transparent };
            if (etiqueta.Parent != padre) padre.Controls.Add(etiqueta);
            etiqueta.Text = Text;
            int alto = Math.Min(Control.Height, Math.Max(TextSize.Height, 13) + 8);
            etiqueta.Bounds = new Rectangle(Control.Left - TextSize.Width - owner.OptionsItemText.TextToControlDistance, Control.Top, TextSize.Width + 2, alto);
            etiqueta.Visible = visible;
        }

        protected override void Dispose(bool disposing) { if (disposing) etiqueta?.Dispose(); base.Dispose(disposing); }
    }

    public class TabPageAppearances
    {
        public AppearanceObject Header { get; } = new AppearanceObject();
        public AppearanceObject HeaderActive { get; } = new AppearanceObject();
        public AppearanceObject PageClient { get; } = new AppearanceObject();
    }

    public class LayoutControlGroup : BaseLayoutItem
    {
        public LayoutControlGroup() { Items.Added += i => { if (Owner != null) i.Asignar(Owner); }; }
        public ChangeCollection<BaseLayoutItem> Items { get; } = new ChangeCollection<BaseLayoutItem>();
        /// <summary>
        /// No group draws a border or caption in this stub, whatever GroupBordersVisible says. In
        /// DevExpress, a group with borders visible shows a frame titled with its Text.
        /// </summary>
        public bool GroupBordersVisible { get; set; } = true;
        public DefaultBoolean EnableIndentsWithoutBorders { get; set; }
        public TabPageAppearances AppearanceTabPage { get; } = new TabPageAppearances();
        /// <summary>
        /// The group's OptionsItemText is only stored: captions always use the gap from the
        /// LayoutControl's own OptionsItemText. In DevExpress, a group's setting applies to its own
        /// items.
        /// </summary>
        public OptionsItemText OptionsItemText { get; } = new OptionsItemText();
        bool enabled = true;
        /// <summary>Enables or disables the controls of the group's items.</summary>
        public bool Enabled
        {
            get => enabled;
            set { enabled = value; foreach (var i in Items) Habilitar(i, value); }
        }
        static void Habilitar(BaseLayoutItem item, bool value)
        {
            if (item is LayoutControlItem c && c.Control != null) c.Control.Enabled = value;
            else if (item is LayoutControlGroup g) g.Enabled = value;
        }
        internal override void Asignar(LayoutControl owner)
        {
            base.Asignar(owner);
            foreach (var i in Items) i.Asignar(owner);
        }
    }

    public class LayoutGroupCollection : ChangeCollection<LayoutControlGroup>
    {
        public void AddRange(BaseLayoutItem[] items) { foreach (var i in items) Add((LayoutControlGroup)i); }
    }

    /// <summary>Groups shown as tabs: a strip of the captions of the groups on screen at the group's place, one group's controls at a time.</summary>
    public class TabbedControlGroup : BaseLayoutItem
    {
        private LayoutControlGroup selected;
        private ToolStrip cabecera;
        public TabbedControlGroup() { TabPages.Added += p => { if (Owner != null) p.Asignar(Owner); }; }
        public LayoutGroupCollection TabPages { get; } = new LayoutGroupCollection();
        public LayoutControlGroup SelectedTabPage
        {
            get => selected ?? (TabPages.Count > 0 ? TabPages[0] : null);
            set { if (selected == value) return; selected = value; Owner?.Organizar(); SelectedPageChanged?.Invoke(this, EventArgs.Empty); }
        }
        public int SelectedTabPageIndex
        {
            get => TabPages.IndexOf(SelectedTabPage);
            set => SelectedTabPage = value >= 0 && value < TabPages.Count ? TabPages[value] : null;
        }
        public event EventHandler SelectedPageChanged;

        internal override void Asignar(LayoutControl owner)
        {
            base.Asignar(owner);
            foreach (var p in TabPages) p.Asignar(owner);
        }

        internal void MostrarCabecera(LayoutControl owner, bool visible)
        {
            if (cabecera == null)
            {
                cabecera = new ToolStrip { Dock = DockStyle.None, GripStyle = ToolStripGripStyle.Hidden, AutoSize = false };
                owner.Controls.Add(cabecera);
            }
            XtraBars.Ribbon.RibbonControl.Vaciar(cabecera);
            foreach (var p in TabPages)
            {
                if (!p.EnPantalla) continue;
                var pagina = p;
                var b = new ToolStripButton(p.Text) { Checked = p == SelectedTabPage };
                b.Click += (s, e) => SelectedTabPage = pagina;
                cabecera.Items.Add(b);
            }
            // The header is a plain tool strip, 24 high and offset 12 from the group's Location,
            // and the pages' AppearanceTabPage is never read. DevExpress paints the tabs with
            // those appearances.
            cabecera.Bounds = new Rectangle(Location.X + 12, Location.Y + 12, Math.Max(Size.Width, 100), 24);
            cabecera.Visible = visible;
            cabecera.BringToFront();
        }
    }

    /// <summary>
    /// EmptySpaceItem, SimpleSeparator and SplitterItem take no part in the layout here: nothing
    /// draws a line and nothing can be dragged, unlike DevExpress.
    /// </summary>
    public class EmptySpaceItem : BaseLayoutItem { }
    public class SimpleSeparator : BaseLayoutItem { }
    public class SplitterItem : BaseLayoutItem { }
}

namespace DevExpress.XtraLayout.Utils
{
    public enum LayoutVisibility { Always, Never, OnlyInCustomization, OnlyInRuntime }

    public struct Padding
    {
        public Padding(int left, int right, int top, int bottom) { Left = left; Right = right; Top = top; Bottom = bottom; }
        public int Left { get; set; }
        public int Right { get; set; }
        public int Top { get; set; }
        public int Bottom { get; set; }
    }
}
