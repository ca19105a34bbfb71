/*
 * Maintains a master list of lines, each with a code, a description and an active flag, on a
 * ribbon form, and leaves all storage to ReglasNegocio.clsLineasAdmin. The form switches between
 * browse mode and edit mode. In browse mode the input panel is disabled and new, edit, delete and
 * navigation are available. In edit mode the panel is enabled and only save and cancel are
 * available. Handlers switch modes by calling BloquearControles and BloqueaMenu together with
 * opposite flags. The text of txtIdLinea acts as the shared cursor: the constructor, navigation
 * and grid double-click set it, then CargarLinea fills the description and Estado from the store.
 * The Enabled state of txtIdLinea tells Guardar whether a save is a new entry or an update.
 */
using DevExpress.XtraBars;
using System;
using System.Data;
using System.Windows.Forms;

namespace SELRAZO.Formularios
{
    public partial class drarolorMaestroLineas : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        /// <summary>
        /// The Tag of "156" replaces the "3" set inside InitializeComponent, so this assignment has
        /// to stay after that call.
        /// </summary>
        public drarolorMaestroLineas()
        {
            InitializeComponent();
            base.Tag = "156";
        }


        /// <summary>
        /// An existing code opens the form in browse mode on that record. An unknown code opens it
        /// in new mode with the code already typed and Estado ticked.
        /// </summary>
        public drarolorMaestroLineas(String pidlinea)
        {
            InitializeComponent();
            base.Tag = "156";
            txtIdLinea.Text = pidlinea;

            if (ReglasNegocio.clsLineasAdmin.Existelinea(pidlinea))
            {
                txtIdLinea.Text = pidlinea;

                BloqueaMenu(false);
                BloquearControles(true);
            }
            else
            {
                BloqueaMenu(true);
                BloquearControles(false);

                chkEstado.Checked = true;
                txtIdLinea.Focus();
            }
        }

        /// <summary>
        /// Load ends in browse mode with the panel locked, unless the constructor taking a code
        /// had opened the form in new mode.
        /// </summary>
        private void drarolorMaestroLineas_Load(object sender, EventArgs e)
        {
            try
            {
                // The grid is filled before CargarLinea reads the record for the code passed in.
                // CargarLinea changes nothing when no row matches.
                grdLineas.DataSource = ReglasNegocio.clsLineasAdmin.Seleccionar();

                CargarLinea();

                if (txtIdLinea.Text.Trim() == "" || ReglasNegocio.clsLineasAdmin.Existelinea(txtIdLinea.Text))
                {
                    BloquearControles(true);
                    BloqueaMenu(false);
                }
            }
            catch (Exception ex)
            {
                // Every handler ends its failures here: frmErrores is shown modally over this form
                // and then disposed, and the form keeps whatever mode it had reached.
                frmErrores mostrar = new frmErrores(ex);
                mostrar.ShowDialog(this);
                mostrar.Dispose();
            }
        }

        //COMANDOS PARA MANEJAR LA ACCIÓN DEL MENU
        //Control para bloquear los controles del formulario
        public void BloquearControles(Boolean bloquea)
        {
            try
            {
                // Disabling groupControl1 greys out the code, the description and Estado together.
                // The children keep their own Enabled values, which is why Nuevo and Editar set
                // txtIdLinea.Enabled separately.
                if (bloquea)
                    groupControl1.Enabled = false;

                else
                    groupControl1.Enabled = true;
            }
            catch (Exception ex)
            {
                frmErrores mostrar = new frmErrores(ex);
                mostrar.ShowDialog(this);
                mostrar.Dispose();
            }
        }

        //Control para bloquear el menu principal
        public void BloqueaMenu(Boolean bloquea)
        {
            try
            {
                // True means edit mode: only Guardar and Cancelar stay usable, so navigation
                // cannot swap the record during an edit. False means browse mode. Exportar and
                // Cerrar are left as they are in both cases.
                if (bloquea)
                {
                    bbGuardar.Enabled = true;
                    bbCancelar.Enabled = true;
                    bbNuevo.Enabled = false;
                    bbEditar.Enabled = false;
                    bbPrimero.Enabled = false;
                    bbAnterior.Enabled = false;
                    bbSiguiente.Enabled = false;
                    bbUltimo.Enabled = false;
                    bbEliminar.Enabled = false;
                }
                else
                {
                    bbGuardar.Enabled = false;
                    bbCancelar.Enabled = false;
                    bbNuevo.Enabled = true;
                    bbEditar.Enabled = true;
                    bbPrimero.Enabled = true;
                    bbAnterior.Enabled = true;
                    bbSiguiente.Enabled = true;
                    bbUltimo.Enabled = true;
                    bbEliminar.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                frmErrores mostrar = new frmErrores(ex);
                mostrar.ShowDialog(this);
                mostrar.Dispose();
            }
        }

        private void bbNuevo_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                BloquearControles(false);
                BloqueaMenu(true);

                // Editar disables the code box, so Nuevo re-enables it. An enabled box is what
                // Guardar reads as a new entry.
                txtIdLinea.Enabled = true;

                txtIdLinea.Text = "";
                txtLinea.Text = "";
                chkEstado.Checked = true;

                txtIdLinea.Focus();
                
            }
            catch (Exception ex)
            {
                frmErrores mostrar = new frmErrores(ex);
                mostrar.ShowDialog(this);
                mostrar.Dispose();
            }
        }


        /// <summary>
        /// Estado is reset to ticked, so a cleared form starts as an active line.
        /// </summary>
        private void LimpiarControles()
        {
            txtIdLinea.Text = "";
            txtLinea.Text = "";
            chkEstado.Checked = true;
        }

        private void bbCancelar_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            DataTable dt = new DataTable();
            try
            {
                try
                {
                    // Cancel always returns to browse mode first. An empty code, or a code not in
                    // the store such as an unsaved new entry, clears the fields. Otherwise
                    // CargarLinea reloads the stored values and discards the typed changes.
                    BloquearControles(true);
                    BloqueaMenu(false);

                    if (txtIdLinea.Text.Trim() == "")
                    {
                        LimpiarControles();
                        return;
                    }


                    dt = ReglasNegocio.clsLineasAdmin.Seleccionar(txtIdLinea.Text);

                    if (dt.Rows.Count == 0)
                    {
                        LimpiarControles();
                        return;
                    }

                    

                    CargarLinea();
                }
                catch (Exception ex)
                {
                    frmErrores mostrar = new frmErrores(ex);
                    mostrar.BringToFront();
                    mostrar.ShowDialog(this);
                    mostrar.Dispose();
                }
            }
            finally
            {
                // Only the table held in dt at this point is disposed.
                dt.Dispose();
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
                // The checks use trimmed text, so "   " is rejected, but the store receives the
                // text as typed.
                if (txtIdLinea.Text.Trim().Length == 0)
                {
                    MessageBox.Show("Debe ingresar un código válido", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    txtIdLinea.Focus();
                    return;
                }

                if (txtLinea.Text.Trim().Length == 0)
                {
                    MessageBox.Show("Debe ingresar una descripción válida", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    txtLinea.Focus();
                    return;
                }

                // Only Nuevo enables the code box and only Editar disables it. In new mode, typing
                // an existing code asks to overwrite that record. Answering No returns and leaves
                // the form in edit mode.
                if (txtIdLinea.Enabled)
                    if (ReglasNegocio.clsLineasAdmin.Existelinea(txtIdLinea.Text.Trim()))
                        if (MessageBox.Show(String.Format("El código {0} ya existe, desea actualizar el registro ?", txtIdLinea.Text.Trim()), this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                            return;

                // If this save succeeds, the fields are cleared, the grid is reloaded and the form
                // goes to browse mode. If it throws, the form stays in edit mode with the typed
                // values.
                ReglasNegocio.clsLineasAdmin.Guardar(txtIdLinea.Text, txtLinea.Text, chkEstado.Checked);

                LimpiarControles();

                grdLineas.DataSource = ReglasNegocio.clsLineasAdmin.Seleccionar();

                BloquearControles(true);
                BloqueaMenu(false);
            }
            catch (Exception ex)
            {
                frmErrores mostrar = new frmErrores(ex);
                mostrar.ShowDialog(this);
                mostrar.Dispose();
            }
        }

        private void CargarLinea()
        {
            DataTable dt = new DataTable();
            try
            {
                try
                {
                    dt = ReglasNegocio.clsLineasAdmin.Seleccionar(txtIdLinea.Text);

                    // When no row matches, the description and Estado keep their current values.
                    if (dt.Rows.Count == 0)
                        return;

                    txtLinea.Text = dt.Rows[0]["linea"].ToString();
                    // The estado value goes through ToString and Boolean.Parse, so it must read as
                    // "True" or "False" in any letter case. Any other value throws, and the
                    // exception is shown through frmErrores.
                    chkEstado.Checked = Boolean.Parse(dt.Rows[0]["estado"].ToString());
                }
                catch (Exception ex)
                {
                    frmErrores mostrar = new frmErrores(ex);
                    mostrar.BringToFront();
                    mostrar.ShowDialog(this);
                    mostrar.Dispose();
                }
            }
            finally
            {
                dt.Dispose();
            }
        }

        private void bbPrimero_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            DataTable dt = new DataTable();
            try
            {
                try
                {
                    // First and last do not depend on the current code. An empty table means there
                    // are no lines, and the form stays as it is. Only the code box is set, and
                    // CargarLinea fills the rest.
                    dt = ReglasNegocio.clsLineasAdmin.SeleccionarPrimerRegistro();

                    if (dt.Rows.Count == 0)
                        return;

                    txtIdLinea.Text = dt.Rows[0]["idlinea"].ToString();

                    CargarLinea();
                }
                catch (Exception ex)
                {
                    frmErrores mostrar = new frmErrores(ex);
                    mostrar.BringToFront();
                    mostrar.ShowDialog(this);
                    mostrar.Dispose();
                }
            }
            finally
            {
                dt.Dispose();
            }
        }

        private void bbAnterior_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            DataTable dt = new DataTable();
            try
            {
                try
                {
                    // The previous record is looked up relative to the current code. An empty
                    // result, for example at the first record, leaves the form on the current
                    // record.
                    dt = ReglasNegocio.clsLineasAdmin.SeleccionarAnteriorRegistro(txtIdLinea.Text);

                    if (dt.Rows.Count == 0)
                        return;

                    txtIdLinea.Text = dt.Rows[0]["idlinea"].ToString();

                    CargarLinea();
                }
                catch (Exception ex)
                {
                    frmErrores mostrar = new frmErrores(ex);
                    mostrar.BringToFront();
                    mostrar.ShowDialog(this);
                    mostrar.Dispose();
                }
            }
            finally
            {
                dt.Dispose();
            }
        }

        private void bbSiguiente_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            DataTable dt = new DataTable();
            try
            {
                try
                {
                    // This mirrors the previous-record lookup, moving forward from the current
                    // code.
                    dt = ReglasNegocio.clsLineasAdmin.SeleccionarSiguienteRegistro(txtIdLinea.Text);

                    if (dt.Rows.Count == 0)
                        return;

                    txtIdLinea.Text = dt.Rows[0]["idlinea"].ToString();

                    CargarLinea();
                }
                catch (Exception ex)
                {
                    frmErrores mostrar = new frmErrores(ex);
                    mostrar.BringToFront();
                    mostrar.ShowDialog(this);
                    mostrar.Dispose();
                }
            }
            finally
            {
                dt.Dispose();
            }
        }

        private void bbUltimo_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            DataTable dt = new DataTable();
            try
            {
                try
                {
                    // The last record reloads through the same set-code-then-load path as the
                    // first.
                    dt = ReglasNegocio.clsLineasAdmin.SeleccionarUltimoRegistro();

                    if (dt.Rows.Count == 0)
                        return;

                    txtIdLinea.Text = dt.Rows[0]["idlinea"].ToString();

                    CargarLinea();
                }
                catch (Exception ex)
                {
                    frmErrores mostrar = new frmErrores(ex);
                    mostrar.BringToFront();
                    mostrar.ShowDialog(this);
                    mostrar.Dispose();
                }
            }
            finally
            {
                dt.Dispose();
            }
        }

        private void bbEditar_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                // Editing is refused for a code not in the store, for example after a delete has
                // cleared the fields.
                if (!ReglasNegocio.clsLineasAdmin.Existelinea(txtIdLinea.Text))
                {
                    MessageBox.Show("La linea seleccionada no existe para ser editada!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }

                BloquearControles(false);
                BloqueaMenu(true);

                // The key is locked so the save updates this code. The disabled box is also what
                // stops Guardar's overwrite prompt.
                txtIdLinea.Enabled = false;
                txtLinea.Focus();
            }
            catch (Exception ex)
            {
                frmErrores mostrar = new frmErrores(ex);
                mostrar.ShowDialog(this);
                mostrar.Dispose();
            }
        }

        private void grdBancos_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                // Browse mode is forced before the row is read, so a double-click abandons any
                // edit in progress even when no data row is focused.
                BloquearControles(true);
                BloqueaMenu(false);

                // GetDataRow returns null for handles without a data row, such as the auto filter
                // row that vwLineas shows.
                DataRow fila = vwLineas.GetDataRow(vwLineas.FocusedRowHandle);

                if (fila == null)
                    return;

                txtIdLinea.Text = fila["idlinea"].ToString();

                CargarLinea();
            }
            catch (Exception ex)
            {
                frmErrores mostrar = new frmErrores(ex);
                mostrar.ShowDialog(this);
                mostrar.Dispose();
            }
        }

        private void bbCerrar_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.Close();
        }

        private void bbEliminar_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                // Only an exactly empty code returns quietly here.
                if (txtIdLinea.Text == "")
                    return;

                // GrupoEliminable chooses between a hard delete and deactivation. Both prompts
                // show the description rather than the code.
                if (ReglasNegocio.clsLineasAdmin.GrupoEliminable(txtIdLinea.Text))
                {
                    if (MessageBox.Show(String.Format("Desea eliminar permanentemente la linea {0} ?", txtLinea.Text), this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                        return;

                    ReglasNegocio.clsLineasAdmin.Eliminar(txtIdLinea.Text);

                    LimpiarControles();
                }
                else
                {
                    if (MessageBox.Show(String.Format("La linea {0} se encuentra asociado en otras tablas y por lo tanto no se puede eliminar, desea desactivarlo para que no siga siendo utilizado ?", txtLinea.Text), this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                        return;

                    // Deactivation reuses Guardar with Estado cleared, saving the description
                    // shown and then clearing the fields. If txtIdLinea is still enabled from an
                    // earlier Nuevo, Guardar also asks whether to update the existing code.
                    chkEstado.Checked = false;
                    Guardar();
                }

                // The grid is refreshed after either branch. After deactivation this repeats the
                // reload Guardar has already done.
                grdLineas.DataSource = ReglasNegocio.clsLineasAdmin.Seleccionar();
            }
            catch (Exception ex)
            {
                frmErrores mostrar = new frmErrores(ex);
                mostrar.BringToFront();
                mostrar.ShowDialog(this);
                mostrar.Dispose();
            }
        }
    }
}
