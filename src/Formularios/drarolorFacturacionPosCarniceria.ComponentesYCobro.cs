/*
 * Handles three actions of a point-of-sale billing form whose lines live in the DataTable bound to
 * grdDetalle. The components action rebuilds a selected line as a visible parent row followed by
 * hidden mandatory and optional component rows, all sharing one idregistro. The quick-checkout
 * action saves the ticket, then checks seller, payment methods, cash register, numbering
 * resolution and discount justification. It then posts the sale, may generate and transmit the
 * electronic document, prints, and moves on to the table screens or a new invoice. The options
 * action dispatches to the extra operation picked in a dialog, and FacturaElectronica sets the
 * IdConsecutivo that checkout later reads.
 */
using System;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using SELRAZO.AccesoDatos;
using SELRAZO.ReglasNegocio;

namespace SELRAZO.Formularios
{
    public partial class drarolorFacturacionPosCarniceria : Form
    {
        #region "eventos formulario"

        /// <summary>
        /// Rebuilds the selected grid line with its components. It opens one dialog for each
        /// distinct option level. After the first accepted level, it deletes the line and every row
        /// sharing its idregistro, re-adds the parent and appends the mandatory components. Each
        /// accepted level then appends the optional rows chosen in its dialog. Finally it triggers
        /// btnPreFactura and reselects the original row position.
        /// </summary>
        private void btnComponentes_Click(object sender, EventArgs e)
        {
            DataRow dtr;
            DataTable dtbtemporal = new DataTable();
            DataTable dt = new DataTable();

            try
            {
                // Leaves quietly when no cell is current or the current row is not bound to a
                // DataRowView, for example the grid's new-row placeholder.
                if (grdDetalle.CurrentCell == null) return;
                int rowix = grdDetalle.CurrentCell.RowIndex;
                if (grdDetalle.Rows[rowix].DataBoundItem == null) return;
                dtr = (grdDetalle.Rows[rowix].DataBoundItem as DataRowView).Row;

                if (dtr == null) return;

                // Rows with oculto true are component rows added by this method, so they cannot be
                // opened for components themselves. An empty value counts as False.
                if (bool.Parse(dtr["oculto"].ToString() == "" ? "False" : dtr["oculto"].ToString())) return;

                // A line whose comanda was already sent cannot be changed. An empty value counts
                // as not sent.
                bool? comandaenviada = bool.Parse(dtr["comandaenviada"].ToString() == "" ? "False" : dtr["comandaenviada"].ToString());
                if (comandaenviada != null && (bool)comandaenviada)
                {
                    MessageBox.Show(string.Format("No se puede modificar el producto {0} porque ya se le genero comanda!", dtr["Descripcion"]), Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // The invoice is saved before anything is deleted or added. If saving fails, the
                // grid is left untouched.
                if (!GuardarFactura()) return;
                // idregistro ties a parent line to all of its component rows: every row added
                // below gets this value, and the delete step uses it to drop the previous set.
                string registro = dtr["idregistro"].ToString();

                dt = (DataTable)grdDetalle.DataSource;

                // When the reference has no optional components the whole rebuild is skipped and
                // only the selection is restored.
                dtbtemporal = clsReferencias.ConsultarOpcionales(dtr["IdReferencia"].ToString());
                if (dtbtemporal.Rows.Count > 0)
                {
                    // Keeps the first row of each nivel so one dialog opens per level; levels 1,
                    // 1, 2 give two dialogs. Field<long> requires the column to be Int64,
                    // otherwise the cast throws and the error form is shown.
                    DataTable dtbtemporaldistinct = dtbtemporal.Clone();
                    dtbtemporaldistinct = dtbtemporal.AsEnumerable()
                        .GroupBy(r => r.Field<long>("nivel"))
                        .Select(g => g.First()).CopyToDataTable();

                    for (int i = 0; i < dtbtemporaldistinct.Rows.Count; i++)
                    {
                        // Each dialog gets the invoice number, reference, description, registro,
                        // line quantity and the current level, and fills dtResultado with the
                        // chosen components.
                        drarolorReferenciasArticulos refArticulo = new drarolorReferenciasArticulos(txtNumero.Text, dtr["IdReferencia"].ToString(), dtr["Descripcion"].ToString(), registro, decimal.Parse(dtr["Cantidad"].ToString()), drarolorReferenciasArticulos.Tipo.Opcionales, int.Parse(dtbtemporaldistinct.Rows[i]["nivel"].ToString()));
                        refArticulo.StartPosition = FormStartPosition.CenterScreen;
                        refArticulo.ShowDialog();
                        // Cancelling at any level restores the selection and exits. Rows already
                        // added for earlier levels stay in the grid, and btnPreFactura is not
                        // triggered.
                        if (refArticulo.gcancelar)
                        {
                            grdDetalle.ClearSelection();
                            grdDetalle.FirstDisplayedScrollingRowIndex = rowix;
                            grdDetalle.Refresh();
                            grdDetalle.CurrentCell = grdDetalle.Rows[rowix].Cells["Descripcion"];
                            grdDetalle.Rows[rowix].Selected = true;
                            return;
                        }

                        // The previous contents are cleared before dtbtemporal is pointed at this
                        // level's dialog result.
                        if (dtbtemporal != null) dtbtemporal.Rows.Clear();
                        if (dtbtemporal != null) dtbtemporal.Columns.Clear();

                        // A null result adds nothing for this level, and the dialog is still
                        // disposed.
                        dtbtemporal = refArticulo.dtResultado;
                        if (dtbtemporal != null)
                        {
                            // Only level index 0 with a non-null result rebuilds the parent row
                            // and adds mandatory components. Later levels only append their
                            // optional rows.
                            if (i == 0)
                            {
                                #region "Tomar Valores del ítem de la grilla"
                                // The values are copied into fields first because the row dtr
                                // points to carries the same idregistro and is removed by the
                                // delete loop below.
                                LecturaItems_DescripcionRef = dtr["Descripcion"].ToString();
                                LecturaItems_CodigoRef = dtr["IdReferencia"].ToString();
                                LecturaItems_ID = dtr["ID"].ToString();

                                LecturaItems_CantidadRef = decimal.Parse(dtr["Cantidad"].ToString());
                                LecturaItems_Impoconsumo = decimal.Parse(dtr["impoconsumo"].ToString());
                                LecturaItems_DescuentoRef = decimal.Parse(dtr["Descuento"].ToString());
                                LecturaItems_EsServicio = bool.Parse(dtr["tipo"].ToString() == "" ? "False" : dtr["tipo"].ToString());
                                LecturaItems_Valor = decimal.Parse(dtr["Valor"].ToString());
                                // IVA, ipc, icui and ibua fall back to 0 when empty. Cantidad,
                                // impoconsumo, Descuento, Valor and costo are parsed directly, so
                                // an empty value throws and reaches the catch.
                                LecturaItems_IVA = dtr["IVA"].ToString() == "" ? 0 : decimal.Parse(dtr["IVA"].ToString());
                                LecturaItems_IPC = dtr["ipc"].ToString() == "" ? 0 : decimal.Parse(dtr["ipc"].ToString());
                                LecturaItems_ICUI = dtr["icui"].ToString() == "" ? 0 : decimal.Parse(dtr["icui"].ToString());
                                LecturaItems_IBUA = dtr["ibua"].ToString() == "" ? 0 : decimal.Parse(dtr["ibua"].ToString());
                                LecturaItems_Costo = decimal.Parse(dtr["costo"].ToString());
                                LecturaItems_IdBodega = dtr["idbodega"].ToString();

                                // Deletion only happens when the line has a non-empty idregistro.
                                if (registro != "")
                                {
                                    // Selects the parent and any earlier component rows by
                                    // idregistro. Each is deleted from the stored invoice and
                                    // removed from the grid table, and AcceptChanges commits the
                                    // table after every removal.
                                    DataRow[] dtr1 = dt.Select(string.Format("idregistro='{0}' ", registro));
                                    foreach (DataRow dtro in dtr1)
                                    {
                                        if (dtro == null) return;

                                        dt = grdDetalle.DataSource as DataTable;
                                        clsFacturacion.EliminarProducto(dtro["ID"].ToString(), txtNumero.Text, dtro["IdReferencia"].ToString());
                                        dt.Rows.Remove(dtro);
                                        dt.AcceptChanges();
                                    }

                                    grdDetalle.DataSource = dt;
                                }

                                //grdDetalle show.
                                dtr = dt.NewRow();
                                // The new parent keeps the old ID and idregistro. With estado "0"
                                // and oculto false it stays visible and can be opened for
                                // components again.
                                dtr["IdReferencia"] = LecturaItems_CodigoRef;
                                dtr["Descripcion"] = LecturaItems_DescripcionRef;
                                dtr["Cantidad"] = LecturaItems_CantidadRef;
                                dtr["Valor"] = LecturaItems_Valor;
                                dtr["ipc"] = LecturaItems_IPC;
                                dtr["icui"] = LecturaItems_ICUI;
                                dtr["ibua"] = LecturaItems_IBUA;
                                dtr["impoconsumo"] = LecturaItems_Impoconsumo;
                                dtr["IVA"] = LecturaItems_IVA;
                                dtr["estado"] = "0";
                                dtr["oculto"] = false;
                                dtr["Descuento"] = LecturaItems_DescuentoRef;
                                dtr["tipo"] = LecturaItems_EsServicio;
                                dtr["ID"] = LecturaItems_ID;
                                dtr["idregistro"] = registro;
                                dtr["costo"] = LecturaItems_Costo;
                                dtr["idbodega"] = LecturaItems_IdBodega;

                                dt.Rows.Add(dtr);

                                grdDetalle.DataSource = dt;
                                LimpiarControlesDetalle();
                                #endregion
                                #region "Consultar los ítems obligatorios"
                                // The mandatory components of the reference are added once, on the
                                // first level only, so repeating levels do not duplicate them.
                                DataTable dtbobligatorios = clsReferencias.ConsultarObligatorios(dtr["IdReferencia"].ToString());
                                for (int j = 0; j < dtbobligatorios.Rows.Count; j++)
                                {
                                    DataRow drn = dt.NewRow();
                                    // Component IDs are "_" followed by the first 15 hex digits of
                                    // a new GUID, 16 characters in all. The leading underscore
                                    // keeps them apart from the IDs copied from the original line.
                                    drn["ID"] = "_" + Guid.NewGuid().ToString("N").Substring(0, 15);
                                    drn["IdReferencia"] = dtbobligatorios.Rows[j]["idcomponente"].ToString();
                                    drn["Descripcion"] = dtbobligatorios.Rows[j]["componente"].ToString();
                                    // Quantity, value, impoconsumo, IVA and cost come from the
                                    // component query. An empty value in any of them throws.
                                    drn["Cantidad"] = decimal.Parse(dtbobligatorios.Rows[j]["cantidad"].ToString());
                                    drn["Valor"] = decimal.Parse(dtbobligatorios.Rows[j]["valor"].ToString());
                                    drn["impoconsumo"] = decimal.Parse(dtbobligatorios.Rows[j]["impoconsumo"].ToString());
                                    drn["IVA"] = decimal.Parse(dtbobligatorios.Rows[j]["iva"].ToString());
                                    // IVA is forced to 0 whenever impoconsumo is positive:
                                    // impoconsumo 8 with iva 19 stores IVA 0 and impoconsumo 8.
                                    if (decimal.Parse(dtbobligatorios.Rows[j]["impoconsumo"].ToString()) > 0) drn["IVA"] = decimal.Parse("0");

                                    drn["Descuento"] = decimal.Parse("0");
                                    // ipc, icui and ibua are looked up per component code rather
                                    // than read from the query result.
                                    drn["ipc"] = clsReferencias.SeleccionarIPC(dtbobligatorios.Rows[j]["idcomponente"].ToString());
                                    drn["icui"] = clsReferencias.SeleccionarICUI(dtbobligatorios.Rows[j]["idcomponente"].ToString());
                                    drn["ibua"] = clsReferencias.SeleccionarIBUA(dtbobligatorios.Rows[j]["idcomponente"].ToString());

                                    drn["estado"] = "0";
                                    drn["imprimir"] = false;

                                    // Component rows are hidden and marked not to print. They are
                                    // joined to their parent only through idregistro.
                                    drn["oculto"] = true;
                                    drn["idregistro"] = registro;
                                    drn["costo"] = decimal.Parse(dtbobligatorios.Rows[j]["costoreal"].ToString());
                                    drn["idbodega"] = dtbobligatorios.Rows[j]["idbodega"].ToString();

                                    dt.Rows.Add(drn);
                                }

                                grdDetalle.DataSource = dt;
                                #endregion

                                dtbobligatorios.Dispose();
                            }
                            #region "grdDetalle show opcionales"

                            // Appends this level's chosen optionals with the same field rules as
                            // the mandatory rows, including IVA dropping to 0 when impoconsumo is
                            // positive.
                            for (int j = 0; j < dtbtemporal.Rows.Count; j++)
                            {
                                DataRow drn = dt.NewRow();
                                drn["ID"] = "_" + Guid.NewGuid().ToString("N").Substring(0, 15);
                                drn["IdReferencia"] = dtbtemporal.Rows[j]["idcomponente"].ToString();
                                drn["Descripcion"] = dtbtemporal.Rows[j]["componente"].ToString();
                                drn["Cantidad"] = decimal.Parse(dtbtemporal.Rows[j]["cantidad"].ToString());
                                drn["Valor"] = decimal.Parse(dtbtemporal.Rows[j]["valor"].ToString());
                                drn["impoconsumo"] = decimal.Parse(dtbtemporal.Rows[j]["impoconsumo"].ToString());
                                drn["IVA"] = decimal.Parse(dtbtemporal.Rows[j]["iva"].ToString());

                                drn["ipc"] = clsReferencias.SeleccionarIPC(dtbtemporal.Rows[j]["idcomponente"].ToString());
                                drn["icui"] = clsReferencias.SeleccionarICUI(dtbtemporal.Rows[j]["idcomponente"].ToString());
                                drn["ibua"] = clsReferencias.SeleccionarIBUA(dtbtemporal.Rows[j]["idcomponente"].ToString());
                                if (decimal.Parse(dtbtemporal.Rows[j]["impoconsumo"].ToString()) > 0) drn["IVA"] = decimal.Parse("0");

                                drn["Descuento"] = decimal.Parse("0");
                                drn["estado"] = "0";
                                drn["imprimir"] = false;
                                drn["oculto"] = true;
                                drn["idregistro"] = registro;
                                drn["costo"] = decimal.Parse(dtbtemporal.Rows[j]["costoreal"].ToString());
                                drn["idbodega"] = dtbtemporal.Rows[j]["idbodega"].ToString();

                                dt.Rows.Add(drn);
                            }

                            grdDetalle.DataSource = dt;
                            #endregion
                        }
                        refArticulo.Dispose();
                    }

                    dtbtemporaldistinct.Dispose();
                    dtr = null;
                    // Runs after every level has been accepted, triggering the btnPreFactura click
                    // handler.
                    btnPreFactura.PerformClick();
                }

                // rowix is the index captured before rows were removed and added, so this
                // reselects the same grid position, with its Descripcion cell made current.
                grdDetalle.ClearSelection();
                grdDetalle.FirstDisplayedScrollingRowIndex = rowix;
                grdDetalle.Refresh();
                grdDetalle.CurrentCell = grdDetalle.Rows[rowix].Cells["Descripcion"];
                grdDetalle.Rows[rowix].Selected = true;
            }
            catch (Exception ex)
            {
                // Any exception in the rebuild is shown modally in frmErrores. The finally block
                // still runs afterwards.
                frmErrores frmerror = new frmErrores(ex);
                frmerror.BringToFront();
                frmerror.ShowDialog(this);
                frmerror.Dispose();
                return;
            }
            finally
            {
                // At this point dtbtemporal holds the last dialog result, or the options query
                // when no dialog replaced it.
                if (dtbtemporal != null) dtbtemporal.Dispose();
                dt.Dispose();
            }
        }

        /// <summary>
        /// Quick checkout. It saves the ticket, then checks in turn: items, seller, payment rows,
        /// open cash register, numbering resolution and optional discount justification. It then
        /// posts the sale with GuardarPOS, whose non-empty return is the new invoice number. It may
        /// then generate and transmit the electronic document, prints invoice and comanda, and
        /// either leaves for the table screens or starts a new invoice.
        /// </summary>
        private void btnCobroRapido_Click(object sender, EventArgs e)
        {
            DataTable dte = new DataTable();
            DataTable dtc = new DataTable();
            DataTable dtctemp = new DataTable();
            DataTable dtConsecutivos = new DataTable();
            try
            {
                // guardaractivado blocks a second checkout while one is running. The finally block
                // clears it on every exit path, including each early return.
                if (guardaractivado) return;
                guardaractivado = true;

                // Guardar antes de facturar
                chkespera.Checked = true;                
                // The ticket is saved with chkespera checked. If saving fails, checkout stops
                // before any total is computed.
                if (!GuardarTicket()) return;

                // Marcar para formato de cobro rapido
                chkespera.Checked = false;

                // dte is the table bound to the grid and is passed whole to GuardarPOS as the
                // invoice lines.
                dte = (DataTable)grdDetalle.DataSource;
                if (dte.Rows.Count == 0)
                {
                    MessageBox.Show("Debe ingresar almenos un artículo para facturar.", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    grdDetalle.Focus();
                    return;
                }

                // The previous dates are kept so they can be restored when GuardarPOS returns an
                // empty result.
                DateTime fecha = dtmFecha;
                DateTime fechacre = dtmFechaCreacion;

                dtmFecha = DateTime.Now;
                dtmFechaCreacion = DateTime.Now;
                dtmFechaVencimiento = DateTime.Now;

                // Only for an invoice without a number does the logged seller, when set, become
                // the waiter sent as seller.
                if (txtNumero.Text == "")
                {
                    if (!string.IsNullOrEmpty(gIdVendedor)) gIdMesero = gIdVendedor;
                }

                #region "Validar vendedor"

                // A blank seller stops checkout. gIdMesero must not be null here.
                if (gIdMesero.Trim() == "")
                {
                    MessageBox.Show("Debe seleccionar un vendedor de la lista.", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                #endregion

                string strResultado = "";

                #region "Totales"
                // Calcular el total de la factura
                decimal total = Totalizar();
                // Rounds to whole units, halves away from zero: 1234.5 becomes 1235 and 1234.49
                // becomes 1234.
                total = Math.Round(total, MidpointRounding.AwayFromZero);

                // The payment row with codigo "10", which the code below labels EFECTIVO, receives
                // the full rounded total. The other rows keep whatever Valor the query returned.
                dtc = clsFormasPago.SeleccionarFormasPagoFactura("", "F");

                DataRow[] dtcr = dtc.Select(string.Format("codigo='{0}'", "10"));
                if (dtc.Rows.Count > 0)
                {
                    if (dtcr.Length > 0)
                    {
                        dtcr[0]["Valor"] = total;
                    }
                }

                dtctemp = dtc.Clone();
                DataRow dtcrow;
                // Only rows with a positive Valor are kept. Null or empty values become 0 and are
                // skipped. Kept rows get an empty ID and Devuelta 0 before being copied into
                // dtctemp.
                for (int i = 0; i < dtc.Rows.Count; i++)
                {
                    dtcrow = dtc.Rows[i];
                    if (dtcrow["Valor"] == null) dtcrow["Valor"] = 0;
                    if (dtcrow["Valor"].ToString() == "") dtcrow["Valor"] = 0;
                    if (decimal.Parse(dtcrow["Valor"].ToString()) <= 0) continue;

                    if (dtcrow["ID"].ToString().Length > 0) dtcrow["ID"] = "";
                    dtcrow["Devuelta"] = 0;
                    dtctemp.ImportRow(dtcrow);
                }

                // Verificar que la forma de pago efectivo esté
                if (dtctemp.Rows.Count > 1)
                {
                    // When more than one payment row has a value and none is cash, a cash row with
                    // value 0 is added.
                    bool efectivo = false;
                    for (int i = 0; i < dtctemp.Rows.Count; i++)
                    {
                        if (dtctemp.Rows[i]["Codigo"].ToString() == "10") efectivo = true;
                    }

                    if (efectivo == false)
                    {
                        DataRow drctemp = dtctemp.NewRow();
                        drctemp["Codigo"] = "10";
                        drctemp["Descripcion"] = "EFECTIVO";
                        drctemp["Valor"] = "0";
                        drctemp["Devuelta"] = "0";
                        dtctemp.Rows.Add(drctemp);
                    }
                }

                // With no payable row, checkout ends silently.
                if (dtctemp.Rows.Count == 0) return;
                #endregion

                #region "Verificar Caja"

                // Checkout requires an opened cash register for this user and IdCaja. Anything
                // other than "NO" counts as open.
                if (clsCajas.CajaAperturaUsuarioAbierta(IdUsuario, IdCaja) == "NO")
                {
                    MessageBox.Show(string.Format("EL usuario logueado en el sistema no ha realizado la apertura de caja , vaya al módulo de POS y realice la apertura de caja!"), Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                #endregion
                #region "Datos del consecutivo"
                // Starts from IdConsecutivo, which FacturaElectronica may have changed. The
                // configured idconsecutivo replaces it only when consecutivopredeterminado is
                // "SI", the client id equals that fixed value and the configured value is not
                // empty.
                string idconsecutivo = IdConsecutivo;
                if (clsConfiguracion.SeleccionarValor("consecutivopredeterminado").Trim() == "SI")
                {
                    if (txtIdCliente.Text == "222222222222")
                    {
                        string consecutivopredeterminado = clsConfiguracion.SeleccionarValor("idconsecutivo").Trim();
                        if (!string.IsNullOrEmpty(consecutivopredeterminado)) idconsecutivo = consecutivopredeterminado;
                    }
                }

                // Only row 0 of the numbering query is used. An empty result throws when that row
                // is read and ends in the catch.
                dtConsecutivos = clsConsecutivos.Seleccionar(idconsecutivo);
                // The checks on availability and expiry stop the checkout; the range check only
                // warns the user.
                if (!clsConsecutivos.ConsecutivoFacDisponible(idconsecutivo))
                {
                    MessageBox.Show("Señor usuario se ha superado el consecutivo de la resolución de facturación, por favor comuníquese con el administrador del sistema!", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // Empty flags count as False. Both flags are read again after saving when the
                // electronic branch runs.
                bool transmitefe = bool.Parse(dtConsecutivos.Rows[0]["transmitefe"].ToString() == "" ? "False" : dtConsecutivos.Rows[0]["transmitefe"].ToString());
                bool fepos = bool.Parse(dtConsecutivos.Rows[0]["fepos"].ToString() == "" ? "False" : dtConsecutivos.Rows[0]["fepos"].ToString());

                string hasta = dtConsecutivos.Rows[0]["Hasta"].ToString().Trim();
                string actual = dtConsecutivos.Rows[0]["Actual"].ToString().Trim();

                // Actual 1001 against Hasta 1000 shows the warning and checkout goes on.
                // Non-numeric values throw.
                if (int.Parse(actual) > int.Parse(hasta))
                {
                    MessageBox.Show(string.Format("Señor usuario se ha superado el rango de facturación, por favor comuníquese con el administrador del sistema!"), Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }

                if (!string.IsNullOrWhiteSpace(dtConsecutivos.Rows[0]["fechafinresolucion"].ToString()))
                {
                    // Both dates become yyyyMMdd integers, so the comparison ignores time of day
                    // and checkout is still allowed on the end date itself.
                    var fechaFin = DateTime.Parse(dtConsecutivos.Rows[0]["fechafinresolucion"].ToString()).ToString("yyyyMMdd");
                    var fechaActual = DateTime.Now.ToString("yyyyMMdd");
                    if (int.Parse(fechaFin) < int.Parse(fechaActual)) // Facturación vencida!                
                    {
                        MessageBox.Show("Señor usuario, la fecha de la resolución de facturación se encuentra vencida, por favor contacte a su contador para que genere una nueva resolución en la DIAN y posteriormente realice la configuración de la misma en el sistema.", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                }
                #endregion
                // The number before saving is kept for the comanda print, because txtNumero is
                // overwritten with the saved invoice number.
                string comandanombre = txtNumero.Text;
                // Actualizar la factura con los totales generados anteriormente

                string idsede = "";
                if (cmbSede.SelectedValue != null) idsede = cmbSede.SelectedValue.ToString();

                //Begin - Observaciones los descuentos
                string observacionDescuentos = "";
                bool tieneDescuento = false;
                bool mostrarPopUp = false;

                // A justification prompt is required only when observaciondescuento is exactly
                // "1".
                string obsdesc = clsConfiguracion.SeleccionarValor("observaciondescuento").Trim();
                if (!string.IsNullOrEmpty(obsdesc))
                {
                    if (obsdesc == "1")
                    {
                        mostrarPopUp = true;
                    }
                }

                #region Validación de descuentos

                // A discount exists when there is a global percentage, or else when any line has
                // Descuento above 0. A DBNull Descuento makes Convert.ToDecimal throw.
                if (Totales_PorcDescuento > 0)
                {
                    tieneDescuento = true;
                }
                else
                {
                    foreach (DataRow filaProducto in dte.Rows)
                    {
                        if (Convert.ToDecimal(filaProducto["Descuento"]) > 0)
                        {
                            tieneDescuento = true;
                            break;
                        }
                    }
                }

                if (tieneDescuento && mostrarPopUp)
                {
                    // An empty justification aborts checkout before anything is posted, leaving
                    // the ticket saved earlier as is.
                    drarolorInputBox inputBox = new drarolorInputBox(this.Text, "Ingrese la justificación del descuento aplicado");
                    inputBox.ShowDialog();

                    if (string.IsNullOrEmpty(inputBox.Valor))
                    {
                        MessageBox.Show("Debe ingresar una justificación para el descuento aplicado.", "Advertencia", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        inputBox.Dispose();

                        return;
                    }
                    else
                    {
                        observacionDescuentos = inputBox.Valor;
                        inputBox.Dispose();
                    }
                }
                #endregion
                //End - Observaciones los descuentos


                strResultado = clsFacturacion.GuardarPOS(idconsecutivo, "", txtNumero.Text, "", chkAnulado.Checked,
                                                        IdBodega, "", txtIdCliente.Text, txtNombreCliente.Text, gIdMesero, Totales_PorcDescuento,
                                                        0, txtObservaciones.Text, IdCaja, dte, dtmFechaVencimiento, dtmFecha, dtmFechaCreacion, dtctemp,
                                                        strCodigoMesa, decimal.Parse("0"), "", 0, null, IdUsuario,
                                                        idsede, Totales_PorcentajePropina, chkTrasmitido.Checked, Totales_TotalUnidades,
                                                        Totales_TotalAntesDescuento, Totales_TotalDescuento, Totales_ValorIVA, Totales_TotalImpoconsumo, Totales_TotalFactura,
                                                        0, "", 0, 0, 0, 0, "", "", false, false, gCantidadClientes, Totales_TotalPropina, "", "", Totales_IPC, Totales_ICUI,
                                                        Totales_IBUA, gIdEstudiante);

                //Begin - Observaciones los descuentos
                if (tieneDescuento && mostrarPopUp && !string.IsNullOrEmpty(strResultado) && !string.IsNullOrEmpty(observacionDescuentos))
                {
                    // Runs after GuardarPOS only when it returned an invoice number. It writes the
                    // justification to Facturas1 for that number as typed parameters.
                    using (var clientes = new clsAccesoDatos())
                    {
                        string sql = "UPDATE Facturas1 SET ObservacionesDesc = @ObservacionesDesc WHERE Numero = @Numero";
                        SqlParameter[] param = new SqlParameter[]
                        {
                            new SqlParameter("@ObservacionesDesc", SqlDbType.VarChar) { Value = observacionDescuentos },
                            new SqlParameter("@Numero", SqlDbType.VarChar) { Value = strResultado }
                        };
                        clientes.EjecutarComando(sql, param);
                    }
                }
                //End - Observaciones los descuentos

                dtcr = null;
                dtcrow = null;

                // Reconfigurar las variables de fechas
                if (strResultado == "")
                {
                    // On an empty result the earlier dates come back, and nothing is printed or
                    // transmitted.
                    dtmFecha = fecha;
                    dtmFechaCreacion = fechacre;
                    return;
                }

                // From here txtNumero holds the saved invoice number, which the reprint record and
                // ImprimirFactura use.
                txtNumero.Text = strResultado;
                if (strResultado != "") clsFacturacion.GuardarReimpresion(strResultado, IdUsuario);

                //transmisión del comprobante electrónico
                if (!string.IsNullOrEmpty(ConfigurationManager.AppSettings["api_comprobantes_url"]))
                {
                    // This block runs only when the api_comprobantes_url app setting is not empty.
                    // Its errors are shown and checkout continues to printing, since the sale is
                    // already saved.
                    try
                    {
                        // The configured default numbering decides which branch below applies.
                        string configconsecutivo = clsConfiguracion.SeleccionarValor("idconsecutivo").Trim();
                        DataTable dtbconsecutivo = clsConsecutivos.Seleccionar(idconsecutivo);
                        transmitefe = bool.Parse(dtbconsecutivo.Rows[0]["transmitefe"].ToString() == "" ? "False" : dtbconsecutivo.Rows[0]["transmitefe"].ToString());
                        fepos = bool.Parse(dtbconsecutivo.Rows[0]["fepos"].ToString() == "" ? "False" : dtbconsecutivo.Rows[0]["fepos"].ToString());
                        // A DBNull or non-boolean Contingencia throws and is caught by the outer
                        // handler.
                        bool contingencia = Convert.ToBoolean(dtbconsecutivo.Rows[0]["Contingencia"]);

                        #region "Generar cufe y QR"

                        try
                        {
                            string cufe;
                            // Default numbering with transmitefe only generates CUFE and QR here,
                            // with no transmission started. Another numbering with fepos or
                            // transmitefe generates them and, when the CUFE is not empty,
                            // transmits in the background. Contingency skips both.
                            if (!contingencia && idconsecutivo == configconsecutivo && transmitefe)
                            {
                                cufe = GeneraCufeQR(strResultado);
                                if (!string.IsNullOrEmpty(cufe))
                                {
                                }
                            }
                            else if(!contingencia && (fepos || transmitefe) && idconsecutivo != clsConfiguracion.SeleccionarValor("idconsecutivo").Trim())
                            {
                                cufe = GeneraCufeQR(strResultado);
                                if (!string.IsNullOrEmpty(cufe))
                                {
                                    // Transmission runs off the UI thread so printing is not
                                    // blocked. Errors are posted back to the UI thread's
                                    // synchronization context, which stays usable after the form
                                    // is closed below.
                                    var contextoUI = System.Threading.SynchronizationContext.Current;
                                    // strResultado is captured by the task. Exceptions inside it
                                    // never reach the catch blocks here and are only reported
                                    // through the posted error form.
                                    Task.Run(() => {
                                        try
                                        {                                        
                                            TrasmitirFE(strResultado);
                                        }
                                        catch (Exception ex)
                                        {
                                            contextoUI.Post(_ => {
                                                using (var frmerror = new frmErrores(ex))
                                                {
                                                    frmerror.BringToFront(); frmerror.ShowDialog();
                                                }
                                            }, null);
                                        }
                                    });
                                }
                            }                            
                        }
                        catch (Exception ex)
                        {
                            // A failure generating CUFE or QR is shown. Printing and navigation
                            // still follow.
                            using (var frmerror = new frmErrores(ex))
                            {
                                frmerror.BringToFront(); frmerror.ShowDialog();
                            }
                        }

                        #endregion
                    }
                    catch (Exception ex)
                    {
                        using (var frmerror = new frmErrores(ex))
                        {
                            frmerror.BringToFront(); frmerror.ShowDialog();
                        }
                    }
                }

                // The invoice prints under the new number and the comanda under the number held
                // before saving.
                ImprimirFactura(txtNumero.Text, true);
                ImprimirComanda(comandanombre);

                #region "Despacho"

                // Outside self-service, the form closes. Unless the account is being split, it
                // then shows the table map or the table list, created by type name. When
                // General.ValidaFormAbierto returns true the form is only brought to front instead
                // of shown.
                if (drarolorLogin.EsAutoServicio != "1")
                {
                    Close();
                    if (!gsepararcuenta)
                    {
                        if (drarolorLogin.MapaMesasActivo == "1")
                        {
                            Form frmMapaMesas = (Form)Activator.CreateInstance(null, "SELRAZO.Formularios.drarolorMapaMesas").Unwrap();
                            if (!General.ValidaFormAbierto(frmMapaMesas))
                            {
                                frmMapaMesas.StartPosition = FormStartPosition.CenterScreen;
                                frmMapaMesas.BringToFront(); frmMapaMesas.Show();
                            }
                            else frmMapaMesas.BringToFront();
                        }
                        else
                        {
                            Form f = (Form)Activator.CreateInstance(null, "SELRAZO.Formularios.drarolorCargarMesas").Unwrap();
                            if (!General.ValidaFormAbierto(f))
                            {
                                f.StartPosition = FormStartPosition.CenterScreen;
                                f.BringToFront(); f.Show();
                            }
                            else f.BringToFront();
                        }
                    }
                }
                else
                {
                    // In self-service the form stays open and NuevaFactura resets it for the next
                    // sale.
                    NuevaFactura();
                }

                #endregion

            }
            catch (Exception ex)
            {
                frmErrores frmerror = new frmErrores(ex);
                frmerror.BringToFront();
                frmerror.ShowDialog(this);
                frmerror.Dispose();
                return;
            }
            finally
            {
                // The flag is cleared here and the payment tables disposed. dte is the table bound
                // to the grid.
                guardaractivado = false;
                dte.Dispose();
                dtctemp.Dispose();
                dtc.Dispose();
            }
        }

        /// <summary>
        /// On closing, the table stored in strCodigoMesa is released through
        /// clsVehiculos.LiberarMesa.
        /// </summary>
        private void drarolorFacturacionPosBarP_FormClosed(object sender, FormClosedEventArgs e)
        {
            clsVehiculos.LiberarMesa(strCodigoMesa);
        }

        /// <summary>
        /// Shows the options dialog modally and runs the action named by its TipoBoton, matched in
        /// lower case. An unmatched name does nothing, and a null TipoBoton throws into the error
        /// form. The finally block disposes the dialog after every case, including the early return
        /// for notas de crédito.
        /// </summary>
        private void btnMasOpciones_Click(object sender, EventArgs e)
        {
            drarolorOpcionesFacturador frmopciones = new drarolorOpcionesFacturador(IdCaja, IdUsuario, IdBodega);
            try
            {
                frmopciones.BringToFront();
                frmopciones.StartPosition = FormStartPosition.CenterScreen;
                frmopciones.ShowDialog();
                string tipoboton = frmopciones.TipoBoton;

                switch (tipoboton.ToLower())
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
                        {
                            var f = new drarolorNotasClientesPOS(IdCaja, IdUsuario);
                            // Without permission the method returns. Otherwise the credit-notes
                            // form opens modeless unless General.ValidaFormAbierto reports it
                            // open.
                            if (!General.ValidarPermisosFormulario(f)) return;
                            if (!General.ValidaFormAbierto(f))
                            {
                                f.StartPosition = FormStartPosition.CenterScreen;
                                f.BringToFront(); f.Show();
                            }
                            break;
                        }
                    case "crearprecuenta":
                        CrearPrecuenta();
                        break;
                    case "notas":
                        {
                            // The note editor starts from the current observations, and whatever
                            // gnota holds when it closes replaces them.
                            var frmNota = new drarolorNotas(txtObservaciones.Text);
                            frmNota.BringToFront();
                            frmNota.StartPosition = FormStartPosition.CenterScreen;
                            frmNota.ShowDialog();
                            txtObservaciones.Text = frmNota.gnota;
                            frmNota.Dispose();
                            break;
                        }
                }
            }
            catch (Exception ex)
            {
                frmErrores frmerror = new frmErrores(ex);
                frmerror.BringToFront();
                frmerror.ShowDialog(this);
                frmerror.Dispose();
                return;
            }
            finally
            {
                frmopciones.Dispose();
            }
        }

        /// <summary>
        /// Lets the user pick an electronic-invoice numbering for IdCaja. An empty choice keeps the
        /// current IdConsecutivo and shows a notice. A chosen one becomes the IdConsecutivo that
        /// checkout reads, and the label turns red reading FACTURA ELECTRÓNICA.
        /// </summary>
        private void FacturaElectronica()
        {
            try
            {
                drarolorSeleccionarConsecutivoFE frm2 = new drarolorSeleccionarConsecutivoFE(IdCaja);
                frm2.StartPosition = FormStartPosition.CenterScreen;
                frm2.BringToFront();
                frm2.ShowDialog();

                if (string.IsNullOrEmpty(frm2.IdConsecutivo))
                {
                    frm2.Dispose();
                    MessageBox.Show("Facturación electrónica no configurada, por favor comuníquese con el administrador del sistema!", Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                IdConsecutivo = frm2.IdConsecutivo;
                labelFamilia.Appearance.BackColor2 = Color.Red;
                labelFamilia.Appearance.BackColor = Color.Red;
                labelFamilia.Text = "FACTURA ELECTRÓNICA";
                frm2.Dispose();
            }
            catch (Exception ex)
            {
                frmErrores frmerror = new frmErrores(ex);
                frmerror.BringToFront();
                frmerror.ShowDialog(this);
                frmerror.Dispose();
                return;
            }
        }

        #endregion
    }
}
