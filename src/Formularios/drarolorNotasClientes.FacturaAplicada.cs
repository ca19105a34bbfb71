/*
 * Handles the events of a customer note form. Retention pickers, template loading, invoice
 * selection, importing invoice balances into the detail grid, receipt printing and background
 * transmission of a credit note all feed the shared detail table behind grdDetalle and then call
 * Totalizar to recompute the totals. Choosing an invoice, by Enter or by closing the popup,
 * updates the invoice balance and, for a note not yet saved, can switch cmbConsecutivo and
 * IdConsecutivo between a configured consecutive and the one stored in _consecutivoOriginal. That
 * stored value is captured by GuardarConsecutivoOriginal when ConfigurarComboBoxFactura runs, so
 * that method must run before any invoice is chosen. The enabled state of bbNuevo, bbGuardar and
 * txtNumero decides which handlers are allowed to act.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing.Printing;
using SELRAZO.ReglasNegocio;
using System.Windows.Forms;
using System.Configuration;
using SELRAZO.Reportes;
using DevExpress.XtraBars;
using System.Diagnostics;
using System.Threading.Tasks; 

namespace SELRAZO.Formularios
{
    public partial class drarolorNotasClientes : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        /// <summary>
        /// Copies Descripcion, Porcentaje and Codigo from the focused retention row into the three
        /// retention boxes, recomputes, then closes the popup. A double click that focuses no data
        /// row gives a null row and returns with nothing changed. Any exception is shown modally in
        /// frmErrores instead of propagating.
        /// </summary>
        private void grdRetencion_DoubleClick(object sender, EventArgs e)
        {
            DataRow dr=default(DataRow);
            try
            {
                dr = vwRetencion.GetDataRow(vwRetencion.FocusedRowHandle);
                if (dr == null) return;

                txtDescripcionRetencion.Text = dr["Descripcion"].ToString();
                txtPorcentajeRetencion.Text = dr["Porcentaje"].ToString();
                txtCodigoRetencion.Text = dr["Codigo"].ToString();
                // Totalizar runs before the popup closes, so the totals already use the newly
                // copied percentage.
                Totalizar(); 
                popupGridRetencion.HidePopup();
            }
            catch (Exception ex)
            {
                frmErrores frmErrores = new frmErrores(ex);
                frmErrores.BringToFront();
                frmErrores.ShowDialog(this);
                frmErrores.Dispose();
            }
            finally
            {
                dr = null;
            }
        }

        /// <summary>
        /// Needs a saved note number and opens the template master with that number and the "G"
        /// type. When the permission check fails, the form is disposed and never shown. It is shown
        /// centered and non-modal only when ValidaFormAbierto returns false.
        /// </summary>
        private void bbcrearplantilla_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
           try
            {
                if (txtNumero.Text.Trim() == "") return;
                SELRAZO.Formularios.drarolorMaestroPlantillas frm = new SELRAZO.Formularios.drarolorMaestroPlantillas(txtNumero.Text, "G");
                if (ReglasNegocio.General.ValidarPermisosFormulario(frm) == false)
                {
                    frm.Dispose();
                    return;
                }

                if (ReglasNegocio.General.ValidaFormAbierto(frm) == false)
                {
                    frm.StartPosition = FormStartPosition.CenterScreen;
                    frm.Show();
                }

            }
            catch (Exception ex)
            {
                frmErrores frmErrores = new frmErrores(ex);
                frmErrores.BringToFront();
                frmErrores.ShowDialog(this);
                frmErrores.Dispose();
            }
        }

        /// <summary>
        /// Runs only while bbNuevo is disabled. It shows the template query dialog modally and
        /// loads the chosen template by its Codigo. The header table supplies Nit, Observaciones
        /// and Cuenta, and a separate call supplies the detail rows. No selection, or an empty
        /// header, returns before the grid or the text boxes are touched.
        /// </summary>
        private void bbcargarplantilla_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            DataTable dt = new DataTable();
            try
            {
                if (bbNuevo.Enabled == true) return;

                drarolorConsultarPlantillas consultar = new drarolorConsultarPlantillas("G", "Plantillas de Cuasación de Gastos");
                consultar.ShowDialog(this);
                DataRow dr = consultar.drRegistroSeleccionado;

                if (dr == null) return;

                dt = ReglasNegocio.clsNotas_CxC.Seleccionar(dr["Codigo"].ToString());

                if (dt.Rows.Count == 0) return;

                // The grid's data source is replaced with the template detail, not merged with it,
                // so any rows already entered are dropped.
                grdDetalle.DataSource = ReglasNegocio.clsNotas_CxC.SeleccionarDetalle(dr["Codigo"].ToString());

                txtIdCliente.Text = dt.Rows[0]["Nit"].ToString();
                txtObservaciones.Text = dt.Rows[0]["Observaciones"].ToString();
                txtCuenta.Text = dt.Rows[0]["Cuenta"].ToString();
                // CargarCliente runs after the Nit is written to txtIdCliente, the same order used
                // when the client box loses focus. Totalizar then runs over the new detail.
                CargarCliente();
                Totalizar();

            }
            catch (Exception ex)
            {
                frmErrores frmErrores = new frmErrores(ex);
                frmErrores.BringToFront();
                frmErrores.ShowDialog(this);
                frmErrores.Dispose();
            }
            finally
            {
                // Only the header table is disposed here. The grid holds the separate table
                // returned by SeleccionarDetalle.
                dt.Dispose();
            }
        }

        /// <summary>
        /// Leaving an empty client box does nothing. Otherwise the client is loaded first and
        /// DiasCreditos runs after it.
        /// </summary>
        private void txtIdCliente_Leave(object sender, EventArgs e)
        {

            if (txtIdCliente.Text == "") return;
            

            CargarCliente();
            DiasCreditos();
        }

        /// <summary>
        /// Recomputes on every change of the other-retentions value, with no mode check.
        /// </summary>
        private void txtTotalOtrasRetenciones_EditValueChanged(object sender, EventArgs e)
        {
             Totalizar(); 
        }
        /// <summary>
        /// Decides, per focused column, whether the cell editor may open. ivaporcompra opens only
        /// when IVA is above zero. Valor, IVA, Descripcion and Naturaleza are locked on rows that
        /// have an idfuente. Cantidad opens only on rows that have an idfuente and whose
        /// manejaseriales is not true. For example, a row imported with idfuente "15" and
        /// manejaseriales false keeps Valor locked while Cantidad can be edited.
        /// </summary>
        private void vwDetalle_ShowingEditor(object sender, CancelEventArgs e)
        {
            DevExpress.XtraGrid.Views.Grid.GridView view = sender as DevExpress.XtraGrid.Views.Grid.GridView;
            DataRowView drDetalle = (DataRowView)vwDetalle.GetRow(vwDetalle.FocusedRowHandle);
            try
            {
                if (drDetalle == null) return;
                switch (view.FocusedColumn.FieldName.ToLower()) 
                {

                    case "ivaporcompra":
                        // A blank IVA is written as 0 first, so the decimal.Parse below does not
                        // throw on an empty string.
                        if (drDetalle["IVA"].ToString() == "") drDetalle["IVA"] = 0;
                        if (decimal.Parse(drDetalle["IVA"].ToString()) <= 0)
                        {
                            // When the editor is refused, the flag is also forced back to false,
                            // so a row with IVA 0 cannot keep ivaporcompra set.
                            drDetalle["ivaporcompra"] = false;
                            e.Cancel = true;
                        }
                        break;

                    case "valor":
                    case "iva":
                    case "descripcion":
                    case "naturaleza":
                        // Rows with an idfuente are the ones copied from the invoice balances
                        // dialog, which sets idfuente. Their price, tax, description and nature
                        // stay as imported.
                        if (String.IsNullOrWhiteSpace(drDetalle["idfuente"].ToString())==false)
                            e.Cancel = true;
                        break;

                    case "cantidad":

                        // The rule is the reverse of the one above: rows typed by hand, with an
                        // empty idfuente, cannot change their quantity. The check does not break
                        // out, so the serials test below can only add a cancel, never clear one.
                        if (String.IsNullOrWhiteSpace(drDetalle["idfuente"].ToString())==true)
                            e.Cancel = true;

                        #region Seriales
                        // A null manejaseriales cell leaves the handler early. Any cancel already
                        // set above still applies.
                        if (view.GetRowCellValue(view.FocusedRowHandle, "manejaseriales") == null) return;
                        // Boolean.Parse accepts only "True" or "False", in any case. Any other
                        // text throws and is shown through frmErrores.
                        bool manejaseriales = Boolean.Parse(view.GetRowCellValue(view.FocusedRowHandle, "manejaseriales").ToString());

                        if (manejaseriales)
                            e.Cancel = true;

                        #endregion

                        break;
                }
            }
            catch (Exception ex)
            {
                frmErrores frmErrores = new frmErrores(ex);
                frmErrores.BringToFront();
                frmErrores.ShowDialog(this);
                frmErrores.Dispose();
            }
            finally
            {
                drDetalle = null;
            }
       
        }
    
        private void txtFactura_EditValueChanged(object sender, EventArgs e)
        {
            // No necesitamos código adicional aquí, ya que la lógica principal está en los eventos de cmbfactura
        }

        private void txtIdCliente_EditValueChanged(object sender, EventArgs e)
        {
        }

        private void dtmfecha_EditValueChanged(object sender, EventArgs e)
        {
            // This runs on EditValueChanged, once the new date is stored, so DiasCreditos reads it.
            DiasCreditos();
        }


        private void dtmfecha_EditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
        {
        }

        /// <summary>
        /// Off disables and clears the invoice combo and unlocks the client box. On fills the combo
        /// with the pending invoices of the client currently typed, using Factura as both key and
        /// display. A null toggle value returns without change.
        /// </summary>
        private void tgaplicafactura_Toggled(object sender, EventArgs e)
        {
            try
            {
                if (tgaplicafactura.EditValue == null) return;
                bool x = System.Boolean.Parse(tgaplicafactura.EditValue.ToString());
                if (x == false)
                {
                    cmbfactura.Enabled = false;
                    cmbfactura.EditValue = null;
                    txtIdCliente.Enabled = true;
                }
                else
                {
                    if (x == true)
                    {
                        cmbfactura.Enabled = true;
                        // Ahora filtramos solo las facturas pendientes del cliente seleccionado
                        cmbfactura.Properties.DataSource = ReglasNegocio.clsNotas_CxC.SeleccionarFacturasPendientesClientes(txtIdCliente.Text);
                        cmbfactura.Properties.ValueMember = "Factura";
                        cmbfactura.Properties.DisplayMember = "Factura";
                        // The view columns are regenerated from the new data source, and the
                        // selection is cleared so no invoice from an earlier list stays selected.
                        cmbfactura.Properties.PopulateViewColumns();
                        cmbfactura.EditValue = null;
                        // The client box is locked because the invoice list was filtered by it. A
                        // later client change would leave the list pointing at the old client.
                        txtIdCliente.Enabled = false;
                    }
                }
            }
            catch (Exception ex)
            {
                frmErrores frmErrores = new frmErrores(ex);
                frmErrores.BringToFront();
                frmErrores.ShowDialog(this);
                frmErrores.Dispose();
            }
        }
        /// <summary>
        /// Sets up the invoice combo so that both Enter and a normal popup close go through
        /// ProcesarCambioFactura. It then records the baseline consecutive. Each call subscribes
        /// both handlers again, so a second call would make every Enter or popup close process the
        /// invoice twice.
        /// </summary>
        private void ConfigurarComboBoxFactura()
        {
            // No usar autoSearch para evitar interferencias
            cmbfactura.Properties.ImmediatePopup = false;

            // Usar modo Search en lugar de SearchMode para permitir edición directa
            cmbfactura.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;

            // Configurar el filtrado para mostrar resultados mientras se escribe
            cmbfactura.Properties.PopupFilterMode = DevExpress.XtraEditors.PopupFilterMode.StartsWith;

            // Configurar para que los cambios se apliquen al perder el foco
            cmbfactura.Properties.ValidateOnEnterKey = true;

            // Manejar el evento cuando se cierra el popup/lista
            cmbfactura.Closed += cmbfactura_Closed;

            // Controlar con KeyDown
            cmbfactura.KeyDown += cmbfactura_KeyDown;

            // Guardar el valor original del consecutivo al inicializar
            GuardarConsecutivoOriginal();
        }

        // Método para guardar el consecutivo original
        private void GuardarConsecutivoOriginal()
        {
            // The baseline is taken, in order, from the selected value, or else from the
            // IdConsecutivo of the first row of the combo's DataTable. When neither exists, the
            // baseline is left as it was.
            try
            {
                // Obtener el consecutivo actual seleccionado o el primero del combo
                if (cmbConsecutivo.SelectedValue != null)
                {
                    _consecutivoOriginal = cmbConsecutivo.SelectedValue.ToString();
                }
                else if (cmbConsecutivo.Items.Count > 0)
                {
                    // Si no hay selección, usar el primer consecutivo disponible
                    DataTable dt = (DataTable)cmbConsecutivo.DataSource;
                    if (dt != null && dt.Rows.Count > 0)
                    {
                        // Items.Count only gates this branch. The value itself is read from the
                        // bound DataTable, so a data source of another type makes the cast throw.
                        _consecutivoOriginal = dt.Rows[0]["IdConsecutivo"].ToString();
                    }
                }
            }
            catch (Exception)
            {
                // Any failure, such as a data source that is not a DataTable, stores an empty
                // baseline. RegresarAConsecutivoOriginal then falls back to the first row of the
                // combo.
                _consecutivoOriginal = "";
            }
        }

        // Evento para detectar Enter en la caja de texto del ComboBox
        private void cmbfactura_KeyDown(object sender, KeyEventArgs e)
        {
            // Only the Return key triggers processing. Typing alone never updates the balance or
            // the consecutive.
            if (e.KeyCode == Keys.Return)
            {
                ProcesarCambioFactura();
            }
        }

        // Evento para detectar cuando se cierra el popup/lista
        private void cmbfactura_Closed(object sender, DevExpress.XtraEditors.Controls.ClosedEventArgs e)
        {
            // Solo procesar cuando se cierra con una selección normal
            if (e.CloseMode == DevExpress.XtraEditors.PopupCloseMode.Normal && cmbfactura.EditValue != null)
            {
                // Popups closed by cancel or any mode other than Normal, or closed with no value,
                // are ignored. Clearing the invoice is therefore processed only through Enter.
                ProcesarCambioFactura();
            }
        }

        // Método para procesar el cambio de factura
        private void ProcesarCambioFactura()
        {
            // Actualizar saldo cuando cambia la factura
            if (cmbfactura.EditValue == null)
            {
                // With no invoice, the balance shows 0 and the consecutive is left as it is.
                txtsaldofactura.EditValue = 0;
                // NO cambiar el consecutivo cuando se limpia la factura
            }
            else
            {
                // GetRowByKeyValue looks the invoice up in the combo's data source. A value not in
                // that list gives null and leaves the balance unchanged, but the consecutive logic
                // below still runs.
                DataRowView drFactura = cmbfactura.Properties.GetRowByKeyValue(cmbfactura.EditValue) as DataRowView;
                if (drFactura != null)
                    txtsaldofactura.EditValue = decimal.Parse(drFactura["Saldo"].ToString());

                // Solo cambiar el consecutivo si estamos creando una nueva nota (no editando)
                if (string.IsNullOrEmpty(txtNumero.Text))
                {
                    // An empty txtNumero means the note has not been saved yet. Saved notes never
                    // have their consecutive switched here.
                    CambiarConsecutivoSegunFactura(cmbfactura.EditValue.ToString());
                }
            }
        }

        // Método para cambiar el consecutivo según la factura seleccionada
        private void CambiarConsecutivoSegunFactura(string facturaSeleccionada)
        {
            // Compares the invoice's consecutive with the configured "idconsecutivo" value. On a
            // match, it selects the consecutive configured under "consecutivonota45", but only if
            // that consecutive's Formulario is "NC". With no match it restores the baseline. For
            // example, if both values are "A", the NC consecutive is selected. If the invoice's
            // value is "B", the baseline returns.
            try
            {
                // Verificar si la factura tiene consecutivo FEA
                string consecutivoFactura = ReglasNegocio.clsFacturacion.SeleccionarIdConsecutivo(facturaSeleccionada);
                // Only the configured value is trimmed. The equality check below is ordinal and
                // case-sensitive.
                string consecutivoFEA = ReglasNegocio.clsConfiguracion.SeleccionarValor("idconsecutivo").Trim();

                // Si la factura es FEA, cambiar automáticamente a NC
                if (consecutivoFactura == consecutivoFEA)
                {
                    // Buscar el consecutivo NC
                    string consecutivoNC = ReglasNegocio.clsConfiguracion.SeleccionarValor("consecutivonota45");
                    // An empty "consecutivonota45" setting leaves the current consecutive in
                    // place. It does not restore the baseline.
                    if (!string.IsNullOrEmpty(consecutivoNC))
                    {
                        DataTable dtConsecutivo = ReglasNegocio.clsConsecutivos.Seleccionar(consecutivoNC);
                        if (dtConsecutivo.Rows.Count > 0)
                        {
                            // When no row exists or Formulario is not "NC", cmbConsecutivo and
                            // IdConsecutivo keep their current values.
                            if (dtConsecutivo.Rows[0]["Formulario"].ToString() == "NC")
                            {
                                // Cambiar el combobox de consecutivos a NC
                                cmbConsecutivo.SelectedValue = dtConsecutivo.Rows[0]["IdConsecutivo"].ToString();

                                // Actualizar la variable del consecutivo seleccionado
                                IdConsecutivo = dtConsecutivo.Rows[0]["IdConsecutivo"].ToString();

                            }
                        }
                        // Disposed only on the normal path. An exception above jumps to the catch,
                        // which restores the baseline.
                        dtConsecutivo.Dispose();
                    }
                }
                else
                {
                    // Si la factura NO es FEA, regresar al consecutivo original
                    RegresarAConsecutivoOriginal();
                }
            }
            catch (Exception)
            {
                // Si hay error, también regresar al consecutivo original por seguridad
                RegresarAConsecutivoOriginal();
            }
        }

        // Método para regresar al consecutivo original
        private void RegresarAConsecutivoOriginal()
        {
            // Prefers the saved baseline and otherwise uses the first consecutive in the combo's
            // DataTable. Both cmbConsecutivo and IdConsecutivo are set to the same value. Failures
            // are written only to debug output, so the user sees nothing.
            try
            {
                if (!string.IsNullOrEmpty(_consecutivoOriginal))
                {
                    cmbConsecutivo.SelectedValue = _consecutivoOriginal;
                    IdConsecutivo = _consecutivoOriginal;
                }
                else
                {
                    // Si no hay consecutivo guardado, seleccionar el primero disponible
                    DataTable dt = (DataTable)cmbConsecutivo.DataSource;
                    if (dt != null && dt.Rows.Count > 0)
                    {
                        string primerConsecutivo = dt.Rows[0]["IdConsecutivo"].ToString();
                        cmbConsecutivo.SelectedValue = primerConsecutivo;
                        IdConsecutivo = primerConsecutivo;
                    }
                }
            }
            catch (Exception ex)
            {
                // Log del error
                System.Diagnostics.Debug.WriteLine($"Error regresando a consecutivo original: {ex.Message}");
            }
        }

        /// <summary>
        /// Delegates showing the radial menu to General.RadialMenu, passing the form, the menu and
        /// the bar manager.
        /// </summary>
        private void bbMenuPrincipal_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            ReglasNegocio.General.RadialMenu(this, radialMenu1, barManager1);
        }

        /// <summary>
        /// Imports invoice balance lines into the detail grid. It runs only while bbNuevo is
        /// disabled, with a non-blank client that exists and a non-blank invoice selected, and each
        /// failed check shows a warning and stops. The balances dialog is modal, and a null or
        /// empty result returns before anything changes.
        /// </summary>
        private void bbsaldosfactura_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            DataTable dtDetalle = new DataTable();
            DataTable dtFactura = new DataTable();
            DataTable dtReferencias = new DataTable();
            DataRow drNuevoDetalle;
            try
            {

                if (bbNuevo.Enabled == true) return;

                // Validar que el cliente exista antes de cargar facturas
                if (string.IsNullOrWhiteSpace(txtIdCliente.Text))
                {
                    MessageBox.Show("Debe ingresar un cliente válido, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // Verificar que el cliente existe en la base de datos
                if (!ReglasNegocio.clsClientes.ExisteCliente(txtIdCliente.Text))
                {
                    MessageBox.Show("El cliente ingresado no existe, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // Validar que se haya seleccionado una factura
                if (cmbfactura.EditValue == null)
                {
                    MessageBox.Show("Debe cargar una factura para la nota, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // Validar que el valor seleccionado no esté vacío
                if (string.IsNullOrWhiteSpace(cmbfactura.EditValue.ToString()))
                {
                    MessageBox.Show("Debe cargar una factura para la nota, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // The dialog is opened for the selected invoice in SaldosDe.NC mode, and its
                // minimize box is hidden.
                drarolorFacturacionSaldos frm = new drarolorFacturacionSaldos(cmbfactura.EditValue.ToString(), drarolorFacturacionSaldos.SaldosDe.NC);
                frm.MinimizeBox = false;
                frm.ShowDialog(this);
                if (frm.dtResultado == null) return;
                if (frm.dtResultado.Rows.Count == 0) return;
                // This is the grid's own table, so rows added to it appear in the grid directly.
                dtDetalle = (DataTable)grdDetalle.DataSource;

                // Only TipoSaldo "8" adds rows. Any other value skips the import but still runs
                // Totalizar and locks the client box below.
                switch (frm.TipoSaldo)
                {
                    case "8":   // Referencias
                        for (int i = 0; i < frm.dtResultado.Rows.Count; i++)
                        {
                            // Lines with a quantity of zero or less are skipped.
                            if (decimal.Parse(frm.dtResultado.Rows[i]["Cantidad"].ToString()) <= 0) continue;
                            // A result line whose ID already appears as an idfuente in the detail
                            // is skipped, so opening the dialog again does not duplicate lines.
                            // For example, if ID 120 was imported earlier, that line is ignored.
                            // The filter is built by quoting the ID text.
                            if (dtDetalle.Select("idfuente='" + frm.dtResultado.Rows[i]["ID"].ToString() + "'").Length > 0) continue;
                            drNuevoDetalle = dtDetalle.NewRow();
                            // ID stays empty and Numero takes the current txtNumero text, which is
                            // empty for a note not yet saved.
                            drNuevoDetalle["ID"] = "";
                            drNuevoDetalle["Numero"] = txtNumero.Text;
                            drNuevoDetalle["idreferencia"] = frm.dtResultado.Rows[i]["IdReferencia"].ToString();
                            drNuevoDetalle["Descripcion"] = frm.dtResultado.Rows[i]["Referencia"].ToString();
                            drNuevoDetalle["cantidad"] = decimal.Parse(frm.dtResultado.Rows[i]["Cantidad"].ToString());
                            drNuevoDetalle["Valor"] = decimal.Parse(frm.dtResultado.Rows[i]["Valor"].ToString());
                            // Descuento is copied as text, while Cantidad, Valor and IVA go
                            // through decimal.Parse with the current culture.
                            drNuevoDetalle["Descuento"] = frm.dtResultado.Rows[i]["Descuento"].ToString();
                            drNuevoDetalle["IVA"] = decimal.Parse(frm.dtResultado.Rows[i]["IVA"].ToString());
                            drNuevoDetalle["Anulado"] = 0;
                            drNuevoDetalle["idfuente"] = frm.dtResultado.Rows[i]["ID"].ToString();
                            drNuevoDetalle["Factura"] = frm.dtResultado.Rows[i]["numero"].ToString();
                            drNuevoDetalle["esproducto"] = SELRAZO.ReglasNegocio.clsReferencias.EsProducto(frm.dtResultado.Rows[i]["IdReferencia"].ToString());
                            drNuevoDetalle["esflete"] = false;
                            // Imported lines always start as "D". cambiarnaturaleza later rewrites
                            // every row to "D" or "C" according to rbnc.
                            drNuevoDetalle["naturaleza"] = "D"; 
                            drNuevoDetalle["numerofuente"] = frm.dtResultado.Rows[i]["numero"].ToString();

                            // Optional columns are copied only when the dialog returns them, and a
                            // blank value becomes "0" before parsing. ICUI maps to imp_icui, and
                            // IBUA maps to imp_ibua.
                            if (frm.dtResultado.Columns.Contains("lote")) drNuevoDetalle["lote"] = frm.dtResultado.Rows[i]["lote"].ToString();
                            // The cost does not come from the dialog result. It is fetched
                            // separately per reference through UltimoCosto.
                            drNuevoDetalle["costo"] = SELRAZO.ReglasNegocio.clsReferencias.UltimoCosto(frm.dtResultado.Rows[i]["IdReferencia"].ToString());
                            if (frm.dtResultado.Columns.Contains("impoconsumo")) drNuevoDetalle["impoconsumo"] = decimal.Parse(frm.dtResultado.Rows[i]["impoconsumo"].ToString() == "" ? "0" : frm.dtResultado.Rows[i]["impoconsumo"].ToString());
                            if (frm.dtResultado.Columns.Contains("ipc")) drNuevoDetalle["ipc"] = decimal.Parse(frm.dtResultado.Rows[i]["ipc"].ToString() == "" ? "0" : frm.dtResultado.Rows[i]["ipc"].ToString());
                            if (frm.dtResultado.Columns.Contains("ICUI")) drNuevoDetalle["imp_icui"] = decimal.Parse(frm.dtResultado.Rows[i]["ICUI"].ToString() == "" ? "0" : frm.dtResultado.Rows[i]["ICUI"].ToString());
                            if (frm.dtResultado.Columns.Contains("IBUA")) drNuevoDetalle["imp_ibua"] = decimal.Parse(frm.dtResultado.Rows[i]["IBUA"].ToString() == "" ? "0" : frm.dtResultado.Rows[i]["IBUA"].ToString());
                            dtDetalle.Rows.Add(drNuevoDetalle);

                            // The invoice combo and the toggle are disabled once a line is added.
                            // If every line is skipped, they stay enabled.
                            cmbfactura.Enabled = false;
                            tgaplicafactura.Enabled = false;
                        }
                        // The warehouse, tip percentage and tip value come from the invoice, and
                        // the warehouse box is locked. This happens for type "8" even when no line
                        // was added.
                        cmbIdBodega.EditValue = ReglasNegocio.clsNotas_CxC.seleccionarbodega(cmbfactura.EditValue.ToString());
                        cmbIdBodega.Enabled = false;
                        txtPorcentajePropina.EditValue = ReglasNegocio.clsNotas_CxC.seleccionarporcpropinafactura(cmbfactura.EditValue.ToString());
                        txtTotalPropina.EditValue = ReglasNegocio.clsNotas_CxC.seleccionarvalorpropinafactura(cmbfactura.EditValue.ToString());

                        break;
                    default:
                        break;
                }

                frm.Dispose();
                // Totals are recomputed over the enlarged detail, and the client box is locked so
                // the client cannot change after import.
                Totalizar();
                txtIdCliente.Enabled = false;
            }
            catch (Exception ex)
            {
                frmErrores frmErrores = new frmErrores(ex);
                frmErrores.BringToFront();
                frmErrores.ShowDialog(this);
                frmErrores.Dispose();
            }
            finally
            {
                dtDetalle.Dispose();
                drNuevoDetalle = null;
                dtFactura.Dispose();
                dtReferencias.Dispose();
            }
        }

        /// <summary>
        /// Same flow as the first retention picker, but it fills the service retention boxes from
        /// vwRetencionServicios and recomputes before closing its popup.
        /// </summary>
        private void vwRetencionServicios_DoubleClick(object sender, EventArgs e)
        {

            DataRow dr = default(DataRow);
            try
            {
                dr = vwRetencionServicios.GetDataRow(vwRetencionServicios.FocusedRowHandle);
                if (dr == null) return;

                txtDescripcionRetencionServicios.Text = dr["Descripcion"].ToString();
                txtPorcentajeRetencionServicios.Text = dr["Porcentaje"].ToString();
                txtCodigoRetencionServicios.Text = dr["Codigo"].ToString();
                Totalizar();
                popupGridRetencionServicios.HidePopup();
            }
            catch (Exception ex)
            {
                frmErrores frmErrores = new frmErrores(ex);
                frmErrores.BringToFront();
                frmErrores.ShowDialog(this);
                frmErrores.Dispose();
            }
            finally
            {
                dr = null;
            }
        }

       

        /// <summary>
        /// Same flow again for the freight retention boxes, fed from vwretencionfletes.
        /// </summary>
        private void vwretencionfletes_DoubleClick(object sender, EventArgs e)
        {
            DataRow dr = default(DataRow);

            try
            {
                dr = vwretencionfletes.GetDataRow(vwretencionfletes.FocusedRowHandle);
                if (dr == null) return;

                txtDescripcionRetencionFlete.Text = dr["Descripcion"].ToString();
                txtPorcentajeRetencionFlete.Text = dr["Porcentaje"].ToString();
                txtCodigoRetencionFlete.Text = dr["Codigo"].ToString();
                Totalizar();
                popgridretencionfletes.HidePopup();
            }
            catch (Exception ex)
            {
                frmErrores frmErrores = new frmErrores(ex);
                frmErrores.BringToFront();
                frmErrores.ShowDialog(this);
                frmErrores.Dispose();
            }
            finally
            {
                dr = null;
            }
        }

        #region Reteecree

        /// <summary>
        /// Recomputes whenever the check is turned on or off, so the totals drop or add this
        /// retention at once.
        /// </summary>
        private void chkcalcularetecree_CheckedChanged(object sender, EventArgs e)
        {
            try { Totalizar(); }
            catch (Exception ex)
            {
                frmErrores frmErrores = new frmErrores(ex);
                frmErrores.BringToFront();
                frmErrores.ShowDialog(this);
                frmErrores.Dispose();
            }

        }

        /// <summary>
        /// A percentage change recomputes only while the calculation is switched on.
        /// </summary>
        private void txtporcretecree_EditValueChanged(object sender, EventArgs e)
        {
            if (chkcalcularetecree.Checked) Totalizar(); 
        }
        #endregion

        /// <summary>
        /// Changing the option rewrites the detail natures only for a note not yet saved,
        /// identified by an empty txtNumero.
        /// </summary>
        private void rbnc_CheckedChanged(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(txtNumero.Text))
                cambiarnaturaleza();
        }

        /// <summary>
        /// Checked rbnc gives "D" and unchecked gives "C". Every detail row is overwritten,
        /// imported lines included, and the totals are recomputed. A grid source that is not a
        /// DataTable gives a null table, and the resulting error is shown in frmErrores.
        /// </summary>
        private void cambiarnaturaleza()
        {
            try
            {
                string naturaleza = rbnc.Checked ? "D" : "C";
                DataTable dt = grdDetalle.DataSource as DataTable;
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    dt.Rows[i]["Naturaleza"] = naturaleza;
                }
                Totalizar();
            }
            catch (Exception ex)
            {
                frmErrores frmErrores = new frmErrores(ex);
                frmErrores.BringToFront();
                frmErrores.ShowDialog(this);
                frmErrores.Dispose();
            }
        }
        /// <summary>
        /// Acts only while bbGuardar is disabled. It re-enables the consecutive combo, clears the
        /// form and rebuilds the grid columns.
        /// </summary>
        private void btndesbloquearconsecutivos_Click(object sender, EventArgs e)
        {
            if (bbGuardar.Enabled == false)
            {
                cmbConsecutivo.Enabled = true;
                LimpiarControles();
                ConfiguraColumnasGrid();
            }
        }

        private void cargarseriales(DataRowView drfila)
        {
            if (drfila["IdReferencia"].ToString().Trim() == "")
            {
                return;
            }
   
        }

        /// <summary>
        /// Royalty changes recompute the totals only while bbGuardar is enabled.
        /// </summary>
        private void txtTotalRegalias_EditValueChanged(object sender, EventArgs e)
        {
            if (bbGuardar.Enabled == true) Totalizar();
        }

        /// <summary>
        /// Prints a receipt only for a saved note while bbGuardar is disabled. The printer is the
        /// user's configured printer, or the default of a new PrintDocument when none is set. Its
        /// brand, compared in lower case, picks the path. "driver" only constructs
        /// ImprimirNotaClientesTexto with the number, and every other brand calls
        /// General.ImprimirNotaClientesTexto with an empty second argument.
        /// </summary>
        private void bbImprimirTirilla_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            PrintDocument pd = new PrintDocument();
            try
            {
                if (string.IsNullOrEmpty(txtNumero.Text)) return;
                if (bbGuardar.Enabled == true) return;

                string nombreimpresora = ReglasNegocio.clsUsuario.nombreimpresora(drarolorLogin.IdUsuario);
                if (!string.IsNullOrEmpty(nombreimpresora)) pd.PrinterSettings.PrinterName = nombreimpresora;

                // The PrintDocument serves only to resolve a printer name. A null brand makes
                // ToLower throw, and the error is reported through frmErrores.
                string marcaimpresora = ReglasNegocio.clsImpresoras.MarcaImpresora(pd.PrinterSettings.PrinterName);

                switch (marcaimpresora.ToLower())
                {
                    case "driver":
                        ReglasNegocio.ImprimirNotaClientesTexto impnota = new ImprimirNotaClientesTexto(txtNumero.Text);
                        break;
                    default:
                        ReglasNegocio.General.ImprimirNotaClientesTexto(txtNumero.Text, "");
                        break;
                }
            }
            catch (Exception ex)
            {
                frmErrores frmErrores = new frmErrores(ex);
                frmErrores.BringToFront();
                frmErrores.ShowDialog(this);
                frmErrores.Dispose();
            }
            finally
            {
                pd.Dispose();
            }
        }

        // Método público para transmitir notas de crédito a la DIAN
        public void TransmitirNotaCredito(string numeroNotaCredito)
        {
            // Returns at once and does the transmission on a thread-pool task, so callers get no
            // result or completion signal. The service is created here if missing, and the task
            // then creates and configures a fresh one, assigning it to _dianService, before
            // awaiting TransmitirNotaCredito. The outer catch sees only failures from the
            // synchronous setup.
            try
            {
                if (_dianService == null)
                {
                    _dianService = new DIANCore.DIANService(null);
                    string rutaPDFs = System.IO.Path.Combine(Application.StartupPath, "PDFs");
                    _dianService.ConfigurarRutaPDF(rutaPDFs);
                }

                // Ejecutar la transmisión en segundo plano
                Task.Run(async () => {
                    try
                    {
                        _dianService = new DIANCore.DIANService(null);
                        string rutaPDFs = System.IO.Path.Combine(Application.StartupPath, "PDFs");
                        _dianService.ConfigurarRutaPDF(rutaPDFs);
                        string respuesta = await _dianService.TransmitirNotaCredito(numeroNotaCredito);

                        // Only the exact strings "OK" and "CONTINGENCIA" count as success. Any
                        // other reply is turned into an exception below.
                        if (respuesta == "OK" || respuesta == "CONTINGENCIA")
                        {
                            try
                            {
                                // When the RutaPDFs key is missing from AppSettings, the "PDFs"
                                // folder under the startup path is used again.
                                rutaPDFs = ConfigurationManager.AppSettings["RutaPDFs"] ?? System.IO.Path.Combine(Application.StartupPath, "PDFs");
                                _dianService.ConfigurarRutaPDF(rutaPDFs);
                            }
                            catch (Exception pdfEx)
                            {
                                // A PDF path failure is written only to the console and does not
                                // stop the refresh below.
                                Console.WriteLine($"Error generando PDF para nota de crédito: {pdfEx.Message}");
                            }

                            // The refresh is posted to the UI thread through BeginInvoke, because
                            // this code runs on a pool thread.
                            this.BeginInvoke(new Action(() =>
                            {
                                this.Refresh();
                            }));
                        }
                        else
                        {
                            // This is thrown inside the task, so the catch below reports it to the
                            // user on the UI thread.
                            throw new Exception($"Error en la transmisión de la nota de crédito {numeroNotaCredito}: {respuesta}");
                        }
                    }
                    catch (Exception ex)
                    {
                        // Errors from the task are shown on the UI thread. The dialog has no owner
                        // and is disposed by the using block.
                        this.BeginInvoke(new Action(() =>
                        {
                            using (frmErrores frmErr = new frmErrores(ex))
                            {
                                frmErr.BringToFront();
                                frmErr.ShowDialog();
                            }
                        }));
                    }
                });
            }
            catch (Exception ex)
            {
                using (frmErrores frmErrores = new frmErrores(ex))
                {
                    frmErrores.BringToFront();
                    frmErrores.ShowDialog();
                }
            }
        }

        /// <summary>
        /// When disposing, it releases the components container if one exists, and then lets the
        /// base form release the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
