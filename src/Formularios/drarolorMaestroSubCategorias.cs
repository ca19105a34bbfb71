/*
 * Maintains subcategory records through one form that switches between a view mode and an edit
 * mode. Load fills the group list and the grid. A grid double-click or a save puts a code in
 * txtIdSubcategoria, and CargarRegistro fills the other fields from clsSubCategoria, reloading the
 * subgroup list for that group before choosing the subgroup. Nuevo and Editar unlock the fields
 * and leave only Guardar and Cancelar enabled, and Guardar and Cancelar lock them again.
 * documentonuevo is the only state kept between handlers and decides whether Guardar asks before
 * overwriting an existing code.
 */
using System;
using System.Data;
using System.Windows.Forms;
using SELRAZO.ReglasNegocio;

namespace SELRAZO.Formularios
{
    /// <summary>
    /// Subcategorías (clsSubCategoria): cada una pertenece a un grupo y un subgrupo; lista, crea,
    /// cambia o desactiva una.
    /// </summary>
    public partial class drarolorMaestroSubCategorias : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        // true mientras se ingresa un registro nuevo (Nuevo), false al editar uno existente.
        private bool documentonuevo = false;

        public drarolorMaestroSubCategorias()
        {
            InitializeComponent();
        }

        private void drarolorMaestroSubCategorias_Load(object sender, EventArgs e)
        {
            try
            {
                // Only active groups are offered, and their columns are named "Código" and
                // "Descripción", unlike the subgroup columns set in CargarSubgrupos.
                cmbIdGrupo.DataSource = clsGrupos.SeleccionarActivos();
                cmbIdGrupo.ValueMember = "Código";
                cmbIdGrupo.DisplayMember = "Descripción";
                grdDatos.DataSource = clsSubCategoria.Seleccionar();
                // The form opens empty and in view mode: fields locked, and only Nuevo, Editar,
                // Eliminar and Cerrar usable.
                LimpiarControles();
                BloquearControles(true);
                BloqueaMenu(false);
            }
            catch (Exception ex)
            {
                // Every handler reports a failure the same way: it shows frmErrores modally over
                // this form and disposes it once closed.
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
        }

        //--------------> Rutinas de uso comun
        public void BloquearControles(bool bloquea)
        {
            // Disabling the group box disables every field inside it at once, so the fields are
            // locked or unlocked as one.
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
            txtIdSubcategoria.Text = "";
            txtCategoria.Text = "";
            // Index -1 leaves no group chosen, and nulling the subgroup source empties that list
            // until a group is picked again.
            cmbIdGrupo.SelectedIndex = -1;
            cmbIdSubgrupo.DataSource = null;
            // New records start out active.
            chkEstado.Checked = true;
        }

        /// <summary>
        /// Muestra el registro cuyo código está en txtIdSubcategoria; un código que no existe deja la
        /// ficha como estaba.
        /// </summary>
        private void CargarRegistro()
        {
            DataTable dt = new DataTable();
            try
            {
                dt = clsSubCategoria.Seleccionar(txtIdSubcategoria.Text.Trim());
                // An unknown code returns early, so the other fields keep whatever they showed
                // before.
                if (dt.Rows.Count == 0) return;
                txtCategoria.Text = dt.Rows[0]["categoria"].ToString();
                cmbIdGrupo.SelectedValue = dt.Rows[0]["idgrupo"].ToString();
                // Setting SelectedValue in code does not raise SelectionChangeCommitted, so the
                // subgroups for the loaded group must be loaded here before the subgroup can be
                // selected.
                CargarSubgrupos();
                cmbIdSubgrupo.SelectedValue = dt.Rows[0]["idsubgrupo"].ToString();
                // A null estado shows as inactive.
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
                documentonuevo = true;
                // The code field is re-enabled here because Editar leaves it disabled.
                txtIdSubcategoria.Enabled = true;
                txtIdSubcategoria.Focus();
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
                // Editar works on whatever code is in the field, so a record must have been loaded
                // or typed first.
                if (!clsSubCategoria.Existe(txtIdSubcategoria.Text.Trim()))
                {
                    MessageBox.Show("La subcategoría seleccionada no existe para ser editada!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                BloquearControles(false);
                BloqueaMenu(true);
                documentonuevo = false;
                // El código es la llave del registro: no cambia al editar.
                txtIdSubcategoria.Enabled = false;
                txtCategoria.Focus();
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
                // Cancelling a new entry leaves a code that is empty or not stored, so the form is
                // cleared. Otherwise the stored record is reloaded, discarding the edits.
                if (txtIdSubcategoria.Text.Trim() == "" || !clsSubCategoria.Existe(txtIdSubcategoria.Text.Trim()))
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
                // Checks run in this order and stop at the first failure: code, description, then
                // both combos.
                if (txtIdSubcategoria.Text.Trim().Length == 0)
                {
                    MessageBox.Show("Debe ingresar un código válido", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtIdSubcategoria.Focus();
                    return;
                }
                if (txtCategoria.Text.Trim().Length == 0)
                {
                    MessageBox.Show("Debe ingresar una descripción válida", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtCategoria.Focus();
                    return;
                }
                // CargarSubgrupos leaves no subgroup selected, so a user who changes the group
                // must pick a subgroup again before saving.
                if (cmbIdGrupo.SelectedValue == null || cmbIdSubgrupo.SelectedValue == null)
                {
                    MessageBox.Show("Debe seleccionar el grupo y el subgrupo", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // Un código nuevo que ya existe solo se guarda si el usuario acepta actualizarlo.
                if (documentonuevo && txtIdSubcategoria.Text.Trim() != "" && clsSubCategoria.Existe(txtIdSubcategoria.Text.Trim()))
                {
                    if (MessageBox.Show(string.Format("El código {0} ya existe, desea actualizar el registro ?", txtIdSubcategoria.Text.Trim()), this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                        return;
                }
                // The code is trimmed before saving but the description is passed as typed. The
                // same call both inserts and updates.
                clsSubCategoria.Guardar(txtIdSubcategoria.Text.Trim(), txtCategoria.Text, cmbIdGrupo.SelectedValue.ToString(), cmbIdSubgrupo.SelectedValue.ToString(), chkEstado.Checked);
                documentonuevo = false;
                grdDatos.DataSource = clsSubCategoria.Seleccionar();
                // Reloading shows the record as stored, with the same code still in
                // txtIdSubcategoria.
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
                // Eliminar is usable only in view mode, so the fields hold the loaded record. It
                // does nothing without a stored code.
                if (txtIdSubcategoria.Text.Trim() == "" || !clsSubCategoria.Existe(txtIdSubcategoria.Text.Trim())) return;
                // la subcategoría no se borra: queda inactivo para que no siga siendo utilizado.
                if (MessageBox.Show(string.Format("Desea desactivar la subcategoría {0} para que no siga siendo utilizado ?", txtIdSubcategoria.Text.Trim()), this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    return;
                // Clearing the flag stops Guardar from asking the overwrite question for this
                // existing code.
                documentonuevo = false;
                chkEstado.Checked = false;
                // Saving the displayed record with the active box unchecked is what deactivates
                // it. If Guardar's checks fail, nothing is stored.
                Guardar();
                grdDatos.DataSource = clsSubCategoria.Seleccionar();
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
                // A double-click drops any edit in progress without asking and returns the form to
                // view mode.
                BloquearControles(true);
                BloqueaMenu(false);
                documentonuevo = false;
                DataRow fila = vwDatos.GetDataRow(vwDatos.FocusedRowHandle);
                // GetDataRow gives null when no data row has focus, for example on an empty grid.
                if (fila == null) return;
                txtIdSubcategoria.Text = fila["idsubcategoria"].ToString();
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

        /// <summary>
        /// Los subgrupos que se ofrecen son los del grupo elegido.
        /// </summary>
        private void CargarSubgrupos()
        {
            // The list is emptied first, so it stays empty when no group is chosen.
            cmbIdSubgrupo.DataSource = null;
            if (cmbIdGrupo.SelectedValue == null) return;
            cmbIdSubgrupo.DataSource = clsSubgrupos.SeleccionarIdGrupo(cmbIdGrupo.SelectedValue.ToString());
            cmbIdSubgrupo.ValueMember = "IdSubgrupo";
            cmbIdSubgrupo.DisplayMember = "Subgrupo";
            // No subgroup is chosen automatically, so the user or CargarRegistro must pick one.
            cmbIdSubgrupo.SelectedIndex = -1;
        }

        /// <summary>
        /// Raised only when the user picks a group, so each new choice reloads the subgroups and
        /// discards the earlier subgroup selection.
        /// </summary>
        private void cmbIdGrupo_SelectionChangeCommitted(object sender, EventArgs e)
        {
            try
            {
                CargarSubgrupos();
            }
            catch (Exception ex)
            {
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
        }
    }
}
