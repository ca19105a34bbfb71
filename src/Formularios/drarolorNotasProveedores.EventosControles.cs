/*
 * Event handlers for a supplier note form, covering a detail grid, its header fields, templates, a
 * retention popup and closing. Grid edits (prefilling a new row, Enter and Delete keys, a lookup
 * editor per column, the IVA guard) and header changes mostly end in Totalizar, so totals follow
 * every change. Supplier changes call CargarProveedor, then DiasCreditos. Loading a template
 * replaces the grid's DataSource and the header fields with data from clsNotas_CxP. Most handlers
 * catch any exception, show it in a modal frmErrores and then dispose that form.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Views.Grid;
using SELRAZO.ReglasNegocio;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors.Controls;

namespace SELRAZO.Formularios
{
    public partial class drarolorNotasProveedores : RibbonForm
    {
        /// <summary>
        /// Prefills a newly started detail row. When the view holds a single row, only Nit is set,
        /// taken from the header supplier box. Otherwise four columns are copied from the last row
        /// of the bound DataTable.
        /// </summary>
        void vwDetalle_InitNewRow(object sender, InitNewRowEventArgs e)
        {
            GridView view = sender as GridView;

            if (view.RowCount == 1)
            {
                view.SetRowCellValue(e.RowHandle, view.Columns["Nit"], txtIdProveedor.Text);
            }
            else
            {
                // The last row of the detail table is the row entered just before the new one; its
                // values are copied so consecutive lines keep the same third party, document,
                // description and concept.
                DataTable dt = grdDetalle.DataSource as DataTable;
                DataRow rowAnterior = dt != null && dt.Rows.Count > 0 ? dt.Rows[dt.Rows.Count - 1] : null;
                // With no detail table, nothing is copied and the totals are not recalculated
                // either.
                if (rowAnterior == null)
                    return;

                view.SetRowCellValue(e.RowHandle, view.Columns["Nit"], rowAnterior["Nit"].ToString());
                view.SetRowCellValue(e.RowHandle, view.Columns["Documento"], rowAnterior["Documento"].ToString());
                view.SetRowCellValue(e.RowHandle, view.Columns["Descripcion"], rowAnterior["Descripcion"].ToString());
                view.SetRowCellValue(e.RowHandle, view.Columns["IdConceptoContable"], rowAnterior["IdConceptoContable"].ToString());
            }
            // Runs in both branches, so totals include the prefilled values. It is skipped only by
            // the early return when there is no previous row.
            Totalizar();
        }

        /// <summary>
        /// Reloads through SeleccionConsecutivo each time a consecutive is committed in the combo.
        /// </summary>
        void cmbConsecutivo_SelectionChangeCommitted(object sender, EventArgs e)
        {
            SeleccionConsecutivo();
        }

        void vwDetalle_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Return:
                    // Enter matters only on the Nit column. Any other column falls through to the
                    // outer break with no effect.
                    if (vwDetalle.FocusedColumn == vwDetalle.Columns["Nit"])
                    {
                        // The editor is opened first so that ActiveEditor exists for the two
                        // checks below.
                        if (vwDetalle.ActiveEditor == null)
                            vwDetalle.ShowEditor();

                        // A null value is normalised to an empty string so that the ToString
                        // comparison on the next check cannot throw.
                        if (vwDetalle.ActiveEditor.EditValue == null)
                            vwDetalle.ActiveEditor.EditValue = "";

                        // An empty Nit becomes "+". This is the same marker
                        // vwDetalle_CellValueChanging reacts to by sending another Enter.
                        if (vwDetalle.ActiveEditor.EditValue.ToString() == "")
                            vwDetalle.ActiveEditor.EditValue = "+";

                        break;
                    }
                    break;
                case Keys.Delete:
                    // Delete only routes here; eliminarregistro does its own checks for the save
                    // button, the focused row and the user's confirmation.
                    eliminarregistro();
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// Deletes the focused detail row, but only while bbGuardar is enabled, a data row is
        /// focused and the user answers Yes to a prompt that shows the row's Nit. After removal the
        /// totals are recalculated.
        /// </summary>
        void eliminarregistro()
        {
            try
            {
                if (bbGuardar.Enabled == false)
                    return;
                DataRow drDetalle = vwDetalle.GetDataRow(vwDetalle.FocusedRowHandle);

                if (drDetalle == null)
                    return;

                if (FlyoutMessageBox.Show(string.Format("¿Esta seguro de eliminar el registro {0} del gasto?", drDetalle["Nit"].ToString()), this.Text,
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.No)
                    return;

                DataTable dtbDetalle = grdDetalle.DataSource as DataTable;

                // The row is removed from the bound table. AcceptChanges then marks every
                // remaining row as Unchanged, so row-state tracking restarts from this point.
                dtbDetalle.Rows.Remove(drDetalle);
                dtbDetalle.AcceptChanges();

                Totalizar();
            }
            catch (Exception ex)
            {
                // Same error pattern as the other handlers: the error form is shown modally and
                // disposed as soon as it closes.
                frmErrores fe = new frmErrores(ex);
                fe.BringToFront();
                fe.ShowDialog();
                fe.Dispose();
            }
        }

        void bbImprimir_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Prints whatever note number is currently in txtNumero, including an empty one.
            Imprimir(txtNumero.Text);
        }
        void bbAyuda_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The form's Tag is passed as the help key. A null Tag makes ToString throw here, and
            // this handler has no catch.
            drarolorCapacitacion bfcapacitacion = new drarolorCapacitacion(this.Tag.ToString());
            bfcapacitacion.Show();
        }

        void bbCerrar_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Works only with a non-blank supplier id. The supplier master is opened modally, and
        /// after it closes the supplier data and credit days are reloaded so that edits made there
        /// show on this form.
        /// </summary>
        private void btnActualizarProveedor_Click(object sender, EventArgs e)
        {
            drarolorMaestroProveedores frmMaestroProveedores;
            try
            {
                if (this.txtIdProveedor.Text.Trim() != "")
                {
                    frmMaestroProveedores = new drarolorMaestroProveedores(txtIdProveedor.Text);
                    frmMaestroProveedores.StartPosition = FormStartPosition.CenterScreen;

                    frmMaestroProveedores.ShowDialog();

                    CargarProveedor();
                    DiasCreditos();
                }
            }
            catch (Exception ex)
            {
                frmErrores fe = new frmErrores(ex);
                fe.BringToFront();
                fe.ShowDialog();
                fe.Dispose();
            }
        }

        private void grdDetalle_KeyDown(object sender, KeyEventArgs e)
        {
            // Ctrl+C copies the focused cell's display text. Handled is set even when the text is
            // empty, which stops the key from being processed any further.
            if (e.Control && e.KeyCode == Keys.C)
            {
                if (!string.IsNullOrEmpty(vwDetalle.GetFocusedDisplayText()))
                    Clipboard.SetText(vwDetalle.GetFocusedDisplayText());
                e.Handled = true;
            }
        }

        /// <summary>
        /// Needs a saved note number, which is passed with "G" to the template master. The form is
        /// disposed if General.ValidarPermisosFormulario fails. It is shown only when
        /// General.ValidaFormAbierto returns false for it.
        /// </summary>
        private void btnCrearPlantilla_Click(object sender, EventArgs e)
        {
            try
            {
                if (txtNumero.Text.Trim() == "")
                    return;

                drarolorMaestroPlantillas objProceso = new drarolorMaestroPlantillas(txtNumero.Text, "G");

                if (General.ValidarPermisosFormulario(objProceso) == false)
                {
                    objProceso.Dispose();
                    return;
                }

                if (General.ValidaFormAbierto(objProceso) == false)
                {
                    objProceso.StartPosition = FormStartPosition.CenterScreen;
                    objProceso.Show();
                }
            }
            catch (Exception ex)
            {
                frmErrores fe = new frmErrores(ex);
                fe.BringToFront();
                fe.ShowDialog();
                fe.Dispose();
            }
        }

        /// <summary>
        /// Loading is refused while bbNuevo is enabled. The chosen template's Codigo is used twice:
        /// Seleccionar fills the header fields and SeleccionarDetalle becomes the new grid
        /// DataSource. An empty header result leaves the form untouched.
        /// </summary>
        private void btnCargarPlantilla_Click(object sender, EventArgs e)
        {
            try
            {
                if (bbNuevo.Enabled == true)
                    return;

                drarolorConsultarPlantillas objConsulta = new drarolorConsultarPlantillas("G", "Plantillas de Cuasación de Gastos");
                objConsulta.ShowDialog();
                DataRow dr = objConsulta.drRegistroSeleccionado;

                if (dr == null)
                    return;

                DataTable dtb = clsNotas_CxP.Seleccionar(dr["Codigo"].ToString());
                if (dtb.Rows.Count == 0)
                    return;

                grdDetalle.DataSource = clsNotas_CxP.SeleccionarDetalle(dr["Codigo"].ToString());
                // txtIdProveedor is assigned before CargarProveedor is called below, so the
                // supplier is loaded for the template's Nit.
                txtIdProveedor.Text = dtb.Rows[0]["Nit"].ToString();
                txtObservaciones.Text = dtb.Rows[0]["Observaciones"].ToString();
                txtCuenta.Text = dtb.Rows[0]["Cuenta"].ToString();

                CargarProveedor();
                Totalizar();

            }
            catch (Exception ex)
            {
                frmErrores fe = new frmErrores(ex);
                fe.BringToFront();
                fe.ShowDialog();
                fe.Dispose();
            }
        }

        /// <summary>
        /// Assigns each lookup column its own repository editor, matching the column name
        /// case-insensitively, e.g. "IdCentroCosto" becomes "idcentrocosto". Before assignment the
        /// popup columns are regenerated and the key column is hidden, so only descriptive columns
        /// show.
        /// </summary>
        private void vwDetalle_CustomRowCellEdit(object sender, CustomRowCellEditEventArgs e)
        {
            switch (e.Column.FieldName.ToLower())
            {
                case "nit":
                    this.cmbnit.PopulateViewColumns();
                    (cmbnit.View as GridView).Columns["Nit"].Visible = false;
                    e.RepositoryItem = cmbnit;
                    break;
                case "idcentrocosto":
                    this.cmbidcentrocostos.PopulateViewColumns();
                    (cmbidcentrocostos.View as GridView).Columns["IdCentroCosto"].Visible = false;
                    e.RepositoryItem = cmbidcentrocostos;
                    break;
                case "idconceptocontable":
                    this.idconceptocontable.PopulateViewColumns();
                    (idconceptocontable.View as GridView).Columns["IdConceptoContable"].Visible = false;
                    e.RepositoryItem = idconceptocontable;
                    break;
                default:
                    break;
                // Case order has no effect in a C# switch, so "naturaleza" is still matched even
                // though it comes after default.
                case "naturaleza":
                    this.cmbnaturaleza.PopulateViewColumns();
                    (cmbnaturaleza.View as GridView).Columns["IdNaturaleza"].Visible = false;
                    e.RepositoryItem = cmbnaturaleza;
                    break;
            }
        }
        /// <summary>
        /// Opens the lookup list as soon as the editor gets focus. The same applies to the three
        /// handlers below.
        /// </summary>
        private void nit_Enter(object sender, EventArgs e)
        {
            (sender as GridLookUpEdit).ShowPopup();
        }
        private void cmbidcentrocostos_Enter(object sender, EventArgs e)
        {
            (sender as GridLookUpEdit).ShowPopup();
        }
        private void idconceptocontable_Enter(object sender, EventArgs e)
        {
            (sender as GridLookUpEdit).ShowPopup();
        }
        private void naturaleza_Enter(object sender, EventArgs e)
        {
            (sender as GridLookUpEdit).ShowPopup();
        }
        /// <summary>
        /// When the Nit editor's value trims to "+", an Enter keystroke is queued. This pairs with
        /// the "+" that vwDetalle_KeyDown writes into an empty Nit.
        /// </summary>
        void vwDetalle_CellValueChanging(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            if (e.Column.FieldName.ToLower() == "nit")
            {
                if (e.Value == null)
                    return;
                if (e.Value.ToString().Trim() == "+")
                {
                    System.Windows.Forms.SendKeys.Send("{ENTER}");
                }
            }
            
        }

        /// <summary>
        /// Escape sends focus back to the supplier box. F2 jumps into the grid and opens the Nit
        /// editor of the focused row.
        /// </summary>
        private void drarolorCausacionGastos_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Escape:
                    this.txtIdProveedor.Focus();
                    break;
                case Keys.F2:
                    this.vwDetalle.Focus();
                    this.vwDetalle.FocusedColumn = this.vwDetalle.Columns["Nit"];
                    this.vwDetalle.ShowEditor();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Toggling the retention check changes the totals, so they are recalculated.
        /// </summary>
        private void chkcalculareteiva_CheckedChanged(object sender, EventArgs e)
        {
            Totalizar();
        }

        /// <summary>
        /// Double-clicking a retention row copies its description, percentage and code into the
        /// header fields. Totals are recalculated before the popup is hidden.
        /// </summary>
        private void grdRetencion_DoubleClick(object sender, EventArgs e)
        {
            DataRow dr = null;
            try
            {
                dr = vwRetencion.GetDataRow(vwRetencion.FocusedRowHandle);
                if (dr == null)
                    return;

                this.txtDescripcionRetencion.Text = dr["Descripcion"].ToString();
                this.txtPorcentajeRetencion.Text = dr["Porcentaje"].ToString();
                this.txtCodigoRetencion.Text = dr["Codigo"].ToString();
                Totalizar();
                this.popupGridRetencion.HidePopup();
            }
            catch (Exception ex)
            {
                frmErrores fe = new frmErrores(ex);
                fe.BringToFront();
                fe.ShowDialog();
                fe.Dispose();
            }
            finally
            {
                dr = null;
            }
        }

        /// <summary>
        /// Same steps as btnCrearPlantilla_Click, triggered from the ribbon instead.
        /// </summary>
        void bbcrearplantilla_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                if (txtNumero.Text.Trim() == "")
                    return;

                drarolorMaestroPlantillas objProceso = new drarolorMaestroPlantillas(txtNumero.Text, "G");

                if (General.ValidarPermisosFormulario(objProceso) == false)
                {
                    objProceso.Dispose();
                    return;
                }

                if (General.ValidaFormAbierto(objProceso) == false)
                {
                    objProceso.StartPosition = FormStartPosition.CenterScreen;
                    objProceso.Show();
                }
            }
            catch (Exception ex)
            {
                frmErrores fe = new frmErrores(ex);
                fe.BringToFront();
                fe.ShowDialog();
                fe.Dispose();
            }
        }

        /// <summary>
        /// Same steps as btnCargarPlantilla_Click, triggered from the ribbon. dt starts as an empty
        /// table so that the finally block has a table to dispose even on an early return.
        /// </summary>
        void bbcargarplantilla_ItemClick(object sender, ItemClickEventArgs e)
        {
            DataTable dt = new DataTable();
            try
            {
                if (bbNuevo.Enabled == true)
                    return;

                drarolorConsultarPlantillas objConsulta = new drarolorConsultarPlantillas("G", "Plantillas de Cuasación de Gastos");
                objConsulta.ShowDialog();
                DataRow dtbPlantilla = objConsulta.drRegistroSeleccionado;

                if (dtbPlantilla == null)
                    return;

                dt = clsNotas_CxP.Seleccionar(dtbPlantilla["Codigo"].ToString());
                if (dt.Rows.Count == 0)
                    return;

                grdDetalle.DataSource = clsNotas_CxP.SeleccionarDetalle(dtbPlantilla["Codigo"].ToString());
                txtIdProveedor.Text = dt.Rows[0]["Nit"].ToString();
                txtObservaciones.Text = dt.Rows[0]["Observaciones"].ToString();
                txtCuenta.Text = dt.Rows[0]["Cuenta"].ToString();

                CargarProveedor();
                Totalizar();

            }
            catch (Exception ex)
            {
                frmErrores fe = new frmErrores(ex);
                fe.BringToFront();
                fe.ShowDialog();
                fe.Dispose();
            }
            finally
            {
                dt.Dispose();
            }
        }

        /// <summary>
        /// Only an exactly empty text skips the reload; text made of spaces still triggers
        /// CargarProveedor and DiasCreditos.
        /// </summary>
        private void txtIdProveedor_Leave(object sender, EventArgs e)
        {
            if (txtIdProveedor.Text == "")
                return;
           
            CargarProveedor();
            DiasCreditos();
        }

        /// <summary>
        /// Any edit to the other-retentions amount feeds into the totals.
        /// </summary>
        private void txtTotalOtrasRetenciones_EditValueChanged(object sender, EventArgs e)
        {
            Totalizar();
        }

        /// <summary>
        /// Guards the ivaporcompra checkbox. An empty IVA is first set to 0. If IVA is then 0 or
        /// less, the checkbox is forced to false and the editor is cancelled. For example, IVA ""
        /// becomes 0 and blocks editing, while IVA 19 lets the editor open.
        /// </summary>
        private void vwDetalle_ShowingEditor(object sender, CancelEventArgs e)
        {
            GridView view = sender as GridView;
            DataRowView row = (DataRowView)this.vwDetalle.GetRow(this.vwDetalle.FocusedRowHandle);
            try
            {
                if (row == null) return;
                switch (view.FocusedColumn.FieldName.ToLower())
                {
                    case "ivaporcompra":
                        if (row["IVA"].ToString() == "")
                            row["IVA"] = 0;
                        if (decimal.Parse(row["IVA"].ToString()) <= 0)
                        {
                            row["ivaporcompra"] = false;
                            e.Cancel = true;
                        }
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                frmErrores fe = new frmErrores(ex);
                fe.BringToFront();
                fe.ShowDialog();
                fe.Dispose();
            }
            finally
            {
                row = null;
            }
        }

        /// <summary>
        /// The invoice number and the supplier id both trigger ValidaExisteNotaconFactura on every
        /// change. Only the call's own effects matter here; its result is not acted on.
        /// </summary>
        private void txtFactura_EditValueChanged(object sender, EventArgs e)
        {
            if (ValidaExisteNotaconFactura() == false)
            { }
        }

        private void txtIdProveedor_EditValueChanged(object sender, EventArgs e)
        {
            if (ValidaExisteNotaconFactura() == false)
            { }
        }        

        /// <summary>
        /// Credit days are recalculated on EditValueChanged, once the new date is in the editor.
        /// </summary>
        private void dtmfecha_EditValueChanged(object sender, EventArgs e)
        {
            DiasCreditos();
        }

        private void dtmfecha_EditValueChanging(object sender, ChangingEventArgs e)
        {
        }

        /// <summary>
        /// Off: the invoice combo is disabled and cleared, and the supplier box is editable again.
        /// On: the combo lists the pending invoices of the current supplier, with Factura as both
        /// value and display, and the supplier box is locked. bool.Parse throws unless EditValue
        /// reads as True or False.
        /// </summary>
        private void tgaplicafactura_Toggled(object sender, EventArgs e)
        {
            if (tgaplicafactura.EditValue == null)
                return;

            bool blntogle = bool.Parse(tgaplicafactura.EditValue.ToString());
            if (blntogle == false)
            {
                cmbfactura.Enabled = false;
                cmbfactura.EditValue = null;
                txtIdProveedor.Enabled = true;
            }
            else if (blntogle == true)
            {
                cmbfactura.Enabled = true;
                // The pending list is fetched once, for the supplier id present at the moment of
                // toggling.
                cmbfactura.Properties.DataSource = clsNotas_CxP.SeleccionarFacturasPendientesProveedor(txtIdProveedor.Text);
                cmbfactura.Properties.ValueMember = "Factura";
                cmbfactura.Properties.DisplayMember = "Factura";
                cmbfactura.Properties.PopulateViewColumns();
                cmbfactura.EditValue = null;
                txtIdProveedor.Enabled = false;
            }           
        }

        /// <summary>
        /// With no invoice chosen the balance is 0. Otherwise it comes from
        /// clsEgresos.SeleccionarSaldoFactura for the supplier and invoice pair.
        /// </summary>
        private void cmbfactura_EditValueChanged(object sender, EventArgs e)
        {
            if (cmbfactura.EditValue == null)
                txtsaldofactura.EditValue = 0;
            else
            txtsaldofactura.EditValue = clsEgresos.SeleccionarSaldoFactura(this.txtIdProveedor.Text, cmbfactura.EditValue.ToString());
        }

        private void bbMenuPrincipal_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Opens the shared radial menu for this form through General.RadialMenu.
            General.RadialMenu(this, radialMenu1, barManager1);
        }

        private void drarolorNotasProveedores_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The exit prompt appears only while bbGuardar is enabled, and answering No cancels
            // the close. bbCerrar goes through this as well, because Close raises FormClosing.
            if (bbGuardar.Enabled == true)
            {
                if (System.Windows.Forms.MessageBox.Show(string.Format("¿Esta seguro que desea salir ?"), this.Text,
               System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) == DialogResult.No)
                    e.Cancel = true;
            }
        }

        /// <summary>
        /// Disposes the components container only on an explicit Dispose, then lets the base form
        /// release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
