namespace SELRAZO
{
    /// <summary>
    /// Ventana de espera que muestra el SplashScreenManager mientras un proceso largo trabaja.
    /// </summary>
    public partial class WaitForm1 : DevExpress.XtraEditors.XtraForm
    {
        public WaitForm1()
        {
            InitializeComponent();
        }
    }
}
