/*
 * Maintains gift vouchers through clsBonos. The grid lists every voucher, and double-clicking a
 * row loads it into the detail panel. The ribbon switches between browse mode (Nuevo, Editar,
 * Eliminar) and edit mode (Guardar, Cancelar). documentonuevo only changes how Guardar treats a
 * code that already exists. Saving, cancelling and picking a row all reload the panel from the
 * database through CargarRegistro, keyed by txtCodigo, so that text box is the state every handler
 * shares. Deactivation reuses Guardar with chkEstado cleared instead of deleting.
 */
using System;
using System.Data;
using System.Windows.Forms;
using SELRAZO.ReglasNegocio;

namespace SELRAZO.Formularios
{
    /// <summary>
    /// Bonos de regalo (clsBonos): lista los bonos y crea, cambia o desactiva uno; un bono nuevo
    /// sin código toma el siguiente número.
    /// </summary>
    public partial class drarolorBonos : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        // true mientras se ingresa un registro nuevo (Nuevo), false al editar uno existente.
        private bool documentonuevo = false;

        public drarolorBonos()
        {
            InitializeComponent();
        }

        private void drarolorBonos_Load(object sender, EventArgs e)
        {
            // Every handler here handles errors the same way: any exception is shown modally in
            // frmErrores, which is disposed once closed, and the form stays in whatever mode it
            // was in.
            try
            {
                // The grid gets the full list with no code filter, and the panel starts empty,
                // disabled and in browse mode.
                grdDatos.DataSource = clsBonos.Seleccionar();
                LimpiarControles();
                BloquearControles(true);
                BloqueaMenu(false);
            }
            catch (Exception ex)
            {
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
        }

        //--------------> Rutinas de uso comun
        public void BloquearControles(bool bloquea)
        {
            // groupControl1 holds the detail editors, so true makes them read-only as a block
            // while the grid stays usable.
            groupControl1.Enabled = !bloquea;
        }

        /// <summary>
        /// true deja el menú en edición (solo Guardar y Cancelar); false lo deja en consulta.
        /// </summary>
        public void BloqueaMenu(bool bloquea)
        {
            bbGuardar.Enabled = bloquea;
            bbCancelar.Enabled = bloquea;
            bbNuevo.Enabled = !bloquea;
            bbEditar.Enabled = !bloquea;
            bbEliminar.Enabled = !bloquea;
        }

        /// <summary>
        /// These are the defaults for a new voucher: zero amounts, not sold, not redeemed, active,
        /// and an expiry one year after today.
        /// </summary>
        private void LimpiarControles()
        {
            txtCodigo.Text = "";
            txtValor.EditValue = 0;
            txtValorRedimido.EditValue = 0;
            dtmFechaVencimiento.DateTime = DateTime.Today.AddYears(1);
            chkVendido.Checked = false;
            chkRedimido.Checked = false;
            chkEstado.Checked = true;
        }

        /// <summary>
        /// Muestra el registro cuyo código está en txtCodigo; un código que no existe deja la
        /// ficha como estaba.
        /// </summary>
        private void CargarRegistro()
        {
            // Created up front so the finally block always has a table to dispose, even when
            // Seleccionar throws.
            DataTable dt = new DataTable();
            try
            {
                dt = clsBonos.Seleccionar(txtCodigo.Text.Trim());
                // A code with no row returns before any field is touched, so the previous values
                // stay visible.
                if (dt.Rows.Count == 0) return;
                // Empty or NULL amounts are shown as "0", which keeps the decimal.Parse in Guardar
                // working on whatever was loaded.
                txtValor.EditValue = dt.Rows[0]["valor"].ToString() == "" ? "0" : dt.Rows[0]["valor"].ToString();
                txtValorRedimido.EditValue = dt.Rows[0]["valorredimido"].ToString() == "" ? "0" : dt.Rows[0]["valorredimido"].ToString();
                // A NULL expiry leaves the date editor at its previous value instead of clearing
                // it.
                if (dt.Rows[0]["fechavencimiento"] != DBNull.Value) dtmFechaVencimiento.DateTime = Convert.ToDateTime(dt.Rows[0]["fechavencimiento"]);
                // NULL flags read as unchecked, and the short-circuit keeps Convert.ToBoolean away
                // from DBNull.
                chkVendido.Checked = dt.Rows[0]["vendido"] != DBNull.Value && Convert.ToBoolean(dt.Rows[0]["vendido"]);
                chkRedimido.Checked = dt.Rows[0]["redimido"] != DBNull.Value && Convert.ToBoolean(dt.Rows[0]["redimido"]);
                chkEstado.Checked = dt.Rows[0]["estado"] != DBNull.Value && Convert.ToBoolean(dt.Rows[0]["estado"]);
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
        //--------------> Fin de rutinas para uso comun

        private void bbNuevo_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                BloquearControles(false);
                BloqueaMenu(true);
                LimpiarControles();
                // Setting this makes Guardar ask before saving over a typed code that already
                // exists.
                documentonuevo = true;
                txtCodigo.Enabled = true;
                txtCodigo.Focus();
            }
            catch (Exception ex)
            {
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
        }

        private void bbEditar_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                // Editing works on the values already in the panel and does not reload them, so
                // the code must match a stored voucher first.
                if (!clsBonos.Existe(txtCodigo.Text.Trim()))
                {
                    MessageBox.Show("El bono seleccionado no existe para ser editado!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                BloquearControles(false);
                BloqueaMenu(true);
                documentonuevo = false;
                // El código es la llave del registro: no cambia al editar.
                txtCodigo.Enabled = false;
            }
            catch (Exception ex)
            {
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
        }

        private void bbCancelar_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                // Cancel always returns to browse mode. The panel is then either cleared (no code,
                // or a code never saved) or reloaded from the database, which discards unsaved
                // edits.
                BloquearControles(true);
                BloqueaMenu(false);
                documentonuevo = false;
                if (txtCodigo.Text.Trim() == "" || !clsBonos.Existe(txtCodigo.Text.Trim()))
                {
                    LimpiarControles();
                    return;
                }
                CargarRegistro();
            }
            catch (Exception ex)
            {
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
        }

        private void bbGuardar_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            Guardar();
        }

        private void Guardar()
        {
            try
            {
                // A value of 0 or less stops here and leaves the form in edit mode, while text
                // that is not a number throws and goes to frmErrores.
                if (decimal.Parse(txtValor.EditValue.ToString()) <= 0)
                {
                    MessageBox.Show("Debe ingresar el valor del bono", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtValor.Focus();
                    return;
                }
                // Un código nuevo que ya existe solo se guarda si el usuario acepta actualizarlo.
                if (documentonuevo && txtCodigo.Text.Trim() != "" && clsBonos.Existe(txtCodigo.Text.Trim()))
                {
                    // Only new entries ask this; when editing, documentonuevo is false and the
                    // save goes straight through.
                    if (MessageBox.Show(string.Format("El código {0} ya existe, desea actualizar el registro ?", txtCodigo.Text.Trim()), this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                        return;
                }
                // The same call is used for new and existing vouchers and sends every field shown
                // in the panel.
                clsBonos.Guardar(txtCodigo.Text.Trim(), decimal.Parse(txtValor.EditValue.ToString()), chkEstado.Checked, decimal.Parse(txtValorRedimido.EditValue.ToString()),
                    chkVendido.Checked, chkRedimido.Checked, dtmFechaVencimiento.DateTime);
                documentonuevo = false;
                // The grid is refreshed and the panel reloaded, so it shows what was stored rather
                // than what was typed.
                grdDatos.DataSource = clsBonos.Seleccionar();
                CargarRegistro();
                BloquearControles(true);
                BloqueaMenu(false);
            }
            catch (Exception ex)
            {
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
        }

        private void bbEliminar_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                if (txtCodigo.Text.Trim() == "" || !clsBonos.Existe(txtCodigo.Text.Trim())) return;
                // el bono no se borra: queda inactivo para que no siga siendo utilizado.
                if (MessageBox.Show(string.Format("Desea desactivar el bono {0} para que no siga siendo utilizado ?", txtCodigo.Text.Trim()), this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    return;
                // Cleared so Guardar does not ask the duplicate-code question for a voucher known
                // to exist.
                documentonuevo = false;
                chkEstado.Checked = false;
                // Guardar saves all panel values with the active flag off and catches its own
                // errors, so control always reaches the refresh below. It still applies its amount
                // check and saves nothing when the value is 0 or less.
                Guardar();
                grdDatos.DataSource = clsBonos.Seleccionar();
            }
            catch (Exception ex)
            {
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
        }

        private void grdDatos_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                // Picking a row abandons any edit in progress: the form returns to browse mode
                // before loading.
                BloquearControles(true);
                BloqueaMenu(false);
                documentonuevo = false;
                // GetDataRow gives null when the focused handle is not a data row, such as on an
                // empty grid, and then nothing is loaded.
                DataRow fila = vwDatos.GetDataRow(vwDatos.FocusedRowHandle);
                if (fila == null) return;
                txtCodigo.Text = fila["codigo"].ToString();
                CargarRegistro();
            }
            catch (Exception ex)
            {
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
        }

        private void bbCerrar_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.Close();
        }
    }
}
