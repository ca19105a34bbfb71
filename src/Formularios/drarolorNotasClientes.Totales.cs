/*
 * Recomputes the totals of a customer note from its detail grid, and handles the grid, lookup and
 * toolbar events of this form. Totalizar walks each detail row, fills blank cells with zero, and
 * derives each line's base, discount, IVA, impoconsumo and per-unit taxes. It splits the bases
 * into products, services and freight, then writes rounded totals and withholdings into the form's
 * editors and returns the final total. CalcularReteIVA runs inside Totalizar after txtValorIVA has
 * been set, so it reads that freshly computed IVA. Row validation, new-row setup, row deletion and
 * the ReteIVA checkbox all call Totalizar again, so the totals follow each edit of the detail.
 */
#region

using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Data.Filtering;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraSplashScreen;
using SELRAZO.ReglasNegocio;

#endregion

namespace SELRAZO.Formularios
{
    public partial class drarolorNotasClientes : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        /// <summary>
        /// Writes every total editor from the detail rows and returns txtTotalFactura as a double.
        /// If a parse or query throws, it shows the error form and returns 0 instead. The order of
        /// the writes matters: txtValorIVA and the retention editors must be filled before
        /// CalcularReteIVA and the final total read them.
        /// </summary>
        private double Totalizar()
        {
            // Created up front so the finally block always has something to dispose, even when the
            // edit branch never replaces it.
            var data = new DataTable();
            DataRow row;

            try
            {
                // Pushes the value still being typed into the underlying DataRow, so the loop
                // totals the edited cell rather than its old value.
                vwDetalle.PostEditor();
                vwDetalle.UpdateCurrentRow();

                decimal vSumIVA = 0,
                vSumIPC = 0,
                vSumImpoconsumo = 0,
                vSumIVANaturalezaC = 0,
                vSumImpoconsumoNaturalezaC = 0,
                vSumDescuento = 0,
                vSumTotalAntesDescuento = 0,
                vSubTotalSinIVA = 0,
                vSubTotalSinIVAProductos = 0,
                vSubTotalSinIVAServicios = 0,
                vBaseProductos = 0,
                vBaseServicios = 0,
                vBaseRetencionFlete = 0,
                vSumIBUA = 0,
                vSumICUI = 0,
                vSumFlete = 0;

                var vNatCrédito = decimal.Zero;
                var vNatDebito = decimal.Zero;
                var vBaseIva = decimal.Zero;
                var vBaseLinea = decimal.Zero;
                var vIVALinea = decimal.Zero;
                var vImpoconsumoLinea = decimal.Zero;

                // Walks the view by visible row index and converts each index to a row handle
                // before reading its DataRow.
                for (var i = 0; i < vwDetalle.RowCount; i++)
                {
                    row = vwDetalle.GetDataRow(vwDetalle.GetRowHandle(i));
                    // A handle with no DataRow behind it ends the whole loop, so any rows after it
                    // are left out of every total.
                    if (row == null)
                    {
                        break;
                    }

                    // Blank cells, including DBNull whose ToString is empty, are written back as
                    // zero or false into the table itself, so the Parse calls below never see an
                    // empty string. Note that idfuente and Naturaleza are not defaulted here.
                    if (row["Valor"].ToString() == "")
                        row["Valor"] = "0";
                    if (row["IVA"].ToString() == "")
                        row["IVA"] = 0;
                    if (row["ipc"].ToString() == "")
                        row["ipc"] = 0;
                    if (row["impoconsumo"].ToString() == "")
                        row["impoconsumo"] = 0;
                    if (row["descuento"].ToString() == "")
                        row["descuento"] = 0;
                    if (row["base"].ToString() == "")
                        row["base"] = 0;
                    if (row["porcentaje"].ToString() == "")
                        row["porcentaje"] = 0;
                    if (string.IsNullOrWhiteSpace(row["esproducto"].ToString()))
                        row["esproducto"] = false;
                    if (string.IsNullOrWhiteSpace(row["esflete"].ToString()))
                        row["esflete"] = false;
                    if (string.IsNullOrWhiteSpace(row["cantidad"].ToString()))
                        row["cantidad"] = 0;
                    if (row["imp_ibua"].ToString() == "")
                        row["imp_ibua"] = "0";
                    if (row["imp_icui"].ToString() == "")
                        row["imp_icui"] = "0";

                    // For rows with an idfuente, Valor is treated as a tax-inclusive unit price,
                    // stripped of IPC and IBUA, divided by one plus the percentage taxes, and
                    // multiplied by Cantidad. Example: Valor 1190, IVA 19, others 0, Cantidad 2
                    // gives 1190 / 1.19 = 1000, times 2 = 2000. Rows without idfuente take Valor
                    // as the base as is, ignoring quantity.
                    vBaseIva = !string.IsNullOrEmpty(row["idfuente"].ToString())
                        ? (((decimal.Parse(row["Valor"].ToString())
                             - decimal.Parse(row["ipc"].ToString())
                             - decimal.Parse(row["imp_ibua"].ToString()))
                            /
                            ((decimal.Parse(row["IVA"].ToString()) / 100) + (decimal.Parse(row["impoconsumo"].ToString()) / 100) +
                             (decimal.Parse(row["imp_icui"].ToString()) / 100) +
                             1)) * decimal.Parse(row["Cantidad"].ToString()))
                        : decimal.Parse(row["Valor"].ToString());

                    // Applies the line's discount percent to the base, so 2000 with descuento 10
                    // gives 1800.
                    vBaseLinea = ((vBaseIva)
                                     - ((vBaseIva) * (decimal.Parse(row["descuento"].ToString()) / 100)));

                    // Both taxes are charged on the discounted base: 1800 at 19 percent IVA gives
                    // 342.
                    vIVALinea = vBaseLinea * (decimal.Parse(row["IVA"].ToString()) / 100);
                    vImpoconsumoLinea = vBaseLinea * (decimal.Parse(row["impoconsumo"].ToString()) / 100);

                    // The subtotal and the discount (here 2000 - 1800 = 200) accumulate for every
                    // row whatever its Naturaleza.
                    vSubTotalSinIVA += vBaseLinea;
                    vSumDescuento += (vBaseIva - vBaseLinea);
                    // ICUI is a percentage of the discounted base, while IBUA and IPC are fixed
                    // amounts per unit multiplied by Cantidad.
                    vSumICUI += vBaseLinea * (decimal.Parse(row["imp_icui"].ToString()) / 100);
                    vSumIBUA += decimal.Parse(row["Cantidad"].ToString()) * decimal.Parse(row["imp_ibua"].ToString());
                    vSumIPC += decimal.Parse(row["Cantidad"].ToString()) * decimal.Parse(row["ipc"].ToString());

                    // Rows with "D" add to the first IVA and impoconsumo sums, and rows with "C"
                    // add to the NaturalezaC sums, which are subtracted later. Any other value,
                    // blank included, contributes to neither tax sum, though the row still counts
                    // in the subtotal and bases.
                    switch (row["Naturaleza"].ToString().ToUpper())
                    {
                        case "D":
                            if (!string.IsNullOrEmpty(row["idfuente"].ToString()))
                            {
                                // Gross line value for sourced rows is cantidad × discounted Valor
                                // × (1 + (IVA + impoconsumo) / 100). Example: Valor 1190, 10
                                // percent discount, IVA 19, cantidad 2 gives 1071 × 1.19 × 2 =
                                // 2548.98.
                                vNatCrédito += decimal.Parse(row["cantidad"].ToString()) *
                                               (decimal.Parse(row["Valor"].ToString())
                                                - (decimal.Parse(row["Valor"].ToString()) *
                                                   (decimal.Parse(row["descuento"].ToString()) / 100))) *
                                               (1 +
                                                ((decimal.Parse(row["IVA"].ToString())
                                                  + decimal.Parse(row["impoconsumo"].ToString())) / 100));
                            }
                            else
                            {
                                // Rows without idfuente ignore quantity and gross up by IVA only,
                                // leaving impoconsumo out.
                                vNatCrédito += (decimal.Parse(row["Valor"].ToString())
                                                - (decimal.Parse(row["Valor"].ToString()) *
                                                   (decimal.Parse(row["descuento"].ToString()) / 100))) *
                                               (1 +
                                                (decimal.Parse(row["IVA"].ToString()) / 100));
                            }
                            // IVA and impoconsumo from "D" rows go into the sums that later add to
                            // the total.
                            vSumIVA += vIVALinea;
                            vSumImpoconsumo += vImpoconsumoLinea;
                            break;
                        case "C":
                            if (!string.IsNullOrEmpty(row["idfuente"].ToString()))
                            {
                                vNatDebito += decimal.Parse(row["cantidad"].ToString()) *
                                              (decimal.Parse(row["Valor"].ToString())
                                               - (decimal.Parse(row["Valor"].ToString()) *
                                                  (decimal.Parse(row["descuento"].ToString()) / 100))) *
                                              (1 +
                                               ((decimal.Parse(row["IVA"].ToString())
                                                 + decimal.Parse(row["impoconsumo"].ToString())) / 100));
                            }
                            else
                            {
                                vNatDebito += (decimal.Parse(row["Valor"].ToString())
                                               - (decimal.Parse(row["Valor"].ToString()) *
                                                  (decimal.Parse(row["descuento"].ToString()) / 100))) *
                                              (1 +
                                               (decimal.Parse(row["IVA"].ToString()) / 100));
                            }
                            vSumIVANaturalezaC += vIVALinea;
                            vSumImpoconsumoNaturalezaC += vImpoconsumoLinea;
                            break;
                    }

                    // Product rows feed the product base, and the product discount (vBaseIva -
                    // vBaseLinea) accumulates in vSubTotalSinIVAProductos. Non-product rows go to
                    // freight when esflete is true, otherwise to services. The freight base has no
                    // discount bucket.
                    if (bool.Parse(row["esproducto"].ToString()))
                    {
                        vBaseProductos += vBaseIva;
                        vSubTotalSinIVAProductos += vBaseIva - vBaseLinea;
                    }
                    else
                    {
                        if (!bool.Parse(row["esflete"].ToString()))
                        {
                            vBaseServicios += vBaseIva;
                            vSubTotalSinIVAServicios += vBaseIva - vBaseLinea;
                        }
                        else
                        {
                            vBaseRetencionFlete += vBaseIva;
                        }
                    }

                    // Checked separately from the split above, so a row flagged both esproducto
                    // and esflete counts in the product base and also in vSumFlete.
                    if (bool.Parse(row["esflete"].ToString()))
                        vSumFlete += vBaseIva;
                }

                // Rounds to whole units with AwayFromZero, so 2.5 becomes 3 rather than the
                // banker's 2. vBaseRetencionFlete and vSumDescuento are not rounded at this point.
                vBaseProductos = Math.Round(vBaseProductos, MidpointRounding.AwayFromZero);
                vSubTotalSinIVAProductos = Math.Round(vSubTotalSinIVAProductos, MidpointRounding.AwayFromZero);
                vBaseServicios = Math.Round(vBaseServicios, MidpointRounding.AwayFromZero);
                vSubTotalSinIVAServicios = Math.Round(vSubTotalSinIVAServicios, MidpointRounding.AwayFromZero);
                vSumIBUA = Math.Round(vSumIBUA, MidpointRounding.AwayFromZero);
                vSumICUI = Math.Round(vSumICUI, MidpointRounding.AwayFromZero);

                // This total is taken before discount: product, service and freight bases all use
                // the undiscounted vBaseIva.
                vSumTotalAntesDescuento = vBaseProductos + vBaseServicios + vBaseRetencionFlete;
                vSumTotalAntesDescuento = Math.Round(vSumTotalAntesDescuento, MidpointRounding.AwayFromZero);
                txtTotalAntesDescuento.EditValue = vSumTotalAntesDescuento;
                txtTotalDescuento.EditValue = Math.Round(vSumDescuento, MidpointRounding.AwayFromZero);
                txtsubtotalproductos.EditValue = vBaseProductos;
                txtsubtotalservicios.EditValue = vBaseServicios;
                // The product retention base subtracts the product discount. Example: base 2000,
                // discount 200, 2.5 percent gives 1800 × 0.025 = 45. An empty percentage editor
                // makes decimal.Parse throw and sends control to the catch.
                txtTotalRetencion.EditValue = (vBaseProductos - vSubTotalSinIVAProductos) *
                                              (decimal.Parse(txtPorcentajeRetencion.EditValue.ToString()) / 100);
                txtTotalRetencionServicios.EditValue = (vBaseServicios - vSubTotalSinIVAServicios) *
                                                       (decimal.Parse(txtPorcentajeRetencionServicios.EditValue.ToString()) / 100);
                txtTotalRetencionFlete.EditValue = vBaseRetencionFlete *
                                                   (decimal.Parse(txtPorcentajeRetencionFlete.EditValue.ToString()) / 100);
                // Net IVA is the "D" IVA minus the "C" IVA. CalcularReteIVA reads this editor, so
                // the line must stay before the call below.
                txtValorIVA.EditValue = vSumIVA - vSumIVANaturalezaC;
                txtTotalImpoconsumo.EditValue = vSumImpoconsumo - vSumImpoconsumoNaturalezaC;
                txtvalorflete.EditValue = vSumFlete;
                txtTotalIPC.EditValue = Math.Round(vSumIPC, MidpointRounding.AwayFromZero);
                txtTotalICUI.EditValue = vSumICUI;
                txtTotalIBUA.EditValue = vSumIBUA;

                // A first total from the discounted subtotal; both branches further down replace
                // txtTotalFactura.
                txtTotalFactura.EditValue = vSubTotalSinIVA
                                            + (vSumIVA + vSumImpoconsumo - (vSumIVANaturalezaC + vSumImpoconsumoNaturalezaC))
                                            - decimal.Parse(txtTotalRetencion.EditValue.ToString());
                // Recalculates or reloads ReteIVA now that txtValorIVA and the retentions hold
                // this pass's values.
                txtTotalReteIVA.EditValue = CalcularReteIVA();

                // While bbEditar is enabled, ReteICA is not computed but read from
                // valorindustriacomercio in the first stored row for txtNumero. It is 0 when
                // nothing is found or the field is blank.
                if (bbEditar.Enabled)
                {
                    data = clsNotas_CxC.Seleccionar(txtNumero.Text);
                    txtTotalReteICA.EditValue = data.Rows.Count > 0
                        ? (data.Rows[0]["valorindustriacomercio"].ToString() != ""
                            ? double.Parse(data.Rows[0]["valorindustriacomercio"].ToString())
                            : 0)
                        : 0;
                }
                else
                {
                    // default(decimal) is 0, so this branch always sets ReteICA to 0.
                    var porcentajeReteICA = default(decimal);
                    txtTotalReteICA.EditValue = vSumTotalAntesDescuento * (porcentajeReteICA / 100);
                }

                // The null check must come first, because ToString on a null EditValue would
                // throw.
                if (txtTotalReteIVA.EditValue == null) txtTotalReteIVA.EditValue = 0;
                if (string.IsNullOrEmpty(txtTotalReteIVA.EditValue.ToString())) txtTotalReteIVA.EditValue = 0;
                if (string.IsNullOrEmpty(txtporcretecree.EditValue.ToString())) txtporcretecree.EditValue = 0;

                // ReteCree is the total before discount times its percentage. Example: 2000 at 0.4
                // gives 8; when the box is unchecked it is 0.
                if (chkcalcularetecree.Checked)
                    txtTotalReteCree.EditValue = (decimal.Parse(txtTotalAntesDescuento.EditValue.ToString()) *
                                                  decimal.Parse(txtporcretecree.EditValue.ToString())) / 100;
                else
                    txtTotalReteCree.EditValue = 0;


                // When gautoretenedor is false, every withholding is subtracted; otherwise only
                // ReteIVA and ReteICA are. Both branches start from the undiscounted total, so the
                // rounded discount is subtracted at the end. The product retention, other
                // retentions and ReteICA use Math.Round(x, 0), which rounds halves to even.
                // Example: 2000 + 342 - 45 - 51 - 200 = 2046.
                if (!gautoretenedor)
                    txtTotalFactura.EditValue = (Math.Round(vSumTotalAntesDescuento
                                                            + (vSumIVA + vSumImpoconsumo - (vSumIVANaturalezaC + vSumImpoconsumoNaturalezaC))
                                                            - Math.Round(decimal.Parse(txtTotalRetencion.EditValue.ToString()), 0)
                                                            - Math.Round(decimal.Parse(txtTotalRetencionServicios.EditValue.ToString()), MidpointRounding.AwayFromZero)
                                                            - Math.Round(decimal.Parse(txtTotalRetencionFlete.EditValue.ToString()), MidpointRounding.AwayFromZero)
                                                            - Math.Round(decimal.Parse(txtTotalReteIVA.EditValue.ToString()), MidpointRounding.AwayFromZero)
                                                            - Math.Round(decimal.Parse(txtTotalOtrasRetenciones.EditValue.ToString()),
                                                                0)
                                                            - Math.Round(decimal.Parse(txtTotalReteICA.EditValue.ToString()), 0)
                                                            - decimal.Parse(txtTotalReteCree.EditValue.ToString()),
                                                        MidpointRounding.AwayFromZero)
                                                 - Math.Round(vSumDescuento, MidpointRounding.AwayFromZero));
                else
                    txtTotalFactura.EditValue = Math.Round(vSumTotalAntesDescuento
                                                           + (vSumIVA + vSumImpoconsumo - (vSumIVANaturalezaC + vSumImpoconsumoNaturalezaC))
                                                           - Math.Round(decimal.Parse(txtTotalReteIVA.EditValue.ToString()), MidpointRounding.AwayFromZero)
                                                           - Math.Round(decimal.Parse(txtTotalReteICA.EditValue.ToString()),
                                                               MidpointRounding.AwayFromZero)
                                                           - Math.Round(vSumDescuento, MidpointRounding.AwayFromZero),
                        MidpointRounding.AwayFromZero);

                // Called after the withholding total is fixed and before the per-unit taxes and
                // tip are added.
                filtralistadoretenciones();
                // Tip, IPC, IBUA and ICUI are added after the rounding above, outside every
                // withholding base. The tip editor must hold parseable text or this throws.
                txtTotalFactura.EditValue = decimal.Parse(txtTotalFactura.EditValue.ToString())
                                            + decimal.Parse(txtTotalPropina.EditValue.ToString())
                                            + Math.Round(vSumIPC, MidpointRounding.AwayFromZero)
                                            + vSumIBUA
                                            + vSumICUI;

                // The total is computed as a decimal but returned as a double parsed from the
                // editor's text.
                return double.Parse(txtTotalFactura.EditValue.ToString());
            }
            catch (Exception ex)
            {
                // Errors are reported in a modal error form and the method returns 0. The editors
                // keep whatever values were written before the failure.
                var a = new frmErrores(ex);
                a.BringToFront();
                a.ShowDialog(this);
                a.Dispose();
                return 0;
            }
            finally
            {
                // Disposes whichever DataTable data ended up holding, the empty one or the one
                // returned by Seleccionar.
                row = null;
                data.Dispose();
            }
        }

        /// <summary>
        /// Returns ReteIVA. While bbGuardar is disabled it is read from the stored note's reteiva,
        /// and that value is also written into txtTotalReteIVA. Otherwise it is 15 percent of
        /// txtValorIVA rounded to a whole unit, or 0 when the checkbox is cleared. Example: IVA 342
        /// × 0.15 = 51.3, which rounds to 51. The editor is colored blue on every call.
        /// </summary>
        private decimal CalcularReteIVA()
        {
            txtTotalReteIVA.ForeColor = Color.Blue;
            var vReteIva = decimal.Zero;
            var data = new DataTable();
            try
            {
                if (!bbGuardar.Enabled)
                {
                    // Uses only the first returned row, and falls back to 0 when there are no rows
                    // or reteiva is blank.
                    data = clsNotas_CxC.Seleccionar(txtNumero.Text);
                    txtTotalReteIVA.EditValue = data.Rows.Count > 0
                        ? (data.Rows[0]["reteiva"].ToString() != "" ? decimal.Parse(data.Rows[0]["reteiva"].ToString()) : decimal.Zero)
                        : 0;

                    data.Dispose();

                    return decimal.Parse(txtTotalReteIVA.EditValue.ToString());
                }

                // With calculation turned off, ReteIVA is 0 instead of a stored value.
                if (!chkcalculareteiva.Checked) return decimal.Zero;
                vReteIva = decimal.Parse(txtValorIVA.EditValue.ToString()) * decimal.Parse("0.15");
                vReteIva = Math.Round(vReteIva, 0, MidpointRounding.AwayFromZero);
                return vReteIva;
            }
            catch (Exception ex)
            {
                // On error it shows the error form and returns 0, so Totalizar carries on with no
                // ReteIVA.
                var a = new frmErrores(ex);
                a.BringToFront();
                a.ShowDialog(this);
                a.Dispose();
                return decimal.Zero;
            }
            finally
            {
                data.Dispose();
            }
        }

        /// <summary>
        /// Turns the search grid's active filter into a DataSet-style WHERE string and requeries
        /// the notes of the current consecutive with it. IdConsecutivo must hold integer text for
        /// int.Parse.
        /// </summary>
        private void vwbusqueda_ColumnFilterChanged(object sender, EventArgs e)
        {
            CriteriaOperator op = vwbusqueda.ActiveFilterCriteria;

            string txFiltro = CriteriaToWhereClauseHelper.GetDataSetWhere(op);
            grdbusqueda.DataSource = clsNotas_CxC.SeleccionarFiltrado(txFiltro, int.Parse(IdConsecutivo));
            vwbusqueda.RefreshData();
        }

        /// <summary>
        /// Opens the focused search result: it locks the controls, sets the menu, loads the note by
        /// its Numero and closes the popup. A double-click with no data row focused does nothing.
        /// </summary>
        private void vwbusqueda_DoubleClick(object sender, EventArgs e)
        {
            var xrow = vwbusqueda.GetDataRow(vwbusqueda.FocusedRowHandle);
            if (xrow == null) return;

            BloquearControles(true);
            BloqueaMenu(false);
            CargarNota(xrow["Numero"].ToString());

            popupGridBusqueda.HidePopup();
        }

        /// <summary>
        /// Before totals are recomputed, a blank Valor becomes 0 and a blank Naturaleza becomes
        /// "C". A row left without a nature therefore counts on the subtracted "C" side.
        /// </summary>
        private void vwDetalle_ValidateRow(object sender, ValidateRowEventArgs e)
        {
            var xDr = (DataRowView)e.Row;

            try
            {
                // DBNull is not null, so the checks below rely on the empty-string comparison to
                // catch database nulls.
                if (xDr == null) return;
                e.ErrorText = "";

                if (xDr.Row["Valor"] != null)
                {
                    if (xDr.Row["Valor"].ToString() == "")
                    {
                        xDr.Row["Valor"] = 0;
                    }
                }

                if (xDr.Row["Naturaleza"] != null)
                {
                    if (xDr.Row["Naturaleza"].ToString() == "")
                    {
                        xDr.Row["Naturaleza"] = "C";
                    }
                }

                // Moves focus back to the Descripcion column, then retotals so the editors reflect
                // the row just committed.
                vwDetalle.FocusedColumn = vwDetalle.Columns["Descripcion"];
                Totalizar();
            }
            catch (Exception ex)
            {
                var a = new frmErrores(ex);
                a.BringToFront();
                a.ShowDialog(this);
                a.Dispose();
            }
        }

        /// <summary>
        /// A new row copies Documento, Descripcion, IdConceptoContable, esproducto and IVA from the
        /// last row of the bound DataTable. This is skipped when the view reports a single row, and
        /// in every case the totals are recomputed.
        /// </summary>
        private void vwDetalle_InitNewRow(object sender, InitNewRowEventArgs e)
        {
            var gridView = sender as GridView;
            if (gridView.RowCount == 1)
            {

            }
            else
            {
                var viewInfo = gridView.GetViewInfo() as GridViewInfo;
                var dt = grdDetalle.DataSource as DataTable;
                // The source is the last row in table order, which can differ from the last row
                // shown when the grid is sorted.
                var row = dt != null && dt.Rows.Count > 0 ? dt.Rows[dt.Rows.Count - 1] : null;

                if (row == null) return;

                gridView.SetRowCellValue(e.RowHandle, gridView.Columns["Documento"], row["Documento"].ToString());
                gridView.SetRowCellValue(e.RowHandle, gridView.Columns["Descripcion"], row["Descripcion"].ToString());
                gridView.SetRowCellValue(e.RowHandle, gridView.Columns["IdConceptoContable"],
                    row["IdConceptoContable"].ToString());
                gridView.SetRowCellValue(e.RowHandle, "esproducto", row["esproducto"]);
                gridView.SetRowCellValue(e.RowHandle, "IVA", row["IVA"]);
            }

            Totalizar();
        }

        private void cmbConsecutivo_SelectionChangeCommitted(object sender, EventArgs e)
        {
            SeleccionConsecutivo();
        }

        /// <summary>
        /// Delete removes the focused detail row after confirmation; Return is caught but does
        /// nothing.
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

        private void bbImprimir_ItemClick(object sender, ItemClickEventArgs e)
        {
            Imprimir(txtNumero.Text);
        }

        /// <summary>
        /// Deletion only happens while bbGuardar is enabled and the user answers Yes. The row is
        /// removed from the bound DataTable and the totals are recomputed.
        /// </summary>
        private void eliminarregistro()
        {
            try
            {
                if (!bbGuardar.Enabled) return;
                vwDetalle.UpdateCurrentRow();

                var xDr = vwDetalle.GetDataRow(vwDetalle.FocusedRowHandle);
                if (xDr == null) return;
                var viD = xDr["ID"].ToString();

                if (MessageBox.Show(string.Format("¿Esta seguro de eliminar el registro {0} ?",
                                        xDr["Descripcion"].ToString()), Text, MessageBoxButtons.YesNo,
                        MessageBoxIcon.Question, MessageBoxDefaultButton.Button1)
                    == DialogResult.No) return;

                var dt = grdDetalle.DataSource as DataTable;
                dt.Rows.Remove(xDr);
                // AcceptChanges also marks every other row in the table as unchanged, so Added and
                // Modified states are lost from change tracking.
                dt.AcceptChanges();
                Totalizar();
            }
            catch (Exception ex)
            {
                var a = new frmErrores(ex);
                a.BringToFront();
                a.ShowDialog(this);
                a.Dispose();
            }
        }

        private void bbAyuda_ItemClick(object sender, ItemClickEventArgs e)
        {
            var f1 = new drarolorCapacitacion(Tag.ToString());
            f1.Show();
        }

        private void bbCerrar_ItemClick(object sender, ItemClickEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Opens the client master for the typed id as a modal dialog. Afterward it reloads the
        /// client and its credit days so any edits made there take effect; an empty id does
        /// nothing.
        /// </summary>
        private void btnActualizarCliente_Click(object sender, EventArgs e)
        {
            try
            {
                if (txtIdCliente.Text.Trim() != "")
                {
                    var f = new drarolorMaestroClientes(txtIdCliente.Text);
                    f.StartPosition = FormStartPosition.CenterScreen;
                    f.MinimizeBox = false;
                    f.ShowDialog(this);
                    f.Dispose();

                    CargarCliente();

                    DiasCreditos();
                }
            }
            catch (Exception ex)
            {
                var a = new frmErrores(ex);
                a.BringToFront();
                a.ShowDialog(this);
                a.Dispose();
            }
        }

        /// <summary>
        /// Ctrl+C copies the focused cell's display text, and the key is always marked handled,
        /// even when nothing was copied.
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
        /// Gives the centro de costo, concepto contable and naturaleza cells their lookup editors
        /// and hides the key columns in each popup. The Enter handler is removed before it is added
        /// because this event fires for every cell, so the handler stays attached only once. Any
        /// exception here is swallowed.
        /// </summary>
        private void vwDetalle_CustomRowCellEdit(object sender, CustomRowCellEditEventArgs e)
        {
            if (e == null || e.Column == null) return;
            try
            {
                switch (e.Column.FieldName.ToLower())
                {
                    case "nit":
                        break;
                    case "idcentrocosto":
                        if (cmbidcentrocostos != null)
                        {
                            cmbidcentrocostos.PopulateViewColumns();
                            if (cmbidcentrocostos.View != null)
                                if (cmbidcentrocostos.View.Columns != null)
                                    foreach (GridColumn x in cmbidcentrocostos.View.Columns)
                                    {
                                        if (x.FieldName == "IdBodega") x.Visible = false;
                                        if (x.FieldName == "Estado") x.Visible = false;
                                    }
                            cmbidcentrocostos.Enter -= cmbidcentrocostos_Enter;
                            cmbidcentrocostos.Enter += cmbidcentrocostos_Enter;
                            e.RepositoryItem = cmbidcentrocostos;
                        }
                        break;
                    case "idconceptocontable":
                        if (idconceptocontable != null)
                        {
                            idconceptocontable.PopulateViewColumns();
                            if (idconceptocontable.View != null)
                                if (idconceptocontable.View.Columns != null)
                                    foreach (GridColumn x in idconceptocontable.View.Columns)
                                    {
                                        if (x.FieldName == "IdConceptoContable") x.Visible = false;
                                    }
                            idconceptocontable.Enter -= idconceptocontable_Enter;
                            idconceptocontable.Enter += idconceptocontable_Enter;
                            e.RepositoryItem = idconceptocontable;
                        }
                        break;
                    case "naturaleza":
                        if (cmbnaturaleza != null)
                        {
                            cmbnaturaleza.PopulateViewColumns();
                            if (cmbnaturaleza.View != null)
                                if (cmbnaturaleza.View.Columns != null)
                                    foreach (GridColumn x in cmbnaturaleza.View.Columns)
                                    {
                                        if (x.FieldName == "IdNaturaleza") x.Visible = false;
                                    }
                            cmbnaturaleza.Enter -= naturaleza_Enter;
                            cmbnaturaleza.Enter += naturaleza_Enter;
                            e.RepositoryItem = cmbnaturaleza;
                        }
                        break;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Each Enter handler opens the lookup's popup as soon as the editor gets focus.
        /// </summary>
        private void nit_Enter(object sender, EventArgs e)
        {
            var glu = sender as GridLookUpEdit;
            glu.ShowPopup();
        }

        private void cmbidcentrocostos_Enter(object sender, EventArgs e)
        {
            var glu = sender as GridLookUpEdit;
            glu.ShowPopup();
        }

        private void idconceptocontable_Enter(object sender, EventArgs e)
        {
            var glu = sender as GridLookUpEdit;
            glu.ShowPopup();
        }

        private void naturaleza_Enter(object sender, EventArgs e)
        {
            var glu = sender as GridLookUpEdit;
            glu.ShowPopup();
        }

        private void vwDetalle_CellValueChanging(object sender, CellValueChangedEventArgs e)
        {
        }

        /// <summary>
        /// Esc returns focus to the client field, and F2 opens the Descripcion editor of the
        /// focused detail row. F3 opens serials only when the grid is editable and the row has
        /// manejaseriales, which must hold True or False text for bool.Parse.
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
                    if (!vwDetalle.OptionsBehavior.Editable) return;
                    var rowActual = vwDetalle.GetDataRow(vwDetalle.FocusedRowHandle);
                    if (rowActual == null) return;
                    
                    if (bool.Parse(rowActual["manejaseriales"].ToString()))
                    {
                        cargarseriales((DataRowView)vwDetalle.GetRow(vwDetalle.FocusedRowHandle));
                    }
                    break;
            }
        }

        /// <summary>
        /// Toggling ReteIVA calculation recalculates every total, since the invoice total depends
        /// on it.
        /// </summary>
        private void chkcalculareteiva_CheckedChanged(object sender, EventArgs e)
        {
            Totalizar();
        }
    }
}
