// Stand-in for DevExpress.XtraBars.Navigation and DevExpress.XtraBars.Alerter (DevExpress WinForms
// navigation and alerts): the tile nav pane shows its buttons on a tool strip, the accordion shows its
// elements as a tree, the tab pane shows one page at a time, and the alert control shows a small
// notification window; clicks raise ElementClick/Click.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraBars.Navigation
{
    public class NavElementEventArgs : EventArgs
    {
        public NavElementEventArgs(NavElement element) { Element = element; }
        public NavElement Element { get; }
    }
    public delegate void NavElementClickEventHandler(object sender, NavElementEventArgs e);

    /// <summary>A button of a tile nav pane; its tool strip entry follows its caption, glyph and state.</summary>
    public class NavElement : Component
    {
        private string caption = "";
        private Image glyph;
        private bool enabled = true, visible = true;
        internal ToolStripButton Vista;
        internal TileNavPane Pane;

        public string Name { get; set; }
        public object Tag { get; set; }
        /// <summary>
        /// The appearances of elements and panes are only stored and never read. In DevExpress,
        /// they set how the buttons paint in each state.
        /// </summary>
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public AppearanceObject AppearanceHovered { get; } = new AppearanceObject();
        public AppearanceObject AppearanceSelected { get; } = new AppearanceObject();
        public string Caption { get => caption; set { caption = value ?? ""; Aplicar(); } }
        public Image Glyph { get => glyph; set { glyph = value; Aplicar(); } }
        public bool Enabled { get => enabled; set { enabled = value; Aplicar(); } }
        public bool Visible { get => visible; set { visible = value; Aplicar(); } }
        public event NavElementClickEventHandler ElementClick;

        internal void OnClick()
        {
            if (!enabled) return;
            var e = new NavElementEventArgs(this);
            ElementClick?.Invoke(this, e);
            Pane?.RaiseElementClick(e);
        }

        internal void Aplicar()
        {
            if (Vista == null) return;
            Vista.Text = caption;
            Vista.Image = glyph;
            Vista.DisplayStyle = glyph == null ? ToolStripItemDisplayStyle.Text : ToolStripItemDisplayStyle.ImageAndText;
            Vista.Enabled = enabled;
            Vista.Available = visible;
        }
    }

    public class NavButton : NavElement
    {
        public NavButtonAlignment Alignment { get; set; }
    }

    public class TileNavDropDownOptions { public Color BackColor { get; set; } public Color BeakColor { get; set; } }
    public class TileNavTile
    {
        public TileBarItemSize ItemSize { get; set; }
        public TileNavDropDownOptions DropDownOptions { get; } = new TileNavDropDownOptions();
    }
    /// <summary>
    /// A category here is just another button: its tile and drop-down options are never shown, and
    /// DefaultCategory never appears. In DevExpress, clicking a category opens a drop-down of its
    /// tiles.
    /// </summary>
    public class TileNavCategory : NavElement
    {
        public TileNavDropDownOptions OptionsDropDown { get; } = new TileNavDropDownOptions();
        public object OwnerCollection { get; set; }
        public TileNavTile Tile { get; } = new TileNavTile();
    }

    /// <summary>A strip of nav buttons: left-aligned ones first, right-aligned ones at the right end.</summary>
    public class TileNavPane : Control, ISupportInitialize
    {
        private readonly ToolStrip barra = new ToolStrip { Dock = DockStyle.Fill, GripStyle = ToolStripGripStyle.Hidden, ImageScalingSize = new Size(32, 32) };
        public TileNavPane()
        {
            Controls.Add(barra);
            Buttons.Added += b =>
            {
                b.Pane = this;
                // Alignment is read once, when the button is added, so changing a NavButton's
                // Alignment later does not move its entry. DevExpress lays the pane out again when
                // it changes.
                var v = new ToolStripButton { TextImageRelation = TextImageRelation.ImageBeforeText, Alignment = b is NavButton n && n.Alignment == NavButtonAlignment.Right ? ToolStripItemAlignment.Right : ToolStripItemAlignment.Left };
                v.Click += (s, e) => b.OnClick();
                b.Vista = v;
                b.Aplicar();
                barra.Items.Add(v);
            };
        }
        public ChangeCollection<NavElement> Buttons { get; } = new ChangeCollection<NavElement>();
        public TileNavCategory DefaultCategory { get; } = new TileNavCategory();
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public AppearanceObject AppearanceHovered { get; } = new AppearanceObject();
        public AppearanceObject AppearanceSelected { get; } = new AppearanceObject();
        public Padding ButtonPadding { get => barra.Padding; set => barra.Padding = value; }
        public TileNavDropDownOptions OptionsPrimaryDropDown { get; } = new TileNavDropDownOptions();
        public TileNavDropDownOptions OptionsSecondaryDropDown { get; } = new TileNavDropDownOptions();
        public event NavElementClickEventHandler ElementClick;
        internal void RaiseElementClick(NavElementEventArgs e) => ElementClick?.Invoke(this, e);
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class AccordionControlAppearances
    {
        public StateAppearances Group { get; } = new StateAppearances();
        public StateAppearances Item { get; } = new StateAppearances();
    }
    public class AccordionOptionsMinimizing { public bool AllowMinimizing { get; set; } }

    public class ElementClickEventArgs : EventArgs
    {
        public ElementClickEventArgs(AccordionControlElement element) { Element = element; }
        public AccordionControlElement Element { get; }
    }
    public delegate void ElementClickEventHandler(object sender, ElementClickEventArgs e);

    /// <summary>Groups and items shown as a tree; clicking a group opens or closes it, clicking an item raises Click.</summary>
    public class AccordionControl : Control, ISupportInitialize
    {
        private readonly TreeView arbol = new TreeView { Dock = DockStyle.Fill, HideSelection = true, FullRowSelect = true, ShowLines = false, ItemHeight = 24 };
        private bool iniciando;
        public AccordionControl()
        {
            Controls.Add(arbol);
            Elements.Added += e => e.Duenio = this;
            Elements.Changed += Reconstruir;
            arbol.NodeMouseClick += (s, e) => { if (e.Button == MouseButtons.Left && e.Node.Bounds.Contains(e.Location)) Pulsar(e.Node); };
            arbol.KeyDown += (s, e) => { if (e.KeyCode == Keys.Enter && arbol.SelectedNode != null) Pulsar(arbol.SelectedNode); };
        }
        public ChangeCollection<AccordionControlElement> Elements { get; } = new ChangeCollection<AccordionControlElement>();
        /// <summary>
        /// The appearances, ScrollBarMode, ShowFilterControl and OptionsMinimizing are only stored:
        /// the tree has no search box and cannot be minimized. In DevExpress, these settings show a
        /// filter box and let the control shrink to a narrow strip.
        /// </summary>
        public AccordionControlAppearances Appearance { get; } = new AccordionControlAppearances();
        public ExpandElementMode ExpandElementMode { get; set; }
        public ScrollBarMode ScrollBarMode { get; set; }
        public ShowFilterControl ShowFilterControl { get; set; }
        public AccordionOptionsMinimizing OptionsMinimizing { get; } = new AccordionOptionsMinimizing();
        public event ElementClickEventHandler ElementClick;

        public void BeginInit() { iniciando = true; }
        public void EndInit() { iniciando = false; Reconstruir(); }
        protected override void OnHandleCreated(EventArgs e) { base.OnHandleCreated(e); Reconstruir(); }

        private void Pulsar(TreeNode nodo)
        {
            var el = (AccordionControlElement)nodo.Tag;
            if (!el.Enabled) return;
            if (el.Style == ElementStyle.Group) el.Expanded = !nodo.IsExpanded;
            el.OnClick();
            ElementClick?.Invoke(this, new ElementClickEventArgs(el));
        }

        private bool pendiente;

        /// <summary>Lays the control out again after the current event (at once before it has a window).</summary>
        internal void Reconstruir()
        {
            if (iniciando || IsDisposed || !IsHandleCreated || pendiente) return;
            pendiente = true;
            BeginInvoke((Action)(() => { pendiente = false; if (!IsDisposed) Rehacer(); }));
        }

        /// <summary>Lays the visible elements out again, keeping which groups are open.</summary>
        private void Rehacer()
        {
            arbol.BeginUpdate();
            arbol.Nodes.Clear();
            Agregar(arbol.Nodes, Elements);
            arbol.EndUpdate();
        }

        private void Agregar(TreeNodeCollection nodos, ChangeCollection<AccordionControlElement> elementos)
        {
            foreach (var el in elementos.Where(x => x.Visible))
            {
                var n = new TreeNode(el.Text) { Tag = el, ToolTipText = el.Hint };
                if (el.Style == ElementStyle.Group) n.NodeFont = new Font(Font, FontStyle.Bold);
                if (!el.Enabled) n.ForeColor = SystemColors.GrayText;
                nodos.Add(n);
                Agregar(n.Nodes, el.Elements);
                if (el.Expanded) n.Expand();
            }
        }

        internal void Expandir(AccordionControlElement el)
        {
            if (el.Expanded && ExpandElementMode == ExpandElementMode.Single)
            {
                var hermanos = el.Padre?.Elements ?? Elements;
                foreach (var h in hermanos.Where(h => h != el && h.Style == ElementStyle.Group)) h.CerrarSinAvisar();
            }
            Reconstruir();
        }
    }

    public class AccordionControlElement : Component
    {
        private string text = "";
        private bool visible = true, enabled = true, expanded;
        private ElementStyle style;
        internal AccordionControlElement Padre;
        private AccordionControl duenio;

        public AccordionControlElement()
        {
            Elements.Added += e => { e.Padre = this; e.Duenio = duenio; };
            Elements.Changed += () => Duenio?.Reconstruir();
        }
        public AccordionControlElement(ElementStyle style) : this() { this.style = style; }

        internal AccordionControl Duenio
        {
            get => duenio;
            set { duenio = value; foreach (var e in Elements) e.Duenio = value; }
        }
        public string Name { get; set; }
        public object Tag { get; set; }
        public string Hint { get; set; }
        /// <summary>
        /// An element's Image is never drawn: nodes show only Text, with Hint as tooltip.
        /// DevExpress shows the image beside the text.
        /// </summary>
        public Image Image { get; set; }
        public StateAppearances Appearance { get; } = new StateAppearances();
        public ChangeCollection<AccordionControlElement> Elements { get; } = new ChangeCollection<AccordionControlElement>();
        public string Text { get => text; set { text = value ?? ""; Duenio?.Reconstruir(); } }
        public bool Visible { get => visible; set { visible = value; Duenio?.Reconstruir(); } }
        public bool Enabled { get => enabled; set { enabled = value; Duenio?.Reconstruir(); } }
        public ElementStyle Style { get => style; set { style = value; Duenio?.Reconstruir(); } }
        public bool Expanded
        {
            get => expanded;
            set { expanded = value; if (Duenio != null) Duenio.Expandir(this); }
        }
        public event EventHandler Click;
        internal void OnClick() => Click?.Invoke(this, EventArgs.Empty);
        internal void CerrarSinAvisar() => expanded = false;
    }

    public class NavigationFrame : Panel { }
    public class NavigationPageBase : Panel
    {
        private string caption = "";
        internal TabPane Pane;
        public string Caption { get => caption; set { caption = value ?? ""; Pane?.Reconstruir(); } }
    }
    public class TabNavigationPage : NavigationPageBase { }

    /// <summary>Page captions on a strip at the top; only the selected page shows, filling the rest.</summary>
    public class TabPane : Panel, ISupportInitialize
    {
        private readonly ToolStrip cabecera = new ToolStrip { Dock = DockStyle.Top, GripStyle = ToolStripGripStyle.Hidden };
        private NavigationPageBase selectedPage;
        private bool iniciando;
        public TabPane()
        {
            Controls.Add(cabecera);
            Pages.Added += p => { p.Pane = this; p.Dock = DockStyle.Fill; if (p.Parent != this) Controls.Add(p); };
            Pages.Changed += Reconstruir;
        }
        public ChangeCollection<NavigationPageBase> Pages { get; } = new ChangeCollection<NavigationPageBase>();
        public Size RegularSize { get; set; }
        public event EventHandler SelectedPageChanged;

        public NavigationPageBase SelectedPage
        {
            get => selectedPage;
            set { if (selectedPage == value) return; selectedPage = value; Reconstruir(); SelectedPageChanged?.Invoke(this, EventArgs.Empty); }
        }
        public int SelectedPageIndex
        {
            get => selectedPage == null ? -1 : Pages.IndexOf(selectedPage);
            set => SelectedPage = value >= 0 && value < Pages.Count ? Pages[value] : null;
        }

        public void BeginInit() { iniciando = true; }
        public void EndInit() { iniciando = false; Reconstruir(); }
        protected override void OnHandleCreated(EventArgs e) { base.OnHandleCreated(e); Reconstruir(); }

        private bool pendiente;

        /// <summary>Lays the control out again after the current event (at once before it has a window).</summary>
        internal void Reconstruir()
        {
            if (iniciando || IsDisposed || !IsHandleCreated || pendiente) return;
            pendiente = true;
            BeginInvoke((Action)(() => { pendiente = false; if (!IsDisposed) Rehacer(); }));
        }

        private void Rehacer()
        {
            Ribbon.RibbonControl.Vaciar(cabecera);
            if (selectedPage == null && Pages.Count > 0) selectedPage = Pages[0];
            foreach (var p in Pages)
            {
                var pagina = p;
                var b = new ToolStripButton(p.Caption) { Checked = p == selectedPage };
                b.Click += (s, e) => SelectedPage = pagina;
                cabecera.Items.Add(b);
                p.Visible = p == selectedPage;
            }
            selectedPage?.BringToFront();
        }
    }

    public enum ElementStyle { Group, Item }
    public enum ExpandElementMode { Default, Single, Multiple }
    public enum NavButtonAlignment { Default, Left, Right }
    public enum ScrollBarMode { Default, Auto, Touch, Hidden }
    public enum ShowFilterControl { Auto, Always, Never, Popup }
    public enum TileBarItemSize { Default, Medium, Wide }
}

namespace DevExpress.XtraBars.Alerter
{
    public class AlertButtonClickEventArgs : EventArgs
    {
        public AlertButtonClickEventArgs(string buttonName) { ButtonName = buttonName; }
        public string ButtonName { get; }
    }
    public delegate void AlertButtonClickEventHandler(object sender, AlertButtonClickEventArgs e);

    /// <summary>Shows each alert as a small window in a corner of the screen that closes itself after AutoFormDelay.</summary>
    public class AlertControl : Component
    {
        private readonly System.Collections.Generic.List<Form> abiertas = new System.Collections.Generic.List<Form>();
        public AlertControl() { }
        public AlertControl(IContainer container) { container?.Add(this); }
        /// <summary>
        /// The alert appearances are ignored: the caption is always the default font in bold and
        /// the hot-tracked line the default font underlined. In DevExpress, these appearances set
        /// the fonts and colors of those parts.
        /// </summary>
        public AppearanceObject AppearanceCaption { get; } = new AppearanceObject();
        public AppearanceObject AppearanceText { get; } = new AppearanceObject();
        public AppearanceObject AppearanceHotTrackedText { get; } = new AppearanceObject();
        public int AutoFormDelay { get; set; } = 7000;
        public bool AutoHeight { get; set; }
        /// <summary>
        /// ControlBoxPosition, FormDisplaySpeed and FormShowingEffect are only stored: the window
        /// appears at once with the standard tool-window box. DevExpress fades or slides it in at
        /// the chosen speed.
        /// </summary>
        public AlertFormControlBoxPosition ControlBoxPosition { get; set; }
        public AlertFormDisplaySpeed FormDisplaySpeed { get; set; }
        public AlertFormLocation FormLocation { get; set; } = AlertFormLocation.BottomRight;
        public int FormMaxCount { get; set; }
        public AlertFormShowingEffect FormShowingEffect { get; set; }
        /// <summary>
        /// ButtonClick is never raised in this stub, unlike DevExpress, which raises it when a
        /// button on an alert window is pressed.
        /// </summary>
        public event AlertButtonClickEventHandler ButtonClick;

        /// <summary>
        /// Shows an alert with a caption, a text and an underlined hot-tracked line. The window has no
        /// owner, so it outlives the form it is shown for.
        /// </summary>
        public void Show(Form owner, string caption, string text, string hotTrackedText)
        {
            abiertas.RemoveAll(f => f.IsDisposed);
            if (FormMaxCount > 0 && abiertas.Count >= FormMaxCount) abiertas[0].Close();
            const int ancho = 320, alto = 120;
            var f = new Form
            {
                FormBorderStyle = FormBorderStyle.FixedToolWindow,
                ControlBox = true,
                ShowInTaskbar = false,
                TopMost = true,
                StartPosition = FormStartPosition.Manual,
                Size = new Size(ancho, alto),
                Text = caption ?? "",
            };
            var titulo = new Label { Text = caption ?? "", Font = new Font(SystemFonts.DefaultFont, FontStyle.Bold), Dock = DockStyle.Top, Height = 22 };
            var cuerpo = new Label { Text = text ?? "", Dock = DockStyle.Fill };
            // Clicking this line raises no event here, even though it shows a hand cursor. In
            // DevExpress, clicking an alert raises an event the program can handle.
            var enlace = new Label { Text = hotTrackedText ?? "", Font = new Font(SystemFonts.DefaultFont, FontStyle.Underline), Dock = DockStyle.Bottom, Height = 22, Cursor = Cursors.Hand };
            f.Controls.Add(cuerpo);
            f.Controls.Add(enlace);
            f.Controls.Add(titulo);
            var zona = Screen.PrimaryScreen.WorkingArea;
            int y = FormLocation == AlertFormLocation.TopLeft || FormLocation == AlertFormLocation.TopRight ? zona.Top + abiertas.Count * alto : zona.Bottom - (abiertas.Count + 1) * alto;
            int x = FormLocation == AlertFormLocation.TopLeft || FormLocation == AlertFormLocation.BottomLeft ? zona.Left : zona.Right - ancho;
            f.Location = new Point(x, y);
            var reloj = new Timer { Interval = Math.Max(1, AutoFormDelay) };
            reloj.Tick += (s, e) => { reloj.Stop(); f.Close(); };
            f.FormClosed += (s, e) => { reloj.Dispose(); abiertas.Remove(f); };
            abiertas.Add(f);
            f.Show();
            reloj.Start();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) foreach (var f in abiertas.ToArray()) f.Close();
            base.Dispose(disposing);
        }
    }

    public enum AlertFormControlBoxPosition { Top, Right }
    public enum AlertFormDisplaySpeed { Slow, Moderate, Fast }
    public enum AlertFormLocation { TopLeft, TopRight, BottomLeft, BottomRight }
    public enum AlertFormShowingEffect { FadeIn, SlideHorizontal, SlideVertical, MoveHorizontal, MoveVertical }
}
