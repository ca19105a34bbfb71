/*
 * Checks the password typed for the fixed user id with clsSeguridad.ValidarUsuario and puts the
 * result in the public Respuesta field, which the caller reads after the dialog closes. The
 * designer wires Enter to Aceptar and Escape to Cancelar.
 */
using System;
using System.Data;
using System.Windows.Forms;
using SELRAZO.ReglasNegocio;

namespace SELRAZO.Formularios
{
    /// <summary>
    /// Asks for the password of the given cashier before a table is opened. Respuesta is "OK"
    /// only when the password is right; closing the window leaves it empty.
    /// </summary>
    public partial class drarolorConfirmarClaveCajero : Form
    {
        public string Respuesta = "";

        string IdUsuario = "";

        public drarolorConfirmarClaveCajero(string pIdUsuario)
        {
            InitializeComponent();
            IdUsuario = pIdUsuario;
            lblUsuario.Text = "Usuario: " + pIdUsuario;
        }

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            DataTable dtUsuario = new DataTable();
            try
            {
                dtUsuario = clsSeguridad.ValidarUsuario(IdUsuario, txtClave.Text);
                // A result table with no rows counts as a wrong password. The box is cleared and
                // refocused so the user can try again while the dialog stays open.
                if (dtUsuario.Rows.Count == 0)
                {
                    MessageBox.Show("Contraseña incorrecta, por favor verifique!", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtClave.Text = "";
                    txtClave.Focus();
                    return;
                }
                Respuesta = "OK";
                Close();
            }
            catch (Exception ex)
            {
                // Any exception from the check is shown in frmErrores, and the dialog stays open
                // with Respuesta unchanged.
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
            finally
            {
                // This runs on every path, including the early return, so the table is always
                // disposed.
                dtUsuario.Dispose();
            }
        }

        private void btnCancelar_Click(object sender, EventArgs e)
        {
            Respuesta = "";
            Close();
        }
    }
}
