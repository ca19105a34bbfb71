using System;
using System.Globalization;
using System.Windows.Forms;

namespace SELRAZO.Formularios
{
    /// <summary>
    /// Touch keypad for a number. It starts with the value given (amounts written with their
    /// currency format are shown as a plain number); what is accepted is left in DatoModificado,
    /// which stays empty when the keypad is closed without accepting.
    /// </summary>
    public partial class drarolorTecladoTactil : DevExpress.XtraEditors.XtraForm
    {
        public enum TipoDatos { Numeric }

        public string DatoModificado = "";

        /// <summary>
        /// The first key typed replaces the value the keypad started with.
        /// </summary>
        private bool ValorInicial = true;

        public drarolorTecladoTactil(string titulo, string valor, TipoDatos tipo)
        {
            InitializeComponent();
            lblTitulo.Text = titulo;
            decimal numero;
            if (decimal.TryParse(valor, NumberStyles.Currency, CultureInfo.CurrentCulture, out numero))
                valor = numero.ToString(CultureInfo.CurrentCulture);
            txtValor.Text = valor;
        }

        private void btnTecla_Click(object sender, EventArgs e)
        {
            if (ValorInicial) txtValor.Text = "";
            ValorInicial = false;
            txtValor.Text += ((DevExpress.XtraEditors.SimpleButton)sender).Text;
        }

        private void btnBorrar_Click(object sender, EventArgs e)
        {
            ValorInicial = false;
            if (txtValor.Text.Length > 0)
                txtValor.Text = txtValor.Text.Substring(0, txtValor.Text.Length - 1);
        }

        private void btnLimpiar_Click(object sender, EventArgs e)
        {
            txtValor.Text = "";
        }

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            decimal numero;
            if (!decimal.TryParse(txtValor.Text, NumberStyles.Number, CultureInfo.CurrentCulture, out numero))
            {
                MessageBox.Show("Ingrese un valor numérico válido.", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            DatoModificado = txtValor.Text;
            Close();
        }

        private void btnCancelar_Click(object sender, EventArgs e)
        {
            DatoModificado = "";
            Close();
        }
    }
}
