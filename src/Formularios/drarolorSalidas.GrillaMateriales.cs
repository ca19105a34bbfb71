/*
 * Runs the materials grid of an inventory exit form. A reference code typed in a row, or "+" to
 * open a search dialog, is resolved by CargarInfoReferencia. It tries a cost lookup first, then
 * supplier-reference and homologation lookups, and fills the row's description, unit, taxes and
 * cost. When batches are in use, it also picks a batch for the row. Changing a quantity checks it
 * against the warehouse balance and, for batch-managed references with a lot method,
 * ActualizarCantidades rebuilds that reference's rows split across batch balances. Deletion, row
 * validation, editor blocking and a per-row lot editor work on the same state: the DataTable
 * behind grdMateriales, the warehouse chosen in cmbIdBodega and the global
 * drarolorLogin.ManejaLotes flag.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using SELRAZO.ReglasNegocio;
using System.Data.SqlClient;

using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;

namespace SELRAZO.Formularios
{
    public partial class drarolorSalidas : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        /// <summary>
        /// Dispatches on the lowercased Name of the grid column object, not its FieldName. The
        /// reference case reads the row through e.RowHandle, while the price and quantity cases
        /// read the focused row.
        /// </summary>
        private void vwMateriales_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            DataRow drDetalle = null;
            switch (e.Column.Name.ToLower())
            {
                case "colidreferencia":
                    {
                        drDetalle = vwMateriales.GetDataRow(e.RowHandle);
                        // Typing exactly "+" opens the search dialog instead of taking a code.
                        // Cancelling it leaves no selected row, so the code is cleared and no
                        // lookup runs. A chosen row's IdReferencia is copied into the grid row
                        // before CargarInfoReferencia resolves it.
                        if (e.Value.ToString() == "+")
                        {
                            drarolorBusqueda r = new drarolorBusqueda("inventarioinsumos", "Salidas de Inventario: Búsqueda de referencias");
                            r.ShowDialog();
                            // The selected row is read before the dialog is disposed.
                            DataRow drRegistro = r.drRegistroSeleccionado;
                            r.Dispose();
                            if (drRegistro == null)
                            {
                                drDetalle["IdReferencia"] = "";
                                return;
                            }
                            drDetalle["IdReferencia"] = drRegistro["IdReferencia"];
                        }
                        // The false result is only used to stop here. A failed lookup has already
                        // shown its message and cleared the row.
                        if (!CargarInfoReferencia()) return;
                    }
                    break;
                case "colvalor":
                    {
                        drDetalle = vwMateriales.GetDataRow(vwMateriales.FocusedRowHandle);
                        if (drDetalle == null) return;
                        // A blank price becomes 0. This keeps Valor numeric for the decimal.Parse
                        // on it when the quantity case later builds the ActualizarCantidades call.
                        if (drDetalle["Valor"].ToString() == "") drDetalle["Valor"] = 0;
                        Totalizar();
                    }
                    break;
                case "colcantidad":
                    {
                        drDetalle = vwMateriales.GetDataRow(vwMateriales.FocusedRowHandle);
                        if (drDetalle == null) return;
                        // A blank or non-numeric quantity gets the same warning as zero, since this
                        // handler has no try/catch.
                        decimal dCantidadIngresada;
                        if (e.Value == null || !decimal.TryParse(e.Value.ToString(), out dCantidadIngresada) || dCantidadIngresada <= 0)
                        {
                            MessageBox.Show("La cantidad ingresada debe ser mayor a cero!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                        // The balance is for this reference in the warehouse selected in
                        // cmbIdBodega. For example, with a balance of 5, typing 7 only shows the
                        // warning. The typed 7 stays in the row and neither the batch split nor
                        // Totalizar runs.
                        decimal fSaldo = clsSaldosBodega.ConsultarSaldoReferencia(drDetalle["IdReferencia"].ToString(), cmbIdBodega.SelectedValue.ToString());
                        if (decimal.Parse(e.Value.ToString()) > fSaldo)
                        {
                            MessageBox.Show(string.Format("La cantidad de la referencia {0} a sacar supera el saldo inventario disponible!, Saldo disponible: {1}", drDetalle["IdReferencia"].ToString(), fSaldo), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                        else
                        {
                            // Splitting by batch needs three things: the global flag is "SI", the
                            // reference manages batches, and its lot method is neither "N" nor
                            // empty. Otherwise the typed quantity stays on the single row and only
                            // Totalizar runs.
                            if (drarolorLogin.ManejaLotes == "SI")
                            {
                                if (clsReferencias.ManejaLotes(drDetalle["IdReferencia"].ToString()))
                                {
                                    string metodoLote = clsReferencias.MetodoLote(drDetalle["IdReferencia"].ToString());
                                    switch (metodoLote)
                                    {
                                        case "N":
                                        case "":
                                            break;
                                        default:
                                            // Every numeric column is parsed from the row as text.
                                            // This relies on CargarInfoReferencia having filled
                                            // Valor, IVA, Descuento and the four other tax columns
                                            // with numbers. An empty one would throw here.
                                            ActualizarCantidades(drDetalle["ID"].ToString(), drDetalle["Numero"].ToString(), drDetalle["IdReferencia"].ToString(), drDetalle["Descripcion"].ToString(), decimal.Parse(e.Value.ToString()), decimal.Parse(drDetalle["Valor"].ToString()), decimal.Parse(drDetalle["IVA"].ToString()), decimal.Parse(drDetalle["Descuento"].ToString()), metodoLote, decimal.Parse(drDetalle["impoconsumo"].ToString()), decimal.Parse(drDetalle["ipc"].ToString()), decimal.Parse(drDetalle["imp_ibua"].ToString()), decimal.Parse(drDetalle["imp_icui"].ToString()));
                                            break;
                                    }
                                }
                            }
                            Totalizar();
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Resolves the code in the focused row and fills that row from the lookup. Returns true
        /// once the row is filled. Returns false when there is no focused row, the code is not
        /// found or inactive, or an exception is shown.
        /// </summary>
        bool CargarInfoReferencia()
        {
            DataTable dtInfoReferencia = new DataTable();
            DataRow drDetalleRetorno;
            DataTable dtDetalleRetorno = new DataTable();
            DataTable dtSaldoLote = new DataTable();
            DataTable dtMateriales = new DataTable();
            DataTable dtDetalleLote = new DataTable();
            string Productos_Promociones = "";

            try
            {
                // Posting the active editor first pushes the just-typed code into the DataRow, so
                // the read below sees it rather than the previous value.
                vwMateriales.PostEditor();
                // The grid's own table, used later to sum the quantities already entered per batch
                // for this reference.
                dtMateriales = (DataTable)grdMateriales.DataSource;

                drDetalleRetorno = vwMateriales.GetDataRow(vwMateriales.FocusedRowHandle);
                if (drDetalleRetorno == null) return false;

                // The cost mode defaults to "U" when the "tipocosto" setting is missing. "U", "P"
                // and "E" pick one of three purchase lookups. Any other value leaves
                // dtInfoReferencia as the empty table created above, so only the fallbacks below
                // can find the code.
                Productos_Promociones = "U";
                if (clsConfiguracion.ExisteConfiguracion("tipocosto")) { Productos_Promociones = clsConfiguracion.SeleccionarValor("tipocosto"); }

                // Single quotes are stripped from the code, and written back to the row, before
                // any lookup uses it.
                drDetalleRetorno["IdReferencia"] = drDetalleRetorno["IdReferencia"].ToString().Replace("'", "");

                switch (Productos_Promociones.ToUpper())
                {
                    case "U":
                        dtInfoReferencia = clsReferencias.SeleccionarComprasUltimoCosto(drDetalleRetorno["IdReferencia"].ToString(), cmbIdBodega.SelectedValue.ToString());
                        break;
                    case "P":
                        dtInfoReferencia = clsReferencias.SeleccionarCompras(drDetalleRetorno["IdReferencia"].ToString(), cmbIdBodega.SelectedValue.ToString());
                        break;
                    case "E":
                        dtInfoReferencia = clsReferencias.SeleccionarComprasCostoEstandar(drDetalleRetorno["IdReferencia"].ToString());
                        break;
                }

                // More than one match opens a picker dialog. The code it returns in
                // CodigoRetornado replaces the row's code, and the same cost-mode lookup is
                // repeated with it.
                if (dtInfoReferencia.Rows.Count > 1)
                {
                    drarolorReferenciasCodigoBarras r = new drarolorReferenciasCodigoBarras(drDetalleRetorno["IdReferencia"].ToString(), drarolorReferenciasCodigoBarras.Tipo.codigobarras);
                    r.ShowDialog();
                    drDetalleRetorno["IdReferencia"] = r.CodigoRetornado;

                    switch (Productos_Promociones.ToUpper())
                    {
                        case "U":
                            dtInfoReferencia = clsReferencias.SeleccionarComprasUltimoCosto(drDetalleRetorno["IdReferencia"].ToString(), cmbIdBodega.SelectedValue.ToString());
                            break;
                        case "P":
                            dtInfoReferencia = clsReferencias.SeleccionarCompras(drDetalleRetorno["IdReferencia"].ToString(), cmbIdBodega.SelectedValue.ToString());
                            break;
                        case "E":
                            dtInfoReferencia = clsReferencias.SeleccionarComprasCostoEstandar(drDetalleRetorno["IdReferencia"].ToString());
                            break;
                    }
                    r.Dispose();
                }
                // The supplier-reference fallback runs only when nothing matched and the trimmed
                // code is longer than 3 characters; a code like "AB1" goes straight to the
                // not-found message. With exactly one match, that supplier row is used as is. With
                // several, the picker runs and the cost-mode lookup is repeated with the chosen
                // code.
                if (dtInfoReferencia.Rows.Count == 0)
                {
                    if (drDetalleRetorno["IdReferencia"].ToString().Trim().Length > 3)
                    {
                        dtInfoReferencia = clsReferencias.SeleccionarReferenciaProveedor(drDetalleRetorno["IdReferencia"].ToString());
                        if (dtInfoReferencia.Rows.Count > 1)
                        {
                            drarolorReferenciasCodigoBarras r2 = new drarolorReferenciasCodigoBarras(drDetalleRetorno["IdReferencia"].ToString(), drarolorReferenciasCodigoBarras.Tipo.referenciaproveedor);
                            r2.ShowDialog();
                            drDetalleRetorno["IdReferencia"] = r2.CodigoRetornado;
                            switch (Productos_Promociones.ToUpper())
                            {
                                case "U":
                                    dtInfoReferencia = clsReferencias.SeleccionarComprasUltimoCosto(drDetalleRetorno["IdReferencia"].ToString(), cmbIdBodega.SelectedValue.ToString());
                                    break;
                                case "P":
                                    dtInfoReferencia = clsReferencias.SeleccionarCompras(drDetalleRetorno["IdReferencia"].ToString(), cmbIdBodega.SelectedValue.ToString());
                                    break;
                                case "E":
                                    dtInfoReferencia = clsReferencias.SeleccionarComprasCostoEstandar(drDetalleRetorno["IdReferencia"].ToString());
                                    break;
                            }
                            r2.Dispose();
                        }
                    }
                }
                // The homologation fallback follows the same pattern and runs only when the
                // supplier-reference step also left no rows.
                if (dtInfoReferencia.Rows.Count == 0)
                {
                    if (drDetalleRetorno["IdReferencia"].ToString().Trim().Length > 3)
                    {
                        dtInfoReferencia = clsReferencias.SeleccionarReferenciaHomologacion(drDetalleRetorno["IdReferencia"].ToString());
                        if (dtInfoReferencia.Rows.Count > 1)
                        {
                            drarolorReferenciasCodigoBarras r3 = new drarolorReferenciasCodigoBarras(drDetalleRetorno["IdReferencia"].ToString(), drarolorReferenciasCodigoBarras.Tipo.homologaciontaller);
                            r3.ShowDialog();
                            drDetalleRetorno["IdReferencia"] = r3.CodigoRetornado;
                            switch (Productos_Promociones.ToUpper())
                            {
                                case "U":
                                    dtInfoReferencia = clsReferencias.SeleccionarComprasUltimoCosto(drDetalleRetorno["IdReferencia"].ToString(), cmbIdBodega.SelectedValue.ToString());
                                    break;
                                case "P":
                                    dtInfoReferencia = clsReferencias.SeleccionarCompras(drDetalleRetorno["IdReferencia"].ToString(), cmbIdBodega.SelectedValue.ToString());
                                    break;
                                case "E":
                                    dtInfoReferencia = clsReferencias.SeleccionarComprasCostoEstandar(drDetalleRetorno["IdReferencia"].ToString());
                                    break;
                            }
                            r3.Dispose();
                        }
                    }
                }

                if (dtInfoReferencia.Rows.Count == 0)
                {
                    MessageBox.Show("La referencia ingresada no existe, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    drDetalleRetorno["IdReferencia"] = "";
                    drDetalleRetorno["Descripcion"] = "";
                    return false;
                }
                // Estado is compared as text. Only the string "False" rejects the reference; any
                // other value, including empty, lets it through.
                if (dtInfoReferencia.Rows[0]["Estado"].ToString() == "False")
                {
                    MessageBox.Show("La referencia ingresada se encuentra inactiva, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    drDetalleRetorno["IdReferencia"] = "";
                    drDetalleRetorno["Descripcion"] = "";
                    return false;
                }
                // A row without an ID gets "_" followed by the 32 uppercase hex digits of a new
                // Guid. An existing ID is kept when the code is re-resolved.
                if (drDetalleRetorno["ID"].ToString() == "")
                {
                    drDetalleRetorno["ID"] = "_" + Guid.NewGuid().ToString().Replace("-", "").ToUpper();
                }
                // The row takes the code as returned by the lookup. A barcode, supplier or
                // homologation code typed by the user is therefore replaced by the IdReferencia of
                // the matched row.
                drDetalleRetorno["IdReferencia"] = dtInfoReferencia.Rows[0]["IdReferencia"].ToString();
                drDetalleRetorno["Descripcion"] = dtInfoReferencia.Rows[0]["Referencia"].ToString();
                drDetalleRetorno["idunidad"] = dtInfoReferencia.Rows[0]["idunidad"].ToString();
                // Each resolution resets the quantity to 1, and the batch search below looks for
                // exactly that one unit.
                drDetalleRetorno["Cantidad"] = 1;
                // Empty tax values become 0. Costo has no such fallback, so an empty cost makes
                // decimal.Parse throw and the method returns false through the catch block.
                drDetalleRetorno["ipc"] = decimal.Parse(dtInfoReferencia.Rows[0]["ipc"].ToString() == "" ? "0" : dtInfoReferencia.Rows[0]["ipc"].ToString());
                drDetalleRetorno["imp_icui"] = decimal.Parse(dtInfoReferencia.Rows[0]["imp_icui"].ToString() == "" ? "0" : dtInfoReferencia.Rows[0]["imp_icui"].ToString());
                drDetalleRetorno["imp_ibua"] = decimal.Parse(dtInfoReferencia.Rows[0]["imp_ibua"].ToString() == "" ? "0" : dtInfoReferencia.Rows[0]["imp_ibua"].ToString());
                drDetalleRetorno["IVA"] = dtInfoReferencia.Rows[0]["IVA"].ToString() == "" ? 0 : decimal.Parse(dtInfoReferencia.Rows[0]["IVA"].ToString());
                drDetalleRetorno["impoconsumo"] = dtInfoReferencia.Rows[0]["impoconsumo"].ToString() == "" ? 0 : decimal.Parse(dtInfoReferencia.Rows[0]["impoconsumo"].ToString());
                drDetalleRetorno["Valor"] = decimal.Parse(dtInfoReferencia.Rows[0]["Costo"].ToString());
                drDetalleRetorno["Descuento"] = dtInfoReferencia.Rows[0]["Descuento"].ToString() == "" ? 0 : decimal.Parse(dtInfoReferencia.Rows[0]["Descuento"].ToString());

                if (drarolorLogin.ManejaLotes == "SI")
                {
                    // An empty manejalotes value counts as True, so the reference is treated as
                    // batch-managed.
                    if (bool.Parse(dtInfoReferencia.Rows[0]["manejalotes"].ToString() == "" ? "True" : dtInfoReferencia.Rows[0]["manejalotes"].ToString()))
                    {
                        dtSaldoLote = clsSaldosBodega.SeleccionarInventarioBodegaLotes(dtInfoReferencia.Rows[0]["IdReferencia"].ToString(), drarolorLogin.Mes, cmbIdBodega.SelectedValue.ToString(), dtInfoReferencia.Rows[0]["metodolote"].ToString());
                        // faltantes starts at 1 to match the quantity set above. Once a batch is
                        // assigned it drops to 0 and every later batch is skipped by the check
                        // that opens the loop.
                        decimal faltantes = 1;
                        for (int fila = 0; fila < dtSaldoLote.Rows.Count; fila++)
                        {
                            if (faltantes == 0) continue;
                            decimal fCantidad = 0;
                            if (dtMateriales.Rows.Count > 0)
                            {
                                // fCantidad sums the quantities already on the grid for this
                                // reference under this batch.
                                List<DataRow> items = dtMateriales.AsEnumerable().Where(w => w.Field<string>("IdReferencia") == dtInfoReferencia.Rows[0]["IdReferencia"].ToString()).Where(w => w.Field<string>("lote") == dtSaldoLote.Rows[fila]["Lote"].ToString()).ToList();
                                foreach (DataRow drTemp in items) fCantidad += decimal.Parse(drTemp["Cantidad"].ToString());
                            }
                            // Quantities already stored for this document number under the same
                            // reference and batch are then subtracted from that sum.
                            dtDetalleLote = clsSalidas.SeleccionarDetalleLote(txtNumero.Text, dtInfoReferencia.Rows[0]["IdReferencia"].ToString(), dtSaldoLote.Rows[fila]["Lote"].ToString());

                            for (int j = 0; j < dtDetalleLote.Rows.Count; j++)
                            {
                                fCantidad = fCantidad - decimal.Parse(dtDetalleLote.Rows[j]["Cantidad"].ToString());
                            }

                            // The batch's available amount is Saldo minus fCantidad. For example,
                            // if batch L1 has a balance of 3 and the grid already holds 3 of L1,
                            // it is skipped, and a following batch L2 with a balance of 5 is
                            // assigned. A batch whose available amount is non-zero, even negative,
                            // is assigned by either branch.
                            if (decimal.Parse(dtSaldoLote.Rows[fila]["Saldo"].ToString()) - fCantidad == 0) continue;
                            if (decimal.Parse(dtSaldoLote.Rows[fila]["Saldo"].ToString()) - fCantidad < faltantes)
                            {
                                drDetalleRetorno["lote"] = dtSaldoLote.Rows[fila]["Lote"].ToString();
                                faltantes -= faltantes;
                            }
                            else
                            {
                                if (faltantes > 0)
                                {
                                    drDetalleRetorno["lote"] = dtSaldoLote.Rows[fila]["Lote"].ToString();
                                    faltantes -= faltantes;
                                }
                            }
                        }
                    }
                }

                // Totals are recalculated before UpdateCurrentRow commits the edited row in the
                // view.
                Totalizar();
                vwMateriales.UpdateCurrentRow();

                if (dtInfoReferencia.Rows[0]["manejaseriales"].ToString() == "") dtInfoReferencia.Rows[0]["manejaseriales"] = false;
                return true;
            }
            catch (Exception exc)
            {
                frmErrores f = new frmErrores(exc);
                f.BringToFront();
                f.ShowDialog(this);
                f.Dispose();
                return false;
            }
            finally
            {
                dtInfoReferencia.Dispose();
                drDetalleRetorno = null;
                dtDetalleRetorno.Dispose();
                dtMateriales.Dispose();
                dtSaldoLote.Dispose();
                dtDetalleLote.Dispose();
            }
        }

        /// <summary>
        /// Rebuilds every grid row of one reference so that pCantidad is spread across warehouse
        /// batches, in the order SeleccionarInventarioBodegaLotes returns them for pMetodoLote.
        /// Each new row copies the price and tax values passed in. The table is then assigned back
        /// to the grid.
        /// </summary>
        void ActualizarCantidades(string pID, string pNumero, string pIdReferencia, string pDescripcion, decimal pCantidad, decimal pValor, decimal pIVA, decimal pDescuento, string pMetodoLote, decimal pimpoconsumo, decimal pipc, decimal pimp_ibua, decimal pimp_icui)
        {
            DataTable dtAcarreo = new DataTable();
            DataTable dtSaldoLote = new DataTable();
            try
            {
                dtAcarreo = (DataTable)grdMateriales.DataSource;
                // Every existing row of the reference is removed first, whatever its batch. The
                // per-batch sum below therefore sees only rows this loop has already added, and
                // the split starts from the full lot balances.
                List<DataRow> items = dtAcarreo.AsEnumerable().Where(w => w.Field<string>("IdReferencia") == pIdReferencia).ToList();
                foreach (DataRow drTemp in items) dtAcarreo.Rows.Remove(drTemp);
                dtAcarreo.AcceptChanges();

                dtSaldoLote = clsSaldosBodega.SeleccionarInventarioBodegaLotes(pIdReferencia, drarolorLogin.Mes, cmbIdBodega.SelectedValue.ToString(), pMetodoLote);
                if (dtSaldoLote.Rows.Count > 0)
                {
                    for (int fila = 0; fila < dtSaldoLote.Rows.Count; fila++)
                    {
                        decimal fCantidad = 0;
                        if (dtAcarreo.Rows.Count > 0)
                        {
                            List<DataRow> items2 = dtAcarreo.AsEnumerable().Where(w => w.Field<string>("IdReferencia") == pIdReferencia).Where(w => w.Field<string>("lote") == dtSaldoLote.Rows[fila]["Lote"].ToString()).ToList();
                            foreach (DataRow drTemp in items2) fCantidad += decimal.Parse(drTemp["Cantidad"].ToString());
                        }
                        // The available amount is the lot balance minus what the rebuilt rows
                        // already hold. Only exactly zero is skipped.
                        decimal fSaldoLote = decimal.Parse(dtSaldoLote.Rows[fila]["Saldo"].ToString());
                        {
                            fSaldoLote = fSaldoLote - fCantidad;
                            if (fSaldoLote == 0) continue;
                        }

                        // Worked example: a request of 7 with lots L1 at 3 and L2 at 10 first adds
                        // a row of 3 for L1 and leaves 4. L2 can cover 4, so the else branch adds
                        // a row of 4 and brings the request to 0. Any later lots add nothing,
                        // because both branches require pCantidad > 0.
                        if (fSaldoLote < pCantidad)
                        {
                            if (pCantidad > 0)
                            {
                                DataRow drDetalle = dtAcarreo.NewRow();
                                drDetalle["Numero"] = pNumero;
                                drDetalle["IdReferencia"] = pIdReferencia;
                                drDetalle["Descripcion"] = pDescripcion;
                                drDetalle["lote"] = dtSaldoLote.Rows[fila]["Lote"].ToString();
                                drDetalle["Cantidad"] = fSaldoLote;
                                drDetalle["Valor"] = pValor;
                                drDetalle["IVA"] = pIVA;
                                drDetalle["Descuento"] = pDescuento;
                                drDetalle["impoconsumo"] = pimpoconsumo;
                                drDetalle["ipc"] = pipc;
                                drDetalle["imp_ibua"] = pimp_ibua;
                                drDetalle["imp_icui"] = pimp_icui;
                                // The IDs made here are "_" plus the first 10 hex digits of a
                                // Guid, shorter than the 32-digit IDs CargarInfoReferencia
                                // assigns.
                                drDetalle["ID"] = "_" + Guid.NewGuid().ToString("N").Substring(0, 10);
                                dtAcarreo.Rows.Add(drDetalle);
                                pCantidad -= decimal.Parse(dtSaldoLote.Rows[fila]["Saldo"].ToString());
                            }
                        }
                        else
                        {
                            if (pCantidad > 0)
                            {
                                DataRow drDetalle = dtAcarreo.NewRow();
                                drDetalle["Numero"] = pNumero;
                                drDetalle["IdReferencia"] = pIdReferencia;
                                drDetalle["Descripcion"] = pDescripcion;
                                drDetalle["lote"] = dtSaldoLote.Rows[fila]["Lote"].ToString();
                                drDetalle["Cantidad"] = pCantidad;
                                drDetalle["Valor"] = pValor;
                                drDetalle["IVA"] = pIVA;
                                drDetalle["Descuento"] = pDescuento;
                                drDetalle["impoconsumo"] = pimpoconsumo;
                                drDetalle["ipc"] = pipc;
                                drDetalle["imp_ibua"] = pimp_ibua;
                                drDetalle["imp_icui"] = pimp_icui;
                                drDetalle["ID"] = "_" + Guid.NewGuid().ToString("N").Substring(0, 10);
                                dtAcarreo.Rows.Add(drDetalle);

                                pCantidad -= pCantidad;
                            }
                        }
                    }
                }

                // Whatever the batches could not cover becomes one more row with an empty
                // lote. This also runs when no batch rows were returned, so the reference
                // keeps a row in the grid.
                if (pCantidad > 0)
                {
                    DataRow drDetalle = dtAcarreo.NewRow();
                    drDetalle["Numero"] = pNumero;
                    drDetalle["IdReferencia"] = pIdReferencia;
                    drDetalle["Descripcion"] = pDescripcion;
                    drDetalle["lote"] = "";
                    drDetalle["Cantidad"] = pCantidad;
                    drDetalle["Valor"] = pValor;
                    drDetalle["IVA"] = pIVA;
                    drDetalle["Descuento"] = pDescuento;
                    drDetalle["impoconsumo"] = pimpoconsumo;
                    drDetalle["ipc"] = pipc;
                    drDetalle["imp_ibua"] = pimp_ibua;
                    drDetalle["imp_icui"] = pimp_icui;
                    drDetalle["ID"] = "_" + Guid.NewGuid().ToString("N").Substring(0, 10);
                    dtAcarreo.Rows.Add(drDetalle);
                    pCantidad -= pCantidad;
                }

                // The same table is assigned back as the data source so the grid shows the rebuilt
                // rows.
                grdMateriales.DataSource = dtAcarreo;
            }
            catch (Exception exc)
            {
                frmErrores f = new frmErrores(exc);
                f.BringToFront();
                f.ShowDialog();
                f.Dispose();
            }
        }

        private void vwMateriales_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
        }

        /// <summary>
        /// The Delete key goes through the same confirmation and batch rules as eliminarregistro.
        /// </summary>
        private void vwMateriales_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                eliminarregistro();
            }
        }

        /// <summary>
        /// Deletes the focused row only while bbGuardar is enabled, and only after a Yes answer.
        /// </summary>
        private void eliminarregistro()
        {
            DataTable temporal = new DataTable();
            try
            {
                if (!bbGuardar.Enabled) return;
                DataRow drActual = vwMateriales.GetDataRow(vwMateriales.FocusedRowHandle);
                if (drActual == null) return;
                if (MessageBox.Show(string.Format("¿Esta seguro de eleminar el registro {0} ?", drActual["Descripcion"].ToString()), this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) return;
                temporal = grdMateriales.DataSource as DataTable;
                // Without batch handling, or for a reference that does not manage batches, only
                // the focused row is removed.
                if (drarolorLogin.ManejaLotes == "NO")
                {
                    temporal.Rows.Remove(drActual);
                    temporal.AcceptChanges();
                }
                else
                {
                    if (!clsReferencias.ManejaLotes(drActual["IdReferencia"].ToString()))
                    {
                        temporal.Rows.Remove(drActual);
                        temporal.AcceptChanges();
                    }
                    else
                    {
                        // For a batch-managed reference, its rows are taken in table order. With
                        // rows L1, L2 and L3: focusing L1 removes all three, focusing L3 removes
                        // only L3, and focusing L2 removes nothing, though Totalizar still runs.
                        List<DataRow> items = temporal.AsEnumerable().Where(w => w.Field<string>("IdReferencia") == drActual["IdReferencia"].ToString()).ToList();
                        int indice = items.IndexOf(drActual);
                        if (indice == 0)
                        {
                            foreach (DataRow drTemp in items) temporal.Rows.Remove(drTemp);
                        }
                        else
                        {
                            if (items.Count - 1 == indice) temporal.Rows.Remove(drActual);
                        }
                    }
                    temporal.AcceptChanges();
                }
                Totalizar();
            }
            catch (Exception exc)
            {
                frmErrores f = new frmErrores(exc);
                f.BringToFront();
                f.ShowDialog();
                f.Dispose();
            }
            finally
            {
                temporal.Dispose();
            }
        }

        /// <summary>
        /// Rejects a row with an empty reference, without error text, and a row with a quantity of
        /// zero or less. When batches are in use and the reference manages them, a non-empty lote
        /// must exist for that reference. An empty lote is accepted. An exception shows the error
        /// form without marking the row invalid.
        /// </summary>
        private void vwMateriales_ValidateRow(object sender, DevExpress.XtraGrid.Views.Base.ValidateRowEventArgs e)
        {
            DataRow drActual;
            try
            {
                drActual = vwMateriales.GetDataRow(vwMateriales.FocusedRowHandle);
                if (drActual == null) return;

                if (drActual["IdReferencia"].ToString() == "")
                {
                    e.Valid = false;
                    return;
                }
                if (decimal.Parse(drActual["Cantidad"].ToString()) <= 0)
                {
                    e.ErrorText = "La cantidad ingresada debe ser mayor a cero!";
                    e.Valid = false;
                    return;
                }
                if (drarolorLogin.ManejaLotes == "SI")
                {
                    if (clsReferencias.ManejaLotes(drActual["IdReferencia"].ToString()))
                    {
                        if (!string.IsNullOrEmpty(drActual["lote"].ToString().Trim()))
                        {
                            if (!clsLotes.ExisteLote(drActual["lote"].ToString(), drActual["IdReferencia"].ToString()))
                            {
                                e.ErrorText = "El lote seleccionado no existe, por favor verifique!";
                                e.Valid = false;
                                return;
                            }
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                frmErrores f = new frmErrores(exc);
                f.BringToFront();
                f.ShowDialog(this);
                f.Dispose();
            }
            finally
            {
                drActual = null;
            }
        }

        /// <summary>
        /// Ctrl+C copies the focused grid cell's display text. The key is marked handled even when
        /// that text is empty and nothing is copied.
        /// </summary>
        private void drarolorSalidas_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.C:
                    {
                        if (e.Control)
                        {
                            if (!string.IsNullOrEmpty(vwMateriales.GetFocusedDisplayText())) Clipboard.SetText(vwMateriales.GetFocusedDisplayText());
                            e.Handled = true;
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// With batch handling on, editing the reference cell is cancelled when the row's current
        /// reference manages batches. A batch-split or batch-assigned row therefore cannot have its
        /// code changed in place.
        /// </summary>
        private void vwMateriales_ShowingEditor(object sender, CancelEventArgs e)
        {
            try
            {
                if (drarolorLogin.ManejaLotes == "SI")
                {
                    if (vwMateriales.FocusedColumn.FieldName == "IdReferencia")
                    {
                        GridView view = sender as GridView;
                        if (view.FocusedRowHandle < 0) return;
                        DataRow drReferencia = vwMateriales.GetDataRow(vwMateriales.FocusedRowHandle);
                        if (drReferencia == null) return;
                        if (clsReferencias.ManejaLotes(drReferencia["IdReferencia"].ToString())) e.Cancel = true;
                    }
                }
            }
            catch (Exception exc)
            {
                frmErrores f = new frmErrores(exc);
                f.BringToFront();
                f.ShowDialog();
                f.Dispose();
            }
        }

        /// <summary>
        /// When the reference cell's text becomes "+", ignoring spaces, an Enter key is sent so the
        /// editor commits at once. CellValueChanged then sees "+" and opens the search dialog
        /// without the user pressing Enter.
        /// </summary>
        private void vwMateriales_CellValueChanging(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            
            if (e.Column.FieldName.ToLower() == "idreferencia")
            {
                if (e.Value.ToString().Trim() == "+")
                {
                    SendKeys.Send("{ENTER}");
                }
            }
        }

        /// <summary>
        /// When batch handling is on, each data row's lote cell gets its own lookup editor. It
        /// lists the lots that clsLotes.SeleccionarCombobox returns for that row's reference, with
        /// "lote" as both value and display. Negative row handles, such as the new-item row, keep
        /// the column's default editor.
        /// </summary>
        private void vwMateriales_CustomRowCellEdit(object sender, DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventArgs e)
        {
            try
            {
                if (drarolorLogin.ManejaLotes == "NO") return;
                if (e.Column.FieldName != "lote") return;
                if (e.RowHandle < 0) return;
                GridView view = sender as GridView;
                string referencia = view.GetRowCellValue(e.RowHandle, view.Columns["IdReferencia"]).ToString();
                List<string> listaparaeditor = new List<string>();
                AccRepositoryItemLookUpEdit riSerial = new AccRepositoryItemLookUpEdit(clsLotes.SeleccionarCombobox(referencia), "lote", listaparaeditor);
                riSerial.ValueMember = "lote";
                riSerial.DisplayMember = "lote";
                e.RepositoryItem = riSerial;
            }
            catch (Exception exc)
            {
                frmErrores f = new frmErrores(exc);
                f.BringToFront();
                f.ShowDialog(this);
                f.Dispose();
            }
        }

        /// <summary>
        /// Opens the lot master dialog for the focused row's reference, only when that reference
        /// exists.
        /// </summary>
        private void bblotes_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                DataRow drHija = vwMateriales.GetDataRow(vwMateriales.FocusedRowHandle);
                if (drHija == null) return;
                if (!clsReferencias.ExisteReferencia(drHija["IdReferencia"].ToString())) return;
                drarolorMaestroLotes r = new drarolorMaestroLotes("", drHija["IdReferencia"].ToString());
                r.BringToFront();
                r.StartPosition = FormStartPosition.CenterScreen;
                r.ShowDialog();
            }
            catch (Exception exc)
            {
                frmErrores f = new frmErrores(exc);
                f.BringToFront();
                f.ShowDialog(this);
                f.Dispose();
            }
        }
    }
}
