/*
 * Runs a master-detail editor for groups, each with a code, a description, an active flag and a
 * grid of characteristic rows. The form switches between browse mode and edit mode by calling
 * BloquearControles and BloqueaMenu together with opposite arguments. The shared state is
 * txtIdGrupo.Text: navigation, double-click and the constructors write a code there, and
 * CargarGrupo reads it back to fill the fields and the characteristics grid. Guardar sends the
 * fields and the grid's DataTable to clsGruposCaracteristicas, and every handler catches
 * exceptions and shows them in a modal frmErrores dialog.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using SELRAZO.ReglasNegocio;
using DevExpress.XtraGrid.Views.Grid;

namespace SELRAZO.Formularios {
    public partial class drarolorMaestroGruposCaracteristicas : DevExpress.XtraBars.Ribbon.RibbonForm {
        /// <summary>
        /// Starts in browse mode: editors are disabled, Guardar and Cancelar are off, and Nuevo,
        /// Editar and the four navigation buttons are on.
        /// </summary>
        public drarolorMaestroGruposCaracteristicas() {
            InitializeComponent();
            this.Tag = this.Name;
            BloquearControles(true);
            BloqueaMenu(false);
        }

        /// <summary>
        /// The code is written before the existence check. If the group exists, the form opens in
        /// browse mode and the Load handler's CargarGrupo fills it from this code. If it does not
        /// exist, the form opens in edit mode with the code prefilled and Estado checked. Because
        /// txtIdGrupo stays enabled in that case, Guardar will run its existence prompt.
        /// </summary>
        public drarolorMaestroGruposCaracteristicas(String IdGrupo) {
            InitializeComponent();
            this.Tag = this.Name;
            txtIdGrupo.Text = IdGrupo;

            if (clsGruposCaracteristicas.ExisteGrupo(IdGrupo))
            {
                txtIdGrupo.Text = IdGrupo;
                BloqueaMenu(false);
                BloquearControles(true);
            }
            else
            {
                BloqueaMenu(true);
                BloquearControles(false);
                chkEstado.Checked = true;
                txtGrupo.Focus();
            }
            
        }

        private void drarolorMaestroGrupos_Load(object sender, EventArgs e) {
            try {
                grdGrupos.DataSource = clsGruposCaracteristicas.Seleccionar();
                // Binding the grid here, before any group is loaded, gives the view its columns.
                // The next line depends on that result containing an IdGrupo column and throws
                // otherwise.
                this.grdCaracteristicas.DataSource = clsGruposCaracteristicas.SeleccionarCaracteristicas("**NINGUNO**");

                this.vwCaracteristicas.Columns["IdGrupo"].Visible = false;

                // Loads whatever code txtIdGrupo holds at this point. With the default constructor
                // that is the empty text, and when no row comes back the fields stay as they are.
                CargarGrupo();
            }
            catch (Exception ex) {
                frmErrores frmError = new frmErrores(ex);
                frmError.BringToFront();
                frmError.ShowDialog(this);
                frmError.Dispose();
            }
        }

        /// <summary>
        /// Only the editors and the characteristics grid are toggled. grdGrupos is left alone, so
        /// the group list can be clicked in both modes.
        /// </summary>
        public void BloquearControles(Boolean bloquea) {
            try {
                if (bloquea) {
                    txtIdGrupo.Enabled = false;
                    txtGrupo.Enabled = false;
                    chkEstado.Enabled = false;
                    grdCaracteristicas.Enabled = false;
                }
                else {
                    txtIdGrupo.Enabled = true;
                    txtGrupo.Enabled = true;
                    chkEstado.Enabled = true;
                    grdCaracteristicas.Enabled = true;
                }
            }
            catch (Exception ex) {
                frmErrores frmError = new frmErrores(ex);
                frmError.ShowDialog(this);
                frmError.Dispose();
            }
        }

        /// <summary>
        /// true gives edit-mode buttons and false gives browse-mode buttons. bbImprimir and
        /// bbCerrar are never touched, so they stay enabled in both modes.
        /// </summary>
        public void BloqueaMenu(Boolean bloquea) {
            try {
                if (bloquea) {
                    this.bbGuardar.Enabled = true;
                    this.bbCancelar.Enabled = true;
                    this.bbNuevo.Enabled = false;
                    this.bbEditar.Enabled = false;
                    this.bbPrimero.Enabled = false;
                    this.bbAnterior.Enabled = false;
                    this.bbSiguiente.Enabled = false;
                    this.bbUltimo.Enabled = false;
                }
                else {
                    this.bbGuardar.Enabled = false;
                    this.bbCancelar.Enabled = false;
                    this.bbNuevo.Enabled = true;
                    this.bbEditar.Enabled = true;
                    this.bbPrimero.Enabled = true;
                    this.bbAnterior.Enabled = true;
                    this.bbSiguiente.Enabled = true;
                    this.bbUltimo.Enabled = true;
                }
            }
            catch (Exception ex) {
                frmErrores frmError = new frmErrores(ex);
                frmError.ShowDialog(this);
                frmError.Dispose();
            }
        }

        private void bbNuevo_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
            try {
                BloquearControles(false);
                BloqueaMenu(true);

                // LimpiarControles also rebinds the characteristics grid, so rows from the group
                // shown before Nuevo are not carried into the new group.
                LimpiarControles();
                this.txtIdGrupo.Enabled = true;
                txtIdGrupo.Focus();
            }
            catch (Exception ex) {
                frmErrores frmError = new frmErrores(ex);
                frmError.ShowDialog(this);
                frmError.Dispose();
            }
        }

        /// <summary>
        /// Each call replaces the grid's DataSource with a freshly fetched table, so any unsaved
        /// characteristic edits are dropped.
        /// </summary>
        private void LimpiarControles() {
            txtIdGrupo.Text = "";
            txtGrupo.Text = "";
            chkEstado.Checked = true;
            grdCaracteristicas.DataSource = clsGruposCaracteristicas.SeleccionarCaracteristicas("**NINGUNO**");
        }

        private void bbCancelar_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
            try {
                BloquearControles(true);
                BloqueaMenu(false);

                // Cancel clears the fields instead of reloading the group that was shown before
                // editing began.
                LimpiarControles();
            }
            catch (Exception ex) {
                frmErrores frmError = new frmErrores(ex);
                frmError.ShowDialog(this);
                frmError.Dispose();
            }
        }

        private void bbGuardar_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            Guardar();
        }

        /// <summary>
        /// Checks run in order: non-blank code, non-blank description, then the overwrite prompt.
        /// Any failed check or a No answer returns with the form still in edit mode and the fields
        /// untouched.
        /// </summary>
        private void Guardar()
        {
            try
            {
                if (txtIdGrupo.Text.Trim().Length == 0)
                {
                    MessageBox.Show("Debe ingresar un código válido", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtIdGrupo.Focus();
                    return;
                }

                if (txtGrupo.Text.Trim().Length == 0)
                {
                    MessageBox.Show("Debe ingresar una descripción válida", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtGrupo.Focus();
                    return;
                }

                // The existence prompt runs only while txtIdGrupo is enabled, which is the
                // new-record path through Nuevo or the constructor. After Editar the code is
                // locked, so an existing group is overwritten without asking.
                if (txtIdGrupo.Enabled)
                    if (clsGruposCaracteristicas.ExisteGrupo(txtIdGrupo.Text.Trim()))
                        if (MessageBox.Show(String.Format("El código {0} ya existe, desea actualizar el registro ?", txtIdGrupo.Text.Trim()), this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                            return;

                // Commits the row being edited in vwCaracteristicas to its DataTable. Without
                // this, a characteristic still being typed would be left out of the save.
                this.vwCaracteristicas.UpdateCurrentRow();

                // The checks above used trimmed copies, but the raw Text values are what get
                // passed here. The cast requires the grid's DataSource to be a DataTable, as it is
                // after each assignment in this form.
                clsGruposCaracteristicas.Guardar(txtIdGrupo.Text, txtGrupo.Text, chkEstado.Checked, (DataTable)grdCaracteristicas.DataSource);

                // Runs only when the save did not throw. On an exception the catch shows the error
                // and the form keeps its edit mode and field contents.
                LimpiarControles();
                grdGrupos.DataSource = clsGruposCaracteristicas.Seleccionar();
                BloquearControles(true);
                BloqueaMenu(false);
            }
            catch (Exception ex)
            {
                frmErrores frmError = new frmErrores(ex);
                frmError.BringToFront();
                frmError.ShowDialog(this);
                frmError.Dispose();
            }
        }

        /// <summary>
        /// An empty result leaves the form unchanged. Otherwise only the code is taken from the
        /// row, and CargarGrupo re-reads the full group. The finally block disposes whichever table
        /// the variable holds last.
        /// </summary>
        private void bbPrimero_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
            DataTable dtGrupos = new DataTable();

            try {
                dtGrupos = clsGruposCaracteristicas.SeleccionarPrimerRegistro();

                if (dtGrupos.Rows.Count == 0)
                    return;

                txtIdGrupo.Text = dtGrupos.Rows[0]["IdGrupo"].ToString();
                CargarGrupo();
            }
            catch (Exception ex) {
                frmErrores frmError = new frmErrores(ex);
                frmError.ShowDialog(this);
                frmError.Dispose();
            }
            finally {
                dtGrupos.Dispose();
            }
        }

        /// <summary>
        /// The current code, possibly empty, is sent as given. Which group counts as previous is
        /// decided by clsGruposCaracteristicas. These navigation buttons are disabled in edit mode,
        /// so they only run while browsing.
        /// </summary>
        private void bbAnterior_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
            DataTable dtGrupos = new DataTable();

            try {
                dtGrupos = clsGruposCaracteristicas.SeleccionarAnteriorRegistro(txtIdGrupo.Text);

                if (dtGrupos.Rows.Count == 0)
                    return;

                txtIdGrupo.Text = dtGrupos.Rows[0]["IdGrupo"].ToString();
                CargarGrupo();
            }
            catch (Exception ex) {
                frmErrores frmError = new frmErrores(ex);
                frmError.ShowDialog(this);
                frmError.Dispose();
            }
            finally {
                dtGrupos.Dispose();
            }
        }

        /// <summary>
        /// Same flow as bbAnterior_ItemClick, moving in the opposite direction from the current
        /// code.
        /// </summary>
        private void bbSiguiente_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
            DataTable dtGrupos = new DataTable();

            try {
                dtGrupos = clsGruposCaracteristicas.SeleccionarSiguienteRegistro(txtIdGrupo.Text);

                if (dtGrupos.Rows.Count == 0)
                    return;

                txtIdGrupo.Text = dtGrupos.Rows[0]["IdGrupo"].ToString();
                CargarGrupo();
            }
            catch (Exception ex) {
                frmErrores frmError = new frmErrores(ex);
                frmError.ShowDialog(this);
                frmError.Dispose();
            }
            finally {
                dtGrupos.Dispose();
            }
        }

        /// <summary>
        /// Same flow as bbPrimero_ItemClick, using the last record instead of the first.
        /// </summary>
        private void bbUltimo_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
            DataTable dtGrupos = new DataTable();

            try {
                dtGrupos = clsGruposCaracteristicas.SeleccionarUltimoRegistro();

                if (dtGrupos.Rows.Count == 0)
                    return;

                txtIdGrupo.Text = dtGrupos.Rows[0]["IdGrupo"].ToString();
                CargarGrupo();
            }
            catch (Exception ex) {
                frmErrores frmError = new frmErrores(ex);
                frmError.ShowDialog(this);
                frmError.Dispose();
            }
            finally {
                dtGrupos.Dispose();
            }
        }

        private void bbEditar_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
            DataTable dtGrupos = new DataTable();

            try {
                BloquearControles(false);
                BloqueaMenu(true);

                // Locks the code so the key cannot change during an edit, which also makes Guardar
                // skip its existence prompt. If no group is loaded the code stays empty, and
                // Guardar rejects the save with the code warning.
                txtIdGrupo.Enabled = false;
                txtGrupo.Focus();
            }
            catch (Exception ex) {
                frmErrores frmError = new frmErrores(ex);
                frmError.ShowDialog(this);
                frmError.Dispose();
            }
        }

        private void grdGrupos_DoubleClick(object sender, EventArgs e) {
            // Any edit in progress is dropped without saving, because the form switches to browse
            // mode before the focused group is loaded.
            BloquearControles(true);
            BloqueaMenu(false);

            CargarControles();
        }

        private void CargarControles() {
            DataRow drGrupo;
            try {
                // GetDataRow returns null when the handle is not a data row, for example when
                // nothing is focused. The method then returns without changing the fields.
                drGrupo = grdDetalle.GetDataRow(grdDetalle.FocusedRowHandle);
                if (drGrupo == null) return;
                txtIdGrupo.Text = drGrupo["IdGrupo"].ToString();

                // Only the code is copied from the grid row; CargarGrupo fetches the rest from
                // clsGruposCaracteristicas.
                CargarGrupo();
            }
            catch (Exception ex) {
                frmErrores frmError = new frmErrores(ex);
                frmError.ShowDialog(this);
                frmError.Dispose();
            }
        }

        private void CargarGrupo() {
            DataTable dtGrupo = new DataTable();

            try {
                dtGrupo = clsGruposCaracteristicas.Seleccionar(txtIdGrupo.Text);

                // An unknown code returns no rows and leaves the fields and the grid as they were.
                if (dtGrupo.Rows.Count == 0)
                    return;

                txtIdGrupo.Text = dtGrupo.Rows[0]["IdGrupo"].ToString();
                txtGrupo.Text = dtGrupo.Rows[0]["Grupo"].ToString();
                // Boolean.Parse accepts only text such as "True" or "False". A value like "1", or
                // a null that gives "", throws FormatException. The code and description set above
                // stay changed, and the characteristics grid is not reloaded.
                chkEstado.Checked = Boolean.Parse(dtGrupo.Rows[0]["Estado"].ToString());

                grdCaracteristicas.DataSource = clsGruposCaracteristicas.SeleccionarCaracteristicas(txtIdGrupo.Text);
            }
            catch (Exception ex) {
                frmErrores frmError = new frmErrores(ex);
                frmError.BringToFront();
                frmError.ShowDialog(this);
                frmError.Dispose();
            }
            finally {
                dtGrupo.Dispose();
            }
        }

        private void grdGrupos_KeyDown(object sender, KeyEventArgs e) {
            DataRow drGrupo;

            try {
                if (e.KeyData == Keys.Delete) {
                    // A negative handle means no data row is focused, so there is no group to act
                    // on.
                    if (grdDetalle.FocusedRowHandle < 0) {
                        MessageBox.Show("Debe seleccionar un grupo.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    }

                    drGrupo = grdDetalle.GetDataRow(grdDetalle.FocusedRowHandle);

                    // A group that cannot be deleted is offered deactivation instead. Its data is
                    // loaded into the fields, Estado is cleared, and the whole group is saved
                    // through Guardar. If the form is in new-record mode with the code field
                    // enabled, Guardar's overwrite prompt appears as well.
                    if (!clsGruposCaracteristicas.GrupoEliminable(drGrupo["IdGrupo"].ToString().Trim()))
                    {
                        if (MessageBox.Show(String.Format("El grupo {0} se encuentra asociado en otras tablas y por lo tanto no se puede eliminar, desea desactivarlo para que no siga siendo utilizado ?", drGrupo["IdGrupo"]), this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                            return;

                        CargarControles();
                        chkEstado.Checked = false;
                        Guardar();
                        return;
                    }

                    if (MessageBox.Show(String.Format("Desea eliminar permanentemente el grupo {0} ?", drGrupo["IdGrupo"]), this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                        return;

                    // The eligibility check above used the trimmed code, but the delete call
                    // receives the code untrimmed.
                    clsGruposCaracteristicas.Eliminar(drGrupo["IdGrupo"].ToString());
                }
            }
            catch (Exception ex) {
                frmErrores frmError = new frmErrores(ex);
                frmError.ShowDialog(this);
                frmError.Dispose();
            }
            finally {
                // For the Delete key, runs even when the user answers No or an error occurs. The
                // list is re-read and the form returns to browse mode.
                if (e.KeyData == Keys.Delete) {
                    grdGrupos.DataSource = clsGruposCaracteristicas.Seleccionar();
                    BloquearControles(true);
                    BloqueaMenu(false);
                }
            }
        }

        private void bbImprimir_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Opens the report form modally for the key "gruposcaracteristicas". This handler
            // waits until that window closes.
            drarolorReportes frmReporte = new drarolorReportes("gruposcaracteristicas");
            frmReporte.StartPosition = FormStartPosition.CenterParent;
            frmReporte.ShowDialog();
        }

        private void bbCerrar_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
            this.Close();
        }

        private void vwCaracteristicas_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            DataRow drRow;
            try
            {
                this.vwCaracteristicas.PostEditor();
                drRow = this.vwCaracteristicas.GetDataRow(this.vwCaracteristicas.FocusedRowHandle);

                // The match uses the column's Name, lowercased, not its FieldName; this differs
                // from vwCaracteristicas_ValidatingEditor, which uses FieldName.
                switch (e.Column.Name.ToLower())
                {
                    case "colcaracteristica":
                        if (drRow == null)
                            return;
                        // This only warns and leaves the blank value in the cell.
                        // vwCaracteristicas_ValidateRow is what stops a blank row from being
                        // committed.
                        if (e.Value.ToString().Trim() == "")
                        {
                            MessageBox.Show("Debe ingresar una caracteristica valida!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                frmErrores frmError = new frmErrores(ex);
                frmError.BringToFront();
                frmError.ShowDialog(this);
                frmError.Dispose();
            }
            finally
            {
                drRow = null;
            }
        }

        private void vwCaracteristicas_KeyDown(object sender, KeyEventArgs e)
        {
            DataRow drRow;
            DataTable dtGrupoCaracteristicas = new DataTable();

            try
            {
                // The grid receives keys only while enabled, so deleting characteristics is
                // possible only in edit mode.
                if (e.KeyCode == Keys.Delete)
                {
                    this.vwCaracteristicas.UpdateCurrentRow();
                    drRow = this.vwCaracteristicas.GetDataRow(this.vwCaracteristicas.FocusedRowHandle);

                    if (drRow == null)
                        return;
                    
                    if (MessageBox.Show(String.Format("¿Esta seguro de eliminar el registro {0} ?", drRow["Caracteristica"].ToString()), this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                        return;

                    dtGrupoCaracteristicas = (DataTable)this.grdCaracteristicas.DataSource;
                    // Rows.Remove takes the row out of the table entirely instead of marking it
                    // Deleted. AcceptChanges then marks every remaining row Unchanged, including
                    // rows added since the table was loaded.
                    dtGrupoCaracteristicas.Rows.Remove(drRow);
                    dtGrupoCaracteristicas.AcceptChanges();
                    dtGrupoCaracteristicas.Dispose();
                    
                    drRow = null;
                }
            }
            catch (Exception ex)
            {
                frmErrores frmError = new frmErrores(ex);
                frmError.BringToFront();
                frmError.ShowDialog(this);
                frmError.Dispose();
            }
        }

        private void vwCaracteristicas_ValidateRow(object sender, DevExpress.XtraGrid.Views.Base.ValidateRowEventArgs e)
        {
            DataRow drRow;
            try
            {
                drRow = this.vwCaracteristicas.GetDataRow(this.vwCaracteristicas.FocusedRowHandle);

                if (drRow == null)
                    return;

                // Marking the row invalid keeps focus on it and shows ErrorText until a
                // characteristic is entered.
                if (drRow["Caracteristica"].ToString().Trim() == "")
                {
                    e.ErrorText = "Debe ingresar una caracteristica valida";
                    e.Valid = false;
                }

                // Runs for valid and invalid rows alike, sending entry back to the first visible
                // column. IdGrupo is hidden, so it is never that column.
                this.vwCaracteristicas.FocusedColumn = this.vwCaracteristicas.VisibleColumns[0];
            }
            catch (Exception ex)
            {
                frmErrores frmError = new frmErrores(ex);
                frmError.BringToFront();
                frmError.ShowDialog(this);
                frmError.Dispose();
            }
            finally
            {
                drRow = null;
            }
        }

        private void vwCaracteristicas_ValidatingEditor(object sender, DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventArgs e)
        {
            // A null value skips every check below, including the duplicate check.
            if (e.Value == null)
                return;

            e.ErrorText = "";

            string sNombreColumna = this.vwCaracteristicas.FocusedColumn.FieldName.ToLower();

            if (sNombreColumna != "caracteristica")
                return;

            // An empty value is marked invalid, but the loop below still runs; a match there only
            // replaces the error text.
            if (e.Value.ToString() == "")
                e.Valid = false;

            GridView view = sender as GridView;
            // This relies on the view's DataSource being a DataView over the bound table. If it
            // were anything else, `as` would give null and the loop would throw.
            DataView dvGrupoCaracteristicas = (sender as GridView).DataSource as DataView;
            String sValorCaracteristica = e.Value.ToString();
            
            // Compares the new text exactly, case and spaces included, with every other row. For
            // example, with rows "Color" and "Talla", changing row 1 to "Color" matches at i = 0
            // and is rejected. Changing it to "color" is accepted.
            for (int i = 0; i < dvGrupoCaracteristicas.Count; i++)
            {
                // GetDataSourceRowIndex turns the focused visual handle into a DataView index, so
                // the row being edited is not compared with itself.
                if (i != view.GetDataSourceRowIndex(view.FocusedRowHandle))
                {
                    if (dvGrupoCaracteristicas[i]["Caracteristica"].ToString() == sValorCaracteristica)
                    {
                        e.ErrorText = String.Format("La caracteristica ingresada ' {0} ' ya existe , por favor verifique!", sValorCaracteristica);
                        e.Valid = false;
                        return;
                    }
                }
            }
        }
    }
}
