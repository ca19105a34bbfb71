using System;
using System.Windows.Forms;

namespace SELRAZO.Formularios
{
    /// <summary>
    /// Asks for the voucher of the QR payment of the given amount, as the customer's payment app
    /// shows it. voucher stays empty when the window is closed without one.
    /// </summary>
    public partial class drarolorValidarPagoQR : Form
    {
        public string voucher = "";

        public drarolorValidarPagoQR(decimal pValor)
        {
            InitializeComponent();
            lblValor.Text = "Valor a pagar por QR: " + pValor.ToString("c0");
        }

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            if (txtVoucher.Text.Trim() == "")
            {
                MessageBox.Show("Debe ingresar el voucher del pago, por favor verifique!", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtVoucher.Focus();
                return;
            }
            voucher = txtVoucher.Text.Trim();
            Close();
        }

        private void btnCancelar_Click(object sender, EventArgs e)
        {
            voucher = "";
            Close();
        }
    }
}
