/*
 * Handles the detail grid of a remission form and its customer header. Typing a reference in a row
 * looks it up, checks warehouse stock, picks a lot, and fills in price and taxes. Editing the
 * quantity of a lot-managed reference rebuilds that reference's rows, split across lot balances.
 * Pressing Enter in the customer field loads the customer, or offers to create one, and then loads
 * its branches. The grid's DataTable is the shared state every method reads and rewrites.
 * Totalizar recomputes row subtotals and the form's total fields after focus changes, new rows,
 * cell edits and deletions.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using SELRAZO.ReglasNegocio;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Base;
namespace SELRAZO.Formularios
{
    public partial class drarolorRemisiones : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        /// <summary>
        /// Fills the focused grid row from the reference typed into it. It first tries the billing
        /// lookup, shows a picker when that returns several rows, and tries homologation for longer
        /// codes. It then rejects unknown or inactive references. An accepted reference gets a row
        /// key, quantity 1, a lot when stock rules apply, a price from the customer's price list,
        /// and taxes, and the edit is committed. Any exception goes to the error form, and the row
        /// keeps whatever was set before the failure.
        /// </summary>
        private void CargarInfoReferencia()
        {
            DataTable dtInfoReferencia = new DataTable();
            DataTable dtCliente = new DataTable();
            DataTable dtAcceso = new DataTable();
            DataTable dtSaldoLote = new DataTable();
            DataTable dtTodos = new DataTable();
            DataTable dtDetalleLote = new DataTable();
            try
            {
                // PostEditor pushes the text still in the active cell editor into the row, so the
                // IdReferencia read below is what the user typed.
                vwDetalle.PostEditor();
                // dtTodos is the grid's whole table. The lot loops below use it to add up what
                // other rows already take from each lot.
                dtTodos = (DataTable)grdDetalle.DataSource;
                DataRow drFila = vwDetalle.GetDataRow(vwDetalle.FocusedRowHandle);
                if (drFila == null)
                    return;

                dtInfoReferencia = SELRAZO.ReglasNegocio.clsReferencias.SeleccionarFacturacion(drFila["IdReferencia"].ToString());

                if (dtInfoReferencia.Rows.Count > 1)            //busqueda por código de barras
                {
                    // The picker's CodigoRetornado overwrites the cell and the billing lookup runs
                    // again with it. If that code finds no rows, the not-found branch below
                    // handles it.
                    drarolorReferenciasCodigoBarras frmReferencias = new drarolorReferenciasCodigoBarras(drFila["IdReferencia"].ToString(), drarolorReferenciasCodigoBarras.Tipo.codigobarras);
                    frmReferencias.ShowDialog();
                    drFila["IdReferencia"] = frmReferencias.CodigoRetornado;
                    dtInfoReferencia = SELRAZO.ReglasNegocio.clsReferencias.SeleccionarFacturacion(drFila["IdReferencia"].ToString());
                    frmReferencias.Dispose();
                }
                if (dtInfoReferencia.Rows.Count == 0)
                {
                    // Only codes longer than three characters after trimming try homologation.
                    // Shorter codes go straight to the not-found message.
                    if (drFila["IdReferencia"].ToString().Trim().Length > 3)
                    {
                        dtInfoReferencia = SELRAZO.ReglasNegocio.clsReferencias.SeleccionarReferenciaHomologacion(drFila["IdReferencia"].ToString());
                        // With exactly one homologation match, that homologation row stays in
                        // dtInfoReferencia and feeds the steps below. Only several matches go
                        // through the picker and back to the billing lookup.
                        if (dtInfoReferencia.Rows.Count > 1)
                        {
                            drarolorReferenciasCodigoBarras frmReferencias = new drarolorReferenciasCodigoBarras(drFila["IdReferencia"].ToString(), drarolorReferenciasCodigoBarras.Tipo.homologaciontaller);
                            frmReferencias.ShowDialog();
                            drFila["IdReferencia"] = frmReferencias.CodigoRetornado;
                            dtInfoReferencia = SELRAZO.ReglasNegocio.clsReferencias.SeleccionarFacturacion(drFila["IdReferencia"].ToString());
                            frmReferencias.Dispose();
                        }
                    }
                }

                // A missing reference, or one whose Estado reads "False", clears the code and
                // description and leaves before any key, quantity, lot or price is set.
                if (dtInfoReferencia.Rows.Count == 0)
                {
                    MessageBox.Show("La referencia ingresada no existe, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    drFila["IdReferencia"] = "";
                    drFila["Descripcion"] = "";
                    return;
                }
                else if (dtInfoReferencia.Rows[0]["Estado"].ToString() == "False")
                {
                    MessageBox.Show("La referencia ingresada se encuentra inactiva, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    drFila["IdReferencia"] = "";
                    drFila["Descripcion"] = "";
                    return;
                }

                // Only a row without an ID gets a new key: "_" plus 32 uppercase hex digits.
                // Re-entering a reference on an existing row keeps its key.
                if (drFila["ID"].ToString() == "")
                {
                    drFila["ID"] = "_" + Guid.NewGuid().ToString().Replace("-", "").ToUpper();
                }

                // The cell is replaced with the stored IdReferencia, which turns a typed barcode
                // or homologation code into the real reference code.
                drFila["IdReferencia"] = dtInfoReferencia.Rows[0]["IdReferencia"].ToString();
                drFila["Descripcion"] = dtInfoReferencia.Rows[0]["Referencia"].ToString();
                // Every accepted reference restarts at quantity 1 with no lot. The stock branches
                // below may drop the quantity to 0 or set a lot.
                drFila["Cantidad"] = 1;
                drFila["lote"] = "";

                //manejo de negativos                   

                if (bool.Parse(dtInfoReferencia.Rows[0]["Tipo"].ToString()) == false)
                {
                    // Stock checks run only when Tipo is false and FacturaNegativos is "0"; a
                    // missing or empty setting counts as "0". Any other value lets the line
                    // through with quantity 1 and no lot.
                    string FacturaNegativos = clsConfiguracion.SeleccionarValor("FacturaNegativos");
                    if (String.IsNullOrEmpty(FacturaNegativos))
                        FacturaNegativos = "0";
                    if (FacturaNegativos == "0")
                    {
                        // decSaldo is the reference's balance in the selected warehouse. It is
                        // compared against the fixed starting quantity of 1.
                        decimal decSaldo = clsSaldosBodega.ConsultarSaldoReferencia(dtInfoReferencia.Rows[0]["IdReferencia"].ToString(), cmbIdBodega.SelectedValue.ToString());

                        // An empty Compuesto counts as False. Non-compound references take this
                        // branch. Compound ones are checked in the else branch, and only when
                        // ManejaInventario is false.
                        if (bool.Parse(dtInfoReferencia.Rows[0]["Compuesto"].ToString() == "" ? "False" : dtInfoReferencia.Rows[0]["Compuesto"].ToString()) == false)
                        {
                            // A balance below one unit, such as 0.5 or 0, is rejected. The message
                            // shows the balance, and the row is left with quantity 0 and no lot.
                            if (decimal.One > decSaldo)
                            {
                                MessageBox.Show(string.Format("La cantidad de la referencia {0} a facturar supera el inventario disponible!, Saldo disponible: {1} ",
                                    dtInfoReferencia.Rows[0]["IdReferencia"].ToString(), decSaldo), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                drFila["Cantidad"] = 0;
                                drFila["lote"] = "";
                            }
                            else
                            {
                                drFila["Cantidad"] = 1;
                                // Lot selection needs the login setting ManejaLotes to be "SI". An
                                // empty manejalotes on the reference counts as True, so only an
                                // explicit False skips it.
                                if (drarolorLogin.ManejaLotes == "SI")
                                {
                                    if (bool.Parse(dtInfoReferencia.Rows[0]["manejalotes"].ToString() == "" ? "True" : dtInfoReferencia.Rows[0]["manejalotes"].ToString()) == true)
                                    {
                                        // Lots come back in the order given by the reference's
                                        // metodolote. The loop below takes the first lot that
                                        // still has something free.
                                        dtSaldoLote = SELRAZO.ReglasNegocio.clsSaldosBodega.SeleccionarInventarioBodegaLotes(dtInfoReferencia.Rows[0]["IdReferencia"].ToString(), drarolorLogin.Mes,
                                            cmbIdBodega.SelectedValue.ToString(), dtInfoReferencia.Rows[0]["metodolote"].ToString());
                                        // decCantidad is the single unit to place. Once it reaches
                                        // zero, the remaining lots are skipped by the continue.
                                        decimal decCantidad = 1;

                                        for (int fila = 0; fila < dtSaldoLote.Rows.Count; fila++)
                                        {
                                            if (decCantidad == 0)
                                                continue;
                                            decimal decSaldoAfectado = 0;
                                            // Adds up Cantidad of grid rows with the same
                                            // reference and this lot. The current row was just
                                            // given an empty lote, so it does not count toward a
                                            // named lot.
                                            if (dtTodos.Rows.Count > 0)
                                            {
                                                var consulta = (from w in dtTodos.AsEnumerable()
                                                                where w.Field<string>("IdReferencia") == dtInfoReferencia.Rows[0]["IdReferencia"].ToString() &
                                              w.Field<string>("lote") == dtSaldoLote.Rows[fila]["Lote"].ToString()                                                                
                                                                select w).ToList();
                                                foreach (var add in consulta)
                                                    decSaldoAfectado = decSaldoAfectado + decimal.Parse(add["Cantidad"].ToString());
                                            }
                                            // Quantities in the stored detail of this remission
                                            // number for the same reference and lot are taken back
                                            // off. Example: grid rows hold 3 on the lot and the
                                            // stored detail holds 3, so decSaldoAfectado is 0 and
                                            // the lot's whole Saldo counts as free.
                                            dtDetalleLote = SELRAZO.ReglasNegocio.clsRemisiones.SeleccionarDetalleLote(txtNumero.Text, dtInfoReferencia.Rows[0]["IdReferencia"].ToString(), dtSaldoLote.Rows[fila]["Lote"].ToString());
                                            for (int pfila = 0; pfila < dtDetalleLote.Rows.Count; pfila++)
                                            {
                                                decSaldoAfectado = decSaldoAfectado - decimal.Parse(dtDetalleLote.Rows[pfila]["Cantidad"].ToString());
                                            }
                                            // A lot whose free amount is exactly zero is passed
                                            // over.
                                            if (decimal.Parse(dtSaldoLote.Rows[fila]["Saldo"].ToString()) - decSaldoAfectado == 0)
                                                continue;
                                            // Both branches set the lot and clear decCantidad, so
                                            // the first lot with a nonzero free amount becomes the
                                            // row's lot. Example: free amounts A 0, B 0.5, C 4
                                            // give lot B.
                                            if (decimal.Parse(dtSaldoLote.Rows[fila]["Saldo"].ToString()) -
                                                    decSaldoAfectado < decCantidad)
                                            {
                                                drFila["lote"] = dtSaldoLote.Rows[fila]["Lote"].ToString();
                                                decCantidad -= decCantidad;
                                            }
                                            else
                                            {
                                                if (decCantidad > 0)
                                                {
                                                    drFila["lote"] = dtSaldoLote.Rows[fila]["Lote"].ToString();
                                                    decCantidad -= decCantidad;
                                                }
                                            }
                                        }

                                    }
                                }
                            }
                        }
                        else
                        {
                            // Compound references that do not track inventary themselves get the
                            // same balance check and lot pick. Neither the login ManejaLotes
                            // setting nor the reference's manejalotes is consulted here.
                            if (bool.Parse(dtInfoReferencia.Rows[0]["ManejaInventario"].ToString()) == false)
                            {
                                if (decimal.One > decSaldo)
                                {
                                    MessageBox.Show(string.Format("La cantidad de la referencia {0} a facturar supera el inventario disponible!, Saldo disponible: {1}", dtInfoReferencia.Rows[0]["IdReferencia"].ToString(), decSaldo), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                    drFila["Cantidad"] = 0;
                                    drFila["lote"] = "";
                                }
                                else
                                {
                                    drFila["Cantidad"] = 1;

                                    dtSaldoLote = SELRAZO.ReglasNegocio.clsSaldosBodega.SeleccionarInventarioBodegaLotes(dtInfoReferencia.Rows[0]["IdReferencia"].ToString(), drarolorLogin.Mes,
                                            cmbIdBodega.SelectedValue.ToString(), dtInfoReferencia.Rows[0]["metodolote"].ToString());
                                    decimal decCantidad = 1;
                                                                                                            
                                    // Same lot walk as the non-compound branch: net grid
                                    // quantities, subtract the stored detail, skip empty lots,
                                    // take the first lot with anything free.
                                    for (int fila = 0; fila < dtSaldoLote.Rows.Count; fila++)
                                    {
                                        if (decCantidad == 0)
                                            continue;
                                        decimal decSaldoAfectado = 0;
                                        if (dtTodos.Rows.Count > 0)
                                        {
                                            var consulta = (from w in dtTodos.AsEnumerable()
                                                            where w.Field<string>("IdReferencia") == dtInfoReferencia.Rows[0]["IdReferencia"].ToString() &
                                           w.Field<string>("lote") == dtSaldoLote.Rows[fila]["Lote"].ToString()
                                                            select w).ToList();
                                            foreach (var add in consulta)
                                                decSaldoAfectado = decSaldoAfectado + decimal.Parse(add["Cantidad"].ToString());
                                        }
                                        dtDetalleLote = SELRAZO.ReglasNegocio.clsRemisiones.SeleccionarDetalleLote(txtNumero.Text, dtInfoReferencia.Rows[0]["IdReferencia"].ToString(), dtSaldoLote.Rows[fila]["Lote"].ToString());
                                        for (int pfila = 0; pfila < dtDetalleLote.Rows.Count; pfila++)
                                        {
                                            decSaldoAfectado = decSaldoAfectado - decimal.Parse(dtDetalleLote.Rows[pfila]["Cantidad"].ToString());
                                        }
                                        if (decimal.Parse(dtSaldoLote.Rows[fila]["Saldo"].ToString()) - decSaldoAfectado == 0)
                                            continue;

                                        if (decimal.Parse(dtSaldoLote.Rows[fila]["Saldo"].ToString()) -
                                                decSaldoAfectado < decCantidad)
                                        {
                                            drFila["lote"] = dtSaldoLote.Rows[fila]["Lote"].ToString();
                                            decCantidad -= decCantidad;
                                        }
                                        else
                                        {
                                            if (decCantidad > 0)
                                            {
                                                drFila["lote"] = dtSaldoLote.Rows[fila]["Lote"].ToString();
                                                decCantidad -= decCantidad;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }//FacturaNegativos
                }
                // The price column name is built from the customer's ListaPrecio. "3" reads
                // PrecioVenta3, while an empty list or an unknown customer reads PrecioVenta1.
                dtCliente = SELRAZO.ReglasNegocio.clsClientes.Seleccionar(txtIdCliente.Text);
                if (dtCliente.Rows.Count > 0)
                    drFila["Valor"] = decimal.Parse(dtInfoReferencia.Rows[0]["PrecioVenta" + (dtCliente.Rows[0]["ListaPrecio"].ToString() == "" ? "1" : dtCliente.Rows[0]["ListaPrecio"].ToString())].ToString());
                else
                    drFila["Valor"] = decimal.Parse(dtInfoReferencia.Rows[0]["PrecioVenta1"].ToString());
                drFila["IVA"] = decimal.Parse(dtInfoReferencia.Rows[0]["IVA"].ToString());
                // An empty impoconsumo is stored as 0. IVA has no such default and must parse as a
                // decimal.
                drFila["impoconsumo"] = dtInfoReferencia.Rows[0]["impoconsumo"].ToString() == "" ? 0 : decimal.Parse(dtInfoReferencia.Rows[0]["impoconsumo"].ToString());
                drFila["Descuento"] = dtInfoReferencia.Rows[0]["Descuento"].ToString();
                drFila["Anulado"] = 0;
                drFila["pedido"] = "";
                drFila["idfuente"] = "";

                // When the precioventaconivaincluido setting exists and equals "0", list prices
                // are net and IVA is added: 100 at IVA 19 becomes 119. Any other value, or no
                // setting row, treats the price as already including IVA.
                dtAcceso = SELRAZO.ReglasNegocio.clsConfiguracion.Seleccionar("precioventaconivaincluido");
                if (dtAcceso.Rows.Count > 0)
                {
                    if (dtAcceso.Rows[0]["Valor"].ToString() == "0")
                    {
                        drFila["Valor"] = decimal.Parse(drFila["Valor"].ToString()) + (decimal.Parse(drFila["Valor"].ToString()) * decimal.Parse(drFila["IVA"].ToString()) / 100);
                    }
                }
                // Divides the gross price back out: 119 / (1 + 19/100) = 100. The result is not
                // rounded here; Totalizar later stores a rounded value.
                drFila["ValorSinIVA"] = decimal.Parse(drFila["Valor"].ToString()) / (1 + (decimal.Parse(dtInfoReferencia.Rows[0]["IVA"].ToString()) / 100));
                
                // Commits the row edit so the grid shows the new values and raises its update
                // handling.
                vwDetalle.UpdateCurrentRow();
            }
            catch (Exception ex)
            {
                // Exceptions from lookups or parsing end up here and are shown modally in the
                // error form.
                frmErrores frmErrores = new frmErrores(ex);
                frmErrores.BringToFront();
                frmErrores.ShowDialog(this);
                frmErrores.Dispose();
            }
            finally
            {
                dtCliente.Dispose();
                dtAcceso.Dispose();
                dtSaldoLote.Dispose();
                dtTodos.Dispose();
                dtDetalleLote.Dispose();
            }
        }
        /// <summary>
        /// Rebuilds the grid rows of one lot-managed reference so that pCantidad is spread over the
        /// warehouse lots. The reference's rows for the same order source are removed first, which
        /// includes the row just edited. Then one row is added per lot used, each copying the given
        /// price and tax values. Example: pCantidad 5 with lots A (Saldo 3) and B (Saldo 10) and no
        /// other rows gives A 3 and B 2.
        /// </summary>
        private void ActualizarCantidades(string pID, string pNumero, string pIdReferencia, string pDescripcion, decimal pCantidad,
            decimal pValor, decimal pValorSinIVA, decimal pIVA, decimal pImpoconsumo, decimal pDescuento, string pPedido, string pIdfuente, string pMetodoLote)
        {
            DataTable dtDetalle = new DataTable();
            DataTable dtSaldoLote = new DataTable();
            try
            {
                //Borrar detalle del pedido
                dtDetalle = (DataTable)grdDetalle.DataSource;
                // With an order, only rows sharing reference, pedido and idfuente are removed.
                // Without one, every row of the reference with an empty pedido goes, so its manual
                // rows merge into the new split.
                if (pPedido != "")
                {
                    var consulta =
                        (from w in dtDetalle.AsEnumerable()
                         where w.Field<string>("IdReferencia") == pIdReferencia && w.Field<string>("pedido") == pPedido && w.Field<string>("idfuente") == pIdfuente
                         select w)
                        .ToList();

                    foreach (var r in consulta)
                        dtDetalle.Rows.Remove(r);
                }
                else
                {
                    var consulta =
                        (from w in dtDetalle.AsEnumerable()
                         where w.Field<string>("IdReferencia") == pIdReferencia && w.Field<string>("pedido") == ""
                         select w)
                        .ToList();

                    foreach (var r in consulta)
                        dtDetalle.Rows.Remove(r);
                }
                // Commits the table's pending changes before the new rows are added.
                dtDetalle.AcceptChanges();

                // Adds one detail row of the reference with this lot and quantity. Its ID is "_"
                // followed by 10 lowercase hex digits, which is shorter than the keys made in
                // CargarInfoReferencia.
                void AgregarFila(string lote, decimal cantidad)
                {
                    DataRow drFilaCantidad = dtDetalle.NewRow();
                    drFilaCantidad["Numero"] = pNumero;
                    drFilaCantidad["IdReferencia"] = pIdReferencia;
                    drFilaCantidad["Descripcion"] = pDescripcion;
                    drFilaCantidad["lote"] = lote;
                    drFilaCantidad["Cantidad"] = cantidad;
                    drFilaCantidad["Valor"] = pValor;
                    drFilaCantidad["ValorSinIVA"] = pValorSinIVA;
                    drFilaCantidad["IVA"] = pIVA;
                    drFilaCantidad["impoconsumo"] = pImpoconsumo;
                    drFilaCantidad["Descuento"] = pDescuento;
                    drFilaCantidad["pedido"] = pPedido;
                    drFilaCantidad["idfuente"] = pIdfuente;
                    drFilaCantidad["Anulado"] = 0;
                    drFilaCantidad["ID"] = "_" + Guid.NewGuid().ToString("N").Substring(0, 10);
                    dtDetalle.Rows.Add(drFilaCantidad);
                }

                //Insertar detalle del pedido
                dtSaldoLote = SELRAZO.ReglasNegocio.clsSaldosBodega.SeleccionarInventarioBodegaLotes(pIdReferencia, drarolorLogin.Mes, cmbIdBodega.SelectedValue.ToString(), pMetodoLote);
                // Lots are walked in the order the balance query returns for pMetodoLote.
                // pCantidad counts down as each lot absorbs part of it.
                for (int fila = 0; fila < dtSaldoLote.Rows.Count; fila++)
                {
                    decimal decSaldoAfectado = 0;
                    // Rows still in the table after the removal, such as other orders of the same
                    // reference, already take from this lot. Their quantities lower its free
                    // amount.
                    if (dtDetalle.Rows.Count > 0)
                    {
                        var consulta =
                            (from w in dtDetalle.AsEnumerable()
                             where w.Field<string>("IdReferencia") == pIdReferencia && w.Field<string>("lote") == dtSaldoLote.Rows[fila]["Lote"].ToString()
                             select w)
                            .ToList();

                        foreach (var rProceso in consulta)
                            decSaldoAfectado = decSaldoAfectado + decimal.Parse(rProceso["Cantidad"].ToString());
                    }
                    decimal decSaldo = decimal.Parse(dtSaldoLote.Rows[fila]["Saldo"].ToString());

                    decSaldo = decSaldo - decSaldoAfectado;

                    // A fully used lot produces no row. If every lot runs out, the units still
                    // left in pCantidad go to one row with an empty lote below.
                    if (decSaldo == 0)
                        continue;

                    // A lot with less free stock than still needed gives all its free amount.
                    // Otherwise it takes everything left and pCantidad drops to zero, so later
                    // lots add nothing.
                    if (decSaldo < pCantidad)
                    {
                        if (pCantidad > 0)
                        {
                            AgregarFila(dtSaldoLote.Rows[fila]["Lote"].ToString(), decSaldo);
                            pCantidad -= decSaldo;
                        }
                    }
                    else
                    {
                        if (pCantidad > 0)
                        {
                            AgregarFila(dtSaldoLote.Rows[fila]["Lote"].ToString(), pCantidad);
                            pCantidad -= pCantidad;
                        }
                    }
                }
                // Whatever the lots could not cover (all of it when there are no lots) becomes one
                // more row with an empty lote, so the reference keeps its row in the grid.
                if (pCantidad > 0)
                {
                    AgregarFila("", pCantidad);
                }
                // Reassigns the edited table to the grid so the removed and added rows appear.
                grdDetalle.DataSource = dtDetalle;
            }
            catch (Exception ex)
            {
                frmErrores frmErrores = new frmErrores(ex);
                frmErrores.BringToFront();
                frmErrores.ShowDialog();
                frmErrores.Dispose();
            }
        }

        /// <summary>
        /// Returns true only for an existing, active customer. In that case it fills the customer's
        /// name and loads the active branches into cmbSede. Every false return leaves focus in the
        /// customer field.
        /// </summary>
        private bool CargarCliente()
        {
            DataTable dtCliente = new DataTable();
            try
            {
                //Seleccionar Cliente
                dtCliente = clsClientes.Seleccionar(this.txtIdCliente.Text);
                // An unknown document number offers to create the customer and then calls this
                // method again with the new document number. The outer call returns the result
                // of that second load.
                if (dtCliente.Rows.Count == 0)
                {
                    // The name is cleared before asking, so a declined or failed creation leaves
                    // no stale name on screen.
                    this.txtNombreCliente.Text = "";
                    if (MessageBox.Show(string.Format("El documento {0} no existe, ¿desea crear el cliente?", this.txtIdCliente.Text.Trim()), this.Text,
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    {
                        // Declining creation clears the document number as well.
                        this.txtIdCliente.Text = "";
                        this.txtIdCliente.Focus();
                        return false;
                    }
                    //Crear Cliente
                    drarolorMaestroClientes frmClientes = new drarolorMaestroClientes(this.txtIdCliente.Text);
                    // gcrear_desde_documento is set before ShowDialog, so the customer form opens
                    // already in create mode for the typed document.
                    frmClientes.gcrear_desde_documento = true;
                    frmClientes.ShowDialog();
                    // The document number saved in the customer form replaces the typed one before
                    // the recursive load.
                    this.txtIdCliente.Text = frmClientes.gdocumento;
                    frmClientes.Dispose();
                    return CargarCliente();
                }
                else
                {
                    // An inactive customer's document stays selected so it can be overwritten.
                    if (Convert.ToBoolean(dtCliente.Rows[0]["Estado"].ToString()) == false)
                    {
                        MessageBox.Show(string.Format("El cliente {0} se encuentra inactivo!", dtCliente.Rows[0]["Nombres"].ToString()), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        this.txtIdCliente.Focus();
                        this.txtIdCliente.SelectAll();
                        return false;
                    }
                    this.txtNombreCliente.Text = dtCliente.Rows[0]["Nombres"].ToString();
                    // Branches are loaded for the new customer with no selection (SelectedIndex
                    // -1), so the user must choose one.
                    cmbSede.DataSource = SELRAZO.ReglasNegocio.clsSucursales.SeleccionarActivos(txtIdCliente.Text);
                    cmbSede.ValueMember = "Codigo";
                    cmbSede.DisplayMember = "Descripcion";
                    cmbSede.SelectedIndex = -1;                    
                    return true;
                }
            }
            catch (Exception ex)
            {
                frmErrores frmErrores = new frmErrores(ex);
                frmErrores.BringToFront();
                frmErrores.ShowDialog(this);
                frmErrores.Dispose();
                return false;
            }
            finally
            {
                dtCliente.Dispose();
            }
        }
        /// <summary>
        /// Reacts only to a bare Enter; any other key, including Enter with modifiers, returns at
        /// once.
        /// </summary>
        private void txtIdCliente_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                Keys key = e.KeyData;
                if (key != Keys.Return)
                    return;
                else
                {
                    // An empty field opens the customer search. Cancelling it clears the field and
                    // stops before any load.
                    if (this.txtIdCliente.Text.Trim() == "")
                    {
                        drarolorBusqueda frmBuscar = new drarolorBusqueda("clientes", "Remisiones: Búsqueda de clientes");
                        frmBuscar.ShowDialog();

                        DataRow drFila = frmBuscar.drRegistroSeleccionado;
                        if (drFila == null)
                        {
                            this.txtIdCliente.Text = "";
                            this.txtIdCliente.Focus();
                            return;
                        }
                        this.txtIdCliente.Text = drFila["IdCliente"].ToString();
                    }

                    // On success focus moves on to the salesperson; on failure it returns to the
                    // document field.
                    if (CargarCliente())
                    {
                        cmbIdVendedor.Focus();
                        cmbIdVendedor.SelectAll();
                    }
                    else
                    {
                        // The name is cleared while whatever document text remains is kept and
                        // selected for retyping.
                        string strDocumento = txtIdCliente.Text;
                        this.txtNombreCliente.Text = "";
                        this.txtIdCliente.Text = strDocumento;
                        this.txtIdCliente.Focus();
                        txtIdCliente.SelectAll();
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
        /// While lots are enabled, it blocks editing the reference cell of a row whose reference is
        /// lot-managed. Those rows come from the lot split, and changing their reference would
        /// break it.
        /// </summary>
        private void vwDetalle_ShowingEditor(object sender, CancelEventArgs e)
        {
            try
            {
                if (drarolorLogin.ManejaLotes == "SI")
                {
                    if (vwDetalle.FocusedColumn.FieldName == "IdReferencia")
                    {
                        GridView view = sender as GridView;
                        // A negative handle is the new-item or a group row, so the editor stays
                        // open there.
                        if (view.FocusedRowHandle < 0)
                            return;

                        DataRow drFila = vwDetalle.GetDataRow(vwDetalle.FocusedRowHandle);
                        if (drFila == null)
                            return;

                        if (clsReferencias.ManejaLotes(drFila["IdReferencia"].ToString()))
                            e.Cancel = true;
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
        /// Recomputes each row's SubTotal and ValorSinIVA and fills the form's total fields, then
        /// returns the invoice total. Example for one row with Valor 119, IVA 19, impoconsumo 0,
        /// Cantidad 2, Descuento 10 and two decimals: subtotal 200, discounted 180, discount 20,
        /// IVA 34.2, total round(214.2) = 214.
        /// </summary>
        private decimal Totalizar()
        {
            try
            {
                vwDetalle.PostEditor();
                decimal decSubtotalPed = 0;
                decimal decSiva = 0;
                decimal decSubtotalItem = 0;
                decimal decDescuento = 0;
                decimal decIVaDesc = 0;
                decimal decIVaItem = 0;
                decimal decIVA = 0;
                decimal decICO = 0;
                decimal decICODesc = 0;
                decimal decTUNIDAD = 0;

                vwDetalle.Columns["Valor"].Caption = "Valor Con IVA";
                DataRow drFila;
                // Walks data rows in view order and stops at the first handle without a DataRow.
                for (int fila = 0; fila < vwDetalle.DataRowCount; fila++)
                {
                    drFila = vwDetalle.GetDataRow(vwDetalle.GetRowHandle(fila));
                    if (drFila == null)
                    {
                        break;
                    }

                    // Empty Valor, IVA and impoconsumo are written back into the row as "0" so the
                    // parses below succeed.
                    if (drFila["Valor"].ToString() == "")
                        drFila["Valor"] = "0";
                    if (drFila["IVA"].ToString() == "")
                        drFila["IVA"] = "0";
                    if (drFila["impoconsumo"].ToString() == "")
                        drFila["impoconsumo"] = "0";
                    // The net unit price strips IVA and impoconsumo together and is rounded to
                    // gnumdecimales before multiplying. 119 / (0.19 + 0 + 1) = 100, times 2 gives
                    // 200.
                    decSubtotalItem = Math.Round(decimal.Parse(drFila["Valor"].ToString()) /
                        (decimal.Parse(drFila["IVA"].ToString()) / 100 + decimal.Parse(drFila["impoconsumo"].ToString()) / 100 + 1), gnumdecimales) * decimal.Parse(drFila["Cantidad"].ToString());

                    // Takes Descuento percent off the subtotal: -200 * 10 / 100 + 200 = 180. The
                    // difference, 20, goes into decDescuento.
                    decIVaDesc = decimal.MinusOne * decSubtotalItem * decimal.Parse(drFila["Descuento"].ToString()) / 100 + decSubtotalItem;

                    decSubtotalPed += decIVaDesc;

                    decDescuento += decSubtotalItem - decIVaDesc;
                    // IVA and impoconsumo are charged on the discounted amount, not on the
                    // pre-discount subtotal.
                    decIVaItem = decIVaDesc * (decimal.Parse(drFila["IVA"].ToString()) / 100);
                    decIVA += decIVaItem;
                    decICODesc = decIVaDesc * (decimal.Parse(drFila["impoconsumo"].ToString()) / 100);
                    decICO += decICODesc;
                    if (drFila["SubTotal"].ToString() == "")
                        drFila["SubTotal"] = "0";
                    // ValorSinIVA strips only IVA, unlike the subtotal above, which also strips
                    // impoconsumo.
                    drFila["ValorSinIVA"] = Math.Round(decimal.Parse(drFila["Valor"].ToString()) / (decimal.One + (decimal.Parse(drFila["IVA"].ToString()) /
                        decimal.Parse("100"))), gnumdecimales);
                    // SubTotal holds the pre-discount amount, and decSiva sums it for the
                    // before-discount total.
                    drFila["SubTotal"] = decSubtotalItem;
                    decSiva += decimal.Parse(drFila["SubTotal"].ToString());
                    decTUNIDAD += decimal.Parse(drFila["Cantidad"].ToString());
                }
                // Money totals are rounded to whole units. Total units keep their decimals.
                txtTotalAntesDescuento.EditValue = Math.Round(decSiva, 0);
                txtTotalUnidad.EditValue = decTUNIDAD;
                txtTotalDescuento.EditValue = Math.Round(decDescuento, 0);

                txtValorIVA.EditValue = Math.Round(decIVA, 0);
                txtTotalImpoconsumo.EditValue = Math.Round(decICO, 0);
                txtTotalFactura.EditValue = Math.Round(decSubtotalPed + decIVA + decICO, 0);

                // The return value is read back from the total field, so it matches what is on
                // screen.
                return decimal.Parse(this.txtTotalFactura.EditValue.ToString());
            }
            catch (Exception ex)
            {
                frmErrores frmErrores = new frmErrores(ex);
                frmErrores.BringToFront();
                frmErrores.ShowDialog(this);
                frmErrores.Dispose();
                // Any parse or grid error shows the error form and yields 0 as the total.
                return 0;
            }
        }

        private void vwDetalle_InitNewRow(object sender, InitNewRowEventArgs e)
        {
            // A new row triggers a recalculation so the totals cover the row list as it stands.
            this.Totalizar();
        }

        private void vwDetalle_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            // Moving to another row recalculates, which also picks up edits posted by leaving the
            // previous row.
            this.Totalizar();
        }

        private void cmbConsecutivo_SelectionChangeCommitted(object sender, EventArgs e)
        {
            SeleccionConsecutivo();
        }

        /// <summary>
        /// Without a selected consecutive, IdConsecutivo is cleared and the menus stay as they
        /// were. With one, the ribbon, menu and search grid open up and the combo locks, so the
        /// consecutive stays fixed from then on.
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

        /// <summary>
        /// Routes grid edits by lowercased column name. Reference edits load the reference data,
        /// and quantity edits re-split lot-managed references. Every path that gets past the checks
        /// ends in Totalizar.
        /// </summary>
        private void vwDetalle_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            try
            {
                DataRow drFila = vwDetalle.GetDataRow(e.RowHandle);
                if (drFila == null) return;
                switch (e.Column.FieldName.ToLower())
                {
                    case "idreferencia":
                        // An emptied reference cell returns before Totalizar, so totals wait for
                        // the next trigger.
                        if (drFila["IdReferencia"].ToString() == "") return;
                        // Typing "+" opens the reference search. Cancelling clears the cell; a
                        // choice is written back and then loaded like a typed code.
                        if (drFila["IdReferencia"].ToString() == "+")
                        {
                            drarolorBusqueda frmBuscar = new drarolorBusqueda("referenciafacturaciontpv", "Remisiones: Búsqueda de referencias");
                            frmBuscar.ShowDialog();
                            DataRow drSeleccionado = frmBuscar.drRegistroSeleccionado;
                            frmBuscar.Dispose();
                            if (drSeleccionado == null)
                            {
                                drFila["IdReferencia"] = "";
                                return;
                            }
                            drFila["IdReferencia"] = drSeleccionado["IdReferencia"];
                        }
                        CargarInfoReferencia();
                        break;
                    case "cantidad":
                        // The lot split runs only when lots are enabled at login and for this
                        // reference. Otherwise the new quantity is just totalled.
                        if (drarolorLogin.ManejaLotes == "SI" && clsReferencias.ManejaLotes(drFila["IdReferencia"].ToString()))
                            ActualizarCantidades(drFila["ID"].ToString(), txtNumero.Text, drFila["IdReferencia"].ToString(), drFila["Descripcion"].ToString(),
                                decimal.Parse(drFila["Cantidad"].ToString()), decimal.Parse(drFila["Valor"].ToString()), decimal.Parse(drFila["ValorSinIVA"].ToString()),
                                decimal.Parse(drFila["IVA"].ToString()), decimal.Parse(drFila["impoconsumo"].ToString()), decimal.Parse(drFila["Descuento"].ToString()),
                                drFila["pedido"].ToString(), drFila["idfuente"].ToString(), clsReferencias.MetodoLote(drFila["IdReferencia"].ToString()));
                        break;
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
        /// After confirmation by description, the focused row is removed from the grid's table
        /// outright, the table's pending changes are committed, and the totals are recomputed.
        /// </summary>
        private void eliminarregistro()
        {
            try
            {
                DataRow drFila = vwDetalle.GetDataRow(vwDetalle.FocusedRowHandle);
                if (drFila == null) return;
                if (MessageBox.Show(string.Format("¿Esta seguro de eliminar el registro {0} ?", drFila["Descripcion"].ToString()), this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) return;
                DataTable dtDetalle = grdDetalle.DataSource as DataTable;
                dtDetalle.Rows.Remove(drFila);
                dtDetalle.AcceptChanges();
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
    }
}
