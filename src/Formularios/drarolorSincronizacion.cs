namespace SELRAZO.Formularios
{
    /// <summary>
    /// Shows the progress of the synchronisation that runs when the connection to the main server
    /// comes back (clsSincronizacion): the caller writes its message and moves the bar.
    /// </summary>
    public partial class drarolorSincronizacion : DevExpress.XtraEditors.XtraForm
    {
        public drarolorSincronizacion()
        {
            InitializeComponent();
        }
    }
}
