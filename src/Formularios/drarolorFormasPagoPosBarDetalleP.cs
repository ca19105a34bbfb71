/*
 * Collects how one sale is paid. It binds the payment-method rows for the document to a grid and
 * lets the cashier fill in amounts with denomination buttons, a Total button, row clicks or direct
 * cell edits. The constructor first runs TotalizarDetalle over the sold-item table, which computes
 * base, discount, IVA, impoconsumo and tip and overwrites ValorTotal. Totalizar then sums the grid
 * rows against ValorTotal to show the amount paid and the change, and the tip buttons rerun both
 * methods in that order. Finalizar validates the rows, asks for QR, consumption-balance and
 * voucher confirmations, then publishes FormasPago and the tip and total properties before
 * closing. Cancelar publishes the same properties but leaves FormasPago null.
 */
using DevExpress.XtraLayout;
using SELRAZO.ReglasNegocio;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Data;
using System.Drawing;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Windows.Forms;

namespace SELRAZO.Formularios
{
    public partial class drarolorFormasPagoPosBarDetalleP : Form
    {
        /// <summary>
        /// Nit compared with paranit in btnFinalizar_Click: when they match, any code "35" row with
        /// a positive amount is rejected before the credit balance is even queried.
        /// </summary>
        private string ClienteContado = "222222222222";
        /// <summary>
        /// Amount to be paid. It starts as the constructor's Valor and is overwritten by
        /// TotalizarDetalle with the recomputed invoice total, tip included. Totalizar,
        /// btnTotal_Click, grdDetalle_CellClick and every Finalizar check compare against this
        /// value, so the tip buttons change what counts as fully paid.
        /// </summary>
        private decimal ValorTotal = 0;
        /// <summary>
        /// Amount paid minus ValorTotal as last computed by Totalizar; it is negative while the
        /// payment is short. Finalizar copies it into the Devuelta column of each row it returns.
        /// </summary>
        private decimal ValorCambio = 0;
        /// <summary>
        /// Pending keypad action read by AgregarControlFocusBilletes: a number as text is added to
        /// the selected row, "Limpiar" zeroes it, "Desacer" drops its last digit and "" does
        /// nothing. Buttons set it just before the call, and it keeps its last value afterwards.
        /// </summary>
        private string ControlFoco = "";
        /// <summary>
        /// Codigo of the last row touched by a cell click or a keypad action. btnLimpiarValor_Click
        /// does nothing while this is still empty, that is, until some row has been touched.
        /// </summary>
        private string FormaPago = "";
        private string gNumero = "";
        private string TipoDocumento = "";
        /// <summary>
        /// Customer nit; Finalizar uses it for the cash-customer check, the credit balance lookup
        /// and the credit-limit update.
        /// </summary>
        private string paranit = "";
        /// <summary>
        /// Identifier returned by the consumption-balance dialog when such methods carry an amount.
        /// Each Finalizar attempt resets it to "" before the check, so an attempt that fails or is
        /// cancelled leaves it empty.
        /// </summary>
        public string RFID = "";
        /// <summary>
        /// Result for the caller. After Cancelar it is null; after a successful Finalizar it holds
        /// only the rows with a positive Valor, plus an added zero cash row when needed. It stays
        /// null until one of the two runs.
        /// </summary>
        public DataTable FormasPago { get; private set; }
        /// <summary>
        /// Sold-item detail from the constructor. The tip buttons pass it back to TotalizarDetalle
        /// so totals can be recomputed with a new percentage.
        /// </summary>
        private DataTable gdtDetalle = new DataTable();
        /// <summary>
        /// Voucher rows already redeemed in this window, so a later attempt does not redeem them again.
        /// </summary>
        private HashSet<string> BonosRedimidos = new HashSet<string>();
        /// <summary>
        /// PorcentajePropina, TotalFactura and TotalValorPropina are written by both Finalizar and
        /// Cancelar from the displayed tip fields and ValorTotal, so the caller gets them whether
        /// or not a payment was completed.
        /// </summary>
        public decimal PorcentajePropina { get; private set; }
        public decimal TotalFactura { get; private set; }
        public decimal TotalValorPropina { get; private set; }
        /// <summary>
        /// Only btnDividir_Click sets this to true.
        /// </summary>
        public bool DividirCuenta { get; private set; } = false;

        /// <summary>
        /// Numero and Tipo select the payment rows to load. Valor is only a starting total, because
        /// TotalizarDetalle replaces it from pdtdetalle. pporcentajepropina seeds the tip
        /// percentage, pmodificacion hides the tip buttons, and IdConsecutivo decides whether the
        /// header shows the electronic-invoice style.
        /// </summary>
        public drarolorFormasPagoPosBarDetalleP(string Numero,
                                         string Tipo,
                                         decimal Valor,
                                         string Nit,
                                         DataTable pdtdetalle,
                                         decimal pporcentajepropina,
                                         bool pmodificacion,
                                         String IdConsecutivo)
        {
            // Must run first, because every later line reads or writes controls it creates.
            InitializeComponent();
            DataTable dt = new DataTable();
            try
            {
                this.Tag = "26";
                ValorTotal = Valor;
                gNumero = Numero;
                TipoDocumento = Tipo;
                paranit = Nit;
                // Only for document type "F" is clsConsecutivos.transmitefe consulted. When it
                // returns true, the header turns red and its text changes; otherwise the
                // designer's header text stays.
                if (TipoDocumento == "F")
                {
                    if (clsConsecutivos.transmitefe(IdConsecutivo))
                    {
                        lblTipoFactura.Appearance.BackColor = System.Drawing.Color.Red;
                        lblTipoFactura.Appearance.BackColor2 = System.Drawing.Color.Red;
                        lblTipoFactura.Text = "FACTURA ELECTRÓNICA";
                    }
                }

                // A login-wide switch that hides every tip control, including the percentage and
                // value boxes and their label.
                if (drarolorLogin.OcultarPropinas == true)
                {
                    btnAgregarPropina.Visible = false;
                    btnQuitarPropina.Visible = false;
                    btnModificarPropinaPorcentaje.Visible = false;
                    btnPropinaValor.Visible = false;
                    txtPorcentajePropina.Visible = false;
                    txtTotalPropina.Visible = false;
                    lblPropina.Visible = false;
                }

                //ocultar botones propinas al modificar factura
                if (pmodificacion == true)
                {
                    btnAgregarPropina.Visible = false;
                    btnQuitarPropina.Visible = false;
                    btnModificarPropinaPorcentaje.Visible = false;
                    btnPropinaValor.Visible = false;
                }

                // Binding here gives the grid the named columns that ConfiguraAnchoColumnasGrid
                // and the Load handler look up. If a name is missing, the column lookup returns
                // null and setting a property on it throws, which the catch below reports.
                dt = clsFormasPago.SeleccionarFormasPagoFactura(Numero, Tipo);
                grdDetalle.DataSource = dt;
                ConfiguraAnchoColumnasGrid();
                btnFinalizar.Enabled = true;
                // Must be set before TotalizarDetalle, which reads the percentage from this box to
                // compute the tip.
                txtPorcentajePropina.EditValue = pporcentajepropina;
                gdtDetalle = pdtdetalle;


                // Order matters: TotalizarDetalle first replaces ValorTotal with the recomputed
                // total, and Totalizar then measures the grid payments against that new value. In
                // reverse order, the change would be computed against the caller's Valor.
                TotalizarDetalle(pdtdetalle);
                Totalizar();
            }
            catch (Exception exc)
            {
                // Errors open the error window modally, and the form still opens with whatever
                // state was reached before the failure.
                frmErrores Ven = new frmErrores(exc);
                Ven.BringToFront();
                Ven.ShowDialog(this);
                Ven.Dispose();
            }
            finally
            {
                dt.Dispose();
                pdtdetalle.Dispose();
            }
        }

        #region Eventos
        /// <summary>
        /// Runs after the constructor. It applies the tip permission, resets the three summary
        /// boxes, hides the internal columns, and then recomputes paid and change.
        /// </summary>
        private void drarolorFormasPagoPosBarDetalleP_Load(object sender, EventArgs e)
        {
            try
            {
                // Without the ModificaPropina permission, only the value and percentage tip
                // buttons are disabled. Add and remove tip stay usable, so the configured default
                // percentage can still be applied or cleared.
                if (!drarolorLogin.ModificaPropina)
                {
                    btnPropinaValor.Enabled = false;
                    btnModificarPropinaPorcentaje.Enabled = false;
                }

                // ValorTotal already includes the tip computed in the constructor. Paid and change
                // are zeroed here and refilled by the Totalizar call at the end.
                txtTotalFactura.EditValue = ValorTotal;
                txtTotalCambio.EditValue = 0;
                txtTotalPagado.EditValue = 0;

                // Hides the bookkeeping and card-terminal columns so the cashier mainly sees the
                // method description and its amount. The hidden values still travel in the bound
                // table and are copied into FormasPago.
                grdDetalle.Columns["ID"].Visible = false;
                grdDetalle.Columns["Numero"].Visible = false;
                grdDetalle.Columns["Codigo"].Visible = false;
                grdDetalle.Columns["MedioPago"].Visible = false;
                grdDetalle.Columns["Tipo"].Visible = false;
                grdDetalle.Columns["Mes"].Visible = false;
                grdDetalle.Columns["Fecha"].Visible = false;
                grdDetalle.Columns["Devuelta"].Visible = false;
                grdDetalle.Columns["Anulado"].Visible = false;
                grdDetalle.Columns["FechaCobro"].Visible = false;
                grdDetalle.Columns["IdUsuario"].Visible = false;
                grdDetalle.Columns["IdBodega"].Visible = false;
                grdDetalle.Columns["IdCaja"].Visible = false;
                grdDetalle.Columns["Cheque"].Visible = false;
                grdDetalle.Columns["numerocajaapertura"].Visible = false;
                grdDetalle.Columns["Entidad"].Visible = false;
                grdDetalle.Columns["voucher"].Visible = false;
                grdDetalle.Columns["Bono"].Visible = false;
                grdDetalle.Columns["CodigoBono"].Visible = false;
                grdDetalle.Columns["rrn"].Visible = false;
                grdDetalle.Columns["franquicia"].Visible = false;
                grdDetalle.Columns["numeroDeCuotas"].Visible = false;
                grdDetalle.Columns["ultimosDigitosTarjeta"].Visible = false;
                grdDetalle.Columns["codigoDeTerminal"].Visible = false;
                grdDetalle.Columns["codigoDeAprobacion"].Visible = false;
                grdDetalle.Columns["numeroDeRecibo"].Visible = false;
                grdDetalle.BorderStyle = BorderStyle.None;
                grdDetalle.BackgroundColor = Color.White;
                grdDetalle.GridColor = Color.LightGray;

                // Headers cannot sort, so clicking one never reorders the rows the cashier is
                // filling in.
                foreach (DataGridViewColumn column in grdDetalle.Columns)
                {
                    column.SortMode = DataGridViewColumnSortMode.NotSortable;
                }

                // Refills paid and change after the resets above, using the amounts currently in
                // the bound table.
                Totalizar();
            }
            catch (Exception exc)
            {
                frmErrores Ven = new frmErrores(exc);
                Ven.BringToFront();
                Ven.ShowDialog(this);
                Ven.Dispose();
            }
        }

        /// <summary>
        /// Called once from the constructor right after binding. Widths come from the grid width at
        /// that moment: at the designer's 719 pixels, Descripcion gets (int)503.3 = 503 and Valor
        /// gets (int)215.7 = 215. Because auto-size is turned off and resizing is disabled, these
        /// widths stay fixed if the form is later resized.
        /// </summary>
        private void ConfiguraAnchoColumnasGrid()
        {
            // Grilla al 100 % quito el scroll
            grdDetalle.ScrollBars = ScrollBars.Vertical;

            //Establecta las columnas que hay disponible en la grilla
            grdDetalle.Columns["Descripcion"].HeaderText = "Medio de Pago";

            //Hace las siguiente columnas readonly para que no pueda ser editado
            grdDetalle.Columns["Descripcion"].ReadOnly = true;
            // voucher, Bono and CodigoBono are read-only in the grid because Finalizar fills the
            // voucher and bonus code from its own dialogs.
            grdDetalle.Columns["voucher"].ReadOnly = true;
            grdDetalle.Columns["Bono"].ReadOnly = true;
            grdDetalle.Columns["CodigoBono"].ReadOnly = true;

            grdDetalle.Columns["Descripcion"].Width = (int)(grdDetalle.Width * 0.7);
            grdDetalle.Columns["Valor"].Width = (int)(grdDetalle.Width * 0.3);
            // "c0" shows the amount as currency with no decimals in the current culture, matching
            // the summary boxes' mask.
            grdDetalle.Columns["Valor"].DefaultCellStyle.Format = "c0";
            grdDetalle.Columns["Valor"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            grdDetalle.Columns["Valor"].DefaultCellStyle.Padding = new Padding(0, 0, 10, 0);

            // Replaces the designer's bold 14.25 font and 40-pixel rows with a smaller font and
            // 30-pixel rows.
            grdDetalle.DefaultCellStyle.Font = new Font("Segoe UI", 10, FontStyle.Regular);
            grdDetalle.RowTemplate.Height = 30;
            grdDetalle.Columns["Valor"].HeaderText = "Valor";
            grdDetalle.Columns["Cheque"].HeaderText = "Cheque/Autorización";

            grdDetalle.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            grdDetalle.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
            grdDetalle.AllowUserToResizeColumns = false;

            grdDetalle.Dock = DockStyle.Fill;
            grdDetalle.EnableHeadersVisualStyles = false;
            grdDetalle.ColumnHeadersDefaultCellStyle.BackColor = Color.LightGray;
            grdDetalle.ColumnHeadersDefaultCellStyle.Font = new Font("Segoe UI", 10, FontStyle.Bold);
            grdDetalle.CellBorderStyle = DataGridViewCellBorderStyle.Single;
        }

        //Metodo para totalizar
        private void Totalizar()
        {
            // Adds up Valor over all grid rows and compares the sum with ValorTotal. Example:
            // ValorTotal 35000, cash 20000 and card 10000 give a paid amount of 30000 and a change
            // of -5000 in red; a single cash row of 50000 gives a change of 15000 in green. It
            // also stores the change in ValorCambio, which Finalizar later writes into each row.
            DataRow drInfoSub;
            DataTable dtInfopago = new DataTable();
            try
            {
                decimal TotalDigitado;
                TotalDigitado = 0;
                ValorCambio = 0;
                dtInfopago = (DataTable)grdDetalle.DataSource;
                for (int i = 0; i < dtInfopago.Rows.Count; i++)
                {
                    drInfoSub = dtInfopago.Rows[i];
                    if (drInfoSub == null) { break; }
                    // An empty Valor is written back into the bound row as "0", so decimal.Parse
                    // below does not throw and later readers see a number.
                    if (drInfoSub["Valor"].ToString() == "") drInfoSub["Valor"] = "0";
                    TotalDigitado = TotalDigitado + decimal.Parse(drInfoSub["Valor"].ToString());
                }
                // Both branches set the same label text and the same change value; only the colour
                // differs. It is red while the payment is short and green once it covers or
                // exceeds ValorTotal.
                if (TotalDigitado < ValorTotal)
                {
                    lblCambioDebe.Text = "Cambio";
                    txtTotalCambio.EditValue = TotalDigitado - ValorTotal;
                    ValorCambio = TotalDigitado - ValorTotal;
                    txtTotalCambio.ForeColor = Color.Red;
                }
                else
                {
                    lblCambioDebe.Text = "Cambio";
                    txtTotalCambio.EditValue = TotalDigitado - ValorTotal;
                    ValorCambio = TotalDigitado - ValorTotal;
                    txtTotalCambio.ForeColor = Color.FromArgb(0, 192, 0);
                }
                txtTotalPagado.EditValue = TotalDigitado;
            }
            catch (Exception exc)
            {
                frmErrores Ven = new frmErrores(exc);
                Ven.BringToFront();
                Ven.ShowDialog(this);
                Ven.Dispose();
            }
            finally
            {
                drInfoSub = null;
            }

        }

        //Metodo para totalizar
        private decimal TotalizarDetalle(DataTable dtInfoDetalle)
        {
            // Recomputes the invoice from the item table and writes discount, IVA, impoconsumo,
            // tip and total into the boxes, then sets ValorTotal. Example row: Valor 11900, IVA
            // 19, impoconsumo 0, Cantidad 2, Descuento 10. The base is 11900/1.19*2 = 20000, the
            // discounted base is 18000, the discount is 2000 and IVA is 3420. With a 10 percent
            // tip, the tip is 1800 and the total is 18000+3420+0+1800 = 23220.
            DataRow drInfoDet;
            try
            {
                decimal Total;
                Total = 0;

                decimal TotalRealViejo;
                TotalRealViejo = 0;

                decimal VrMonto;
                VrMonto = 0;

                decimal VrMontoSinDReal;
                VrMontoSinDReal = 0;

                decimal TotalReal;
                TotalReal = 0;

                decimal TotalIVA;
                TotalIVA = 0;

                decimal VrIVA;
                VrIVA = 0;

                decimal VrImpoConsumo;
                VrImpoConsumo = 0;

                decimal VrTotalImpoConsumo;
                VrTotalImpoConsumo = 0;

                decimal TotalVrMontoSinDReal;
                TotalVrMontoSinDReal = 0;

                decimal VrTotalDescuento;
                VrTotalDescuento = 0;

                decimal VrTotalPropina;
                VrTotalPropina = 0;

                for (int i = 0; i < dtInfoDetalle.Rows.Count; i++)
                {
                    drInfoDet = dtInfoDetalle.Rows[i];
                    if (drInfoDet == null ) { break; }
                    // Empty fields are defaulted and written back into the detail table. Cantidad
                    // and Descuento get no default, so an empty one makes decimal.Parse throw; the
                    // error window then shows, the method returns 0, and ValorTotal keeps its
                    // previous value.
                    if (drInfoDet["oculto"].ToString() == "") drInfoDet["oculto"] = false;
                    if (drInfoDet["Valor"].ToString() == "") drInfoDet["Valor"] = "0";
                    if (drInfoDet["IVA"].ToString() == "") drInfoDet["IVA"] = "0";
                    if (drInfoDet["impoconsumo"].ToString() == "") drInfoDet["impoconsumo"] = "0";
                    if (drInfoDet["estado"].ToString() == "") drInfoDet["estado"] = "0";
                    
                    Total = Total + decimal.Parse(drInfoDet["Valor"].ToString());

                    // Pre-tax base of the row: the unit price with IVA and impoconsumo taken out,
                    // times the quantity. Example: 11900 / (0.19 + 0 + 1) * 2 = 20000.
                    VrMontoSinDReal = (decimal.Parse(drInfoDet["Valor"].ToString()) / ((((decimal.Parse(drInfoDet["IVA"].ToString())) / 100) + ((decimal.Parse(drInfoDet["impoconsumo"].ToString())) / 100)) + 1)) * (decimal.Parse(drInfoDet["Cantidad"].ToString()));

                    // Base after the row's discount percentage: 20000 - 20000*10/100 = 18000.
                    VrMonto = ((-1) * VrMontoSinDReal * decimal.Parse(drInfoDet["Descuento"].ToString()) / 100) + VrMontoSinDReal;

                    // Despite its name, VrTotalDescuento accumulates discounted bases, not
                    // discounts; it becomes the first addend of the invoice total.
                    VrTotalDescuento = VrTotalDescuento + VrMonto;

                    // Discount amount of the row (20000 - 18000 = 2000); its sum is what the
                    // discount box shows.
                    TotalReal = TotalReal + (VrMontoSinDReal - VrMonto);

                    // Both taxes are taken on the discounted base, so a discount also lowers IVA
                    // and impoconsumo: 18000 * 19/100 = 3420.
                    VrIVA = VrMonto * ((decimal.Parse(drInfoDet["IVA"].ToString())) / 100);

                    TotalIVA = TotalIVA + VrIVA;

                    VrImpoConsumo = VrMonto * ((decimal.Parse(drInfoDet["impoconsumo"].ToString())) / 100);

                    VrTotalImpoConsumo = VrTotalImpoConsumo + VrImpoConsumo;

                    TotalRealViejo = TotalRealViejo + (decimal.Parse(drInfoDet["Valor"].ToString()) * decimal.Parse(drInfoDet["Cantidad"].ToString()));

                    TotalVrMontoSinDReal = TotalVrMontoSinDReal + VrMontoSinDReal;
                }

               
                // Sums are rounded to whole units, halves away from zero, only after all rows are
                // added. Per-row values keep their fractions, so the rounding happens once per
                // total.
                TotalVrMontoSinDReal = Math.Round(TotalVrMontoSinDReal, MidpointRounding.AwayFromZero);

                VrTotalDescuento = Math.Round(VrTotalDescuento, MidpointRounding.AwayFromZero);

                TotalReal = Math.Round(TotalReal, MidpointRounding.AwayFromZero);

                TotalIVA = Math.Round(TotalIVA, MidpointRounding.AwayFromZero);

                VrTotalImpoConsumo = Math.Round(VrTotalImpoConsumo, MidpointRounding.AwayFromZero);

                // The box labelled discount receives TotalReal, the summed discount amount.
                txtTotalDescuento.EditValue = TotalReal;

                txtValorIVA.EditValue = TotalIVA;

                txtTotalImpoconsumo.EditValue = VrTotalImpoConsumo;

                // The tip percentage applies to the discounted base (base minus discount), without
                // taxes. It is read from the percentage box, so callers must set that box before
                // calling: (20000-2000) * 10/100 = 1800.
                VrTotalPropina = ((TotalVrMontoSinDReal - TotalReal) * (decimal.Parse(txtPorcentajePropina.EditValue.ToString()) / 100));

                VrTotalPropina = Math.Round(VrTotalPropina, MidpointRounding.AwayFromZero);

                txtTotalPropina.EditValue = VrTotalPropina;

                // The invoice total is discounted base plus IVA plus impoconsumo plus tip, every
                // part already rounded, so the sum is in whole units.
                txtTotalFactura.EditValue = VrTotalDescuento + decimal.Parse(txtValorIVA.EditValue.ToString()) + VrTotalImpoConsumo + VrTotalPropina;

                // ValorTotal is updated here, and from then on every payment check uses the total
                // that includes the current tip.
                ValorTotal = decimal.Parse(txtTotalFactura.EditValue.ToString());

                return decimal.Parse(txtTotalFactura.EditValue.ToString());
            }
            catch (Exception exc)
            {
                frmErrores Ven = new frmErrores(exc);
                Ven.BringToFront();
                Ven.ShowDialog(this);
                Ven.Dispose();
                return 0;
            }
            finally
            {
                drInfoDet = null;
                dtInfoDetalle.Dispose();
            }

        }

        //Boton que finaliza el proceso
        private void btnFinalizar_Click(object sender, EventArgs e)
        {
            // Runs in stages and returns early at the first failure without publishing anything.
            // It first checks each row, then the overall sums, then asks for QR and
            // consumption-balance confirmation. After that it builds the result from the positive
            // rows, adds a cash row if needed and redeems vouchers. Only then does it set
            // FormasPago and close the form.
            DataTable dtInfodet = new DataTable();
            DataRow drInfoSub;
            DataTable dtInfopago = new DataTable();
            try
            {
                decimal TotalDigitado;
                TotalDigitado = 0;
                decimal ValorotrosMedios;
                ValorotrosMedios = 0;
                decimal valorConsumoMedios;
                valorConsumoMedios = 0;
                decimal valorConcumoOtrosMedios;
                valorConcumoOtrosMedios = 0;
                dtInfopago = (DataTable)grdDetalle.DataSource;
                for (int i = 0; i < dtInfopago.Rows.Count; i++)
                {
                    drInfoSub = dtInfopago.Rows[i];
                    // Every row counts toward the amount paid, whatever its method.
                    if (drInfoSub != null) TotalDigitado = TotalDigitado + decimal.Parse(drInfoSub["Valor"].ToString());

                    // Every row except code "10" (the code this method uses for the EFECTIVO row)
                    // adds to ValorotrosMedios. Since that sum may not exceed ValorTotal, only
                    // code "10" can overpay and produce change. Example: total 50000 paid with
                    // card 50000 and code "10" 10000 passes with 10000 change, while card 60000
                    // alone is rejected.
                    if (drInfoSub["Codigo"].ToString() != "10")
                        ValorotrosMedios = ValorotrosMedios + decimal.Parse(drInfoSub["Valor"].ToString());


                    //VALIDAR CREDITOS CLIENTE


                    if (drInfoSub["Codigo"].ToString() == "35")
                    {
                        //si el valor del pago es mayor a cero verifico que el cliente no pasa el cupo
                        if (decimal.Parse(drInfoSub["Valor"].ToString()) > 0)
                        {
                            // A code "35" row with a positive amount is blocked outright for the
                            // nit held in ClienteContado.
                            if (paranit== ClienteContado)
                            {
                                MessageBox.Show(string.Format("Al cliente de contado no se le pueden hacer facturas a creditos, por favor verifique!"),
                                      Text,
                                      MessageBoxButtons.OK,
                                      MessageBoxIcon.Exclamation);
                                return;
                            }

                            decimal saldoCupoOLD = 0;

                            // The remaining credit balance for this nit comes from
                            // clsClientes.SaldoCupo and is compared with the row amount.
                            saldoCupoOLD = clsClientes.SaldoCupo(paranit);

                            // When the amount exceeds the balance, users allowed by
                            // clsUsuario.modificacupoPOS may raise the limit. Everyone else just
                            // gets a warning. Both paths return, so Finalizar must be pressed
                            // again and re-runs every check against the new balance.
                            if (decimal.Parse(drInfoSub["Valor"].ToString()) > saldoCupoOLD)
                            {
                                //preguntar si desea ampliar cupo
                                if (clsUsuario.modificacupoPOS(drarolorLogin.IdUsuario.ToString()) == true)
                                {
                                    if (MessageBox.Show(string.Format("El monto ingresado ({0}) a credito supera el saldo del cupo disponible del cliente Saldo: ({1}), ¿Desea ampliar el cupo del cliente?",
                                                        decimal.Parse(drInfoSub["Valor"].ToString()).ToString("c0"), saldoCupoOLD.ToString("c0")),
                                                        Text,
                                                        MessageBoxButtons.YesNo,
                                                        MessageBoxIcon.Question) == DialogResult.Yes)
                                    {
                                        drarolorTecladoTactil cupo;
                                        // The keypad is prefilled with the shortfall. With a
                                        // credit of 300000 against a balance of 200000, it shows
                                        // 100000, and whatever is confirmed is passed as a decimal
                                        // to clsClientes.ActualizarCupo.
                                        cupo = new drarolorTecladoTactil("Cupo disponible: " + saldoCupoOLD.ToString("c0"), (decimal.Parse(drInfoSub["Valor"].ToString()) - saldoCupoOLD).ToString("c0"), drarolorTecladoTactil.TipoDatos.Numeric);
                                        cupo.ShowDialog();
                                        clsClientes.ActualizarCupo(paranit, decimal.Parse(cupo.DatoModificado));

                                        btnFinalizar.Focus();
                                        cupo.Dispose();
                                        return;
                                    }
                                    else
                                    {
                                        return;
                                    }
                                }
                                else
                                {
                                    MessageBox.Show(string.Format("El monto ingresado ({0}) a credito supera el saldo del cupo disponible del cliente Saldo: ({1}), por favor verifique!",
                                                decimal.Parse(drInfoSub["Valor"].ToString()).ToString("c0"), saldoCupoOLD.ToString("c0")),
                                                Text,
                                                MessageBoxButtons.OK,
                                                MessageBoxIcon.Exclamation);
                                    return;

                                }
                            }
                        }


                        // Even within the credit balance, the code "35" row may not exceed the
                        // invoice total.
                        if (decimal.Parse(drInfoSub["Valor"].ToString()) > ValorTotal)
                        {
                            MessageBox.Show(string.Format("El monto ingresado ({0}) a credito supera el monto total de la factura ({1})!",
                                            decimal.Parse(drInfoSub["Valor"].ToString()).ToString("c2"), ValorTotal.ToString("c2")),
                                            Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            return;
                        }

                    }
                    else
                    {
                        // Every other method except code "10" is capped individually at the
                        // invoice total, and its description appears in the warning.
                        if (drInfoSub["Codigo"].ToString() != "10")
                        {
                            if (decimal.Parse(drInfoSub["Valor"].ToString()) > ValorTotal)
                            {
                                MessageBox.Show(string.Format("El monto ingresado ({0}) en {2} supera el monto total de la factura ({1})!", 
                                    decimal.Parse(drInfoSub["Valor"].ToString()).ToString("c2"), ValorTotal.ToString("c2"), drInfoSub["Descripcion"].ToString()),
                                    Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                return;
                            }
                        }
                    }

                    // clsMediosPago.validapagoqr decides per code whether the row is a QR payment,
                    // and the amounts of such rows are summed. A QR row at zero or below has its
                    // voucher cleared, so a voucher stamped during an earlier attempt does not
                    // stay on a row that no longer carries money.
                    if (clsMediosPago.validapagoqr(drInfoSub["Codigo"].ToString()) == true)
                    {
                        valorConsumoMedios = valorConsumoMedios + decimal.Parse(drInfoSub["Valor"].ToString());
                        if (decimal.Parse(drInfoSub["Valor"].ToString()) <= 0)
                        {
                            drInfoSub["voucher"] = "";
                        }
                    }

                    // Rows whose code clsMediosPago.validasaldoconsumo accepts are summed so the
                    // total can be checked against one balance below.
                    if (clsMediosPago.validasaldoconsumo(drInfoSub["Codigo"].ToString()) == true)
                    {
                        valorConcumoOtrosMedios = valorConcumoOtrosMedios + decimal.Parse(drInfoSub["Valor"].ToString());
                    }

                }

                // The overall shortfall check. Example: 30000 paid against a total of 35000 stops
                // here with both amounts shown.
                if (TotalDigitado < ValorTotal)
                {
                    MessageBox.Show(string.Format("El monto ingresado ({0}) no alcanza para pagar el total ({1})!", 
                        TotalDigitado.ToString("c2"), ValorTotal.ToString("c2")), 
                        Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                // The sum of all non-code "10" methods must fit within the total, even when each
                // row passed its own cap. Two cards of 30000 each against a total of 50000 are
                // rejected.
                if (ValorotrosMedios > ValorTotal)
                {
                    MessageBox.Show(string.Format("El monto ingresado ({0}) en medios de pagos diferentes a efectivo supera el monto total de la factura ({1})!",
                                    ValorotrosMedios.ToString("c2"), ValorTotal.ToString("c2")),
                                    Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }


                // A single QR validation covers the combined QR amount. An empty voucher aborts
                // the whole finalization; otherwise the same voucher is written into every QR row
                // with a positive amount.
                if (valorConsumoMedios > 0)
                {


                    drarolorValidarPagoQR frmvalidarPagoQR = new drarolorValidarPagoQR(valorConsumoMedios);
                    frmvalidarPagoQR.StartPosition = FormStartPosition.CenterScreen;
                    frmvalidarPagoQR.BringToFront();
                    frmvalidarPagoQR.ShowDialog();
                    if (string.IsNullOrEmpty(frmvalidarPagoQR.voucher))
                    {
                        frmvalidarPagoQR.Dispose();
                        return;
                    }

                    for (int i = 0; i < dtInfopago.Rows.Count; i++)
                    {
                        if (clsMediosPago.validapagoqr(dtInfopago.Rows[i]["Codigo"].ToString()) == true)
                        {
                            if (decimal.Parse(dtInfopago.Rows[i]["Valor"].ToString()) > 0)
                                dtInfopago.Rows[i]["voucher"] = frmvalidarPagoQR.voucher;
                        }
                    }
                    frmvalidarPagoQR.Dispose();
                }

                // Cleared first so that RFID only holds a value when this attempt confirmed the
                // consumption balance.
                RFID = "";
                if (valorConcumoOtrosMedios > 0)
                {
                    drarolorValidarSaldoConsumoFormp frmvalidarsaldoconsumo = new drarolorValidarSaldoConsumoFormp();
                    frmvalidarsaldoconsumo.StartPosition = FormStartPosition.CenterScreen;
                    frmvalidarsaldoconsumo.BringToFront();
                    frmvalidarsaldoconsumo.ShowDialog();
                    // An empty nit from the dialog means it was left without identifying anyone,
                    // so the finalization stops.
                    if (string.IsNullOrEmpty(frmvalidarsaldoconsumo.nit))
                    {
                        frmvalidarsaldoconsumo.Dispose();
                        return;
                    }
                    else
                    {
                        // The combined consumption amount must not exceed the saldo the dialog
                        // reports. Example: 40000 against a saldo of 30000 is rejected.
                        if (valorConcumoOtrosMedios > frmvalidarsaldoconsumo.saldo)
                        {
                            MessageBox.Show(string.Format("Saldo insuficiente, por favor verifique!"),
                                    Text,
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Exclamation);

                            frmvalidarsaldoconsumo.Dispose();
                            return;
                        }

                    }
                    RFID = frmvalidarsaldoconsumo.nit;
                    frmvalidarsaldoconsumo.Dispose();

                }

                // Copy followed by Rows.Clear keeps the column layout without rows. ImportRow then
                // copies the chosen rows with their values into that empty table.
                dtInfodet = dtInfopago.Copy();

                dtInfodet.Rows.Clear();
                for (int i = 0; i < dtInfopago.Rows.Count; i++)
                {
                    drInfoSub = dtInfopago.Rows[i];
                    if (drInfoSub["Valor"] == null) drInfoSub["Valor"] = 0;

                    // Rows at zero or below are left out, so FormasPago only lists methods that
                    // actually carry money.
                    if (decimal.Parse(drInfoSub["Valor"].ToString()) <= 0)
                    {
                        //do not insert
                    }
                    else
                    {
                        // ID is blanked and Devuelta set on the grid row itself before it is
                        // copied. Both changes therefore remain in the grid if a later step
                        // aborts.
                        if (drInfoSub["ID"].ToString().Length > 0) drInfoSub["ID"] = "";
                        drInfoSub["Devuelta"] = ValorCambio;
                        dtInfodet.ImportRow(drInfoSub);
                    }

                }

                // When two or more methods remain and none of them is code "10", a zero-value
                // EFECTIVO row is added carrying the change. A single remaining method gets no
                // extra row.
                if (dtInfodet.Rows.Count > 1)
                {
                    bool incluyeefectivo = false;
                    for (int i = 0; i < dtInfodet.Rows.Count; i++)
                    {
                        if (dtInfodet.Rows[i]["Codigo"].ToString() == "10")
                            incluyeefectivo = true;
                    }
                    if (incluyeefectivo == false)
                    {
                        DataRow drowNew = dtInfodet.NewRow();
                        drowNew["Codigo"] = "10";
                        drowNew["Descripcion"] = "EFECTIVO";
                        drowNew["Valor"] = "0";
                        drowNew["Devuelta"] = ValorCambio;
                        dtInfodet.Rows.Add(drowNew);
                    }
                }
                // Vouchers are redeemed only after every other check has passed. The Bono column
                // is parsed as a bool, and empty is read as False. For each positive voucher row a
                // dialog asks for the code; an empty code aborts the finalization before
                // FormasPago is set.
                for (int i = 0; i < dtInfodet.Rows.Count; i++)
                {
                    if (bool.Parse(dtInfodet.Rows[i]["Bono"].ToString() == "" ? "False" : dtInfodet.Rows[i]["Bono"].ToString()) == true  && decimal.Parse(dtInfodet.Rows[i]["Valor"].ToString()) > 0)
                    {
                        drarolorBonosRedimir fbono = new drarolorBonosRedimir(decimal.Parse(dtInfodet.Rows[i]["Valor"].ToString()));
                        fbono.StartPosition = FormStartPosition.CenterScreen;
                        fbono.BringToFront();
                        fbono.ShowDialog();
                        if (string.IsNullOrEmpty(fbono.codigobono))
                        {
                            fbono.Dispose();
                            return;
                        }
                        else
                        {
                            dtInfodet.Rows[i]["CodigoBono"] = fbono.codigobono;
                            // The key combines the row position in the result table, the code and
                            // the amount, for example "1|X1|20000". A repeated attempt with the
                            // same combination skips the remote call because the voucher was
                            // already redeemed.
                            string claveBono = i.ToString() + "|" + fbono.codigobono + "|" + dtInfodet.Rows[i]["Valor"].ToString();
                            if (BonosRedimidos.Contains(claveBono))
                            {
                                fbono.Dispose();
                                continue;
                            }
                            WSImportar.SELRAZO selrazo = new WSImportar.SELRAZO();
                            string respuestaBono = "";
                            string urlsws = "";
                            // When the urlwsbonos app setting is present and not empty, redemption
                            // goes through the WSImportar.SELRAZO service at that URL; otherwise
                            // clsBonos.RedimirBono is used. Both receive the code, the amount and
                            // clsEmpresas.nombrecomercial().
                            if (ConfigurationManager.AppSettings["urlwsbonos"] != null)
                                urlsws = ConfigurationManager.AppSettings["urlwsbonos"];
                            if (string.IsNullOrEmpty(urlsws) == false)
                            {
                                selrazo.Url = urlsws;
                                respuestaBono = selrazo.RedimirBono(dtInfodet.Rows[i]["CodigoBono"].ToString(), decimal.Parse(dtInfodet.Rows[i]["Valor"].ToString()), clsEmpresas.nombrecomercial());
                            }
                            else
                            {
                                respuestaBono = clsBonos.RedimirBono(dtInfodet.Rows[i]["CodigoBono"].ToString(), decimal.Parse(dtInfodet.Rows[i]["Valor"].ToString()), clsEmpresas.nombrecomercial());
                            }
                            // Any answer other than "OK" throws, and the catch shows it while the
                            // form stays open. Vouchers redeemed earlier in this loop are already
                            // recorded in BonosRedimidos.
                            if (respuestaBono != "OK")
                            {
                                throw new Exception(string.Format("El bono {0} no se pudo redimir, por favor verifique!", dtInfodet.Rows[i]["CodigoBono"].ToString()));
                            }
                            BonosRedimidos.Add(claveBono);
                        }
                        fbono.Dispose();
                    }
                }

                // Results are published only after all validations and redemptions have succeeded;
                // the percentage and tip are read from the boxes as last recomputed.
                this.FormasPago = dtInfodet;
                PorcentajePropina = decimal.Parse(txtPorcentajePropina.EditValue.ToString());

                TotalValorPropina = decimal.Parse(txtTotalPropina.EditValue.ToString());
                TotalFactura = ValorTotal;

                this.Close();
            }
            catch (Exception exc)
            {
                frmErrores Ven = new frmErrores(exc);
                Ven.BringToFront();
                Ven.ShowDialog(this);
                Ven.Dispose();
            }
            finally
            {
                drInfoSub = null;
                dtInfodet.Dispose();
            }

        }

        //Boton que cancela el proceso
        private void btnCancelar_Click(object sender, EventArgs e)
        {
            // A null FormasPago tells the caller nothing was paid. The tip and total are still
            // published, so tip changes made here reach the caller even on cancel.
            this.FormasPago = null;
            PorcentajePropina = decimal.Parse(txtPorcentajePropina.EditValue.ToString());
            TotalValorPropina = decimal.Parse(txtTotalPropina.EditValue.ToString());
            TotalFactura = ValorTotal;
            this.Close();

        }

        //Metodo para procesar los botones de los billetes, monedas, desacer y limpiar
        private void AgregarControlFocusBilletes()
        {
            // Applies ControlFoco to the row under the current cell and then recomputes paid and
            // change. It returns quietly when no cell is current or the row is not bound to data.
            DataRow drInfoSub;
            try
            {
                if (grdDetalle.CurrentCell == null) return;
                int SelectedRow;
                SelectedRow = grdDetalle.CurrentCell.RowIndex;
                if (grdDetalle.Rows[SelectedRow].DataBoundItem == null) return;
                drInfoSub = ((System.Data.DataRowView)grdDetalle.Rows[SelectedRow].DataBoundItem).Row;
                if (drInfoSub == null) return;
                string CadenaFinal;
                switch (ControlFoco)
                {
                    case "Desacer":
                        // "Desacer" removes the last character of the amount text and strips dots
                        // before parsing: "15000" becomes 1500. A single digit like "5" leaves "",
                        // which is stored as "0".
                        if (drInfoSub["Valor"].ToString() == "0") return;
                        CadenaFinal = drInfoSub["Valor"].ToString().Remove(drInfoSub["Valor"].ToString().Length - 1);
                        if (CadenaFinal == "") drInfoSub["Valor"] = "0"; else drInfoSub["Valor"] = decimal.Parse(CadenaFinal.Replace(".", ""));
                        break;
                    case "Limpiar":
                        drInfoSub["Valor"] = "0";
                        break;
                    case "":
                        break;
                    default:
                        // Any other ControlFoco value is a number added to the current amount, so
                        // presses accumulate: 20000 then the 50000 button gives 70000.
                        drInfoSub["Valor"] = (decimal.Parse(drInfoSub["Valor"].ToString()) + decimal.Parse(ControlFoco)).ToString();
                        break;
                }
                // Records which method was last edited, which also enables the clear button.
                FormaPago = drInfoSub["Codigo"].ToString();
                Totalizar();
            }
            catch (Exception exc)
            {
                frmErrores Ven = new frmErrores(exc);
                Ven.BringToFront();
                Ven.ShowDialog(this);
                Ven.Dispose();
            }
            finally
            {
                drInfoSub = null;
            }


        }

        private void btnBillete100mil_Click(object sender, EventArgs e)
        {
            // Each denomination button only sets ControlFoco to its amount and delegates to
            // AgregarControlFocusBilletes. The 1000 note and the 1000 coin add the same amount.
            ControlFoco = "100000";
            AgregarControlFocusBilletes();
        }

        private void btnBillete50mil_Click(object sender, EventArgs e)
        {
            ControlFoco = "50000";
            AgregarControlFocusBilletes();
        }

        private void btnBillete20mil_Click(object sender, EventArgs e)
        {
            ControlFoco = "20000";
            AgregarControlFocusBilletes();
        }

        private void btnBillete10mil_Click(object sender, EventArgs e)
        {
            ControlFoco = "10000";
            AgregarControlFocusBilletes();
        }

        private void btnBillete5mil_Click(object sender, EventArgs e)
        {
            ControlFoco = "5000";
            AgregarControlFocusBilletes();
        }

        private void btnBillete2mil_Click(object sender, EventArgs e)
        {
            ControlFoco = "2000";
            AgregarControlFocusBilletes();
        }

        private void btnBillete1mil_Click(object sender, EventArgs e)
        {
            ControlFoco = "1000";
            AgregarControlFocusBilletes();
        }

        private void btnTotal_Click(object sender, EventArgs e)
        {
            DataTable dtInfopago = new DataTable();
            DataRow drInfoSub;
            try
            {
                // Puts the whole invoice total on the selected method: every row is zeroed first,
                // then the selected row gets ValorTotal. With a total of 23220, that row becomes
                // 23220, all others 0, and the change becomes 0.
                if (grdDetalle.CurrentCell == null) return;
                int SelectedRow;
                SelectedRow = grdDetalle.CurrentCell.RowIndex;
                if (grdDetalle.Rows[SelectedRow].DataBoundItem == null) return;
                drInfoSub = ((System.Data.DataRowView)grdDetalle.Rows[SelectedRow].DataBoundItem).Row;
                if (drInfoSub == null) return;
                dtInfopago = (DataTable)grdDetalle.DataSource;
                for (int i = 0; i < dtInfopago.Rows.Count; i++)
                {
                    dtInfopago.Rows[i]["Valor"] = "0";
                }
                // AcceptChanges commits the zeroing so the rows are no longer marked as modified,
                // before the grid is rebound to the same table.
                dtInfopago.AcceptChanges();
                grdDetalle.DataSource = dtInfopago;
                drInfoSub["Valor"] = decimal.Parse(ValorTotal.ToString().Replace(".", ""));
                Totalizar();
            }
            catch (Exception exc)
            {
                frmErrores Ven = new frmErrores(exc);
                Ven.BringToFront();
                Ven.ShowDialog(this);
                Ven.Dispose();
            }
            finally
            {
                drInfoSub = null;
                dtInfopago.Dispose();
            }


        }

        private void btnMoneda1000_Click(object sender, EventArgs e)
        {
            ControlFoco = "1000";
            AgregarControlFocusBilletes();
        }

        private void btnMoneda500_Click(object sender, EventArgs e)
        {
            ControlFoco = "500";
            AgregarControlFocusBilletes();
        }

        private void btnMoneda200_Click(object sender, EventArgs e)
        {
            ControlFoco = "200";
            AgregarControlFocusBilletes();
        }

        private void btnMoneda100_Click(object sender, EventArgs e)
        {
            ControlFoco = "100";
            AgregarControlFocusBilletes();
        }

        private void btnMoneda50_Click(object sender, EventArgs e)
        {
            ControlFoco = "50";
            AgregarControlFocusBilletes();
        }

        private void btnLimpiarValor_Click(object sender, EventArgs e)
        {
            // Zeroes the selected row. Until a row has been clicked or given an amount, FormaPago
            // is empty and the button does nothing.
            ControlFoco = "Limpiar";
            if (FormaPago == "") return;
            AgregarControlFocusBilletes();
        }

        private void btnAgregarPropina_Click(object sender, EventArgs e)
        {
            try
            {
                // The default percentage comes from the porcentajepropina setting, or "10" when it
                // is empty. Recomputing the detail raises ValorTotal, and Totalizar then shows the
                // new shortfall or change.
                string Porcentaje = clsConfiguracion.SeleccionarValor("porcentajepropina").Trim();
                if (string.IsNullOrEmpty(Porcentaje)) Porcentaje = "10";
                txtPorcentajePropina.EditValue = decimal.Parse(Porcentaje);
                TotalizarDetalle(gdtDetalle);
                Totalizar();
            }
            catch (Exception exc)
            {
                frmErrores Ven = new frmErrores(exc);
                Ven.BringToFront();
                Ven.ShowDialog(this);
                Ven.Dispose();
            }
        }

        private void btnQuitarPropina_Click(object sender, EventArgs e)
        {
            // Setting 0 removes the tip from the total. Both recomputations run in this order so
            // that the change reflects the lower ValorTotal.
            txtPorcentajePropina.EditValue = decimal.Parse("0");
            TotalizarDetalle(gdtDetalle);
            Totalizar();
        }

        private void btnModificarPropinaPorcentaje_Click(object sender, EventArgs e)
        {
            try
            {
                // The keypad opens with the current percentage. An empty result is taken as cancel
                // and leaves everything unchanged.
                drarolorTecladoTactilPorcentaje Ven = new drarolorTecladoTactilPorcentaje("Modificar propina (%)",
                                                                                txtPorcentajePropina.Text.ToString());
                Ven.BringToFront();
                Ven.ShowDialog();
                if (Ven.DatoModificado == "")
                {
                    Ven.Dispose();
                    return;
                }
                txtPorcentajePropina.EditValue = decimal.Parse(Ven.DatoModificado);
                Ven.Dispose();
                TotalizarDetalle(gdtDetalle);
                Totalizar();
            }
            catch (Exception exc)
            {
                frmErrores Ven = new frmErrores(exc);
                Ven.BringToFront();
                Ven.ShowDialog(this);
                Ven.Dispose();
            }
        }

        private void grdDetalle_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            DataRow drInfoSub;
            DataTable dtInfopago = new DataTable();
            try
            {
                // Clicking a row selects it as the current method. When at least one row already
                // has an amount and the payment is still short, the clicked row's amount is
                // replaced by the shortfall. Example: total 35000 with cash 20000 shows -15000;
                // clicking the card row sets it to 15000 and the change becomes 0.
                if (grdDetalle.CurrentCell == null) return;
                int SelectedRow;
                SelectedRow = grdDetalle.CurrentCell.RowIndex;
                if (grdDetalle.Rows[SelectedRow].DataBoundItem == null) return;
                drInfoSub = ((System.Data.DataRowView)grdDetalle.Rows[SelectedRow].DataBoundItem).Row;
                if (drInfoSub == null) return;
                dtInfopago = (DataTable)grdDetalle.DataSource;
                FormaPago = drInfoSub["Codigo"].ToString();
                int ValorEnCero;
                ValorEnCero = 0;
                // Despite its name, ValorEnCero counts rows with a positive amount; with none, a
                // click only selects the row.
                for (int i = 0; i < dtInfopago.Rows.Count; i++)
                {
                    if (decimal.Parse(dtInfopago.Rows[i]["Valor"].ToString()) > 0) ValorEnCero++;
                }
                if (ValorEnCero >= 1)
                {
                    if (decimal.Parse(txtTotalCambio.EditValue.ToString()) < 0)
                    {
                        drInfoSub["Valor"] = Math.Abs(decimal.Parse(txtTotalCambio.EditValue.ToString()));
                        Totalizar();
                    }
                }
            }
            catch (Exception exc)
            {
                frmErrores Ven = new frmErrores(exc);
                Ven.BringToFront();
                Ven.ShowDialog(this);
                Ven.Dispose();
            }
            finally
            {
                drInfoSub = null;
                if (dtInfopago != null) dtInfopago.Dispose();
            }

        }

        private void grdDetalle_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Direct edits in the grid immediately refresh paid and change.
            Totalizar();
        }

        //Boton para ingresar el valor de la propina
        private void btnPropinaValor_Click(object sender, EventArgs e)
        {
            DataRow drInfoSub;
            try
            {
                // Turns a tip amount typed by the cashier into a percentage of the discounted
                // base. It then recomputes through TotalizarDetalle, so the stored figure is
                // always the percentage. An empty result cancels.
                drarolorTecladoTactilP Ven = new drarolorTecladoTactilP(txtTotalPropina.EditValue.ToString());
                Ven.StartPosition = FormStartPosition.CenterScreen;
                Ven.ShowDialog(this);
                if (Ven.DatoModificado == "")
                {
                    Ven.Dispose();
                    return;
                }

                decimal Total;
                Total = 0;

                decimal TotalReal;
                TotalReal = 0;

                decimal VrMonto;
                VrMonto = 0;

                decimal VrMontoSinDReal;
                VrMontoSinDReal = 0;

                decimal VrTotalDescuento;
                VrTotalDescuento = 0;

                decimal TotalVrMontoSinDReal;
                TotalVrMontoSinDReal = 0;


                // This loop repeats TotalizarDetalle's base and discount arithmetic on gdtDetalle,
                // writing the same defaults for empty fields, so both methods measure the tip
                // against the same base.
                for (int i = 0; i < gdtDetalle.Rows.Count; i++)
                {
                    drInfoSub = gdtDetalle.Rows[i];
                    if (drInfoSub == null) { break; }
                    if (drInfoSub["oculto"].ToString() == "") drInfoSub["oculto"] = false;
                    if (drInfoSub["Valor"].ToString() == "") drInfoSub["Valor"] = "0";
                    if (drInfoSub["IVA"].ToString() == "") drInfoSub["IVA"] = "0";
                    if (drInfoSub["impoconsumo"].ToString() == "") drInfoSub["impoconsumo"] = "0";
                    if (drInfoSub["estado"].ToString() == "") drInfoSub["estado"] = "0";

                    VrMontoSinDReal = (decimal.Parse(drInfoSub["Valor"].ToString()) / ((((decimal.Parse(drInfoSub["IVA"].ToString())) / 100) + ((decimal.Parse(drInfoSub["impoconsumo"].ToString())) / 100)) + 1)) * (decimal.Parse(drInfoSub["Cantidad"].ToString()));

                    VrMonto = ((-1) * VrMontoSinDReal * decimal.Parse(drInfoSub["Descuento"].ToString()) / 100) + VrMontoSinDReal;

                    VrTotalDescuento = VrTotalDescuento + VrMonto;

                    TotalReal = TotalReal + (VrMontoSinDReal - VrMonto);

                    Total = Total + decimal.Parse(drInfoSub["Valor"].ToString()) * decimal.Parse(drInfoSub["Cantidad"].ToString());

                    TotalVrMontoSinDReal = TotalVrMontoSinDReal + VrMontoSinDReal;
                }

                TotalVrMontoSinDReal = Math.Round(TotalVrMontoSinDReal, MidpointRounding.AwayFromZero);

                TotalReal = Math.Round(TotalReal, MidpointRounding.AwayFromZero);

                // Example: a discounted base of 20000 - 2000 = 18000 and a typed tip of 2000 give
                // 11.1111 percent. TotalizarDetalle then computes 18000 * 0.111111 = 1999.998,
                // which rounds to 2000. A discounted base of 0 makes the division throw, and the
                // error window shows.
                txtPorcentajePropina.EditValue = Math.Round((decimal.Parse(Ven.DatoModificado) / (TotalVrMontoSinDReal - TotalReal)) * 100, 4);

                TotalizarDetalle(gdtDetalle);
                Totalizar();
                Ven.Dispose();
            }
            catch (Exception exc)
            {
                frmErrores Ven = new frmErrores(exc);
                Ven.BringToFront();
                Ven.ShowDialog(this);
                Ven.Dispose();
            }
            finally
            {
                drInfoSub = null;
            }


        }

        //Boton que manda a validar los pagos por qr
        private void btnValidarPagosQR_Click(object sender, EventArgs e)
        {
            try
            {
                Dictionary<string, string> data = new Dictionary<string, string>();


                string url = clsConfiguracionAPIPagos.url();
                string client_id = clsConfiguracionAPIPagos.client_id();
                string client_secret = clsConfiguracionAPIPagos.client_secret();
                string grant_type = clsConfiguracionAPIPagos.grant_type();
                string puntoventa = clsConfiguracionAPIPagos.puntoventa();
                string nit = clsConfiguracionAPIPagos.nit();

                // Settings are checked in the order nit, point of sale, URL, client id and client
                // secret. The first empty one shows a message and stops; grant_type alone has a
                // default, "client_credentials".
                if (string.IsNullOrEmpty(nit))
                {
                    MessageBox.Show("Falta configurar el nit del punto de venta, comuniquese con el administrador del sistema! ",
                        this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }

                if (string.IsNullOrEmpty(puntoventa))
                {
                    MessageBox.Show("Falta configurar el nombre del punto de venta, comuniquese con el administrador del sistema! ",
                        this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }

                if (string.IsNullOrEmpty(url))
                {
                    MessageBox.Show("Falta configurar la url, comuniquese con el administrador del sistema! ",
                        this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }

                if (string.IsNullOrEmpty(client_id))
                {
                    MessageBox.Show("Falta configurar el client_id, comuniquese con el administrador del sistema! ",
                        this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }

                if (string.IsNullOrEmpty(client_secret))
                {
                    MessageBox.Show("Falta configurar el client_secret, comuniquese con el administrador del sistema! ",
                        this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }

                if (string.IsNullOrEmpty(grant_type))
                {
                    grant_type = "client_credentials";
                }
                data.Add("client_id", client_id);
                data.Add("client_secret", client_secret);
                data.Add("grant_type", grant_type);


                string token = "";

                // The credentials are posted form-encoded to url plus "/loginToken/api" with a
                // JSON Accept header. A non-success status shows a connection error and stops.
                using (HttpClient client = new HttpClient())
                {
                    client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                    HttpResponseMessage r = client.PostAsync(url + "/loginToken/api", new FormUrlEncodedContent(data)).Result;
                    if (r.IsSuccessStatusCode == true)
                    {
                    }
                    else
                    {
                        MessageBox.Show("Error de conexión a la api, comuniquese con el administrador del sistema! ",
                        this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        return;
                    }
                }





                if (string.IsNullOrWhiteSpace(token))
                {
                    return;
                }

                data.Clear();
                data.Add("Dato01", nit);
                data.Add("Dato02", puntoventa);
                data.Add("Dato03", "1234567890");
                data.Add("Dato04", "21/07/2022 08:34:43.000");
                data.Add("Dato05", "");
                data.Add("Dato06", "20");
                data.Add("Dato07", "7400");

                using (HttpClient client = new HttpClient())
                {
                    client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                    client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", token);
                    HttpResponseMessage r = client.PostAsync(url + "/mvtos_noti/cons_not", new FormUrlEncodedContent(data)).Result;
                    if (r.IsSuccessStatusCode == true)
                    {
                        string result = r.Content.ReadAsStringAsync().Result;
                        DataSet dt = JsonConvert.DeserializeObject<DataSet>(result);
                        if (dt.Tables.Count > 0)
                        {
                            DataTable dtPagosQR = dt.Tables[0];
                            if (dtPagosQR.Columns.Contains("Mensaje"))
                            {
                                MessageBox.Show(dtPagosQR.Rows[0]["Mensaje"].ToString(),
                                                   this.Text,
                                                   MessageBoxButtons.OK,
                                                   MessageBoxIcon.Hand);
                                return;
                            }
                            if (dtPagosQR.Rows.Count > 0)
                            {
                                string voucher = dtPagosQR.Rows[0]["Voucher_Nro"].ToString();
                                string tipodocumento = dtPagosQR.Rows[0]["Documento_Nro"].ToString();
                                string fechatransferencia = dtPagosQR.Rows[0]["Fecha_transferencia"].ToString();
                            }
                            else
                            {
                                MessageBox.Show("NO SE PUDO CONFIRMAR EL PAGO CON EL BANCO, Por favor verifique",
                                                this.Text,
                                                MessageBoxButtons.OK,
                                                MessageBoxIcon.Hand);
                                return;
                            }
                        }
                        else
                        {
                            MessageBox.Show("No se pudo cargar un dataset, , comuniquese con el administrador del sistema!",
                                           this.Text,
                                           MessageBoxButtons.OK,
                                           MessageBoxIcon.Hand);
                            return;
                        }

                    }
                    else
                    {
                        MessageBox.Show("Error de conexión a la api, comuniquese con el administrador del sistema! ",
                                        this.Text,
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Hand);
                        return;
                    }
                }
                return;

            }
            catch (Exception exc)
            {
                frmErrores Ven = new frmErrores(exc);
                Ven.BringToFront();
                Ven.ShowDialog(this);
                Ven.Dispose();
            }
        }

        private void btnDividir_Click(object sender, EventArgs e)
        {
            // Sets DividirCuenta and closes with DialogResult.OK without building FormasPago or
            // setting the tip and total properties, so the caller only sees the flag.
            DividirCuenta = true;
            MessageBox.Show("Botón dividir presionado");

            this.DialogResult = DialogResult.OK;
            this.Close();
        }
        #endregion


    }
}
