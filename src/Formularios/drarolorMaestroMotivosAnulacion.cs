/*
 * Maintains the list of cancellation reasons through clsMotivosAnulacion, with a grid of every
 * stored row and a fieldset for one record. The form switches between two modes. In browse mode
 * the fieldset is disabled and Nuevo, Editar and Eliminar are active. In edit mode only Guardar
 * and Cancelar work, and BloquearControles and BloqueaMenu are always called together to make the
 * switch. The code in txtCodigo is the shared key that every handler reads to check, load, save or
 * delete a record, and documentonuevo tells Guardar whether the fields came from Nuevo. Every
 * handler catches its own exceptions and shows them in frmErrores.
 */
using System;
using System.Data;
using System.Windows.Forms;
using SELRAZO.ReglasNegocio;

namespace SELRAZO.Formularios
{
    /// <summary>
    /// Motivos de anulación (clsMotivosAnulacion): lista los motivos que se eligen al anular un
    /// producto de una cuenta y crea, cambia o elimina uno.
    /// </summary>
    public partial class drarolorMaestroMotivosAnulacion : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        // true mientras se ingresa un registro nuevo (Nuevo), false al editar uno existente.
        private bool documentonuevo = false;

        public drarolorMaestroMotivosAnulacion()
        {
            InitializeComponent();
        }

        private void drarolorMaestroMotivosAnulacion_Load(object sender, EventArgs e)
        {
            try
            {
                // The grid is filled first; if reading the list throws, the clearing and mode
                // switch below are skipped and the error form is shown instead.
                grdDatos.DataSource = clsMotivosAnulacion.Seleccionar();
                LimpiarControles();
                BloquearControles(true);
                BloqueaMenu(false);
            }
            catch (Exception ex)
            {
                // The error form is shown modally and disposed once the user closes it.
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
        }

        //--------------> Rutinas de uso comun
        public void BloquearControles(bool bloquea)
        {
            // Disabling the group disables every field inside it at once, so in browse mode
            // nothing can be typed and txtCodigo's own Enabled flag only matters in edit mode.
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
            txtCodigo.Text = "";
            txtDescripcion.Text = "";
            // New records start as active because the check is set rather than cleared.
            chkEstado.Checked = true;
        }

        /// <summary>
        /// Muestra el registro cuyo código está en txtCodigo; un código que no existe deja la
        /// ficha como estaba.
        /// </summary>
        private void CargarRegistro()
        {
            DataTable dt = new DataTable();
            try
            {
                // The code is trimmed before the lookup, so " M01 " and "M01" find the same row,
                // and only the first returned row is shown.
                dt = clsMotivosAnulacion.Seleccionar(txtCodigo.Text.Trim());
                if (dt.Rows.Count == 0) return;
                txtDescripcion.Text = dt.Rows[0]["Descripcion"].ToString();
                // A DBNull Estado short-circuits to unchecked without reaching Convert.ToBoolean.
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
                // The finally disposes the table whether the load succeeded, returned early on
                // zero rows or threw.
                dt.Dispose();
            }
        }
        //--------------> Fin de rutinas para uso comun

        private void bbNuevo_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                // The fields are unlocked and then emptied, so the user starts from a blank code
                // and description with Estado checked.
                BloquearControles(false);
                BloqueaMenu(true);
                LimpiarControles();
                documentonuevo = true;
                // Editar disables txtCodigo and nothing else re-enables it, so this line is what
                // lets a code be typed again after an edit.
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
                // Editing is refused unless the trimmed code shown is found in storage, so a code
                // that was typed but never saved cannot enter edit mode.
                if (!clsMotivosAnulacion.Existe(txtCodigo.Text.Trim()))
                {
                    MessageBox.Show("El motivo seleccionado no existe para ser editado!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                BloquearControles(false);
                BloqueaMenu(true);
                documentonuevo = false;
                // El código es la llave del registro: no cambia al editar.
                txtCodigo.Enabled = false;
                txtDescripcion.Focus();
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
                // Cancel always returns to browse mode. The fields are then emptied when the code
                // is blank or not stored, or reloaded from storage otherwise, which discards any
                // unsaved typing.
                BloquearControles(true);
                BloqueaMenu(false);
                documentonuevo = false;
                if (txtCodigo.Text.Trim() == "" || !clsMotivosAnulacion.Existe(txtCodigo.Text.Trim()))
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
                // Both checks use trimmed lengths, so "  " is rejected. " Falla " passes and is
                // stored exactly as typed, because only the code is trimmed in the save call.
                if (txtCodigo.Text.Trim().Length == 0)
                {
                    MessageBox.Show("Debe ingresar un código válido", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtCodigo.Focus();
                    return;
                }
                if (txtDescripcion.Text.Trim().Length == 0)
                {
                    MessageBox.Show("Debe ingresar una descripción válida", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtDescripcion.Focus();
                    return;
                }
                // Un código nuevo que ya existe solo se guarda si el usuario acepta actualizarlo.
                if (documentonuevo && txtCodigo.Text.Trim() != "" && clsMotivosAnulacion.Existe(txtCodigo.Text.Trim()))
                {
                    // Answering Yes falls through to the same save call used for edits, with the
                    // typed description and state.
                    if (MessageBox.Show(string.Format("El código {0} ya existe, desea actualizar el registro ?", txtCodigo.Text.Trim()), this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                        return;
                }
                // If this call throws, the form stays in edit mode, because the mode switch below
                // is never reached.
                clsMotivosAnulacion.Guardar(txtCodigo.Text.Trim(), txtDescripcion.Text, chkEstado.Checked);
                documentonuevo = false;
                // The grid is refilled and the record reloaded from storage, so the fieldset shows
                // what was actually stored before the form returns to browse mode.
                grdDatos.DataSource = clsMotivosAnulacion.Seleccionar();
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
                // A blank or unknown code ends the handler silently, with no message.
                if (txtCodigo.Text.Trim() == "" || !clsMotivosAnulacion.Existe(txtCodigo.Text.Trim())) return;
                if (MessageBox.Show(string.Format("Desea eliminar permanentemente el motivo {0} ?", txtCodigo.Text.Trim()), this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    return;
                // After the delete the fields are cleared and the grid refilled. The form stays in
                // browse mode, which is the only mode where Eliminar is enabled.
                clsMotivosAnulacion.Eliminar(txtCodigo.Text.Trim());
                LimpiarControles();
                grdDatos.DataSource = clsMotivosAnulacion.Seleccionar();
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
                // A double click first returns to browse mode, so an edit in progress is dropped
                // without asking.
                BloquearControles(true);
                BloqueaMenu(false);
                documentonuevo = false;
                DataRow fila = vwDatos.GetDataRow(vwDatos.FocusedRowHandle);
                // A null row, when no data row has focus, leaves the fieldset as it was.
                if (fila == null) return;
                // Only the Codigo column is taken from the grid; CargarRegistro reads the
                // description and state again from storage.
                txtCodigo.Text = fila["Codigo"].ToString();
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
