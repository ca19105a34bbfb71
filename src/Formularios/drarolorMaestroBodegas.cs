/*
 * Keeps the warehouse master list through clsBodegas: on load the grid is filled and the detail
 * panel is locked in browse mode. Nuevo and Editar unlock the panel and switch the ribbon to
 * Guardar and Cancelar only; Guardar, Cancelar and a grid double-click bring it back to browse
 * mode. The documentonuevo flag is set only by Nuevo and cleared by every other action, and it
 * decides whether Guardar asks before overwriting a code that already exists. Eliminar reuses
 * Guardar with the Activo box cleared. Every handler sends exceptions to a modal frmErrores dialog
 * and disposes that dialog after it closes.
 */
using System;
using System.Data;
using System.Windows.Forms;
using SELRAZO.ReglasNegocio;

namespace SELRAZO.Formularios
{
    /// <summary>
    /// Bodegas (clsBodegas): lista las bodegas y crea, cambia o desactiva una.
    /// </summary>
    public partial class drarolorMaestroBodegas : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        // true mientras se ingresa un registro nuevo (Nuevo), false al editar uno existente.
        private bool documentonuevo = false;

        public drarolorMaestroBodegas()
        {
            InitializeComponent();
        }

        private void drarolorMaestroBodegas_Load(object sender, EventArgs e)
        {
            try
            {
                grdDatos.DataSource = clsBodegas.Seleccionar();
                // The grid is bound first, then the panel is cleared and locked, so the form opens
                // empty in browse mode with Activo checked.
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
            // Disabling the group control disables every editor inside it at once, so passing true
            // makes the whole panel read-only.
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
            txtIdBodega.Text = "";
            txtDescripcion.Text = "";
            txtEmail.Text = "";
            // Records typed after Nuevo start as active unless the user clears the box.
            chkEstado.Checked = true;
        }

        /// <summary>
        /// Muestra el registro cuyo código está en txtIdBodega; un código que no existe deja la
        /// ficha como estaba.
        /// </summary>
        private void CargarRegistro()
        {
            // Created here so the finally block always has a table to dispose, even when the query
            // throws before the assignment.
            DataTable dt = new DataTable();
            try
            {
                dt = clsBodegas.Seleccionar(txtIdBodega.Text.Trim());
                if (dt.Rows.Count == 0) return;
                txtDescripcion.Text = dt.Rows[0]["Descripcion"].ToString();
                txtEmail.Text = dt.Rows[0]["email"].ToString();
                // A null Estado shows as inactive, because Convert.ToBoolean would throw on
                // DBNull.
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
                documentonuevo = true;
                // The code box opens only for a new record, so an existing record's key cannot be
                // changed through this path.
                txtIdBodega.Enabled = true;
                txtIdBodega.Focus();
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
                // The check uses the code currently shown, so Editar is refused until a stored
                // record has been loaded by a double-click or a save.
                if (!clsBodegas.ExisteBodega(txtIdBodega.Text.Trim()))
                {
                    MessageBox.Show("La bodega seleccionada no existe para ser editada!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                BloquearControles(false);
                BloqueaMenu(true);
                documentonuevo = false;
                // El código es la llave del registro: no cambia al editar.
                txtIdBodega.Enabled = false;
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
                BloquearControles(true);
                BloqueaMenu(false);
                documentonuevo = false;
                // Cancel shows the stored copy of the current code, discarding unsaved edits. For
                // example, after Nuevo with "B9" typed but never saved, ExisteBodega is false and
                // the panel is cleared instead.
                if (txtIdBodega.Text.Trim() == "" || !clsBodegas.ExisteBodega(txtIdBodega.Text.Trim()))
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
                // Both checks use trimmed text, so a value made only of spaces is rejected just
                // like an empty one.
                if (txtIdBodega.Text.Trim().Length == 0)
                {
                    MessageBox.Show("Debe ingresar un código válido", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtIdBodega.Focus();
                    return;
                }
                if (txtDescripcion.Text.Trim().Length == 0)
                {
                    MessageBox.Show("Debe ingresar una descripción válida", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtDescripcion.Focus();
                    return;
                }
                // Un código nuevo que ya existe solo se guarda si el usuario acepta actualizarlo.
                if (documentonuevo && txtIdBodega.Text.Trim() != "" && clsBodegas.ExisteBodega(txtIdBodega.Text.Trim()))
                {
                    // Only a new entry reaches this question; while editing, overwriting the
                    // record is the intended result.
                    if (MessageBox.Show(string.Format("El código {0} ya existe, desea actualizar el registro ?", txtIdBodega.Text.Trim()), this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                        return;
                }
                // Only the code is trimmed; the description and email are sent exactly as typed.
                clsBodegas.Guardar(txtIdBodega.Text.Trim(), txtDescripcion.Text, chkEstado.Checked, txtEmail.Text);
                // The flag is cleared before refreshing, so a later Guardar treats the record as
                // existing. The grid and panel are then reloaded from storage to show what was
                // actually saved.
                documentonuevo = false;
                grdDatos.DataSource = clsBodegas.Seleccionar();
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
                // A blank or unknown code makes Eliminar do nothing, with no message.
                if (txtIdBodega.Text.Trim() == "" || !clsBodegas.ExisteBodega(txtIdBodega.Text.Trim())) return;
                // la bodega no se borra: queda inactivo para que no siga siendo utilizado.
                if (MessageBox.Show(string.Format("Desea desactivar la bodega {0} para que no siga siendo utilizado ?", txtIdBodega.Text.Trim()), this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    return;
                // Clearing the flag keeps Guardar from asking its overwrite question. Guardar's
                // checks still run, so a blank description stops the deactivation with a warning.
                // Guardar also catches its own errors, so a failed save does not reach this
                // handler's catch.
                documentonuevo = false;
                chkEstado.Checked = false;
                Guardar();
                grdDatos.DataSource = clsBodegas.Seleccionar();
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
                // A double-click drops any edit in progress without saving and returns to browse
                // mode before loading the chosen row.
                BloquearControles(true);
                BloqueaMenu(false);
                documentonuevo = false;
                DataRow fila = vwDatos.GetDataRow(vwDatos.FocusedRowHandle);
                // With no data row under focus, for example on an empty grid, the panel keeps
                // whatever it showed.
                if (fila == null) return;
                // Only the key is taken from the grid row; CargarRegistro then reads the rest of
                // the record from storage.
                txtIdBodega.Text = fila["IdBodega"].ToString();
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
