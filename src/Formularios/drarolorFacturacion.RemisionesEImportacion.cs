/*
 * Event handlers of the invoicing form that bring pending order or delivery-note balances into the
 * invoice detail grid, read a spreadsheet of references, and open the help, close and
 * client-master actions. The balances handler opens a modal balances dialog for the current client
 * and reads the rows the user picked from its dtResultado. It then appends lines to the DataTable
 * bound to grdDetalle, skipping rows already present and splitting quantities across lots when lot
 * handling is active, and recalculates totals with Totalizar. Both the balances and import
 * handlers treat an enabled bbNuevo button as view mode and do nothing. Errors caught in these
 * handlers are shown in a modal frmErrores dialog.
 */
using DevExpress.XtraBars.Ribbon;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Repository;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraEditors;
using SELRAZO;
using DevExpress.XtraPrinting;
using System.Drawing.Drawing2D;
using SELRAZO.ReglasNegocio;
using System.Data.SqlClient;
using System.Configuration;
using DevExpress.XtraGrid.Columns;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraTab;
using DevExpress.XtraGrid;
using System.Data.OleDb;

namespace SELRAZO.Formularios
{
    public partial class drarolorFacturacion : RibbonForm
    {
        /// <summary>
        /// Adds lines to the invoice detail from the balances the user selects. The dialog's
        /// TipoSaldo decides whether the rows become order lines (Pedido filled, case "1") or
        /// delivery-note lines (Remision filled, case "2"). Any other TipoSaldo adds nothing, but
        /// totals are still recalculated.
        /// </summary>
        private void bbRemisiones_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // dtRemsiones and dtSaldoLote start as new tables so the finally block has objects to
            // dispose even when the handler returns before they are reassigned.
            DataRow dr;
            DataTable dtRemsiones = new DataTable();
            DataTable dtSaldoLote = new DataTable();

            try
            {
                //// Si el formulario se encuentra en modo ver, regresa sin hacer nada
                if (bbNuevo.Enabled == true) return;

                // When the invoice already carries a number, lines may be added only if the
                // configuration value "modificadetallefactura" is exactly "1"; any other value
                // ends the handler.
                if (!string.IsNullOrEmpty(this.txtNumero.Text))
                {
                    if (clsConfiguracion.SeleccionarValor("modificadetallefactura") != "1") return;
                }

                //// Asigna y carga el form con los saldos
                drarolorFacturacionSaldos frmSaldosremision = new drarolorFacturacionSaldos(txtIdCliente.Text, drarolorFacturacionSaldos.SaldosDe.Facturas);
                // The dialog is modal, so dtResultado is read only after the user closes it; a
                // null dtResultado ends the handler before the grid table is touched.
                frmSaldosremision.ShowDialog();

                if (frmSaldosremision.dtResultado == null) return;

                //// Pasa el detalle del forumario a una DataTable en la cual se manipulan y cargan items al grdDetalle
                dtRemsiones = (DataTable)grdDetalle.DataSource;

                //// Desglosa la cantidad y/o cantidades de la remisión segun la bondega del item en la remisión
                switch (frmSaldosremision.TipoSaldo)
                {
                    // Order balances: each selected row becomes one or more lines whose Pedido
                    // column holds the row's "numero" and whose idfuente holds the row's ID.
                    case "1"://// % Salios por bodega

                        // Rows are processed in dialog order, and lines added for earlier rows
                        // count in the duplicate check and lot totals of later rows.
                        for (int fila = 0; fila < frmSaldosremision.dtResultado.Rows.Count; fila++)
                        {

                            //// Verifica que la referencia no se haya agregado anteriormente a la factura
                            bool bDecision = false;
                            // A selected row is skipped when the grid already has a line with a
                            // non-empty Pedido that matches it on IdReferencia, Pedido = Numero
                            // and idfuente = ID. For example, reference R1 from order 15 with ID 7
                            // is skipped if a line R1/15/7 exists. Lines with an empty Pedido
                            // never block a row.
                            for (int i = 0; i < dtRemsiones.Rows.Count; i++)
                            {
                                if (dtRemsiones.Rows[i]["Pedido"].ToString() != "")
                                {
                                    if (dtRemsiones.Rows[i]["IdReferencia"].ToString() == frmSaldosremision.dtResultado.Rows[fila]["IdReferencia"].ToString() &&
                                        dtRemsiones.Rows[i]["Pedido"].ToString() == frmSaldosremision.dtResultado.Rows[fila]["Numero"].ToString() &&
                                        dtRemsiones.Rows[i]["idfuente"].ToString() == frmSaldosremision.dtResultado.Rows[fila]["ID"].ToString())
                                        bDecision = true;
                                }
                            }
                            if (bDecision) continue;

                           
                            // The global ManejaLotes flag decides the path: exactly "NO" adds one
                            // plain line per row; any other value checks lot handling per
                            // reference.
                            if (drarolorLogin.ManejaLotes == "NO")
							{
                                //// Asigna el cliente en el encabezado de la factura
                                txtIdCliente.Text = frmSaldosremision.dtResultado.Rows[fila]["Nit"].ToString();
                                // The header client is reset and reloaded for every added row, so
                                // with several rows it ends up holding the last added row's Nit.
                                CargarCliente();

                                //// Llena los datos de la remision seleccionada
                                dr = dtRemsiones.NewRow();
                                // Line IDs are an underscore followed by the first 24 hex digits
                                // of a new GUID, 25 characters in all.
                                dr["ID"] = "_" + System.Guid.NewGuid().ToString("N").Substring(0, 24);
                                dr["Numero"] = txtNumero.Text;
                                dr["IdReferencia"] = frmSaldosremision.dtResultado.Rows[fila]["IdReferencia"].ToString();
                                dr["Descripcion"] = frmSaldosremision.dtResultado.Rows[fila]["Referencia"].ToString();
                                // Quantity rule: a zero or over-balance Cantidad is replaced by
                                // Saldo. Cantidad 0 with Saldo 8 gives 8, Cantidad 10 with Saldo 8
                                // gives 8, and Cantidad 5 with Saldo 8 gives 5. Any non-numeric
                                // value makes decimal.Parse throw into the catch block.
                                if (decimal.Parse(frmSaldosremision.dtResultado.Rows[fila]["Cantidad"].ToString()) == 0 || decimal.Parse(frmSaldosremision.dtResultado.Rows[fila]["Cantidad"].ToString()) > decimal.Parse(frmSaldosremision.dtResultado.Rows[fila]["Saldo"].ToString()))
                                    dr["Cantidad"] = frmSaldosremision.dtResultado.Rows[fila]["Saldo"].ToString();
                                else
                                    dr["Cantidad"] = frmSaldosremision.dtResultado.Rows[fila]["Cantidad"].ToString();
                                dr["Valor"] = frmSaldosremision.dtResultado.Rows[fila]["Valor"].ToString();
                                dr["Descuento"] = frmSaldosremision.dtResultado.Rows[fila]["Descuento"].ToString();
                                dr["IVA"] = frmSaldosremision.dtResultado.Rows[fila]["IVA"].ToString();
                                dr["Anulado"] = 0;
                                dr["impoconsumo"] = 0;
                                dr["estado"] = "";
                                dr["idfuente"] = frmSaldosremision.dtResultado.Rows[fila]["ID"].ToString();
                                dr["descripunidad"] = "";
                                // Cost, IPC and warehouse come from clsReferencias for the
                                // reference, not from the dialog row.
                                dr["costo"] = clsReferencias.SeleccionarCostoReal(frmSaldosremision.dtResultado.Rows[fila]["IdReferencia"].ToString());
                                dr["ipc"] = clsReferencias.SeleccionarIPC(frmSaldosremision.dtResultado.Rows[fila]["IdReferencia"].ToString());
                                dr["Pedido"] = frmSaldosremision.dtResultado.Rows[fila]["numero"].ToString();
                                dr["Remision"] = ""; 
                                dr["idbodega"] = clsReferencias.SeleccionarBodega(frmSaldosremision.dtResultado.Rows[fila]["IdReferencia"].ToString());
                                // The salesperson combo is set from each row, so the last added
                                // row's vendedor wins.
                                cmbIdVendedor.SelectedValue = frmSaldosremision.dtResultado.Rows[fila]["vendedor"].ToString();
                                dtRemsiones.Rows.Add(dr);
                            }
                            else
                            {
                                // Lot path. Unlike the "NO" path, it does not set the header
                                // client from the row. The lot method fetched here is passed to
                                // the lot balance query below.
                                string metodoLote = clsReferencias.MetodoLote(frmSaldosremision.dtResultado.Rows[fila]["IdReferencia"].ToString());
                                cmbIdVendedor.SelectedValue = frmSaldosremision.dtResultado.Rows[fila]["vendedor"].ToString();
                                // References without lot handling get a single line with an empty
                                // lote.
                                if (clsReferencias.ManejaLotes(frmSaldosremision.dtResultado.Rows[fila]["IdReferencia"].ToString()) == false)
                                {
                                    dr = dtRemsiones.NewRow();
                                    dr["ID"] = "_" + System.Guid.NewGuid().ToString("N").Substring(0, 24);
                                    dr["Numero"] = txtNumero.Text;
                                    dr["IdReferencia"] = frmSaldosremision.dtResultado.Rows[fila]["IdReferencia"].ToString();
                                    dr["Descripcion"] = frmSaldosremision.dtResultado.Rows[fila]["Referencia"].ToString();
                                    // Only a zero Cantidad is replaced by Saldo here; a Cantidad
                                    // above Saldo is kept as is, unlike the plain path.
                                    if (decimal.Parse(frmSaldosremision.dtResultado.Rows[fila]["Cantidad"].ToString()) == 0)
                                        dr["Cantidad"] = frmSaldosremision.dtResultado.Rows[fila]["Saldo"].ToString();
                                    else
                                        dr["Cantidad"] = frmSaldosremision.dtResultado.Rows[fila]["Cantidad"].ToString();
                                    dr["Valor"] = frmSaldosremision.dtResultado.Rows[fila]["Valor"].ToString();
                                    dr["Descuento"] = frmSaldosremision.dtResultado.Rows[fila]["Descuento"].ToString();
                                    dr["IVA"] = frmSaldosremision.dtResultado.Rows[fila]["IVA"].ToString();
                                    dr["impoconsumo"] = 0;
                                    dr["Anulado"] = 0;
                                    dr["idfuente"] = frmSaldosremision.dtResultado.Rows[fila]["ID"].ToString();
                                    dr["Remision"] = "";
                                    dr["Pedido"] = frmSaldosremision.dtResultado.Rows[fila]["numero"].ToString();
                                    dr["lote"] = "";
                                    dr["descripunidad"] = "";
                                    dr["costo"] = clsReferencias.SeleccionarCostoReal(frmSaldosremision.dtResultado.Rows[fila]["IdReferencia"].ToString());
                                    dr["ipc"] = clsReferencias.SeleccionarIPC(frmSaldosremision.dtResultado.Rows[fila]["IdReferencia"].ToString());
                                    dr["idbodega"] = clsReferencias.SeleccionarBodega(frmSaldosremision.dtResultado.Rows[fila]["IdReferencia"].ToString());

                                    dtRemsiones.Rows.Add(dr);
                                }
                                else
                                {
                                    // PendienteporFac is the quantity still to be spread over
                                    // lots: Saldo when Cantidad is 0, otherwise Cantidad.
                                    decimal PendienteporFac = 0;
                                    if (decimal.Parse(frmSaldosremision.dtResultado.Rows[fila]["Cantidad"].ToString()) == 0)
                                        PendienteporFac = decimal.Parse(frmSaldosremision.dtResultado.Rows[fila]["Saldo"].ToString());
                                    else
                                        PendienteporFac = decimal.Parse(frmSaldosremision.dtResultado.Rows[fila]["Cantidad"].ToString());

                                    // Lot balances are read for the reference, the login month and
                                    // the warehouse chosen in cmbIdBodega. If no warehouse is
                                    // selected and SelectedValue is null, the ToString call throws
                                    // and control goes to the catch block.
                                    dtSaldoLote = clsSaldosBodega.SeleccionarInventarioBodegaLotes(frmSaldosremision.dtResultado.Rows[fila]["IdReferencia"].ToString(),
                                        drarolorLogin.Mes, cmbIdBodega.SelectedValue.ToString(), metodoLote);

                                    if (dtSaldoLote.Rows.Count > 0)
                                    {
                                        // Lots are consumed in the order the query returns them.
                                        // Example with 10 pending and lots A=4, B=3, C=20, none
                                        // already used: A gives a line of 4 (6 left), B a line of
                                        // 3 (3 left), C a line of 3 (0 left). Any later lots add
                                        // nothing.
                                        for (int reg = 0; reg < dtSaldoLote.Rows.Count; reg++)
                                        {
                                            decimal cantidadTotal = 0;
                                            if (dtRemsiones.Rows.Count > 0)
                                            {
                                                // Sums the quantities already in the grid for the
                                                // same source ID, order, reference and lot, so a lot
                                                // is not allocated twice across repeated selections.
                                                List<DataRow> consulta = dtRemsiones.AsEnumerable()
                                                    .Where(f => f.Field<string>("idfuente") == frmSaldosremision.dtResultado.Rows[fila]["ID"].ToString()
                                                        && f.Field<string>("Pedido") == frmSaldosremision.dtResultado.Rows[fila]["numero"].ToString()
                                                        && f.Field<string>("IdReferencia") == frmSaldosremision.dtResultado.Rows[fila]["IdReferencia"].ToString())
                                                    .Where(f => f.Field<string>("lote") == dtSaldoLote.Rows[reg]["Lote"].ToString()).ToList();

                                                foreach (DataRow DR in consulta)
                                                    cantidadTotal += decimal.Parse(DR["Cantidad"].ToString());
                                            }
                                            decimal SaldoBodega = decimal.Parse(dtSaldoLote.Rows[reg]["Saldo"].ToString());


                                            // A lot whose grid usage already exceeds its balance
                                            // is skipped entirely.
                                            if (cantidadTotal > SaldoBodega) continue;

                                            // What remains of the lot after earlier lines; a lot
                                            // with exactly nothing left is skipped on the next
                                            // line.
                                            SaldoBodega -= cantidadTotal;

                                            if (SaldoBodega == 0) continue;
                                            // The lot cannot cover everything pending, so its
                                            // whole remaining balance goes on one line and is
                                            // subtracted from the pending quantity.
                                            if (SaldoBodega < PendienteporFac)
                                            {
                                                DataRow drLote = dtRemsiones.NewRow();
                                                drLote["Numero"] = txtNumero.Text;
                                                drLote["IdReferencia"] = frmSaldosremision.dtResultado.Rows[fila]["IdReferencia"];
                                                drLote["Descripcion"] = frmSaldosremision.dtResultado.Rows[fila]["Referencia"];
                                                drLote["lote"] = dtSaldoLote.Rows[reg]["Lote"].ToString();
                                                drLote["Cantidad"] = SaldoBodega;
                                                drLote["Valor"] = frmSaldosremision.dtResultado.Rows[fila]["Valor"];
                                                drLote["IVA"] = frmSaldosremision.dtResultado.Rows[fila]["IVA"];
                                                drLote["impoconsumo"] = 0;
                                                drLote["Descuento"] = frmSaldosremision.dtResultado.Rows[fila]["Descuento"];
                                                drLote["idfuente"] = frmSaldosremision.dtResultado.Rows[fila]["ID"];
                                                drLote["Anulado"] = 0;
                                                drLote["Remision"] = "";
                                                drLote["Pedido"] = frmSaldosremision.dtResultado.Rows[fila]["numero"].ToString();
                                                drLote["descripunidad"] = "";
                                                drLote["costo"] = clsReferencias.SeleccionarCostoReal(frmSaldosremision.dtResultado.Rows[fila]["IdReferencia"].ToString());
                                                drLote["idbodega"] = clsReferencias.SeleccionarBodega(frmSaldosremision.dtResultado.Rows[fila]["IdReferencia"].ToString());
                                                drLote["ipc"] = clsReferencias.SeleccionarIPC(frmSaldosremision.dtResultado.Rows[fila]["IdReferencia"].ToString());
                                                drLote["ID"] = "_" + System.Guid.NewGuid().ToString("N").Substring(0, 24);
                                                dtRemsiones.Rows.Add(drLote);
                                                PendienteporFac -= SaldoBodega;
                                            }
                                            else
                                            {
                                                // The lot covers the rest: one line takes the full
                                                // pending quantity, which then drops to zero, so
                                                // every later lot is passed over here.
                                                if (PendienteporFac > 0)
                                                {

                                                    DataRow drLote = dtRemsiones.NewRow();
                                                    drLote["Numero"] = txtNumero.Text;
                                                    drLote["IdReferencia"] = frmSaldosremision.dtResultado.Rows[fila]["IdReferencia"];
                                                    drLote["Descripcion"] = frmSaldosremision.dtResultado.Rows[fila]["Referencia"];
                                                    drLote["lote"] = dtSaldoLote.Rows[reg]["Lote"].ToString();
                                                    drLote["Cantidad"] = PendienteporFac;
                                                    drLote["Valor"] = frmSaldosremision.dtResultado.Rows[fila]["Valor"];
                                                    drLote["IVA"] = frmSaldosremision.dtResultado.Rows[fila]["IVA"];
                                                    drLote["impoconsumo"] = 0;
                                                    drLote["Descuento"] = frmSaldosremision.dtResultado.Rows[fila]["Descuento"];
                                                    drLote["remision"] = "";
                                                    drLote["pedido"] = frmSaldosremision.dtResultado.Rows[fila]["numero"];
                                                    drLote["idfuente"] = frmSaldosremision.dtResultado.Rows[fila]["ID"];
                                                    drLote["Anulado"] = 0;
                                                    drLote["descripunidad"] = "";
                                                    drLote["costo"] = clsReferencias.SeleccionarCostoReal(frmSaldosremision.dtResultado.Rows[fila]["IdReferencia"].ToString());
                                                    drLote["idbodega"] = clsReferencias.SeleccionarBodega(frmSaldosremision.dtResultado.Rows[fila]["IdReferencia"].ToString());
                                                    drLote["ipc"] = clsReferencias.SeleccionarIPC(frmSaldosremision.dtResultado.Rows[fila]["IdReferencia"].ToString());
                                                    drLote["ID"] = "_" + System.Guid.NewGuid().ToString("N").Substring(0, 24);
                                                    dtRemsiones.Rows.Add(drLote);
                                                    PendienteporFac -= PendienteporFac;
                                                }
                                            }
                                        }
                                        // Whatever the lots could not cover goes on a line with an
                                        // empty lote. For example, with 10 pending and lots of 4
                                        // and 1, lines of 4 and 1 are followed by a lot-less line
                                        // of 5.
                                        if (PendienteporFac > 0)
                                        {
                                            DataRow drSinLote = dtRemsiones.NewRow();
                                            drSinLote["Numero"] = txtNumero.Text;
                                            drSinLote["IdReferencia"] = frmSaldosremision.dtResultado.Rows[fila]["IdReferencia"];
                                            drSinLote["Descripcion"] = frmSaldosremision.dtResultado.Rows[fila]["Referencia"];
                                            drSinLote["lote"] = "";
                                            drSinLote["Cantidad"] = PendienteporFac;
                                            drSinLote["Valor"] = frmSaldosremision.dtResultado.Rows[fila]["Valor"];
                                            drSinLote["IVA"] = frmSaldosremision.dtResultado.Rows[fila]["IVA"];
                                            drSinLote["impoconsumo"] = 0;
                                            drSinLote["Descuento"] = frmSaldosremision.dtResultado.Rows[fila]["Descuento"];
                                            drSinLote["remision"] = "";
                                            drSinLote["pedido"] = frmSaldosremision.dtResultado.Rows[fila]["numero"];
                                            drSinLote["idfuente"] = frmSaldosremision.dtResultado.Rows[fila]["ID"];
                                            drSinLote["Anulado"] = 0;
                                            drSinLote["descripunidad"] = "";
                                            drSinLote["costo"] = clsReferencias.SeleccionarCostoReal(frmSaldosremision.dtResultado.Rows[fila]["IdReferencia"].ToString());
                                            drSinLote["idbodega"] = clsReferencias.SeleccionarBodega(frmSaldosremision.dtResultado.Rows[fila]["IdReferencia"].ToString());
                                            drSinLote["ipc"] = clsReferencias.SeleccionarIPC(frmSaldosremision.dtResultado.Rows[fila]["IdReferencia"].ToString());
                                            drSinLote["ID"] = "_" + System.Guid.NewGuid().ToString("N").Substring(0, 24);
                                            dtRemsiones.Rows.Add(drSinLote);
                                            PendienteporFac -= PendienteporFac;
                                        }
                                    }
                                    else
                                    {
                                        //// Llena los datos de la remision seleccionada
                                        dr = dtRemsiones.NewRow();
                                        // No lot balances were found for the reference in this
                                        // warehouse and month, so the whole quantity goes on one
                                        // line with an empty lote.
                                        dr["ID"] = "_" + System.Guid.NewGuid().ToString("N").Substring(0, 24);
                                        dr["Numero"] = txtNumero.Text;
                                        dr["IdReferencia"] = frmSaldosremision.dtResultado.Rows[fila]["IdReferencia"].ToString();
                                        dr["Descripcion"] = frmSaldosremision.dtResultado.Rows[fila]["Referencia"].ToString();
                                        if (decimal.Parse(frmSaldosremision.dtResultado.Rows[fila]["Cantidad"].ToString()) == 0)
                                            dr["Cantidad"] = frmSaldosremision.dtResultado.Rows[fila]["Saldo"].ToString();
                                        else
                                            dr["Cantidad"] = frmSaldosremision.dtResultado.Rows[fila]["Cantidad"].ToString();
                                        dr["Valor"] = frmSaldosremision.dtResultado.Rows[fila]["Valor"].ToString();
                                        dr["Descuento"] = frmSaldosremision.dtResultado.Rows[fila]["Descuento"].ToString();
                                        dr["IVA"] = frmSaldosremision.dtResultado.Rows[fila]["IVA"].ToString();
                                        dr["impoconsumo"] = 0;
                                        dr["Anulado"] = 0;
                                        dr["idfuente"] = frmSaldosremision.dtResultado.Rows[fila]["ID"].ToString();
                                        dr["Remision"] = "";
                                        dr["Pedido"] = frmSaldosremision.dtResultado.Rows[fila]["numero"].ToString();
                                        dr["lote"] = "";
                                        dr["descripunidad"] = "";
                                        dr["costo"] = clsReferencias.SeleccionarCostoReal(frmSaldosremision.dtResultado.Rows[fila]["IdReferencia"].ToString());
                                        dr["ipc"] = clsReferencias.SeleccionarIPC(frmSaldosremision.dtResultado.Rows[fila]["IdReferencia"].ToString());
                                        dr["idbodega"] = clsReferencias.SeleccionarBodega(frmSaldosremision.dtResultado.Rows[fila]["IdReferencia"].ToString());

                                        dtRemsiones.Rows.Add(dr);
                                    }
                                }
                            }
                        }
                        break;


                    // Delivery-note balances: each row becomes one line with Remision set to the
                    // row's "numero", Pedido and idbodega empty, and lote copied from the dialog
                    // row. Lot handling is not applied.
                    case "2":
                        //// Carga todas las remisiones en el formulario
                        for (int row = 0; row < frmSaldosremision.dtResultado.Rows.Count; row++)
                        {
                            //// Verifica que la referencia no se haya agregado anteriormente a la factura
                            bool bDecision = false;
                            // Same duplicate test as for orders, but against lines whose remision
                            // column is non-empty, matching IdReferencia, remision = Numero and
                            // idfuente = ID.
                            for (int i = 0; i < dtRemsiones.Rows.Count; i++)
                            {
                                if (dtRemsiones.Rows[i]["remision"].ToString() != "")
                                {
                                    if (dtRemsiones.Rows[i]["IdReferencia"].ToString() == frmSaldosremision.dtResultado.Rows[row]["IdReferencia"].ToString() &&
                                        dtRemsiones.Rows[i]["remision"].ToString() == frmSaldosremision.dtResultado.Rows[row]["Numero"].ToString() && dtRemsiones.Rows[i]["idfuente"].ToString() == frmSaldosremision.dtResultado.Rows[row]["ID"].ToString())
                                        bDecision = true;
                                }
                            }
                            if (bDecision) continue;

                            //// Asigna el cliente en el encabezado de la factura
                            txtIdCliente.Text = frmSaldosremision.dtResultado.Rows[row]["Nit"].ToString();
                            // As in the plain order path, the header client follows each row, so
                            // the last added row decides it.
                            CargarCliente();

                            //// Llena los datos de la remision seleccionada
                            dr = dtRemsiones.NewRow();
                            dr["ID"] = "_" + System.Guid.NewGuid().ToString("N").Substring(0, 24);
                            dr["Numero"] = txtNumero.Text;
                            dr["IdReferencia"] = frmSaldosremision.dtResultado.Rows[row]["IdReferencia"].ToString();
                            dr["Descripcion"] = frmSaldosremision.dtResultado.Rows[row]["Referencia"].ToString();
                            // Same quantity rule as the plain order path: Cantidad 0 or Cantidad
                            // above Saldo gives Saldo, otherwise Cantidad.
                            if (decimal.Parse(frmSaldosremision.dtResultado.Rows[row]["Cantidad"].ToString()) == 0)
                                dr["Cantidad"] = frmSaldosremision.dtResultado.Rows[row]["Saldo"].ToString();
                            else
                            {
                                if (decimal.Parse(frmSaldosremision.dtResultado.Rows[row]["Cantidad"].ToString()) > decimal.Parse(frmSaldosremision.dtResultado.Rows[row]["Saldo"].ToString()))
                                    dr["Cantidad"] = frmSaldosremision.dtResultado.Rows[row]["Saldo"].ToString();
                                else
                                    dr["Cantidad"] = frmSaldosremision.dtResultado.Rows[row]["Cantidad"].ToString();
                            }
                            dr["Valor"] = frmSaldosremision.dtResultado.Rows[row]["Valor"].ToString();
                            dr["Descuento"] = frmSaldosremision.dtResultado.Rows[row]["Descuento"].ToString();
                            dr["IVA"] = frmSaldosremision.dtResultado.Rows[row]["IVA"].ToString();
                            dr["Anulado"] = 0;
                            dr["impoconsumo"] = 0;
                            dr["estado"] = "";
                            dr["idfuente"] = frmSaldosremision.dtResultado.Rows[row]["ID"].ToString();
                            dr["lote"] = frmSaldosremision.dtResultado.Rows[row]["lote"].ToString();
                            dr["descripunidad"] = "";
                            dr["costo"] = clsReferencias.SeleccionarCostoReal(frmSaldosremision.dtResultado.Rows[row]["IdReferencia"].ToString());
                            dr["ipc"] = clsReferencias.SeleccionarIPC(frmSaldosremision.dtResultado.Rows[row]["IdReferencia"].ToString());
                            dr["Pedido"] = "";
                            dr["Remision"] = frmSaldosremision.dtResultado.Rows[row]["numero"].ToString();
                            dr["idbodega"] = "";
                            dtRemsiones.Rows.Add(dr);
                        }
                        break;


                }

                // The dialog is disposed only after all its result rows have been copied into the
                // grid table.
                frmSaldosremision.Dispose();

                // Totals are recalculated once, after every new line is in the table.
                Totalizar();
            }
            catch (Exception ex)
            {
                // Any failure while building lines, including a parse error, lands here. Lines
                // added before the failure remain in the table.
                frmErrores error2 = new frmErrores(ex);
                error2.BringToFront();
                error2.ShowDialog(this);
                error2.Dispose();
                return;
            }
            finally
            {
                dtRemsiones.Dispose();
                dr = null;
                dtSaldoLote.Dispose();
            }
        }

        /// <summary>
        /// Recalculates totals when the courtesy value changes. The test compares text, so only a
        /// total shown exactly as "0" skips the recalculation.
        /// </summary>
        private void txtCortesia_EditValueChanged(object sender, EventArgs e)
        {
            if (txtTotalFactura.Text == "0") return;
            Totalizar();
        }

        /// <summary>
        /// Lets the user pick a spreadsheet and reports whether ImportarReferencias finished. A
        /// cancelled file dialog ends silently.
        /// </summary>
        private void bbImportar_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            OpenFileDialog ofd = new OpenFileDialog();

            try
            {

                //// Si el formulario se encuentra en modo ver, regresa sin hacer nada
                if (bbNuevo.Enabled == true) return;
                // A warehouse must be selected before importing; otherwise the user is warned and
                // focus moves to the warehouse combo.
                if (cmbIdBodega.SelectedIndex == -1)
                {
                    MessageBox.Show("Debe seleccionar la bodega antes de agregar una referencia o editarla!", this.Text, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                    cmbIdBodega.Focus();
                    return;
                }

                // Only .xls files are offered, matching the Jet 4.0 provider with Excel 8.0 used
                // by ImportarReferencias.
                ofd.Filter = "Excel Worksheets|*.xls";
                if (ofd.ShowDialog() == System.Windows.Forms.DialogResult.Cancel) return;

                // A false result, from an empty sheet or an error already shown inside
                // ImportarReferencias, gives the "not completed" message.
                if (ImportarReferencias(ofd.FileName) == false)
                    MessageBox.Show("El proceso de importación no se completo, por favor verifique!", this.Text, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                else
                    MessageBox.Show("El proceso de importación fue completado exitosamente", this.Text, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);


            }
            catch (Exception ex)
            {
                frmErrores error2 = new frmErrores(ex);
                error2.BringToFront();
                error2.ShowDialog(this);
                error2.Dispose();
                return;
            }
            finally
            {
                ofd.Dispose();
            }
        }

        /// <summary>
        /// Reads every row of the sheet and parses its IdReferencia, Ventas and precio values. It
        /// returns true only when the sheet has rows and every row parses. The connection is opened
        /// before the try block, so a failure to open the file goes to the caller's catch block
        /// rather than this method's.
        /// </summary>
        private bool ImportarReferencias(string RutaArchivoExcel)
        {
            OleDbConnection cnn = new OleDbConnection();
            cnn.ConnectionString = String.Format("Provider=Microsoft.Jet.OLEDB.4.0;Data Source={0};Extended Properties=Excel 8.0", RutaArchivoExcel);
            cnn.Open();

            // The workbook must contain a sheet named InventarioInicialDia; OLE DB addresses it as
            // the bracketed name with a trailing $.
            OleDbDataAdapter da = new OleDbDataAdapter("select * from [InventarioInicialDia$]", cnn);
            DataTable dt = new DataTable();
            DataTable dtemp = new DataTable();

            //// Carga la coneccion de la base de datos que se encuentra del app.config
            string connectionString = ConfigurationManager.AppSettings["bdAdmitivo"];

            try
            {
                da.Fill(dt);
                // A sheet with no data rows returns false, which the caller reports as an
                // incomplete import.
                if (dt.Rows.Count == 0) return false;
                string IdReferencia = "";
                decimal Ventas = 0;
                decimal PrecioPesos = 0;

                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    IdReferencia = dt.Rows[i]["IdReferencia"].ToString();
                    // A blank or whitespace-only Ventas counts as 0. Any other non-numeric text
                    // makes decimal.Parse throw, which shows the error and returns false.
                    if (dt.Rows[i]["Ventas"].ToString().Trim() != "") Ventas = decimal.Parse(dt.Rows[i]["Ventas"].ToString());
                    else Ventas = 0;

                    // precio is tested without Trim, so only an exactly empty value counts as 0; a
                    // whitespace-only price reaches decimal.Parse and throws.
                    if (dt.Rows[i]["precio"].ToString() != "") PrecioPesos = decimal.Parse(dt.Rows[i]["precio"].ToString());
                    else PrecioPesos = 0;
                }
                // Reached only after every row has been read without an exception.
                return true;

            }
            catch (Exception ex)
            {
                frmErrores error2 = new frmErrores(ex);
                error2.BringToFront();
                error2.ShowDialog(this);
                error2.Dispose();
                return false;
            }
            finally
            {
                // The connection is closed only if it is still open, then the tables, adapter and
                // connection are released on every path, including the early false return.
                if (cnn.State == ConnectionState.Open) cnn.Close();
                dt.Dispose();
                dtemp.Dispose();
                da.Dispose();
                cnn.Dispose();
            }

        }

        private void bbAyuda_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Opens the training form keyed by this form's Tag. A null Tag makes ToString throw,
            // and this handler has no catch.
            drarolorCapacitacion capac = new drarolorCapacitacion(this.Tag.ToString());
            capac.Show();
        }

        private void bbCerrar_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Opens the client master for the typed client ID and reloads the header from the document
        /// it hands back. A blank ID does nothing.
        /// </summary>
        private void btnCargarCliente_Click(object sender, EventArgs e)
        {
            try
            {
                if (txtIdCliente.Text.Trim() != "")
                {
                    drarolorMaestroClientes FClientes = new drarolorMaestroClientes(txtIdCliente.Text);
                    FClientes.gcrear_desde_documento = true;
                    // Without permission for the client form, it is disposed and the header is
                    // left unchanged.
                    if (!General.ValidarPermisosFormulario(FClientes))
                    {
                        FClientes.Dispose();
                        return;
                    }
                    // The client form is shown modally only when ValidaFormAbierto returns false.
                    // The header is reloaded from gdocumento in either case.
                    if (!General.ValidaFormAbierto(FClientes))
                    {

                        FClientes.StartPosition = FormStartPosition.CenterScreen;
                        FClientes.ShowDialog();

                    }
                    txtIdCliente.Text = FClientes.gdocumento;
                    CargarCliente();
                    FClientes.Dispose();

                }
            }
            catch (Exception ex)
            {
                frmErrores error2 = new frmErrores(ex);
                error2.BringToFront();
                error2.ShowDialog(this);
                error2.Dispose();
                return;
            }
        }
    }
}
