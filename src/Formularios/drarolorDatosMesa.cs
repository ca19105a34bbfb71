using System;
using System.Windows.Forms;

namespace SELRAZO.Formularios
{
    /// <summary>
    /// Edits the name shown for a table. DatoModificado holds the new name when it is accepted,
    /// and stays empty when the window is closed without accepting.
    /// </summary>
    public partial class drarolorDatosMesa : Form
    {
        public string DatoModificado = "";

        public drarolorDatosMesa(string pCodigoMesa, string pNombreMesa)
        {
            InitializeComponent();
            lblMesa.Text = "Mesa: " + pCodigoMesa;
            txtNombre.Text = pNombreMesa;
        }

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            DatoModificado = txtNombre.Text.Trim();
            Close();
        }

        private void btnCancelar_Click(object sender, EventArgs e)
        {
            DatoModificado = "";
            Close();
        }
    }
}
