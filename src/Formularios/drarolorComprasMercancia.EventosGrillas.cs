/*
 * Handles the edits, checks, deletions and shortcut keys of a purchase form's detail grid,
 * together with its supplier and consecutive fields. Each cell edit goes through
 * vwMateriales_CellValueChanged. It recomputes derived columns: net quantity after waste, value
 * with taxes, sale price and margin. It also caps quantities against the pending balance of a
 * linked purchase order or goods entry, then calls Totalizar. vwDetalle_ValidateRow repeats the
 * reference, lot and balance checks when a row is committed. When txtNumero holds a number, the
 * quantity already stored for the line is added back to the pending balance before comparing.
 * Handlers share the grid's DataTable and the form's fields, and their catch blocks show a modal
 * frmErrores dialog.
 */
#region

using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Views.Base;
using SELRAZO.ReglasNegocio;

#endregion

namespace SELRAZO.Formularios
{
    public partial class drarolorComprasMercancia
    {
        /// <summary>
        /// Decides whether the focused detail row may be committed; setting e.Valid to false keeps
        /// the grid on the row. Checks run in order: reference present, quantity above zero,
        /// reference known, lot known when lots are in use, then quantity within the linked
        /// balance. It reads the focused row rather than the row the event names.
        /// </summary>
        private void vwDetalle_ValidateRow(object sender, ValidateRowEventArgs e)
        {
            try
            {
                var drFila = vwDetalle.GetDataRow(vwDetalle.FocusedRowHandle);
                if (drFila == null) return;
                // A row without a reference is refused with no message, so the user must fill
                // IdReferencia before leaving the row.
                if (drFila["IdReferencia"].ToString() == "")
                {
                    e.Valid = false;
                    return;
                }

                // Blank numeric cells are written back as 0 so the decimal.Parse calls below do
                // not throw on them.
                if (drFila["Cantidad"].ToString() == "") drFila["Cantidad"] = 0;
                if (drFila["precioventa1"].ToString() == "") drFila["precioventa1"] = 0;


                // ReSharper disable once PossibleNullReferenceException
                if (decimal.Parse(drFila["Cantidad"].ToString()) <= 0)
                {
                    MessageBox.Show("La cantidad ingresada debe ser mayor a cero!", Text, MessageBoxButtons.OK,
                        MessageBoxIcon.Exclamation);
                    e.Valid = false;
                    return;
                }


                // An unknown reference marks the row invalid but does not return, so the lot and
                // balance checks still run and may show a second message.
                if (!clsReferencias.ExisteReferencia(drFila["IdReferencia"].ToString()))
                {
                    MessageBox.Show("La referencia ingresada no existe, por favor verifique !", Text,
                        MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    e.Valid = false;
                }

                // The lot check applies only when the login setting ManejaLotes is "SI" and the
                // reference itself uses lots; an empty lot passes. This failure is reported
                // through e.ErrorText instead of a message box.
                if (drarolorLogin.ManejaLotes == "SI")
                {
                    if (clsReferencias.ManejaLotes(drFila["IdReferencia"].ToString()))
                    {
                        if(!string.IsNullOrEmpty(drFila["lote"].ToString().Trim()))
                        {
                            // ReSharper disable once PossibleNullReferenceException
                            if (!clsLotes.ExisteLote(drFila["lote"].ToString(), drFila["IdReferencia"].ToString()))
                            {
                                e.ErrorText = "El lote seleccionado no existe, por favor verifique!";
                                e.Valid = false;
                                return;
                            }
                        }
                    }
                }

                // With txtNumero blank, the limit is only the pending balance returned for this
                // supplier and idfuente.
                if (txtNumero.Text.Trim() == "")
                {
                    if (drFila["NumOrdenCompra"].ToString() != "")
                    {
                        var dtSaldosOc = clsOrdenesCompra.SaldosOrdenesCompras(txtIdProveedor.Text,
                            drFila["idfuente"]
                                .ToString());

                        // saldoOc stays 0 when no balance row comes back, but in that case the
                        // code below returns early and the row is accepted.
                        decimal saldoOc = 0;
                        if (dtSaldosOc.Rows.Count > 0)
                            saldoOc = decimal.Parse(dtSaldosOc.Rows[0]["Saldo"].ToString());


                        // ReSharper disable once PossibleNullReferenceException
                        if (dtSaldosOc.Rows.Count <= 0)
                        {
                            dtSaldosOc.Dispose();
                            return;
                        }

                        dtSaldosOc.Dispose();

                        // ReSharper disable once PossibleNullReferenceException
                        if (decimal.Parse(drFila["Cantidad"].ToString()) > saldoOc)
                        {
                            FlyoutMessageBox.Show(
                                $"La cantidad ingresada supera el saldo pendiente!, La cantidad pendiente es:  {saldoOc}",
                                Text, MessageBoxButtons.OK,
                                MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                            // An excess quantity is replaced by the balance and the row is still
                            // refused, so the user sees the capped value and must confirm it.
                            // Example: balance 40, entered 55, Cantidad becomes 40.
                            drFila["Cantidad"] = saldoOc;
                            e.Valid = false;
                            return;
                        }
                    }

                    if (drFila["NumEntradaCia"].ToString() != "")
                    {
                        var dtSaldos = clsEntradasMercancia.SaldosEntradasMercancia(txtIdProveedor.Text,
                            drFila["idfuente"].ToString());
                        // Unlike the order branch, a missing entry balance row leaves saldo at 0,
                        // so any positive quantity is capped to 0 and refused.
                        decimal saldo = 0;
                        if (dtSaldos.Rows.Count > 0) saldo = decimal.Parse(dtSaldos.Rows[0]["Saldo"].ToString());
                        dtSaldos.Dispose();
                        // ReSharper disable once PossibleNullReferenceException
                        if (decimal.Parse(drFila["Cantidad"].ToString()) > saldo)
                        {
                            FlyoutMessageBox.Show(
                                $"La cantidad ingresada supera el saldo pendiente!, La cantidad pendiente es: {saldo}",
                                Text, MessageBoxButtons.OK,
                                MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                            drFila["Cantidad"] = saldo;
                            e.Valid = false;
                            return;
                        }
                    }
                }
                else
                {
                    // With a txtNumero, the quantity already stored for this line (found by Numero
                    // and ID) is added back to the pending balance, because it was already taken
                    // from it. Example: stored 10, pending 5, limit 15.
                    decimal saldo = 0;
                    if (drFila["NumOrdenCompra"].ToString() != "")
                    {
                        var dtFacturado = clsComprasMercancia.SeleccionarDetalle(drFila["Numero"].ToString(),
                            drFila["ID"].ToString());

                        // No stored line means no balance check: the method returns and the row is
                        // accepted.
                        if (dtFacturado.Rows.Count == 0)
                        {
                            dtFacturado.Dispose();
                            return;
                        }

                        var dtSaldosOc = clsOrdenesCompra.SaldosOrdenesCompras(txtIdProveedor.Text,
                            drFila["idfuente"]
                                .ToString());

                        decimal saldoOc = 0;
                        if (dtSaldosOc.Rows.Count > 0)
                            saldoOc = decimal.Parse(dtSaldosOc.Rows[0]["Saldo"].ToString());

                        saldo = decimal.Parse(dtFacturado.Rows[0]["Cantidad"].ToString()) + saldoOc;
                        dtFacturado.Dispose();
                        dtSaldosOc.Dispose();

                        // ReSharper disable once PossibleNullReferenceException
                        if (decimal.Parse(drFila["Cantidad"].ToString()) > saldo)
                        {
                            FlyoutMessageBox.Show(
                                $"La cantidad ingresada supera el saldo pendiente!, La cantidad pendiente es:  {saldo}",
                                Text, MessageBoxButtons.OK,
                                MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                            // ReSharper disable once PossibleNullReferenceException
                            drFila["Cantidad"] = saldo;
                            e.Valid = false;
                            return;
                        }
                    }

                    if (drFila["NumEntradaCia"].ToString() != "")
                    {
                        var dtFacturado = clsComprasMercancia.SeleccionarDetalle(drFila["Numero"].ToString(),
                            drFila["ID"].ToString());
                        if (dtFacturado.Rows.Count == 0)
                        {
                            dtFacturado.Dispose();
                            return;
                        }

                        var dtSaldos = clsEntradasMercancia.SaldosEntradasMercancia(txtIdProveedor.Text,
                            drFila["idfuente"].ToString());
                        decimal saldolote = 0;
                        if (dtSaldos.Rows.Count > 0)
                            saldolote = decimal.Parse(dtSaldos.Rows[0]["Saldo"].ToString());
                        saldo = decimal.Parse(dtFacturado.Rows[0]["Cantidad"].ToString()) + saldolote;
                        dtFacturado.Dispose();
                        dtSaldos.Dispose();
                        // ReSharper disable once PossibleNullReferenceException
                        if (decimal.Parse(drFila["Cantidad"].ToString()) > saldo)
                        {
                            FlyoutMessageBox.Show(
                                $"La cantidad ingresada supera el saldo pendiente!, La cantidad pendiente es:  {saldo}",
                                Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation,
                                MessageBoxDefaultButton.Button1);
                            drFila["Cantidad"] = saldo;
                            e.Valid = false;
                            return;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // e.Valid keeps whatever value it had when the exception was thrown, so a row can
                // still be committed after an error here.
                var f = new frmErrores(ex);
                f.BringToFront();
                f.ShowDialog(this);
                f.Dispose();
            }
        }

        /// <summary>
        /// Reacts to a cell edit in the detail grid. After posting the editor, it branches on the
        /// column name to recompute derived values, cap quantities, and refresh totals with
        /// Totalizar. Any return inside the switch also skips the final PostEditor.
        /// </summary>
        private void vwMateriales_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            try
            {
                vwDetalle.PostEditor();
                // drFilaValidate comes from e.RowHandle, while most cases below read the focused
                // row; the colprecioventa1 case mixes the two.
                var drFilaValidate = vwDetalle.GetDataRow(e.RowHandle);

                // Without a selected warehouse nothing else runs, and the row's reference is
                // cleared whichever column was edited.
                if (cmbIdBodega.SelectedValue == null)
                {
                    MessageBox.Show("Debe seleccionar una bodega para poder continuar, por favor verifique!",
                        Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    cmbIdBodega.Focus();
                    drFilaValidate["IdReferencia"] = "";
                    return;
                }

                DataRow drFila;
                switch (e.Column.Name.ToLower())
                {
                    case "colidreferencia":
                        // Typing "+" opens the reference search. Cancelling clears the cell;
                        // choosing writes the selected IdReferencia. Either way a typed or chosen
                        // reference then goes to CargarInfoReferencia, and a false result ends the
                        // handler.
                        if (e.Value.ToString() == "+")
                        {
                            var frmBusqueda =
                                new drarolorBusqueda("inventarioinsumos", "Compras de Mercancía: Búsqueda de referencias");
                            frmBusqueda.ShowDialog();
                            var drRegistrosele = frmBusqueda.drRegistroSeleccionado;
                            frmBusqueda.Dispose();

                            if (drRegistrosele == null)
                            {
                                drFilaValidate["IdReferencia"] = "";
                                return;
                            }

                            drFilaValidate["IdReferencia"] = drRegistrosele["IdReferencia"];
                        }

                        if (!CargarInfoReferencia()) return;
                        break;
                    case "colcantidad":
                        drFila = vwDetalle.GetDataRow(vwDetalle.FocusedRowHandle);
                        if (drFila == null) return;
                        // A zero or negative quantity only shows a warning and returns; the value
                        // stays in the row, and the row-validation handler refuses it on commit.
                        if (decimal.Parse(e.Value.ToString()) <= 0)
                        {
                            MessageBox.Show("La cantidad ingresada debe ser mayor a cero!", Text, MessageBoxButtons.OK,
                                MessageBoxIcon.Exclamation);
                            return;
                        }

                        // CantidadTotal is recomputed before the balance check and again after any
                        // capping, so it follows the final Cantidad.
                        CalcularCantidadTotal(drFila);
                        if (txtNumero.Text.Trim() == "")
                        {
                            if (drFila["NumOrdenCompra"].ToString() != "")
                            {
                                var dtSaldosOc = clsOrdenesCompra.SaldosOrdenesCompras(txtIdProveedor.Text,
                                    drFila["idfuente"]
                                        .ToString());

                                // Unlike ValidateRow, a missing order balance row does not end the
                                // check; the balance is simply 0.
                                decimal saldoOc = 0;
                                var cantidad = decimal.Zero;
                                if (dtSaldosOc.Rows.Count > 0)
                                    saldoOc = decimal.Parse(dtSaldosOc.Rows[0]["Saldo"].ToString());
                                dtSaldosOc.Dispose();
                                {
                                    // What other grid rows already draw from the same idfuente and
                                    // order is subtracted from the balance. The sum also includes
                                    // the edited row, so its new value (e.Value) is taken back out
                                    // when the sum is above 0. Example: balance 100, another row
                                    // 30, this row 50: sum 80, minus 50 gives 30, limit 70, and 50
                                    // passes.
                                    var listaCantidad = (grdDetalle.DataSource as DataTable).AsEnumerable()
                                        .Where(w => w.Field<string>("idfuente") == drFila["idfuente"].ToString())
                                        .Where(w => w.Field<string>("NumOrdenCompra") ==
                                                    drFila["NumOrdenCompra"].ToString()).ToList();

                                    foreach (var item in listaCantidad)
                                    {
                                        cantidad += decimal.Parse(item["Cantidad"].ToString());
                                    }

                                    if (cantidad > 0)
                                        cantidad -= decimal.Parse(e.Value.ToString());
                                }

                                var saldo = saldoOc - cantidad;

                                if (decimal.Parse(drFila["Cantidad"].ToString()) > saldo)
                                {
                                    FlyoutMessageBox.Show(
                                        $"La cantidad ingresada supera el saldo pendiente!, La cantidad pendiente es:  {saldo}",
                                        Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation,
                                        MessageBoxDefaultButton.Button1);
                                    // Over the limit, Cantidad becomes the remaining balance and
                                    // CantidadTotal is recomputed; the return skips Totalizar.
                                    drFila["Cantidad"] = saldo;
                                    CalcularCantidadTotal(drFila);
                                    return;
                                }
                            }

                            // Same calculation for a linked goods entry, grouping grid rows by
                            // idfuente and NumEntradaCia.
                            if (drFila["NumEntradaCia"].ToString() != "")
                            {
                                var dtSaldos = clsEntradasMercancia.SaldosEntradasMercancia(txtIdProveedor.Text,
                                    drFila["idfuente"].ToString());
                                decimal saldo = 0;
                                if (dtSaldos.Rows.Count > 0) saldo = decimal.Parse(dtSaldos.Rows[0]["Saldo"].ToString());
                                dtSaldos.Dispose();

                                var cantidad = decimal.Zero;

                                var listaCantidad = (grdDetalle.DataSource as DataTable).AsEnumerable()
                                    .Where(w => w.Field<string>("idfuente") == drFila["idfuente"].ToString())
                                    .Where(w => w.Field<string>("NumEntradaCia") ==
                                                drFila["NumEntradaCia"].ToString()).ToList();

                                foreach (var item in listaCantidad)
                                {
                                    cantidad += decimal.Parse(item["Cantidad"].ToString());
                                }

                                // ReSharper disable once PossibleNullReferenceException
                                if (cantidad > 0)
                                    cantidad -= decimal.Parse(e.Value.ToString());
                                saldo -= cantidad;

                                // ReSharper disable once PossibleNullReferenceException
                                if (decimal.Parse(drFila["Cantidad"].ToString()) > saldo)
                                {
                                    FlyoutMessageBox.Show(
                                        $"La cantidad ingresada supera el saldo pendiente!, La cantidad pendiente es: {saldo}",
                                        Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation,
                                        MessageBoxDefaultButton.Button1);
                                    drFila["Cantidad"] = saldo;
                                    CalcularCantidadTotal(drFila);
                                    return;
                                }
                            }
                        }
                        else
                        {
                            // With a txtNumero, the limit is this line's stored quantity plus the
                            // pending balance, minus other grid rows on the same idfuente and
                            // order. Here rows sharing this row's ID are excluded instead of
                            // subtracting e.Value. Example: stored 10, pending 5, other rows 4,
                            // limit 11.
                            decimal totalSaldo = 0;
                            if (drFila["NumOrdenCompra"].ToString() != "")
                            {
                                var dtFacturado = clsComprasMercancia.SeleccionarDetalle(drFila["Numero"].ToString(),
                                    drFila["ID"]
                                        .ToString());

                                // No stored line for this Numero and ID means no check, and the
                                // handler returns without calling Totalizar.
                                if (dtFacturado.Rows.Count == 0)
                                {
                                    dtFacturado.Dispose();
                                    return;
                                }

                                var dtSaldosOc = clsOrdenesCompra.SaldosOrdenesCompras(txtIdProveedor.Text,
                                    drFila["idfuente"]
                                        .ToString());

                                decimal saldoOc = 0;
                                if (dtSaldosOc.Rows.Count > 0)
                                    saldoOc = decimal.Parse(dtSaldosOc.Rows[0]["Saldo"].ToString());

                                totalSaldo = decimal.Parse(dtFacturado.Rows[0]["Cantidad"].ToString()) + saldoOc;

                                var cantidad = decimal.Zero;

                                var listaCantidad = (grdDetalle.DataSource as DataTable).AsEnumerable()
                                    .Where(w => w.Field<string>("idfuente") == drFila["idfuente"].ToString())
                                    .Where(w => w.Field<string>("NumOrdenCompra") ==
                                                drFila["NumOrdenCompra"].ToString())
                                    .Where(w => w.Field<string>("ID") != drFila["ID"].ToString()).ToList();

                                foreach (var item in listaCantidad)
                                {
                                    cantidad += decimal.Parse(item["Cantidad"].ToString());
                                }

                                totalSaldo = decimal.Parse(dtFacturado.Rows[0]["Cantidad"].ToString()) + saldoOc;
                                totalSaldo -= cantidad;

                                dtFacturado.Dispose();
                                dtSaldosOc.Dispose();

                                // ReSharper disable once PossibleNullReferenceException
                                if (decimal.Parse(drFila["Cantidad"].ToString()) > totalSaldo)
                                {
                                    FlyoutMessageBox.Show(
                                        $"La cantidad ingresada supera el saldo pendiente!, La cantidad pendiente es:  {totalSaldo}",
                                        Text, MessageBoxButtons.OK,
                                        MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                                    // ReSharper disable once PossibleNullReferenceException
                                    drFila["Cantidad"] = totalSaldo;
                                    CalcularCantidadTotal(drFila);
                                    return;
                                }
                            }

                            // Goods-entry counterpart of the block above, using the entry balance
                            // in place of the order balance.
                            if (drFila["NumEntradaCia"].ToString() != "")
                            {
                                var dtFacturado = clsComprasMercancia.SeleccionarDetalle(drFila["Numero"].ToString(),
                                    drFila["ID"]
                                        .ToString());
                                if (dtFacturado.Rows.Count == 0)
                                {
                                    dtFacturado.Dispose();
                                    return;
                                }

                                var dtSaldos = clsEntradasMercancia.SaldosEntradasMercancia(txtIdProveedor.Text,
                                    drFila["idfuente"]
                                        .ToString());
                                decimal saldolote = 0;
                                if (dtSaldos.Rows.Count > 0)
                                    saldolote = decimal.Parse(dtSaldos.Rows[0]["Saldo"].ToString());

                                var cantidad = decimal.Zero;

                                // As in the order branch, rows with the same ID are left out, so
                                // the current row is not counted against its own limit.
                                var listaCantidad = (grdDetalle.DataSource as DataTable).AsEnumerable()
                                    .Where(w => w.Field<string>("idfuente") == drFila["idfuente"].ToString())
                                    .Where(w => w.Field<string>("NumEntradaCia") ==
                                                drFila["NumEntradaCia"].ToString())
                                    .Where(w => w.Field<string>("ID") != drFila["ID"].ToString()).ToList();

                                foreach (var item in listaCantidad)
                                {
                                    cantidad += decimal.Parse(item["Cantidad"].ToString());
                                }

                                totalSaldo = decimal.Parse(dtFacturado.Rows[0]["Cantidad"].ToString()) + saldolote;
                                totalSaldo -= cantidad;

                                dtFacturado.Dispose();
                                dtSaldos.Dispose();
                                if (decimal.Parse(drFila["Cantidad"].ToString()) > totalSaldo)
                                {
                                    FlyoutMessageBox.Show(
                                        $"La cantidad ingresada supera el saldo pendiente!, La cantidad pendiente es:  {totalSaldo}",
                                        Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation,
                                        MessageBoxDefaultButton.Button1);
                                    drFila["Cantidad"] = totalSaldo;
                                    CalcularCantidadTotal(drFila);
                                    return;
                                }
                            }
                        }

                        // Totals are refreshed only when the quantity passed every limit that
                        // applied to it.
                        Totalizar();
                        break;
                    // A waste percentage change alters only CantidadTotal, then refreshes totals.
                    case "coldesperdicio":
                        var drFila3 = vwDetalle.GetDataRow(vwDetalle.FocusedRowHandle);
                        if (drFila3 == null) return;
                        CalcularCantidadTotal(drFila3);
                        Totalizar();
                        break;
                    case "colvalor":
                        drFila = vwDetalle.GetDataRow(vwDetalle.FocusedRowHandle);
                        if (drFila == null) return;
                        // Blank Valor and margen are zeroed before totals; Valor itself is not
                        // recalculated from other columns here.
                        if (drFila["Valor"].ToString() == "") drFila["Valor"] = 0;
                        if (drFila["margen"].ToString() == "") drFila["margen"] = 0;
                        Totalizar();
                        break;
                    // Derives the sale price from cost and margin as a margin on price:
                    // ValorSinIVA / (1 - margen/100), rounded to whole units. Example: 800 at 20
                    // gives 800 / 0.8 = 1000. A margin of 100 or more would make the divisor zero
                    // or negative, so the reference's stored sale price is used instead. Totals
                    // are not refreshed in this case.
                    case "colmargen":
                        drFila = vwDetalle.GetDataRow(vwDetalle.FocusedRowHandle);
                        if (drFila == null) return;
                        if (drFila["ValorSinIVA"].ToString() == "") drFila["ValorSinIVA"] = 0;
                        if (drFila["margen"].ToString() == "") drFila["margen"] = 0;

                        // ReSharper disable once PossibleNullReferenceException
                        if (1 - decimal.Parse(drFila["margen"].ToString()) / 100 > 0)
                            drFila["precioventa1"] = Math.Round(decimal.Parse(drFila["ValorSinIVA"].ToString()) / (1 - decimal.Parse(drFila["margen"].ToString()) / 100),0);
                        else
                            drFila["precioventa1"] =
                                Math.Round(
                                    decimal.Parse(
                                        clsReferencias.SeleccionarPrecioVentas1(drFila["IdReferencia"].ToString())
                                            .ToString()),0);
                        break;
                    case "colvalorsiniva":
                        drFila = vwDetalle.GetDataRow(vwDetalle.FocusedRowHandle);
                        if (drFila == null) return;
                        if (drFila["ValorSinIVA"].ToString() == "") drFila["ValorSinIVA"] = 0;
                        if (drFila["margen"].ToString() == "") drFila["margen"] = 0;

                        // Valor is the pre-tax value plus the IVA and icui percentages, rounded to
                        // gnumdecimales. Example: 1000 with IVA 19 and icui 0 gives 1000 × 0.19 +
                        // 1000 = 1190.
                        drFila["Valor"] =
                            Math.Round(
                                // ReSharper disable once PossibleNullReferenceException
                                decimal.Parse(drFila["ValorSinIVA"].ToString()) *
                                ((decimal.Parse(drFila["IVA"].ToString()) + decimal.Parse(drFila["icui"].ToString())) /
                                 100) +
                                decimal.Parse(drFila["ValorSinIVA"].ToString()), gnumdecimales);
                        Totalizar();
                        break;
                    // Reverse of the colmargen case: margen = (precioventa1 - ValorSinIVA) /
                    // precioventa1 × 100, one decimal. Example: 1000 and 800 give 20.0. A price of
                    // 0 raises DivideByZeroException, which the catch shows in frmErrores. The
                    // inputs come from drFilaValidate while the result is written to the focused
                    // row.
                    case "colprecioventa1":
                        drFila = vwDetalle.GetDataRow(vwDetalle.FocusedRowHandle);
                        if (drFila == null) return;
                        if (drFila["ValorSinIVA"].ToString() == "") drFila["ValorSinIVA"] = 0;
                        if (drFila["margen"].ToString() == "") drFila["margen"] = 0;

                        // ReSharper disable once PossibleNullReferenceException
                        drFila["margen"] = Math.Round(
                            (decimal.Parse(drFilaValidate["precioventa1"].ToString()) -
                             decimal.Parse(drFilaValidate["ValorSinIVA"].ToString())) / decimal.Parse(drFilaValidate["precioventa1"].ToString()) *
                            100, 1);
                        break;
                    // These columns only change document totals, so they just call Totalizar.
                    case "coldescuentounitario":
                    case "coliva":
                    case "colipc":
                    case "coldescuento":
                        Totalizar();
                        break;
                }

                vwDetalle.PostEditor();
            }
            catch (Exception ex)
            {
                var f = new frmErrores(ex);
                f.BringToFront();
                f.ShowDialog(this);
                f.Dispose();
            }
        }

        /// <summary>
        /// Sets CantidadTotal to the quantity left after the waste percentage: Cantidad × (1 -
        /// desperdicio/100), rounded to the inventory decimals in
        /// drarolorLogin.NumDecimalInventario. Example: 100 with 5 waste gives 95. Blank inputs are
        /// written back as 0 first, and a null row does nothing. Errors, including an unparsable
        /// decimals setting, go to frmErrores.
        /// </summary>
        private void CalcularCantidadTotal(DataRow drFila)
        {
            try
            {
                if (drFila == null) return;
                if (drFila["Cantidad"].ToString() == "") drFila["Cantidad"] = 0;
                if (drFila["desperdicio"].ToString() == "") drFila["desperdicio"] = 0;
                var CantidadIngresada = decimal.Parse(drFila["Cantidad"].ToString());
                var Porcentaje = decimal.Parse(drFila["desperdicio"].ToString());
                var Total = CantidadIngresada * (1 - Porcentaje / 100);
                drFila["CantidadTotal"] = Math.Round(Total, int.Parse(drarolorLogin.NumDecimalInventario));
            }
            catch (Exception r)
            {
                var f = new frmErrores(r);
                f.BringToFront();
                f.ShowDialog(this);
                f.Dispose();
            }
        }

        /// <summary>
        /// New rows start on the reference column, since row validation refuses any row whose
        /// IdReferencia is blank.
        /// </summary>
        private void vwDetalle_InitNewRow(object sender, DevExpress.XtraGrid.Views.Grid.InitNewRowEventArgs e)
        {
            vwDetalle.FocusedColumn = vwDetalle.Columns["IdReferencia"];
        }

        private void vwDetalle_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                eliminarregistro();
            }
        }

        /// <summary>
        /// Deletes the focused row after a Yes/No confirmation naming its Descripcion. Rows.Remove
        /// takes the row out of the table at once. AcceptChanges then commits pending changes on
        /// every remaining row too, so their RowState becomes Unchanged. Totals are recomputed
        /// afterwards.
        /// </summary>
        private void eliminarregistro()
        {
            try
            {
                var drFila = vwDetalle.GetDataRow(vwDetalle.FocusedRowHandle);
                if (drFila == null) return;
                if (MessageBox.Show($"¿Esta seguro de eliminar el registro {drFila["Descripcion"]} ?", Text,
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) return;
                var dtBorrado = grdDetalle.DataSource as DataTable;
                dtBorrado.Rows.Remove(drFila);
                dtBorrado.AcceptChanges();
                Totalizar();
            }
            catch (Exception ex)
            {
                var f = new frmErrores(ex);
                f.BringToFront();
                f.ShowDialog(this);
                f.Dispose();
            }
        }

        /// <summary>
        /// Applies the chosen consecutive. Without a selection, IdConsecutivo is cleared and the
        /// list is reopened so the user picks again. With one, the form and menu are unlocked and
        /// the combo is disabled, so the consecutive stays fixed. The search grid is then loaded
        /// with documents filtered by it, with Fecha shown as yyyy-MM-dd.
        /// </summary>
        private void SeleccionConsecutivo()
        {
            if (cmbConsecutivo.SelectedValue == null)
            {
                MessageBox.Show("Debe seleccionar un consecutivo válido de la lista!", Text, MessageBoxButtons.OK,
                    MessageBoxIcon.Exclamation);
                IdConsecutivo = "";
                cmbConsecutivo.DroppedDown = true;
            }
            else
            {
                ribbon.Enabled = true;
                BloquearControles(true);
                BloqueaMenu(false);
                grdbusqueda.Enabled = true;
                IdConsecutivo = cmbConsecutivo.SelectedValue.ToString();
                cmbConsecutivo.Enabled = false;
                grdbusqueda.DataSource = clsComprasMercancia.SeleccionarFiltrado(IdConsecutivo);
                vwbusqueda.Columns["Fecha"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
                vwbusqueda.Columns["Fecha"].DisplayFormat.FormatString = "yyyy-MM-dd";
            }
        }

        private void cmbConsecutivo_SelectionChangeCommitted(object sender, EventArgs e)
        {
            SeleccionConsecutivo();
        }

        /// <summary>
        /// Opens the supplier master for the current id so it can be edited, then reloads supplier
        /// data and credit days. Totalizar runs even when the id is blank.
        /// </summary>
        private void btnActualizarProveedor_Click(object sender, EventArgs e)
        {
            try
            {
                if (txtIdProveedor.Text.Trim() != "")
                {
                    var frmdet = new drarolorMaestroProveedores(txtIdProveedor.Text);
                    frmdet.StartPosition = FormStartPosition.CenterScreen;
                    frmdet.ShowDialog();
                    frmdet.Dispose();

                    CargarProveedores();
                    DiasCreditos();
                }

                Totalizar();
            }
            catch (Exception ex)
            {
                var f = new frmErrores(ex);
                f.BringToFront();
                f.ShowDialog(this);
                f.Dispose();
            }
        }

        /// <summary>
        /// On Enter, a blank id opens the supplier search and fills id and name from the chosen
        /// row; cancelling clears the id and stops. After that, whether the id was typed or
        /// searched, CargarProveedores is asked to load the supplier.
        /// </summary>
        private void txtIdProveedor_KeyDown(object sender, KeyEventArgs e)
        {
            DataRow registros;
            try
            {
                switch (e.KeyData)
                {
                    case Keys.Return:
                        {
                            if (txtIdProveedor.Text.Trim() == "")
                            {
                                var frmBusqueda = new drarolorBusqueda("PROVEEDORES", "Compras: Búsqueda de proveedores");
                                frmBusqueda.ShowDialog();
                                registros = frmBusqueda.drRegistroSeleccionado;
                                frmBusqueda.Dispose();

                                if (registros == null)
                                {
                                    txtIdProveedor.Text = "";
                                    txtIdProveedor.Focus();
                                    return;
                                }

                                txtIdProveedor.Text = registros["nit"].ToString();
                                txtNombreProveedor.Text = registros["RazonSocial"].ToString();
                                txtObservaciones.Focus();
                                txtObservaciones.SelectAll();
                                DiasCreditos();
                            }

                            // On success, credit days are refreshed again and focus returns to the
                            // id field, replacing the focus given to txtObservaciones after a
                            // search. On failure the name is cleared and the typed id is written
                            // back, so it stays in the field.
                            if (CargarProveedores())
                            {
                                DiasCreditos();
                                txtIdProveedor.Focus();
                                txtIdProveedor.SelectAll();
                            }
                            else
                            {
                                var nit = txtIdProveedor.Text;
                                txtNombreProveedor.Text = "";
                                txtIdProveedor.Text = nit;
                            }
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                var f = new frmErrores(ex);
                f.BringToFront();
                f.ShowDialog(this);
                f.Dispose();
            }
            finally
            {
                registros = null;
            }
        }

        // ReSharper disable once UnusedParameter.Local
        private void txtIdProveedor_Leave(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Ctrl+C copies the focused cell's display text and marks the key handled even when the
        /// cell is empty. F9 opens the reference master for the focused row's reference as a modal
        /// form. It does so only if permissions allow and General.ValidaFormAbierto returns false,
        /// and the form is disposed on each path.
        /// </summary>
        private void grdDetalle_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.Control && e.KeyCode == Keys.C)
                {
                    if (!string.IsNullOrEmpty(vwDetalle.GetFocusedDisplayText())) Clipboard.SetText(vwDetalle.GetFocusedDisplayText());
                    e.Handled = true;
                }

                if (e.KeyCode == Keys.F9)
                {
                    var drFila = vwDetalle.GetDataRow(vwDetalle.FocusedRowHandle);
                    if (drFila == null) return;
                    var mercancia = new drarolorMaestroReferencias(drFila["IdReferencia"].ToString());

                    if (!General.ValidarPermisosFormulario(mercancia))
                    {
                        mercancia.Dispose();
                        return;
                    }

                    if (!General.ValidaFormAbierto(mercancia))
                    {
                        mercancia.StartPosition = FormStartPosition.CenterScreen;
                        mercancia.ShowDialog();
                    }

                    mercancia.Dispose();
                }
            }
            catch (Exception ex)
            {
                var f = new frmErrores(ex);
                f.BringToFront();
                f.ShowDialog(this);
                f.Dispose();
            }
        }
    }
}
