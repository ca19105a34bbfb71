using System;
using System.Windows.Forms;

namespace SELRAZO.Formularios
{
    /// <summary>
    /// Shows the message of an exception that a screen caught, with the messages of its inner
    /// exceptions and where it was raised.
    /// </summary>
    public partial class frmErrores : DevExpress.XtraEditors.XtraForm
    {
        public frmErrores(Exception ex)
        {
            InitializeComponent();
            lblMensaje.Text = ex.Message;
            string detalle = ex.Message;
            for (Exception interna = ex.InnerException; interna != null; interna = interna.InnerException)
                detalle += Environment.NewLine + interna.Message;
            txtDetalle.Text = detalle + Environment.NewLine + Environment.NewLine + ex.StackTrace;
        }

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
