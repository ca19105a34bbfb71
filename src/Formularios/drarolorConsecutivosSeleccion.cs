using System;
using System.Data;
using System.Windows.Forms;
using SELRAZO.ReglasNegocio;

namespace SELRAZO.Formularios
{
    /// <summary>
    /// Lets the user pick one of the active numbering series of a document type ("SA", "EN", ...)
    /// when there is more than one. The chosen IdConsecutivo is left in propidconsecutivo; it stays
    /// "" when the window is closed without accepting. Given the path of another company's
    /// configuration file, the series are read from that company's database.
    /// </summary>
    public partial class drarolorConsecutivosSeleccion : DevExpress.XtraEditors.XtraForm
    {
        public string propidconsecutivo = "";
        private readonly string Formulario;
        private readonly string RutaBD;

        public drarolorConsecutivosSeleccion(string paraformulario) : this(paraformulario, "")
        {
        }

        public drarolorConsecutivosSeleccion(string paraformulario, string pararutabd)
        {
            InitializeComponent();
            Formulario = paraformulario;
            RutaBD = pararutabd;
        }

        private void drarolorConsecutivosSeleccion_Load(object sender, EventArgs e)
        {
            try
            {
                cmbConsecutivo.DataSource = clsConsecutivos.SeleccionarConsecutivosFormulario(Formulario, RutaBD);
                cmbConsecutivo.ValueMember = "IdConsecutivo";
                cmbConsecutivo.DisplayMember = "Consecutivo";
                cmbConsecutivo.SelectedIndex = -1;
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
            if (cmbConsecutivo.SelectedValue == null)
            {
                MessageBox.Show("Debe seleccionar un consecutivo de la lista!", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            propidconsecutivo = cmbConsecutivo.SelectedValue.ToString();
            Close();
        }

        private void btnCancelar_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
