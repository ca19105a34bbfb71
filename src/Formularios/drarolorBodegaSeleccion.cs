using System;
using System.Windows.Forms;
using SELRAZO.ReglasNegocio;

namespace SELRAZO.Formularios
{
    /// <summary>
    /// Lets the user pick the warehouse of another company (its configuration file given) that a
    /// transfer goes to. The chosen IdBodega is left in propidbodega; it stays "" when the window
    /// is closed without accepting.
    /// </summary>
    public partial class drarolorBodegaSeleccion : DevExpress.XtraEditors.XtraForm
    {
        public string propidbodega = "";
        private readonly string RutaBD;

        public drarolorBodegaSeleccion(string pararutabd)
        {
            InitializeComponent();
            RutaBD = pararutabd;
        }

        private void drarolorBodegaSeleccion_Load(object sender, EventArgs e)
        {
            try
            {
                cmbBodega.DataSource = clsBodegas.SeleccionarCombobox(RutaBD);
                cmbBodega.ValueMember = "IdBodega";
                cmbBodega.DisplayMember = "Descripcion";
                cmbBodega.SelectedIndex = -1;
            }
            catch (Exception ex)
            {
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog();
                frm.Dispose();
            }
        }

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            if (cmbBodega.SelectedValue == null)
            {
                MessageBox.Show("Debe seleccionar una bodega de la lista!", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            propidbodega = cmbBodega.SelectedValue.ToString();
            Close();
        }

        private void btnCancelar_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
