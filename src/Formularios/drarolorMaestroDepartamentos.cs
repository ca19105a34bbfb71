/*
 * Edits the departments master: the load step fills the country list and the grid, then leaves the
 * record panel locked and the menu in browse mode. Every button and the grid double-click switch
 * between browse mode (panel disabled; New, Edit and Delete on) and edit mode (panel enabled; only
 * Save and Cancel on) by calling BloquearControles and BloqueaMenu with the same flag.
 * txtIdDepartamento holds the key that CargarRegistro, Edit, Cancel and Delete read back.
 * documentonuevo tells Guardar whether an existing code must be confirmed before it is
 * overwritten. Delete reuses Guardar with the active box cleared.
 */
using System;
using System.Data;
using System.Windows.Forms;
using SELRAZO.ReglasNegocio;

namespace SELRAZO.Formularios
{
    /// <summary>
    /// Departamentos (clsDepartamentos): lista los departamentos con su país y crea, cambia o
    /// desactiva uno.
    /// </summary>
    public partial class drarolorMaestroDepartamentos : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        // true mientras se ingresa un registro nuevo (Nuevo), false al editar uno existente.
        private bool documentonuevo = false;

        public drarolorMaestroDepartamentos()
        {
            InitializeComponent();
        }

        private void drarolorMaestroDepartamentos_Load(object sender, EventArgs e)
        {
            try
            {
                cmbIdPais.DataSource = clsPaises.Seleccionar();
                // SelectedValue is matched against the IdPais column, so LimpiarControles and
                // CargarRegistro choose a country by its id rather than by its name.
                cmbIdPais.ValueMember = "IdPais";
                cmbIdPais.DisplayMember = "Pais";
                grdDatos.DataSource = clsDepartamentos.Seleccionar();
                // Clearing comes first so the panel opens on the default values; then the panel is
                // locked and the menu is left in browse mode.
                LimpiarControles();
                BloquearControles(true);
                BloqueaMenu(false);
            }
            catch (Exception ex)
            {
                // Each handler in the form shows the exception in a modal frmErrores owned by this
                // form and then disposes it; the panel and menu stay in whatever state was reached
                // before the failure.
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
        }

        //--------------> Rutinas de uso comun
        public void BloquearControles(bool bloquea)
        {
            // Disabling the group disables every editor inside it at once, but a child whose own
            // Enabled is false stays disabled when the group is enabled again.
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
            txtIdDepartamento.Text = "";
            txtDepartamento.Text = "";
            // A blank form preselects the country whose IdPais matches "169"; if no row matches,
            // SelectedValue reads null and Guardar refuses to save.
            cmbIdPais.SelectedValue = "169";
            chkEstado.Checked = true;
        }

        /// <summary>
        /// Muestra el registro cuyo código está en txtIdDepartamento; un código que no existe deja la
        /// ficha como estaba.
        /// </summary>
        private void CargarRegistro()
        {
            DataTable dt = new DataTable();
            try
            {
                // The code is trimmed before the lookup, so a typed "  10 " loads record 10.
                dt = clsDepartamentos.Seleccionar(txtIdDepartamento.Text.Trim());
                if (dt.Rows.Count == 0) return;
                txtDepartamento.Text = dt.Rows[0]["Departamento"].ToString();
                cmbIdPais.SelectedValue = dt.Rows[0]["IdPais"].ToString();
                // A null Estado shows as inactive instead of throwing in Convert.ToBoolean.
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
                // The finally block runs on the early return as well, so the table is always
                // disposed.
                dt.Dispose();
            }
        }
        //--------------> Fin de rutinas para uso comun

        private void bbNuevo_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                // The panel is unlocked before clearing, and documentonuevo is set last, once the
                // form is ready for input.
                BloquearControles(false);
                BloqueaMenu(true);
                LimpiarControles();
                documentonuevo = true;
                // Edit disables the code box separately, and enabling the group does not undo
                // that, so New must re-enable it here.
                txtIdDepartamento.Enabled = true;
                txtIdDepartamento.Focus();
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
                // The check uses whatever code is on screen, which is the record last loaded by a
                // double-click or a save; an empty code fails the check.
                if (!clsDepartamentos.ExisteDepartamento(txtIdDepartamento.Text.Trim()))
                {
                    MessageBox.Show("El departamento seleccionado no existe para ser editado!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                BloquearControles(false);
                BloqueaMenu(true);
                documentonuevo = false;
                // El código es la llave del registro: no cambia al editar.
                txtIdDepartamento.Enabled = false;
                txtDepartamento.Focus();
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
                // The form returns to browse mode first. A cancelled New, whose code was never
                // saved, gets cleared; an existing record is reloaded from the database, which
                // discards the unsaved changes.
                BloquearControles(true);
                BloqueaMenu(false);
                documentonuevo = false;
                if (txtIdDepartamento.Text.Trim() == "" || !clsDepartamentos.ExisteDepartamento(txtIdDepartamento.Text.Trim()))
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
                // The checks run in order and stop at the first failure, leaving the form in edit
                // mode so the user can correct the field.
                if (txtIdDepartamento.Text.Trim().Length == 0)
                {
                    MessageBox.Show("Debe ingresar un código válido", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtIdDepartamento.Focus();
                    return;
                }
                if (txtDepartamento.Text.Trim().Length == 0)
                {
                    MessageBox.Show("Debe ingresar una descripción válida", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtDepartamento.Focus();
                    return;
                }
                if (cmbIdPais.SelectedValue == null)
                {
                    MessageBox.Show("Debe seleccionar un país", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // Un código nuevo que ya existe solo se guarda si el usuario acepta actualizarlo.
                if (documentonuevo && txtIdDepartamento.Text.Trim() != "" && clsDepartamentos.ExisteDepartamento(txtIdDepartamento.Text.Trim()))
                {
                    if (MessageBox.Show(string.Format("El código {0} ya existe, desea actualizar el registro ?", txtIdDepartamento.Text.Trim()), this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                        return;
                }
                // The same call serves both for inserts and for updates. The code is trimmed here
                // but the description is passed as typed.
                clsDepartamentos.Guardar(txtIdDepartamento.Text.Trim(), txtDepartamento.Text, cmbIdPais.SelectedValue.ToString(), chkEstado.Checked);
                documentonuevo = false;
                // The grid is refreshed and the panel is reloaded from the database so that both
                // show the stored values before the panel is locked.
                grdDatos.DataSource = clsDepartamentos.Seleccionar();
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
                // This returns without any message when no saved record is on screen.
                if (txtIdDepartamento.Text.Trim() == "" || !clsDepartamentos.ExisteDepartamento(txtIdDepartamento.Text.Trim())) return;
                // el departamento no se borra: queda inactivo para que no siga siendo utilizado.
                if (MessageBox.Show(string.Format("Desea desactivar el departamento {0} para que no siga siendo utilizado ?", txtIdDepartamento.Text.Trim()), this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    return;
                // Clearing the flag stops Guardar from asking the overwrite question. Guardar
                // still validates the fields, so an empty description stops the deactivation with
                // a warning.
                documentonuevo = false;
                chkEstado.Checked = false;
                Guardar();
                grdDatos.DataSource = clsDepartamentos.Seleccionar();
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
                // A double-click drops any edit in progress without asking, and the form goes back
                // to browse mode before it loads the row.
                BloquearControles(true);
                BloqueaMenu(false);
                documentonuevo = false;
                // GetDataRow returns null when the focused handle has no data row, such as the
                // auto-filter row, so the double-click does nothing in that case.
                DataRow fila = vwDatos.GetDataRow(vwDatos.FocusedRowHandle);
                if (fila == null) return;
                txtIdDepartamento.Text = fila["IdDepartamento"].ToString();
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
            // The form closes at once, even if there are edits in the panel that have not been
            // saved.
            this.Close();
        }
    }
}
