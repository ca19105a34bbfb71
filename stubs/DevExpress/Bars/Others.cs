// Stand-in for DevExpress.XtraTab, XtraNavBar and XtraSplashScreen (DevExpress WinForms): tab
// controls on the Windows Forms TabControl, nav bar items that keep their settings, and a splash
// screen manager that shows and closes a plain wait form.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraTab
{
    public class TabPageChangedEventArgs : EventArgs
    {
        public TabPageChangedEventArgs(XtraTabPage prevPage, XtraTabPage page) { PrevPage = prevPage; Page = page; }
        public XtraTabPage PrevPage { get; }
        public XtraTabPage Page { get; }
    }
    public delegate void TabPageChangedEventHandler(object sender, TabPageChangedEventArgs e);

    public class XtraTabControl : TabControl, ISupportInitialize
    {
        private XtraTabPage anterior;
        public XtraTabControl() { SelectedIndexChanged += (s, e) => { var p = SelectedTabPage; SelectedPageChanged?.Invoke(this, new TabPageChangedEventArgs(anterior, p)); anterior = p; }; }
        public XtraTabPage SelectedTabPage { get => SelectedTab as XtraTabPage; set => SelectedTab = value; }
        public int SelectedTabPageIndex { get => SelectedIndex; set => SelectedIndex = value; }
        public event TabPageChangedEventHandler SelectedPageChanged;
        public void BeginInit() { }
        public void EndInit() { }
    }

    /// <summary>A tab page; PageVisible false takes it out of its tab control and true puts it back in its place.</summary>
    public class XtraTabPage : TabPage
    {
        private bool pageVisible = true;
        private TabControl duenio;
        private int indice;
        public bool PageVisible
        {
            get => pageVisible;
            set
            {
                if (pageVisible == value) return;
                pageVisible = value;
                if (!value && Parent is TabControl t)
                {
                    duenio = t;
                    indice = t.TabPages.IndexOf(this);
                    t.TabPages.Remove(this);
                }
                else if (value && duenio != null)
                {
                    duenio.TabPages.Insert(Math.Min(indice, duenio.TabPages.Count), this);
                    duenio = null;
                }
            }
        }
    }
}

namespace DevExpress.XtraNavBar
{
    public class NavBarItem : Component
    {
        public string Name { get; set; }
        public string Caption { get; set; }
        public Image LargeImage { get; set; }
        public Image SmallImage { get; set; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
    }
}

namespace DevExpress.XtraSplashScreen
{
    /// <summary>
    /// Shows the wait form of the given type (a plain "please wait" window when the type is not a
    /// form) over its parent form while the caller works, and closes it again.
    /// </summary>
    public class SplashScreenManager : Component
    {
        private readonly Form padre;
        private readonly Type tipo;
        private Form forma;

        public SplashScreenManager() { }
        public SplashScreenManager(Form parentForm, Type splashFormType, bool useFadeIn, bool useFadeOut)
        {
            padre = parentForm;
            tipo = splashFormType;
        }

        public bool IsSplashFormVisible => forma != null && !forma.IsDisposed && forma.Visible;

        public void ShowWaitForm()
        {
            if (IsSplashFormVisible) return;
            forma = tipo != null && typeof(Form).IsAssignableFrom(tipo) && tipo.GetConstructor(Type.EmptyTypes) != null
                ? (Form)Activator.CreateInstance(tipo)
                : FormaEspera();
            forma.ShowInTaskbar = false;
            forma.TopMost = true;
            forma.StartPosition = FormStartPosition.Manual;
            var zona = padre != null && padre.Visible ? padre.Bounds : Screen.PrimaryScreen.WorkingArea;
            forma.Location = new Point(zona.Left + (zona.Width - forma.Width) / 2, zona.Top + (zona.Height - forma.Height) / 2);
            forma.Show();
            // The caller works on this thread right after; let the window map and paint first.
            Application.DoEvents();
            forma.Refresh();
        }

        public void CloseWaitForm()
        {
            var f = forma;
            forma = null;
            if (f != null && !f.IsDisposed) f.Close();
        }

        private static Form FormaEspera()
        {
            var f = new Form { FormBorderStyle = FormBorderStyle.FixedSingle, ControlBox = false, Size = new Size(260, 80), Text = "" };
            f.Controls.Add(new Label { Text = "Por favor espere...\r\nCargando...", Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter });
            return f;
        }

        protected override void Dispose(bool disposing) { if (disposing) CloseWaitForm(); base.Dispose(disposing); }
    }
}
