using System;
using System.Windows.Forms;

namespace SELRAZO.Formularios
{
    /// <summary>
    /// Asks why a product is taken off an order. The reason is returned in Respuesta and printed
    /// on the kitchen ticket of the deleted product; closing the window returns an empty reason.
    /// </summary>
    public partial class drarolorSeleccionarMotivoAnulacion : Form
    {
        public string Respuesta = "";

        public drarolorSeleccionarMotivoAnulacion()
        {
            InitializeComponent();
        }

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            if (txtMotivo.Text.Trim() == "")
            {
                MessageBox.Show("Debe ingresar el motivo, por favor verifique!", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtMotivo.Focus();
                return;
            }
            Respuesta = txtMotivo.Text.Trim();
            Close();
        }

        private void btnCancelar_Click(object sender, EventArgs e)
        {
            Respuesta = "";
            Close();
        }
    }
}
