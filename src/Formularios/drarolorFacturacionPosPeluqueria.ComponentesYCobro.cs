/*
 * Runs the detail-line and checkout actions of a point-of-sale invoicing form whose lines live in
 * a DataTable bound to grdDetalle. The components action removes the selected product and its
 * hidden component rows, then rebuilds them from the choices made in per-level option dialogs.
 * Quick checkout saves the ticket, sends the rounded total as a single payment entry, checks the
 * cash-register opening and the invoicing resolution, and saves, prints and closes or resets the
 * form. The options menu sends a chosen action name to helpers such as reprinting, handing tables
 * over between waiters and splitting a bill onto another table. The guardaractivado flag keeps
 * checkout and bill splitting from running twice at once.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors;

namespace SELRAZO.Formularios
{
    public partial class drarolorFacturacionPosPeluqueria : Form
    {
        private void btnComponentes_Click(object sender, EventArgs e)
        {
            // dr is the grid's selected row; dtable first holds the optional components from the
            // lookup and later each option dialog's result; dtablefac is the grid's own bound
            // table, which rows are added to and removed from in place.
            DataRow dr;
            DataTable dtable = new DataTable();
            DataTable dtablefac = new DataTable();
            try
            {
            
                // Stops with no message when no cell or no bound row is selected.
                if (grdDetalle.CurrentCell == null) return;
                int _fila = grdDetalle.CurrentCell.RowIndex;
                if (grdDetalle.Rows[_fila].DataBoundItem == null) return;
                DataRowView drv = grdDetalle.Rows[_fila].DataBoundItem as DataRowView;
                dr = drv.Row;
                if (dr == null) return;
                // Component rows added by this method are stored with oculto=true, so selecting
                // one of those hidden rows does nothing. An empty value counts as "False", because
                // bool.Parse throws on an empty string.
                if (bool.Parse(dr["oculto"].ToString() == "" ? "False" : dr["oculto"].ToString())) return;
                // A line whose order has already been sent to the kitchen cannot be rebuilt. An
                // empty value again counts as false.
                bool _comandaenviada = bool.Parse(dr["comandaenviada"].ToString() == "" ? "False" : dr["comandaenviada"].ToString());
                if (_comandaenviada == true)
                {
                    MessageBox.Show(String.Format("No se puede modificar el producto {0} porque ya se le genero comanda!", dr["Descripcion"].ToString()), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // The invoice must save before any line is changed; a failed save ends the action
                // with the grid untouched.
                if (!GuardarFactura()) return;
                // idregistro links a product row to all of its component rows, so removing it and
                // adding it back below acts on the whole group.
                string _idregistro = dr["idregistro"].ToString();
                dtablefac = (DataTable)grdDetalle.DataSource;

                dtable = ReglasNegocio.clsReferencias.ConsultarOpcionales(dr["IdReferencia"].ToString());
                // References with no optional components skip the dialogs and only restore the
                // grid selection.
                if (dtable.Rows.Count > 0)
                {
                    DataRow _row, _row2;
                    DataTable dtOpcConsulta = dtable.Clone();
                    // Keeps one row for each distinct value of the Int64 "nivel" column, so levels
                    // 1, 1 and 2 give two rows and two dialogs. CopyToDataTable builds a new
                    // table, which lets dtable be cleared later without affecting this loop. The
                    // Count check above keeps CopyToDataTable from receiving an empty sequence,
                    // which would throw.
                    dtOpcConsulta = (from r in dtable.AsEnumerable()
                                     group r by r.Field<Int64>("nivel") into g
                                     select g.First()).CopyToDataTable();

                    for (int _nivel = 0; _nivel < dtOpcConsulta.Rows.Count; _nivel++)
                    {
                        // Opens one modal dialog for each level, passing the invoice number, the
                        // product, its registro id, its quantity and that level's number.
                        drarolorReferenciasArticulos objOpcionales = new drarolorReferenciasArticulos(txtNumero.Text,
                                                                                            dr["IdReferencia"].ToString(),
                                                                                            dr["Descripcion"].ToString(),
                                                                                            _idregistro,
                                                                                            decimal.Parse(dr["Cantidad"].ToString()),
                                                                                            drarolorReferenciasArticulos.Tipo.Opcionales,
                                                                                            int.Parse(dtOpcConsulta.Rows[_nivel]["nivel"].ToString()));
                        objOpcionales.StartPosition = FormStartPosition.CenterScreen;
                        objOpcionales.ShowDialog();

                        // Clears the previous table before the dialog's result replaces it; on the
                        // first pass this is the lookup table from ConsultarOpcionales.
                        if (dtable != null) dtable.Rows.Clear();
                        if (dtable != null) dtable.Columns.Clear();
                        dtable = objOpcionales.dtResultado;
                        // A null result adds nothing for this level. If the first level returns
                        // null, the removal and re-adding of the product under _nivel == 0 does
                        // not run, and later levels only append their components.
                        if (dtable != null)
                        {
                            // Happens once per click. It removes the old group, puts the main
                            // product back and adds its mandatory components before the optional
                            // ones from any level are appended.
                            if (_nivel == 0)
                            {
                                // The product's values are copied into fields before its row is
                                // removed below, so the rebuilt row can still use them.
                                LecturaItems_DescripcionRef = dr["Descripcion"].ToString();
                                LecturaItems_CodigoRef = dr["IdReferencia"].ToString();
                                LecturaItems_ID = dr["ID"].ToString();
                                LecturaItems_CantidadRef = decimal.Parse(dr["Cantidad"].ToString());
                                LecturaItems_Impoconsumo = decimal.Parse(dr["impoconsumo"].ToString());
                                LecturaItems_DescuentoRef = decimal.Parse(dr["Descuento"].ToString());
                                LecturaItems_EsServicio = bool.Parse(dr["tipo"].ToString() == "" ? "False" : dr["tipo"].ToString());
                                LecturaItems_Valor = decimal.Parse(dr["Valor"].ToString());
                                LecturaItems_IVA = (dr["IVA"].ToString() == "" ? decimal.Zero : decimal.Parse(dr["IVA"].ToString()));
                                LecturaItems_IPC = (dr["ipc"].ToString() == "" ? decimal.Zero : decimal.Parse(dr["ipc"].ToString()));
                                LecturaItems_Costo = decimal.Parse(dr["costo"].ToString());
                                LecturaItems_IdBodega = dr["idbodega"].ToString();

                                // With an empty idregistro nothing is deleted, so the product row
                                // is added a second time instead of replaced.
                                if (_idregistro != "")
                                {
                                    // Finds the product and every component that shares its
                                    // idregistro. Each one is deleted from the database through
                                    // EliminarProducto and removed from the bound table.
                                    DataRow[] _listRow = dtablefac.Select(string.Format("idregistro='{0}' ", _idregistro));
                                    foreach (DataRow itm in _listRow)
                                    {
                                        if (itm == null) return;
                                        dtablefac = grdDetalle.DataSource as DataTable;
                                        ReglasNegocio.clsFacturacion.EliminarProducto(itm["ID"].ToString(), txtNumero.Text, itm["IdReferencia"].ToString());
                                        dtablefac.Rows.Remove(itm);
                                        dtablefac.AcceptChanges();
                                    }
                                    grdDetalle.DataSource = dtablefac;
                                }

                                //QUEMAR LA PRIMEIRA VEZ
                                _row = dtablefac.NewRow();
                                // The rebuilt product row keeps its original ID and idregistro and
                                // is visible (oculto false) with estado "0". Because it is added
                                // at the end, it moves to the bottom of the grid.
                                _row["IdReferencia"] = LecturaItems_CodigoRef;
                                _row["Descripcion"] = LecturaItems_DescripcionRef;
                                _row["Cantidad"] = LecturaItems_CantidadRef;
                                _row["Valor"] = (LecturaItems_Valor);
                                _row["ipc"] = LecturaItems_IPC;
                                _row["impoconsumo"] = LecturaItems_Impoconsumo;
                                _row["IVA"] = LecturaItems_IVA;
                                _row["estado"] = "0";
                                _row["oculto"] = false;
                                _row["Descuento"] = LecturaItems_DescuentoRef;
                                _row["tipo"] = LecturaItems_EsServicio;
                                _row["ID"] = LecturaItems_ID;
                                _row["idregistro"] = _idregistro;
                                _row["costo"] = LecturaItems_Costo;
                                _row["idbodega"] = LecturaItems_IdBodega;

                                dtablefac.Rows.Add(_row);
                                grdDetalle.DataSource = dtablefac;
                                LimpiarControlesDetalle();

                                // Mandatory components of the reference are added as hidden rows
                                // with the same idregistro, so the next edit removes them together
                                // with the product.
                                DataTable dtable_Obligatorios = ReglasNegocio.clsReferencias.ConsultarObligatorios(_row["IdReferencia"].ToString());
                                for (int i = 0; i < dtable_Obligatorios.Rows.Count; i++)
                                {
                                    _row2 = dtablefac.NewRow();
                                    // Each component gets a new ID of "_" plus the first 15 of the
                                    // 32 hex digits of a GUID, 16 characters in all. The leading
                                    // underscore keeps it distinct from saved IDs.
                                    _row2["ID"] = "_" + Guid.NewGuid().ToString("N").Substring(0, 15);
                                    _row2["IdReferencia"] = dtable_Obligatorios.Rows[i]["idcomponente"].ToString();
                                    _row2["Descripcion"] = dtable_Obligatorios.Rows[i]["componente"].ToString();
                                    _row2["Cantidad"] = decimal.Parse(dtable_Obligatorios.Rows[i]["cantidad"].ToString());
                                    _row2["Valor"] = (decimal.Parse(dtable_Obligatorios.Rows[i]["valor"].ToString()));
                                    // The ipc value is looked up for each component rather than
                                    // taken from the lookup row.
                                    _row2["ipc"] = ReglasNegocio.clsReferencias.SeleccionarIPC(dtable_Obligatorios.Rows[i]["idcomponente"].ToString());
                                    _row2["impoconsumo"] = decimal.Parse(dtable_Obligatorios.Rows[i]["impoconsumo"].ToString());
                                    _row2["IVA"] = decimal.Parse(dtable_Obligatorios.Rows[i]["iva"].ToString());
                                    // If a component carries impoconsumo, its IVA is set to zero.
                                    // For example, impoconsumo 8 with iva 19 stores IVA 0.
                                    if (decimal.Parse(dtable_Obligatorios.Rows[i]["impoconsumo"].ToString()) > decimal.Zero) _row2["IVA"] = (decimal.Parse("0"));
                                    _row2["Descuento"] = decimal.Parse("0");
                                    _row2["estado"] = "0";
                                    // Components are hidden, not printed and undiscounted; their
                                    // cost comes from the costoreal column.
                                    _row2["imprimir"] = false;
                                    _row2["oculto"] = true;
                                    _row2["idregistro"] = _idregistro;
                                    _row2["costo"] = decimal.Parse(dtable_Obligatorios.Rows[i]["costoreal"].ToString());
                                    _row2["idbodega"] = dtable_Obligatorios.Rows[i]["idbodega"].ToString();

                                    dtablefac.Rows.Add(_row2);
                                }
                                grdDetalle.DataSource = dtablefac;
                                dtable_Obligatorios.Dispose();
                            }

                            // The components chosen in this level's dialog are appended with the
                            // same rules as the mandatory ones. This runs for every level that
                            // returned a result, including level 0.
                            for (int i = 0; i < dtable.Rows.Count; i++)
                            {
                                _row2 = dtablefac.NewRow();
                                _row2["ID"] = "_" + Guid.NewGuid().ToString("N").Substring(0, 15);
                                _row2["IdReferencia"] = dtable.Rows[i]["idcomponente"].ToString();
                                _row2["Descripcion"] = dtable.Rows[i]["componente"].ToString();
                                _row2["Cantidad"] = decimal.Parse(dtable.Rows[i]["cantidad"].ToString());
                                _row2["Valor"] = (decimal.Parse(dtable.Rows[i]["valor"].ToString()));
                                _row2["ipc"] = ReglasNegocio.clsReferencias.SeleccionarIPC(dtable.Rows[i]["idcomponente"].ToString());
                                _row2["impoconsumo"] = decimal.Parse(dtable.Rows[i]["impoconsumo"].ToString());
                                _row2["IVA"] = decimal.Parse(dtable.Rows[i]["iva"].ToString());
                                if (decimal.Parse(dtable.Rows[i]["impoconsumo"].ToString()) > decimal.Zero) _row2["IVA"] = (decimal.Parse("0"));
                                _row2["Descuento"] = decimal.Parse("0");
                                _row2["estado"] = "0";
                                _row2["imprimir"] = false;
                                _row2["oculto"] = true;
                                _row2["idregistro"] = _idregistro;
                                _row2["costo"] = decimal.Parse(dtable.Rows[i]["costoreal"].ToString());
                                _row2["idbodega"] = dtable.Rows[i]["idbodega"].ToString();

                                dtablefac.Rows.Add(_row2);
                            }
                            grdDetalle.DataSource = dtablefac;
                        }
                        objOpcionales.Dispose();
                    }
                    dtOpcConsulta.Dispose();
                    _row = null;
                    _row2 = null;
                    // The pre-invoice button runs once, after all levels are processed.
                    btnPreFactura.PerformClick();
                }
                grdDetalle.ClearSelection();
                // Restores the view by the old row index and not by row, so after the rebuild the
                // highlighted line can be a different item from the one that was edited.
                grdDetalle.FirstDisplayedScrollingRowIndex = _fila;
                grdDetalle.Refresh();
                grdDetalle.CurrentCell = grdDetalle.Rows[_fila].Cells["Descripcion"];
                grdDetalle.Rows[_fila].Selected = true;
            }
            catch (Exception ex)
            {
                // Any exception is shown in a modal error window and not rethrown.
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
            finally
            {
                // Releases the working tables whether the action finished, returned early or
                // failed.
                if (dtable != null) dtable.Dispose();
                dtablefac.Dispose();
            }
        }

        private void btnCobroRapido_Click(object sender, EventArgs e)
        {
            DataTable dtFacturar = new DataTable();
            DataTable dtConsecutivoFacturacion = new DataTable();
            DataTable dtFromDetail = new DataTable();
            DataTable dtResumCobro = new DataTable();
            try
            {
                // guardaractivado blocks a second checkout, or a bill split, while one is in
                // progress. The finally block clears it on every exit path.
                if (guardaractivado) return;
                guardaractivado = true;

                // chkespera is checked while GuardarTicket runs and unchecked only after it
                // succeeds.
                chkespera.Checked = true;
                if (!GuardarTicket()) return;
                chkespera.Checked = false;

                if (IdConsecutivo == "")
                {
                    MessageBox.Show("Debe seleccionar un consecutivo para poder continuar la facturación!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // This is the grid's live table, passed as the invoice detail to GuardarPOS.
                dtFacturar = ((DataTable)grdDetalle.DataSource);

                if (dtFacturar.Rows.Count == 0)
                {
                    MessageBox.Show("Debe ingresar almenos un artículo para facturar.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    grdDetalle.Focus();
                    return;
                }

                // The previous dates are kept so they can be restored if GuardarPOS returns no
                // number. The invoice is then dated at the moment of checkout, and the due date is
                // set to the same moment.
                DateTime _fechaant = dtmFecha;
                DateTime _fechacreacionant = dtmFechaCreacion;
                dtmFecha = DateTime.Now;
                dtmFechaCreacion = DateTime.Now;
                dtmFechaVencimiento = DateTime.Now;

                // On an invoice that has no number yet, a selected seller becomes the waiter
                // recorded on it.
                if (txtNumero.Text == "")
                {
                    if (!string.IsNullOrEmpty(gIdVendedor)) gIdMesero = gIdVendedor;
                }
                if (gIdMesero.Trim() == "")
                {
                    MessageBox.Show("Debe seleccionar un vendedor de la lista.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                string _numero = "";
                decimal _total = Totalizar();
                // Rounds the total to whole units, with halves going away from zero. For example,
                // 12345.5 becomes 12346 and 12345.4 becomes 12345.
                _total = Math.Round(_total, MidpointRounding.AwayFromZero);
                dtResumCobro = ReglasNegocio.clsFormasPago.SeleccionarFormasPagoFactura("", "F");
                // The whole rounded total is written to the payment method with code '10'. If that
                // code is absent, no method receives the total.
                DataRow[] drfpg = dtResumCobro.Select(string.Format("codigo='{0}'", "10"));
                if (dtResumCobro.Rows.Count > 0)
                {
                    if (drfpg.Length > 0) { drfpg[0]["Valor"] = _total; }
                }

                dtFromDetail = dtResumCobro.Clone();

                // Only methods with a positive value are copied to dtFromDetail, with their ID
                // cleared and change (Devuelta) set to 0. Null and empty values are first set to
                // 0, so they are left out.
                for (int i = 0; i < dtResumCobro.Rows.Count; i++)
                {
                    DataRow dr = dtResumCobro.Rows[i];
                    if (dr["Valor"] == null) dr["Valor"] = 0;
                    if (dr["Valor"].ToString() == "") dr["Valor"] = 0;
                    if (decimal.Parse(dr["Valor"].ToString()) <= decimal.Zero) continue;
                    if (dr["ID"].ToString().Length > 0) dr["ID"] = "";
                    dr["Devuelta"] = 0;
                    dtFromDetail.ImportRow(dr);
                }

                // When two or more methods carry a value, a zero-value row with code "10" named
                // EFECTIVO is added if none of them is code "10".
                if (dtFromDetail.Rows.Count > 1)
                {
                    bool existe = false;
                    for (int i = 0; i < dtFromDetail.Rows.Count; i++)
                    {
                        if (dtFromDetail.Rows[i]["Codigo"].ToString() == "10") existe = true;
                    }
                    if (!existe)
                    {
                        DataRow _row2 = dtFromDetail.NewRow();
                        _row2["Codigo"] = "10";
                        _row2["Descripcion"] = "EFECTIVO";
                        _row2["Valor"] = "0";
                        _row2["Devuelta"] = "0";
                        dtFromDetail.Rows.Add(_row2);
                        _row2 = null;
                    }
                }

                // A total that rounds to zero leaves no payment rows, so checkout ends here with
                // no message.
                if (dtFromDetail.Rows.Count == 0) return;

                // The logged-in user must have an open cash register for IdCaja before anything is
                // saved.
                if (ReglasNegocio.clsCajas.CajaAperturaUsuarioAbierta(IdUsuario, IdCaja) == "NO")
                {
                    MessageBox.Show(string.Format("EL usuario logueado en el sistema no ha realizado la apertura de caja , vaya al módulo de POS y realice la apertura de caja!"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // Keeps the number from before saving, which is empty for a new invoice; it is
                // later passed to ImprimirComanda.
                string _numerofac = txtNumero.Text;
                dtConsecutivoFacturacion = ReglasNegocio.clsConsecutivos.Seleccionar(IdConsecutivo);
                // The availability and expiry checks below stop the checkout; the range check
                // only shows a warning.
                if (!ReglasNegocio.clsConsecutivos.ConsecutivoFacDisponible(IdConsecutivo))
                {
                    MessageBox.Show("Señor usuario se ha superado el consecutivo de la resolución de facturación, por favor comuníquese con el administrador del sistema!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                string _hasta = dtConsecutivoFacturacion.Rows[0]["Hasta"].ToString().Trim();
                string _actual = dtConsecutivoFacturacion.Rows[0]["Actual"].ToString().Trim();
                // Both values are parsed as int, so a non-numeric or empty Actual or Hasta throws
                // and ends up in the error window.
                if (int.Parse(_actual) > int.Parse(_hasta))
                {
                    MessageBox.Show(string.Format("Señor usuario se ha superado el rango de facturación, por favor comuníquese con el administrador del sistema!"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }

                if (!string.IsNullOrWhiteSpace(dtConsecutivoFacturacion.Rows[0]["fechafinresolucion"].ToString()))
                {
                    // Compares dates as yyyyMMdd integers, which ignores the time of day. An end
                    // date on today's date is still accepted, while one from the day before gives
                    // a smaller number and stops the checkout.
                    if (int.Parse(DateTime.Parse(dtConsecutivoFacturacion.Rows[0]["fechafinresolucion"].ToString()).ToString("yyyyMMdd")) < int.Parse(DateTime.Now.ToString("yyyyMMdd")))
                    {
                        MessageBox.Show(string.Format("Señor usuario, la fecha de la resolución de facturación se encuentra vencida, por favor contacte a su contador para que genere una nueva resolución en la DIAN y posteriormente realice la configuración de la misma en el sistema."), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                }

                // GuardarPOS receives the detail table, the payment rows and the totals held in
                // the Totales_ fields, and returns the invoice number. An empty string means the
                // save did not happen.
                _numero = ReglasNegocio.clsFacturacion.GuardarPOS(IdConsecutivo, "", txtNumero.Text, "", chkAnulado.Checked, IdBodega, "",
                                                               txtIdCliente.Text, txtNombreCliente.Text, gIdMesero,
                                                               Totales_PorcDescuento, decimal.Zero, txtObservaciones.Text, IdCaja, dtFacturar,
                                                               dtmFechaVencimiento, dtmFecha, dtmFechaCreacion, dtFromDetail, strCodigoMesa, decimal.Parse("0"), "",
                                                               decimal.Zero, null, IdUsuario, "", Totales_PorcentajePropina, chkTrasmitido.Checked, Totales_TotalUnidades, Totales_TotalAntesDescuento,
                                                               Totales_TotalDescuento, Totales_ValorIVA, Totales_TotalImpoconsumo, Totales_TotalFactura, decimal.Zero, "", decimal.Zero, decimal.Zero,
                                                               decimal.Zero, decimal.Zero, "", "", false, false, gCantidadClientes, Totales_TotalPropina, "", "", Totales_IPC, decimal.Zero, decimal.Zero, gIdEstudiante);

                if (_numero == "")
                {
                    // Restores the dates set at the start of checkout. The due date keeps its new
                    // value.
                    dtmFecha = _fechaant;
                    dtmFechaCreacion = _fechacreacionant;
                    return;
                }
                txtNumero.Text = _numero;

                // Records the print in the reprint log, then prints the invoice and the kitchen
                // order.
                if (_numero != "") ReglasNegocio.clsFacturacion.GuardarReimpresion(_numero, IdUsuario);
                ImprimirFactura(txtNumero.Text, true);
                ImprimirComanda(_numerofac);
                // Outside self-service mode the form closes and, unless the bill is being split,
                // the table map or the table list is opened according to MapaMesasActivo.
                // Self-service mode instead clears the form for the next sale.
                if (drarolorLogin.EsAutoServicio != "1")
                {
                    this.Close();

                    if (!gsepararcuenta)
                    {
                        if (drarolorLogin.MapaMesasActivo == "1")
                        {

                            // The window class is created from its type name. If ValidaFormAbierto
                            // reports it as already open, it is only brought to the front.
                            Form eMapaMesas = (Form)Activator.CreateInstance(null, "SELRAZO.Formularios.drarolorMapaMesas").Unwrap();
                            if (!ReglasNegocio.General.ValidaFormAbierto(eMapaMesas))
                            {
                                eMapaMesas.StartPosition = FormStartPosition.CenterScreen;
                                eMapaMesas.BringToFront();
                                eMapaMesas.Show();
                            }
                            else
                                eMapaMesas.BringToFront();
                        }
                        else
                        {
                            Form eCargarMesas = (Form)Activator.CreateInstance(null, "SELRAZO.Formularios.drarolorCargarMesas").Unwrap();
                            if (!ReglasNegocio.General.ValidaFormAbierto(eCargarMesas))
                            {
                                eCargarMesas.StartPosition = FormStartPosition.CenterScreen;
                                eCargarMesas.BringToFront();
                                eCargarMesas.Show();
                            }
                            else
                                eCargarMesas.BringToFront();
                        }
                    }
                }
                else
                {
                    NuevaFactura();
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
                guardaractivado = false;
                dtFacturar.Dispose();
                dtResumCobro.Dispose();
                dtFromDetail.Dispose();
                dtConsecutivoFacturacion.Dispose();
            }
        }

        /// <summary>
        /// Frees the table in strCodigoMesa when the form closes, whichever way it closes.
        /// </summary>
        private void drarolorFacturacionPosBarP_FormClosed(object sender, FormClosedEventArgs e)
        {
            ReglasNegocio.clsVehiculos.LiberarMesa(strCodigoMesa);
        }

        private void btnMasOpciones_Click(object sender, EventArgs e)
        {
            // The options dialog returns the chosen action in TipoBoton, which is matched
            // case-insensitively by lowering it.
            drarolorOpcionesFacturador objOpciones = new drarolorOpcionesFacturador(IdCaja, IdUsuario, IdBodega);
            try
            {

                objOpciones.BringToFront();
                objOpciones.StartPosition = FormStartPosition.CenterScreen;
                objOpciones.ShowDialog();
                string TipoBoton = objOpciones.TipoBoton;
                // Each name calls its own helper, and unknown names do nothing. Only
                // "notascredito" and "notas" are handled inline.
                switch (TipoBoton.ToLower())
                {
                    case "copiafactura":
                        CopiaFactura();
                        break;
                    case "entregamesas":
                        EntregaMesas();
                        break;
                    case "cambiarmesa":
                        CambiarMesa();
                        break;
                    case "dividircuenta":
                        DividirCuenta();
                        break;
                    case "cambiarformaspago":
                        CambiarFormasPago();
                        break;
                    case "anularfactura":
                        Anular();
                        break;
                    case "tiempoenviocomanda":
                        TiempoEnvioComanda();
                        break;
                    case "productosagotados":
                        ProductosAgotados();
                        break;
                    case "abrircajonmonedero":
                        AbrirCajonMonedero();
                        break;
                    case "ingresocaja":
                        IngresoCaja();
                        break;
                    case "descuentoglobal":
                        DescuentoGlobal();
                        break;
                    case "descuentounitario":
                        DescuentoUnitario();
                        break;
                    case "reimprimircomanda":
                        ReimprimirComanda();
                        break;
                    case "abonoscartera":
                        AbonosACartera();
                        break;
                    case "ajuntarmesas":
                        AjuntarMesas();
                        break;
                    case "domicilios":
                        Domicilios();
                        break;
                    case "detallefactura":
                        DetalleFactura();
                        break;
                    case "ultimasfacturas":
                        UltimasFacturas();
                        break;
                    case "datosmesa":
                        DatosMesa();
                        break;
                    case "facturaelectronica":
                        FacturaElectronica();
                        break;
                    case "notascredito":
                        // The credit-notes window opens without blocking the form, and only if the
                        // user has permission for it and it is not already open.
                        drarolorNotasClientesPOS eNotasClientes = new drarolorNotasClientesPOS(IdCaja, IdUsuario);
                        if (!ReglasNegocio.General.ValidarPermisosFormulario(eNotasClientes)) return;
                        if (!SELRAZO.ReglasNegocio.General.ValidaFormAbierto(eNotasClientes))
                        {
                            eNotasClientes.StartPosition = FormStartPosition.CenterScreen;
                            eNotasClientes.BringToFront();
                            eNotasClientes.Show();
                        }
                        break;
                    case "notas":
                        // The notes dialog receives the current observations, and whatever it
                        // returns in gnota replaces them.
                        drarolorNotas eNotas = new drarolorNotas(txtObservaciones.Text);
                        eNotas.BringToFront();
                        eNotas.StartPosition = FormStartPosition.CenterScreen;
                        eNotas.ShowDialog();
                        txtObservaciones.Text = eNotas.gnota;
                        eNotas.Dispose();
                        break;
                    default:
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
                objOpciones.Dispose();
            }
        }
        /// <summary>
        /// Reprints a previously issued invoice. A user without the reprint permission can proceed
        /// only after another user logs in who has valid credentials and that permission.
        /// </summary>
        private void CopiaFactura()
        {
            try
            {
                drarolorLogin2 eLogin2;
                DataTable dtaux;
                if (!ReglasNegocio.clsUsuario.reimprimirfacturaspos(IdUsuario, ""))
                {
                    MessageBox.Show("Señor usuario usted no tiene permisos para reimprimir facturas!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    eLogin2 = new drarolorLogin2();
                    eLogin2.ShowDialog();
                    // Cancelling the login dialog, or leaving the user or the password blank, ends
                    // the action with no message.
                    if (eLogin2.IdUsuario.Trim() == "") return;
                    if (eLogin2.ClaveUsuario.Trim() == "") return;
                    // ValidarUsuario returns no rows when the credentials are wrong.
                    dtaux = ReglasNegocio.clsSeguridad.ValidarUsuario(eLogin2.IdUsuario, eLogin2.ClaveUsuario);
                    if (dtaux.Rows.Count == 0)
                    {
                        MessageBox.Show("Usuario o contraseña incorrectas, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        eLogin2.Dispose();
                        dtaux.Dispose();
                        return;
                    }
                    if (!ReglasNegocio.clsUsuario.reimprimirfacturaspos(eLogin2.IdUsuario, ""))
                    {
                        MessageBox.Show("El usuario ingresado no tiene permisos para reimprimir facturas.", "Permiso Inválido", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        eLogin2.Dispose();
                        dtaux.Dispose();
                        return;
                    }
                    eLogin2.Dispose();
                    dtaux.Dispose();
                }
                drarolorFacturacionPosDiaP objFacPosDel;
                // The search dialog returns the chosen invoice number, or an empty string when
                // none was chosen.
                objFacPosDel = new drarolorFacturacionPosDiaP(IdCaja, IdUsuario, drarolorFacturacionPosDiaP.Tipo.Imprimircopiafacturaposbar);
                objFacPosDel.StartPosition = FormStartPosition.CenterScreen;
                objFacPosDel.BringToFront();
                objFacPosDel.ShowDialog();
                string CodigoEncontrado = objFacPosDel.CodigoRetornado;
                objFacPosDel.Dispose();
                if (CodigoEncontrado == "") return;
                // The reprint is logged under the logged-in user, not under the user who
                // authorized it, and is printed as a copy (false).
                ReglasNegocio.clsFacturacion.GuardarReimpresion(CodigoEncontrado, drarolorLogin.IdUsuario);
                ImprimirFactura(CodigoEncontrado, false);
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
        /// Hands tables over between two waiters picked one after the other, then reloads the
        /// current invoice to show the change.
        /// </summary>
        private void EntregaMesas()
        {
            try
            {
                drarolorSeleccionarMesero objMesero = new drarolorSeleccionarMesero("Seleccione el mesero que va a entregar las mesas");
                objMesero.StartPosition = FormStartPosition.CenterScreen;
                objMesero.BringToFront();
                objMesero.ShowDialog();
                string _documento = objMesero.Documento;
                string _nombres = objMesero.Nombres;
                objMesero.Dispose();
                // Leaving either waiter unselected cancels the handover before anything is
                // changed.
                if (string.IsNullOrEmpty(_documento)) return;

                objMesero = new drarolorSeleccionarMesero("Seleccione el mesero que va a recibir las mesas");
                objMesero.StartPosition = FormStartPosition.CenterScreen;
                objMesero.BringToFront();
                objMesero.ShowDialog();
                string _documento2 = objMesero.Documento;
                string _nombres2 = objMesero.Nombres;
                objMesero.Dispose();
                if (string.IsNullOrEmpty(_documento2)) return;

                // The handover is recorded against this user's cash-register opening on IdCaja.
                string _idcajaapertura = ReglasNegocio.clsCajas.ConsultarIdCajaApertura(IdUsuario, IdCaja);

                drarolorEntregarMesas objentrega = new drarolorEntregarMesas(_documento, _nombres, _documento2, _nombres2, IdCaja, _idcajaapertura, IdUsuario);
                objentrega.StartPosition = FormStartPosition.CenterScreen;
                objentrega.BringToFront();
                objentrega.ShowDialog();
                objentrega.Dispose();
                CargarFactura(txtNumero.Text);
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
        /// Splits the current bill. The items chosen in the split dialog move to a new invoice on
        /// another table, and the items that stay are saved here.
        /// </summary>
        private void DividirCuenta()
        {
            DataTable dtFacturar = new DataTable();
            DataTable dtResumen = new DataTable();
            DataTable dtSeparar = new DataTable();
            DataTable dtSeparar2 = new DataTable();
            try
            {
                // Only an invoice that has already been saved, and so has a number, can be split.
                if (txtNumero.Text == "") return;

                if (guardaractivado) return;
                guardaractivado = true;

                chkespera.Checked = true;

                Totalizar();
                // Saves the current state first, so the split dialog reads up-to-date lines for
                // this invoice number.
                if (!GuardarFactura()) return;

                dtFacturar = (DataTable)grdDetalle.DataSource;

                drarolorSepararCuenta objSC = new drarolorSepararCuenta(txtNumero.Text);
                objSC.StartPosition = FormStartPosition.CenterScreen;
                objSC.ShowDialog();
                // gdtSeparar holds the items that move, and gdtFactura the items that stay. Either
                // one being null cancels the split.
                dtSeparar = objSC.gdtSeparar;
                dtResumen = objSC.gdtFactura;
                objSC.Dispose();

                if (dtSeparar == null) return;
                if (dtResumen == null) return;

                dtSeparar2 = dtSeparar.Clone();
                // Keeps a copy of the moving items with their original IDs, because the IDs in
                // dtSeparar are cleared further down.
                dtSeparar2 = dtSeparar.Copy();

                // The grid now shows only the items that stay, and this reduced invoice is saved.
                // If the save fails, the full detail is put back and the pre-invoice action runs
                // again.
                grdDetalle.DataSource = dtResumen;

                chkespera.Checked = true;

                Totalizar();
                if (!GuardarFactura())
                {
                    //Restaurar informacion
                    grdDetalle.DataSource = dtFacturar;
                    btnPreFactura.PerformClick();
                    return;
                }

                string gIdMesa = "";
                string _idcaja = "";
                string strNumeroOriginal = txtNumero.Text;

                // The destination table is picked from the map or from the list, depending on
                // MapaMesasActivo. An empty IdCaja means no table was chosen, and the full bill is
                // restored.
                if (drarolorLogin.MapaMesasActivo == "1")
                {

                    drarolorMapaMesas objMapaMesa = new drarolorMapaMesas("cambiomesa");
                    objMapaMesa.StartPosition = FormStartPosition.CenterScreen;
                    objMapaMesa.BringToFront();
                    objMapaMesa.ShowDialog();
                    _idcaja = objMapaMesa.IdCaja;
                    gIdMesa = objMapaMesa.CodigoMesa.ToUpper();
                    objMapaMesa.Dispose();
                }
                else
                {
                    drarolorCargarMesas objCargarMesas = new drarolorCargarMesas("cambiomesa");
                    objCargarMesas.StartPosition = FormStartPosition.CenterScreen;
                    objCargarMesas.BringToFront();
                    objCargarMesas.ShowDialog();
                    _idcaja = objCargarMesas.IdCaja;
                    gIdMesa = objCargarMesas.CodigoMesa.ToUpper();
                    objCargarMesas.Dispose();
                }
                if (_idcaja == "")
                {
                    //Restaurar informacion
                    grdDetalle.DataSource = dtFacturar;
                    btnPreFactura.PerformClick();
                    return;
                }

                // Opens a new invoicing window for the chosen table under this waiter, named "M. "
                // plus the table code.
                drarolorFacturacionPosBar eFacPosBarNueva = new drarolorFacturacionPosBar(gIdMesa, _idcaja, IdUsuario, gIdMesero,true,"");
                eFacPosBarNueva.Name = "M. " + gIdMesa;
                if (!ReglasNegocio.General.ValidaFormAbierto(eFacPosBarNueva))
                {
                    eFacPosBarNueva.BringToFront();
                    eFacPosBarNueva.StartPosition = FormStartPosition.CenterScreen;
                    eFacPosBarNueva.Show();
                    eFacPosBarNueva.CargarCliente(txtIdCliente.Text);
                    // Blank IDs and numbers make the moved items load onto the new invoice as new
                    // lines instead of references to this one.
                    for (int i = 0; i < dtSeparar.Rows.Count; i++)
                    {
                        dtSeparar.Rows[i]["ID"] = "";
                        dtSeparar.Rows[i]["Numero"] = "";
                    }
                    eFacPosBarNueva.CargarDetalle(dtSeparar);

                    // If the new invoice cannot be saved, its window is closed and the full bill
                    // is shown again. Otherwise each moved item that does not stay on this
                    // invoice (matched by its original ID in dtSeparar2) is deleted from it.
                    if (!eFacPosBarNueva.GuardarFactura())
                    {
                        eFacPosBarNueva.Close();
                        grdDetalle.DataSource = dtFacturar;
                        btnPreFactura.PerformClick();
                    }
                    else
                    {
                        bool existeproducto = false;
                        for (int i = 0; i < dtSeparar2.Rows.Count; i++)
                        {
                            existeproducto = false;
                            for (int j = 0; j < dtResumen.Rows.Count; j++)
                            {
                                if (dtSeparar2.Rows[i]["ID"].ToString() == dtResumen.Rows[j]["ID"].ToString()) existeproducto = true;
                            }
                            if (!existeproducto)
                                ReglasNegocio.clsFacturacion.EliminarProducto(dtSeparar2.Rows[i]["ID"].ToString(), strNumeroOriginal, dtSeparar2.Rows[i]["IdReferencia"].ToString());
                        }
                        // Reloads this invoice's lines from the database, so the grid reflects the
                        // deletions, and recalculates the totals.
                        grdDetalle.DataSource = ReglasNegocio.clsFacturacion.SeleccionarDetallePOS(txtNumero.Text);
                        Totalizar();
                    }
                }
                else
                {
                    // When the destination window is reported as already open, no items are moved
                    // and the full bill is restored.
                    MessageBox.Show("La mesa ya se encuentra abierta, por favor verifique de nuevo!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    grdDetalle.DataSource = dtFacturar;
                    btnPreFactura.PerformClick();
                    eFacPosBarNueva.Dispose();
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
                // Clears the guard and releases the working tables on every exit path.
                guardaractivado = false;
                if (dtSeparar != null) dtSeparar.Dispose();
                if (dtFacturar != null) dtFacturar.Dispose();
                if (dtResumen != null) dtResumen.Dispose();
                if (dtSeparar2 != null) dtSeparar2.Dispose();
            }
        }
    }
}
