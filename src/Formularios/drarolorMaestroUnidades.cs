/*
 * Lists the units of measure in the grid and edits one at a time in groupControl1, reading and
 * writing through clsUnidades. The form has two modes that BloquearControles and BloqueaMenu
 * switch together: browsing, with the fields disabled and Nuevo/Editar/Eliminar on, and editing,
 * with the fields enabled and only Guardar/Cancelar on. The code in txtIdUnidad is the shared key:
 * a grid double-click, Cancelar and Guardar all reload the fields from it through CargarRegistro.
 * The documentonuevo flag tells Guardar whether the record is being created. After every save or
 * delete the grid is requeried so it matches the database.
 */
using System;
using System.Data;
using System.Windows.Forms;
using SELRAZO.ReglasNegocio;

namespace SELRAZO.Formularios
{
    /// <summary>
    /// Unidades de medida (clsUnidades): lista las unidades y crea, cambia o elimina una; la que
    /// usan las referencias no se borra.
    /// </summary>
    public partial class drarolorMaestroUnidades : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        // true mientras se ingresa un registro nuevo (Nuevo), false al editar uno existente.
        private bool documentonuevo = false;

        public drarolorMaestroUnidades()
        {
            InitializeComponent();
        }

        private void drarolorMaestroUnidades_Load(object sender, EventArgs e)
        {
            try
            {
                // The grid is filled first, then the form starts empty and in browsing mode, so
                // only Nuevo, Editar, Eliminar and Cerrar respond.
                grdDatos.DataSource = clsUnidades.Seleccionar();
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
            // Disabling the group makes every field read-only at once. txtIdUnidad has its own
            // Enabled flag on top of this: Editar turns it off and only Nuevo turns it back on.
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
            txtIdUnidad.Text = "";
            txtUnidad.Text = "";
            txtCodigoDian.Text = "";
        }

        /// <summary>
        /// Muestra el registro cuyo código está en txtIdUnidad; un código que no existe deja la
        /// ficha como estaba.
        /// </summary>
        private void CargarRegistro()
        {
            // An empty table is created up front so the finally block always has something to
            // dispose, even if Seleccionar throws.
            DataTable dt = new DataTable();
            try
            {
                // The key is trimmed before the lookup, so " KG " looks up "KG".
                dt = clsUnidades.Seleccionar(txtIdUnidad.Text.Trim());
                // When no row matches, the method returns and the fields keep whatever they showed
                // before; the finally block still disposes the table.
                if (dt.Rows.Count == 0) return;
                txtUnidad.Text = dt.Rows[0]["Unidad"].ToString();
                txtCodigoDian.Text = dt.Rows[0]["Codigo"].ToString();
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
                // Fields are cleared after unlocking and the new-record flag is set. The code box
                // is re-enabled here because a previous Editar may have left it disabled.
                LimpiarControles();
                documentonuevo = true;
                txtIdUnidad.Enabled = true;
                txtIdUnidad.Focus();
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
                // The check uses the code currently on the form, which is the last one loaded,
                // because the fields are disabled while browsing. Editing starts from the values
                // already shown.
                if (!clsUnidades.ExisteUnidad(txtIdUnidad.Text.Trim()))
                {
                    MessageBox.Show("La unidad seleccionada no existe para ser editada!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                BloquearControles(false);
                BloqueaMenu(true);
                documentonuevo = false;
                // El código es la llave del registro: no cambia al editar.
                txtIdUnidad.Enabled = false;
                txtUnidad.Focus();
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
                // Cancelar always returns to browsing mode. If there is no code, or the code is
                // not in the database (for example, a new record that was never saved), the fields
                // are cleared. Otherwise the stored record is reloaded, which discards the typed
                // changes.
                if (txtIdUnidad.Text.Trim() == "" || !clsUnidades.ExisteUnidad(txtIdUnidad.Text.Trim()))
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
                // Both code and description must be non-blank after trimming. On failure, focus
                // moves to the offending field and the form stays in editing mode so the user can
                // correct it.
                if (txtIdUnidad.Text.Trim().Length == 0)
                {
                    MessageBox.Show("Debe ingresar un código válido", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtIdUnidad.Focus();
                    return;
                }
                if (txtUnidad.Text.Trim().Length == 0)
                {
                    MessageBox.Show("Debe ingresar una descripción válida", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtUnidad.Focus();
                    return;
                }
                // Un código nuevo que ya existe solo se guarda si el usuario acepta actualizarlo.
                if (documentonuevo && txtIdUnidad.Text.Trim() != "" && clsUnidades.ExisteUnidad(txtIdUnidad.Text.Trim()))
                {
                    if (MessageBox.Show(string.Format("El código {0} ya existe, desea actualizar el registro ?", txtIdUnidad.Text.Trim()), this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                        return;
                }
                // The code and the DIAN code are trimmed but the description is passed as typed.
                // When editing, documentonuevo is false, so the same call overwrites the existing
                // code without asking.
                clsUnidades.Guardar(txtIdUnidad.Text.Trim(), txtUnidad.Text, txtCodigoDian.Text.Trim());
                documentonuevo = false;
                // The grid is requeried and the record reloaded so both show what the database now
                // holds. Only then does the form go back to browsing. If Guardar throws, the catch
                // leaves the form in editing mode with the typed values.
                grdDatos.DataSource = clsUnidades.Seleccionar();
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
                // With no code on the form, or a code the database no longer has, the click does
                // nothing and shows no message.
                if (txtIdUnidad.Text.Trim() == "" || !clsUnidades.ExisteUnidad(txtIdUnidad.Text.Trim())) return;
                // A unit that clsUnidades reports as not removable is refused with a warning
                // before any confirmation is asked.
                if (!clsUnidades.UnidadEliminable(txtIdUnidad.Text.Trim()))
                {
                    MessageBox.Show(string.Format("La unidad {0} se encuentra asociada a referencias y por lo tanto no se puede eliminar", txtIdUnidad.Text.Trim()), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (MessageBox.Show(string.Format("Desea eliminar permanentemente la unidad {0} ?", txtIdUnidad.Text.Trim()), this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    return;
                // After deleting, the fields are cleared and the grid requeried. The mode does not
                // change, because Eliminar is only enabled while browsing.
                clsUnidades.Eliminar(txtIdUnidad.Text.Trim());
                LimpiarControles();
                grdDatos.DataSource = clsUnidades.Seleccionar();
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
                // A double-click forces browsing mode and clears the new-record flag even in the
                // middle of an edit, so unsaved changes are replaced by the clicked row.
                BloquearControles(true);
                BloqueaMenu(false);
                documentonuevo = false;
                DataRow fila = vwDatos.GetDataRow(vwDatos.FocusedRowHandle);
                // GetDataRow gives null when the focused handle has no data row, such as in an
                // empty grid, and then nothing is loaded.
                if (fila == null) return;
                // Only the IdUnidad column is taken from the grid; the rest of the fields come
                // from a fresh query in CargarRegistro.
                txtIdUnidad.Text = fila["IdUnidad"].ToString();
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
