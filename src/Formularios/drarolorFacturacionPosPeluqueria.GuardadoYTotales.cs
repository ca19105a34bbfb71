/*
 * Handles the sale screen's save, totals, printing, reloading and client and item lookups for a
 * point-of-sale form. GuardarFactura checks consecutivo, client, detail and vendedor, then does
 * one of two things: it stores the sale as a held ticket through clsFacturacion.GuardarTicket, or
 * it opens a payment dialog and issues an invoice through GuardarPOS. It then prints the invoice
 * and the comandas, and either closes the form or resets it. Totalizar rebuilds every Totales_*
 * field from the rows bound to grdDetalle, which CargarFactura, CargarDetalle, NuevaFactura and
 * the item key handler all call after changing that grid. The grid's DataSource must always be a
 * DataTable, because the save and total methods cast it directly.
 */
using System;
using System.Windows.Forms;
using System.Configuration;
using System.Data.OleDb;
using System.Data;
using System.Net.Mail;
using System.Data.SqlClient;
using SELRAZO.ReglasNegocio;
using System.Media;
using System.Drawing;


namespace SELRAZO.Formularios
{
    public partial class drarolorFacturacionPosPeluqueria : Form
    {
        /// <summary>
        /// Returns true after a ticket or invoice is stored, and false when a check stops the save,
        /// the payment dialog is cancelled, GuardarPOS returns an empty number, or an exception is
        /// shown in frmErrores. The order matters: client, detail and vendedor are checked before
        /// anything is written, and the cash register and resolution checks run only after payment
        /// has been chosen.
        /// </summary>
        public Boolean GuardarFactura() {
            DataTable dtdetalle = new DataTable();
            DataTable dt = new DataTable();
            try {
                if (IdConsecutivo == "") {
                    MessageBox.Show("Debe seleccionar un consecutivo para poder continuar la facturación!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return false;
                }                
                if (!clsClientes.ExisteCliente(txtIdCliente.Text.Trim())) {
                    MessageBox.Show("Debe ingresar el documento del cliente.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    txtIdCliente.Focus();
                    return false;
                }

                // An empty detail is allowed only when chkespera is checked, so an empty held
                // ticket can be stored but an invoice cannot.
                dtdetalle = (DataTable)this.grdDetalle.DataSource;

                if (dtdetalle.Rows.Count == 0) {
                    if (chkespera.Checked == false) {
                        MessageBox.Show("Debe ingresar almenos un artículo para facturar.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return false;
                    }
                }

                // An empty txtNumero marks a new document. Only new documents get fresh dates and
                // a vendedor prompt; a ticket loaded by CargarFactura keeps its stored dates and
                // vendedor.
                if (txtNumero.Text == "") {
                    this.dtmFecha = DateTime.Now;
                    this.dtmFechaCreacion = DateTime.Now;
                    this.dtmFechaVencimiento = DateTime.Now;

                    // Si el usuario logueado es mesero no seleccionar mesero
                    if (string.IsNullOrEmpty(gIdVendedor)) {
                        // The selection dialog is shown only when the user has no gIdVendedor and
                        // no mesero has been chosen yet. Whatever Documento returns is stored, and
                        // the blank check below stops the save if nothing was picked.
                        if (string.IsNullOrEmpty(gIdMesero)) {
                            SELRAZO.Formularios.drarolorSeleccionarMesero frmCon = new SELRAZO.Formularios.drarolorSeleccionarMesero();
                            frmCon.StartPosition = FormStartPosition.CenterScreen;
                            frmCon.ShowDialog();
                            this.gIdMesero = frmCon.Documento;
                            this.txtIdMesero.Text = this.gIdMesero + " - " + frmCon.Nombres;
                            frmCon.Dispose();
                        }
                    } else
                        gIdMesero = gIdVendedor;
                }

                // gIdMesero is reached on every path, whether it came from the dialog, from
                // gIdVendedor, from CargarFactura or from NuevaFactura.
                if (gIdMesero.Trim() == "") {
                    MessageBox.Show("Debe seleccionar un vendedor de la lista.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return false;
                }

                string stringFactura = "";

                // When chkAnulado is checked, neither branch runs and the method goes straight to
                // return true.
                if (this.chkAnulado.Checked == false) {
                    // Held-ticket path: no payment, no consecutivo checks and no printing. The
                    // detail and the current Totales_* values are stored under txtNumero, which
                    // may be empty for a new ticket.
                    if (chkespera.Checked == true) {
                        stringFactura = clsFacturacion.GuardarTicket(txtNumero.Text, "", this.chkAnulado.Checked, this.IdBodega, "", txtIdCliente.Text, txtNombreCliente.Text, this.gIdMesero,
                            this.Totales_PorcDescuento, 0, this.txtObservaciones.Text, this.IdCaja, dtdetalle, this.dtmFechaVencimiento, this.dtmFecha, this.dtmFechaCreacion, this.strCodigoMesa,
                            decimal.Parse("0"), this.IdUsuario, "", this.Totales_PorcentajePropina, this.chkTrasmitido.Checked, this.Totales_TotalUnidades,
                            this.Totales_TotalAntesDescuento, this.Totales_TotalDescuento, this.Totales_ValorIVA, this.Totales_TotalImpoconsumo, this.Totales_TotalFactura,
                            0, "", 0, 0, 0, 0, "", "", false, false, gCantidadClientes, this.Totales_TotalPropina, "", "", "", "", this.grescatada, this.Totales_IPC, 0, 0, gIdEstudiante);

                        txtNumero.Text = stringFactura;
                        // Reloading from the number that GuardarTicket returned refreshes the
                        // header, the detail and the totals from what was stored.
                        CargarFactura(txtNumero.Text);

                    } else {
                        // Totals are recalculated right before payment so the dialog receives the
                        // current amount. Example: a total of 227.5 (a 7.5% tip on 180 plus IVA of
                        // 34 after Totalizar's rounding) becomes 228 with AwayFromZero.
                        decimal decTotales_TotalFactura_Redondeo = Totalizar();
                        decTotales_TotalFactura_Redondeo = Math.Round(decTotales_TotalFactura_Redondeo, MidpointRounding.AwayFromZero);

                        // The dialog is modal. It receives the rounded total, the detail, the tip
                        // percentage and the consecutivo, and it exposes FormasPago,
                        // PorcentajePropina, TotalValorPropina and TotalFactura when it closes.
                        Formularios.drarolorFormasPagoPosBarDetalleP formapago = new Formularios.drarolorFormasPagoPosBarDetalleP(txtNumero.Text, "F", decTotales_TotalFactura_Redondeo, txtIdCliente.Text, dtdetalle, this.Totales_PorcentajePropina, false, this.IdConsecutivo);
                        formapago.StartPosition = FormStartPosition.CenterScreen;
                        formapago.BringToFront();
                        formapago.ShowDialog();
                        // A null FormasPago means no payment was confirmed, so nothing is saved
                        // and the ticket stays as it was.
                        if (formapago.FormasPago == null) {
                            formapago.Dispose();
                            return false;
                        }
                        // VALIDACÓN DE APERTURA DE CAJA
                        if (clsCajas.CajaAperturaUsuarioAbierta(this.IdUsuario, this.IdCaja) == "NO") {
                            MessageBox.Show(string.Format("EL usuario logueado en el sistema no ha realizado la apertura de caja , vaya al módulo de POS y realice la apertura de caja!", new object[0]), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            return false;
                        }
                        // The tip and the total are taken from the payment dialog and override
                        // what Totalizar computed, so the saved invoice carries the amounts that
                        // were actually charged.
                        this.Totales_PorcentajePropina = formapago.PorcentajePropina;
                        this.Totales_TotalPropina = formapago.TotalValorPropina;
                        this.Totales_TotalFactura = formapago.TotalFactura;
                                              

                        // The ticket number is captured before txtNumero is overwritten with the
                        // invoice number, because the comandas are looked up by the ticket number.
                        string nrocomanda = this.txtNumero.Text;

                        dt = clsConsecutivos.Seleccionar(this.IdConsecutivo);

                        // The availability and expiry checks stop the save; the range check only
                        // warns the user. dt is expected to return a row, and Hasta and Actual
                        // must be integer text, or parsing throws into the catch.
                        if (!clsConsecutivos.ConsecutivoFacDisponible(IdConsecutivo)) {
                            MessageBox.Show("Señor usuario se ha superado el consecutivo de la resolución de facturación, por favor comuníquese con el administrador del sistema!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            return false;
                        }
                        string sHasta = dt.Rows[0]["Hasta"].ToString().Trim();
                        string sActual = dt.Rows[0]["Actual"].ToString().Trim();
                        if (Int32.Parse(sActual) > Int32.Parse(sHasta)) {
                            MessageBox.Show(string.Format("Señor usuario se ha superado el rango de facturación, por favor comuníquese con el administrador del sistema!", new object[0]), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        }
                        if (!string.IsNullOrWhiteSpace(dt.Rows[0]["fechafinresolucion"].ToString())) {
                            // Both dates are reduced to yyyyMMdd integers, so only the day counts.
                            // A resolution ending 20240310 is still accepted on 20240310 and
                            // rejected from 20240311 on.
                            if (Int32.Parse(DateTime.Parse(dt.Rows[0]["fechafinresolucion"].ToString()).ToString("yyyyMMdd")) < Int32.Parse(DateTime.Now.ToString("yyyyMMdd"))) {
                                MessageBox.Show(string.Format("Señor usuario, la fecha de la resolución de facturación se encuentra vencida, por favor contacte a su contador para que genere una nueva resolución en la DIAN y posteriormente realice la configuración de la misma en el sistema.", new object[0]), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                return false;
                            }
                        }
                        string strreimpresion = this.txtNumero.Text;

                        // Facturación
                        stringFactura = clsFacturacion.GuardarPOS(this.IdConsecutivo, "", txtNumero.Text, "", this.chkAnulado.Checked, this.IdBodega, "", txtIdCliente.Text, txtNombreCliente.Text, this.gIdMesero,
                            this.Totales_PorcDescuento, 0, this.txtObservaciones.Text, this.IdCaja, dtdetalle, this.dtmFechaVencimiento, this.dtmFecha, this.dtmFechaCreacion,
                                formapago.FormasPago, this.strCodigoMesa, decimal.Parse("0"), "", 0, null, this.IdUsuario, "", this.Totales_PorcentajePropina, this.chkTrasmitido.Checked, this.Totales_TotalUnidades,
                                this.Totales_TotalAntesDescuento, this.Totales_TotalDescuento, this.Totales_ValorIVA, this.Totales_TotalImpoconsumo, this.Totales_TotalFactura,
                                0, "", 0, 0, 0, 0, "", "", false, false, gCantidadClientes, this.Totales_TotalPropina, "", "", this.Totales_IPC, 0, 0, gIdEstudiante);

                        // formapago is disposed only after GuardarPOS has read FormasPago from it.
                        formapago.Dispose();

                        // An empty number from GuardarPOS means no invoice was produced. The form
                        // keeps its data, and nothing is printed or closed.
                        if (stringFactura == "") {
                            return false;
                        }

                        this.txtNumero.Text = stringFactura;

                        // The reprint record is made under the new invoice number before printing
                        // starts.
                        clsFacturacion.GuardarReimpresion(stringFactura, this.IdUsuario);

                        // Passing true opens the cash drawer before printing. The comanda is then
                        // printed using the ticket number captured earlier.
                        ImprimirFactura(this.txtNumero.Text, true);
                        ImprimirComanda(nrocomanda);

                        // Outside self-service mode the form closes and the table screen opens
                        // instead. In self-service mode the same form is cleared for the next
                        // sale.
                        if (!(drarolorLogin.EsAutoServicio == "1")) {
                            this.Close();

                            if (drarolorLogin.MapaMesasActivo == "1") {
                                // A new instance is created by type name in the executing
                                // assembly. It is shown only when General.ValidaFormAbierto
                                // returns false; otherwise only that new instance receives
                                // BringToFront.
                                Form frmMapaMesas = (Form)Activator.CreateInstance(null, "SELRAZO.Formularios.drarolorMapaMesas").Unwrap();
                                if (General.ValidaFormAbierto(frmMapaMesas) == false) {
                                    frmMapaMesas.StartPosition = FormStartPosition.CenterScreen;
                                    frmMapaMesas.BringToFront();
                                    frmMapaMesas.Show();
                                } else {
                                    frmMapaMesas.BringToFront();
                                }

                            } else {
                                Form frmCargarMesas = (Form)Activator.CreateInstance(null, "SELRAZO.Formularios.drarolorCargarMesas").Unwrap();
                                if (General.ValidaFormAbierto(frmCargarMesas) == false) {
                                    frmCargarMesas.StartPosition = FormStartPosition.CenterScreen;
                                    frmCargarMesas.BringToFront();
                                    frmCargarMesas.Show();
                                } else {
                                    frmCargarMesas.BringToFront();
                                }
                            }

                        } else
                            this.NuevaFactura();
                    }
                }
                // Also reached when chkAnulado is checked, in which case nothing was stored.
                return true;
            } catch (System.Exception e) {
                // Every exception, including parse errors on the consecutivo row, is shown in
                // frmErrores and turns into a false result.
                SELRAZO.Formularios.frmErrores Err = new Formularios.frmErrores(e);
                Err.BringToFront();
                Err.ShowDialog(this);
                Err.Dispose();
                return false;
            } finally {
                dtdetalle.Dispose();
                dt.Dispose();
            }
        }

        /// <summary>
        /// Runs the same checks as GuardarFactura up to the vendedor check, then stores the sale
        /// only as a held ticket, with no payment, printing or reload.
        /// </summary>
        public Boolean GuardarTicket() {
            DataTable dtdetalle = new DataTable();
            try {
                if (IdConsecutivo == "") {
                    MessageBox.Show("Debe seleccionar un consecutivo para poder continuar la facturación!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return false;
                }
                
                if (!clsClientes.ExisteCliente(txtIdCliente.Text.Trim())) {
                    MessageBox.Show("Debe ingresar el documento del cliente.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    txtIdCliente.Focus();
                    return false;
                }

                dtdetalle = (DataTable)this.grdDetalle.DataSource;

                if (dtdetalle.Rows.Count == 0) {
                    if (chkespera.Checked == false) {
                        MessageBox.Show("Debe ingresar almenos un artículo para facturar.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return false;
                    }
                }

                if (txtNumero.Text == "") {
                    this.dtmFecha = DateTime.Now;
                    this.dtmFechaCreacion = DateTime.Now;
                    this.dtmFechaVencimiento = DateTime.Now;

                    // Si el usuario logueado es mesero no seleccionar mesero
                    if (string.IsNullOrEmpty(gIdVendedor)) {
                        if (string.IsNullOrEmpty(gIdMesero)) {
                            SELRAZO.Formularios.drarolorSeleccionarMesero frmCon = new SELRAZO.Formularios.drarolorSeleccionarMesero();
                            frmCon.StartPosition = FormStartPosition.CenterScreen;
                            frmCon.ShowDialog();
                            this.gIdMesero = frmCon.Documento;
                            this.txtIdMesero.Text = this.gIdMesero + " - " + frmCon.Nombres;
                            frmCon.Dispose();
                        }
                    } else
                        gIdMesero = gIdVendedor;
                }

                if (gIdMesero.Trim() == "") {
                    MessageBox.Show("Debe seleccionar un vendedor de la lista.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return false;
                }

                string stringFactura = "";

                // When chkespera is unchecked, nothing is stored and the method still returns
                // true. chkAnulado is not checked here; its state is only passed along to
                // GuardarTicket.
                if (chkespera.Checked == true) {
                    // Facturación
                    stringFactura = clsFacturacion.GuardarTicket(txtNumero.Text, "", this.chkAnulado.Checked, this.IdBodega, "", txtIdCliente.Text, txtNombreCliente.Text, this.gIdMesero,
                        this.Totales_PorcDescuento, 0, this.txtObservaciones.Text, this.IdCaja, dtdetalle, this.dtmFechaVencimiento, this.dtmFecha, this.dtmFechaCreacion, this.strCodigoMesa,
                        decimal.Parse("0"), this.IdUsuario, "", this.Totales_PorcentajePropina, this.chkTrasmitido.Checked, this.Totales_TotalUnidades,
                        this.Totales_TotalAntesDescuento, this.Totales_TotalDescuento, this.Totales_ValorIVA, this.Totales_TotalImpoconsumo, this.Totales_TotalFactura,
                        0, "", 0, 0, 0, 0, "", "", false, false, gCantidadClientes, this.Totales_TotalPropina, "", "", "", "", this.grescatada, this.Totales_IPC, 0, 0, gIdEstudiante);

                    // txtNumero receives the stored ticket number, so a later save with the same
                    // form updates that ticket instead of creating a new document.
                    txtNumero.Text = stringFactura;
                }

                return true;
            } catch (System.Exception e) {
                SELRAZO.Formularios.frmErrores Err = new Formularios.frmErrores(e);
                Err.BringToFront();
                Err.ShowDialog(this);
                Err.Dispose();
                return false;
            } finally {
                dtdetalle.Dispose();
            }
        }

        /// <summary>
        /// Fills the form from a stored ticket header and its detail, then recalculates the totals.
        /// When no header row exists for Numero, the method returns and the form is left untouched.
        /// </summary>
        public void CargarFactura(String Numero) {
            DataTable dt = new DataTable();
            try {
                dt = clsFacturacion.SeleccionarTicket(Numero);
                if (dt.Rows.Count == 0) {
                    return;
                }

                // The detail is bound before Totalizar runs further down, so the totals are
                // computed from the loaded rows.
                this.grdDetalle.DataSource = clsFacturacion.SeleccionarDetallePOS(Numero);
                this.txtNumero.Text = dt.Rows[0]["Numero"].ToString();
                this.txtIdCliente.Text = dt.Rows[0]["Nit"].ToString();
                this.IdBodega = dt.Rows[0]["IdBodega"].ToString();
                this.txtObservaciones.Text = dt.Rows[0]["Observaciones"].ToString();
                // Blank columns get defaults before parsing: tip and discount become 0,
                // Transmitido becomes False, cantidadclientes becomes 1 and rescatada becomes
                // False. Anulado and the three dates have no default, so a blank value throws into
                // the catch.
                this.Totales_PorcentajePropina = decimal.Parse((dt.Rows[0]["propina"].ToString() == "") ? "0" : dt.Rows[0]["propina"].ToString());
                this.Totales_PorcDescuento = decimal.Parse((dt.Rows[0]["Descuento"].ToString() == "") ? "0" : dt.Rows[0]["Descuento"].ToString());
                gIdMesero = dt.Rows[0]["Vendedor"].ToString();
                this.txtIdMesero.Text = this.gIdMesero + " - " + clsVendedores.SeleccionarNombres(this.gIdMesero);
                gIdEstudiante = dt.Rows[0]["idestudiante"].ToString();
                this.chkAnulado.Checked = Convert.ToBoolean(dt.Rows[0]["Anulado"].ToString());
                // chkespera is forced on, so a later GuardarFactura call without changes stores
                // the ticket again instead of invoicing it.
                this.chkespera.Checked = true;
                this.chkTrasmitido.Checked = Convert.ToBoolean((dt.Rows[0]["Transmitido"].ToString() == "") ? "False" : dt.Rows[0]["Transmitido"].ToString());
                this.gCantidadClientes = int.Parse((dt.Rows[0]["cantidadclientes"].ToString() == "") ? "1" : dt.Rows[0]["cantidadclientes"].ToString());
                // CargarCliente runs after txtIdCliente has been set from the Nit column, so the
                // client shown matches the stored ticket.
                CargarCliente(this.txtIdCliente.Text);
                this.grescatada = bool.Parse((dt.Rows[0]["rescatada"].ToString() == "") ? "False" : dt.Rows[0]["rescatada"].ToString());
                this.dtmFecha = DateTime.Parse(dt.Rows[0]["Fecha"].ToString());
                this.dtmFechaCreacion = DateTime.Parse(dt.Rows[0]["FechaCreacion"].ToString());
                this.dtmFechaVencimiento = DateTime.Parse(dt.Rows[0]["FechaVencimiento"].ToString());
                LimpiarControlesLecturaItems();
                // Totalizar needs Totales_PorcentajePropina, which was set above, because the tip
                // amount is derived from it.
                Totalizar();
                this.strCodigoMesa = dt.Rows[0]["placa"].ToString().ToUpper();
                this.lblPuesto.Text = "Puesto: " + this.strCodigoMesa;

                // A non-empty color value replaces the "Puesto:" text entirely.
                if (!string.IsNullOrEmpty(dt.Rows[0]["color"].ToString()))
                    this.lblPuesto.Text = dt.Rows[0]["color"].ToString();

            } catch (System.Exception e) {
                SELRAZO.Formularios.frmErrores Err = new Formularios.frmErrores(e);
                Err.BringToFront();
                Err.ShowDialog(this);
                Err.Dispose();
            }
            finally 
            { 
                dt.Dispose(); 
            }
        }

        /// <summary>
        /// Walks every detail row, fills blank columns with defaults, splits each price into its
        /// untaxed base, discount, IVA, impoconsumo and ipc, and stores the rounded sums in the
        /// Totales_* fields. It returns Totales_TotalFactura, or 0 after showing an error.
        /// </summary>
        private decimal Totalizar() {
            DataRow lRegistro;
            DataTable dt = new DataTable();

            try {
                decimal decTotales_TotalAntesDescuento = 0;
                decimal decTotales_TotalAntesDescuento_DevolverValorIva = 0;
                decimal decTotales_TotalDescuento = 0;
                decimal decTotales_ValorIVA = 0;
                decimal decTotales_TotalImpoconsumo = 0;
                decimal decTotales_TotalPropina = 0;
                decimal decTotales_IPC_Original = 0;

                decimal descuentoRestar = 0;
                decimal incremento = 0;
                decimal valorGrabado = 0;
                decimal valorIVA = 0;
                decimal valorImpoconsumo = 0;
                decimal sumaValorNeto = 0;
                decimal sumaTotalUnidades = 0;

                // The rows are written back in place: defaults, IVA zeroing and SubTotal all
                // change the bound table that the grid shows.
                dt = (DataTable)this.grdDetalle.DataSource;

                for (int i = 0; i <= dt.Rows.Count - 1; i++) {
                    lRegistro = dt.Rows[i];
                    if (lRegistro == null) {
                        break;
                    }

                    #region Validaciones
                    // Blank cells are replaced so the decimal.Parse calls below don't throw.
                    // Cantidad and Descuento are not defaulted and must already hold numbers.
                    if (lRegistro["oculto"].ToString() == "")
                        lRegistro["oculto"] = false;

                    if (lRegistro["Valor"].ToString() == "")
                        lRegistro["Valor"] = "0";

                    if (lRegistro["costo"].ToString() == "")
                        lRegistro["costo"] = "0";

                    if (lRegistro["IVA"].ToString() == "")
                        lRegistro["IVA"] = "0";

                    if (lRegistro["impoconsumo"].ToString() == "")
                        lRegistro["impoconsumo"] = "0";

                    // A row with impoconsumo above 0 has its IVA set to 0, so at most one of the
                    // two taxes applies to any row.
                    if (decimal.Parse(lRegistro["impoconsumo"].ToString()) > 0)
                        lRegistro["IVA"] = decimal.Parse("0");

                    if (lRegistro["imprimir"].ToString() == "")
                        lRegistro["imprimir"] = false;

                    if (lRegistro["comandaenviada"].ToString() == "")
                        lRegistro["comandaenviada"] = false;

                    if (lRegistro["estado"].ToString() == "")
                        lRegistro["estado"] = "0";

                    if (lRegistro["ipc"].ToString() == "")
                        lRegistro["ipc"] = "0";
                    #endregion

                    // Divisor that turns a tax-included price back into its base. Example: IVA 19
                    // and impoconsumo 0 give 0.19 + 0 + 1 = 1.19.
                    incremento = decimal.Parse(lRegistro["IVA"].ToString()) / 100 + decimal.Parse(lRegistro["impoconsumo"].ToString()) / 100 + 1;

                    // Base before discount for the whole line. The per-unit ipc is removed first
                    // because it is not part of the taxed amount. Example: Valor 119, ipc 0,
                    // Cantidad 2 gives 119 / 1.19 * 2 = 200.
                    valorGrabado = (decimal.Parse(lRegistro["Valor"].ToString()) - decimal.Parse(lRegistro["ipc"].ToString())) / incremento * decimal.Parse(lRegistro["Cantidad"].ToString());
                    // The discount is stored as a negative amount. Example: a base of 200 with
                    // Descuento 10 gives -20, so the line's net is 180.
                    descuentoRestar = valorGrabado * decimal.Parse(lRegistro["Descuento"].ToString()) / 100 * -1;
                    decTotales_TotalAntesDescuento_DevolverValorIva += descuentoRestar + valorGrabado;
                    sumaValorNeto += descuentoRestar + valorGrabado;

                    // Because the per-row net is reset at the end of each pass, this adds exactly
                    // the row's discount. Example: 200 - 180 = 20.
                    decTotales_TotalDescuento += valorGrabado - decTotales_TotalAntesDescuento_DevolverValorIva;

                    // Each tax is charged on the discounted net, not on the gross base. Example:
                    // 180 * 0.19 = 34.2 of IVA.
                    valorIVA = decTotales_TotalAntesDescuento_DevolverValorIva * (decimal.Parse(lRegistro["IVA"].ToString()) / 100);
                    decTotales_ValorIVA += valorIVA;

                    valorImpoconsumo = decTotales_TotalAntesDescuento_DevolverValorIva * (decimal.Parse(lRegistro["impoconsumo"].ToString()) / 100);
                    decTotales_TotalImpoconsumo += valorImpoconsumo;

                    if (lRegistro["SubTotal"].ToString() == "")
                        lRegistro["SubTotal"] = "0";
                    // SubTotal is the tax-included price times the quantity, with no discount
                    // applied. Example: 119 * 2 = 238.
                    lRegistro["SubTotal"] = decimal.Parse(lRegistro["Valor"].ToString()) * decimal.Parse(lRegistro["Cantidad"].ToString()); ;

                    decTotales_TotalAntesDescuento += valorGrabado;
                    // ipc is summed per unit times quantity and added back into the invoice total
                    // after rounding.
                    decTotales_IPC_Original += decimal.Parse(lRegistro["Cantidad"].ToString()) * decimal.Parse(lRegistro["ipc"].ToString());
                    sumaTotalUnidades += decimal.Parse(lRegistro["Cantidad"].ToString());

                    // Reestablecer valores
                    incremento = 0;
                    valorGrabado = 0;
                    descuentoRestar = 0;
                    decTotales_TotalAntesDescuento_DevolverValorIva = 0;
                    valorIVA = 0;
                    valorImpoconsumo = 0;
                }

                #region Totales factura
                

                // Each sum is rounded to whole units with AwayFromZero only after all rows are
                // added, so per-row fractions are not lost. Example: IVA of 34.2 becomes 34.
                decTotales_TotalAntesDescuento = Math.Round(decTotales_TotalAntesDescuento, MidpointRounding.AwayFromZero);
                sumaValorNeto = Math.Round(sumaValorNeto, MidpointRounding.AwayFromZero);
                decTotales_TotalDescuento = Math.Round(decTotales_TotalDescuento, MidpointRounding.AwayFromZero);
                decTotales_ValorIVA = Math.Round(decTotales_ValorIVA, MidpointRounding.AwayFromZero);
                decTotales_TotalImpoconsumo = Math.Round(decTotales_TotalImpoconsumo, MidpointRounding.AwayFromZero);
               
                this.Totales_TotalUnidades = sumaTotalUnidades;
                this.Totales_TotalAntesDescuento = decTotales_TotalAntesDescuento;

                this.Totales_TotalDescuento = decTotales_TotalDescuento;

                this.Totales_ValorIVA = decTotales_ValorIVA;

                this.Totales_TotalImpoconsumo = decTotales_TotalImpoconsumo;

                this.Totales_IPC = Math.Round(decTotales_IPC_Original, MidpointRounding.AwayFromZero);

                // The tip is charged on the rounded net (before-discount total minus discount) and
                // rounded to 2 decimals, not to whole units. Example: (200 - 20) * 10 / 100 = 18.
                decTotales_TotalPropina = ((decTotales_TotalAntesDescuento - decTotales_TotalDescuento)) * (this.Totales_PorcentajePropina / 100);
                decTotales_TotalPropina = Math.Round(decTotales_TotalPropina, 2);
                this.Totales_TotalPropina = decTotales_TotalPropina;

                // With the example row and a 10% tip: 180 + 34 + 0 + 18 + 0 = 232. The total is
                // shown in currency format with no decimals.
                this.Totales_TotalFactura = sumaValorNeto + this.Totales_ValorIVA + Totales_TotalImpoconsumo +
                    decTotales_TotalPropina + this.Totales_IPC;
                this.txtTotalFacturaDoc.Text = this.Totales_TotalFactura.ToString("c0");

                #endregion

                // Runs after Totales_TotalFactura has been set, because the UVT check compares
                // against it.
                Validar_UVT();

                return Totales_TotalFactura;

            } catch (System.Exception e) {
                SELRAZO.Formularios.frmErrores Err = new Formularios.frmErrores(e);
                Err.BringToFront();
                Err.ShowDialog(this);
                Err.Dispose();
                // On failure the caller receives 0. GuardarFactura would pass that 0 on to the
                // payment dialog.
                return 0;
            } finally {
                lRegistro = null;
                dt.Dispose();
            }
        }

        /// <summary>
        /// Shows the electronic-invoice reminder once each time the total reaches uvt_ventaspos.
        /// Negative thresholds are skipped as well as zero.
        /// </summary>
        private void Validar_UVT() {
            if (this.uvt_ventaspos <= 0) // si es cero se ignora la validacion
                return;
            // mensajemostrado_uvt keeps the message from repeating while the total stays at or
            // above the threshold. Dropping below the threshold clears the flag, so the next
            // crossing shows the message again.
            if (Totales_TotalFactura >= this.uvt_ventaspos) {
                if (!mensajemostrado_uvt) {
                    drarolorMensaje msj = new drarolorMensaje("Señor usuario por favor recuerde hacer su factura electrónica");
                    msj.StartPosition = FormStartPosition.CenterParent;
                    msj.BringToFront();
                    msj.ShowDialog();
                    msj.Dispose();
                }
                mensajemostrado_uvt = true;
            }
            else
                mensajemostrado_uvt = false;
        }

        #region "Imprimir"
        /// <summary>
        /// Does nothing for an empty number. Print errors are shown in frmErrores and are not
        /// passed back to the caller.
        /// </summary>
        private void ImprimirFactura(String Numero, Boolean facturanueva) {
            try
            {
                if (Numero == "")
                { return; }
                // solo abrir el cajon monedero si se esta guardando la factura en ese momento
                if(facturanueva)
                {
                    General.AbirCajonMonedero();
                }
                // The print method is chosen by the text value of
                // drarolorLogin.ImpresoraFacturaTexto. Any value other than "0" to "3" falls to
                // General.ImprimirFactura.
                switch (drarolorLogin.ImpresoraFacturaTexto) {
                    // Only constructs ReglasNegocio.ImprimirFactura with the number; the instance
                    // is not kept.
                    case "0":
                            ReglasNegocio.ImprimirFactura imprimirfactura = new ReglasNegocio.ImprimirFactura(Numero);
                        break;
                    case "1":
                        General.ImprimirFacturaTexto(Numero, "", false);
                        break;
                    case "2":
                        General.ImprimirFacturaPDF(Numero);
                        break;
                        case "3":
                            General.ImprimirFacturaTextoCorta(Numero, "");
                            break;
                    default:
                        General.ImprimirFactura(Numero);
                        break;
                }
            } catch (System.Exception e) {
                SELRAZO.Formularios.frmErrores Err = new Formularios.frmErrores(e);
                Err.BringToFront();
                Err.ShowDialog(this);
                Err.Dispose();
            }
        }

        /// <summary>
        /// Prints the comanda for the ticket number on every printer that
        /// clsFacturacion.SeleccionarImpresorasComanda lists for it, then calls
        /// ActualizarImprimirComanda for that number.
        /// </summary>
        private void ImprimirComanda(String numero) {
            DataTable dt = new DataTable();
            try {
                dt = clsFacturacion.SeleccionarImpresorasComanda(numero);
                // With no printer rows, the method returns before recording a reprint or calling
                // ActualizarImprimirComanda.
                if (dt.Rows.Count == 0)
                { return; }

                // The reprint is recorded under txtNumero.Text. When called from GuardarFactura,
                // that is already the new invoice number, while numero is still the ticket number.
                clsFacturacion.GuardarReimpresion(this.txtNumero.Text, this.IdUsuario);

                string vImpresora = "";
                string vFactura = this.txtNumero.Text;
                for (int x = 0; x <= dt.Rows.Count - 1; x++) {
                    vImpresora = dt.Rows[x]["nombreimpresora"].ToString();

                    if (dt.Rows[x]["nombreimpresora"].ToString() == "")
                        continue;

                    // Blank printer names and printers that clsImpresoras.ComandaEnPantalla
                    // reports as on-screen are skipped, so they receive no printed comanda.
                    if (clsImpresoras.ComandaEnPantalla(vImpresora.Trim()))
                        continue;
                    string marca = clsImpresoras.MarcaImpresora(vImpresora.Trim());

                    // The brand is matched without regard to case. "driver" uses
                    // ReglasNegocio.ImprimirComanda, and every other brand uses
                    // General.ImprimirComandas.
                    switch (marca.ToLower()) {
                        case "driver":
                            ReglasNegocio.ImprimirComanda imprimirfactura = new ReglasNegocio.ImprimirComanda(numero, dt.Rows[x]["nombreimpresora"].ToString());
                            break;

                        default:
                            General.ImprimirComandas(numero, dt.Rows[x]["nombreimpresora"].ToString());
                            break;
                    }
                }


                // Called once after the loop, even when every printer was skipped.
                clsFacturacion.ActualizarImprimirComanda(numero);
            } catch (System.Exception e) {
                SELRAZO.Formularios.frmErrores Err = new Formularios.frmErrores(e);
                Err.BringToFront();
                Err.ShowDialog(this);
                Err.Dispose();
            } finally
            { dt.Dispose(); }
        }
        #endregion

        /// <summary>
        /// Binds an externally built detail table, marks the sale as on hold through chkespera and
        /// recalculates the totals from the new rows.
        /// </summary>
        public void CargarDetalle(DataTable pdtdetalle) {
            try {
                this.chkespera.Checked = true;
                this.grdDetalle.DataSource = pdtdetalle;
                Totalizar();
            } catch (System.Exception e) {
                SELRAZO.Formularios.frmErrores Err = new Formularios.frmErrores(e);
                Err.BringToFront();
                Err.ShowDialog(this);
                Err.Dispose();
            } finally
            { pdtdetalle.Dispose(); }
        }

        /// <summary>
        /// Resets the form for a new sale: cleared controls, the detail for the number
        /// "**NINGUNO**", client 222222222222, the vendedor from the vendedorcontado app setting,
        /// and recalculated totals.
        /// </summary>
        private void NuevaFactura() {
            try {
                LimpiarControles();
                LimpiarControlesDetalle();
                LimpiarControlesSubtotales();
                // The grid is rebound to a DataTable returned by clsFacturacion, so Totalizar and
                // GuardarFactura can still cast DataSource.
                this.grdDetalle.DataSource = clsFacturacion.SeleccionarDetallePOS("**NINGUNO**");
                this.txtIdCliente.Text = "222222222222";
                CargarCliente(this.txtIdCliente.Text);
                // ConfigurationManager.AppSettings returns null for a missing key, so ToString
                // would throw into the catch.
                this.gIdMesero = ConfigurationManager.AppSettings["vendedorcontado"].ToString();
                this.txtIdMesero.Text = this.gIdMesero + " - " + clsVendedores.SeleccionarNombres(this.gIdMesero);

                // Runs only when the family label has been changed: the consecutivo is reloaded
                // for IdCaja, and the label's colours and text are restored.
                if (this.labelFamilia.Text != "FAMILIAS") {
                    this.IdConsecutivo = clsCajas.SeleccionarConsecutivo(IdCaja);
                    this.labelFamilia.Appearance.BackColor2 = Color.Black;
                    this.labelFamilia.Appearance.BackColor = Color.LightSlateGray;
                    this.labelFamilia.Text = "FAMILIAS";
                }

                Totalizar();

                this.txtCodigoRef.Focus();
                // btnTotalizar is re-enabled for the new sale.
                this.btnTotalizar.Enabled = true;
            } catch (System.Exception e) {
                SELRAZO.Formularios.frmErrores Err = new Formularios.frmErrores(e);
                Err.BringToFront();
                Err.ShowDialog(this);
                Err.Dispose();
            }
        }

        #region "IdCliente"
        /// <summary>
        /// Acts only on Enter. An empty field opens the client search; otherwise the typed document
        /// is loaded. In both cases a client other than 222222222222 with a negative balance
        /// triggers a message about the credit in the client's favour.
        /// </summary>
        private void txtIdCliente_KeyDown(object sender, KeyEventArgs e) {
            try {
                Keys tecla = e.KeyData;

                switch (tecla) {
                    case Keys.Return:
                        if (txtIdCliente.Text.Trim() == "") {
                            SELRAZO.Formularios.drarolorBusquedaClientes Consulta = new SELRAZO.Formularios.drarolorBusquedaClientes("clientes", "Facturación: Búsqueda de clientes");
                            Consulta.ShowDialog();

                            DataRow registro = Consulta.drRegistroSeleccionado;

                            // A cancelled search clears the field and leaves the current client
                            // data as it was.
                            if (registro == null) {
                                txtIdCliente.Text = "";
                                txtIdCliente.Focus();
                                Consulta.Dispose();
                                return;
                            }
                            // PrioridadRegistro, when set by the search form, wins over the
                            // IdCliente column of the selected row.
                            if (!string.IsNullOrEmpty(Consulta.PrioridadRegistro))
                                txtIdCliente.Text = Consulta.PrioridadRegistro;
                            else
                                txtIdCliente.Text = registro["IdCliente"].ToString();

                            if (CargarCliente(txtIdCliente.Text)) {
                                // Client 222222222222 is never checked for a balance.
                                if (txtIdCliente.Text != "222222222222") {
                                    decimal saldo = ReglasNegocio.clsClientes.Saldo(txtIdCliente.Text);
                                    if (saldo < 0) {
                                        // A negative balance is shown as a positive amount in
                                        // currency format. Example: a balance of -5000 is shown as
                                        // 5,000 in the local currency format with no decimals.
                                        SELRAZO.Formularios.drarolorMensaje msj = new SELRAZO.Formularios.drarolorMensaje("El cliente " + txtNombreCliente.Text + " tiene un saldo a favor de " + Math.Abs(saldo).ToString("c0"));
                                        msj.StartPosition = FormStartPosition.CenterScreen;
                                        msj.BringToFront();
                                        msj.ShowDialog();
                                        msj.Dispose();
                                    }
                                }
                            }
                            Consulta.Dispose();
                            return;
                        }

                        // On success, focus stays in the field with the text selected, so the next
                        // document typed replaces it.
                        if (CargarCliente(txtIdCliente.Text)) {
                            if (txtIdCliente.Text != "222222222222") {
                                decimal saldo = ReglasNegocio.clsClientes.Saldo(txtIdCliente.Text);
                                if (saldo < 0) {
                                    SELRAZO.Formularios.drarolorMensaje msj = new SELRAZO.Formularios.drarolorMensaje("El cliente " + txtNombreCliente.Text + " tiene un saldo a favor de " + Math.Abs(saldo).ToString("c0"));
                                    msj.StartPosition = FormStartPosition.CenterScreen;
                                    msj.BringToFront();
                                    msj.ShowDialog();
                                    msj.Dispose();
                                }
                            }
                            txtIdCliente.Focus();
                            txtIdCliente.SelectAll();
                        } else {
                            // On failure, the name is cleared and the typed code is put back so
                            // the user can correct it.
                            string vcodigo = txtIdCliente.Text;
                            txtNombreCliente.Text = "";
                            txtIdCliente.Text = vcodigo;
                        }
                        break;
                    default:
                        // *** Ignorar la tecla presionada
                        break;
                }
            } catch (System.Exception ex) {
                frmErrores Err = new frmErrores(ex);
                Err.BringToFront();
                Err.ShowDialog(this);
                Err.Dispose();
            }
        }
        /// <summary>
        /// Records "IdCliente" in ControlFoco whenever the client field gets focus.
        /// </summary>
        private void txtIdCliente_Enter(object sender, EventArgs e) {
            this.ControlFoco = "IdCliente";
        }
        /// <summary>
        /// Opens the client search directly. Unlike the Enter key handler, this does not check the
        /// client's balance.
        /// </summary>
        private void btnConsularClientes_Click(object sender, EventArgs e) {
            try {
                SELRAZO.Formularios.drarolorBusquedaClientes frmCon = new SELRAZO.Formularios.drarolorBusquedaClientes("clientes", "Facturación: Búsqueda de clientes");
                frmCon.BringToFront();
                frmCon.StartPosition = FormStartPosition.CenterScreen;
                frmCon.ShowDialog();

                DataRow registro = frmCon.drRegistroSeleccionado;

                // A cancelled search falls back to client 222222222222 and loads it, instead of
                // leaving the field empty.
                if (registro == null) {
                    txtIdCliente.Text = "222222222222";
                    txtIdCliente.Focus();
                    CargarCliente(this.txtIdCliente.Text);
                    frmCon.Dispose();
                    return;
                }

                if (!string.IsNullOrEmpty(frmCon.PrioridadRegistro))
                    txtIdCliente.Text = frmCon.PrioridadRegistro;
                else
                    txtIdCliente.Text = registro["IdCliente"].ToString();

                CargarCliente(this.txtIdCliente.Text);

                frmCon.Dispose();
            } catch (System.Exception ex) {
                SELRAZO.Formularios.frmErrores Err = new Formularios.frmErrores(ex);
                Err.BringToFront();
                Err.ShowDialog(this);
                Err.Dispose();
            }
        }

        #endregion

        #region "CodigoRef"
        /// <summary>
        /// Clears and enables the item code field so a code or barcode can be entered next.
        /// </summary>
        private void btnCodigoRefBarra_Click(object sender, EventArgs e) {
            this.txtCodigoRef.Text = "";
            this.txtCodigoRef.Enabled = true;
            this.txtCodigoRef.Focus();
        }
        /// <summary>
        /// Acts only on Enter. An empty code opens the reference search filtered by IdBodega. The
        /// code is then loaded through CargarInfoReferencia, and the totals are recalculated only
        /// when that load succeeds.
        /// </summary>
        private void txtCodigoRef_KeyDown(object sender, KeyEventArgs e) {
            DataRow lRegistro;
            try {
                Keys tecla = e.KeyData;

                switch (tecla) {
                    case Keys.Return:
                        if (txtCodigoRef.Text.Trim() == "") {
                            // The search dialog is disposed right after its selected row has been
                            // read, and before that row is used.
                            drarolorBusqueda Consulta = new drarolorBusqueda("referenciafacturaciontpv", "Facturación POS: Búsqueda de referencias", "", this.IdBodega);
                            Consulta.ShowDialog();

                            lRegistro = Consulta.drRegistroSeleccionado;
                            Consulta.Dispose();
                            if (lRegistro == null) {
                                txtCodigoRef.Text = "";
                                txtCodigoRef.Focus();
                                return;
                            }
                            // The chosen IdReferencia is stored in LecturaItems_CodigoRef and also
                            // shown in the field before CargarInfoReferencia runs.
                            this.LecturaItems_CodigoRef = lRegistro["IdReferencia"].ToString();
                            txtCodigoRef.Text = LecturaItems_CodigoRef;
                        }

                        // When the reference fails to load, the detail inputs are cleared but the
                        // typed code is kept, and the method returns without recalculating the
                        // totals.
                        if (CargarInfoReferencia()) {
                        } else {
                            string vCodigoRef = txtCodigoRef.Text;
                            LimpiarControlesDetalle();
                            txtCodigoRef.Text = vCodigoRef;
                            return;
                        }

                        // Totals are refreshed only after a reference has loaded successfully.
                        Totalizar();

                        break;
                    default:
                        // *** Ignorar la tecla presionada
                        break;
                }
            } catch (System.Exception ex) {
                frmErrores Err = new frmErrores(ex);
                Err.BringToFront();
                Err.ShowDialog(this);
                Err.Dispose();
            } finally { lRegistro = null; }
        }
        #endregion
    }
}
