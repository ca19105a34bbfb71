/*
 * Saves a point-of-sale sale from this form and handles the card-terminal and electronic-invoice
 * steps around that save. GuardarFactura first checks the sequence, the client, the lines and the
 * waiter. It then either stores a pending ticket or runs the full invoicing path: payment dialog,
 * resolution checks, stored-balance debits, card charges, discount justification, GuardarPOS,
 * copying to a second server, CUFE generation, printing and navigation. ProcesarPagoDatafono does
 * one terminal charge and GeneraCufeQR builds the electronic invoice code; the three button
 * handlers run terminal maintenance calls. The steps share the form's Totales_* fields, gIdMesero
 * and txtNumero, which holds the ticket number before the save and the invoice number after it.
 */
using DevExpress.XtraEditors;
using DIANCore;
using DPFP;
using DPFP.Capture;
using SELRAZO.AccesoDatos;
using SELRAZO.ReglasNegocio;
using System;
using System.Data;
using System.ServiceModel;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace SELRAZO.Formularios
{
    public partial class drarolorFacturacionPosBar : Form
    {
        #region Métodos y funciones de la Clase


        /// <summary>
        /// Returns true when the sale was stored, and also when chkAnulado is checked, because then
        /// nothing is saved. Returns false after any warning, cancelled dialog, failed charge,
        /// empty save result or caught exception. A checked chkespera takes the pending-ticket path
        /// through GuardarTicket. Otherwise the method takes the invoicing path that ends in
        /// GuardarPOS, printing and closing or resetting the form.
        /// </summary>
        public bool GuardarFactura()
        {

            // Both tables start empty so the finally block can dispose them even when the method
            // returns before the grid source or the resolution has been read.
            System.Data.DataTable dtDatos = new System.Data.DataTable();
            System.Data.DataTable dtResolucionNew = new System.Data.DataTable();

            try
            {

                // The numbering sequence must be chosen first, because the invoicing path later
                // loads its resolution row from IdConsecutivo or from a configured override.
                if (IdConsecutivo == "")
                {
                    System.Windows.Forms.MessageBox.Show("Debe seleccionar un consecutivo para poder continuar la facturación!", this.Text, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                    return false;
                }

                // The client must already exist. Focus goes back to the id box so the cashier can
                // correct it straight away.
                if (!clsClientes.ExisteCliente(txtIdCliente.Text.Trim()))
                {
                    System.Windows.Forms.MessageBox.Show("Debe ingresar el documento del cliente.", this.Text, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                    txtIdCliente.Focus();
                    return false;
                }

                // The cast requires the grid to be bound to a DataTable. This same table is passed
                // as the invoice lines to GuardarTicket, the payment dialog,
                // ActualizarSaldoConsumo and GuardarPOS.
                dtDatos = (System.Data.DataTable)this.grdDetalle.DataSource;

                // An invoice with no lines is accepted only when it is being parked as a pending
                // ticket.
                if (dtDatos.Rows.Count == 0)
                {
                    //Existe configuración que permite guardar en espera la factura sin productos
                    if (!chkespera.Checked)
                    {

                        System.Windows.Forms.MessageBox.Show("Debe ingresar almenos un artículo para facturar.", this.Text, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                        return false;

                    }
                }


                // An empty number means a sale that has never been stored, so all three dates are
                // stamped now and the waiter is resolved. A reloaded ticket keeps its dates and
                // waiter. The due date is recomputed later from the client's credit days.
                if (this.txtNumero.Text == "")
                {
                    //Datos de la factura
                    dtmFecha = DateTime.Now;
                    dtmFechaCreacion = DateTime.Now;
                    dtmFechaVencimiento = DateTime.Now;

                    //Seleccionar mesero o vendedor
                    if (string.IsNullOrEmpty(this.gIdVendedor))
                    {
                        // A preassigned seller always wins. Otherwise the waiter picker opens only
                        // outside self-service mode and only when PideMeseroEnFactura is "1". The
                        // chosen id goes into gIdMesero and "id - name" into txtIdMesero.
                        if (drarolorLogin.EsAutoServicio != "1") //Auto servicio
                        {
                            if (drarolorLogin.PideMeseroEnFactura == "1")
                            {

                                SELRAZO.Formularios.drarolorSeleccionarMesero drarolorSeleccionarMesero = new SELRAZO.Formularios.drarolorSeleccionarMesero();
                                drarolorSeleccionarMesero.StartPosition = FormStartPosition.CenterScreen;
                                drarolorSeleccionarMesero.ShowDialog();

                                gIdMesero = drarolorSeleccionarMesero.Documento;

                                txtIdMesero.Text = gIdMesero + " - " + drarolorSeleccionarMesero.Nombres;
                                drarolorSeleccionarMesero.Dispose();

                            }
                        }
                    }
                    else
                        gIdMesero = gIdVendedor;

                }

                // Every later save passes gIdMesero, so a blank id stops here. This covers
                // self-service mode, the configuration that skips the picker, and a picker that
                // returns no document.
                if (gIdMesero.Trim() == "")
                {
                    System.Windows.Forms.MessageBox.Show("Debe seleccionar un vendedor de la lista.", this.Text, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning); return false;
                }


                // Orders with no type are stored as "CONSUMIR".
                if (string.IsNullOrEmpty(TipoPedido))
                    TipoPedido = "CONSUMIR";

                string strNumero = "";


                // The site code stays empty when nothing is selected in cmbSede.
                string strcodigosede = "";
                if (cmbSede.SelectedValue != null)
                    strcodigosede = cmbSede.SelectedValue.ToString();



                // With chkAnulado checked, neither branch runs and control falls through to the
                // final return true without storing anything.
                if (!this.chkAnulado.Checked)
                {
                    // GuardarTicket stores the sale without payments and returns the ticket
                    // number. Writing it to txtNumero and reloading makes the next save of this
                    // sale update the same ticket, and the number-empty block above is skipped.
                    if (this.chkespera.Checked == true)
                    {
                        //Guardar en estado de espera
                        strNumero = clsFacturacion.GuardarTicket(txtNumero.Text, "", chkAnulado.Checked, IdBodega, "", txtIdCliente.Text, txtNombreCliente.Text, gIdMesero, Totales_PorcDescuento, 0, txtObservaciones.Text, IdCaja, dtDatos, dtmFechaVencimiento, dtmFecha, dtmFechaCreacion, strCodigoMesa, decimal.Parse("0"), IdUsuario, strcodigosede, Totales_PorcentajePropina, this.chkTrasmitido.Checked, Totales_TotalUnidades, Totales_TotalAntesDescuento, Totales_TotalDescuento, Totales_ValorIVA, Totales_TotalImpoconsumo, Totales_TotalFactura, 0, "", 0, 0, 0, 0, "", "", false, false, this.gCantidadClientes, Totales_TotalPropina, TipoPedido, txtVale.Text, "", "",grescatada,Totales_IPC,Totales_ICUI,Totales_IBUA,gIdEstudiante);
                        this.txtNumero.Text = strNumero;

                        CargarFactura(this.txtNumero.Text);

                        // The second-server copy only happens when a "conexionserver" connection
                        // string is configured. The ticket is flagged for kitchen printing, then
                        // its header, lines, characteristics and print references are read back
                        // and sent together to GuardarTicketSQLServer.
                        if (System.Configuration.ConfigurationManager.ConnectionStrings["conexionserver"] != null)
                        {
                            clsFacturacion.ActualizarImprimirComanda(strNumero);

                            System.Data.DataTable dtTicket1 = clsFacturacion.SeleccionarTicketSQLServer(strNumero);
                            System.Data.DataTable dtDetalle = clsFacturacion.SeleccionarDetalleSQLServer(strNumero);
                            System.Data.DataTable dtDetalleCaracteristicas = clsFacturacion.SeleccionarDetalleCaracteristicasSQLServer(strNumero);
                            System.Data.DataTable dtDetalleReferencias = clsFacturacion.SeleccionarDetalleReferenciasImprimirSQLServer(strNumero);

                            clsFacturacion.GuardarTicketSQLServer(strNumero, this.chkAnulado.Checked, dtTicket1, dtDetalle, dtDetalleCaracteristicas, dtDetalleReferencias);
                            dtTicket1.Dispose();
                            dtDetalle.Dispose();
                            dtDetalleCaracteristicas.Dispose();
                            dtDetalleReferencias.Dispose();
                        }


                    }
                    else
                    {

                        // The total is rounded to whole units, with halves rounded away from zero,
                        // before the payment dialog sees it. For example, 1234.5 becomes 1235 and
                        // 1234.49 becomes 1234.
                        decimal decTotal = Totalizar();

                        decTotal = Math.Round(decTotal, MidpointRounding.AwayFromZero);



                        //Mostrar formulario de formas de pago
                        drarolorFormasPagoPosBarDetalleP drarolorFormasPago = new drarolorFormasPagoPosBarDetalleP(this.txtNumero.Text, "F", decTotal, txtIdCliente.Text, dtDatos, Totales_PorcentajePropina,  false, IdConsecutivo);
                        drarolorFormasPago.StartPosition = FormStartPosition.CenterScreen;
                        drarolorFormasPago.BringToFront();
                        drarolorFormasPago.ShowDialog();

                        if (drarolorFormasPago.FormasPago == null)
                        {
                            drarolorFormasPago.Dispose();
                            return false;
                        }


                        //Ahora validar que la caja del usuario logueado no esta cerrada
                        if (clsCajas.CajaAperturaUsuarioAbierta(this.IdUsuario, this.IdCaja) == "NO")
                        {
                            System.Windows.Forms.MessageBox.Show(string.Format("EL usuario logueado en el sistema no ha realizado la apertura de caja , vaya al módulo de POS y realice la apertura de caja!"), this.Text, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                            return false;
                        }


                        // The dialog can change the tip, so its tip percent, tip value and total
                        // replace the form totals. TotalFactura is later the denominator for
                        // splitting taxes over card charges and is also what GuardarPOS stores.
                        Totales_PorcentajePropina = drarolorFormasPago.PorcentajePropina;
                        Totales_TotalPropina = drarolorFormasPago.TotalValorPropina;


                        Totales_TotalFactura = drarolorFormasPago.TotalFactura;
                        // The sequence can be overridden only when there is exactly one payment
                        // row with code "10", the setting "consecutivopredeterminado" is "SI" and
                        // the client id is the literal "222222222222". In that case a non-empty
                        // "idconsecutivo" setting is used instead; otherwise the form's sequence
                        // stays.
                        string strIdConsecutivo = this.IdConsecutivo;
                        string xConsecutivoProv = "";
                        if (drarolorFormasPago.FormasPago.Rows.Count == 1)
                        {
                            if (drarolorFormasPago.FormasPago.Rows[0]["Codigo"].ToString() == "10")
                            {
                                if (SELRAZO.ReglasNegocio.clsConfiguracion.SeleccionarValor("consecutivopredeterminado").Trim() == "SI")
                                {
                                    if (txtIdCliente.Text == "222222222222")
                                    {
                                        xConsecutivoProv=SELRAZO.ReglasNegocio.clsConfiguracion.SeleccionarValor("idconsecutivo").Trim();
                                        if (!string.IsNullOrEmpty(xConsecutivoProv))
                                            strIdConsecutivo = xConsecutivoProv;
                                    }
                                }
                            }
                        }
                
                   

                        //Seleccionar resolución de facturación del consecutivo
                        dtResolucionNew = SELRAZO.ReglasNegocio.clsConsecutivos.Seleccionar(strIdConsecutivo);

                        // In contingency mode the CUFE and transmission block after the save is
                        // skipped entirely.
                        bool esContingencia = Convert.ToBoolean(dtResolucionNew.Rows[0]["Contingencia"]);

                        // This check stops the save before any payment is charged.
                        if(!SELRAZO.ReglasNegocio.clsConsecutivos.ConsecutivoFacDisponible(strIdConsecutivo))
                        {
                            MessageBox.Show("Señor usuario se ha superado el consecutivo de la resolución de facturación, por favor comuníquese con el administrador del sistema!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return false;
                        }

                        // strDesde holds the "Hasta" column, the upper end of the authorised
                        // range. Both values are parsed with Int32.Parse, so non-numeric text
                        // throws into the outer catch.
                        string strDesde = dtResolucionNew.Rows[0]["Hasta"].ToString().Trim();
                        string strActual = dtResolucionNew.Rows[0]["Actual"].ToString().Trim();


                        // An empty column reads as false. Any other text must be "True" or "False"
                        // in any case, or Boolean.Parse throws. transmitefe and fepos decide which
                        // electronic branch runs after the save.
                        bool BoolTransmisionElecCufe = Boolean.Parse(dtResolucionNew.Rows[0]["transmitefe"].ToString() == "" ? "False" : dtResolucionNew.Rows[0]["transmitefe"].ToString());
                        bool BoolFacturaElectronicaPos = Boolean.Parse(dtResolucionNew.Rows[0]["fepos"].ToString() == "" ? "False" : dtResolucionNew.Rows[0]["fepos"].ToString());
                        

                        if (Int32.Parse(strActual) > Int32.Parse(strDesde))
                        {
                            MessageBox.Show(string.Format("Señor usuario se ha superado el rango de facturación, por favor comuníquese con el administrador del sistema!"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }

                        // A blank end date skips the check. Dates are compared as yyyyMMdd
                        // integers, so the time of day is ignored: a resolution that ends today
                        // still passes, and only a strictly earlier day blocks the sale.
                        if (!String.IsNullOrWhiteSpace(dtResolucionNew.Rows[0]["fechafinresolucion"].ToString()))
                        {
                            if (Int32.Parse(DateTime.Parse(dtResolucionNew.Rows[0]["fechafinresolucion"].ToString()).ToString("yyyyMMdd")) < Int32.Parse(DateTime.Now.ToString("yyyyMMdd")))
                            {
                                MessageBox.Show(string.Format("Señor usuario, la fecha de la resolución de facturación se encuentra vencida, por favor contacte a su contador para que genere una nueva resolución en la DIAN y posteriormente realice la configuración de la misma en el sistema."), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return false;
                            }
                        }


                    


                        // dSaldoConsumo accumulates the positive amounts of stored-balance payment
                        // rows. TotalFacturaProv freezes the dialog's total so every card charge's
                        // share of tax and tip uses the same denominator.
                        decimal dSaldoConsumo = 0.0m;
                        decimal decTotalSaldoConsumo=0.0m;
                        decimal TotalFacturaProv = Totales_TotalFactura;

                        // Set to false at every card failure or cancellation, just before that
                        // branch returns.
                        bool boolMostrarDlgCaja = true;


                        



                        // Each payment row is examined in order. Rows whose code
                        // validasaldoconsumo accepts debit the customer's stored balance. Rows
                        // with code "ZZZ" are charged on a card terminal, and the approval data is
                        // written back into the same row so GuardarPOS stores it with the payment.
                        for (int i = 0; i < drarolorFormasPago.FormasPago.Rows.Count; i++)
                        {
                            if (clsMediosPago.validasaldoconsumo(drarolorFormasPago.FormasPago.Rows[i]["Codigo"].ToString()))
                            {
                                if (decimal.Parse(drarolorFormasPago.FormasPago.Rows[i]["Valor"].ToString()) > 0)
                                    dSaldoConsumo = dSaldoConsumo + decimal.Parse(drarolorFormasPago.FormasPago.Rows[i]["Valor"].ToString());

                                // The debit runs only once the running sum is positive. It
                                // receives the whole payments table and the RFID read in the
                                // dialog. A false result stops the save before the invoice is
                                // written.
                                if (dSaldoConsumo > decimal.Zero)
                                {
                                    if (ActualizarSaldoConsumo(this.txtNumero.Text, drarolorFormasPago.RFID, gIdMesero, dtDatos, drarolorFormasPago.FormasPago) == false)
                                    {
                                        MessageBox.Show("Error al consumir el saldo del cliente, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                        return false;
                                    }
                                }

                            }

                            if (drarolorFormasPago.FormasPago.Rows[i]["Codigo"].ToString()== "ZZZ")
                            {
                                decimal decDatафono = Convert.ToDecimal(drarolorFormasPago.FormasPago.Rows[i]["Valor"]);
                                decTotalSaldoConsumo = decTotalSaldoConsumo + decDatафono;

                                

                                // The cashier can split the card amount into one terminal
                                // transaction per person. After each charge is approved, the next
                                // one needs a confirmation.
                                if (MessageBox.Show("¿Desea dividir la cuenta entre varias personas?", "División de cuenta", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                                {
                                    drarolorInputBox inputBox = new drarolorInputBox("División de cuenta", "Ingrese el número de personas:");
                                    inputBox.ShowDialog();

                                    // A count that is not numeric, or is zero or negative, goes to
                                    // the invalid-number branch and aborts.
                                    if (int.TryParse(inputBox.Valor, out int numeroPersonas) && numeroPersonas > 0)
                                    {
                                        // Example: 100000 split among 3 people gives
                                        // Math.Round(33333.333…, 2) = 33333.33 per person.
                                        decimal montoPorPersona = Math.Round(decDatафono / numeroPersonas, 2);
                                        MessageBox.Show($"La cuenta se dividirá en {numeroPersonas} partes iguales\nMonto por persona: {montoPorPersona.ToString("C")}","División de cuenta", MessageBoxButtons.OK, MessageBoxIcon.Information);

                                        decimal totalProcesado = 0;
                                        for (int j = 0; j < numeroPersonas; j++)
                                        {
                                            // The last person absorbs the rounding remainder so
                                            // the charges add up exactly to the row amount. In the
                                            // example, the third charge is 100000 − 66666.66 =
                                            // 33333.34.
                                            decimal montoActual = (j == numeroPersonas - 1) ? (decDatафono - totalProcesado) : montoPorPersona;

                                            // IVA, tip and consumption tax are sent in proportion
                                            // to this charge's part of the total. For example, IVA
                                            // of 19000 on a total of 119000 gives a charge of
                                            // 59500 an IVA of 19000 × 59500 / 119000 = 9500.
                                            var respuestaProcesada = ProcesarPagoDatafono(this.IdCaja,
                                                montoActual,
                                                this.IdUsuario,
                                                Totales_ValorIVA * montoActual / TotalFacturaProv,
                                                Totales_TotalPropina * montoActual / TotalFacturaProv,
                                                Totales_TotalImpoconsumo * montoActual / TotalFacturaProv);

                                            // ProcesarPagoDatafono already returns null for
                                            // anything not completed, so this check mostly filters
                                            // nulls. Only the last person's approval data is
                                            // copied into the payment row; earlier approvals are
                                            // not recorded in FormasPago.
                                            if (respuestaProcesada != null && respuestaProcesada.estadoDeTransaccion?.ToUpper() == "COMPLETADA")
                                            {
                                                totalProcesado += montoActual;

                                                // Guarda la información de la última transacción
                                                if (j == numeroPersonas - 1)
                                                {
                                                    drarolorFormasPago.FormasPago.Rows[i]["rrn"] = respuestaProcesada.respuestaTransaccion?.rrn;
                                                    drarolorFormasPago.FormasPago.Rows[i]["franquicia"] = respuestaProcesada.respuestaTransaccion?.franquicia;
                                                    drarolorFormasPago.FormasPago.Rows[i]["numeroDeCuotas"] = respuestaProcesada.respuestaTransaccion?.numeroDeCuotas;
                                                    drarolorFormasPago.FormasPago.Rows[i]["ultimosDigitosTarjeta"] = respuestaProcesada.respuestaTransaccion?.ultimosDigitosTarjeta;
                                                    drarolorFormasPago.FormasPago.Rows[i]["codigoDeTerminal"] = respuestaProcesada.respuestaTransaccion?.codigoDeTerminal;
                                                    drarolorFormasPago.FormasPago.Rows[i]["codigoDeAprobacion"] = respuestaProcesada.respuestaTransaccion?.codigoDeAprobacion;
                                                    drarolorFormasPago.FormasPago.Rows[i]["numeroDeRecibo"] = respuestaProcesada.respuestaTransaccion?.numeroDeRecibo;
                                                }
                                            }
                                            else
                                            {
                                                boolMostrarDlgCaja = false;
                                                MessageBox.Show($"La transacción {j + 1} de {numeroPersonas} por {montoActual.ToString("C")} no fue exitosa.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                                return false;
                                            }
                                           
                                            // Confirmar si hay más personas a procesar
                                            if (j < numeroPersonas - 1)
                                            {
                                                // Declining to continue with the next person ends
                                                // the save here.
                                                if (MessageBox.Show($"¿Continuar con el siguiente pago ({j + 2} de {numeroPersonas})?", "Siguiente pago", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                                                {
                                                    boolMostrarDlgCaja = false;
                                                    return false;
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        boolMostrarDlgCaja = false;
                                        MessageBox.Show("Número de personas inválido","Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                        return false;
                                    }
                                }
                                else
                                {
                                    // Without a split, the whole row amount is one charge, with
                                    // tax and tip shares computed the same way as for split
                                    // charges.
                                    var respuesta = ProcesarPagoDatafono(this.IdCaja,
                                        decDatафono,
                                        this.IdUsuario,
                                        Totales_ValorIVA * decDatафono / TotalFacturaProv,
                                        Totales_TotalPropina * decDatафono / TotalFacturaProv,
                                        Totales_TotalImpoconsumo * decDatафono / TotalFacturaProv);


                                    // On approval, the retrieval reference, franchise,
                                    // installments, last card digits, terminal code, approval code
                                    // and receipt number are copied from respuestaTransaccion into
                                    // the payment row.
                                    if (respuesta != null && respuesta.estadoDeTransaccion?.ToUpper() == "COMPLETADA")
                                    {
                                        drarolorFormasPago.FormasPago.Rows[i]["rrn"] = respuesta.respuestaTransaccion?.rrn;
                                        drarolorFormasPago.FormasPago.Rows[i]["franquicia"] = respuesta.respuestaTransaccion?.franquicia;
                                        drarolorFormasPago.FormasPago.Rows[i]["numeroDeCuotas"] = respuesta.respuestaTransaccion?.numeroDeCuotas;
                                        drarolorFormasPago.FormasPago.Rows[i]["ultimosDigitosTarjeta"] = respuesta.respuestaTransaccion?.ultimosDigitosTarjeta;
                                        drarolorFormasPago.FormasPago.Rows[i]["codigoDeTerminal"] = respuesta.respuestaTransaccion?.codigoDeTerminal;
                                        drarolorFormasPago.FormasPago.Rows[i]["codigoDeAprobacion"] = respuesta.respuestaTransaccion?.codigoDeAprobacion;
                                        drarolorFormasPago.FormasPago.Rows[i]["numeroDeRecibo"] = respuesta.respuestaTransaccion?.numeroDeRecibo;
                                    }
                                    else
                                    {
                                        boolMostrarDlgCaja = false;
                                        MessageBox.Show("La transacción con datafono por " + decDatафono.ToString("C") + " no fue exitosa.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                        return false;
                                    }
                                }
                        
                                
                            }
                        }

                        // Reached only when no card step failed or was cancelled; every such case
                        // has already returned.
                        if (!boolMostrarDlgCaja)
                        {
                            //no se realizó el pago o el agendamiento de la factura, por lo tanto no seguir con el proceso
                            return false;
                        }


                        //Calcular di­as de crédito para determinar la fecha de vencimiento
                        int intDias = SELRAZO.ReglasNegocio.clsClientes.SeleccionarDiasCredito(txtIdCliente.Text);
                        // The due date is the sale date plus the client's credit days. With 30
                        // days the sale falls due 30 days later; with 0 days the due date equals
                        // the sale date.
                        dtmFechaVencimiento = dtmFecha.AddDays(intDias);

                        //Variables para observaciones deespcuento en la justificación del descuentos aplicado
                        string fatura = this.txtNumero.Text;
                        string observ = "";
                        bool bDescuentos = false;
                        bool bJustificarDescuentos = false;
                        // A discount justification is required only when the trimmed setting
                        // "observaciondescuento" is exactly "1".
                        string strValorConfigObsDes = SELRAZO.ReglasNegocio.clsConfiguracion.SeleccionarValor("observaciondescuento").Trim();
                        if (!string.IsNullOrEmpty(strValorConfigObsDes))
                        {
                            if (strValorConfigObsDes == "1") //Pedir obsercación por descuento aplicado
                            {
                                bJustificarDescuentos = true;
                            }
                        }

                        // A sale counts as discounted when the global percent is positive or when
                        // any line has a positive Descuento. The loop stops at the first
                        // discounted line.
                        if (Totales_PorcDescuento > 0)
                        {
                            bDescuentos = true;
                        }
                        else
                        {
                            //Buscar descuento en items
                            foreach (DataRow row in dtDatos.Rows)
                            {
                                if (Convert.ToDecimal(row["Descuento"]) > 0)
                                {
                                    bDescuentos = true;
                                    break;
                                }

                            }

                        }


                        //Mostrar mensaje de justificación de descuento
                        if (bDescuentos & bJustificarDescuentos)
                        {
                            // The text collected here is not passed to GuardarPOS. It is kept in
                            // observ and written separately once the invoice number is known.
                            drarolorInputBox inputBox = new drarolorInputBox(this.Text, "Ingrese la justificación del descuento aplicado");
                            inputBox.ShowDialog();

                            // Payments have already been taken at this point, so the
                            // justification is requested again until one is entered.
                            while (string.IsNullOrEmpty(inputBox.Valor))
                            {
                                MessageBox.Show("Debe ingresar una justificación para el descuento aplicado.", "Advertencia", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                inputBox.Dispose();
                                inputBox = new drarolorInputBox(this.Text, "Ingrese la justificación del descuento aplicado");
                                inputBox.ShowDialog();
                            }

                            observ = inputBox.Valor;
                            inputBox.Dispose();
                        }

                        //Guardar factura
                        strNumero = clsFacturacion.GuardarPOS(strIdConsecutivo, "", this.txtNumero.Text, "", chkAnulado.Checked, IdBodega, "", txtIdCliente.Text, txtNombreCliente.Text, gIdMesero, Totales_PorcDescuento, 0, txtObservaciones.Text, IdCaja, dtDatos, dtmFechaVencimiento, dtmFecha, dtmFechaCreacion, drarolorFormasPago.FormasPago,strCodigoMesa, decimal.Parse("0"), "", 0, null, IdUsuario, strcodigosede, Totales_PorcentajePropina, this.chkTrasmitido.Checked, Totales_TotalUnidades, Totales_TotalAntesDescuento, Totales_TotalDescuento, Totales_ValorIVA, Totales_TotalImpoconsumo, Totales_TotalFactura, 0, "", 0, 0, 0, 0, "", "", false, false, this.gCantidadClientes, Totales_TotalPropina, TipoPedido, this.txtVale.Text, Totales_IPC, Totales_ICUI, Totales_IBUA,gIdEstudiante);

                        // The justification is written only when it was required, the save
                        // returned a number and the text is not empty. It goes into
                        // ObservacionesDesc of the Facturas1 row with that number, through
                        // parameters.
                        if(bDescuentos & bJustificarDescuentos & !string.IsNullOrEmpty(strNumero) & !string.IsNullOrEmpty(observ))
                        {

                            using (clsAccesoDatos clsAccesoDatos = new clsAccesoDatos())
                            {
                                string strSql = "UPDATE Facturas1 SET ObservacionesDesc = @ObservacionesDesc WHERE Numero = @Numero";

                                System.Data.SqlClient.SqlParameter[] arrParam = new System.Data.SqlClient.SqlParameter[]
                                {
                                    new System.Data.SqlClient.SqlParameter("@ObservacionesDesc", System.Data.SqlDbType.VarChar) { Value = observ },
                                    new System.Data.SqlClient.SqlParameter("@Numero", System.Data.SqlDbType.VarChar) { Value = strNumero }
                                };
                                clsAccesoDatos.EjecutarComando(strSql, arrParam);

                            }
                        }
                       




                        // The payment dialog is disposed only after GuardarPOS has consumed its
                        // FormasPago table.
                        drarolorFormasPago.Dispose();

                        // An empty number from GuardarPOS means no invoice was stored, and the
                        // method returns false.
                        if (strNumero == "")
                        {
                            return false;
                        }

                        // From here on txtNumero holds the invoice number. fatura still holds the
                        // ticket number read before the save, and it is the one used for the
                        // second-server call and the kitchen print.
                        this.txtNumero.Text = strNumero;


                        if (System.Configuration.ConfigurationManager.ConnectionStrings["conexionserver"] != null)
                        {
                            clsFacturacion.FacturarTicketSQLServer(fatura);
                        }


              
                        // The invoice is registered for reprinting under the current user before
                        // the first print.
                        clsFacturacion.GuardarReimpresion(strNumero, IdUsuario);


                        // The electronic step runs only outside contingency mode and when the
                        // AppSettings key "api_comprobantes_url" is non-empty. If the sequence
                        // equals the "idconsecutivo" setting and transmitefe is on, only the CUFE
                        // and QR are generated. If it differs and fepos or transmitefe is on,
                        // generation is followed by transmission in the background.
                        if (!esContingencia && !string.IsNullOrEmpty(System.Configuration.ConfigurationManager.AppSettings["api_comprobantes_url"]))
                        {

                            // Primero generamos el CUFE y QR de forma síncrona
                            try
                            {
                                     //confifuracion id consecutivo tiene q ser igual al id consecutivo facturaelectronicapos e igual a traes fe
                                if (!esContingencia && strIdConsecutivo == SELRAZO.ReglasNegocio.clsConfiguracion.SeleccionarValor("idconsecutivo").Trim() && BoolTransmisionElecCufe)
                                {
                                    // Para factura electrónica transmitida (x151.26) - proceso síncrono
                                    var resultado = GeneraCufeQR(strNumero);
                                    if (!string.IsNullOrEmpty(resultado))
                                    {
                                        // Una vez generado el CUFE QR y la data esta lista, esto ya no se hace aqui, sino que se delega a la capa de comunicaciones x151.26
                                    }
                                }
                                else if ((BoolFacturaElectronicaPos || BoolTransmisionElecCufe) && strIdConsecutivo != SELRAZO.ReglasNegocio.clsConfiguracion.SeleccionarValor("idconsecutivo").Trim())
                                {
                                    // Para POS electrónico y transmisión normal - proceso síncrono de CUFE/QR
                                    var resultado = GeneraCufeQR(strNumero);
                                    // Transmission starts only after a CUFE came back. The task is
                                    // not awaited, so printing and navigation go ahead while
                                    // TrasmitirFE is still running.
                                    if (!string.IsNullOrEmpty(resultado))
                                    {
                                        // Luego, en un Task separado, proceser la factura en DIAN
                                        Task.Run(() =>
                                        {
                                            try
                                            {
                                                TrasmitirFE(strNumero);
                                            }
                                            catch (Exception ex)
                                            {
                                                // The worker thread cannot show forms directly, so
                                                // the error dialog is posted back to the UI
                                                // thread's context, which outlives the form.
                                                contextoUI.Post(_ =>
                                                {
                                                    using (frmErrores f = new frmErrores(ex))
                                                    {
                                                        f.BringToFront();
                                                        f.ShowDialog();
                                                    }
                                                }, null);
                                            }
                                        });
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                // Errors from the electronic step are shown but do not stop the
                                // sale. Printing and navigation continue, and the method still
                                // returns true.
                                using (frmErrores frm = new frmErrores(ex))
                                {
                                    frm.BringToFront();
                                    frm.ShowDialog();
                                }
                            }
                        }

                        // The invoice is printed under its new number, while the kitchen order
                        // uses the ticket number kept in fatura.
                        ImprimirFactura(this.txtNumero.Text, true);
                        ImprimirComanda(fatura);

                        // In table-service mode the form closes unless gsepararcuenta is set, and
                        // then either the table map (when MapaMesasActivo is "1") or the table
                        // list opens. In self-service mode NuevaFactura resets this form for the
                        // next sale.
                        if (drarolorLogin.EsAutoServicio != "1") //Auto servicio
                        {
                            if (gsepararcuenta == false)
                            {
                                this.Close();
                                if (drarolorLogin.MapaMesasActivo == "1")
                                {
                                    // The form is created by type name from the executing
                                    // assembly, because the assembly argument is null. It is shown
                                    // only when General.ValidaFormAbierto returns false for it.
                                    Form frmMapaMesas = (Form)Activator.CreateInstance(null, "SELRAZO.Formularios.drarolorMapaMesas").Unwrap();
                                    if (!SELRAZO.ReglasNegocio.General.ValidaFormAbierto(frmMapaMesas))
                                    {
                                        frmMapaMesas.StartPosition = FormStartPosition.CenterScreen;
                                        frmMapaMesas.BringToFront();
                                        frmMapaMesas.Show();
                                    }
                                    else
                                        frmMapaMesas.BringToFront();
                                }
                                else
                                {

                                    // Same type-name creation and open-form check as above, for
                                    // the table list instead of the map.
                                    Form frmCargarMesas = (Form)Activator.CreateInstance(null, "SELRAZO.Formularios.drarolorCargarMesas").Unwrap();
                                    if (!SELRAZO.ReglasNegocio.General.ValidaFormAbierto(frmCargarMesas))
                                    {
                                        frmCargarMesas.StartPosition = FormStartPosition.CenterScreen;
                                        frmCargarMesas.BringToFront();
                                        frmCargarMesas.Show();
                                    }
                                    else
                                        frmCargarMesas.BringToFront();

                                }
                            }

                        }
                        else
                        {
                            
                            NuevaFactura();
                            
                        }

                        return true;

                    }
                }

                return true;

            }
            catch (Exception exc)
            {
                // Any exception in the method is shown in frmErrores owned by this form, and the
                // save reports false.
                frmErrores frm = new frmErrores(exc);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
                return false;
                
            }
            finally
            {
                // Runs on every exit, including the early returns, so both tables are disposed
                // however the method ends.
                dtDatos.Dispose();
                dtResolucionNew.Dispose();
            }
        }

        /// <summary>
        /// Charges one amount on a terminal linked to the register. With no terminals it stops;
        /// with one, that terminal is used; with several, the cashier picks one. It then gets a
        /// token and sends the purchase. It returns the response only when its state is
        /// "COMPLETADA" in any case. Every failure shows its own message and returns null, so
        /// callers only need to check for null.
        /// </summary>
        public SELRAZO.ReglasNegocio.Respuesta_Compra ProcesarPagoDatafono(string idCaja, decimal valorVenta, string idCajero, decimal valorIVA = 0, decimal valorPropina = 0, decimal valorIAC=0)
        {
            var tef = new SELRAZO.ReglasNegocio.DatafonoTEF();
            var datafonos = tef.ObtenerDatafonosAsociadosACaja(idCaja);
            // Console output traces the terminal choice for diagnostics; it has no effect on the
            // result.
            Console.WriteLine($"Número de datáfonos obtenidos: {datafonos.Count}");

            if (datafonos.Count == 0)
            {
                MessageBox.Show("No hay datáfonos asociados a esta caja.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return null;
            }

            SELRAZO.ReglasNegocio.DatafonoInfo datafonoSeleccionado;

            if (datafonos.Count == 1)
            {
                // Si solo hay un datáfono, no mostrar el formulario de selección
                datafonoSeleccionado = datafonos[0];
            }
            else
            {
                // Si hay más de un datáfono, mostrar el formulario de selección
                using (var formSeleccion = new drarolorSeleccionDatafono(datafonos))
                {
                    Console.WriteLine("Mostrando formulario de selección de datáfono");
                    // Closing the picker with anything but OK cancels the charge before a token is
                    // requested.
                    if (formSeleccion.ShowDialog() == DialogResult.OK)
                    {
                        datafonoSeleccionado = formSeleccion.DatafonoSeleccionado;
                        Console.WriteLine($"Datáfono seleccionado: {datafonoSeleccionado?.NombreDatafono}");
                    }
                    else
                    {
                        Console.WriteLine("Selección de datáfono cancelada por el usuario");
                        return null; // El usuario canceló la selección
                    }
                }
            }

            // The token belongs to the selected terminal. When it comes back empty, no purchase is
            // attempted.
            string token = tef.GenerarToken_TEF(datafonoSeleccionado);

            if (string.IsNullOrEmpty(token))
            {
                MessageBox.Show("No se pudo generar el token para el datáfono seleccionado.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return null;
            }

            // The tax and tip values go to the terminal exactly as the caller computed them; the
            // defaults of 0 apply when they are omitted.
            var respuesta = tef.GenerarCompra_TEF(token, valorVenta, idCajero, valorIVA, valorPropina, valorIAC, datafonoSeleccionado);

            if (respuesta != null && respuesta.estadoDeTransaccion?.ToUpper() == "COMPLETADA")
            {
                return respuesta;
            }
            else
            {
                MessageBox.Show("No se pudo completar la transacción con el datáfono seleccionado.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return null;
            }
        }

        /// <summary>
        /// Asks DatafonoTEF to void a terminal purchase for this form's register. No invoice data
        /// is touched; the result is only reported to the user.
        /// </summary>
        private void btnAnuData_Click(object sender, EventArgs e)
        {
            
            var tef = new SELRAZO.ReglasNegocio.DatafonoTEF();

            bool respuesta = tef.AnularCompra_TEF(IdCaja);

            if (respuesta)
            {
                MessageBox.Show("Anulación realizada con éxito", "Éxito", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                MessageBox.Show("No se pudo completar la anulación", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }
        /// <summary>
        /// Deletes a void record on the terminal side. It does so only after the search dialog
        /// closes with OK, using the number the cashier entered and this register's id.
        /// </summary>
        private void btnBorrarAnulacionData_Click(object sender, EventArgs e)
        {

            // Mostrar en un formulario el campo para buscar la anulación a eliminar
            using (var formBuscarAnulacion = new drarolorEliminarAnulacion())
            {

                if (formBuscarAnulacion.ShowDialog() == DialogResult.OK)
                {
                    string numeroAnulacion = formBuscarAnulacion.NumeroAnulacion;

                    var tef = new SELRAZO.ReglasNegocio.DatafonoTEF();

                    bool respuesta = tef.EliminarAnulacion_TEF(numeroAnulacion, IdCaja);

                    if (respuesta)
                    {
                        MessageBox.Show($"Anulación con número {numeroAnulacion} eliminada con éxito", "Éxito", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        MessageBox.Show($"No se pudo completar la eliminación de la anulación con número {numeroAnulacion}", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
        }
        /// <summary>
        /// Deletes a terminal purchase record. It runs only after the search dialog closes with OK,
        /// using the entered invoice number and this register's id; the invoice itself is not
        /// changed here.
        /// </summary>
        private void btnBorrarCompraData_Click(object sender, EventArgs e)
        {

            // Mostrar en un formulario el campo para buscar la compra a eliminar
            using (var formBuscarCompra = new drarolorEliminarCompra())
            {

                if (formBuscarCompra.ShowDialog() == DialogResult.OK)
                {
                    string numeroFactura = formBuscarCompra.NumeroFactura;

                    var tef = new SELRAZO.ReglasNegocio.DatafonoTEF();

                    bool respuesta = tef.EliminarCompra_TEF(numeroFactura, IdCaja);

                    if (respuesta)
                    {
                        MessageBox.Show($"Compra con número de factura {numeroFactura} eliminada con éxito", "Éxito", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        MessageBox.Show($"No se pudo completar la eliminación de la compra con número de factura {numeroFactura}", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
        }


        /// <summary>
        /// Returns the CUFE produced by BillingManager for a stored invoice, or an empty string
        /// when generation fails. No exception escapes: every error is shown in frmErrores before
        /// the empty result is returned, so callers test only for empty.
        /// </summary>
        public string GeneraCufeQR(string numeroFactura)
        {
            try
            {
                // Obtener clave técnica del consecutivo o del archivo de configuración
                string claveTecnica = "";
                
                // The technical key is looked up by joining the invoice to the sequence it was
                // numbered with. A missing row or a null clavetecnica leaves the key empty.
                using (clsAccesoDatos clsDatos = new clsAccesoDatos())
                {
                    string strSql = @"
                SELECT c.clavetecnica 
                FROM Consecutivos c 
                INNER JOIN Facturas1 f ON f.IdConsecutivo = c.IdConsecutivo 
                WHERE f.Numero = @documento";
                    
                    System.Data.SqlClient.SqlParameter[] arrParam = new System.Data.SqlClient.SqlParameter[]
                    {
                        new System.Data.SqlClient.SqlParameter("@documento", numeroFactura)
                    };

                    System.Data.DataTable dtClave = clsDatos.EjecutarQry(strSql, arrParam);
                    if (dtClave.Rows.Count > 0 && dtClave.Rows[0]["clavetecnica"] != DBNull.Value)
                    {
                        claveTecnica = dtClave.Rows[0]["clavetecnica"].ToString();
                    }
                }

                // Si no hay clave en el consecutivo, intentar obtenerla del archivo de configuración
                if (string.IsNullOrEmpty(claveTecnica))
                {
                    // The fallback is the AppSettings key "clave_tecnica_dian". When both sources
                    // are empty, the thrown exception is caught below and the method returns
                    // empty.
                    claveTecnica = System.Configuration.ConfigurationManager.AppSettings["clave_tecnica_dian"];
                    
                    if (string.IsNullOrEmpty(claveTecnica))
                        throw new Exception("No se ha configurado la clave técnica DIAN ni en el consecutivo ni en el archivo de configuración");
                }

                // Task.Run starts ProcesarFactura on the thread pool, where there is no WinForms
                // synchronization context, so its awaits do not need the UI thread that .Result
                // blocks. The form stays frozen until generation finishes. Failures arrive wrapped
                // in an AggregateException and are handled by the catch below.
                var billingManager = new BillingManager(claveTecnica);
                // Ejecutar el método asíncrono y esperar su resultado
                var result = Task.Run(() => billingManager.ProcesarFactura(numeroFactura)).Result;
                
                // A failed result is turned into an exception carrying its error text, shown in
                // frmErrores, and the method returns empty.
                if (!result.Success)
                {
                    using (frmErrores form = new frmErrores(new Exception(result.Error)))
                    {
                        form.ShowDialog();
                    }
                    return string.Empty;
                }
                
                return result.CUFE;
            }
            catch (Exception ex)
            {
                using (frmErrores form = new frmErrores(ex))
                {
                    form.ShowDialog();
                }
                return string.Empty;
            }
        }

        #endregion
    }
}
