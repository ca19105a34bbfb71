/*
 * Drives the materials grid and totals of a purchase order form. A reference code typed in the
 * grid is resolved through several lookups into description, unit, price and tax, and the price is
 * divided by the exchange rate under one form state. The discount value and discount percent
 * fields are kept in step with each other. The orders grid can be filtered, and a double-click on
 * an order loads it. Provider entry and the replenishment popup fill the rest of the form. Nearly
 * every edit handler ends by calling Totalizar, so the totals are recomputed from the current grid
 * rows after each change.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using SELRAZO.ReglasNegocio;


namespace SELRAZO.Formularios
{
    public partial class drarolorOrdenesCompras : DevExpress.XtraBars.Ribbon.RibbonForm
    {
     
        /// <summary>
        /// Fills the focused materials row from the code typed in it. The "tipocosto" configuration
        /// value picks the lookup and defaults to "P". If nothing matches and the trimmed code has
        /// more than three characters, a supplier-reference search runs, then a homologation
        /// search. Each search opens a chooser when several rows match, then repeats the cost
        /// lookup with the chosen code. Any exception is shown in frmErrores.
        /// </summary>
        private void CargarInfoReferencia()
        {
            DataTable dtReferencia = new DataTable();

            try
            {
                // Commits the value still held by the cell editor, so the row read next already
                // holds the code that was just typed.
                vwMateriales.PostEditor();
                DataRow drFila = vwMateriales.GetDataRow(vwMateriales.FocusedRowHandle);
                if (drFila == null) return;

                // "P" is used when no configuration exists. The value is matched
                // case-insensitively. A value other than U, P or E matches no case and leaves the
                // table empty, so only the fallback searches can then fill the row.
                string strCosto = "P";

                if (clsConfiguracion.ExisteConfiguracion("tipocosto"))
                {
                    strCosto = clsConfiguracion.SeleccionarValor("tipocosto");
                }

                // "U" and "P" pass the selected warehouse as well as the code. "E" looks up by
                // code only.
                switch (strCosto.ToUpper())
                {
                    case "U":
                        dtReferencia = clsReferencias.SeleccionarComprasUltimoCosto(drFila["IdReferencia"].ToString(), cmbIdBodega.SelectedValue.ToString());
                        break;

                    case "P":
                        dtReferencia = clsReferencias.SeleccionarCompras(drFila["IdReferencia"].ToString(), cmbIdBodega.SelectedValue.ToString());
                        break;

                    case "E":
                        dtReferencia = clsReferencias.SeleccionarComprasCostoEstandar(drFila["IdReferencia"].ToString());
                        break;

                }

                // More than one match means the code is ambiguous. The user picks one in
                // drarolorReferenciasCodigoBarras and the lookup is repeated with the chosen code,
                // using the same cost method.
                if (dtReferencia.Rows.Count > 1)
                {
                    drarolorReferenciasCodigoBarras drarolor = new drarolorReferenciasCodigoBarras(drFila["IdReferencia"].ToString(), drarolorReferenciasCodigoBarras.Tipo.codigobarras);
                    drarolor.ShowDialog();
                    drFila["IdReferencia"] = drarolor.CodigoRetornado;

                    switch (strCosto.ToUpper())
                    {
                        case "U":
                            dtReferencia = clsReferencias.SeleccionarComprasUltimoCosto(drFila["IdReferencia"].ToString(), cmbIdBodega.SelectedValue.ToString());
                            break;

                        case "P":
                            dtReferencia = clsReferencias.SeleccionarCompras(drFila["IdReferencia"].ToString(), cmbIdBodega.SelectedValue.ToString());
                            break;

                        case "E":
                            dtReferencia = clsReferencias.SeleccionarComprasCostoEstandar(drFila["IdReferencia"].ToString());
                            break;

                    }
                    drarolor.Dispose();
                }
                // First fallback, the supplier-reference search. If it returns exactly one row,
                // that row is used as it stands, with no cost lookup. Only a multi-row result
                // opens the chooser and triggers a new cost lookup.
                if (dtReferencia.Rows.Count == 0)
                {
                    if (drFila["IdReferencia"].ToString().Trim().Length > 3)
                    {
                        dtReferencia = clsReferencias.SeleccionarReferenciaProveedor(drFila["IdReferencia"].ToString());
                        if (dtReferencia.Rows.Count > 1)
                        {
                            drarolorReferenciasCodigoBarras drarolor = new drarolorReferenciasCodigoBarras(drFila["IdReferencia"].ToString(), drarolorReferenciasCodigoBarras.Tipo.referenciaproveedor);
                            drarolor.ShowDialog();
                            drFila["IdReferencia"] = drarolor.CodigoRetornado;

                            switch (strCosto.ToUpper())
                            {
                                case "U":
                                    dtReferencia = clsReferencias.SeleccionarComprasUltimoCosto(drFila["IdReferencia"].ToString(), cmbIdBodega.SelectedValue.ToString());
                                    break;

                                case "P":
                                    dtReferencia = clsReferencias.SeleccionarCompras(drFila["IdReferencia"].ToString(), cmbIdBodega.SelectedValue.ToString());
                                    break;

                                case "E":
                                    dtReferencia = clsReferencias.SeleccionarComprasCostoEstandar(drFila["IdReferencia"].ToString());
                                    break;

                            }
                            drarolor.Dispose();
                        }
                    }
                }
                // Second fallback, the homologation search, with the same shape. It runs only when
                // every earlier step left zero rows.
                if (dtReferencia.Rows.Count == 0)
                {
                    if (drFila["IdReferencia"].ToString().Trim().Length > 3)
                    {
                        dtReferencia = clsReferencias.SeleccionarReferenciaHomologacion(drFila["IdReferencia"].ToString());
                        if (dtReferencia.Rows.Count > 1)
                        {
                            drarolorReferenciasCodigoBarras drarolor = new drarolorReferenciasCodigoBarras(drFila["IdReferencia"].ToString(), drarolorReferenciasCodigoBarras.Tipo.homologaciontaller);
                            drarolor.ShowDialog();
                            drFila["IdReferencia"] = drarolor.CodigoRetornado;

                            switch (strCosto.ToUpper())
                            {
                                case "U":
                                    dtReferencia = clsReferencias.SeleccionarComprasUltimoCosto(drFila["IdReferencia"].ToString(), cmbIdBodega.SelectedValue.ToString());
                                    break;

                                case "P":
                                    dtReferencia = clsReferencias.SeleccionarCompras(drFila["IdReferencia"].ToString(), cmbIdBodega.SelectedValue.ToString());
                                    break;

                                case "E":
                                    dtReferencia = clsReferencias.SeleccionarComprasCostoEstandar(drFila["IdReferencia"].ToString());
                                    break;

                            }
                            drarolor.Dispose();
                        }
                    }


                }


                // With no match, the code and description are cleared, so the row keeps no unknown
                // code.
                if (dtReferencia.Rows.Count == 0)
                {
                    MessageBox.Show("La referencia ingresada no existe, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    drFila["IdReferencia"] = "";
                    drFila["Descripcion"] = "";
                    return;
                }

                // A row whose Estado text is "False" counts as inactive and is cleared in the same
                // way as a missing one.
                if (dtReferencia.Rows[0]["Estado"].ToString() == "False")
                {
                    MessageBox.Show("La referencia ingresada se encuentra inactiva, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    drFila["IdReferencia"] = "";
                    drFila["Descripcion"] = "";
                    return;
                }


                // The row takes the code from the lookup result, so a code typed in another form
                // is replaced by the one returned. The quantity is reset to 1 on every successful
                // lookup.
                drFila["IdReferencia"] = dtReferencia.Rows[0]["IdReferencia"].ToString();
                drFila["Descripcion"] = dtReferencia.Rows[0]["Referencia"].ToString();
                drFila["idunidad"] = dtReferencia.Rows[0]["idunidad"].ToString();
                drFila["CantidadPedida"] = 1;

                // Valor includes tax. The base is PrecioInicial when it is nonzero, otherwise
                // Costo, multiplied by (1 + IVA/100), and an empty IVA counts as 0. Example:
                // PrecioInicial 0, Costo 100, IVA 19 gives Valor 119.
                drFila["Valor"] = double.Parse(dtReferencia.Rows[0]["PrecioInicial"].ToString()) == 0 ? double.Parse(dtReferencia.Rows[0]["Costo"].ToString()) * (1 + (dtReferencia.Rows[0]["IVA"].ToString() == "" ? 0 : double.Parse(dtReferencia.Rows[0]["IVA"].ToString())) / 100) : double.Parse(dtReferencia.Rows[0]["PrecioInicial"].ToString()) * (1 + (dtReferencia.Rows[0]["IVA"].ToString() == "" ? 0 : double.Parse(dtReferencia.Rows[0]["IVA"].ToString())) / 100);
                drFila["IVA"] = dtReferencia.Rows[0]["IVA"].ToString() == "" ? 0 : double.Parse(dtReferencia.Rows[0]["IVA"].ToString());
                drFila["Descuento"] = dtReferencia.Rows[0]["Descuento"].ToString() == "" ? 0 : double.Parse(dtReferencia.Rows[0]["Descuento"].ToString());
                // The same base without tax. In the example above, ValorSinIVA is 100.
                drFila["ValorSinIVA"] = double.Parse(dtReferencia.Rows[0]["PrecioInicial"].ToString()) == 0 ? double.Parse(dtReferencia.Rows[0]["Costo"].ToString()) : double.Parse(dtReferencia.Rows[0]["PrecioInicial"].ToString());

                // A null, empty or zero exchange rate is set to 1, so the divisions below never
                // divide by zero.
                if (txtTasaCambio.EditValue == null || txtTasaCambio.EditValue.ToString() == "" || float.Parse(txtTasaCambio.EditValue.ToString()) == 0) txtTasaCambio.EditValue = 1;
                // While bbNuevo is disabled, both prices are divided by the exchange rate, and
                // only ValorSinIVA is rounded to two decimals. Example: Valor 119 and ValorSinIVA
                // 100 at rate 4 become 29.75 and 25.
                if (!bbNuevo.Enabled)
                {
                    drFila["Valor"] = float.Parse(drFila["Valor"].ToString()) / float.Parse(txtTasaCambio.EditValue.ToString());
                    drFila["ValorSinIVA"] = Math.Round(float.Parse(drFila["ValorSinIVA"].ToString()) / float.Parse(txtTasaCambio.EditValue.ToString()),2);
                }

            }
            catch (Exception ex)
            {
                frmErrores drarolor = new frmErrores(ex);
                drarolor.BringToFront();
                drarolor.ShowDialog(this);
                drarolor.Dispose();
            }
            finally
            {
                // By this point the needed values have already been copied into the grid row.
                dtReferencia.Dispose();
            }
        }
     
        /// <summary>
        /// Turns the discount value into a percent. It does nothing while the value field's Tag is
        /// null, and a blank value is treated as 0. The percent is set to 0 and Totalizar runs
        /// before txtTotalAntesDescuento is read. Then percent = value × 100 / total. Example: a
        /// value of 50 on a total of 1000 gives 5.
        /// </summary>
        private void CargarPorcentajeDescuento()
        {
            if (txtValorDescuento.Tag == null) return;
            if (txtValorDescuento.Text.Trim() == "") txtValorDescuento.EditValue = 0;
            float valordescuentotemporal = float.Parse(txtValorDescuento.EditValue.ToString());
            txtPorcDescuento.EditValue = 0;
            Totalizar();

            float totalantesdescuento = float.Parse(txtTotalAntesDescuento.EditValue.ToString());
            float porcentaje = (valordescuentotemporal * 100) / totalantesdescuento;
            txtPorcDescuento.EditValue = porcentaje;
        }

        
        /// <summary>
        /// The reverse of CargarPorcentajeDescuento: value = total × percent / 100. Example: a
        /// total of 1000 at 5 percent gives 50.
        /// </summary>
        private void CargarDescXPorcentaje()
        {
            float valorporcentaje = (float.Parse(txtTotalAntesDescuento.EditValue.ToString()) * float.Parse(txtPorcDescuento.EditValue.ToString())) / 100;
            txtValorDescuento.Text = valorporcentaje.ToString();
        }
      
        /// <summary>
        /// A blank percent is replaced with "0" before the totals are recomputed, so the field does
        /// not stay empty.
        /// </summary>
        private void txtDescuento_EditValueChanged(object sender, EventArgs e)
        {
            if (txtPorcDescuento.Text.Trim() == "") txtPorcDescuento.Text  = "0";
          
            Totalizar();
        }

        /// <summary>
        /// Turns the grid's active filter criteria into a DataSet-style where clause and queries
        /// the orders again with it, limited to the selected consecutive. The consecutive value
        /// must parse as an int.
        /// </summary>
        private void vwOrdenesCompra_ColumnFilterChanged(object sender, EventArgs e)
        {
            try
            {
                DevExpress.Data.Filtering.CriteriaOperator criteria = vwOrdenesCompra.ActiveFilterCriteria;
                string filtro = DevExpress.Data.Filtering.CriteriaToWhereClauseHelper.GetDataSetWhere(criteria);

                grdOrdenesCompra.DataSource = clsOrdenesCompra.SeleccionarFiltradoConsecutivo(filtro,int.Parse(cmbConsecutivo.SelectedValue.ToString()));
                vwOrdenesCompra.RefreshData();

            }
            catch (Exception ex)
            {
                frmErrores rae = new frmErrores(ex);
                rae.ShowDialog(this);
                rae.Dispose();
            }
        }

        /// <summary>
        /// The subtotal controls are cleared before the focused order is loaded by its Numero.
        /// </summary>
        private void grdOrdenesCompra_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                DataRow drFila = vwOrdenesCompra.GetDataRow(vwOrdenesCompra.FocusedRowHandle);
                if (drFila == null) return;

                txtNumero.Text = drFila["Numero"].ToString();
                LimpiarControlesSubtotales();
                CargarOrdenCompra(txtNumero.Text);
            }
            catch (Exception ex)
            {
                frmErrores rae = new frmErrores(ex);
                rae.ShowDialog(this);
                rae.Dispose();
            }
        }

        /// <summary>
        /// The exchange rate is read from the first row returned for the chosen currency, and the
        /// totals are then recomputed with it.
        /// </summary>
        private void cmbmoneda_SelectionChangeCommitted(object sender, EventArgs e)
        {
            if (cmbmoneda.SelectedIndex < 0) return;

            DataTable tabla = clsMonedas.Seleccionar(cmbmoneda.SelectedValue.ToString());
            txtTasaCambio.EditValue = float.Parse(tabla.Rows[0]["tasacambio"].ToString());
            tabla.Dispose();
            Totalizar();
        }

        /// <summary>
        /// A null selection warns, clears IdConsecutivo and opens the list again. A valid selection
        /// unlocks the form and disables the combo, so the consecutive stays fixed from then on.
        /// </summary>
        private void cmbConsecutivo_SelectionChangeCommitted(object sender, EventArgs e)
        {
            if (cmbConsecutivo.SelectedValue == null)
            {
                MessageBox.Show("Debe seleccionar un consecutivo válido de la lista!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                IdConsecutivo = "";
                cmbConsecutivo.DroppedDown = true;
            }
            else
            {
                ribbon.Enabled = true;
                BloquearControles(true);
                BloqueaMenu(false);
                grdOrdenesCompra.Enabled = true;
                IdConsecutivo = cmbConsecutivo.SelectedValue.ToString();
                cmbConsecutivo.Enabled = false;
            }
        }

        /// <summary>
        /// After confirmation, Rows.Remove takes the row out of the bound table instead of marking
        /// it deleted. AcceptChanges then commits the pending state of the remaining rows before
        /// the totals are recomputed.
        /// </summary>
        private void vwMateriales_KeyDown(object sender, KeyEventArgs e)
        {
         
            if (e.KeyCode == Keys.Delete)
            {
                DataRow drFila = vwMateriales.GetDataRow(vwMateriales.FocusedRowHandle);
                if (drFila == null) return;

                if (MessageBox.Show(string.Format("¿Esta seguro de eliminar el registro {0} ?", drFila["Descripcion"].ToString()), this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) return;
                DataTable dt = grdMateriales.DataSource as DataTable;
                dt.Rows.Remove(drFila);
                dt.AcceptChanges();
                Totalizar();
            }
        }

        /// <summary>
        /// Runs only when a warehouse is selected. Otherwise it warns and moves focus to the code
        /// column. The branch is chosen by the column Name in lowercase, not by the field name.
        /// </summary>
        private void vwMateriales_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            vwMateriales.PostEditor();
            DataRow drFila = vwMateriales.GetDataRow(e.RowHandle);
            if (cmbIdBodega.SelectedValue == null)
            {
                MessageBox.Show("Debe seleccionar un una bodega de la lista.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                vwMateriales.FocusedColumn = vwMateriales.Columns["IdReferencia"];
            }
            else
            {
                switch (e.Column.Name.ToLower())
                {
                    case "colidreferencia":
                        // Typing "+" opens the reference search. Cancelling it clears the code and
                        // returns before the totals are recomputed.
                        if (e.Value.ToString() == "+")
                        {
                            drarolorBusqueda drarolor = new drarolorBusqueda("inventarioinsumos", "Compras de Mercancía: Búsqueda de referencias");
                            drarolor.ShowDialog();
                            DataRow drDatos = drarolor.drRegistroSeleccionado;
                            if (drDatos == null)
                            {
                                drFila["IdReferencia"] = "";
                                return;
                            }
                            drFila["IdReferencia"] = drDatos["IdReferencia"];
                        }
                        CargarInfoReferencia();
                        break;
                    // A blank or non-positive quantity only warns and returns early. The value is
                    // left in the row, and the totals are not recomputed.
                    case "colcantidad":
                        DataRow drFilaCantidad = vwMateriales.GetDataRow(vwMateriales.FocusedRowHandle);
                        if (drFilaCantidad == null) return;
                        if (Convert.ToString(e.Value).Trim() == "" || float.Parse(e.Value.ToString()) <= 0)
                        {
                            MessageBox.Show("La cantidad ingresada debe ser mayor a cero!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                        break;
                    // Editing the taxed price derives the untaxed one: ValorSinIVA = Valor / (1 +
                    // IVA/100). Example: 119 with IVA 19 gives 100.
                    case "colvalor":
                        DataRow drfilaValor = vwMateriales.GetDataRow(vwMateriales.FocusedRowHandle);
                        if (drfilaValor == null) return;
                        if (drfilaValor["Valor"].ToString() == "") drfilaValor["Valor"] = 0;
                        drfilaValor["ValorSinIVA"] = float.Parse(drfilaValor["Valor"].ToString()) / (1 + float.Parse(drfilaValor["IVA"].ToString()) / 100);
                        break;
                    // Editing the untaxed price derives the taxed one: Valor = ValorSinIVA ×
                    // IVA/100 + ValorSinIVA. Example: 100 with IVA 19 gives 119.
                    case "colvalorsiniva":
                        DataRow drFilaValorSinIva = vwMateriales.GetDataRow(vwMateriales.FocusedRowHandle);
                        if (drFilaValorSinIva == null) return;
                        if (drFilaValorSinIva["ValorSinIVA"].ToString() == "") drFilaValorSinIva["ValorSinIVA"] = 0;
                        drFila["Valor"] = (float.Parse(drFilaValorSinIva["ValorSinIVA"].ToString()) * (float.Parse(drFilaValorSinIva["IVA"].ToString()) / 100)) + float.Parse(drFilaValorSinIva["ValorSinIVA"].ToString());

                        break;
                }
                vwMateriales.PostEditor();
                Totalizar();
            }
        }

        private void vwMateriales_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            Totalizar();
        }

        /// <summary>
        /// A new row starts with focus on the code column, so the first entry triggers the
        /// reference lookup.
        /// </summary>
        private void vwMateriales_InitNewRow(object sender, InitNewRowEventArgs e)
        {
            Totalizar();
            vwMateriales.FocusedColumn = vwMateriales.Columns["IdReferencia"];

        }

        /// <summary>
        /// Skipped while txtTotalFactura shows "0". Otherwise the discount value is derived from
        /// the percent.
        /// </summary>
        private void txtPorcDescuento_Leave(object sender, EventArgs e)
        {
            if (txtTotalFactura.Text == "0") return;
            CargarDescXPorcentaje();
            Totalizar();
        }

        /// <summary>
        /// The same guard applies here. Otherwise the percent is derived from the discount value.
        /// </summary>
        private void txtValorDescuento_EditValueChanged(object sender, EventArgs e)
        {
            if (txtTotalFactura.Text == "0") return;
            CargarPorcentajeDescuento();
            Totalizar();
        }

        /// <summary>
        /// Reacts only to Enter. A blank code opens the provider search and fills the NIT and name.
        /// Cancelling it returns with the field cleared and focused. CargarProveedores then decides
        /// the focus: when it returns true, the code field is selected again; when it returns
        /// false, the name is cleared and the typed code is kept.
        /// </summary>
        private void txtIdProveedor_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyData != Keys.Enter) { return; }
                if (txtIdProveedor.Text.Trim() == "")
                {
                    drarolorBusqueda drarolorBusqueda = new drarolorBusqueda("PROVEEDORES", "Egresos: Búsqueda de proveedores");
                    drarolorBusqueda.ShowDialog();
                    DataRow drDatos = drarolorBusqueda.drRegistroSeleccionado;
                    if (drDatos == null)
                    {
                        txtIdProveedor.Text = "";
                        txtIdProveedor.Focus();
                        return;
                    }
                    txtIdProveedor.Text = drDatos["nit"].ToString();
                    txtNombreProveedor.Text = drDatos["RazonSocial"].ToString();
                    txtObservaciones.Focus();
                    txtObservaciones.SelectAll();
                }

                if (CargarProveedores())
                {
                    txtIdProveedor.Focus();
                    txtIdProveedor.SelectAll();
                }
                else
                {
                    String codigo = txtIdProveedor.Text;
                    txtNombreProveedor.Text  = "";
                    txtIdProveedor.Text = codigo;


                }
            }
            catch (Exception ex)
            {
                frmErrores rae = new frmErrores(ex);
                rae.BringToFront();
                rae.ShowDialog(this);
                rae.Dispose();
            }

        }

        /// <summary>
        /// Leaving the field runs the same provider load that Enter does.
        /// </summary>
        private void txtIdProveedor_Leave(object sender, EventArgs e)
        {
            CargarProveedores();
        }

        /// <summary>
        /// Ctrl+C copies the focused cell's display text. The empty check is needed because
        /// Clipboard.SetText throws on an empty string. Handled stops the grid's own copy from
        /// running.
        /// </summary>
        private void grdMateriales_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Control && e.KeyCode == Keys.C)
            {
                if (!string.IsNullOrEmpty(vwMateriales.GetFocusedDisplayText())) Clipboard.SetText(vwMateriales.GetFocusedDisplayText());
                e.Handled = true;
            }
        }

        /// <summary>
        /// Checks the focused row rather than e.Row. An empty code marks the row invalid with no
        /// message. An empty quantity is set to 0 and then fails the positive check, which does
        /// show a warning.
        /// </summary>
        private void vwMateriales_ValidateRow(object sender, DevExpress.XtraGrid.Views.Base.ValidateRowEventArgs e)
        {
            DataRowView drFila = (DataRowView)e.Row;

            try
            {
                DataRow drRegistro = vwMateriales.GetDataRow(vwMateriales.FocusedRowHandle);

                if (drRegistro == null) return;
                 

                if (drRegistro["IdReferencia"].ToString() == "") e.Valid = false;
                if (drRegistro["CantidadPedida"].ToString() == "") drRegistro["CantidadPedida"] = 0;

                if (float.Parse(drRegistro["CantidadPedida"].ToString()) <= 0)
                {
                    MessageBox.Show("La cantidad ingresada debe ser mayor a cero!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    e.Valid = false;
                }
                Totalizar();
            }
            catch (Exception ex)
            {
                frmErrores rae = new frmErrores(ex);
                rae.BringToFront();
                rae.ShowDialog(this);
                rae.Dispose();
            }
        }

        /// <summary>
        /// Needs a warehouse. Loads replenishment rows for the date range and warehouse, then adds
        /// float SubTotal and ValorSinIVA columns when they are missing. ValorSinIVA is moved to
        /// position 6, which requires at least seven columns. The table is bound to the materials
        /// grid, the totals are recomputed and the popup is closed.
        /// </summary>
        private void btnAceptar_Click(object sender, EventArgs e)
        {
            DataTable dtReponer = new DataTable();
            try
            {
                if (cmbIdBodega.SelectedIndex == -1)
                {
                    MessageBox.Show("Debe seleccionar una bodega de la lista.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    cmbIdBodega.Focus();
                    return;
                }
              
                dtReponer = clsFacturacion.SeleccionarReponerInventario(dtmFechaInicio.DateTime , dtmFechaFin.DateTime , cmbIdBodega.SelectedValue.ToString());
                if(!dtReponer.Columns.Contains("SubTotal")) dtReponer.Columns.Add("SubTotal",typeof(float));
                if (!dtReponer.Columns.Contains("ValorSinIVA")) dtReponer.Columns.Add("ValorSinIVA", typeof(float));

                dtReponer.Columns["ValorSinIVA"].SetOrdinal(6);
                grdMateriales.DataSource = dtReponer;
                Totalizar();

                popupReponerInventario.HidePopup();
            }
            catch (Exception ex)
            {
                frmErrores rae = new frmErrores(ex);
                rae.ShowDialog(this);
                rae.Dispose();
            }
            finally
            {
                dtReponer.Dispose();
            }
          
        }

        /// <summary>
        /// Closes the replenishment popup without loading anything.
        /// </summary>
        private void btnSalir_Click(object sender, EventArgs e)
        {
            popupReponerInventario.HidePopup();
        }

        /// <summary>
        /// Typing "+" in the code column sends Enter so the editor commits at once. That commit
        /// raises CellValueChanged, which opens the reference search.
        /// </summary>
        private void vwMateriales_CellValueChanging(object sender, CellValueChangedEventArgs e)
        {
            if (e.Column.FieldName .ToLower () == "idreferencia" )
                if (e.Value.ToString().Trim () == "+") System.Windows.Forms.SendKeys.Send("{ENTER}");
            
        }

        /// <summary>
        /// The designer component container is disposed only on an explicit dispose, and the base
        /// form is disposed after it.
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
