/*
 * Computes the totals of a customer note from the rows of the vwDetalle grid and handles the grid,
 * search popup and ribbon events around it. Totalizar normalises each row, derives a pretax base,
 * discount and taxes per line, and writes subtotals, withholdings and the final total into the
 * form's text controls. Those controls also hold intermediate results: txtValorIVA is written
 * before CalcularReteIVA reads it, and txtTotalRetencion is written before the totals that
 * subtract it. Row validation, new rows, deletions, the ReteIVA checkbox and choosing a retention
 * each call Totalizar again. Whether bbEditar or bbGuardar is enabled decides if ReteICA and
 * ReteIVA come from the stored note through clsNotas_CxC.Seleccionar or are computed.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.DXErrorProvider;
using SELRAZO.ReglasNegocio;
using SELRAZO.Clases;
using System.Xml.Linq;

namespace SELRAZO.Formularios
{
    public partial class drarolorNotasClientesPOS : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        private double Totalizar()
        {
            DataTable TablaMaestra;
            // Created before the try so the finally block has an object to dispose even when the
            // stored-note lookup never runs.
            TablaMaestra = new DataTable();
            DataRow row;
            try
            {
                // PostEditor and UpdateCurrentRow push the value being typed into the DataRow, so
                // the loop reads what the user just entered and not the previous cell value.
                vwDetalle.PostEditor();
                vwDetalle.UpdateCurrentRow();

                // All money is held as decimal. Total, bruto, valoriva and valorimpconsumo are
                // per-line scratch values that each iteration overwrites; the rest are running
                // sums.
                decimal Debito = 0, Credito = 0, Total = 0, TotalProductos = 0, TotalServicios = 0, BaseIva = 0, valoriva = 0, valorimpconsumo = 0, TotalServiciosDescuentos = 0, bruto = 0, TotalDescuento = 0, TotalProductosDescuentos = 0, TotalIPC = 0, TotalIBUA = 0, TotalICUI = 0, TotalFlete = 0, TotalNeto = 0, IvaDebito = 0, IvaCredito = 0, ImpoconsumoDebito = 0, ImpoconsumoCredito = 0, BaseRetencionFlete = 0;

                // GetRowHandle turns the visible index into a row handle, so rows are read in
                // displayed order and filtered-out rows are skipped. A handle with no DataRow ends
                // the loop, and any rows after it are not totalled.
                for (int h = 0; h < vwDetalle.RowCount; h++)
                {
                    row = vwDetalle.GetDataRow(vwDetalle.GetRowHandle(h));
                    if (row == null) break;

                    // Blank cells are written back into the DataRow as zero, so the grid then
                    // shows 0 and decimal.Parse below never sees an empty string. Only empty text
                    // is replaced: non-numeric text still throws and ends in the catch.
                    if (row["Valor"].ToString() == "") row["Valor"] = "0";

                   if (row["IVA"].ToString() == "") row["IVA"] = 0;
                   if (row["ipc"].ToString() == "") row["ipc"] = 0;
                   if (row["impoconsumo"].ToString() == "") row["impoconsumo"] = 0;
                   if (row["descuento"].ToString() == "") row["descuento"] = 0;
                   if (row["base"].ToString() == "") row["base"] = 0;
                   if (row["porcentaje"].ToString() == "") row["porcentaje"] = 0;

                    if (String.IsNullOrWhiteSpace(row["esproducto"].ToString())) row["esproducto"] = false;
                    if (String.IsNullOrWhiteSpace(row["esflete"].ToString())) row["esflete"] = false;

                    if (String.IsNullOrWhiteSpace(row["cantidad"].ToString())) row["cantidad"] = 0;
                   

                    if (row["imp_ibua"].ToString() == "") row["imp_ibua"] = "0";
                    if (row["imp_icui"].ToString() == "") row["imp_icui"] = "0";

                    // With idfuente set, Valor is a tax-inclusive unit price. The per-unit ipc and
                    // imp_ibua are removed, the result is divided by 1 + (IVA + impoconsumo +
                    // imp_icui)/100, then multiplied by Cantidad. Example: Valor 1190, IVA 19,
                    // other taxes 0, Cantidad 2 gives 1190 / 1.19 = 1000, times 2 = 2000. Without
                    // idfuente, Valor is taken as the whole line base and quantity is not used.
                    if (!String.IsNullOrEmpty(row["idfuente"].ToString()))
                       bruto = ((decimal.Parse(row["Valor"].ToString()) - decimal.Parse(row["ipc"].ToString()) - decimal.Parse(row["imp_ibua"].ToString())) / (((decimal.Parse(row["IVA"].ToString()) / 100) + (decimal.Parse(row["impoconsumo"].ToString()) / 100) + (decimal.Parse(row["imp_icui"].ToString()) / 100)) + 1)) * decimal.Parse(row["Cantidad"].ToString()); 
                   else 
                       bruto = decimal.Parse(row["Valor"].ToString());

                    // Takes the discount percentage off bruto. Example: bruto 2000 with descuento
                    // 10 gives 2000 − 200 = 1800. Then valoriva = 1800 × 0.19 = 342.
                    Total = (decimal.MinusOne *  bruto * decimal.Parse(row["descuento"].ToString()) / 100) + bruto;
                    valoriva = Total * (decimal.Parse(row["IVA"].ToString()) / 100);
                    valorimpconsumo = Total * (decimal.Parse(row["impoconsumo"].ToString()) / 100);
                    // TotalNeto sums the discounted bases, and TotalDescuento sums bruto − Total
                    // (200 in the example).
                    TotalNeto = TotalNeto + Total;
                    TotalDescuento = TotalDescuento + bruto - Total;
                    // ICUI is a percentage of the discounted base. IBUA and IPC below are fixed
                    // per-unit amounts times Cantidad, and the discount does not reduce them.
                    TotalICUI = TotalICUI + Total * (decimal.Parse(row["imp_icui"].ToString()) / 100);
                    TotalIBUA = TotalIBUA + (decimal.Parse(row["Cantidad"].ToString()) * decimal.Parse(row["imp_ibua"].ToString()));
                    TotalIPC = TotalIPC + (decimal.Parse(row["Cantidad"].ToString()) * decimal.Parse(row["ipc"].ToString()));
                    // Naturaleza gives the sign for debit and credit totals and taxes. A value
                    // other than D or C adds nothing to those totals but still counts in
                    // TotalNeto, TotalDescuento and the product, service and freight buckets.
                    // vwDetalle_ValidateRow turns a blank value into C.
                    switch (row["Naturaleza"].ToString().ToUpper())
                    {
                        case "D":
                            if (!String.IsNullOrEmpty(row["idfuente"].ToString()))
                            {
                                // The debit amount is computed again from Valor, not from bruto:
                                // quantity × (Valor less discount) × (1 + (IVA +
                                // impoconsumo)/100). Example: 2 × (1190 − 119) × 1.19 = 2549.0 for
                                // a 10% discount.
                                Debito = Debito + (decimal.Parse(row["cantidad"].ToString()) * ((decimal.Parse(row["Valor"].ToString()) - decimal.Parse(row["Valor"].ToString()) * (decimal.Parse(row["descuento"].ToString()) / 100)) * (decimal.One + ((decimal.Parse(row["IVA"].ToString()) + decimal.Parse(row["impoconsumo"].ToString())) / 100))));
                            }
                            else
                                Debito = Debito + ((decimal.Parse(row["Valor"].ToString()) - decimal.Parse(row["Valor"].ToString()) * (decimal.Parse(row["descuento"].ToString()) / 100)) * (decimal.One + decimal.Parse(row["IVA"].ToString()) / 100));
                            IvaDebito = IvaDebito + valoriva;
                            ImpoconsumoDebito = ImpoconsumoDebito + valorimpconsumo; 
                            break;
                        case "C":
                            if (!String.IsNullOrEmpty(row["idfuente"].ToString()))
                            {
                                Credito = Credito + (decimal.Parse(row["cantidad"].ToString()) * ((decimal.Parse(row["Valor"].ToString()) - decimal.Parse(row["Valor"].ToString()) * (decimal.Parse(row["descuento"].ToString()) / 100)) * (decimal.One + ((decimal.Parse(row["IVA"].ToString()) + decimal.Parse(row["impoconsumo"].ToString())) / 100))));
                            }
                            else
                                Credito = Credito + ((decimal.Parse(row["Valor"].ToString()) - decimal.Parse(row["Valor"].ToString()) * (decimal.Parse(row["descuento"].ToString()) / 100)) * (decimal.One + decimal.Parse(row["IVA"].ToString()) / 100));
                            IvaCredito = IvaCredito + valoriva;
                            ImpoconsumoCredito = ImpoconsumoCredito + valorimpconsumo; 
                            break;
                    }
                    // Each line goes to exactly one bucket: products, services, or freight when it
                    // is neither a product nor marked esflete. The product, service and freight
                    // buckets together form BaseIva.
                    if (Boolean.Parse(row["esproducto"].ToString()))
                    {
                        TotalProductos = TotalProductos + bruto;
                        TotalProductosDescuentos = TotalProductosDescuentos + bruto - Total;
                    }
                    else
                    {
                         if (!Boolean.Parse(row["esflete"].ToString()))
                         {
                             TotalServicios = TotalServicios + bruto;
                             TotalServiciosDescuentos = TotalServiciosDescuentos + bruto - Total;
                         }
                         else
                             BaseRetencionFlete = BaseRetencionFlete + bruto;
                    }

                    // Counts every esflete line, even one marked esproducto, which is then in both
                    // TotalProductos and TotalFlete.
                    if (Boolean.Parse(row["esflete"].ToString()))
                        TotalFlete = TotalFlete + bruto;
                }

                // Rounds to whole units, half away from zero: 1000.5 becomes 1001.
                // BaseRetencionFlete is not rounded on its own; it only passes through the BaseIva
                // rounding below.
                TotalProductos = Math.Round(TotalProductos, MidpointRounding.AwayFromZero);
                TotalServicios = Math.Round(TotalServicios, MidpointRounding.AwayFromZero);

                TotalProductosDescuentos = Math.Round(TotalProductosDescuentos, MidpointRounding.AwayFromZero);
                TotalServiciosDescuentos = Math.Round(TotalServiciosDescuentos, MidpointRounding.AwayFromZero);

                TotalIBUA = Math.Round(TotalIBUA, MidpointRounding.AwayFromZero);
                TotalICUI = Math.Round(TotalICUI, MidpointRounding.AwayFromZero);

                BaseIva = TotalProductos + TotalServicios + BaseRetencionFlete;
                BaseIva = Math.Round(BaseIva, MidpointRounding.AwayFromZero);

                txtTotalAntesDescuento.EditValue = BaseIva;
                txtTotalDescuento.EditValue = Math.Round(TotalDescuento, MidpointRounding.AwayFromZero);
                txtsubtotalproductos.EditValue = TotalProductos;
                txtsubtotalservicios.EditValue = TotalServicios;

                // Applies the product withholding rate to the discounted product base. Example:
                // products 2000, product discounts 200, rate 2.5 gives 1800 × 0.025 = 45. The rate
                // control must hold parsable text; a null EditValue throws.
                txtTotalRetencion.EditValue = ((TotalProductos - TotalProductosDescuentos) * (decimal.Parse(txtPorcentajeRetencion.EditValue.ToString()) / 100));
                txtTotalRetencionServicios.EditValue = ((TotalServicios - TotalServiciosDescuentos) * (decimal.Parse(txtPorcentajeRetencionServicios.EditValue.ToString()) / 100));
                txtTotalRetencionFlete.EditValue = (BaseRetencionFlete * (decimal.Parse(txtPorcentajeRetencionFlete.EditValue.ToString()) / 100));

                txtValorIVA.EditValue = IvaDebito - IvaCredito;
                txtTotalImpoconsumo.EditValue = ImpoconsumoDebito - ImpoconsumoCredito;
                txtvalorflete.EditValue = TotalFlete;
                txtTotalIPC.EditValue = Math.Round(TotalIPC, MidpointRounding.AwayFromZero);
                txtTotalICUI.EditValue = TotalICUI;
                txtTotalIBUA.EditValue = TotalIBUA;
                txtTotalFactura.EditValue = TotalNeto + (IvaDebito + ImpoconsumoDebito - (IvaCredito + ImpoconsumoCredito)) - decimal.Parse(txtTotalRetencion.EditValue.ToString());

               // Gives either the stored reteiva of a saved note or 15% of the net IVA; see
               // CalcularReteIVA.
               txtTotalReteIVA.EditValue = CalcularReteIVA();
                // While editing a saved note, ReteICA is taken from the stored
                // valorindustriacomercio; blank or a missing record gives 0. Otherwise Rica is
                // fixed at 0, so a new note always gets a ReteICA of 0.
                if (bbEditar.Enabled)
                {
                    TablaMaestra = clsNotas_CxC.Seleccionar(txtNumero.Text);
                    if (TablaMaestra.Rows.Count > 0)
                        txtTotalReteICA.EditValue = TablaMaestra.Rows[0]["valorindustriacomercio"].ToString() != "" ? Double.Parse(TablaMaestra.Rows[0]["valorindustriacomercio"].ToString()) : 0;
                    else
                        txtTotalReteICA.EditValue = 0;
                }
                else
                { 
                decimal Rica = 0;
                txtTotalReteICA.EditValue = BaseIva * (Rica / 100);
                }

                // These guards keep the decimal.Parse calls below from failing on a null or blank
                // ReteIVA or CREE percentage.
                if (txtTotalReteIVA.EditValue == null)txtTotalReteIVA.EditValue = 0;
                if (txtTotalReteIVA.EditValue.ToString() == "") txtTotalReteIVA.EditValue = 0;
                if(txtporcretecree.EditValue.ToString()=="") txtporcretecree.EditValue=0;

               // ReteCree is BaseIva × percentage / 100 only while the checkbox is ticked.
               // Example: 2000 at 0.4 gives 8.
               if (chkcalcularetecree.Checked)
                    txtTotalReteCree.EditValue = decimal.Parse(txtTotalAntesDescuento.EditValue.ToString()) * decimal.Parse(txtporcretecree.EditValue.ToString()) / 100;
               else
                    txtTotalReteCree.EditValue = 0;

               // gautoretenedor chooses the formula. Without it, every withholding is subtracted
               // from BaseIva plus net taxes; with it, only ReteIVA and ReteICA are. Both then
               // subtract the unrounded TotalDescuento and round with MidpointRounding.ToEven, so
               // 2.5 becomes 2 and 3.5 becomes 4. Example, not autoretenedor: 2000 + 342 − 45 −
               // 200 = 2097.
               if (!gautoretenedor)
               {
                   decimal Neto = BaseIva;
                   Neto = Neto + IvaDebito + ImpoconsumoDebito - (IvaCredito + ImpoconsumoCredito);
                   Neto = Neto - decimal.Parse(txtTotalRetencion.EditValue.ToString());
                   Neto = Neto - decimal.Parse(txtTotalRetencionServicios.EditValue.ToString());
                   Neto = Neto - decimal.Parse(txtTotalRetencionFlete.EditValue.ToString());
                   Neto = Neto - decimal.Parse(txtTotalReteIVA.EditValue.ToString());
                   Neto = Neto - decimal.Parse(txtTotalOtrasRetenciones.EditValue.ToString());
                   Neto = Neto - decimal.Parse(txtTotalReteICA.EditValue.ToString());
                   Neto = Neto - decimal.Parse(txtTotalReteCree.EditValue.ToString());
                   Neto = Math.Round(Neto - TotalDescuento, 0, MidpointRounding.ToEven);
                   txtTotalFactura.EditValue = Neto;
               }
               else
               {
                   decimal Neto = BaseIva;
                   Neto = Neto + IvaDebito + ImpoconsumoDebito - (IvaCredito + ImpoconsumoCredito);
                   Neto = Neto - decimal.Parse(txtTotalReteIVA.EditValue.ToString());
                   Neto = Neto -decimal.Parse(txtTotalReteICA.EditValue.ToString());
                   Neto = Math.Round(Neto - TotalDescuento, 0, MidpointRounding.ToEven);
                   txtTotalFactura.EditValue = Neto;
               }
               txtTotalFactura.EditValue = (decimal.Parse(txtTotalFactura.EditValue.ToString()) + decimal.Parse(txtTotalPropina.EditValue.ToString()) + Math.Round(TotalIPC,MidpointRounding.ToEven)+ TotalIBUA + TotalICUI) ;
                // The retention list is refreshed only after every total has been written.
                filtralistadoretenciones();
                // Reads the total back from the control's text, so the control's value is what is
                // returned.
                return Double.Parse(txtTotalFactura.EditValue.ToString());
            }
            catch (Exception Ex)
            {
                var frm = new frmErrores(Ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
                return 0;
            }
            finally
            {
                row = null;
                TablaMaestra.Dispose();
            }
        }

        /// <summary>
        /// Colours the ReteIVA field blue and returns its amount. While bbGuardar is disabled, the
        /// stored reteiva of the note in txtNumero is loaded and written into the field (blank or
        /// missing gives 0). Otherwise it returns 0 when the checkbox is cleared, or 15% of
        /// txtValorIVA rounded half away from zero: IVA 342 gives 51.3, which becomes 51. Errors
        /// show the error form and return 0.
        /// </summary>
        private decimal CalcularReteIVA()
        {
            txtTotalReteIVA.ForeColor = System.Drawing.Color.Blue;
            decimal Resultado = 0;
            DataTable Datos = new DataTable();
            try
            {
                if(!bbGuardar.Enabled)
                {
                    DataTable TablaMaestra = clsNotas_CxC.Seleccionar(txtNumero.Text);
                    if (TablaMaestra.Rows.Count > 0)
                        txtTotalReteIVA.EditValue = TablaMaestra.Rows[0]["reteiva"].ToString() != "" ? decimal.Parse(TablaMaestra.Rows[0]["reteiva"].ToString()) : 0;
                    else
                        txtTotalReteIVA.EditValue = 0;
                    TablaMaestra.Dispose();
                    return decimal.Parse(txtTotalReteIVA.EditValue.ToString());
                }

                if (!chkcalculareteiva.Checked)
                    return 0;

                Resultado = decimal.Parse(txtValorIVA.EditValue.ToString()) * decimal.Parse("0.15");
                Resultado = Math.Round(Resultado, 0, MidpointRounding.AwayFromZero);
                return Resultado;
            }
            catch (Exception Ex)
            {
                var frm = new frmErrores(Ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
                return 0;
            }
            finally
            {
                Datos.Dispose();
            }
        }

        /// <summary>
        /// Turns the grid's active filter into a WHERE clause and queries the notes again for the
        /// current consecutive; IdConsecutivo must parse as an int. The grid is rebound each time,
        /// so filtering happens on the query, not on the rows in memory.
        /// </summary>
        private void vwbusqueda_ColumnFilterChanged(object sender, EventArgs e)
        {
            DevExpress.Data.Filtering.CriteriaOperator op = vwbusqueda.ActiveFilterCriteria;
            string Resultado = DevExpress.Data.Filtering.CriteriaToWhereClauseHelper.GetDataSetWhere(op);
            grdbusqueda.DataSource = SELRAZO.ReglasNegocio.clsNotas_CxC.SeleccionarFiltrado(Resultado, int.Parse(IdConsecutivo));

            vwbusqueda.RefreshData();
        }

        /// <summary>
        /// Opens the double-clicked note: locks the controls, sets the menu state, loads the note
        /// by Numero and closes the search popup. With no focused row it does nothing.
        /// </summary>
        private void vwbusqueda_DoubleClick(object sender, EventArgs e)
        {
            DataRow row = vwbusqueda.GetDataRow(vwbusqueda.FocusedRowHandle);
            if (row == null)
                return;
            BloquearControles(true);
            BloqueaMenu(false);
            CargarNota(row["Numero"].ToString());
            popupGridBusqueda.HidePopup();
        }

        /// <summary>
        /// Clears ErrorText and never sets it, so every row is accepted. Blank Valor becomes 0 and
        /// blank Naturaleza becomes C (credit) before the totals are computed again.
        /// </summary>
        private void vwDetalle_ValidateRow(object sender, DevExpress.XtraGrid.Views.Base.ValidateRowEventArgs e)
        {
            System.Data.DataRowView row = (System.Data.DataRowView)e.Row;
            try
            {
                if (row == null) return;
                e.ErrorText = "";
                if (row.Row["Valor"] != null)
                {
                    if (row.Row["Valor"].ToString() == "")
                    {
                        row.Row["Valor"] = 0;
                    }
                }

                if (row.Row["Naturaleza"] != null)
                {
                    if (row.Row["Naturaleza"].ToString() == "")
                    {
                        row.Row["Naturaleza"] = "C";
                    }
                }

                // Returns focus to the Descripcion column so entry of the next row starts there.
                vwDetalle.FocusedColumn = vwDetalle.Columns["Descripcion"];
                Totalizar();
            }
            catch (Exception Ex)
            {
                var frm = new frmErrores(Ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
        }

        private void vwDetalle_InitNewRow(object sender, DevExpress.XtraGrid.Views.Grid.InitNewRowEventArgs e)
        {
            DevExpress.XtraGrid.Views.Grid.GridView view = sender as DevExpress.XtraGrid.Views.Grid.GridView;
            // The first row has nothing above it to copy from. Later rows inherit the document,
            // description, concept, product flag and IVA from the last row of the detail table.
            if (view.RowCount == 1)
            { }
            else
            {
                //Lee la ultima fila anterior siempre   
                DataTable dt = grdDetalle.DataSource as DataTable;
                // Reads the last row of the bound DataTable, which is not always the row displayed
                // just above when the grid is sorted or filtered.
                DataRow row = dt != null && dt.Rows.Count > 0 ? dt.Rows[dt.Rows.Count - 1] : null;
                if (row == null)
                    return;
                view.SetRowCellValue(e.RowHandle, view.Columns["Documento"], row["Documento"].ToString());
                view.SetRowCellValue(e.RowHandle, view.Columns["Descripcion"], row["Descripcion"].ToString());
                view.SetRowCellValue(e.RowHandle, view.Columns["IdConceptoContable"], row["IdConceptoContable"].ToString());
                view.SetRowCellValue(e.RowHandle, "esproducto", row["esproducto"]);
                view.SetRowCellValue(e.RowHandle, "IVA", row["IVA"]);
            }
            // Runs for the first row as well, so the totals always reflect the added row.
            Totalizar();
        }

        private void cmbConsecutivo_SelectionChangeCommitted(object sender, EventArgs e)
        {
            SeleccionConsecutivo();
        }

        /// <summary>
        /// Delete removes the focused detail row through eliminarregistro. Return is caught and
        /// does nothing.
        /// </summary>
        private void vwDetalle_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Return:
                    break;
                case Keys.Delete:
                    eliminarregistro();
                    break;
            }
        }

        private void bbImprimir_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            Imprimir(txtNumero.Text);
        }

        /// <summary>
        /// Works only while bbGuardar is enabled and the user confirms with the row's Descripcion.
        /// The row leaves the table entirely. AcceptChanges then marks every remaining row
        /// Unchanged, so later code that checks RowState sees no pending additions or edits.
        /// </summary>
        private void eliminarregistro()
        {
            try
            {
                if (!bbGuardar.Enabled) return;
                vwDetalle.UpdateCurrentRow();
                DataRow row = vwDetalle.GetDataRow(vwDetalle.FocusedRowHandle);
                if (row == null) return;
                string Id = row["ID"].ToString();
                if (MessageBox.Show(string.Format("¿Esta seguro de eliminar el registro {0} ?", row["Descripcion"].ToString()), this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.No) return;
                DataTable DatosTabla = grdDetalle.DataSource as DataTable;
                DatosTabla.Rows.Remove(row);
                DatosTabla.AcceptChanges();
                Totalizar();
            }
            catch (Exception Ex)
            {
                var frm = new frmErrores(Ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
        }

        private void bbAyuda_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Opens the training form, non-modal, with the form's Tag as text.
            drarolorCapacitacion frm = new drarolorCapacitacion(Tag.ToString());
            frm.Show();
        }

        private void bbCerrar_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Opens the client master modally for the current client id, then reloads the client and
        /// its credit days so changes made there appear. With a blank id nothing opens.
        /// </summary>
        private void btnActualizarCliente_Click(object sender, EventArgs e)
        {
            try
            {
                if (txtIdCliente.Text.Trim() != "")
                {
                    var drarolorCliente = new drarolorMaestroClientes(txtIdCliente.Text);
                    drarolorCliente.StartPosition = FormStartPosition.CenterScreen;
                    drarolorCliente.MinimizeBox = false;
                    drarolorCliente.ShowDialog(this);
                    drarolorCliente.Dispose();
                    CargarCliente();
                    DiasCreditos();
                }
            }
            catch (Exception Ex)
            {
                var frm = new frmErrores(Ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
        }

        /// <summary>
        /// Ctrl+C copies the focused cell's display text. Handled is set even when the text is
        /// empty, which also stops the grid's own copy.
        /// </summary>
        private void grdDetalle_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Control && e.KeyCode == Keys.C)
            {
                if (!string.IsNullOrEmpty(vwDetalle.GetFocusedDisplayText()))
                    Clipboard.SetText(vwDetalle.GetFocusedDisplayText());
                e.Handled = true;
            }
        }

        /// <summary>
        /// Swaps in lookup editors by lower-cased field name. The handler for each editor's Enter
        /// event opens its popup as soon as the cell editor gets focus. The nit column keeps its
        /// default editor.
        /// </summary>
        private void vwDetalle_CustomRowCellEdit(object sender, DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventArgs e)
        {
            switch (e.Column.FieldName.ToLower())
            {
                case "nit":
                    break;
                case "idcentrocosto":
                    cmbidcentrocostos.PopulateViewColumns();
                    cmbidcentrocostos.View.Columns["IdBodega"].Visible = false;
                    cmbidcentrocostos.View.Columns["Estado"].Visible = false;
                    // The handler is detached before it is attached on every CustomRowCellEdit
                    // call, so the shared repository item keeps a single attachment.
                    cmbidcentrocostos.Enter -= new EventHandler(cmbidcentrocostos_Enter);
                    cmbidcentrocostos.Enter += new EventHandler(cmbidcentrocostos_Enter);
                    // Only the cost-centre lookup hides its IdBodega and Estado columns; the other
                    // lookups hide only their id column.
                    e.RepositoryItem = cmbidcentrocostos;
                    break;
                case "idconceptocontable":
                    idconceptocontable.PopulateViewColumns();
                    idconceptocontable.View.Columns["IdConceptoContable"].Visible = false;
                    idconceptocontable.Enter -= new EventHandler(idconceptocontable_Enter);
                    idconceptocontable.Enter += new EventHandler(idconceptocontable_Enter);
                    e.RepositoryItem = idconceptocontable;
                    break;
                case "naturaleza":
                    cmbnaturaleza.PopulateViewColumns();
                    cmbnaturaleza.View.Columns["IdNaturaleza"].Visible = false;
                    cmbnaturaleza.Enter -= new EventHandler(naturaleza_Enter);
                    cmbnaturaleza.Enter += new EventHandler(naturaleza_Enter);
                    e.RepositoryItem = cmbnaturaleza;
                    break;

            }
        }

        /// <summary>
        /// Casts the sender to GridLookUpEdit and opens its drop-down so the user can pick right
        /// away; the three handlers below do the same for their lookups.
        /// </summary>
        private void nit_Enter(object sender, EventArgs e)
        {
            DevExpress.XtraEditors.GridLookUpEdit edit = sender as DevExpress.XtraEditors.GridLookUpEdit;
            edit.ShowPopup();
        }

        private void cmbidcentrocostos_Enter(object sender, EventArgs e)
        {
            DevExpress.XtraEditors.GridLookUpEdit edit = sender as DevExpress.XtraEditors.GridLookUpEdit;
            edit.ShowPopup();
        }

        private void idconceptocontable_Enter(object sender, EventArgs e)
        {
            DevExpress.XtraEditors.GridLookUpEdit edit = sender as DevExpress.XtraEditors.GridLookUpEdit;
            edit.ShowPopup();
        }

        private void naturaleza_Enter(object sender, EventArgs e)
        {
            DevExpress.XtraEditors.GridLookUpEdit edit = sender as DevExpress.XtraEditors.GridLookUpEdit;
            edit.ShowPopup();
        }

        private void vwDetalle_CellValueChanging(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {

        }

        /// <summary>
        /// Keyboard shortcuts. Escape returns to the client id, F2 opens the Descripcion editor of
        /// the detail grid, and F3 opens serial capture for the focused row. F3 acts only when the
        /// grid is editable and that row's manejaseriales is true.
        /// </summary>
        private void drarolorCausacionGastos_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Escape:
                    txtIdCliente.Focus();
                    break;
                case Keys.F2:
                    vwDetalle.Focus();
                    vwDetalle.FocusedColumn = vwDetalle.Columns["Descripcion"];
                    vwDetalle.ShowEditor();
                    break;
                case Keys.F3:
                    if (!vwDetalle.OptionsBehavior.Editable)
                        return;
                    DataRow Row = vwDetalle.GetDataRow(vwDetalle.FocusedRowHandle);
                    if (Row == null) return;
                    if (bool.Parse(Row["manejaseriales"].ToString()))
                    {
                        cargarseriales((System.Data.DataRowView)vwDetalle.GetRow(vwDetalle.FocusedRowHandle));
                    }
                    break;
            }
        }

        /// <summary>
        /// Ticking or clearing the box recomputes everything, because CalcularReteIVA reads its
        /// state.
        /// </summary>
        private void chkcalculareteiva_CheckedChanged(object sender, EventArgs e)
        {
            Totalizar();
        }

        private void grdRetencion_DoubleClick(object sender, EventArgs e)
        {
            DataRow row;
            try
            {
                row = vwRetencion.GetDataRow(vwRetencion.FocusedRowHandle);
                if (row == null) return;
                txtDescripcionRetencion.Text = row["Descripcion"].ToString();
                txtPorcentajeRetencion.Text = row["Porcentaje"].ToString();
                txtCodigoRetencion.Text = row["Codigo"].ToString();
                Totalizar();
                popupGridRetencion.HidePopup();
            }
            catch (Exception Ex)
            {
                var frm = new frmErrores(Ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
            finally
            {
                row = null;
            }
        }

        /// <summary>
        /// Needs a note number. Opens the template master for that note with mode G. The form is
        /// disposed if permission is denied, and it is shown only if it is not already open.
        /// </summary>
        private void bbcrearplantilla_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                if (txtNumero.Text.Trim() == "") return;

                var Forma = new drarolorMaestroPlantillas(txtNumero.Text, "G");
                if (!General.ValidarPermisosFormulario(Forma)) { Forma.Dispose(); return; }
                if (!General.ValidaFormAbierto(Forma)) { Forma.StartPosition = FormStartPosition.CenterScreen; Forma.Show(); }
            }
            catch (Exception Ex)
            {
                var frm = new frmErrores(Ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
        }
    }
}
