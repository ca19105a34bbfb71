// Stand-in for DevExpress.XtraBars.Ribbon (DevExpress WinForms ribbon): a RibbonForm is a Form; the
// ribbon shows its page headers and the selected page's groups as tool strip buttons whose clicks
// raise ItemClick; the status bar shows its item links; the radial menu pops up its items in a ring.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraBars.Ribbon
{
    public class RibbonForm : XtraForm
    {
        /// <summary>
        /// Ribbon and StatusBar are only stored: the ribbon is a plain control docked at the top,
        /// wherever it is added to the form. A DevExpress RibbonForm draws the ribbon into its
        /// title bar.
        /// </summary>
        public RibbonControl Ribbon { get; set; }
        public RibbonStatusBar StatusBar { get; set; }
        public DefaultBoolean AllowFormGlass { get; set; }
        public new AppearanceObject Appearance { get; } = new AppearanceObject();
    }

    public class RibbonQuickAccessToolbar
    {
        public bool ShowCustomizeItem { get; set; } = true;
        public BarItemLinkCollection ItemLinks { get; } = new BarItemLinkCollection();
    }

    public class RibbonOptionsTouch
    {
        public DefaultBoolean TouchUI { get; set; }
    }

    /// <summary>Page headers on top, the selected page's groups of item links below.</summary>
    public class RibbonControl : Control, ISupportInitialize, DevExpress.Utils.Menu.IDXMenuManager
    {
        private readonly ToolStrip cabecera = new ToolStrip { Dock = DockStyle.Top, GripStyle = ToolStripGripStyle.Hidden };
        private readonly ToolStrip contenido = new ToolStrip { Dock = DockStyle.Top, GripStyle = ToolStripGripStyle.Hidden };
        private RibbonPage selectedPage;
        private bool iniciando;
        private ShowPageHeadersMode showPageHeadersMode;

        public RibbonControl()
        {
            Dock = DockStyle.Top;
            Controls.Add(contenido);
            Controls.Add(cabecera);
            Items.Added += i => i.Ribbon = this;
            Pages.Added += p => p.Ribbon = this;
            Pages.Changed += Reconstruir;
            ExpandCollapseItem = new BarButtonItem { Visibility = BarItemVisibility.Never };
        }

        public BarItems Items { get; } = new BarItems();
        public ChangeCollection<RibbonPage> Pages { get; } = new ChangeCollection<RibbonPage>();
        public ChangeCollection<RepositoryItem> RepositoryItems { get; } = new ChangeCollection<RepositoryItem>();
        public BarButtonItem ExpandCollapseItem { get; }
        /// <summary>
        /// The quick access toolbar is never shown, so its ItemLinks and ShowCustomizeItem have no
        /// effect. DevExpress shows those links above or below the ribbon.
        /// </summary>
        public RibbonQuickAccessToolbar Toolbar { get; } = new RibbonQuickAccessToolbar();
        public RibbonOptionsTouch OptionsTouch { get; } = new RibbonOptionsTouch();
        public RibbonStatusBar StatusBar { get; set; }
        public int MaxItemId { get; set; }
        public string ApplicationButtonText { get; set; }
        public RibbonControlStyle RibbonStyle { get; set; }
        /// <summary>
        /// No application button is drawn, whatever ShowApplicationButton or ApplicationButtonText
        /// say, unlike DevExpress.
        /// </summary>
        public DefaultBoolean ShowApplicationButton { get; set; }
        public bool ShowCategoryInCaption { get; set; }
        public DefaultBoolean ShowExpandCollapseButton { get; set; }
        public DefaultBoolean ShowFullScreenButton { get; set; }
        public bool ShowToolbarCustomizeItem { get; set; }
        public RibbonQuickAccessToolbarLocation ToolbarLocation { get; set; }
        public RibbonMdiMergeStyle MdiMergeStyle { get; set; }
        public bool DrawGroupsBorder { get; set; }
        public bool AutoSizeItems { get; set; }
        public bool TransparentEditors { get; set; }
        public bool AllowMdiChildButtons { get; set; }
        public ShowPageHeadersMode ShowPageHeadersMode { get => showPageHeadersMode; set { showPageHeadersMode = value; Reconstruir(); } }

        public RibbonPage SelectedPage
        {
            get => selectedPage ?? Pages.FirstOrDefault(p => p.Visible);
            set
            {
                if (selectedPage == value) return;
                selectedPage = value;
                Reconstruir();
                SelectedPageChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public event ItemClickEventHandler ItemClick;
        public event EventHandler SelectedPageChanged;
        internal void RaiseItemClick(ItemClickEventArgs e) => ItemClick?.Invoke(this, e);

        public void BeginInit() { iniciando = true; }
        public void EndInit() { iniciando = false; Reconstruir(); }
        protected override void OnHandleCreated(EventArgs e) { base.OnHandleCreated(e); Reconstruir(); }

        private static bool Grande(BarItem i) =>
            (i.RibbonStyle & RibbonItemStyles.Large) != 0 || (i.RibbonStyle == RibbonItemStyles.Default && i.LargeGlyph != null);

        private bool pendiente;

        /// <summary>Lays the control out again after the current event (at once before it has a window).</summary>
        internal void Reconstruir()
        {
            if (iniciando || IsDisposed || !IsHandleCreated || pendiente) return;
            pendiente = true;
            BeginInvoke((Action)(() => { pendiente = false; if (!IsDisposed) Rehacer(); }));
        }

        /// <summary>Lays the page headers and the selected page's groups out again.</summary>
        private void Rehacer()
        {
            Vaciar(cabecera);
            Vaciar(contenido);
            var visibles = Pages.Where(p => p.Visible).ToList();
            if (selectedPage == null || !visibles.Contains(selectedPage)) selectedPage = visibles.FirstOrDefault();
            foreach (var p in visibles)
            {
                var pagina = p;
                var b = new ToolStripButton(p.Text) { Checked = p == selectedPage };
                b.Click += (s, e) => SelectedPage = pagina;
                cabecera.Items.Add(b);
            }
            // Only Hide hides the headers, so ShowOnMultiplePages still shows them over a single
            // page. In that mode, DevExpress shows headers only when more than one page is
            // visible.
            cabecera.Visible = showPageHeadersMode != ShowPageHeadersMode.Hide && visibles.Count > 0;
            if (selectedPage != null)
                foreach (var g in selectedPage.Groups.Where(g => g.Visible))
                {
                    // Groups are set apart only by separators, and their Text is never shown. In
                    // DevExpress, each group shows its caption below its items.
                    if (contenido.Items.Count > 0) contenido.Items.Add(new ToolStripSeparator());
                    foreach (var l in g.ItemLinks.Where(x => x.Visible))
                    {
                        if (l.BeginGroup && contenido.Items.Count > 0) contenido.Items.Add(new ToolStripSeparator());
                        contenido.Items.Add(l.Item.CrearVista(l, Grande(l.Item)));
                    }
                }
            contenido.Visible = contenido.Items.Count > 0;
            Height = (cabecera.Visible ? cabecera.PreferredSize.Height : 0) + (contenido.Visible ? contenido.PreferredSize.Height : 0);
        }

        internal static void Vaciar(ToolStrip t)
        {
            var items = t.Items.Cast<ToolStripItem>().ToList();
            t.Items.Clear();
            foreach (var i in items) i.Dispose();
        }
    }

    public class RibbonPage : Component
    {
        private string text = "";
        private bool visible = true;
        public RibbonPage() { Groups.Added += g => g.Page = this; Groups.Changed += () => Ribbon?.Reconstruir(); }
        public RibbonPage(string text) : this() { this.text = text; }
        public string Name { get; set; }
        public RibbonPageGroupCollection Groups { get; } = new RibbonPageGroupCollection();
        public RibbonControl Ribbon { get; internal set; }
        public string Text { get => text; set { text = value; Ribbon?.Reconstruir(); } }
        public bool Visible { get => visible; set { visible = value; Ribbon?.Reconstruir(); } }
    }

    public class RibbonPageGroupCollection : ChangeCollection<RibbonPageGroup>
    {
        public RibbonPageGroup GetGroupByName(string name) => this.FirstOrDefault(g => g.Name == name);
    }

    public class RibbonPageGroup : Component
    {
        private string text = "";
        private bool visible = true;
        public RibbonPageGroup() { ItemLinks.Changed += () => Page?.Ribbon?.Reconstruir(); }
        public RibbonPageGroup(string text) : this() { this.text = text; }
        public string Name { get; set; }
        public BarItemLinkCollection ItemLinks { get; } = new BarItemLinkCollection();
        public bool ShowCaptionButton { get; set; } = true;
        public bool AllowTextClipping { get; set; } = true;
        public Image Glyph { get; set; }
        public RibbonPage Page { get; internal set; }
        public string Text { get => text; set { text = value; Page?.Ribbon?.Reconstruir(); } }
        public bool Visible { get => visible; set { visible = value; Page?.Ribbon?.Reconstruir(); } }
    }

    /// <summary>A strip at the bottom of the form with its item links (right-aligned ones at the right).</summary>
    public class RibbonStatusBar : Control
    {
        private readonly ToolStrip barra = new ToolStrip { Dock = DockStyle.Fill, GripStyle = ToolStripGripStyle.Hidden };
        public RibbonStatusBar()
        {
            Dock = DockStyle.Bottom;
            Height = 31;
            Controls.Add(barra);
            ItemLinks.Changed += Reconstruir;
        }
        public BarItemLinkCollection ItemLinks { get; } = new BarItemLinkCollection();
        public RibbonControl Ribbon { get; set; }
        public bool ShowSizeGrip { get; set; }

        private void Reconstruir()
        {
            RibbonControl.Vaciar(barra);
            // Links whose Visible is false still get an entry here. The ribbon groups above leave
            // hidden links out, and so does DevExpress.
            foreach (var l in ItemLinks)
            {
                if (l.BeginGroup && barra.Items.Count > 0) barra.Items.Add(new ToolStripSeparator());
                barra.Items.Add(l.Item.CrearVista(l, false));
            }
        }
    }

    /// <summary>A round popup with its item links on a ring around a centre button that closes it.</summary>
    public class RadialMenu : Component, ISupportInitialize
    {
        private Form forma;
        public RadialMenu() { }
        public RadialMenu(IContainer container) { container?.Add(this); }
        public RadialMenu(BarManager manager) { Manager = manager; }
        public string Name { get; set; }
        public BarManager Manager { get; set; }
        public RibbonControl Ribbon { get; set; }
        public BarItemLinkCollection ItemLinks { get; } = new BarItemLinkCollection();
        /// <summary>
        /// AutoExpand and Manager change nothing here: the menu always opens with its whole ring of
        /// items showing. In DevExpress, a menu without AutoExpand first shows only its centre
        /// button.
        /// </summary>
        public bool AutoExpand { get; set; }
        public Color BorderColor { get; set; } = Color.SteelBlue;
        public Color MenuColor { get; set; } = Color.White;
        public Image Glyph { get; set; }
        public bool Visible => forma != null && forma.Visible;

        public void AddItems(BarItem[] items) { foreach (var i in items) ItemLinks.Add(i); }

        /// <summary>Shows the menu centred on a point of the screen.</summary>
        public void ShowPopup(Point point)
        {
            HidePopup();
            const int lado = 300, radio = 100;
            var links = ItemLinks.Where(l => l.Visible).ToList();
            forma = new Form
            {
                FormBorderStyle = FormBorderStyle.None,
                ShowInTaskbar = false,
                TopMost = true,
                StartPosition = FormStartPosition.Manual,
                Size = new Size(lado, lado),
                Location = new Point(point.X - lado / 2, point.Y - lado / 2),
                BackColor = BorderColor,
            };
            var borde = new GraphicsPath();
            borde.AddEllipse(0, 0, lado, lado);
            forma.Region = new Region(borde);
            var fondo = new Panel { Bounds = new Rectangle(6, 6, lado - 12, lado - 12), BackColor = MenuColor };
            var interior = new GraphicsPath();
            interior.AddEllipse(0, 0, lado - 12, lado - 12);
            fondo.Region = new Region(interior);
            forma.Controls.Add(fondo);
            var texto = MenuColor.GetBrightness() < 0.5f ? Color.White : Color.Black;
            var centro = new Button
            {
                Size = new Size(56, 56),
                Location = new Point((lado - 12) / 2 - 28, (lado - 12) / 2 - 28),
                FlatStyle = FlatStyle.Flat,
                Image = Glyph,
                Text = Glyph == null ? "X" : "",
                ForeColor = texto,
            };
            centro.FlatAppearance.BorderColor = BorderColor;
            centro.Click += (s, e) => HidePopup();
            fondo.Controls.Add(centro);
            for (int i = 0; i < links.Count; i++)
            {
                var link = links[i];
                double angulo = -Math.PI / 2 + 2 * Math.PI * i / links.Count;
                var b = new Button
                {
                    Size = new Size(88, 44),
                    FlatStyle = FlatStyle.Flat,
                    Text = link.Item.Caption,
                    Enabled = link.Item.Enabled,
                    ForeColor = texto,
                    Name = link.Item.Name,
                };
                b.FlatAppearance.BorderColor = BorderColor;
                b.Location = new Point((int)((lado - 12) / 2 + radio * Math.Cos(angulo)) - 44, (int)((lado - 12) / 2 + radio * Math.Sin(angulo)) - 22);
                b.Click += (s, e) => link.Item.OnClick(link);
                fondo.Controls.Add(b);
            }
            forma.Show();
        }

        public void HidePopup()
        {
            var f = forma;
            forma = null;
            if (f != null && !f.IsDisposed) f.Close();
        }

        public void BeginInit() { }
        public void EndInit() { }
        protected override void Dispose(bool disposing) { if (disposing) HidePopup(); base.Dispose(disposing); }
    }

    [Flags] public enum RibbonItemStyles { Default = 0, Large = 1, SmallWithText = 2, SmallWithoutText = 4, All = 7 }
    public enum RibbonControlStyle { Default, Office2007, Office2010, Office2013, MacOffice, Office2019 }
    public enum RibbonMdiMergeStyle { Default, Always, Never, OnlyWhenMaximized }
    public enum RibbonQuickAccessToolbarLocation { Default, Above, Below, Hidden }
    public enum ShowPageHeadersMode { Default, Show, Hide, ShowOnMultiplePages }
}
