/*
 * Drives the materials grid of an inventory entry form: it turns typed codes into references with
 * price, taxes and unit, checks each line, imports remission balances, picks lots, and searches
 * saved entries. A code typed in the reference cell goes through vwMateriales_CellValueChanged
 * into CargarInfoReferencia. That method queries the business layer, may ask the user to choose
 * between matches, fills the row and calls Totalizar; valid quantity and price edits also end in
 * Totalizar. The warehouse combo must have a value before any cell change is processed, and
 * IdConsecutivo, set by SeleccionConsecutivo, feeds the entry search. Lot behavior in the grid
 * depends on drarolorLogin.ManejaLotes, and many methods show exceptions in a modal frmErrores
 * instead of letting them propagate.
 */
using DevExpress.Data.Filtering;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using System;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraGrid.Columns;
using SELRAZO.ReglasNegocio;

namespace SELRAZO.Formularios
{
    public partial class drarolorEntradas : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        /// <summary>
        /// Resolves the code typed in the focused materials row and fills that row from the first
        /// row of the lookup. First comes a last-cost lookup by code and warehouse, with a barcode
        /// picker when there are several matches. If nothing matches and the code is over three
        /// characters, supplier-reference and then homologation lookups follow, each with its own
        /// picker. Returns true only when the row was filled; an unknown or inactive reference
        /// clears IdReferencia and Descripcion and returns false.
        /// </summary>
        private bool CargarInfoReferencia()
        {
            DataRow dr;
            DataTable dt = new DataTable();
            DataTable dtValida = new DataTable();

            try
            {
                // PostEditor pushes the value still in the active cell editor into the row, so dr
                // sees the code just typed rather than the previous value.
                vwMateriales.PostEditor();
                dr = vwMateriales.GetDataRow(vwMateriales.FocusedRowHandle);
                if (dr == null) return false;

                // With tipovalor set to "U", each switch below takes the last-cost branch, which
                // filters by the selected warehouse.
                string tipovalor = "U";

                // Single quotes are stripped before any lookup and written back to the row, e.g.
                // "AB'12" becomes "AB12".
                dr["IdReferencia"] = dr["IdReferencia"].ToString().Replace("'", "");

                switch (tipovalor.ToUpper())
                {
                    case "U":
                        // cmbIdBodega.SelectedValue must be non-null here;
                        // vwMateriales_CellValueChanged checks that before calling this method.
                        dt = clsReferencias.SeleccionarComprasUltimoCosto(dr["IdReferencia"].ToString().Trim(), cmbIdBodega.SelectedValue.ToString());
                        break;
                    case "P":
                        dt = clsReferencias.SeleccionarCompras(dr["IdReferencia"].ToString().Trim(), cmbIdBodega.SelectedValue.ToString());
                        break;
                    case "E":
                        dt = clsReferencias.SeleccionarComprasCostoEstandar(dr["IdReferencia"].ToString().Trim());
                        break;
                }

                // More than one match means the code is ambiguous. The picker's CodigoRetornado
                // overwrites IdReferencia and is looked up again, so dt ends with the chosen
                // reference's rows.
                if (dt.Rows.Count > 1)
                {
                    drarolorReferenciasCodigoBarras codBarras = new drarolorReferenciasCodigoBarras(dr["IdReferencia"].ToString().Trim(), drarolorReferenciasCodigoBarras.Tipo.codigobarras);
                    codBarras.ShowDialog();
                    dr["IdReferencia"] = codBarras.CodigoRetornado;

                    switch (tipovalor.ToUpper())
                    {
                        case "U":
                            dt = clsReferencias.SeleccionarComprasUltimoCosto(dr["IdReferencia"].ToString().Trim(), cmbIdBodega.SelectedValue.ToString());
                            break;
                        case "P":
                            dt = clsReferencias.SeleccionarCompras(dr["IdReferencia"].ToString().Trim(), cmbIdBodega.SelectedValue.ToString());
                            break;
                        case "E":
                            dt = clsReferencias.SeleccionarComprasCostoEstandar(dr["IdReferencia"].ToString().Trim());
                            break;
                    }
                    codBarras.Dispose();
                }

                // The supplier-reference fallback runs only when nothing has matched so far. Codes
                // of three characters or fewer skip it: "AB1" goes straight on, while "AB12" is
                // searched.
                if (dt.Rows.Count == 0)
                {
                    if (dr["IdReferencia"].ToString().Trim().Length > 3)
                    {
                        dt = clsReferencias.SeleccionarReferenciaProveedor(dr["IdReferencia"].ToString());
                        // With exactly one supplier-reference match, dt keeps that query's row as
                        // it is and no cost lookup follows, so the fields read below come from
                        // that row and it must carry the same columns. With several matches, the
                        // picker's code is run through the cost lookup.
                        if (dt.Rows.Count > 1)
                        {
                            drarolorReferenciasCodigoBarras codBarras = new drarolorReferenciasCodigoBarras(dr["IdReferencia"].ToString(), drarolorReferenciasCodigoBarras.Tipo.referenciaproveedor);
                            codBarras.ShowDialog();
                            dr["IdReferencia"] = codBarras.CodigoRetornado;

                            switch (tipovalor.ToUpper())
                            {
                                case "U":
                                    dt = clsReferencias.SeleccionarComprasUltimoCosto(dr["IdReferencia"].ToString().Trim(), cmbIdBodega.SelectedValue.ToString());
                                    break;
                                case "P":
                                    dt = clsReferencias.SeleccionarCompras(dr["IdReferencia"].ToString().Trim(), cmbIdBodega.SelectedValue.ToString());
                                    break;
                                case "E":
                                    dt = clsReferencias.SeleccionarComprasCostoEstandar(dr["IdReferencia"].ToString().Trim());
                                    break;
                            }
                            codBarras.Dispose();
                        }
                    }
                }

                // The homologation search is the last fallback and follows the same rules: it runs
                // only when there is no match, only for codes longer than three characters, and
                // shows the picker when there are several results.
                if (dt.Rows.Count == 0)
                {
                    if (dr["IdReferencia"].ToString().Trim().Length > 3)
                    {
                        dt = clsReferencias.SeleccionarReferenciaHomologacion(dr["IdReferencia"].ToString());
                        if (dt.Rows.Count > 1)
                        {
                            drarolorReferenciasCodigoBarras codBarras = new drarolorReferenciasCodigoBarras(dr["IdReferencia"].ToString(), drarolorReferenciasCodigoBarras.Tipo.homologaciontaller);
                            codBarras.ShowDialog();
                            dr["IdReferencia"] = codBarras.CodigoRetornado;

                            switch (tipovalor.ToUpper())
                            {
                                case "U":
                                    dt = clsReferencias.SeleccionarComprasUltimoCosto(dr["IdReferencia"].ToString().Trim(), cmbIdBodega.SelectedValue.ToString());
                                    break;
                                case "P":
                                    dt = clsReferencias.SeleccionarCompras(dr["IdReferencia"].ToString().Trim(), cmbIdBodega.SelectedValue.ToString());
                                    break;
                                case "E":
                                    dt = clsReferencias.SeleccionarComprasCostoEstandar(dr["IdReferencia"].ToString().Trim());
                                    break;
                            }
                            codBarras.Dispose();
                        }
                    }
                }

                // No rows after every fallback means the code is unknown. The row's code and
                // description are cleared, so vwMateriales_ValidateRow rejects the row until a
                // valid code is entered.
                if (dt.Rows.Count == 0)
                {
                    MessageBox.Show("La referencia ingresada no existe, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dr["IdReferencia"] = "";
                    dr["Descripcion"] = "";
                    return false;
                }

                // Estado holds a boolean whose string form is "False" when inactive; an inactive
                // reference is rejected the same way as an unknown one.
                if (dt.Rows[0]["Estado"].ToString() == "False")
                {
                    MessageBox.Show("La referencia ingresada se encuentra inactiva, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dr["IdReferencia"] = "";
                    dr["Descripcion"] = "";
                    return false;
                }

                // A row keeps its ID once assigned, so changing the reference on an existing line
                // does not change its key. New IDs are "_" plus 32 uppercase hex digits, 33
                // characters in all.
                if (dr["ID"].ToString() == "")
                {
                    dr["ID"] = "_" + Guid.NewGuid().ToString().Replace("-", "").ToUpper();
                }

                // The code from the lookup replaces what was typed, so a barcode or supplier
                // reference entered by the user is stored as the returned IdReferencia.
                dr["IdReferencia"] = dt.Rows[0]["IdReferencia"].ToString();
                dr["Descripcion"] = dt.Rows[0]["Referencia"].ToString();
                dr["idunidad"] = dt.Rows[0]["idunidad"].ToString();
                // Loading a reference always resets the quantity to 1 and the discount to 0,
                // discarding what the line held before.
                dr["Cantidad"] = 1;
                // Empty tax columns become 0. Costo has no such fallback, so an empty or
                // non-numeric cost throws, lands in the catch block, and the method returns false.
                dr["ipc"] = decimal.Parse(dt.Rows[0]["ipc"].ToString() == "" ? "0" : dt.Rows[0]["ipc"].ToString());
                dr["imp_icui"] = decimal.Parse(dt.Rows[0]["imp_icui"].ToString() == "" ? "0" : dt.Rows[0]["imp_icui"].ToString());
                dr["imp_ibua"] = decimal.Parse(dt.Rows[0]["imp_ibua"].ToString() == "" ? "0" : dt.Rows[0]["imp_ibua"].ToString());
                dr["IVA"] = dt.Rows[0]["IVA"].ToString() == "" ? Decimal.Zero : Decimal.Parse(dt.Rows[0]["IVA"].ToString());
                dr["impoconsumo"] = dt.Rows[0]["impoconsumo"].ToString() == "" ? Decimal.Zero : Decimal.Parse(dt.Rows[0]["impoconsumo"].ToString());
                dr["Valor"] = decimal.Parse(dt.Rows[0]["Costo"].ToString());
                dr["Descuento"] = decimal.Parse("0");
                // UpdateCurrentRow commits the edited row to the grid before Totalizar runs, so
                // the new values are in place when it does.
                vwMateriales.UpdateCurrentRow();
                Totalizar();

                if (dt.Rows[0]["manejaseriales"].ToString() == "") dt.Rows[0]["manejaseriales"] = false;
                return true;
            }
            catch (Exception ex)
            {
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
                return false;
            }
            finally
            {
                // This finally block runs on every return path, including the early return when no
                // row is focused.
                dt.Dispose();
                dr = null;
                dtValida.Dispose();
            }
        }

        /// <summary>
        /// Each filter change in the search grid re-queries instead of filtering locally. The
        /// grid's active criteria are turned into a DataSet-style WHERE clause string and passed
        /// with the current consecutive. If IdConsecutivo is empty, int.Parse throws and the error
        /// form is shown.
        /// </summary>
        private void vwbusqueda_ColumnFilterChanged(object sender, EventArgs e)
        {
            try
            {
                CriteriaOperator criteria = vwbusqueda.ActiveFilterCriteria;
                string filtro = DevExpress.Data.Filtering.CriteriaToWhereClauseHelper.GetDataSetWhere(criteria);
                grdbusqueda.DataSource = clsEntradas.SeleccionarFiltradoConsecutivo(filtro, int.Parse(IdConsecutivo));
                vwbusqueda.RefreshData();
            }
            catch (Exception ex)
            {
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
        }

        /// <summary>
        /// Double-clicking a search result copies its Numero into txtNumero, loads that entry
        /// through CargarEntrada, then closes the search popup; a click with no focused row does
        /// nothing.
        /// </summary>
        private void grdbusqueda_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                DataRow dr = vwbusqueda.GetDataRow(vwbusqueda.FocusedRowHandle);
                if (dr == null) return;

                txtNumero.Text = dr["Numero"].ToString();
                CargarEntrada(txtNumero.Text);
                popupGridBusqueda.HidePopup();
            }
            catch (Exception ex)
            {
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
        }

        private void cmbConsecutivo_SelectionChangeCommitted(object sender, EventArgs e)
        {
            try
            {
                SeleccionConsecutivo();
            }
            catch (Exception ex)
            {
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
        }

        /// <summary>
        /// With no selection, IdConsecutivo is cleared and focus returns to the combo. With one,
        /// the ribbon, menu and search grid are enabled and the combo is locked, so the consecutive
        /// stays fixed from then on; IdConsecutivo then feeds the search query.
        /// </summary>
        private void SeleccionConsecutivo()
        {
            if (cmbConsecutivo.SelectedValue == null)
            {
                MessageBox.Show("Debe seleccionar un consecutivo válido de la lista!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                IdConsecutivo = "";
                cmbConsecutivo.Focus();
            }
            else
            {
                ribbon.Enabled = true;
                BloqueaMenu(false);
                grdbusqueda.Enabled = true;
                IdConsecutivo = cmbConsecutivo.SelectedValue.ToString();

                cmbConsecutivo.Enabled = false;
            }
        }

        private void bbAyuda_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // The form's Tag is passed as text to the help form, which opens modeless.
            drarolorCapacitacion frm = new drarolorCapacitacion(base.Tag.ToString());
            frm.Show();
        }

        private void bbCerrar_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.Close();
        }

        private void grdMateriales_KeyDown(object sender, KeyEventArgs e)
        {
            // Copies the focused cell's display text. Empty text is skipped because
            // Clipboard.SetText throws on null or empty strings, and Handled stops the grid's own
            // Ctrl+C processing.
            if (e.Control && e.KeyCode == Keys.C)
            {
                string texto = vwMateriales.GetFocusedDisplayText();
                if (!string.IsNullOrEmpty(texto)) Clipboard.SetText(texto);
                e.Handled = true;
            }

            // F9 opens the reference master for the focused row's code, modal and centered. It
            // opens only when the user has permission and General.ValidaFormAbierto returns false,
            // and the form is disposed on every path.
            if (e.KeyCode == Keys.F9)
            {
                DataRow dr = vwMateriales.GetDataRow(vwMateriales.FocusedRowHandle);
                if (dr == null) return;

                drarolorMaestroReferencias frm = new drarolorMaestroReferencias(dr["IdReferencia"].ToString());

                if (!General.ValidarPermisosFormulario(frm))
                {
                    frm.Dispose();
                    return;
                }

                if (!General.ValidaFormAbierto(frm))
                {
                    frm.StartPosition = FormStartPosition.CenterScreen;
                    frm.ShowDialog();
                }
                frm.Dispose();
            }
        }

        /// <summary>
        /// Dispatches on the column's Name (not FieldName), lowercased. A warehouse must be chosen
        /// first because reference lookups filter by it; without one, no column change is
        /// processed.
        /// </summary>
        private void vwMateriales_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            try
            {
                if (cmbIdBodega.SelectedValue == null)
                {
                    MessageBox.Show("Debe seleccionar una bodega para poder continuar, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    vwMateriales.FocusedColumn = vwMateriales.Columns["IdReferencia"];
                    return;
                }

                DataRow dr;
                switch (e.Column.Name.ToLower())
                {
                    case "colidreferencia":
                        dr = vwMateriales.GetDataRow(e.RowHandle);
                        // Typing "+" in the code cell opens a reference search.
                        // vwMateriales_CellValueChanging sends Enter as soon as "+" is typed, so
                        // this branch runs without the user confirming. Cancelling the search
                        // clears the code.
                        if (e.Value.ToString() == "+")
                        {
                            drarolorBusqueda busqueda = new drarolorBusqueda("inventarioinsumos", "Entradas de Inventario: Búsqueda de referencias");
                            busqueda.ShowDialog();
                            DataRow drRegistroSeleccionado = busqueda.drRegistroSeleccionado;
                            busqueda.Dispose();

                            if (drRegistroSeleccionado == null)
                            {
                                dr["IdReferencia"] = "";
                                return;
                            }

                            dr["IdReferencia"] = drRegistroSeleccionado["IdReferencia"];
                        }

                        // The chosen or typed code then goes through CargarInfoReferencia, which
                        // fills the row and retotals.
                        if (!CargarInfoReferencia()) return;
                        break;
                    case "colvalor":
                        dr = vwMateriales.GetDataRow(vwMateriales.FocusedRowHandle);
                        if (dr == null) return;

                        // An emptied price is stored as 0 so Totalizar gets a number.
                        if (dr["Valor"].ToString() == "") dr["Valor"] = 0;
                        Totalizar();
                        break;
                    case "colcantidad":
                        dr = vwMateriales.GetDataRow(vwMateriales.FocusedRowHandle);
                        if (dr == null) return;

                        // A zero or negative quantity only triggers a warning here; the value
                        // stays in the row, and vwMateriales_ValidateRow blocks leaving the row
                        // until it is positive. A non-numeric value throws and shows the error
                        // form.
                        if (decimal.Parse(e.Value.ToString()) <= Decimal.Zero)
                        {
                            MessageBox.Show("La cantidad ingresada debe ser mayor a cero!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                        Totalizar();
                        break;
                }
            }
            catch (Exception ex)
            {
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
        }

        private void vwMateriales_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
        }

        private void vwMateriales_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                // The Delete key removes the focused line after the user confirms.
                eliminarregistro();
            }
        }

        private void eliminarregistro()
        {
            try
            {
                DataRow dr = ((GridView)vwMateriales).GetDataRow(((GridView)vwMateriales).FocusedRowHandle);
                if (dr == null) return;
                // Answering No aborts. The description appears in the question so the user can
                // identify the line.
                if (MessageBox.Show(string.Format("¿Esta seguro de eliminar el registro {0} ?", dr["Descripcion"].ToString()), this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) return;

                DataTable dt = grdMateriales.DataSource as DataTable;
                // Rows.Remove drops the row from the bound table at once. AcceptChanges then marks
                // every remaining row Unchanged, so earlier edits in the table are no longer
                // pending.
                dt.Rows.Remove(dr);
                dt.AcceptChanges();
                Totalizar();
            }
            catch (Exception ex)
            {
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
        }

        /// <summary>
        /// Sets the rules for leaving a row. A code is required, and a missing one is rejected
        /// without a message. The quantity must be above zero; an empty value counts as 0 and
        /// fails. When lot handling is "SI" and the reference uses lots, a non-empty lot must exist
        /// for that reference, while an empty lot passes.
        /// </summary>
        private void vwMateriales_ValidateRow(object sender, ValidateRowEventArgs e)
        {
            DataRow dr;
            try
            {
                dr = vwMateriales.GetDataRow(vwMateriales.FocusedRowHandle);
                if (dr == null) return;

                if (dr["IdReferencia"].ToString() == "")
                {
                    e.Valid = false;
                    return;
                }

                if (dr["Cantidad"].ToString() == "") dr["Cantidad"] = "0";

                if (decimal.Parse(dr["Cantidad"].ToString()) <= Decimal.Zero)
                {
                    MessageBox.Show("La cantidad ingresada debe ser mayor a cero!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    e.Valid = false;
                    return;
                }

                if (drarolorLogin.ManejaLotes == "SI")
                {
                    if (clsReferencias.ManejaLotes(dr["IdReferencia"].ToString()))
                    {
                        if (!string.IsNullOrEmpty(dr["lote"].ToString().Trim()))
                        {
                            if (!clsLotes.ExisteLote(dr["lote"].ToString(), dr["IdReferencia"].ToString()))
                            {
                                e.ErrorText = "El lote seleccionado no existe, por favor verifique!";
                                e.Valid = false;
                                return;
                            }
                        }
                    }
                }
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
                dr = null;
            }
        }

        private void drarolorEntradas_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.F3:
                    // F3 acts only while the grid is editable and a row is focused; it reads
                    // billing data for the focused reference and returns early when none is found.
                    if (!vwMateriales.OptionsBehavior.Editable) return;

                    DataRow dr = vwMateriales.GetDataRow(vwMateriales.FocusedRowHandle);
                    if (dr == null) return;

                    DataTable dt = clsReferencias.SeleccionarFacturacion(dr["IdReferencia"].ToString());
                    if (dt.Rows.Count == 0) return;
                    if (dt.Rows[0]["manejaseriales"].ToString() == "") dt.Rows[0]["manejaseriales"] = false;
                    break;
                // Ctrl+C at form level repeats the grid's copy, taking the focused cell's display
                // text when it isn't empty.
                case Keys.C:
                    if (e.Control)
                    {
                        if (string.IsNullOrEmpty(vwMateriales.GetFocusedDisplayText())) return;
                        Clipboard.SetText(vwMateriales.GetFocusedDisplayText());
                        e.Handled = true;
                    }

                    break;
            }
        }

        private void vwMateriales_ShowingEditor(object sender, System.ComponentModel.CancelEventArgs e)
        {
        }

        /// <summary>
        /// Fires on each keystroke in the code cell. A lone "+", with spaces trimmed, triggers an
        /// Enter keystroke, which ends the edit and lets vwMateriales_CellValueChanged open the
        /// search.
        /// </summary>
        private void vwMateriales_CellValueChanging(object sender, CellValueChangedEventArgs e)
        {
            if (e.Column.FieldName.ToLower() == "idreferencia")
                if (e.Value.ToString().Trim() == "+")
                    SendKeys.Send("{ENTER}");

        }

        private void txtIdCliente_KeyDown(object sender, KeyEventArgs e)
        {
            DataRow dr;
            try
            {
                Keys key = e.KeyData;
                switch (key)
                {
                    // Enter on an empty customer field opens the customer search, while Enter on a
                    // typed code has CargarCliente check it. A selected customer fills id and
                    // name, moves focus to the debit account, and then CargarCliente runs to apply
                    // its checks.
                    case Keys.Enter:
                        if (txtIdCliente.Text.Trim() == "")
                        {
                            drarolorBusqueda busqueda = new drarolorBusqueda("clientes", "Entradas a bodegas: Búsqueda de clientes");
                            busqueda.ShowDialog();
                            dr = busqueda.drRegistroSeleccionado;
                            busqueda.Dispose();

                            if (dr == null)
                            {
                                txtIdCliente.Text = "";
                                txtIdCliente.Focus();
                                return;
                            }

                            txtIdCliente.Text = dr["IdCliente"].ToString();
                            txtNombreCliente.Text = dr["Nombres"].ToString();
                            txtCuentaDebito.Focus();
                            txtCuentaDebito.SelectAll();
                            CargarCliente();
                            return;
                        }

                        // On success, focus stays on the id with its text selected. On failure the
                        // name is cleared and the code text is kept, which CargarCliente may
                        // already have cleared.
                        if (CargarCliente())
                        {
                            txtIdCliente.Focus();
                            txtIdCliente.SelectAll();
                        }
                        else
                        {
                            string codigo = txtIdCliente.Text;
                            txtNombreCliente.Text = "";
                            txtIdCliente.Text = codigo;
                        }

                        break;
                }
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
                dr = null;
            }
        }

        /// <summary>
        /// Looks up txtIdCliente and fills txtNombreCliente. For an unknown code it offers to
        /// create the customer: No clears the field and returns false. Yes opens the customer
        /// master prefilled with the code, then calls this method again to reload, and returns true
        /// whatever that nested call returns.
        /// </summary>
        private bool CargarCliente()
        {
            DataTable dt = new DataTable();
            try
            {
                dt = clsClientes.Seleccionar(txtIdCliente.Text);
                if (dt.Rows.Count == 0)
                {
                    txtNombreCliente.Text = "";
                    if (MessageBox.Show(string.Format("El documento {0} no existe, ¿desea crear el cliente?", txtIdCliente.Text.Trim()), this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    {
                        txtIdCliente.Text = "";
                        txtIdCliente.Focus();
                        return false;
                    }

                    drarolorMaestroClientes frm = new drarolorMaestroClientes(txtIdCliente.Text);
                    frm.ShowDialog();
                    frm.Dispose();
                    CargarCliente();
                    return true;
                }

                // Estado is parsed from its string form. An inactive customer gets a warning,
                // keeps the code selected, and the method returns false.
                if (!Convert.ToBoolean(dt.Rows[0]["Estado"].ToString()))
                {
                    MessageBox.Show(string.Format("El cliente {0} se encuentra inactivo!", dt.Rows[0]["Nombres"].ToString()), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtIdCliente.Focus();
                    txtIdCliente.SelectAll();
                    return false;
                }

                txtNombreCliente.Text = dt.Rows[0]["Nombres"].ToString();
                return true;
            }
            catch (Exception ex)
            {
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
                return false;
            }
            finally
            {
                dt.Dispose();
            }
        }

        /// <summary>
        /// Imports the customer's remission balances into the materials grid. It runs only while
        /// bbNuevo is disabled; otherwise the click does nothing. A cancelled balance form leaves
        /// dtResultado null and nothing changes.
        /// </summary>
        private void bbRemision_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            DataRow drDatos;
            DataTable dt = new DataTable();

            try
            {
                if (bbNuevo.Enabled) return;

                drarolorFacturacionSaldos frm = new drarolorFacturacionSaldos(txtIdCliente.Text, drarolorFacturacionSaldos.SaldosDe.Remisiones);
                frm.ShowDialog();

                if (frm.dtResultado == null) return;

                dt = (DataTable)grdMateriales.DataSource;

                // A balance line is skipped if the grid already has a remission row with the same
                // reference, remission number and source ID. For example, importing reference A,
                // remission 15, source X twice yields one row. Rows with an empty Remision are
                // never counted as duplicates.
                for (int i = 0; i < frm.dtResultado.Rows.Count; i++)
                {
                    bool encontro = false;
                    for (int index = 0; index < dt.Rows.Count; index++)
                    {
                        if (dt.Rows[index]["Remision"].ToString() != "")
                        {
                            if (dt.Rows[index]["IdReferencia"].ToString() == frm.dtResultado.Rows[i]["IdReferencia"].ToString()
                                && dt.Rows[index]["Remision"].ToString() == frm.dtResultado.Rows[i]["Numero"].ToString()
                                && dt.Rows[index]["idfuente"].ToString() == frm.dtResultado.Rows[i]["ID"].ToString())
                                encontro = true;
                        }
                    }

                    if (encontro)
                        continue;

                    // Each imported line sets the customer from its Nit and reloads it, so the Nit
                    // of the last line added stays in the field.
                    txtIdCliente.Text = frm.dtResultado.Rows[i]["Nit"].ToString();
                    CargarCliente();

                    drDatos = dt.NewRow();
                    // Imported rows get "_" plus the first 24 hex digits of a GUID, 25 characters,
                    // unlike the 33-character IDs from CargarInfoReferencia; the quantity is the
                    // pending balance (Saldo).
                    drDatos["ID"] = "_" + Guid.NewGuid().ToString("N").Substring(0, 24);
                    drDatos["Numero"] = txtNumero.Text;
                    drDatos["IdReferencia"] = frm.dtResultado.Rows[i]["IdReferencia"].ToString();
                    drDatos["Descripcion"] = frm.dtResultado.Rows[i]["Referencia"].ToString();
                    drDatos["Cantidad"] = frm.dtResultado.Rows[i]["Saldo"].ToString();
                    drDatos["Valor"] = frm.dtResultado.Rows[i]["Valor"].ToString();
                    drDatos["Descuento"] = frm.dtResultado.Rows[i]["Descuento"].ToString();
                    drDatos["IVA"] = frm.dtResultado.Rows[i]["IVA"].ToString();
                    drDatos["idfuente"] = frm.dtResultado.Rows[i]["ID"].ToString();
                    drDatos["Remision"] = frm.dtResultado.Rows[i]["numero"].ToString();
                    dt.Rows.Add(drDatos);
                }

                // The customer field is locked once the balance form returns any rows, even if
                // every row was skipped as a duplicate.
                if (frm.dtResultado.Rows.Count > 0) txtIdCliente.Enabled = false;
                frm.Dispose();
                Totalizar();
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
                drDatos = null;
            }
        }

        /// <summary>
        /// Gives the lote cell a lookup editor listing the lots of that row's reference. It is
        /// skipped when lot handling is "NO", for other columns, and for negative row handles,
        /// which are not data rows. A new editor is built each time the grid asks for the cell's
        /// editor.
        /// </summary>
        private void vwMateriales_CustomRowCellEdit(object sender, CustomRowCellEditEventArgs e)
        {
            try
            {
                if (drarolorLogin.ManejaLotes == "NO") return;

                if (e.Column.FieldName != "lote") return;

                if (e.RowHandle < 0) return;

                var view = sender as GridView;
                string idreferencia = view.GetRowCellValue(e.RowHandle, view.Columns["IdReferencia"]).ToString();

                var dt = new System.Collections.Generic.List<string>();
                var item = new AccRepositoryItemLookUpEdit(clsLotes.SeleccionarCombobox(idreferencia), "lote", dt);
                item.ValueMember = "lote";
                item.DisplayMember = "lote";
                e.RepositoryItem = item;
            }
            catch (Exception ex)
            {
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
        }

        /// <summary>
        /// Shows popupLote at the click point, converted from grid to screen coordinates. This
        /// happens only for a click on a row while bbGuardar is enabled and the focused column is
        /// lote. The clicked row is focused first so that bblotes_ItemClick acts on it.
        /// </summary>
        private void vwMateriales_PopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
        {
            try
            {
                if (e.HitInfo.InRow)
                {
                    if (!bbGuardar.Enabled) return;

                    if (vwMateriales.FocusedColumn.FieldName != "lote") return;

                    GridView view = sender as GridView;
                    view.FocusedRowHandle = e.HitInfo.RowHandle;

                    DataRowView row = (DataRowView)vwMateriales.GetRow(e.HitInfo.RowHandle);
                    if (row == null) return;

                    popupLote.ShowPopup(grdMateriales.PointToScreen(e.Point));
                }
            }
            catch (Exception ex)
            {
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
        }

        /// <summary>
        /// Opens the lot master for the focused row's reference, only if that reference exists. A
        /// lot code returned in glote is written into the row's lote cell; an empty one leaves the
        /// cell unchanged.
        /// </summary>
        private void bblotes_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                DataRow dr = vwMateriales.GetDataRow(vwMateriales.FocusedRowHandle);
                if (dr == null) return;

                if (!clsReferencias.ExisteReferencia(dr["IdReferencia"].ToString())) return;

                drarolorMaestroLotes frm = new drarolorMaestroLotes("", dr["IdReferencia"].ToString());
                frm.BringToFront();
                frm.StartPosition = FormStartPosition.CenterScreen;
                frm.ShowDialog();
                if (!string.IsNullOrEmpty(frm.glote)) dr["lote"] = frm.glote;

                frm.Dispose();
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
