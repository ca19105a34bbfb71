/*
 * Handles user input on a ribbon form for recording expenses, where a header (supplier, invoice,
 * account, notes) sits above an editable detail grid of accounting lines and a withholding picker.
 * Grid events fill blank cells, copy values from the previous line, pick lookup editors per column
 * and work out a line's base from its concept's percentage. Any change that affects money ends in
 * a call to Totalizar, so the totals follow the grid and the withholding fields. Toolbar and
 * button handlers load or save templates, open supplier maintenance, print, and export accounting
 * lines for a date range to a "!"-separated text file. Most handlers catch every exception and
 * show it in frmErrores as a modal dialog, then dispose of it.
 */
#region Using Directives
using SELRAZO.ReglasNegocio;
using System;
using System.Configuration;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using SELRAZO.Reportes;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraBars.Ribbon;
#endregion

namespace SELRAZO.Formularios
{
    public partial class drarolorCausacionGastos : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Designer-style cleanup: the components container is disposed only on an explicit
            // Dispose, not from a finalizer, and the base class then releases the form itself.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Eventos
        private void vwDetalle_ValidateRow(object sender, ValidateRowEventArgs e)
        {
            try
            {
                // Defaults are filled only when the focused column is one of these three; leaving
                // a row from any other column skips them.
                switch (vwDetalle.FocusedColumn.FieldName.ToLower())
                {
                    case "valor":
                    case "naturaleza":
                    case "nit":
                        //validar si no trae el tercero
                        DataRowView Item = (DataRowView)e.Row;
                        if (Item == null) return;
                        // Clearing ErrorText lets the row pass validation; nothing below sets an
                        // error.
                        e.ErrorText = "";
                        //nit
                        if (Item.Row["nit"] != null)
                        {
                            // DataRow's indexer returns DBNull rather than null for an empty cell,
                            // and DBNull.ToString() is "", so this test catches both DBNull and
                            // empty text; the row then takes the header supplier id.
                            if (Item.Row["nit"].ToString() == "")
                                Item.Row["nit"] = txtIdProveedor.Text; 
                        }
                        //valor
                        if (Item.Row["Valor"]!=null)
                        {
                            if (Item.Row["Valor"].ToString()=="")
                            {
                                // A blank Valor becomes 0, so later decimal.Parse calls on this
                                // column get a number.
                                Item.Row["Valor"] = 0;
                            }
                        }
                        //naturaleza
                        if (Item.Row["Naturaleza"] != null)
                        {
                            if (Item.Row["Naturaleza"].ToString() == "")
                            {
                                // A blank Naturaleza defaults to "D".
                                Item.Row["Naturaleza"] = "D";
                            }
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                // The error dialog is modal and owned by this form; it is disposed once the user
                // closes it.
                frmErrores errores = new frmErrores(ex);
                errores.BringToFront();
                errores.ShowDialog(this);
                errores.Dispose();
            }

        }

        private void vwDetalle_InitNewRow(object sender, InitNewRowEventArgs e)
        {

            GridView view = sender as GridView;
            // When the view reports one row, there is no earlier line to copy, so only Nit is
            // seeded from the header supplier.
            if (view.RowCount == 1)
            {
                view.SetRowCellValue(e.RowHandle, view.Columns["Nit"], txtIdProveedor.Text);
            }
            else
            {
                // The row taken is the last row of the detail table, which is the line typed
                // just before the new row. Its third party, document, description, concept,
                // percentage and base are copied so repeated lines need less typing. Valor and
                // Naturaleza are not copied.
                DataTable dt = grdDetalle.DataSource as DataTable;
                // Any DBNull cell in the source row becomes "" through ToString() when copied to
                // the new row.
                System.Data.DataRow Fila = dt != null && dt.Rows.Count > 0 ? dt.Rows[dt.Rows.Count - 1] : null;
                if (Fila == null) return;

                //autocompletar los datos de la ultima linea digitada
                view.SetRowCellValue(e.RowHandle, view.Columns["Nit"], Fila["Nit"].ToString());
                view.SetRowCellValue(e.RowHandle, view.Columns["Documento"], Fila["Documento"].ToString());
                view.SetRowCellValue(e.RowHandle, view.Columns["Descripcion"], Fila["Descripcion"].ToString());
                view.SetRowCellValue(e.RowHandle, view.Columns["IdConceptoContable"], Fila["IdConceptoContable"].ToString());
                view.SetRowCellValue(e.RowHandle, view.Columns["porcentaje"], Fila["porcentaje"].ToString());
                view.SetRowCellValue(e.RowHandle, view.Columns["base"], Fila["base"].ToString());

            }
        }

        private void cmbConsecutivo_SelectionChangeCommitted(object sender, EventArgs e)
        {
            SeleccionConsecutivo();
        }

        private void vwDetalle_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                // Enter on an empty Nit cell opens the editor if needed and types "+" into it;
                // vwDetalle_CellValueChanging turns that "+" into an Enter keystroke.
                case Keys.Return:
                    if (vwDetalle.FocusedColumn == vwDetalle.Columns["Nit"])
                    {
                        if (vwDetalle.ActiveEditor == null) vwDetalle.ShowEditor();
                        // Setting a null EditValue to "" first keeps the ToString() on the next
                        // line from throwing.
                        if (vwDetalle.ActiveEditor.EditValue == null) vwDetalle.ActiveEditor.EditValue = "";
                        if (vwDetalle.ActiveEditor.EditValue.ToString() == "") vwDetalle.ActiveEditor.EditValue = "+";
                    }
                    break;
                case Keys.Delete:
                    // Delete removes the focused detail line after the user confirms.
                    eliminarregistro();
                    break;
            }
        }

        private void eliminarregistro()
        {
            try
            {

            // Lines can be removed only while the save button is enabled.
            if (bbGuardar.Enabled == false) return;

            System.Data.DataRow Fila = vwDetalle.GetDataRow(vwDetalle.FocusedRowHandle);
            if (Fila == null) return;
            // The prompt shows the line's Nit; answering No leaves the table unchanged.
            if (DevExpress.XtraBars.FlyoutMessageBox.Show(string.Format("¿Esta seguro de eliminar el registro {0} del gasto?", Fila["Nit"].ToString()), Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.No) return;

            DataTable dtDatos = grdDetalle.DataSource as DataTable;
            // Rows.Remove takes the row out of the table completely instead of marking it Deleted.
            dtDatos.Rows.Remove(Fila);
            // AcceptChanges also sets every row left in the table back to Unchanged, so earlier
            // added or changed states are lost.
            dtDatos.AcceptChanges();
            // Totals are recomputed from the rows that remain.
            Totalizar();
            }
            catch (Exception Ex)
            {
                frmErrores errores = new frmErrores(Ex);
                errores.BringToFront();
                errores.ShowDialog(this);
                errores.Dispose();
            }
        }

        private void bbImprimir_ItemClick(object sender, ItemClickEventArgs e)
        {
            ImprimirGastos(txtNumero.Text);
        }

        private void bbAyuda_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The form's Tag string is passed to the training viewer, which opens modeless.
            drarolorCapacitacion frmvisor = new drarolorCapacitacion(Tag.ToString());
            frmvisor.Show();
        }

        private void bbCerrar_ItemClick(object sender, ItemClickEventArgs e)
        {
            Close();
        }
        private void btnActualizarProveedor_Click(object sender, EventArgs e)
        {
            try
            {
                // The maintenance dialog opens only when a supplier id is typed; afterwards the
                // supplier data and credit days are reloaded so edits made in the dialog show up
                // here.
                if (txtIdProveedor.Text.Trim() != "")
                {
                    drarolorMaestroProveedores frm = new drarolorMaestroProveedores(txtIdProveedor.Text);
                    frm.StartPosition = FormStartPosition.CenterScreen;
                    frm.ShowDialog();
                    CargarProveedor();
                    DiasCreditos();


                }

                // The lookup sources are reloaded whether or not a supplier was edited.
                cargarrepositorios();
            }
            catch (Exception Ex)
            {
                frmErrores errores = new frmErrores(Ex);
                errores.BringToFront();
                errores.ShowDialog(this);
                errores.Dispose();
            }
        }

        private void grdDetalle_KeyDown(object sender, KeyEventArgs e)
        {
            // Ctrl+C copies the focused cell's display text, not its stored value.
            if (e.Control && e.KeyCode == Keys.C)
            {
                if (!string.IsNullOrEmpty(vwDetalle.GetFocusedDisplayText()))
                    Clipboard.SetText(vwDetalle.GetFocusedDisplayText());
                // The key is marked handled even when nothing was copied, so the grid's own copy
                // never runs.
                e.Handled = true;
            }
        }

        private void btnCrearPlantilla_Click(object sender, EventArgs e)
        {
            try
            {
                // A template is built from the current document number, so nothing happens while
                // it is blank.
                if (txtNumero.Text.Trim() == "") return;

                drarolorMaestroPlantillas frm = new drarolorMaestroPlantillas(txtNumero.Text, "G");
                // A form the user lacks permission for is disposed without being shown.
                if (!General.ValidarPermisosFormulario(frm))
                {
                    frm.Dispose();
                    return;
                }

                // The template form opens modeless, and only if General.ValidaFormAbierto returns
                // false for it.
                if (!General.ValidaFormAbierto(frm))
                {
                    frm.StartPosition = FormStartPosition.CenterScreen;
                    frm.Show();
                }
            }
            catch (Exception Ex)
            {
                frmErrores errores = new frmErrores(Ex);
                errores.BringToFront();
                errores.ShowDialog(this);
                errores.Dispose();
            }
        }

        private void btnCargarPlantilla_Click(object sender, EventArgs e)
        {
            DataTable dt = new DataTable();
            try
            {
                // Templates load only while the New button is disabled.
                if (bbNuevo.Enabled == true) return;


                drarolorConsultarPlantillas frm = new drarolorConsultarPlantillas("G", "Plantillas de Cuasación de Gastos");
                frm.ShowDialog();
                // drRegistroSeleccionado stays null when the picker closes without a choice.
                DataRow fila = frm.drRegistroSeleccionado;
                if (fila == null) return;
                // The template header comes back as a table; its first row gives supplier,
                // observations and account.
                dt = clsGastos.Seleccionar(fila["Codigo"].ToString());

                if (dt.Rows.Count == 0) return;

                // The detail table becomes the grid's data source, replacing any lines already
                // typed.
                grdDetalle.DataSource = clsGastos.SeleccionarDetalle(fila["Codigo"].ToString());
                txtIdProveedor.Text = dt.Rows[0]["Nit"].ToString();
                txtObservaciones.Text = dt.Rows[0]["Observaciones"].ToString();
                txtCuenta.Text = dt.Rows[0]["Cuenta"].ToString();
                // Supplier data, lookup sources and totals are refreshed in that order after the
                // header fields are set.
                CargarProveedor();
                cargarrepositorios();
                Totalizar();
            }
            catch (Exception ex)
            {
                frmErrores errores = new frmErrores(ex);
                errores.BringToFront();
                errores.ShowDialog(this);
                errores.Dispose();
            }
            finally
            {
                // dt starts as an empty table, so the finally block has an object to dispose even
                // on an early return.
                dt.Dispose();
            }
        }
        private void vwDetalle_CustomRowCellEdit(object sender, CustomRowCellEditEventArgs e)
        {
            // Each lookup column gets its own GridLookUpEdit, and the key field is hidden in the
            // dropdown so the user sees only the descriptive columns.
            switch (e.Column.FieldName.ToLower())
            {
                case "nit":
                    // PopulateViewColumns runs each time the cell editor is requested, so the
                    // Visible=false that follows is applied again each time.
                    cmbnit.PopulateViewColumns();
                    cmbnit.View.Columns["Nit"].Visible = false;
                    e.RepositoryItem = cmbnit;
                    break;
                case "idcentrocosto":
                    cmbidcentrocostos.PopulateViewColumns();
                    cmbidcentrocostos.View.Columns["IdCentroCosto"].Visible = false;
                    e.RepositoryItem = cmbidcentrocostos;
                    break;
                case "idconceptocontable":
                    idconceptocontable.PopulateViewColumns();
                    idconceptocontable.View.Columns["IdConceptoContable"].Visible = false;
                    // The concept dropdown also hides porcbase, which
                    // Idconceptocontable_EditValueChanged reads from the selected row.
                    idconceptocontable.View.Columns["porcbase"].Visible = false;
                    e.RepositoryItem = idconceptocontable;
                    break;
                case "naturaleza":
                    cmbnaturaleza.PopulateViewColumns();
                    cmbnaturaleza.View.Columns["IdNaturaleza"].Visible = false;
                    e.RepositoryItem = cmbnaturaleza;
                    break;
            }
        }

        /// <summary>
        /// Focusing one of these lookup editors opens its dropdown right away.
        /// </summary>
        private void nit_Enter(object sender, EventArgs e)
        {
            (sender as DevExpress.XtraEditors.GridLookUpEdit).ShowPopup();
        }

        private void cmbidcentrocostos_Enter(object sender, EventArgs e)
        {
            (sender as DevExpress.XtraEditors.GridLookUpEdit).ShowPopup();
        }

        private void idconceptocontable_Enter(object sender, EventArgs e)
        {
            (sender as DevExpress.XtraEditors.GridLookUpEdit).ShowPopup();
        }

        private void naturaleza_Enter(object sender, EventArgs e)
        {
            (sender as DevExpress.XtraEditors.GridLookUpEdit).ShowPopup();
        }

        private void Idconceptocontable_EditValueChanged(object sender, EventArgs e)
        {
            // PostEditor writes the new concept into the row before the row is read.
            vwDetalle.PostEditor();

            System.Data.DataRow Fila = vwDetalle.GetDataRow(vwDetalle.FocusedRowHandle);
            if (Fila == null) return;
            DevExpress.XtraEditors.GridLookUpEdit lkp = sender as DevExpress.XtraEditors.GridLookUpEdit;
            if (lkp == null) return;



            // The selected concept's row supplies porcbase, which becomes the line's percentage.
            if (lkp.GetSelectedDataRow() == null) return;
            System.Data.DataRow drSeleccion = (lkp.GetSelectedDataRow() as DataRowView).Row;

            decimal porbasearet = decimal.Parse(drSeleccion["porcbase"].ToString());
            Fila["porcentaje"] = porbasearet;
            // A blank Valor is set to "0" so it parses below.
            if (Fila["Valor"].ToString() == "") Fila["Valor"] = "0";
            if (decimal.Parse(Fila["porcentaje"].ToString())>0)
            {
                // Base is Valor divided by percentage/100, rounded to a whole number: Valor 190
                // with percentage 19 gives 190 / 0.19 = 1000.
                Fila["base"] = Math.Round(decimal.Parse(Fila["Valor"].ToString()) / (decimal.Parse(Fila["porcentaje"].ToString()) / 100), 0);
            }else
                Fila["base"] = "0";
        }

        private void vwDetalle_CellValueChanging(object sender, CellValueChangedEventArgs e)
        {
            if (e.Column.FieldName.ToLower() == "nit")
            {
                if (e.Value == null) return;
                // Typing "+" into the Nit cell, or the "+" set by vwDetalle_KeyDown, sends an
                // Enter keystroke through SendKeys.
                if (e.Value.ToString().Trim() == "+")
                    SendKeys.Send("{ENTER}");
            }
        }

        /// <summary>
        /// A form-level KeyDown gets keys typed in child controls only when the form's KeyPreview
        /// is true.
        /// </summary>
        private void drarolorCausacionGastos_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Escape:
                    // Escape moves focus back to the invoice field.
                    txtFactura.Focus();
                    break;
                 case Keys.F2:
                    // F2 jumps to the detail grid and opens the Nit editor of the focused row.
                    vwDetalle.Focus();
                    vwDetalle.FocusedColumn = vwDetalle.Columns["Nit"];
                    vwDetalle.ShowEditor();
                    break;
            }
        }

        private void chkcalculareteiva_CheckedChanged(object sender, EventArgs e)
        {
            Totalizar();
        }

        private void grdRetencion_DoubleClick(object sender, EventArgs e)
        {
            System.Data.DataRow Fila;
            try
            {
                Fila = vwRetencion.GetDataRow(vwRetencion.FocusedRowHandle);
                if (Fila == null) return;

                // The double-clicked withholding fills the description, percentage and code
                // fields, totals are recomputed, then the picker popup closes.
                txtDescripcionRetencion.Text = Fila["Descripcion"].ToString();
                txtPorcentajeRetencion.Text = Fila["Porcentaje"].ToString();
                txtCodigoRetencion.Text = Fila["Codigo"].ToString();
                Totalizar();
                popupGridRetencion.HidePopup();
            }
            catch (Exception ex)
            {
                frmErrores errores = new frmErrores(ex);
                errores.BringToFront();
                errores.ShowDialog(this);
                errores.Dispose();
            }
            finally
            {
                Fila = null;
            }
        }

        private void bbcrearplantilla_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                // Same flow as btnCrearPlantilla_Click, reached from the ribbon button.
                if (txtNumero.Text.Trim() == "") return;

                drarolorMaestroPlantillas frm = new drarolorMaestroPlantillas(txtNumero.Text, "G");
                if (!General.ValidarPermisosFormulario(frm))
                {
                    frm.Dispose();
                    return;
                }

                if (!General.ValidaFormAbierto(frm))
                {
                    frm.StartPosition = FormStartPosition.CenterScreen;
                    frm.Show();
                }
            }
            catch (Exception Ex)
            {
                frmErrores errores = new frmErrores(Ex);
                errores.BringToFront();
                errores.ShowDialog(this);
                errores.Dispose();
            }
        }

        private void bbcargarplantilla_ItemClick(object sender, ItemClickEventArgs e)
        {
            DataTable dt = new DataTable();
            try
            {
                // Same flow as btnCargarPlantilla_Click, reached from the ribbon button; this one
                // does not call cargarrepositorios.
                if (bbNuevo.Enabled == true) return;


                drarolorConsultarPlantillas frm = new drarolorConsultarPlantillas("G", "Plantillas de Cuasación de Gastos");
                frm.ShowDialog();
                DataRow fila = frm.drRegistroSeleccionado;
                if (fila == null) return;
                dt = clsGastos.Seleccionar(fila["Codigo"].ToString());

                if (dt.Rows.Count == 0) return;

                grdDetalle.DataSource = clsGastos.SeleccionarDetalle(fila["Codigo"].ToString());
                txtIdProveedor.Text = dt.Rows[0]["Nit"].ToString();
                txtObservaciones.Text = dt.Rows[0]["Observaciones"].ToString();
                txtCuenta.Text = dt.Rows[0]["Cuenta"].ToString();
                CargarProveedor();
                Totalizar();

            }
            catch (Exception ex)
            {
                frmErrores errores = new frmErrores(ex);
                errores.BringToFront();
                errores.ShowDialog(this);
                errores.Dispose();
            }
            finally
            {
                dt.Dispose();
            }
        }

        private void txtIdProveedor_Leave(object sender, EventArgs e)
        {
            // Leaving an empty supplier field does nothing; otherwise the supplier, its credit
            // days and the lookup sources are reloaded.
            if (txtIdProveedor.Text == "") return;
            CargarProveedor();
            DiasCreditos();
            cargarrepositorios();
        }

        private void txtTotalOtrasRetenciones_EditValueChanged(object sender, EventArgs e)
        {
            Totalizar();
        }

        private void vwDetalle_ShowingEditor(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                // Only the ivaporcompra column is checked before its editor opens.
                switch (vwDetalle.FocusedColumn.FieldName.ToLower())
                {
                    case "ivaporcompra":
                        DataRowView Item = (DataRowView)vwDetalle.GetRow(vwDetalle.FocusedRowHandle);
                        if (Item == null) return;
                        // A blank IVA is stored as 0 so it parses.
                        if (Item["IVA"].ToString() == "") Item["IVA"] = 0;
                        // With IVA at or below zero the flag is forced to false and the editor is
                        // cancelled, so the flag can be ticked only on lines with positive IVA.
                        if (decimal.Parse(Item["IVA"].ToString())<=0)
                        {
                            Item["ivaporcompra"] = false;
                            e.Cancel = true;
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                frmErrores errores = new frmErrores(ex);
                errores.BringToFront();
                errores.ShowDialog(this);
                errores.Dispose();
            }
        }

        private void txtFactura_EditValueChanged(object sender, EventArgs e)
        {
            // While the Edit button is disabled, each change to invoice or supplier runs
            // ValidaExisteGastoconFactura.
            if (bbEditar.Enabled == false)
            {
                if (ValidaExisteGastoconFactura() == false) return;
            }
        }

        private void txtIdProveedor_EditValueChanged(object sender, EventArgs e)
        {
            if (bbEditar.Enabled == false)
            {
                if (ValidaExisteGastoconFactura() == false) return;
            }
        }

        private void dtmfecha_EditValueChanged(object sender, EventArgs e)
        {
            // Credit days are recomputed whenever the date changes.
            DiasCreditos();
        }

        private void bbMenuPrincipal_ItemClick(object sender, ItemClickEventArgs e)
        {
            SELRAZO.ReglasNegocio.General.RadialMenu(this, radialMenu1, barManager1);
        }
        private void btnaceptarexportarmega_Click(object sender, EventArgs e)
        {

            ejecutarexportarcontabilidad();
            // The export popup closes after the export has run, including the runs that stop early
            // with a warning.
            popupexportarmega.HidePopup();
        }

        private void ejecutarexportarcontabilidad()
        {
            SELRAZO.AccesoDatos.clsAccesoDatos _Datos = new SELRAZO.AccesoDatos.clsAccesoDatos();
            DataTable dt = new DataTable();
            SaveFileDialog guardar = new SaveFileDialog();
            
            try
            {
                // bdmaster is the bdAdmitivo app setting, passed as the database for the export
                // query below.
                string bdmaster = ConfigurationManager.AppSettings["bdAdmitivo"];

                // The export query is stored per consecutive; IdConsecutivo chooses the row.
                dt = _Datos.EjecutarQry(string.Format("select ifnull(querycontabilidad,'') AS querycontabilidad from consecutivos where idconsecutivo=@idconsecutivo", bdmaster), new System.Data.SqlClient.SqlParameter("idconsecutivo", IdConsecutivo));

                if (dt.Rows.Count == 0)
                {
                    MessageBox.Show("No se encontró el consecutivo seleccionado, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // A consecutive without a stored query stops the export with a warning.
                if (dt.Rows[0]["querycontabilidad"].ToString().Trim() == "")
                {
                    MessageBox.Show("El consecutivo no tiene definido un query para la exportación, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                string querycontabilidad = dt.Rows[0]["querycontabilidad"].ToString();
                // Reset clears the table before the variable is pointed at the export results.
                dt.Reset();

                // The stored query runs with parameters inicio and fin taken from the two date
                // pickers.
                dt = _Datos.EjecutarQry(bdmaster, querycontabilidad, new System.Data.SqlClient.SqlParameter("inicio", dtmfechainicio.DateTime), new System.Data.SqlClient.SqlParameter("fin", dtmfechafin.DateTime));

                if (dt.Rows.Count == 0)
                {
                    MessageBox.Show("No se encontraron registros para exportar!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                string strtext = "";
                for (int i = 0; i < dt.Rows.Count; i++)
                {

                    for (int k = 0; k < dt.Columns.Count; k++)
                    {

                        // Each cell is followed by "!", and the last "!" is cut off below.
                        strtext = strtext + dt.Rows[i][k].ToString() + "!";
                    }
                    strtext = strtext.Substring(0, strtext.Length - 1);
                    // Commas are removed from the whole line: cells "A", "1,5", "B" give the line
                    // A!15!B.
                    sb.AppendLine(strtext.Replace(",", ""));
                    strtext = "";
                }




                guardar.Filter = "txt files|*.txt";
                guardar.ShowDialog();
                // FileName stays "" when the save dialog is cancelled, so no file is written.
                if (guardar.FileName != "")
                {
                    // WriteAllText replaces any existing file at the chosen path.
                    System.IO.File.WriteAllText(guardar.FileName, sb.ToString());
                    MessageBox.Show("Proceso completo!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
                frmErrores errores = new frmErrores(ex);
                errores.BringToFront();
                errores.ShowDialog(this);
                errores.Dispose();
            }
            finally
            {
                // dt and the save dialog are disposed on every path, including the early returns.
                _Datos = null;
                dt.Dispose();
                guardar.Dispose();
            }
        }
        #endregion
    }
}
