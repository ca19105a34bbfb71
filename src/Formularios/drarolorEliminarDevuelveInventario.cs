using System;
using System.Windows.Forms;

namespace SELRAZO.Formularios
{
    /// <summary>
    /// Asks whether the product being deleted from the order goes back to stock. DevuelveInventario
    /// is "SI" or "NO"; closing the window answers "NO".
    /// </summary>
    public partial class drarolorEliminarDevuelveInventario : Form
    {
        public string DevuelveInventario = "NO";

        public drarolorEliminarDevuelveInventario()
        {
            InitializeComponent();
        }

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            DevuelveInventario = "SI";
            Close();
        }

        private void btnCancelar_Click(object sender, EventArgs e)
        {
            DevuelveInventario = "NO";
            Close();
        }
    }
}
