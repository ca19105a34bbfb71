using System;
using System.Windows.Forms;
using SELRAZO.ReglasNegocio;

namespace SELRAZO.Formularios
{
    /// <summary>
    /// The second login that the permission checks ask for: another user authorizes an action
    /// with user and password. IdUsuario and ClaveUsuario are left filled only when they are
    /// valid; cancelling leaves them empty.
    /// </summary>
    public partial class drarolorLogin2 : DevExpress.XtraEditors.XtraForm
    {
        public string IdUsuario = "";
        public string ClaveUsuario = "";

        public drarolorLogin2()
        {
            InitializeComponent();
        }

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            try
            {
                if (!clsUsuario.ValidarUsuario(txtUsuario.Text.Trim(), txtClave.Text))
                {
                    MessageBox.Show("Usuario o contraseña incorrectos, o el usuario está inactivo.", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtClave.Text = "";
                    return;
                }
                IdUsuario = txtUsuario.Text.Trim();
                ClaveUsuario = txtClave.Text;
                Close();
            }
            catch (Exception ex)
            {
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
        }

        private void btnCancelar_Click(object sender, EventArgs e)
        {
            IdUsuario = "";
            ClaveUsuario = "";
            Close();
        }
    }
}
