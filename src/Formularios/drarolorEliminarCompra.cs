using System;
using System.Windows.Forms;

namespace SELRAZO.Formularios
{
    /// <summary>
    /// Asks for the invoice number of the card-terminal purchase to delete. The dialog ends with OK only when a number was typed.
    /// </summary>
    public partial class drarolorEliminarCompra : Form
    {
        public string NumeroFactura = "";

        public drarolorEliminarCompra()
        {
            InitializeComponent();
        }

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            if (txtNumero.Text.Trim() == "")
            {
                MessageBox.Show("Debe ingresar el número, por favor verifique!", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtNumero.Focus();
                return;
            }
            NumeroFactura = txtNumero.Text.Trim();
            DialogResult = DialogResult.OK;
        }

        private void btnCancelar_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }
    }
}
