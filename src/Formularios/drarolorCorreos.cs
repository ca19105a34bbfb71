/*
 * Loads and saves the mail settings for the cash-close report and the inventory report. On load,
 * the first row returned by clsCorreos.Seleccionar fills the recipient, CC and inventory boxes and
 * the send-on-cash-close check. An empty result leaves every control blank. Saving requires a
 * recipient only when cash-close mail is turned on, then passes the trimmed values to
 * clsCorreos.Guardar and keeps the form open.
 */
using System;
using System.Data;
using System.Windows.Forms;
using SELRAZO.ReglasNegocio;

namespace SELRAZO.Formularios
{
    /// <summary>
    /// Correos a los que el programa envía el cierre de caja y el informe de inventario (clsCorreos).
    /// </summary>
    public partial class drarolorCorreos : DevExpress.XtraEditors.XtraForm
    {
        public drarolorCorreos()
        {
            InitializeComponent();
        }

        private void drarolorCorreos_Load(object sender, EventArgs e)
        {
            // Created up front so the finally block always has a table to dispose, even when
            // Seleccionar throws.
            DataTable dt = new DataTable();
            try
            {
                dt = clsCorreos.Seleccionar();
                // Only the first row is read and any further rows are ignored; an empty table
                // returns here, and finally still runs.
                if (dt.Rows.Count == 0) return;
                txtDestinatario.Text = dt.Rows[0]["destinatario"].ToString();
                txtCC.Text = dt.Rows[0]["cc"].ToString();
                txtCorreoInventario.Text = dt.Rows[0]["inventario"].ToString();
                // A null value reads as unchecked instead of reaching Convert.ToBoolean.
                chkEnviaCierreCaja.Checked = dt.Rows[0]["enviacierrecaja"] != DBNull.Value && Convert.ToBoolean(dt.Rows[0]["enviacierrecaja"]);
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
                dt.Dispose();
            }
        }

        private void btnGuardar_Click(object sender, EventArgs e)
        {
            try
            {
                // A recipient made only of spaces trims to length 0 and counts as missing; CC and
                // the inventory address may stay blank.
                if (chkEnviaCierreCaja.Checked && txtDestinatario.Text.Trim().Length == 0)
                {
                    MessageBox.Show("Debe ingresar el correo destinatario para enviar el cierre de caja", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtDestinatario.Focus();
                    return;
                }
                clsCorreos.Guardar(txtDestinatario.Text.Trim(), txtCC.Text.Trim(), chkEnviaCierreCaja.Checked, txtCorreoInventario.Text.Trim());
                MessageBox.Show("La configuración de correos fue guardada", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
        }

        private void btnCerrar_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
