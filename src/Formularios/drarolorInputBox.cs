using System;
using System.Windows.Forms;

namespace SELRAZO.Formularios
{
    /// <summary>
    /// Asks for one value. What was typed is left in Valor when Aceptar is pressed; cancelling
    /// leaves Valor empty. With ocultarTexto the value is typed behind a password character.
    /// </summary>
    public partial class drarolorInputBox : DevExpress.XtraEditors.XtraForm
    {
        public string Valor = "";

        public drarolorInputBox(string titulo, string mensaje) : this(titulo, mensaje, false)
        {
        }

        public drarolorInputBox(string titulo, string mensaje, bool ocultarTexto)
        {
            InitializeComponent();
            Text = titulo;
            lblMensaje.Text = mensaje;
            if (ocultarTexto) txtValor.Properties.PasswordChar = '*';
        }

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            Valor = txtValor.Text;
            Close();
        }

        private void btnCancelar_Click(object sender, EventArgs e)
        {
            Valor = "";
            Close();
        }
    }
}
