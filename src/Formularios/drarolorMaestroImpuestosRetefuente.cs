/*
 * Maintains retefuente tax records as a header (code, description, state, regime and applicability
 * flags) plus a detail grid of Tipo, Porcentaje and Base rows, all read and written through
 * clsImpuestos. The form switches between a view mode (header and grid locked, navigation on) and
 * an edit mode (unlocked, only Guardar and Cancelar on) by calling BloquearControles and
 * BloqueaMenu together with opposite arguments. txtCodigo.Text is the shared key: navigation,
 * search, cancel and save put a code there, then CargarImpuesto reads it to refill header and
 * detail. Most handlers catch exceptions and show them in a modal frmErrores dialog.
 */
using System;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraBars;
using SELRAZO.ReglasNegocio;
using DevExpress.Utils;
using System.Collections.Generic;

namespace SELRAZO.Formularios
{
    public partial class drarolorMaestroImpuestosRetefuente : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        #region "Constructores"

        /// <summary>
        /// General.ActualizarTagGrupoPermisos receives the caption, the Tag set by the designer and
        /// the form Name; it must run before the next line, which replaces Tag with Name and loses
        /// the designer value.
        /// </summary>
        public drarolorMaestroImpuestosRetefuente()
        {
            InitializeComponent();
            General.ActualizarTagGrupoPermisos(this.Text, this.Tag.ToString(), this.Name);
            this.Tag = this.Name;
        }

        /// <summary>
        /// Builds a one-row lookup (idtipo "2", Tipo "Retefuente"), binds an empty detail table to
        /// get the grid's columns, configures them and then enters view mode with the menu in
        /// navigation state.
        /// </summary>
        private void drarolorMaestroImpuestosRetefuente_Load(object sender, EventArgs e)
        {
            DataTable dt = new DataTable();
            try
            {
                dt.Columns.Add("idtipo", typeof(string));
                dt.Columns.Add("Tipo", typeof(string));
                dt.Rows.Add("2", "Retefuente");

                // The empty code yields a detail table used only for its shape; the columns ID,
                // Codigo, Base, Porcentaje and Tipo are looked up by name below, so that table
                // must contain them or the setup ends in the catch.
                grdDetalle.DataSource = clsImpuestos.SeleccionarDetalle("");
                vwDetalle.Columns["ID"].Visible = false;
                vwDetalle.Columns["Codigo"].Visible = false;
                vwDetalle.Columns["Codigo"].Width = 50;
                vwDetalle.Columns["Base"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                // Base and Porcentaje both display with the numeric format string "c2", so 15
                // shows as a currency amount with two decimals.
                vwDetalle.Columns["Base"].DisplayFormat.FormatString = "c2";
                vwDetalle.Columns["Porcentaje"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                vwDetalle.Columns["Porcentaje"].DisplayFormat.FormatString = "c2";
                List<string> campos = new List<string>();
                // The lookup stores idtipo and shows Tipo, so a detail row holding "2" in its Tipo
                // column is displayed as "Retefuente".
                AccRepositoryItemLookUpEdit ricDescripcion = new AccRepositoryItemLookUpEdit(dt, "idtipo", campos);
                ricDescripcion.ValueMember = "idtipo";
                ricDescripcion.DisplayMember = "Tipo";
                vwDetalle.Columns["Tipo"].ColumnEdit = ricDescripcion;
                // The search popup starts with whatever the store returns for "*NINGUNO*"; typing
                // in its filter row later replaces this data through
                // vwbusqueda_ColumnFilterChanged.
                grdbusqueda.DataSource = clsImpuestos.Seleccionar("*NINGUNO*");
                BloquearControles(true);
                BloqueaMenu(false);
            }
            catch (Exception err)
            {
                frmErrores ff = new frmErrores(err);
                ff.BringToFront();
                ff.ShowDialog(this);
                ff.Dispose();
            }
            finally
            {
                dt.Dispose();
            }

        }

        #endregion

        #region "Funciones"
        /// <summary>
        /// true disables the whole header group and makes the detail grid read-only; false reverses
        /// both. Every caller here pairs it with BloqueaMenu given the opposite value, which keeps
        /// editable fields and the Guardar/Cancelar buttons in step.
        /// </summary>
        public void BloquearControles(bool bloquea)
        {
            try
            {
                if (bloquea)
                {
                    groupControl1.Enabled = false;
                    vwDetalle.OptionsBehavior.Editable = false;
                    vwDetalle.OptionsBehavior.ReadOnly = true;
                }
                else
                {
                    groupControl1.Enabled = true;
                    vwDetalle.OptionsBehavior.Editable = true;
                    vwDetalle.OptionsBehavior.ReadOnly = false;
                }
            }
            catch (Exception err)
            {
                frmErrores ff = new frmErrores(err);
                ff.BringToFront();
                ff.ShowDialog(this);
                ff.Dispose();
            }
        }

        /// <summary>
        /// true is edit state: Guardar and Cancelar on, Nuevo, Editar and the four navigation
        /// buttons off; false swaps each of them. bbbuscar and bbCerrar are not touched, so both
        /// stay available in either state.
        /// </summary>
        public void BloqueaMenu(bool bloquea)
        {
            try
            {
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
                }
            }
            catch (Exception err)
            {
                frmErrores ff = new frmErrores(err);
                ff.BringToFront();
                ff.ShowDialog(this);
                ff.Dispose();
            }
        }

        /// <summary>
        /// Resets the header to the defaults of a new record: active, no regime ticked, and
        /// products, services and freight all ticked. Because Guardar requires at least one regime,
        /// a new record cannot be saved until one is chosen. The detail grid gets a fresh empty
        /// table.
        /// </summary>
        private void LimpiarControles()
        {
            txtCodigo.Text = "";
            txtDescripcion.Text = "";
            chkEstado.Checked = true;
            chkrs.Checked = false;
            chkrc.Checked = false;
            chkgc.Checked = false;
            chkproductos.Checked = true;
            chkservicios.Checked = true;
            chkflete.Checked = true;

            grdDetalle.DataSource = clsImpuestos.SeleccionarDetalle("");
        }

        #endregion

        #region "Eventos"

        /// <summary>
        /// Enters edit mode on a cleared form with txtCodigo disabled, so Guardar sends an empty
        /// code and then shows the code clsImpuestos.Guardar returns.
        /// </summary>
        private void bbNuevo_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                BloquearControles(false);
                BloqueaMenu(true);
                LimpiarControles();
                txtCodigo.Enabled = false;
                txtCodigo.Focus();
            }
            catch (Exception err)
            {
                frmErrores ff = new frmErrores(err);
                ff.BringToFront();
                ff.ShowDialog(this);
                ff.Dispose();
            }
        }

        /// <summary>
        /// Returns to view mode and discards unsaved header and detail edits by reloading the
        /// stored record; an empty code (a new record never saved) or a code no longer found clears
        /// the form instead.
        /// </summary>
        private void bbCancelar_ItemClick(object sender, ItemClickEventArgs e)
        {
            DataTable dt = new DataTable();
            try
            {
                BloquearControles(true);
                BloqueaMenu(false);

                if (txtCodigo.Text.Trim() == "")
                {
                    LimpiarControles();
                    return;
                }

                dt = clsImpuestos.Seleccionar(txtCodigo.Text);
                if (dt.Rows.Count == 0)
                {
                    LimpiarControles();
                    return;
                }

                CargarImpuesto();
            }
            catch (Exception err)
            {
                frmErrores ff = new frmErrores(err);
                ff.BringToFront();
                ff.ShowDialog(this);
                ff.Dispose();
            }
            finally
            {
                dt.Dispose();
            }
        }

        private void bbGuardar_ItemClick(object sender, ItemClickEventArgs e)
        {
            Guardar();
        }

        /// <summary>
        /// Each navigation handler follows the same path: fetch one row, copy its Codigo into
        /// txtCodigo and let CargarImpuesto load the rest. An empty result leaves the displayed
        /// record unchanged.
        /// </summary>
        private void bbPrimero_ItemClick(object sender, ItemClickEventArgs e)
        {
            DataTable dt = new DataTable();
            try
            {
                dt = clsImpuestos.SeleccionarPrimerRegistro();
                if (dt.Rows.Count == 0) return;

                txtCodigo.Text = dt.Rows[0]["Codigo"].ToString();
                CargarImpuesto();
            }
            catch (Exception err)
            {
                frmErrores ff = new frmErrores(err);
                ff.BringToFront();
                ff.ShowDialog(this);
                ff.Dispose();
            }
            finally
            {
                dt.Dispose();
            }
        }

        private void bbAnterior_ItemClick(object sender, ItemClickEventArgs e)
        {
            DataTable dt = new DataTable();
            try
            {
                // The code currently shown is the reference point; the row before it comes back in
                // Codigo.
                dt = clsImpuestos.SeleccionarAnteriorRegistro(txtCodigo.Text);
                if (dt.Rows.Count == 0) return;

                txtCodigo.Text = dt.Rows[0]["Codigo"].ToString();
                CargarImpuesto();
            }
            catch (Exception err)
            {
                frmErrores ff = new frmErrores(err);
                ff.BringToFront();
                ff.ShowDialog(this);
                ff.Dispose();
            }
            finally
            {
                dt.Dispose();
            }
        }

        private void bbSiguiente_ItemClick(object sender, ItemClickEventArgs e)
        {
            DataTable dt = new DataTable();
            try
            {
                // As with Anterior, the current code is sent and the next record's Codigo is
                // loaded from the first returned row.
                dt = clsImpuestos.SeleccionarSiguienteRegistro(txtCodigo.Text);
                if (dt.Rows.Count == 0) return;

                txtCodigo.Text = dt.Rows[0]["Codigo"].ToString();
                CargarImpuesto();
            }
            catch (Exception err)
            {
                frmErrores ff = new frmErrores(err);
                ff.BringToFront();
                ff.ShowDialog(this);
                ff.Dispose();
            }
            finally
            {
                dt.Dispose();
            }
        }

        private void bbUltimo_ItemClick(object sender, ItemClickEventArgs e)
        {
            DataTable dt = new DataTable();
            try
            {
                dt = clsImpuestos.SeleccionarUltimoRegistro();
                if (dt.Rows.Count == 0) return;

                txtCodigo.Text = dt.Rows[0]["Codigo"].ToString();
                CargarImpuesto();
            }
            catch (Exception err)
            {
                frmErrores ff = new frmErrores(err);
                ff.BringToFront();
                ff.ShowDialog(this);
                ff.Dispose();
            }
            finally
            {
                dt.Dispose();
            }
        }

        /// <summary>
        /// Refuses to enter edit mode unless the shown code exists in the store, so a cleared or
        /// never-saved form cannot be edited; txtCodigo is disabled so the key cannot change while
        /// editing.
        /// </summary>
        private void bbEditar_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                // Se encarga de verificar si un impuesto existe para editar el mismo
                if (!clsImpuestos.ExisteImpuesto(txtCodigo.Text))
                {
                    MessageBox.Show("El impuesto seleccionado no existe para ser editado!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }

                BloquearControles(false);
                BloqueaMenu(true);
                txtCodigo.Enabled = false;
                txtDescripcion.Focus();
            }
            catch (Exception err)
            {
                frmErrores ff = new frmErrores(err);
                ff.BringToFront();
                ff.ShowDialog(this);
                ff.Dispose();
            }
        }

        private void bbCerrar_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Checks run in order: a description that is not blank after trimming, then at least one
        /// of the three regime boxes; the products, services and freight boxes are not required. A
        /// failed check returns while the form stays in edit mode.
        /// </summary>
        private void Guardar()
        {
            try
            {
                if (txtDescripcion.Text.Trim().Length == 0)
                {
                    MessageBox.Show("Debe ingresar una descripción válida", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtDescripcion.Focus();
                    return;
                }
                if (!chkrs.Checked && !chkrc.Checked && !chkgc.Checked)
                {
                    MessageBox.Show("Debe seleccionar al menos uno de los régimen de la lista!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // envía los cambios al objeto de la grilla
                vwDetalle.PostEditor();
                // Ends the focused row's pending edit so the DataTable handed to
                // clsImpuestos.Guardar already holds the last values typed in the grid.
                vwDetalle.UpdateCurrentRow();

                // Guarda la información del impuesto
                txtCodigo.Text = clsImpuestos.Guardar(txtCodigo.Text, txtDescripcion.Text, chkEstado.Checked, (DataTable)grdDetalle.DataSource, chkproductos.Checked, chkservicios.Checked, chkflete.Checked, chkrs.Checked, chkrc.Checked, chkgc.Checked);

                // The code returned by the save, new for a new record, is now in txtCodigo, so the
                // reload shows the stored state before the form goes back to view mode. If the
                // save throws, these lines are skipped and the form stays editable.
                CargarImpuesto();
                BloquearControles(true);
                BloqueaMenu(false);
            }
            catch (Exception err)
            {
                frmErrores ff = new frmErrores(err);
                ff.BringToFront();
                ff.ShowDialog(this);
                ff.Dispose();
            }
        }

        /// <summary>
        /// Loads header and detail for txtCodigo.Text; when no row matches it returns and the
        /// fields keep their previous values.
        /// </summary>
        private void CargarImpuesto()
        {
            DataTable dt = new DataTable();
            try
            {
                dt = clsImpuestos.Seleccionar(txtCodigo.Text);
                if (dt.Rows.Count == 0) return;

                txtDescripcion.Text = dt.Rows[0]["Descripcion"].ToString();
                // Estado is parsed with no empty check, so a null value (ToString gives "") makes
                // bool.Parse throw and the error dialog appears.
                chkEstado.Checked = bool.Parse(dt.Rows[0]["Estado"].ToString());
                // The remaining flags treat an empty value as false: a null RS leaves chkrs
                // unticked, while "True" ticks it.
                chkrs.Checked = dt.Rows[0]["RS"].ToString() != "" ? bool.Parse(dt.Rows[0]["RS"].ToString()) : false;
                chkrc.Checked = dt.Rows[0]["RC"].ToString() != "" ? bool.Parse(dt.Rows[0]["RC"].ToString()) : false;
                chkgc.Checked = dt.Rows[0]["GC"].ToString() != "" ? bool.Parse(dt.Rows[0]["GC"].ToString()) : false;
                chkproductos.Checked = dt.Rows[0]["producto"].ToString() != "" ? bool.Parse(dt.Rows[0]["producto"].ToString()) : false;
                chkservicios.Checked = dt.Rows[0]["servicio"].ToString() != "" ? bool.Parse(dt.Rows[0]["servicio"].ToString()) : false;
                chkflete.Checked = dt.Rows[0]["flete"].ToString() != "" ? bool.Parse(dt.Rows[0]["flete"].ToString()) : false;

                // The detail grid is rebound to the rows stored for this code, replacing any table
                // bound before.
                grdDetalle.DataSource = clsImpuestos.SeleccionarDetalle(txtCodigo.Text);
            }
            catch (Exception err)
            {
                frmErrores ff = new frmErrores(err);
                ff.BringToFront();
                ff.ShowDialog(this);
                ff.Dispose();
            }
            finally
            {
                dt.Dispose();
            }
        }

        /// <summary>
        /// Only a column whose name lowercases to "colcodigo" is checked; a blank value shows a
        /// warning but the value stays in the cell.
        /// </summary>
        private void vwDetalle_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            DataRow row = null;
            try
            {
                vwDetalle.PostEditor();
                row = vwDetalle.GetDataRow(vwDetalle.FocusedRowHandle);

                switch (e.Column.Name.ToLower())
                {
                    case "colcodigo":
                        if (row == null) return;

                        if (e.Value.ToString().Trim() == "")
                        {
                            MessageBox.Show("Debe ingresar un código para la sucursal!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }

                        break;
                }
            }
            catch (Exception err)
            {
                frmErrores ff = new frmErrores(err);
                ff.BringToFront();
                ff.ShowDialog(this);
                ff.Dispose();
            }
            finally
            {
                row = null;
            }
        }

        /// <summary>
        /// A row without Tipo is rejected. An empty Porcentaje or Base is set to 0 yet the row is
        /// still marked invalid on that pass, so the user must commit again. Example: Tipo "2" with
        /// Porcentaje cleared fails once with Porcentaje 0, and the next attempt passes if Base has
        /// a value.
        /// </summary>
        private void vwDetalle_ValidateRow(object sender, DevExpress.XtraGrid.Views.Base.ValidateRowEventArgs e)
        {
            DataRow row = null;
            try
            {
                row = vwDetalle.GetDataRow(vwDetalle.FocusedRowHandle);
                if (row == null) return;

                if (row["Tipo"].ToString() == "")
                {
                    e.Valid = false;
                    return;
                }

                if (row["Porcentaje"].ToString() == "")
                {
                    row["Porcentaje"] = 0;
                    e.Valid = false;
                    return;
                }

                if (row["Base"].ToString() == "")
                {
                    row["Base"] = 0;
                    e.Valid = false;
                    return;
                }

                // After a valid row, focus goes back to the first visible column so entry in the
                // next row starts there.
                vwDetalle.FocusedColumn = vwDetalle.VisibleColumns[0];
            }
            catch (Exception err)
            {
                frmErrores ff = new frmErrores(err);
                ff.BringToFront();
                ff.ShowDialog(this);
                ff.Dispose();
            }
            finally
            {
                row = null;
            }
        }

        /// <summary>
        /// Una fila nueva del detalle empieza con porcentaje y base en cero.
        /// </summary>
        private void vwDetalle_InitNewRow(object sender, DevExpress.XtraGrid.Views.Grid.InitNewRowEventArgs e)
        {
            // The new row takes the header's code, so for an unsaved tax it starts with an empty
            // Codigo.
            vwDetalle.SetRowCellValue(e.RowHandle, "Codigo", txtCodigo.Text);
            vwDetalle.SetRowCellValue(e.RowHandle, "Porcentaje", 0);
            vwDetalle.SetRowCellValue(e.RowHandle, "Base", 0);
        }

        /// <summary>
        /// Delete, after a Yes to the confirmation, removes the focused row from the bound table
        /// and accepts changes, so the row is gone outright and not kept as a deleted row in the
        /// table later handed to clsImpuestos.Guardar.
        /// </summary>
        private void grdDetalle_KeyDown(object sender, KeyEventArgs e)
        {
            DataTable dt = new DataTable();
            DataRow row = null;
            try
            {
                if (e.KeyCode == Keys.Delete)
                {
                    row = vwDetalle.GetDataRow(vwDetalle.FocusedRowHandle);
                    if (row == null) return;

                    if (MessageBox.Show(string.Format("¿Esta seguro de eliminar el registro {0} ?", row["Codigo"].ToString()), this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) return;

                    dt = grdDetalle.DataSource as DataTable;
                    dt.Rows.Remove(row);
                    dt.AcceptChanges();
                }
            }
            catch (Exception err)
            {
                frmErrores ff = new frmErrores(err);
                ff.BringToFront();
                ff.ShowDialog(this);
                ff.Dispose();
            }
            finally
            {
                dt.Dispose();
                row = null;
            }
        }
        /// <summary>
        /// Commits the active cell editor whenever the focused row moves, so a value typed in one
        /// row is not left pending.
        /// </summary>
        private void vwDetalle_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            this.vwDetalle.PostEditor();
        }

        /// <summary>
        /// The filter row's criteria are turned into a DataSet-style WHERE string and the search
        /// grid is refilled from clsImpuestos.SeleccionarFiltrado, so filtering queries the store
        /// instead of narrowing rows already loaded.
        /// </summary>
        private void vwbusqueda_ColumnFilterChanged(object sender, EventArgs e)
        {
            try
            {
                DevExpress.Data.Filtering.CriteriaOperator filter = vwbusqueda.ActiveFilterCriteria;
                string Where = DevExpress.Data.Filtering.CriteriaToWhereClauseHelper.GetDataSetWhere(filter);

                grdbusqueda.DataSource = clsImpuestos.SeleccionarFiltrado(Where);
                vwbusqueda.RefreshData();
            }
            catch (Exception err)
            {
                frmErrores ff = new frmErrores(err);
                ff.BringToFront();
                ff.ShowDialog(this);
                ff.Dispose();
            }
        }

        /// <summary>
        /// Double-clicking a search row loads its code and closes the popup; with no focused row
        /// nothing happens. The lock state is not changed, so the record loads in whichever mode
        /// the form is in.
        /// </summary>
        private void grdbusqueda_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                DataRow row = vwbusqueda.GetDataRow(vwbusqueda.FocusedRowHandle);
                if (row == null) return;

                txtCodigo.Text = row["Codigo"].ToString();
                CargarImpuesto();
                popbusqueda.HidePopup();
            }
            catch (Exception err)
            {
                frmErrores ff = new frmErrores(err);
                ff.BringToFront();
                ff.ShowDialog(this);
                ff.Dispose();
            }
        }

        #endregion
    }
}
