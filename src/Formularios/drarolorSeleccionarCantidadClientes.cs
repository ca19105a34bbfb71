using System;
using System.Windows.Forms;

namespace SELRAZO.Formularios
{
    /// <summary>
    /// Asks how many diners sit at the table. CantidadClientes is at least 1, and stays 1 when
    /// the window is closed without accepting.
    /// </summary>
    public partial class drarolorSeleccionarCantidadClientes : Form
    {
        public int CantidadClientes = 1;

        public drarolorSeleccionarCantidadClientes()
        {
            InitializeComponent();
        }

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            int cantidad;
            if (!int.TryParse(txtCantidad.Text.Trim(), out cantidad) || cantidad < 1)
            {
                MessageBox.Show("Debe ingresar una cantidad de clientes válida, por favor verifique!", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtCantidad.Focus();
                return;
            }
            CantidadClientes = cantidad;
            Close();
        }

        private void btnCancelar_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
