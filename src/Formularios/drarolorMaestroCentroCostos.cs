/*
 * Maintains cost centres. The grid lists every centre from clsCentroCostos.Seleccionar, a double
 * click loads one into the panel, and Nuevo, Editar, Guardar and Cancelar switch between the
 * locked and editable panel through BloquearControles and BloqueaMenu, which are always called
 * together. Each centre may name an optional parent chosen in cmbIdPadre, a drop-down list that
 * admits only listed centres. documentonuevo, set only by Nuevo, makes Guardar ask before
 * overwriting an existing code. Eliminar deletes a centre only when clsCentroCostos reports it
 * eliminable; otherwise it unchecks Estado and saves through Guardar, so the record stays but
 * inactive.
 */
using System;
using System.Data;
using System.Windows.Forms;
using SELRAZO.ReglasNegocio;

namespace SELRAZO.Formularios
{
    /// <summary>
    /// Centros de costos (clsCentroCostos): lista los centros y crea, cambia o elimina uno; uno que
    /// otras tablas usan queda inactivo.
    /// </summary>
    public partial class drarolorMaestroCentroCostos : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        // true mientras se ingresa un registro nuevo (Nuevo), false al editar uno existente.
        private bool documentonuevo = false;

        public drarolorMaestroCentroCostos()
        {
            InitializeComponent();
        }

        private void drarolorMaestroCentroCostos_Load(object sender, EventArgs e)
        {
            try
            {
                // Parent choices come from SeleccionarCombobox and are bound once. The value
                // member is IdCentroCosto, so CargarRegistro selects a parent by its code.
                cmbIdPadre.DataSource = clsCentroCostos.SeleccionarCombobox();
                cmbIdPadre.ValueMember = "IdCentroCosto";
                cmbIdPadre.DisplayMember = "CentroCosto";
                grdDatos.DataSource = clsCentroCostos.Seleccionar();
                LimpiarControles();
                BloquearControles(true);
                BloqueaMenu(false);
            }
            catch (Exception ex)
            {
                // Every handler reports exceptions this way: a modal frmErrores owned by this
                // form, disposed once closed.
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
        }

        //--------------> Rutinas de uso comun
        public void BloquearControles(bool bloquea)
        {
            // true disables groupControl1 and every control inside it.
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

        private void LimpiarControles()
        {
            txtIdCentroCosto.Text = "";
            txtCentroCosto.Text = "";
            // No parent is selected, and Guardar never requires one.
            cmbIdPadre.SelectedIndex = -1;
            chkEstado.Checked = true;
        }

        /// <summary>
        /// Muestra el registro cuyo código está en txtIdCentroCosto; un código que no existe deja la
        /// ficha como estaba.
        /// </summary>
        private void CargarRegistro()
        {
            // dt starts as an empty table so the finally block can dispose it even if Seleccionar
            // throws or the early return is taken.
            DataTable dt = new DataTable();
            try
            {
                dt = clsCentroCostos.Seleccionar(txtIdCentroCosto.Text.Trim());
                if (dt.Rows.Count == 0) return;
                txtCentroCosto.Text = dt.Rows[0]["CentroCosto"].ToString();
                // The parent is cleared first so a record with an empty IdPadre does not keep the
                // previous selection. For example, loading a centre with parent "01" after one
                // with none selects "01", and the reverse order leaves the combo blank.
                cmbIdPadre.SelectedIndex = -1;
                if (dt.Rows[0]["IdPadre"].ToString() != "") cmbIdPadre.SelectedValue = dt.Rows[0]["IdPadre"].ToString();
                // The DBNull test comes first because Convert.ToBoolean throws on DBNull, so a
                // null Estado shows as inactive.
                chkEstado.Checked = dt.Rows[0]["Estado"] != DBNull.Value && Convert.ToBoolean(dt.Rows[0]["Estado"]);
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
                // Marks a new record for Guardar's duplicate-code question. The code box is
                // re-enabled because Editar disables it.
                documentonuevo = true;
                txtIdCentroCosto.Enabled = true;
                txtIdCentroCosto.Focus();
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
                // Editing needs a code already stored; an empty or unsaved code stops here with a
                // message.
                if (!clsCentroCostos.ExisteCentroCostos(txtIdCentroCosto.Text.Trim()))
                {
                    MessageBox.Show("El centro de costos seleccionado no existe para ser editado!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                BloquearControles(false);
                BloqueaMenu(true);
                documentonuevo = false;
                // El código es la llave del registro: no cambia al editar.
                txtIdCentroCosto.Enabled = false;
                txtCentroCosto.Focus();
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
                // With nothing stored to restore, the panel is blanked. Otherwise the stored
                // values are reread over unsaved edits.
                if (txtIdCentroCosto.Text.Trim() == "" || !clsCentroCostos.ExisteCentroCostos(txtIdCentroCosto.Text.Trim()))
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
                // The checks stop at the first failure and focus the field at fault; the form
                // stays in edit mode with nothing saved.
                if (txtIdCentroCosto.Text.Trim().Length == 0)
                {
                    MessageBox.Show("Debe ingresar un código válido", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtIdCentroCosto.Focus();
                    return;
                }
                if (txtCentroCosto.Text.Trim().Length == 0)
                {
                    MessageBox.Show("Debe ingresar una descripción válida", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtCentroCosto.Focus();
                    return;
                }
                // Un código nuevo que ya existe solo se guarda si el usuario acepta actualizarlo.
                if (documentonuevo && txtIdCentroCosto.Text.Trim() != "" && clsCentroCostos.ExisteCentroCostos(txtIdCentroCosto.Text.Trim()))
                {
                    if (MessageBox.Show(string.Format("El código {0} ya existe, desea actualizar el registro ?", txtIdCentroCosto.Text.Trim()), this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                        return;
                }
                // The parent goes to clsCentroCostos.Guardar as the cmbIdPadre control itself, not
                // a selected value, with the literal 0 as the last argument.
                clsCentroCostos.Guardar(txtIdCentroCosto.Text.Trim(), txtCentroCosto.Text, cmbIdPadre, chkEstado.Checked, 0);
                documentonuevo = false;
                // After saving, the list is refreshed and the record reread so the panel shows
                // what was stored.
                grdDatos.DataSource = clsCentroCostos.Seleccionar();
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
                // Nothing happens without a stored code.
                if (txtIdCentroCosto.Text.Trim() == "" || !clsCentroCostos.ExisteCentroCostos(txtIdCentroCosto.Text.Trim())) return;
                // Only a centre that clsCentroCostos reports as eliminable is removed for good,
                // and only after confirmation.
                if (clsCentroCostos.CentroCostosEliminable(txtIdCentroCosto.Text.Trim()))
                {
                    if (MessageBox.Show(string.Format("Desea eliminar permanentemente el centro de costos {0} ?", txtIdCentroCosto.Text.Trim()), this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                        return;
                    clsCentroCostos.Eliminar(txtIdCentroCosto.Text.Trim());
                    // The deleted code no longer exists, so the panel is blanked while the form
                    // stays in consult mode.
                    LimpiarControles();
                }
                else
                {
                    // Un registro que otras tablas usan no se borra: queda inactivo.
                    if (MessageBox.Show(string.Format("El centro de costos {0} se encuentra asociado en otras tablas y por lo tanto no se puede eliminar, desea desactivarlo para que no siga siendo utilizado ?", txtIdCentroCosto.Text.Trim()), this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                        return;
                    // documentonuevo false skips Guardar's duplicate-code question. The unchecked
                    // Estado makes Guardar store the centre as inactive, still subject to its
                    // other checks.
                    documentonuevo = false;
                    chkEstado.Checked = false;
                    Guardar();
                }
                // Refreshes the list after either branch, including when Guardar stopped at a
                // check.
                grdDatos.DataSource = clsCentroCostos.Seleccionar();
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
                // A double click leaves edit mode and clears the new-record flag, so unsaved panel
                // changes are replaced by the chosen row.
                BloquearControles(true);
                BloqueaMenu(false);
                documentonuevo = false;
                DataRow fila = vwDatos.GetDataRow(vwDatos.FocusedRowHandle);
                if (fila == null) return;
                // The list from Seleccionar() names its code column "Código", unlike the
                // per-record table that CargarRegistro reads. A null row, meaning no data row is
                // focused, stops above.
                txtIdCentroCosto.Text = fila["Código"].ToString();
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
