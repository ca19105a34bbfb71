/*
 * Implements the detail grid of a quotation form: it recalculates the totals, fills a line from
 * the catalogue when a code is typed, checks rows, converts prices when the currency changes, and
 * loads templates or opens the client and reference masters. A cell edit in vwDetalle goes to
 * vwDetalle_CellValueChanged. For the reference column, that handler calls
 * CargarInfoReferenciaGrid, which writes code, description, quantity, IVA, discount and price into
 * the row, and then Totalizar rebuilds the per-row SubTotal and ValorSinIVA and the summary boxes.
 * The handlers share form state: ControlFoco is written by focus handlers and read by
 * ProcesarTecla, IdConsecutivo is set by the consecutive combo and filters the search grid, and a
 * disabled bbNuevo gates exchange-rate conversion and template loading. Exceptions go to a modal
 * frmErrores dialog.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;

using SELRAZO.ReglasNegocio;
using DevExpress.XtraEditors;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.Utils;

namespace SELRAZO.Formularios
{
    public partial class drarolorCotizacion : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        /// <summary>
        /// Recalculates every line and the document totals and returns the grand total as a float,
        /// or 0 after showing the error dialog. Worked example with gnumdecimales 2: Valor 119, IVA
        /// 19, Cantidad 2, Descuento 10 gives a unit base of 119/1.19 = 100, SubTotal 200, 180
        /// after the discount, discount 20 and IVA 180*0.19 = 34.2. The invoice total is then 180 +
        /// 34.2 + freight.
        /// </summary>
        private float Totalizar()
        {
            try
            {
                // Commits the value still in the open cell editor so the row being typed is
                // included in the sums.
                vwDetalle.PostEditor();

                decimal ldecSubtotalT = 0;
                decimal ldecSubtotal = 0;
                decimal ldecTotalDescuentos=0;
                decimal ldecTotal=0;
                decimal ldecSubTotalSinIVA=0;
                decimal ldecIVA=0;
                decimal ldecSubTotalConIVA=0;
                decimal ldecTotalUnidades=0;
                // The caption is reset on every recalculation, so the Valor column is always
                // labelled as including IVA.
                vwDetalle.Columns["Valor"].Caption = "Valor Con IVA";

                DataRow drDetalle;
                for (int i = 0; i <= vwDetalle.DataRowCount - 1; i++)
                {
                    // Stops at the first row handle that yields no DataRow, so rows after it are
                    // not added to the totals.
                    drDetalle = vwDetalle.GetDataRow(vwDetalle.GetRowHandle(i));
                    if (drDetalle == null)
                    {
                        break;
                    }
                    // Blank Valor, IVA and Anulado get defaults so the parses below do not throw.
                    // Blank Cantidad or Descuento are not defaulted; they throw into the catch,
                    // and the method returns 0.
                    if (drDetalle["Valor"].ToString() == "") drDetalle["Valor"] = "0";
                    if (drDetalle["IVA"].ToString() == "") drDetalle["IVA"] = "0";
                    if (drDetalle["Anulado"].ToString() == "") drDetalle["Anulado"] = false;

                    // The unit price is taken out of IVA and rounded to gnumdecimales before it is
                    // multiplied by the quantity. The result is the pre-discount line amount.
                    ldecSubtotal = decimal.Round(decimal.Parse(drDetalle["Valor"].ToString()) / (decimal.Parse(drDetalle["IVA"].ToString()) / 100 + 1), gnumdecimales) * decimal.Parse(drDetalle["Cantidad"].ToString());
                    // Applies the line discount percentage: amount − amount×Descuento/100.
                    ldecSubtotalT=(-1)*ldecSubtotal*decimal.Parse(drDetalle["Descuento"].ToString())/100+ldecSubtotal;
                    ldecTotal += ldecSubtotalT;
                    ldecTotalDescuentos += ldecSubtotal - ldecSubtotalT;
                    // IVA is charged on the discounted amount. Despite its name,
                    // ldecSubTotalConIVA accumulates only these IVA amounts.
                    ldecIVA = ldecSubtotalT * (decimal.Parse(drDetalle["IVA"].ToString()) / 100);
                    ldecSubTotalConIVA += ldecIVA;
                    if (drDetalle["SubTotal"].ToString() == "") drDetalle["SubTotal"] = "0";
                    // SubTotal stores the amount before the discount, not the discounted one.
                    drDetalle["SubTotal"] = ldecSubtotal;
                    ldecSubTotalSinIVA += ldecSubtotal;

                    ldecTotalUnidades += decimal.Parse(drDetalle["Cantidad"].ToString());
                    // ValorSinIVA is always rederived from Valor here, so any handler that only
                    // changes Valor still leaves this column consistent after a recalculation.
                    drDetalle["ValorSinIVA"] = decimal.Round(decimal.Parse(drDetalle["Valor"].ToString()) / (1 + decimal.Parse(drDetalle["IVA"].ToString()) / 100),gnumdecimales);
                }

                // Only the pre-discount total is rounded to 2 places. Units, discounts and IVA are
                // shown unrounded.
                txtTotalAntesDescuento.EditValue = Math.Round(ldecSubTotalSinIVA,2);
                txtTotalUnidad.EditValue = ldecTotalUnidades;
                txtTotalDescuento.EditValue = ldecTotalDescuentos;

                txtValorIVA.EditValue = ldecSubTotalConIVA;

                // The grand total reads back the IVA box and the freight box. A freight value that
                // does not parse as decimal throws, and the method returns 0.
                txtTotalFactura.EditValue = ldecTotal + decimal.Parse(txtValorIVA.EditValue.ToString())+decimal.Parse(txtFlete.EditValue.ToString());
                return float.Parse(txtTotalFactura.EditValue.ToString());
                
            }
            catch (Exception ex)
            {
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();

                return 0;
            }
        }

        /// <summary>
        /// A new line triggers a recalculation and puts the cursor on the reference code, which is
        /// the column that drives the catalogue lookup.
        /// </summary>
        private void vwDetalle_InitNewRow(object sender, DevExpress.XtraGrid.Views.Grid.InitNewRowEventArgs e)
        {
            Totalizar();
            vwDetalle.FocusedColumn = vwDetalle.Columns["IdReferencia"];
        }

        private void vwDetalle_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            Totalizar();
        }

        /// <summary>
        /// Chooses the numbering sequence for the document. An invalid choice clears IdConsecutivo
        /// and keeps focus on the combo.
        /// </summary>
        private void cmbConsecutivo_SelectionChangeCommitted(object sender, EventArgs e)
        {
            try
            {
                if (cmbConsecutivo.SelectedValue == null)
                {
                    MessageBox.Show("Debe seleccionar un consecutivo válido de la lista!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    IdConsecutivo = "";
                    cmbConsecutivo.Focus();
                    return;
                }
                BloqueaMenu(false);
                BloquearControles(true);
                IdConsecutivo = cmbConsecutivo.SelectedValue.ToString();
                // After a valid choice the combo is locked and the search grid is enabled. The
                // search filter in vwbusqueda_ColumnFilterChanged parses IdConsecutivo as an int,
                // so it needs this value.
                cmbConsecutivo.Enabled = false;
                grdbusqueda.Enabled = true;
            }
            catch (Exception ex)
            {
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
        }

        private void cmbIdVendedor_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter) vwDetalle.Focus();
        }

        /// <summary>
        /// Sends a keystroke to whatever has focus. When ControlFoco is "IdCliente", the client box
        /// is focused first; "IdReferencia" leaves focus where it is.
        /// </summary>
        private void ProcesarTecla(string Tecla)
        {
            switch (ControlFoco)
            {
                case "IdCliente":
                    txtIdCliente.Focus();
                    break;
                case "IdReferencia":
                    break;
            }
            SendKeys.Send(Tecla); 
        }

        private void txtIdCliente_Enter(object sender, EventArgs e)
        {
            ControlFoco = "IdCliente";
        }

        /// <summary>
        /// Enter on the client box: an empty box opens the client search dialog, and any other text
        /// is loaded through CargarClient.
        /// </summary>
        private void txtIdCliente_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                Keys KeyData = e.KeyData;
                switch (KeyData)
                {
                    case Keys.Return:
                        if (txtIdCliente.Text.Trim() == "")
                        {

                            drarolorBusqueda rbsucursales = new drarolorBusqueda("clientes", "Cotización: Búsqueda de clientes");
                            rbsucursales.StartPosition = FormStartPosition.CenterScreen;
                            rbsucursales.BringToFront();
                            // A cancelled search leaves drRegistroSeleccionado null, which clears
                            // the box. A selection fills code and name and moves on to the seller
                            // combo.
                            rbsucursales.ShowDialog();
                            System.Data.DataRow drRegistroSeleccionado = rbsucursales.drRegistroSeleccionado;
                            if (drRegistroSeleccionado == null)
                            {
                                txtIdCliente.Text = "";
                                txtIdCliente.Focus();
                                return;
                            }
                            txtIdCliente.Text = drRegistroSeleccionado["IdCliente"].ToString();
                            txtNombreCliente.Text = drRegistroSeleccionado["Nombres"].ToString();
                            cmbIdVendedor.Focus();
                            cmbIdVendedor.SelectAll();
                            return;
                        }
                        // If CargarCliente returns true, focus stays on the code with the text
                        // selected. Otherwise the name is cleared and the typed code is kept by
                        // saving it and writing it back.
                        if(CargarCliente()){
                            txtIdCliente.Focus();
                            txtIdCliente.SelectAll();
                        }
                        else
                        {
                            string Codigo = txtIdCliente.Text;
                            txtNombreCliente.Text = "";
                            txtIdCliente.Text = Codigo;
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
        }

        private void vwDetalle_GotFocus(object sender, EventArgs e)
        {
            ControlFoco = "IdReferencia";
        }

        /// <summary>
        /// When an editor opens in any column other than Cantidad, the focus is sent back to the
        /// reference column.
        /// </summary>
        private void vwDetalle_ShownEditor(object sender, EventArgs e)
        {
            if (vwDetalle.FocusedColumn.FieldName == "Cantidad") return;

            vwDetalle.FocusedColumn = vwDetalle.Columns["IdReferencia"];
        }

        /// <summary>
        /// Resolves the code typed in the focused row and fills the row. Lookups run in order: by
        /// warehouse, then supplier reference, then homologation. The last two are tried only while
        /// no row has been found and the trimmed code has more than 3 characters. When a lookup
        /// returns several rows, a picker dialog chooses one code, which is fetched again through
        /// SeleccionarFacturacion. A lookup that returns exactly one row is used as is.
        /// </summary>
        private void CargarInfoReferenciaGrid()
        {
            // The tables start empty so the finally block can dispose them on every path,
            // including the early returns.
            DataTable DtConsulta = new DataTable();
            DataTable DtReferencia = new DataTable();
            DataTable DtCliente = new DataTable();
            try
            {
                vwDetalle.PostEditor();
                DataRow drDetalle = vwDetalle.GetDataRow(vwDetalle.FocusedRowHandle);
                if (drDetalle == null) return;
                // The warehouse lookup uses cmbIdBodega.SelectedValue; vwDetalle_CellValueChanged
                // returns before calling this method when no warehouse is selected.
                DtReferencia = clsReferencias.SeleccionarCompras(drDetalle["IdReferencia"].ToString(), cmbIdBodega.SelectedValue.ToString());
                if (DtReferencia.Rows.Count > 1)
                {
                    drarolorReferenciasCodigoBarras rbarras = new drarolorReferenciasCodigoBarras(drDetalle["IdReferencia"].ToString(), drarolorReferenciasCodigoBarras.Tipo.codigobarras);
                    rbarras.ShowDialog();
                    drDetalle["IdReferencia"] = rbarras.CodigoRetornado;
                    DtReferencia = clsReferencias.SeleccionarFacturacion(drDetalle["IdReferencia"].ToString());
                    rbarras.Dispose();
                }
                if (DtReferencia.Rows.Count == 0)
                {
                    if (drDetalle["IdReferencia"].ToString().Trim().Length > 3)
                    {
                        DtReferencia = clsReferencias.SeleccionarReferenciaProveedor(drDetalle["IdReferencia"].ToString());
                        if (DtReferencia.Rows.Count > 1)
                        {
                            drarolorReferenciasCodigoBarras rbarras = new drarolorReferenciasCodigoBarras(drDetalle["IdReferencia"].ToString(), drarolorReferenciasCodigoBarras.Tipo.referenciaproveedor);
                            rbarras.ShowDialog();
                            drDetalle["IdReferencia"] = rbarras.CodigoRetornado;
                            DtReferencia = clsReferencias.SeleccionarFacturacion(drDetalle["IdReferencia"].ToString());
                            rbarras.Dispose();
                        }
                    }
                }
                if (DtReferencia.Rows.Count == 0)
                {
                    if (drDetalle["IdReferencia"].ToString().Trim().Length > 3)
                    {
                        DtReferencia = clsReferencias.SeleccionarReferenciaHomologacion(drDetalle["IdReferencia"].ToString());
                        if (DtReferencia.Rows.Count > 1)
                        {
                            drarolorReferenciasCodigoBarras rbarras = new drarolorReferenciasCodigoBarras(drDetalle["IdReferencia"].ToString(), drarolorReferenciasCodigoBarras.Tipo.homologaciontaller);
                            rbarras.ShowDialog();
                            drDetalle["IdReferencia"] = rbarras.CodigoRetornado;
                            DtReferencia = clsReferencias.SeleccionarFacturacion(drDetalle["IdReferencia"].ToString());
                            rbarras.Dispose();
                        }
                    }
                }
                // No match after all three lookups, or an inactive reference below: the code and
                // description are blanked and the rest of the row is left unchanged.
                if (DtReferencia.Rows.Count == 0)
                {
                    MessageBox.Show("La referencia ingresada no existe, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    drDetalle["IdReferencia"] = "";
                    drDetalle["Descripcion"] = "";
                    return;
                }

                if (DtReferencia.Rows[0]["Estado"].ToString() == "False")
                {
                    MessageBox.Show("La referencia ingresada se encuentra inactiva, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    drDetalle["IdReferencia"] = "";
                    drDetalle["Descripcion"] = "";
                    return;
                }

                drDetalle["IdReferencia"] = DtReferencia.Rows[0]["IdReferencia"].ToString();
                drDetalle["Descripcion"] = DtReferencia.Rows[0]["Referencia"].ToString();
                // Every resolved reference starts at quantity 1. A blank catalogue IVA or discount
                // is stored as 0.
                drDetalle["Cantidad"] = 1;
                drDetalle["IVA"] = DtReferencia.Rows[0]["IVA"].ToString() == "" ? 0 : float.Parse(DtReferencia.Rows[0]["IVA"].ToString());
                drDetalle["Descuento"] = DtReferencia.Rows[0]["Descuento"].ToString() == "" ? 0 : float.Parse(DtReferencia.Rows[0]["Descuento"].ToString());

                DtCliente = clsClientes.Seleccionar(txtIdCliente.Text);

                // The price column is chosen by the client's price list. For example, ListaPrecio
                // "3" reads PrecioVenta3, and a blank list or an unknown client reads
                // PrecioVenta1.
                if (DtCliente.Rows.Count > 0)
                    drDetalle["Valor"] = float.Parse(DtReferencia.Rows[0]["PrecioVenta" + (DtCliente.Rows[0]["ListaPrecio"].ToString()==""?"1":DtCliente.Rows[0]["ListaPrecio"].ToString())].ToString());
                else
                    drDetalle["Valor"] = float.Parse(DtReferencia.Rows[0]["PrecioVenta1"].ToString());

                DtConsulta = clsConfiguracion.Seleccionar("precioventaconivaincluido");
                if (DtConsulta.Rows.Count > 0)
                {
                    // When the setting precioventaconivaincluido is "0", catalogue prices are
                    // taken as net and IVA is added. For example, 100 at 19% becomes 119.
                    if (DtConsulta.Rows[0]["Valor"].ToString() == "0")
                    {
                        drDetalle["Valor"] = float.Parse(drDetalle["Valor"].ToString()) + float.Parse(drDetalle["Valor"].ToString()) * float.Parse(drDetalle["IVA"].ToString()) / 100;
                    }
                }

                // Uses the row's IVA, which already holds the catalogue rate with a blank one
                // defaulted to 0.
                drDetalle["ValorSinIVA"] = float.Parse(drDetalle["Valor"].ToString()) / (1 + float.Parse(drDetalle["IVA"].ToString()) / 100);

                // A blank or zero exchange rate is reset to 1 so the divisions below cannot divide
                // by zero.
                if (txtTasaCambio.EditValue == null || txtTasaCambio.EditValue.ToString() == "" || float.Parse(txtTasaCambio.EditValue.ToString()) == 0) txtTasaCambio.EditValue = 1;

                // The conversion runs only while bbNuevo is disabled, and only for references not
                // flagged PrecioVentaDolar. For example, 119 at a rate of 4000 becomes 0.02975,
                // with ValorSinIVA rounded to 2 places while Valor is not.
                if (!bbNuevo.Enabled)
                {
                    if (DtReferencia.Rows[0]["PrecioVentaDolar"].ToString() == "" || Boolean.Parse(DtReferencia.Rows[0]["PrecioVentaDolar"].ToString()) == false)
                    {
                        drDetalle["Valor"] = float.Parse(drDetalle["Valor"].ToString()) / float.Parse(txtTasaCambio.EditValue.ToString());
                        drDetalle["ValorSinIVA"] = Math.Round(float.Parse(drDetalle["ValorSinIVA"].ToString()) / float.Parse(txtTasaCambio.EditValue.ToString()), 2);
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
                DtReferencia.Dispose();
                DtCliente.Dispose();
                DtConsulta.Dispose();
            }
        }

        private void grdDetalle_DoubleClick(object sender, EventArgs e)
        {
            try
            {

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
        /// Rebuilds the search grid from a filter on the focused column, "column like '%value%'",
        /// with single quotes doubled. For example, O'Neil becomes 'O''Neil'. Results are limited
        /// to the current IdConsecutivo.
        /// </summary>
        private void vwbusqueda_ColumnFilterChanged(object sender, EventArgs e)
        {
            try
            {
                string lstrFiltro = vwbusqueda.FocusedColumn + " like '%" + Convert.ToString(vwbusqueda.FocusedValue).Replace("'", "''") + "%'";
                grdbusqueda.DataSource = clsCotizaciones.SeleccionarFiltroConsecutivo(lstrFiltro, int.Parse(IdConsecutivo));
                vwbusqueda.RefreshData();
            }
            catch (Exception ex)
            {
                frmErrores frm = new frmErrores(ex);
                frm.ShowDialog(this);
                frm.Dispose();
            }
        }

        /// <summary>
        /// Double-clicking a search result clears the subtotal boxes and loads that quotation by
        /// its Numero.
        /// </summary>
        private void vwbusqueda_DoubleClick(object sender, EventArgs e)
        {
            DataRow drVendedor = vwbusqueda.GetDataRow(vwbusqueda.FocusedRowHandle);

            if (drVendedor == null) return;
            LimpiarControlesSubtotales();
            CargarCotizacion(drVendedor["Numero"].ToString());
        }

        private void txtValorDescuento_EditValueChanged(object sender, EventArgs e)
        {
            if (txtTotalFactura.Text == "0")
            {

            }
        }

        /// <summary>
        /// F9 opens the reference master for the focused row's code, but only when the user has
        /// permission and the form is not already open. The form object is disposed on every path.
        /// </summary>
        private void grdDetalle_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F9)
            {
                DataRow drDetalle = vwDetalle.GetDataRow(vwDetalle.FocusedRowHandle);
                if (drDetalle == null) return;
                drarolorMaestroReferencias drarolor = new drarolorMaestroReferencias(drDetalle["IdReferencia"].ToString());
                if (!General.ValidarPermisosFormulario(drarolor))
                {
                    drarolor.Dispose();
                    return;
                }
                if (!SELRAZO.ReglasNegocio.General.ValidaFormAbierto(drarolor))
                {
                    drarolor.StartPosition = FormStartPosition.CenterScreen;
                    drarolor.ShowDialog();
                }
                drarolor.Dispose();
            }

            // Ctrl+C copies the focused cell's display text. The key is marked handled even when
            // the text is empty.
            if (e.Control && e.KeyCode == Keys.C)
            {
                if (!string.IsNullOrEmpty(vwDetalle.GetFocusedDisplayText()))
                    Clipboard.SetText(vwDetalle.GetFocusedDisplayText());
                e.Handled = true;
            }
         }

        /// <summary>
        /// Reacts to an edited cell by its column Name in lower case, not its FieldName. Renaming a
        /// grid column therefore changes which branch runs.
        /// </summary>
        private void vwDetalle_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            try
            {
                vwDetalle.PostEditor();
                // Without a warehouse the edit is not processed and no recalculation runs, because
                // the reference lookup needs the warehouse.
                if (cmbIdBodega.SelectedValue == null)
                {
                    MessageBox.Show("Debe seleccionar una bodega para poder continuar, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    vwDetalle.FocusedColumn = vwDetalle.Columns["IdReferencia"];
                    return;
                }
                DataRow drDetalle = vwDetalle.GetDataRow(e.RowHandle);
                switch (e.Column.Name.ToLower())
                {
                    case "colidreferencia":
                        // A code of "+" opens the reference search instead of a lookup.
                        // vwDetalle_CellValueChanging sends Enter when "+" is typed, so this runs
                        // at once. A cancelled search blanks the code and skips the recalculation.
                        if (e.Value.ToString() == "+")
                        {
                            drarolorBusqueda drarolorReferencia = new drarolorBusqueda("referenciafacturaciontpv", "Cotización a clientes: Búsqueda de referencias");
                            drarolorReferencia.ShowDialog();
                            System.Data.DataRow drRegistroSeleccionado = drarolorReferencia.drRegistroSeleccionado;
                            if (drRegistroSeleccionado == null)
                            {
                                drDetalle["IdReferencia"] = "";
                                return;
                            }
                            drDetalle["IdReferencia"] = drRegistroSeleccionado["IdReferencia"];
                        }
                        CargarInfoReferenciaGrid();
                        break;
                    case "colcantidad":
                        DataRow drCelda = vwDetalle.GetDataRow(vwDetalle.FocusedRowHandle);
                        if (drCelda == null) return;
                        // A quantity of zero or less is warned about and returns before Totalizar.
                        // The value stays in the row; vwDetalle_ValidateRow rejects it when the
                        // row is left.
                        if (float.Parse(e.Value.ToString()) <= 0)
                        {
                            MessageBox.Show("La cantidad ingresada debe ser mayor a cero!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                        break;
                    case "colvalor":
                        DataRow drFilaValor = vwDetalle.GetDataRow(vwDetalle.FocusedRowHandle);
                        if (drFilaValor == null) return;
                        if (drFilaValor["Valor"].ToString() == "")drFilaValor["Valor"] = 0;
                        // Editing the price with IVA derives the net price: 119 at IVA 19 gives
                        // 119/1.19 = 100.
                        drFilaValor["ValorSinIVA"] = (float.Parse(drFilaValor["Valor"].ToString())) / (1 + float.Parse(drFilaValor["IVA"].ToString()) / 100);
                        break;
                    case "colvalorsiniva":
                        DataRow drFilaValorSinIva = vwDetalle.GetDataRow(vwDetalle.FocusedRowHandle);
                        if (drFilaValorSinIva == null) return;
                        if (drFilaValorSinIva["ValorSinIVA"].ToString() == "") drFilaValorSinIva["ValorSinIVA"] = 0;
                        // Editing the net price derives the price with IVA: 100 at IVA 19 gives
                        // 100×0.19 + 100 = 119.
                        drDetalle["Valor"] = float.Parse(drFilaValorSinIva["ValorSinIVA"].ToString()) * (float.Parse(drFilaValorSinIva["IVA"].ToString()) / 100) + float.Parse(drFilaValorSinIva["ValorSinIVA"].ToString());
                        break;
                }

                // Every branch that does not return recalculates the totals.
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


        private void vwDetalle_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                eliminarregistro();
               }
        }

        /// <summary>
        /// Deletes the focused line after a Yes/No confirmation that shows its description, then
        /// recalculates.
        /// </summary>
        private void eliminarregistro()
        {
             try
            {
                DataRow drDetalle = vwDetalle.GetDataRow(vwDetalle.FocusedRowHandle);
                if (drDetalle == null) return;

                if (MessageBox.Show(string.Format("¿Esta seguro de eliminar el registro {0} ?", drDetalle["Descripcion"].ToString()), this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) return;
                DataTable DtGrilla = grdDetalle.DataSource as DataTable;

                DtGrilla.Rows.Remove(drDetalle);
                // After the removal, AcceptChanges marks every remaining row of the grid table as
                // Unchanged.
                DtGrilla.AcceptChanges();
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
        /// Changing the currency loads its rate and rescales every line price. The currency lookup
        /// is expected to return at least one row.
        /// </summary>
        private void cmbmoneda_SelectionChangeCommitted(object sender, EventArgs e)
        {
            if (cmbmoneda.SelectedIndex == -1) return;
            DataTable DtBasCuentas = clsMonedas.Seleccionar(cmbmoneda.SelectedValue.ToString());

            // The previous rate is captured before it is overwritten, with a blank or zero rate
            // taken as 1. It is needed to bring prices back to the base amount.
            float lnumTasaAnterior = (txtTasaCambio.EditValue == null || txtTasaCambio.EditValue.ToString() == "" || float.Parse(txtTasaCambio.EditValue.ToString()) == 0) ? 1 : float.Parse(txtTasaCambio.EditValue.ToString());
            txtTasaCambio.EditValue = float.Parse(DtBasCuentas.Rows[0]["tasacambio"].ToString());
            txtTRMCotizado.EditValue = float.Parse(DtBasCuentas.Rows[0]["tasacambio"].ToString());
            DtBasCuentas.Dispose();

            DataTable dt = (DataTable)grdDetalle.DataSource;
            for (int i = 0; i <= dt.Rows.Count - 1; i++)
            {
                if (txtTasaCambio.EditValue == null || txtTasaCambio.EditValue.ToString() == "" || float.Parse(txtTasaCambio.EditValue.ToString()) == 0) txtTasaCambio.EditValue = 1;
                // Every price is converted back from the previous rate and then divided by the
                // new rate.
                dt.Rows[i]["Valor"] = float.Parse(dt.Rows[i]["Valor"].ToString()) * lnumTasaAnterior / float.Parse(txtTasaCambio.EditValue.ToString());
            }
            Totalizar();
        }

        /// <summary>
        /// Checks the focused row when it is left. A blank reference code makes the row invalid
        /// without a message. A blank quantity becomes 0 and then fails the greater-than-zero check
        /// with a warning. The totals are recalculated whether or not the row is valid.
        /// </summary>
        private void vwDetalle_ValidateRow(object sender, DevExpress.XtraGrid.Views.Base.ValidateRowEventArgs e)
        {
            DataRow drDetalle = vwDetalle.GetDataRow(vwDetalle.FocusedRowHandle);

            if (drDetalle["IdReferencia"].ToString() == "") e.Valid = false;
            if (drDetalle["Cantidad"].ToString() == "") drDetalle["Cantidad"] = 0;
            if (float.Parse(drDetalle["Cantidad"].ToString()) <= 0)
            {
                MessageBox.Show("La cantidad ingresada debe ser mayor a cero!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                e.Valid = false;
            }

            Totalizar();
        }

        /// <summary>
        /// Fills the form from a quotation chosen as a template of type "CO". This runs only while
        /// bbNuevo is disabled.
        /// </summary>
        private void btnCargarPlantilla_Click(object sender, EventArgs e)
        {
            try
            {
                if (bbNuevo.Enabled) return;

                drarolorConsultarPlantillas rbplantillas = new drarolorConsultarPlantillas("CO","Plantillas de Cotizaciones");
                rbplantillas.ShowDialog();
                DataRow drplantilla = rbplantillas.drRegistroSeleccionado;
                
                if (drplantilla == null) return;
                DataTable DtEncabezado = clsCotizaciones.Seleccionar(drplantilla["Codigo"].ToString());
                if (DtEncabezado.Rows.Count == 0) return;
                DataTable DtDetalle = clsCotizaciones.SeleccionarDetalle(drplantilla["Codigo"].ToString());

                // The stored detail has no SubTotal or ValorSinIVA columns. They are added here
                // for the grid, ValorSinIVA is placed at position 6, and both are filled by
                // Totalizar.
                DtDetalle.Columns.Add("SubTotal", typeof(float));
                DtDetalle.Columns.Add("ValorSinIVA", typeof(float));
                DtDetalle.Columns["ValorSinIVA"].SetOrdinal(6);

                for (int i = 0; i < DtDetalle.Rows.Count; i++)
                {
                    DataTable DtReferencia = clsReferencias.Seleccionar(DtDetalle.Rows[i]["IdReferencia"].ToString());

                    // Template prices are refreshed from PrecioVenta1 of the current catalogue
                    // whatever the client's price list, with no IVA or exchange-rate adjustment.
                    // Lines whose reference is not found keep their stored price.
                    if (DtReferencia.Rows.Count > 0)  DtDetalle.Rows[i]["Valor"] = DtReferencia.Rows[0]["PrecioVenta1"];
                }

                grdDetalle.DataSource = DtDetalle;
                txtIdCliente.Text = DtEncabezado.Rows[0]["Nit"].ToString();
                cmbIdBodega.SelectedValue = DtEncabezado.Rows[0]["IdBodega"].ToString();
                txtIdCliente.Text = DtEncabezado.Rows[0]["Nit"].ToString();
                cmbIdVendedor.SelectedValue = DtEncabezado.Rows[0]["Vendedor"].ToString();
                cmbCentroCosto.SelectedValue = DtEncabezado.Rows[0]["IdCentroCosto"].ToString();
                cmbmoneda.SelectedValue = DtEncabezado.Rows[0]["Moneda"].ToString();
                txtObservaciones.Text = DtEncabezado.Rows[0]["Observaciones"].ToString();
                // The copy starts as neither cancelled nor approved. The client is reloaded, then
                // the totals are recalculated.
                chkAnulado.Checked = false;
                chkAprobada.Checked = false;
                CargarCliente();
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
        /// Opens the template master for the current quotation number, without blocking the form. A
        /// quotation with no number is ignored, and the form opens only when the user has
        /// permission and it is not already open.
        /// </summary>
        private void btnCrearPlantilla_Click(object sender, EventArgs e)
        {
            try
            {
                if (txtNumero.Text.Trim() == "") return;
                drarolorMaestroPlantillas rbplantillas = new drarolorMaestroPlantillas(txtNumero.Text, "CO");

                if (!General.ValidarPermisosFormulario(rbplantillas))
                {
                    rbplantillas.Dispose();
                    return;
                }
                if (!General.ValidaFormAbierto(rbplantillas))
                {
                    rbplantillas.StartPosition = FormStartPosition.CenterScreen;
                    rbplantillas.Show();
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
        /// Opens the client master for the typed code in the mode used from a document. When it
        /// closes, the code it returns through gdocumento replaces the box's text and the client is
        /// reloaded.
        /// </summary>
        private void btnActualizarCliente_Click(object sender, EventArgs e)
        {
            try
            {
                if (txtIdCliente.Text.Trim() != "")
                {
                    drarolorMaestroClientes drarolor = new drarolorMaestroClientes(txtIdCliente.Text);
                    drarolor.StartPosition = FormStartPosition.CenterScreen;
                    drarolor.gcrear_desde_documento = true;
                    drarolor.ShowDialog();
                    txtIdCliente.Text = drarolor.gdocumento;
                    CargarCliente();
                    drarolor.Dispose();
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

        private void txtFlete_EditValueChanged(object sender, EventArgs e)
        {
            // A cleared freight is taken as 0, and the total is recalculated for every freight
            // value, including 0.
            if (txtFlete.Text.Trim() == "") txtFlete.EditValue = 0;
            Totalizar();
        }

        /// <summary>
        /// Typing "+" as a reference code sends Enter so the edit is committed at once and
        /// vwDetalle_CellValueChanged opens the reference search.
        /// </summary>
        private void vwDetalle_CellValueChanging(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            if (e.Column.FieldName.ToLower() == "idreferencia")
                if (e.Value.ToString().Trim() == "+")
                    SendKeys.Send("{ENTER}");
        }

        /// <summary>
        /// Prints the current quotation only when it has a number.
        /// </summary>
        private void bbImprimirTirilla_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                if (txtNumero.Text == "") return;

                General.ImprimirCotizacion(txtNumero.Text);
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
        /// Releases the designer's component container, then the base form's resources.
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
