using System;
using System.Windows.Forms;

namespace SELRAZO.Formularios
{
    /// <summary>
    /// Asks a yes/no question; the answer is left in Respuesta as "SI" or "NO". Closing the
    /// window without answering leaves "NO".
    /// </summary>
    public partial class drarolorMensajeConfirmar : DevExpress.XtraEditors.XtraForm
    {
        public string Respuesta = "NO";

        public drarolorMensajeConfirmar(string mensaje)
        {
            InitializeComponent();
            lblMensaje.Text = mensaje;
        }

        private void btnSi_Click(object sender, EventArgs e)
        {
            Respuesta = "SI";
            Close();
        }

        private void btnNo_Click(object sender, EventArgs e)
        {
            Respuesta = "NO";
            Close();
        }
    }
}
