/*
 * Maintains cash registers (cajas). The grid lists every caja from clsCajas.Seleccionar, and a
 * double click loads one into the edit panel. The ribbon moves the form between a locked consult
 * state and an editable state; BloquearControles and BloqueaMenu are always called together with
 * opposite arguments, so the panel is enabled exactly when only Guardar and Cancelar are. The
 * documentonuevo flag is set by Nuevo and cleared by every other action, and it decides whether
 * Guardar asks before overwriting an existing code. Guardar also sends the caja's consecutivos
 * grid as a DataTable, and Eliminar reuses Guardar to store the caja as inactive.
 */
using System;
using System.Data;
using System.Windows.Forms;
using SELRAZO.ReglasNegocio;

namespace SELRAZO.Formularios
{
    /// <summary>
    /// Cajas registradoras (clsCajas): consecutivo de facturación, bodega, lista de precios, base y
    /// los consecutivos que puede usar cada caja; lista, crea, cambia o desactiva una.
    /// </summary>
    public partial class drarolorMaestroCajas : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        // true mientras se ingresa un registro nuevo (Nuevo), false al editar uno existente.
        private bool documentonuevo = false;

        public drarolorMaestroCajas()
        {
            InitializeComponent();
        }

        private void drarolorMaestroCajas_Load(object sender, EventArgs e)
        {
            try
            {
                // The combos are bound once here; LimpiarControles and CargarRegistro only change
                // their selection afterwards. Only the consecutivos returned for the "F" argument
                // are offered as the billing consecutivo.
                cmbIdConsecutivo.DataSource = clsConsecutivos.SeleccionarConsecutivosFormulario("F");
                cmbIdConsecutivo.ValueMember = "IdConsecutivo";
                cmbIdConsecutivo.DisplayMember = "Consecutivo";
                cmbIdBodega.DataSource = clsBodegas.SeleccionarActivos();
                cmbIdBodega.ValueMember = "IdBodega";
                cmbIdBodega.DisplayMember = "Descripcion";
                // Price lists are the fixed strings "1" to "4", not data-bound, so CargarRegistro
                // selects them by text and Guardar sends cmbIdListaPrecios.Text.
                cmbIdListaPrecios.Items.AddRange(new object[] { "1", "2", "3", "4" });
                grdDatos.DataSource = clsCajas.Seleccionar();
                LimpiarControles();
                BloquearControles(true);
                BloqueaMenu(false);
            }
            catch (Exception ex)
            {
                // Every handler reports exceptions this way: a modal frmErrores owned by this
                // form, disposed once closed, leaving the form in whatever state the failing step
                // reached.
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
        }

        //--------------> Rutinas de uso comun
        public void BloquearControles(bool bloquea)
        {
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
        /// Resets the panel to a blank caja: no consecutivo or bodega, price list "1", base 0 and
        /// active. Guardar rejects the save until both combos are picked.
        /// </summary>
        private void LimpiarControles()
        {
            txtIdCaja.Text = "";
            txtCaja.Text = "";
            txtSerial.Text = "";
            cmbIdConsecutivo.SelectedIndex = -1;
            cmbIdBodega.SelectedIndex = -1;
            cmbIdListaPrecios.SelectedItem = "1";
            txtBase.EditValue = 0;
            chkEstado.Checked = true;
            // The consecutivos grid is bound to the table clsCajas returns for an empty code, so a
            // new caja starts from that table and Guardar later sends it back.
            grdConsecutivos.DataSource = clsCajas.SeleccionarCajaConsecutivos("");
        }

        /// <summary>
        /// Muestra el registro cuyo código está en txtIdCaja; un código que no existe deja la
        /// ficha como estaba.
        /// </summary>
        private void CargarRegistro()
        {
            // dt starts as an empty table so the finally block has something to dispose even if
            // Seleccionar throws; the early return below also passes through finally.
            DataTable dt = new DataTable();
            try
            {
                dt = clsCajas.Seleccionar(txtIdCaja.Text.Trim());
                if (dt.Rows.Count == 0) return;
                txtCaja.Text = dt.Rows[0]["Caja"].ToString();
                txtSerial.Text = dt.Rows[0]["Serial"].ToString();
                cmbIdConsecutivo.SelectedValue = dt.Rows[0]["IdConsecutivo"].ToString();
                cmbIdBodega.SelectedValue = dt.Rows[0]["IdBodega"].ToString();
                // An empty price list, for example a DBNull that reads as "" through ToString,
                // falls back to "1"; a stored 3 selects item "3".
                cmbIdListaPrecios.SelectedItem = dt.Rows[0]["IdListaPrecios"].ToString() == "" ? "1" : dt.Rows[0]["IdListaPrecios"].ToString();
                // An empty Base likewise shows as "0". The value stays text here, and Guardar
                // parses it with decimal.Parse.
                txtBase.EditValue = dt.Rows[0]["Base"].ToString() == "" ? "0" : dt.Rows[0]["Base"].ToString();
                // The DBNull test comes first because Convert.ToBoolean throws on DBNull, so a
                // null Estado shows as inactive.
                chkEstado.Checked = dt.Rows[0]["Estado"] != DBNull.Value && Convert.ToBoolean(dt.Rows[0]["Estado"]);
                // The grid is replaced with this caja's own consecutivos, which Guardar will send
                // back with the caja.
                grdConsecutivos.DataSource = clsCajas.SeleccionarCajaConsecutivos(txtIdCaja.Text.Trim());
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
                // Marks a new record so Guardar asks before overwriting an existing code. The code
                // box is re-enabled because Editar disables it.
                documentonuevo = true;
                txtIdCaja.Enabled = true;
                txtIdCaja.Focus();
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
                // Editing needs a code that is already stored; an empty or unsaved code stops here
                // with a message.
                if (!clsCajas.ExisteCaja(txtIdCaja.Text.Trim()))
                {
                    MessageBox.Show("La caja seleccionada no existe para ser editada!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                BloquearControles(false);
                BloqueaMenu(true);
                documentonuevo = false;
                // El código es la llave del registro: no cambia al editar.
                txtIdCaja.Enabled = false;
                txtCaja.Focus();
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
                BloquearControles(true);
                BloqueaMenu(false);
                documentonuevo = false;
                // An empty or never-saved code leaves nothing to restore, so the panel is blanked.
                // Otherwise CargarRegistro rereads the stored values over any unsaved edits.
                if (txtIdCaja.Text.Trim() == "" || !clsCajas.ExisteCaja(txtIdCaja.Text.Trim()))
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
                // The checks run in order and stop at the first failure. Nothing is saved, and the
                // form stays in edit mode.
                if (txtIdCaja.Text.Trim().Length == 0)
                {
                    MessageBox.Show("Debe ingresar un código válido", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtIdCaja.Focus();
                    return;
                }
                if (txtCaja.Text.Trim().Length == 0)
                {
                    MessageBox.Show("Debe ingresar una descripción válida", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtCaja.Focus();
                    return;
                }
                // SelectedValue is null while SelectedIndex is -1, which is how LimpiarControles
                // leaves both combos.
                if (cmbIdConsecutivo.SelectedValue == null || cmbIdBodega.SelectedValue == null)
                {
                    MessageBox.Show("Debe seleccionar el consecutivo de facturación y la bodega de la caja", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // Un código nuevo que ya existe solo se guarda si el usuario acepta actualizarlo.
                if (documentonuevo && txtIdCaja.Text.Trim() != "" && clsCajas.ExisteCaja(txtIdCaja.Text.Trim()))
                {
                    if (MessageBox.Show(string.Format("El código {0} ya existe, desea actualizar el registro ?", txtIdCaja.Text.Trim()), this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                        return;
                }
                // Commits a cell still being edited in the consecutivos view into its DataTable;
                // otherwise that last change would not be in the table sent below.
                vwConsecutivos.UpdateCurrentRow();
                // The base goes through decimal.Parse of the shown value; text that does not parse
                // throws, ends in the error window and saves nothing. The DataTable is whichever
                // one grdConsecutivos was last bound to in LimpiarControles or CargarRegistro.
                clsCajas.Guardar(txtIdCaja.Text.Trim(), txtCaja.Text, chkEstado.Checked, cmbIdConsecutivo.SelectedValue.ToString(), cmbIdBodega.SelectedValue.ToString(),
                    cmbIdListaPrecios.Text, decimal.Parse(txtBase.EditValue.ToString()), (DataTable)grdConsecutivos.DataSource, txtSerial.Text);
                documentonuevo = false;
                // After saving, the list is refreshed and the record reread so the panel shows
                // what was stored, then the form returns to consult mode.
                grdDatos.DataSource = clsCajas.Seleccionar();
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
                // Nothing happens without a stored code to deactivate.
                if (txtIdCaja.Text.Trim() == "" || !clsCajas.ExisteCaja(txtIdCaja.Text.Trim())) return;
                // la caja no se borra: queda inactivo para que no siga siendo utilizado.
                if (MessageBox.Show(string.Format("Desea desactivar la caja {0} para que no siga siendo utilizado ?", txtIdCaja.Text.Trim()), this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    return;
                // With documentonuevo false, Guardar skips the duplicate-code question. Unchecking
                // Estado makes it store the caja as inactive, still subject to Guardar's other
                // checks.
                documentonuevo = false;
                chkEstado.Checked = false;
                Guardar();
                // Guardar refreshes the list only on success; this refresh also runs when Guardar
                // stopped at a check.
                grdDatos.DataSource = clsCajas.Seleccionar();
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
                // A double click leaves edit mode and clears the new-record flag before loading,
                // so unsaved panel changes are replaced by the chosen row.
                BloquearControles(true);
                BloqueaMenu(false);
                documentonuevo = false;
                DataRow fila = vwDatos.GetDataRow(vwDatos.FocusedRowHandle);
                // GetDataRow gives null when no data row is focused, for example when the grid is
                // empty.
                if (fila == null) return;
                txtIdCaja.Text = fila["IdCaja"].ToString();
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
