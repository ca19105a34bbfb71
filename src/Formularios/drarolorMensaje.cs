using System;
using System.Windows.Forms;

namespace SELRAZO.Formularios
{
    /// <summary>
    /// Shows a notice to the user until Aceptar is pressed.
    /// </summary>
    public partial class drarolorMensaje : DevExpress.XtraEditors.XtraForm
    {
        public drarolorMensaje(string mensaje)
        {
            InitializeComponent();
            lblMensaje.Text = mensaje;
        }

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
