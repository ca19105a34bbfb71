/*
 * Maintains the country list through clsPaises. The grid shows every row, and the fieldset shows
 * one record keyed by the code in txtIdPais. BloquearControles and BloqueaMenu always switch
 * together between browse mode, with the fieldset disabled and Nuevo, Editar and Eliminar
 * available, and edit mode, with only Guardar and Cancelar. documentonuevo records whether the
 * fields came from Nuevo, and Guardar uses it to ask before reusing an existing code. Eliminar
 * never deletes a row: it saves the shown country as inactive through Guardar.
 */
using System;
using System.Data;
using System.Windows.Forms;
using SELRAZO.ReglasNegocio;

namespace SELRAZO.Formularios
{
    /// <summary>
    /// Países (clsPaises): lista los países y crea, cambia o desactiva uno.
    /// </summary>
    public partial class drarolorMaestroPaises : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        // true mientras se ingresa un registro nuevo (Nuevo), false al editar uno existente.
        private bool documentonuevo = false;

        public drarolorMaestroPaises()
        {
            InitializeComponent();
        }

        private void drarolorMaestroPaises_Load(object sender, EventArgs e)
        {
            try
            {
                // The grid is filled first; if reading the list throws, the clearing and switch to
                // browse mode are skipped.
                grdDatos.DataSource = clsPaises.Seleccionar();
                LimpiarControles();
                BloquearControles(true);
                BloqueaMenu(false);
            }
            catch (Exception ex)
            {
                // Every handler reports failures the same way: the error form is shown modally,
                // then disposed after it closes.
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
        }

        //--------------> Rutinas de uso comun
        public void BloquearControles(bool bloquea)
        {
            // Disabling the group locks the code, description and state together; in browse mode
            // none of them accepts input.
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
            txtIdPais.Text = "";
            txtPais.Text = "";
            // A cleared fieldset defaults to an active country.
            chkEstado.Checked = true;
        }

        /// <summary>
        /// Muestra el registro cuyo código está en txtIdPais; un código que no existe deja la
        /// ficha como estaba.
        /// </summary>
        private void CargarRegistro()
        {
            DataTable dt = new DataTable();
            try
            {
                // The trimmed code is looked up, so " PE " finds the row stored as "PE", and only
                // the first returned row fills the fields.
                dt = clsPaises.Seleccionar(txtIdPais.Text.Trim());
                if (dt.Rows.Count == 0) return;
                txtPais.Text = dt.Rows[0]["Pais"].ToString();
                // A DBNull Estado shows as unchecked instead of being passed to Convert.ToBoolean.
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
                // The table is disposed on every path: a filled result, an empty result that
                // returned early, or an exception.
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
                documentonuevo = true;
                // Editar leaves txtIdPais disabled, so Nuevo must turn it back on for a code to be
                // typed.
                txtIdPais.Enabled = true;
                txtIdPais.Focus();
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
                // Only a code found in storage can be edited, which keeps an unsaved, typed code
                // from entering edit mode.
                if (!clsPaises.ExistePais(txtIdPais.Text.Trim()))
                {
                    MessageBox.Show("El país seleccionado no existe para ser editado!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                BloquearControles(false);
                BloqueaMenu(true);
                documentonuevo = false;
                // El código es la llave del registro: no cambia al editar.
                txtIdPais.Enabled = false;
                txtPais.Focus();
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
                // Cancel always leaves edit mode. A blank or unknown code empties the fields, and
                // a stored code is reloaded, which discards unsaved changes.
                BloquearControles(true);
                BloqueaMenu(false);
                documentonuevo = false;
                if (txtIdPais.Text.Trim() == "" || !clsPaises.ExistePais(txtIdPais.Text.Trim()))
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
                // Trimmed lengths are checked, so a code of only spaces is rejected. The country
                // name is saved untrimmed, as typed.
                if (txtIdPais.Text.Trim().Length == 0)
                {
                    MessageBox.Show("Debe ingresar un código válido", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtIdPais.Focus();
                    return;
                }
                if (txtPais.Text.Trim().Length == 0)
                {
                    MessageBox.Show("Debe ingresar una descripción válida", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtPais.Focus();
                    return;
                }
                // Un código nuevo que ya existe solo se guarda si el usuario acepta actualizarlo.
                if (documentonuevo && txtIdPais.Text.Trim() != "" && clsPaises.ExistePais(txtIdPais.Text.Trim()))
                {
                    // Saying Yes continues to the same save call used for edits, so the existing
                    // row receives the typed values.
                    if (MessageBox.Show(string.Format("El código {0} ya existe, desea actualizar el registro ?", txtIdPais.Text.Trim()), this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                        return;
                }
                // If this call throws, the form stays in edit mode, because the switch to browse
                // mode below never runs.
                clsPaises.Guardar(txtIdPais.Text.Trim(), txtPais.Text, chkEstado.Checked);
                documentonuevo = false;
                // The grid is refilled and the record reloaded from storage, so the fieldset shows
                // the stored values once browse mode returns.
                grdDatos.DataSource = clsPaises.Seleccionar();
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
                // A blank or unknown code ends the handler without any message.
                if (txtIdPais.Text.Trim() == "" || !clsPaises.ExistePais(txtIdPais.Text.Trim())) return;
                // el país no se borra: queda inactivo para que no siga siendo utilizado.
                if (MessageBox.Show(string.Format("Desea desactivar el país {0} para que no siga siendo utilizado ?", txtIdPais.Text.Trim()), this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    return;
                // Clearing documentonuevo keeps Guardar from asking about an existing code. With
                // Estado unchecked, Guardar stores the shown country as inactive, e.g. an active
                // "PE" ends up stored inactive.
                documentonuevo = false;
                chkEstado.Checked = false;
                // Guardar validates, catches and reports its own exceptions, so a failed save does
                // not stop this handler from refilling the grid.
                Guardar();
                grdDatos.DataSource = clsPaises.Seleccionar();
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
                // A double click first returns to browse mode, dropping any edit in progress
                // without asking.
                BloquearControles(true);
                BloqueaMenu(false);
                documentonuevo = false;
                DataRow fila = vwDatos.GetDataRow(vwDatos.FocusedRowHandle);
                // When no data row has focus the row is null, and the fieldset keeps its current
                // contents.
                if (fila == null) return;
                // Only IdPais is taken from the grid; the name and state are read again from
                // storage.
                txtIdPais.Text = fila["IdPais"].ToString();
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
