using System;
using System.Collections.Generic;
using System.Windows.Forms;
using SELRAZO.ReglasNegocio;

namespace SELRAZO.Formularios
{
    /// <summary>
    /// Lets the cashier pick which of the register's card terminals takes the charge. The dialog
    /// ends with OK and DatafonoSeleccionado set when one is picked.
    /// </summary>
    public partial class drarolorSeleccionDatafono : Form
    {
        public DatafonoInfo DatafonoSeleccionado = null;

        public drarolorSeleccionDatafono(List<DatafonoInfo> pDatafonos)
        {
            InitializeComponent();
            lstDatafonos.DisplayMember = "NombreDatafono";
            lstDatafonos.DataSource = pDatafonos;
        }

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            DatafonoSeleccionado = lstDatafonos.SelectedItem as DatafonoInfo;
            if (DatafonoSeleccionado == null) return;
            DialogResult = DialogResult.OK;
        }

        private void btnCancelar_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }
    }
}
