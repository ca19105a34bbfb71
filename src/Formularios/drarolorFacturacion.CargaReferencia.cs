/*
 * Loads a product reference into the focused invoice detail row, distributes quantities of a
 * reference across stock lots, starts a new invoice, and filters and opens saved invoices from the
 * search grid. When a reference code is entered in vwDetalle, CargarInfoReferenciaGrid looks it up
 * through clsReferencias, resolves several matches with a picker dialog, and rejects missing or
 * inactive references. It then writes price, tax and lot fields into the same DataRow and finishes
 * with Totalizar. ActualizarCantidades rebuilds the detail rows of one reference against lot
 * balances from clsSaldosBodega. The methods share the DataTable bound to grdDetalle together with
 * txtIdCliente, cmbIdBodega, txtNumero and drarolorLogin settings, and each one sends any
 * exception to a modal frmErrores.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Linq;

using SELRAZO.ReglasNegocio;
using System.Net.Mail;
using RawPrint;
using SELRAZO.Reportes;
using DevExpress.XtraEditors.Controls;

namespace SELRAZO.Formularios
{
    public partial class drarolorFacturacion : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        /// <summary>
        /// Fills the focused detail row from the reference record. On a missing or inactive
        /// reference it blanks IdReferencia and returns before Totalizar, so totals are only
        /// recomputed after a successful load.
        /// </summary>
        void CargarInfoReferenciaGrid()
        {
            DataTable dtInfoReferencia = new DataTable();
            DataRow dr;
            DataTable dtCliente = new DataTable();
            DataTable dtLista = new DataTable();
            DataTable dtEmpresa = new DataTable();
            DataTable dtSaldoLote = new DataTable();
            DataTable pd = new DataTable();
            DataTable dtSalidas = new DataTable();
            try
            {
                // Commits the value still being typed in the grid editor, so GetDataRow returns
                // the new IdReferencia and not the previous cell value.
                vwDetalle.PostEditor();
                dr = vwDetalle.GetDataRow(vwDetalle.FocusedRowHandle);
                if (dr == null) return;
                pd = (DataTable)grdDetalle.DataSource;
                dtInfoReferencia = clsReferencias.SeleccionarFacturacionPOS(dr["IdReferencia"].ToString());
                // More than one result means the entered code matches several references. The
                // dialog lets the user pick one, its CodigoRetornado replaces the cell value, and
                // the lookup runs again on that code.
                if (dtInfoReferencia.Rows.Count > 1)
                {
                    drarolorReferenciasCodigoBarras drarolorReferenciasCodigos = new drarolorReferenciasCodigoBarras(dr["IdReferencia"].ToString(), drarolorReferenciasCodigoBarras.Tipo.codigobarras);
                    drarolorReferenciasCodigos.ShowDialog();
                    dr["IdReferencia"] = drarolorReferenciasCodigos.CodigoRetornado;
                    dtInfoReferencia = clsReferencias.SeleccionarFacturacionPOS(dr["IdReferencia"].ToString());
                    drarolorReferenciasCodigos.Dispose();
                }
                if (dtInfoReferencia.Rows.Count == 0)
                {
                    MessageBox.Show("La referencia ingresada no existe, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dr["IdReferencia"] = "";
                    return;
                }
                // Estado is compared as text, so only the string "False" counts as inactive. Any
                // other value, a blank one included, lets the reference through.
                if (dtInfoReferencia.Rows[0]["Estado"].ToString() == "False")
                {
                    MessageBox.Show("La referencia ingresada se encuentra inactiva, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dr["IdReferencia"] = "";
                    return;
                }
                // Only a row without an ID gets a new one: "_" followed by the 32 uppercase hex
                // digits of a GUID. Loading a different reference into the same row keeps its
                // existing ID.
                if (dr["ID"].ToString() == "")
                {
                    dr["ID"] = "_" + Guid.NewGuid().ToString().Replace("-", "").ToUpper();
                }
                dr["IdReferencia"] = dtInfoReferencia.Rows[0]["IdReferencia"].ToString();
                dr["Descripcion"] = dtInfoReferencia.Rows[0]["Referencia"].ToString();
                // Each load resets the row to quantity 1 and clears remision, pedido and idfuente,
                // so the row becomes a plain single-unit line.
                dr["Cantidad"] = 1;
                dr["tipo"] = false;
                dr["costo"] = decimal.Parse(dtInfoReferencia.Rows[0]["costoreal"].ToString());
                dr["idbodega"] = dtInfoReferencia.Rows[0]["idbodega"].ToString();
                dr["remision"] = "";
                dr["pedido"] = "";
                dr["idfuente"] = "";
                dr["descripunidad"] = dtInfoReferencia.Rows[0]["manifiesto"].ToString();
                // Blank ipc, icui and ibua values are read as 0. A non-blank value that is not a
                // decimal throws and ends in frmErrores.
                dr["ipc"] = decimal.Parse(dtInfoReferencia.Rows[0]["ipc"].ToString() == "" ? "0" : dtInfoReferencia.Rows[0]["ipc"].ToString());
                dr["icui"] = decimal.Parse(dtInfoReferencia.Rows[0]["icui"].ToString() == "" ? "0" : dtInfoReferencia.Rows[0]["icui"].ToString());
                dr["ibua"] = decimal.Parse(dtInfoReferencia.Rows[0]["ibua"].ToString() == "" ? "0" : dtInfoReferencia.Rows[0]["ibua"].ToString());
                dtEmpresa = clsEmpresas.Seleccionar();
                if (dtEmpresa.Rows.Count > 0)
                {
                    // When the company's TipoEmpresa is "RS", IVA is forced to 0. With no company
                    // row, the reference's own IVA is used, and a blank IVA reads as 0.
                    if (dtEmpresa.Rows[0]["TipoEmpresa"].ToString() == "RS")
                        dr["IVA"] = 0;
                    else
                        dr["IVA"] = dtInfoReferencia.Rows[0]["IVA"].ToString() == "" ? 0 : decimal.Parse(dtInfoReferencia.Rows[0]["IVA"].ToString());
                }
                else
                    dr["IVA"] = dtInfoReferencia.Rows[0]["IVA"].ToString() == "" ? 0 : decimal.Parse(dtInfoReferencia.Rows[0]["IVA"].ToString());
                dr["impoconsumo"] = dtInfoReferencia.Rows[0]["impoconsumo"].ToString() == "" ? 0 : decimal.Parse(dtInfoReferencia.Rows[0]["impoconsumo"].ToString());
                dr["Descuento"] = dtInfoReferencia.Rows[0]["Descuento"].ToString() == "" ? 0 : decimal.Parse(dtInfoReferencia.Rows[0]["Descuento"].ToString());
                // A reference with impoconsumo above zero gets IVA set to 0, so the two
                // percentages are never both applied to the same line.
                if (decimal.Parse(dr["impoconsumo"].ToString()) > 0)
                    dr["IVA"] = decimal.Parse("0");
                //Valor
                dtCliente = clsClientes.Seleccionar(txtIdCliente.Text);
                // The price column is picked by the client's price list. For example, ListaPrecio
                // "3" reads PrecioVenta3. A blank list, or a client id that returns no row, falls
                // back to PrecioVenta1.
                if (dtCliente.Rows.Count > 0)
                    dr["Valor"] = decimal.Parse(dtInfoReferencia.Rows[0]["PrecioVenta" + (dtCliente.Rows[0]["ListaPrecio"].ToString() == "" ? "1" : dtCliente.Rows[0]["ListaPrecio"].ToString())].ToString());
                else
                    dr["Valor"] = decimal.Parse(dtInfoReferencia.Rows[0]["PrecioVenta1"].ToString());
                //VALORES (CALCULAR EL IVA FUERA DEL PRECIO DE VENTA)
                dtLista = clsConfiguracion.Seleccionar("precioventaconivaincluido");
                if (dtLista.Rows.Count > 0)
                {
                    // When the setting precioventaconivaincluido is "0", the list price is taken
                    // as tax-free, and the fixed amounts and percentages are added on top.
                    // Example: Valor 100, ipc 2, ibua 0, IVA 19 → 100 + 2 + 0 + 100*19/100 = 121.
                    // Any other setting value, or no setting row, leaves Valor unchanged.
                    if (dtLista.Rows[0]["Valor"].ToString() == "0")
                    {
                        dr["Valor"] = decimal.Parse(dr["Valor"].ToString()) + decimal.Parse(dr["ipc"].ToString()) + decimal.Parse(dr["ibua"].ToString()) + decimal.Parse(dr["Valor"].ToString()) * (decimal.Parse(dr["IVA"].ToString()) + decimal.Parse(dr["impoconsumo"].ToString()) + decimal.Parse(dr["icui"].ToString())) / 100;
                    }
                }
                // Backs the base price out of Valor as if Valor includes every tax. Continuing the
                // example: (121 − 2 − 0) / (1 + 19/100) = 119 / 1.19 = 100. The fixed amounts are
                // subtracted before dividing, because they were added outside the percentage.
                dr["ValorSinIVA"] = (decimal.Parse(dr["Valor"].ToString()) - decimal.Parse(dr["ipc"].ToString()) - decimal.Parse(dr["ibua"].ToString())) / (1 + (decimal.Parse(dr["IVA"].ToString()) + decimal.Parse(dr["impoconsumo"].ToString()) + decimal.Parse(dr["icui"].ToString())) / 100);
                //INVENTARIO POR LOTES
                if (drarolorLogin.ManejaLotes == "SI")
                {
                    // Lot handling runs only when the login setting is "SI" and the reference's
                    // manejalotes is true or blank. A blank value is treated as "True"; any other
                    // text that is not a boolean throws.
                    if (bool.Parse(dtInfoReferencia.Rows[0]["manejalotes"].ToString() == "" ? "True" : dtInfoReferencia.Rows[0]["manejalotes"].ToString()))
                    {
                        // Lot balances come for the login month and the warehouse selected in
                        // cmbIdBodega. The reference's metodolote is passed along, and the loop
                        // takes the lots in the order the call returns them.
                        dtSaldoLote = clsSaldosBodega.SeleccionarInventarioBodegaLotes(dtInfoReferencia.Rows[0]["IdReferencia"].ToString(), drarolorLogin.Mes, cmbIdBodega.SelectedValue.ToString(), dtInfoReferencia.Rows[0]["metodolote"].ToString());
                        decimal cantidad = 1;
                        for (int fila = 0; fila < dtSaldoLote.Rows.Count; fila++)
                        {
                            if (cantidad != 0)
                            {
                                // For each lot, the quantity already in the grid for this
                                // reference and lot is summed. The amounts that
                                // clsSalidas.SeleccionarDetalleLote returns for the current
                                // invoice number, reference and lot are then subtracted from that
                                // sum.
                                decimal TotalIncluyendoNoEscaneados = 0;
                                if (pd.Rows.Count > 0)
                                {
                                    var query = from c in pd.AsEnumerable()
                                                where c.Field<string>("IdReferencia") == dtInfoReferencia.Rows[0]["IdReferencia"].ToString()
                                                where c.Field<string>("lote") == dtSaldoLote.Rows[fila]["Lote"].ToString()
                                                select c;
                                    foreach (var l in query)
                                        TotalIncluyendoNoEscaneados += decimal.Parse(l["Cantidad"].ToString());
                                }
                                dtSalidas = clsSalidas.SeleccionarDetalleLote(txtNumero.Text, dtInfoReferencia.Rows[0]["IdReferencia"].ToString(), dtSaldoLote.Rows[fila]["Lote"].ToString());
                                for (int f = 0; f < dtSalidas.Rows.Count; f++)
                                {
                                    TotalIncluyendoNoEscaneados -= decimal.Parse(dtSalidas.Rows[f]["Cantidad"].ToString());
                                }
                                // The row takes the first lot whose balance minus that total is
                                // not zero. Both branches then set cantidad to 0, so no later lot
                                // is looked at. If no lot qualifies, the lot column keeps its
                                // earlier value.
                                if (decimal.Parse(dtSaldoLote.Rows[fila]["Saldo"].ToString()) - TotalIncluyendoNoEscaneados != 0)
                                {
                                    if (decimal.Parse(dtSaldoLote.Rows[fila]["Saldo"].ToString()) - TotalIncluyendoNoEscaneados < cantidad)
                                    {
                                        dr["lote"] = dtSaldoLote.Rows[fila]["Lote"].ToString();
                                        cantidad -= cantidad;
                                    }
                                    else
                                    {
                                        if (cantidad > 0)
                                        {
                                            dr["lote"] = dtSaldoLote.Rows[fila]["Lote"].ToString();
                                            cantidad -= cantidad;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                Totalizar();
            }
            catch (Exception er)
            {
                // Any failure in the lookup or parsing is shown in frmErrores as a modal dialog
                // owned by this form.
                frmErrores frm = new frmErrores(er);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
            finally
            {
                dtCliente.Dispose();
                dtInfoReferencia.Dispose();
                dtLista.Dispose();
                dr = null;
                dtEmpresa.Dispose();
                pd.Dispose();
                dtSaldoLote.Dispose();
                dtSalidas.Dispose();
            }
        }

        /// <summary>
        /// Removes the existing detail rows of one reference and adds rows that split pCantidad
        /// across that reference's lot balances, in the order they are returned. Whatever no lot
        /// can cover goes to a final row with no lot. When the reference has no lot balances, no
        /// row is removed or added.
        /// </summary>
        void ActualizarCantidades(string pID, string pNumero, string pIdReferencia, string pDescripcion, decimal pCantidad, decimal pValor, decimal pValorSinIVA, decimal pIVA, decimal pImpoconsumo, decimal pDescuento, string pPedido, string pIdfuente, string ptipo, string pmetodolote, string pdescripcionunidad, decimal pipc, decimal picui, decimal pibua)
        {
            DataTable pd = new DataTable();
            DataTable dtSaldoLote = new DataTable();
            try
            {
                //Limpiar el detalle cuando es por lotes
                pd = (DataTable)grdDetalle.DataSource;
                dtSaldoLote = clsSaldosBodega.SeleccionarInventarioBodegaLotes(pIdReferencia, drarolorLogin.Mes, cmbIdBodega.SelectedValue.ToString(), pmetodolote);
                if (dtSaldoLote.Rows.Count > 0)
                {
                    // With a pedido, only rows of that reference, pedido and idfuente are
                    // replaced. Without one, only rows of the reference that have neither remision
                    // nor pedido are replaced, so lines tied to a remision or an order stay.
                    if (pPedido != "")
                    {
                        var lst = (from c in pd.AsEnumerable()
                                   where c.Field<string>("IdReferencia") == pIdReferencia
                                   where c.Field<string>("pedido") == pPedido
                                   where c.Field<string>("idfuente") == pIdfuente
                                   select c).ToList();

                        // The matches are copied into a list first, because removing rows while
                        // enumerating the table itself would change the collection being iterated.
                        foreach (DataRow dr in lst)
                            pd.Rows.Remove(dr);
                    }
                    else
                    {
                        var lst = (from c in pd.AsEnumerable()
                                   where c.Field<string>("IdReferencia") == pIdReferencia
                                   where c.Field<string>("remision") == ""
                                   where c.Field<string>("pedido") == ""
                                   select c).ToList();

                        foreach (DataRow dr in lst)
                            pd.Rows.Remove(dr);
                    }
                    pd.AcceptChanges();
                    for (int fila = 0; fila < dtSaldoLote.Rows.Count; fila++)
                    {
                        // Quantity already held for this reference and lot by the rows that were
                        // not removed lowers the lot's available balance before any new row takes
                        // from it.
                        decimal TotalIncluyendoNoEscaneados = 0;
                        if (pd.Rows.Count > 0)
                        {
                            var query = (from c in pd.AsEnumerable()
                                         where c.Field<string>("IdReferencia") == pIdReferencia
                                         where c.Field<string>("lote") == dtSaldoLote.Rows[fila]["Lote"].ToString()
                                         select c).ToList();
                            foreach (var l in query)
                                TotalIncluyendoNoEscaneados += decimal.Parse(l["Cantidad"].ToString());
                        }

                        decimal row = decimal.Parse(dtSaldoLote.Rows[fila]["Saldo"].ToString());
                        row -= TotalIncluyendoNoEscaneados;

                        // Lots that are used up or overdrawn are skipped.
                        if (row <= 0)
                            continue;

                        // Example with pCantidad 10 and lots A=4, B=3, C=20 available: the code
                        // adds rows of 4 (A), 3 (B) and 3 (C). pCantidad ends at 0, so later lots
                        // add nothing.
                        if (row < pCantidad)
                        {
                            if (pCantidad > 0)
                            {
                                DataRow dr = pd.NewRow();
                                dr["Numero"] = pNumero;
                                dr["IdReferencia"] = pIdReferencia;
                                dr["Descripcion"] = pDescripcion;
                                dr["lote"] = dtSaldoLote.Rows[fila]["Lote"].ToString();
                                dr["Cantidad"] = row;
                                dr["Valor"] = pValor;
                                dr["ValorSinIVA"] = pValorSinIVA;
                                dr["impoconsumo"] = pImpoconsumo;
                                dr["IVA"] = pIVA;
                                dr["Descuento"] = pDescuento;
                                dr["remision"] = "";
                                dr["pedido"] = pPedido;
                                dr["idfuente"] = pIdfuente;
                                dr["descripunidad"] = pdescripcionunidad;
                                dr["Anulado"] = 0;
                                dr["oculto"] = 0;
                                dr["tipo"] = ptipo;
                                // Cost and warehouse are looked up again for each row created, so
                                // a reference split over three lots makes three pairs of lookups.
                                dr["costo"] = clsReferencias.SeleccionarCostoReal(pIdReferencia);
                                dr["idbodega"] = clsReferencias.SeleccionarBodega(pIdReferencia);
                                dr["ipc"] = pipc;
                                dr["icui"] = picui;
                                dr["ibua"] = pibua;
                                // These IDs are "_" plus only the first 10 hex digits of a GUID.
                                // They are shorter than the 32-digit IDs made in
                                // CargarInfoReferenciaGrid.
                                dr["ID"] = "_" + Guid.NewGuid().ToString("N").Substring(0, 10);
                                pd.Rows.Add(dr);
                                pCantidad -= row;
                            }
                        }
                        else
                        {
                            if (pCantidad > 0)
                            {
                                DataRow dr = pd.NewRow();
                                dr["Numero"] = pNumero;
                                dr["IdReferencia"] = pIdReferencia;
                                dr["Descripcion"] = pDescripcion;
                                dr["lote"] = dtSaldoLote.Rows[fila]["Lote"].ToString();
                                dr["Cantidad"] = pCantidad;
                                dr["Valor"] = pValor;
                                dr["ValorSinIVA"] = pValorSinIVA;
                                dr["impoconsumo"] = pImpoconsumo;
                                dr["IVA"] = pIVA;
                                dr["Descuento"] = pDescuento;
                                dr["remision"] = "";
                                dr["pedido"] = pPedido;
                                dr["idfuente"] = pIdfuente;
                                dr["descripunidad"] = pdescripcionunidad;
                                dr["Anulado"] = 0;
                                dr["oculto"] = 0;
                                dr["tipo"] = ptipo;
                                dr["costo"] = clsReferencias.SeleccionarCostoReal(pIdReferencia);
                                dr["idbodega"] = clsReferencias.SeleccionarBodega(pIdReferencia);
                                dr["ipc"] = pipc;
                                dr["icui"] = picui;
                                dr["ibua"] = pibua;
                                dr["ID"] = "_" + Guid.NewGuid().ToString("N").Substring(0, 10);
                                pd.Rows.Add(dr);
                                pCantidad -= pCantidad;
                            }
                        }
                    }
                    // Quantity left after all lots, for example 10 requested against lots
                    // totalling 7, becomes one row of 3 with a blank lot.
                    if (pCantidad > 0)
                    {
                        DataRow dr = pd.NewRow();
                        dr["Numero"] = pNumero;
                        dr["IdReferencia"] = pIdReferencia;
                        dr["Descripcion"] = pDescripcion;
                        dr["lote"] = "";
                        dr["Cantidad"] = pCantidad;
                        dr["Valor"] = pValor;
                        dr["ValorSinIVA"] = pValorSinIVA;
                        dr["impoconsumo"] = pImpoconsumo;
                        dr["IVA"] = pIVA;
                        dr["Descuento"] = pDescuento;
                        dr["remision"] = "";
                        dr["pedido"] = pPedido;
                        dr["idfuente"] = pIdfuente;
                        dr["Anulado"] = 0;
                        dr["oculto"] = 0;
                        dr["tipo"] = ptipo;
                        dr["descripunidad"] = pdescripcionunidad;
                        dr["costo"] = clsReferencias.SeleccionarCostoReal(pIdReferencia);
                        dr["idbodega"] = clsReferencias.SeleccionarBodega(pIdReferencia);
                        dr["ipc"] = pipc;
                        dr["icui"] = picui;
                        dr["ibua"] = pibua;
                        dr["ID"] = "_" + Guid.NewGuid().ToString("N").Substring(0, 10);
                        pd.Rows.Add(dr);
                        pCantidad -= pCantidad;
                    }
                }
                // Reassigns the same table as the grid's data source, so the grid shows the rows
                // that were removed and added.
                grdDetalle.DataSource = pd;
            }
            catch (Exception er)
            {
                frmErrores frm = new frmErrores(er);
                frm.BringToFront();
                // Unlike the other handlers, this error dialog is shown without this form as its
                // owner.
                frm.ShowDialog();
                frm.Dispose();
            }
        }

        private void grdDetalle_DoubleClick(object sender, EventArgs e)
        {
            DataRow dr;
            DataTable dtDetalle = new DataTable();
            try
            {
                // Returns while bbGuardar is disabled or when no detail row is focused. Exceptions
                // from reading the grid go to frmErrores.
                if (bbGuardar.Enabled == false)
                    return;
                dr = vwDetalle.GetDataRow(vwDetalle.FocusedRowHandle);
                if (dr == null) return;
            }
            catch (Exception er)
            {
                frmErrores frm = new frmErrores(er);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
            finally
            {
                dtDetalle.Dispose();
                dr = null;

            }
        }

        /// <summary>
        /// Resets the form for a new sale in this order: unlock the controls, set the menu state,
        /// clear the inputs, bind an empty detail table, total it, and move focus to the client
        /// field.
        /// </summary>
        void NuevaFactura()
        {
            DataTable dtDetalle = new DataTable();
            try
            {
                BloquearControles(false);
                BloqueaMenu(true);
                LimpiarControles();
                // Requesting the detail for "**NINGUNO**" is used here to get the detail column
                // layout. The two columns the grid needs beyond that layout are added next.
                dtDetalle = clsFacturacion.SeleccionarDetalle("**NINGUNO**");
                dtDetalle.Columns.Add("SubTotal", typeof(decimal));
                dtDetalle.Columns.Add("ValorSinIVA", typeof(decimal));
                // Moves ValorSinIVA to column position 7 in the table. Without this, the column
                // would sit at the end, after SubTotal.
                dtDetalle.Columns["ValorSinIVA"].SetOrdinal(7);
                grdDetalle.DataSource = dtDetalle;
                Totalizar();
                txtIdCliente.Focus();
            }
            catch (Exception er)
            {
                frmErrores frm = new frmErrores(er);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
            finally
            {
                dtDetalle.Dispose();
            }
        }

        private void btnNuevo_Click(object sender, EventArgs e)
        {
            try
            {
                // Answering No leaves the current invoice and grid untouched.
                if (MessageBox.Show("¿Desea registrar una nueva venta?", this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    return;
                NuevaFactura();
            }
            catch (Exception er)
            {
                frmErrores frm = new frmErrores(er);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
        }

        private void vwbusqueda_ColumnFilterChanged(object sender, EventArgs e)
        {
            try
            {
                // Filtering on Sede is ignored. For other columns the filter reads, for example,
                // Cliente like '%ana%', with single quotes in the value doubled, so O'Neil becomes
                // O''Neil.
                if (vwbusqueda.FocusedColumn.ToString() == "Sede")
                    return;
                string filter = vwbusqueda.FocusedColumn + " like '%" + Convert.ToString(vwbusqueda.FocusedValue).Replace("'", "''") + "%'";
                // IdConsecutivo must parse as an int. Otherwise the call throws and the error goes
                // to frmErrores without the search grid being changed.
                grdbusqueda.DataSource = clsFacturacion.SeleccionarFiltrado(filter, int.Parse(IdConsecutivo));
                vwbusqueda.RefreshData();
            }
            catch (Exception er)
            {
                frmErrores frm = new frmErrores(er);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
        }

        private void vwbusqueda_DoubleClick(object sender, EventArgs e)
        {
            DataRow dr;
            try
            {
                dr = vwbusqueda.GetDataRow(vwbusqueda.FocusedRowHandle);
                if (dr == null) return;
                // Subtotal controls are cleared before CargarFactura loads the double-clicked
                // invoice by its Numero. Clicking where no row is focused does nothing.
                LimpiarControlesSubtotales();
                CargarFactura(dr["Numero"].ToString());
            }
            catch (Exception er)
            {
                frmErrores frm = new frmErrores(er);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
            finally
            {
                dr = null;
            }
        }
    }
}
