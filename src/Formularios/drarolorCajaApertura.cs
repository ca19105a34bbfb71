/*
 * Opens a cash box. Loading fills the lookup with active cash boxes and the person-in-charge box
 * with the session user's description. Choosing a cash box copies its stored base into the base
 * field. Abrir checks the choice and the base, refuses a cash box already reported open, records
 * the opening with the cash box's IdBodega, and then closes the form.
 */
using System;
using System.Data;
using System.Windows.Forms;
using SELRAZO.ReglasNegocio;

namespace SELRAZO.Formularios
{
    /// <summary>
    /// Opens a cash box for the session's user: the user picks an active cash box, its base
    /// comes from the cash box and may be changed, and the opening is recorded with the name of
    /// the person in charge.
    /// </summary>
    public partial class drarolorCajaApertura : DevExpress.XtraEditors.XtraForm
    {
        public drarolorCajaApertura()
        {
            InitializeComponent();
            this.Tag = this.Name;
        }

        private void drarolorCajaApertura_Load(object sender, EventArgs e)
        {
            try
            {
                cmbCaja.Properties.DataSource = clsCajas.SeleccionarActivos();
                cmbCaja.Properties.DisplayMember = "Caja";
                cmbCaja.Properties.ValueMember = "IdCaja";
                txtResponsable.Text = clsUsuario.descripcionusuario(drarolorLogin.IdUsuario);
            }
            catch (Exception ex)
            {
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
        }

        private void cmbCaja_EditValueChanged(object sender, EventArgs e)
        {
            try
            {
                // EditValue is null before any choice, so nothing is looked up.
                if (cmbCaja.EditValue == null) return;
                // The format "0.##" drops trailing zeros and rounds to two decimals: 150000 shows
                // as "150000" and 1234.567 as "1234.57".
                txtBase.Text = clsCajas.SeleccionarBase(cmbCaja.EditValue.ToString()).ToString("0.##");
            }
            catch (Exception ex)
            {
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
        }

        private void btnAbrir_Click(object sender, EventArgs e)
        {
            DataTable dtCaja = new DataTable();
            try
            {
                if (cmbCaja.EditValue == null || cmbCaja.EditValue.ToString() == "")
                {
                    MessageBox.Show("Seleccione la caja a abrir.", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                double lBase;
                // Zero is accepted, while negatives and text that is not a number under the
                // current culture are rejected. A failed check returns and leaves the form open.
                if (!double.TryParse(txtBase.Text, out lBase) || lBase < 0)
                {
                    MessageBox.Show("Ingrese una base válida.", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                string lsIdCaja = cmbCaja.EditValue.ToString();
                // A result of "A" is treated as already open, and any other value lets the opening
                // go ahead.
                if (clsCajas.CajaAbierta(lsIdCaja) == "A")
                {
                    MessageBox.Show(string.Format("La caja {0} ya se encuentra abierta.", lsIdCaja), Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // The cash box row supplies IdBodega for the opening record, but the base sent is
                // the edited value rather than the stored one.
                dtCaja = clsCajas.Seleccionar(lsIdCaja);
                clsCajas.AbrirCaja(dtCaja.Rows[0]["IdBodega"].ToString(), lsIdCaja, lBase, 0, drarolorLogin.IdUsuario, txtResponsable.Text.Trim());
                MessageBox.Show(string.Format("La caja {0} quedó abierta.", lsIdCaja), Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                Close();
            }
            catch (Exception ex)
            {
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
            finally
            {
                // Disposed here whether the opening succeeded, failed or returned early.
                dtCaja.Dispose();
            }
        }

        private void btnCancelar_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
