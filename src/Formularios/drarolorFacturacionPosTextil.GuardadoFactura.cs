/*
 * Saves a point-of-sale sale from this form and handles the card-terminal side of payment.
 * GuardarFactura checks the consecutive, client, detail rows, voucher and seller. It then either
 * parks the sale as a ticket or collects payment methods. For a completed sale it picks the
 * numbering consecutive, charges any card-terminal rows through ProcesarPagoDatafono, may ask for
 * a discount justification and saves through clsFacturacion.GuardarPOS. After the save it can
 * generate the CUFE/QR with GeneraCufeQR and hand transmission to TrasmitirFE on a background
 * task, then prints and resets the form. The remaining methods open dialogs to void a card
 * purchase or delete terminal records for the current cash box.
 */
using System;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;
using System.Windows.Forms;
using ExcelDataReader;
using SELRAZO.AccesoDatos;
using SELRAZO.ReglasNegocio;
using DevExpress.XtraEditors;
using DIANCore;

namespace SELRAZO.Formularios
{
    public partial class drarolorFacturacionPosTextil : Form
    {
        /// <summary>
        /// Returns false on any failed check, cancelled dialog, failed card charge, empty save
        /// result or caught exception, and true otherwise. When chkAnulado is checked, every save
        /// step is skipped and the method still returns true.
        /// </summary>
        public bool GuardarFactura()
        {
            // Both tables are created up front so the finally block has a non-null table to
            // dispose on every exit path, including the early returns before the grid table is
            // read.
            DataTable dtbDetalle = new DataTable();
            // Receives the consecutive's row later; until then it stays an empty table for the
            // finally block.
            DataTable dtbaux = new DataTable();
            try
            {
                // A consecutive must be chosen before anything else is checked; the comparison is
                // against the empty string only.
                if (IdConsecutivo == "")
                {
                    MessageBox.Show("Debe seleccionar un consecutivo para poder continuar la facturación!", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }

                // The client document is looked up by its trimmed text, so surrounding spaces do
                // not cause a failed match.
                if (!clsClientes.ExisteCliente(txtIdCliente.Text.Trim()))
                {                    
                    MessageBox.Show("Debe ingresar el documento del cliente.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);                    
                    txtIdCliente.Focus();                    
                    return false;
                }
                // The detail table is the grid's own data source, so the payment form,
                // GuardarTicket and GuardarPOS all receive the same rows the user sees.
                dtbDetalle = (DataTable)grdDetalle.DataSource;

                // Local working copy of the consecutive id: the cash-sale rules below may replace
                // it with a configured one while the IdConsecutivo field keeps the user's choice.
                string strIdConsecutivo = IdConsecutivo;
                // An empty detail is accepted only when the sale is being parked (chkespera), so a
                // ticket can be saved without articles.
                if (dtbDetalle.Rows.Count == 0)
                {
                    if (!chkespera.Checked)
                    {
                        MessageBox.Show("Debe ingresar almenos un artículo para facturar.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return false;
                    }
                }
                // ValeRegistrado receives the current invoice number as well as the voucher, so
                // the lookup can tell this invoice's own voucher apart from one already used
                // elsewhere.
                if (!string.IsNullOrEmpty(txtVale.Text.Trim()))
                {
                    // Si el vale ya fue registrado, mostrar error si se está cambiando el vale.
                    if (clsFacturacion.ValeRegistrado(txtNumero.Text,txtVale.Text))
                    {
                        MessageBox.Show("El vale ingresado ya fue registrado, por favor verifique!.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        txtVale.Focus();
                        return false;
                    }
                }
                else
                {
                    // The voucher is mandatory only when the configuration value
                    // "valeobligatorioenfactura" is exactly "1" and the sale is not being parked.
                    if (!chkespera.Checked && clsConfiguracion.SeleccionarValor("valeobligatorioenfactura") == "1")
                    {
                        MessageBox.Show("Debe ingresar un vale, por favor verifique!.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return false;
                    }
                }

                // An empty number means a sale that has not been saved yet, so its invoice,
                // creation and due dates are all stamped with the current time. The due date is
                // recalculated later from the client's credit days.
                if (txtNumero.Text == "")
                {
                    dtmFecha = DateTime.Now;
                    dtmFechaCreacion = DateTime.Now;
                    dtmFechaVencimiento = DateTime.Now;
                    // With no preset seller, the seller dialog appears only when the login setting
                    // PideMeseroEnFactura is "1"; otherwise gIdMesero keeps whatever value it
                    // already had.
                    if (string.IsNullOrEmpty(gIdVendedor))
                    {
                        if (drarolorLogin.PideMeseroEnFactura == "1")
                        {
                            // The dialog is modal; whatever document it exposes after closing
                            // becomes both the seller id and the combo selection.
                            drarolorSeleccionarMesero meseros = new drarolorSeleccionarMesero();
                            meseros.StartPosition = FormStartPosition.CenterScreen;
                            meseros.ShowDialog();                            
                            gIdMesero = meseros.Documento;
                            cmbVendedor.SelectedValue = gIdMesero;
                            meseros.Dispose();
                        }
                    }
                    else
                    {
                        // A preset seller skips the dialog and is copied into gIdMesero and the
                        // combo.
                        gIdMesero = gIdVendedor;
                        cmbVendedor.SelectedValue = gIdVendedor;
                    }
                }

                // Whichever path ran above, a seller id is required; a blank one stops the save
                // here.
                if (gIdMesero.Trim() == "")
                {
                    MessageBox.Show("Debe seleccionar un vendedor de la lista.", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }

                // A sale with no order type is saved as "CONSUMIR".
                if (string.IsNullOrEmpty(TipoPedido))
                    TipoPedido = "CONSUMIR";

                string strResultado = "";
                string _idSede = "";
                // The branch is optional, and an unselected combo sends an empty string to the
                // save calls.
                if (cmbSede.SelectedValue != null)
                    _idSede = cmbSede.SelectedValue.ToString();

                // Nothing below runs for an annulled sale; control falls through to return true.
                if (!chkAnulado.Checked)
                {
                    // Parked path: no payment is taken. GuardarTicket returns the ticket number,
                    // which is written back and reloaded into the form.
                    if (chkespera.Checked)
                    {
                        strResultado = clsFacturacion.GuardarTicket(txtNumero.Text, "", chkAnulado.Checked, IdBodega, "", txtIdCliente.Text, txtNombreCliente.Text, gIdMesero, Totales_PorcDescuento, 0, txtObservaciones.Text, IdCaja, dtbDetalle, dtmFechaVencimiento, dtmFecha, dtmFechaCreacion, strCodigoMesa, decimal.Parse("0"), IdUsuario, _idSede, Totales_PorcentajePropina, chkTrasmitido.Checked, Totales_TotalUnidades, Totales_TotalAntesDescuento, Totales_TotalDescuento, Totales_ValorIVA, Totales_TotalImpoconsumo, Totales_TotalFactura, 0, "", 0, 0, 0, 0, "", "", false, false, gCantidadClientes, Totales_TotalPropina, TipoPedido, txtVale.Text, "", "", grescatada, Totales_IPC, Totales_ICUI, Totales_IBUA, gIdEstudiante);
                        txtNumero.Text = strResultado;
                        CargarTicket(txtNumero.Text);
                    }
                    else
                    {
                        // Totalizar recomputes the sale total, which is then rounded to whole
                        // units with halves going up. For example, 12345.5 becomes 12346 and
                        // 12345.4 becomes 12345.
                        decimal decTotalFactura = Totalizar();
                        decTotalFactura = Math.Round(decTotalFactura, MidpointRounding.AwayFromZero);

                        // The modal payment form receives the rounded total, detail, tip
                        // percentage and consecutive, and fills its FormasPago table with one row
                        // per payment method.
                        var _forma = new drarolorFormasPagoPosBarDetalleP(txtNumero.Text, "F", decTotalFactura, txtIdCliente.Text, dtbDetalle, Totales_PorcentajePropina, false, IdConsecutivo);
                        _forma.StartPosition = FormStartPosition.CenterScreen;
                        _forma.BringToFront();
                        _forma.ShowDialog();
                        // A null FormasPago means the payment dialog closed without confirming, so
                        // the sale is abandoned before any checks against the cash box or
                        // consecutive.
                        if (_forma.FormasPago == null)
                        {
                            _forma.Dispose();
                            return false;
                        }

                        // The cash box must have an opening by the logged-in user;
                        // CajaAperturaUsuarioAbierta answering "NO" stops the save after payment
                        // was chosen but before any card charge.
                        if (clsCajas.CajaAperturaUsuarioAbierta(IdUsuario, IdCaja) == "NO")
                        {
                            MessageBox.Show($"EL usuario logueado en el sistema no ha realizado la apertura de caja , vaya al módulo de POS y realice la apertura de caja!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return false;
                        }


                        // Datafono -- Start

                        Totales_PorcentajePropina = _forma.PorcentajePropina;
                        // The payment form may change the tip, so the tip amount and invoice total
                        // are taken from it and override the values Totalizar left in the shared
                        // totals.
                        Totales_TotalPropina = _forma.TotalValorPropina;
                        Totales_TotalFactura = _forma.TotalFactura;

                        // Holds a consecutive id read from configuration; when it is set and
                        // non-empty it replaces strIdConsecutivo.
                        string memoId = "";

                        // The consecutive can be switched only when there is exactly one payment
                        // row with code "10" and gtransmite_enlinea is false; any mixed or card
                        // payment keeps the user's consecutive.
                        if (_forma.FormasPago.Rows.Count == 1 && _forma.FormasPago.Rows[0]["Codigo"].ToString() == "10" &&
                        gtransmite_enlinea==false) // Efectivo
                        {
                            
                            // Both settings are trimmed and upper-cased, so only a value of "SI"
                            // in any letter case turns a rule on.
                            var consPorDefecto = clsConfiguracion.SeleccionarValor("consecutivopredeterminado").Trim().ToUpper();
                            var consAutomatico = clsConfiguracion.SeleccionarValor("funcionamontofactura").Trim().ToUpper();
                            
                            // With both rules on, the default consecutive "idconsecutivo" wins and
                            // the amount threshold is never checked.
                            if (consPorDefecto == "SI" && consAutomatico == "SI")
                            {
                                memoId = clsConfiguracion.SeleccionarValor("idconsecutivo").Trim();
                                if (!string.IsNullOrEmpty(memoId)) strIdConsecutivo = memoId;
                            }
                            else if (consAutomatico == "SI")
                            {
                                // Amount rule: with "montofactura" at 500000, a 600000 total
                                // switches to "idconsecutivomonto" and a 400000 total keeps the
                                // chosen consecutive. A blank or non-numeric limit leaves the
                                // consecutive unchanged.
                                string montoLimite = clsConfiguracion.SeleccionarValor("montofactura");
                                if (!string.IsNullOrEmpty(montoLimite) && decimal.TryParse(montoLimite, out decimal limite))
                                {
                                    decimal totalVenta = Totales_TotalFactura;
                                    if (totalVenta >= limite)
                                    {
                                        string nuevoConsecutivo = clsConfiguracion.SeleccionarValor("idconsecutivomonto");
                                        if (!string.IsNullOrEmpty(nuevoConsecutivo))
                                        {
                                            memoId = nuevoConsecutivo;
                                            strIdConsecutivo = memoId;
                                        }
                                    }
                                }
                            }
                            else if (consPorDefecto == "SI")
                            {
                                // Si no tiene cliente asignado
                                if (txtIdCliente.Text == "222222222222")
                                {
                                    // Default-only rule: the default consecutive applies only when
                                    // the client document equals the literal value compared just
                                    // above.
                                    memoId = clsConfiguracion.SeleccionarValor("idconsecutivo").Trim();
                                    if (!string.IsNullOrEmpty(memoId)) strIdConsecutivo = memoId;
                                }
                            }                            
                        }

                        // The consecutive row is read by index 0, so an id that returns no rows
                        // throws and ends in the outer catch.
                        dtbaux = clsConsecutivos.Seleccionar(strIdConsecutivo);
                        // A contingency consecutive later skips both CUFE generation and
                        // electronic transmission.
                        bool esContingencia = Convert.ToBoolean(dtbaux.Rows[0]["Contingencia"]);
                        // ConsecutivoFacDisponible is asked before the range fields are read; a
                        // false answer stops the save.
                        if (!clsConsecutivos.ConsecutivoFacDisponible(strIdConsecutivo))
                        {
                            MessageBox.Show($"Señor usuario se ha superado el consecutivo de la resolución de facturación, por favor comuníquese con el administrador del sistema!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return false;
                        }

                        // Range limits are read as trimmed text and parsed as Int32 when they are
                        // compared below.
                        string numfactura_hasta = dtbaux.Rows[0]["Hasta"].ToString().Trim();
                        string numfactura_actual = dtbaux.Rows[0]["Actual"].ToString().Trim();
                        // An empty transmitefe or fepos cell is read as False before bool.Parse,
                        // so only text "True"/"False" in any case is accepted here.
                        bool _transmiteFE = bool.Parse(dtbaux.Rows[0]["transmitefe"].ToString() == "" ? "False" : dtbaux.Rows[0]["transmitefe"].ToString());
                        bool _transmitePOS = bool.Parse(dtbaux.Rows[0]["fepos"].ToString() == "" ? "False" : dtbaux.Rows[0]["fepos"].ToString());

                        // Compares the current number with the upper limit of the resolution range
                        // as integers.
                        if (Int32.Parse(numfactura_actual) > Int32.Parse(numfactura_hasta))
                        {
                            MessageBox.Show($"Señor usuario se ha superado el rango de facturación, por favor comuníquese con el administrador del sistema!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }

                        // The expiry check runs only when an end date is stored. Both dates are
                        // turned into yyyyMMdd integers, so the time of day is ignored and a
                        // resolution ending today still passes.
                        if (!string.IsNullOrWhiteSpace(dtbaux.Rows[0]["fechafinresolucion"].ToString()))
                        {
                            // A resolution end date earlier than today stops the save with a
                            // warning.
                            if (Int32.Parse(DateTime.Parse(dtbaux.Rows[0]["fechafinresolucion"].ToString()).ToString("yyyyMMdd")) < Int32.Parse(DateTime.Now.ToString("yyyyMMdd")))
                            {
                                MessageBox.Show($"Señor usuario, la fecha de la resolución de facturación se encuentra vencida, por favor contacte a su contador para que genere una nueva resolución en la DIAN y posteriormente realice la configuración de la misma en el sistema.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return false;
                            }                            
                        }
                        
                        // Datafono -- End

                        string strIdOriginal = txtNumero.Text;
                        // The due date is the invoice date plus the client's credit days; zero
                        // credit days makes it equal to the invoice date.
                        int intCreditDays = clsClientes.SeleccionarDiasCredito(txtIdCliente.Text);
                        // dtmFecha is the value stamped earlier for a new sale or the one already
                        // held by the form for an existing number.
                        dtmFechaVencimiento = dtmFecha.AddDays(intCreditDays);

                        // Running sum of the amounts sent to card terminals in the loop below.
                        decimal totalUsadoDatafono = 0;
                        // Snapshot of the total taken from the payment form; each card charge's
                        // tax and tip shares are computed against it.
                        decimal totalFactura = Totales_TotalFactura;
                        // Starts true and is set to false only just before the method returns, so
                        // the save block below is reached only when every card row succeeded.
                        bool transaccionesExitosas = true;

                        // Payment rows are processed in table order, and only rows with code
                        // "0401" go to a card terminal.
                        foreach (DataRow fila in _forma.FormasPago.Rows)
                        {
                            if (fila["Codigo"].ToString() == "0401")
                            {
                                // The amount charged to the terminal is this row's own value, not
                                // the invoice total.
                                decimal valorPago = Convert.ToDecimal(fila["Valor"]);
                                totalUsadoDatafono += valorPago;
                                
                                // IVA, tip and impoconsumo are split by the row's share of the
                                // total. With a 100000 total, 19000 IVA and a 40000 card row, the
                                // terminal receives 7600 as IVA.
                                var respuesta = ProcesarPagoDatafono(
                                    idCaja: IdCaja,
                                    valorVenta: valorPago,
                                    idCajero: IdUsuario,
                                    valorIVA: Totales_ValorIVA * valorPago / totalFactura,
                                    valorPropina: Totales_TotalPropina * valorPago / totalFactura,
                                    valorIAC: Totales_TotalImpoconsumo * valorPago / totalFactura
                                );
                                
                                // ProcesarPagoDatafono already returns null for anything but a
                                // completed purchase; the state is checked again before the row is
                                // filled.
                                if (respuesta != null && respuesta.estadoDeTransaccion?.ToUpper() == "COMPLETADA")
                                {
                                    // Datafono -- Start
                                    fila["rrn"] = respuesta.respuestaTransaccion?.rrn;
                                    // Terminal details are written into the payment row itself, so
                                    // GuardarPOS stores them with the payment. These columns must
                                    // exist in the FormasPago table, or the assignment throws.
                                    fila["franquicia"] = respuesta.respuestaTransaccion?.franquicia;
                                    fila["numeroDeCuotas"] = respuesta.respuestaTransaccion?.numeroDeCuotas;
                                    fila["ultimosDigitosTarjeta"] = respuesta.respuestaTransaccion?.ultimosDigitosTarjeta;
                                    fila["codigoDeTerminal"] = respuesta.respuestaTransaccion?.codigoDeTerminal;
                                    fila["codigoDeAprobacion"] = respuesta.respuestaTransaccion?.codigoDeAprobacion;
                                    fila["numeroDeRecibo"] = respuesta.respuestaTransaccion?.numeroDeRecibo;
                                    // Datafono -- End
                                }
                                else
                                {
                                    // Si alguna transacción falla, establecemos esto a falso
                                    transaccionesExitosas = false;
                                    // The first failed terminal charge shows its amount in
                                    // currency format and stops the save.
                                    MessageBox.Show($"La transacción con datafono por {valorPago.ToString("C")} no fue exitosa.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    return false;
                                }
                            }                       
                        }
                        
                        // Always true at this point, since a failed charge returns before the loop
                        // ends.
                        if (transaccionesExitosas)
                        {
                            // Justification text typed by the user; it is written only when all
                            // the discount conditions below hold.
                            string observacionesDescuento = "";
                            // Set when the sale carries any discount, global or per line.
                            bool descuentoAplicado = false;
                            // Set only by the "observaciondescuento" configuration value.
                            bool requiereObservacionDescuento = false;

                            // Verificar si se debe pedir observación de descuento
                            string configObsDesc = clsConfiguracion.SeleccionarValor("observaciondescuento").Trim();
                            // The justification prompt applies only when the setting is exactly
                            // "1" after trimming.
                            if (!string.IsNullOrEmpty(configObsDesc) && configObsDesc == "1")
                            {
                                requiereObservacionDescuento = true;
                            }

                            // Detectar si hay descuento aplicado
                            if (Totales_PorcDescuento > 0)
                            {
                                // A global discount percentage alone counts as a discount, and the
                                // detail rows are not scanned.
                                descuentoAplicado = true;
                            }
                            else if (dtbDetalle != null)
                            {
                                // Otherwise the first detail row with a positive Descuento is
                                // enough; every row must have a numeric Descuento value or
                                // Convert.ToDecimal throws.
                                foreach (DataRow item in dtbDetalle.Rows)
                                {
                                    if (Convert.ToDecimal(item["Descuento"]) > 0)
                                    {
                                        descuentoAplicado = true;
                                        break;
                                    }
                                }
                            }

                            // Si hay descuento y se requiere observación, mostrar input box
                            if (descuentoAplicado && requiereObservacionDescuento)
                            {
                                // Modal prompt; its Valor property is read after it closes.
                                var inputBox = new drarolorInputBox(this.Text, "Ingrese la justificación del descuento aplicado");
                                inputBox.ShowDialog();
                                // An empty justification cancels the save; any card charges
                                // already made in the loop above have completed by this point.
                                if (string.IsNullOrEmpty(inputBox.Valor))
                                {
                                    MessageBox.Show("Debe ingresar una justificación para el descuento aplicado.", "Advertencia", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    inputBox.Dispose();
                                    return false;
                                }
                                else
                                {
                                    // Kept until after GuardarPOS, because the justification is
                                    // stored against the number that call returns.
                                    observacionesDescuento = inputBox.Valor;
                                }
                                // The input box is disposed on both the cancel path and the
                                // accepted path.
                                inputBox.Dispose();
                            }

                            // Guardar factura
                            strResultado = clsFacturacion.GuardarPOS(
                                            strIdConsecutivo, "",
                                            txtNumero.Text, "",
                                            chkAnulado.Checked, IdBodega, "",
                                            txtIdCliente.Text, txtNombreCliente.Text, gIdMesero,
                                            Totales_PorcDescuento, 0, txtObservaciones.Text, IdCaja,
                                            dtbDetalle, dtmFechaVencimiento, dtmFecha, dtmFechaCreacion,
                                            _forma.FormasPago, strCodigoMesa, decimal.Parse("0"), "", 0, null, IdUsuario, _idSede, Totales_PorcentajePropina,
                                            chkTrasmitido.Checked, Totales_TotalUnidades,
                                            Totales_TotalAntesDescuento, Totales_TotalDescuento,
                                            Totales_ValorIVA, Totales_TotalImpoconsumo,
                                            Totales_TotalFactura, 0, "",
                                            0, 0, 0, 0, "", "", false, false, gCantidadClientes,
                                            Totales_TotalPropina, TipoPedido, txtVale.Text,
                                            Totales_IPC, Totales_ICUI, Totales_IBUA, gIdEstudiante);

                            // Si se guardó y hay observación de descuento, guardarla en la tabla Facturas1
                            if (descuentoAplicado && requiereObservacionDescuento && !string.IsNullOrEmpty(strResultado) && !string.IsNullOrEmpty(observacionesDescuento))
                            {
                                // The justification goes into Facturas1 by a direct parameterized
                                // update keyed on the number returned by GuardarPOS. It runs only
                                // when that number and the text are both non-empty.
                                using (var accesoDatos = new clsAccesoDatos())
                                {
                                    // Only the ObservacionesDesc column of the row whose Numero
                                    // matches is changed.
                                    string queryUpdateObs = @"UPDATE Facturas1 SET ObservacionesDesc = @ObservacionesDesc WHERE Numero = @Numero";
                                    SqlParameter[] parametrosUpdateObs = {
                                        new SqlParameter("@ObservacionesDesc", SqlDbType.VarChar) { Value = observacionesDescuento },
                                        new SqlParameter("@Numero", SqlDbType.VarChar) { Value = strResultado }
                                    };
                                    // Runs after GuardarPOS has returned, so the Facturas1 row it
                                    // targets is the one the save just produced.
                                    accesoDatos.EjecutarComando(queryUpdateObs, parametrosUpdateObs);
                                }
                            }

                            // The payment form is disposed only after its FormasPago table has
                            // been handed to GuardarPOS.
                            _forma.Dispose();

                            // An empty result from GuardarPOS is treated as a failed save, so
                            // reprint, CUFE and printing are all skipped.
                            if (strResultado == "")
                            {
                                return false;
                            }
                            // The form now shows the number GuardarPOS assigned.
                            txtNumero.Text = strResultado;

                            // Records a reprint entry for the new number and the current user.
                            clsFacturacion.GuardarReimpresion(strResultado, IdUsuario);

                            // Electronic steps run only for a non-contingency consecutive and when
                            // the "api_comprobantes_url" setting exists in the application
                            // configuration.
                            if (!esContingencia && !string.IsNullOrEmpty(ConfigurationManager.AppSettings["api_comprobantes_url"]))
                            {
                                try
                                {
                                    // The default consecutive id is read again here and compared
                                    // with the one actually used for this sale.
                                    var idmemo = clsConfiguracion.SeleccionarValor("idconsecutivo").Trim();
                                    // Sale on the default consecutive with FE enabled: only the
                                    // CUFE/QR is generated, and nothing is transmitted from this
                                    // branch.
                                    if (!esContingencia && strIdConsecutivo == idmemo && _transmiteFE)
                                    {
                                        // 1. Generar CUFE y QR antes de imprimir
                                        GeneraCufeQR(strResultado);
                                    }
                                    else if ((_transmitePOS || _transmiteFE) && strIdConsecutivo != clsConfiguracion.SeleccionarValor("idconsecutivo").Trim())
                                    {
                                        // Any other consecutive with POS or FE transmission: the
                                        // CUFE is generated first and transmission starts only if
                                        // it came back non-empty.
                                        string cufeQR = GeneraCufeQR(strResultado);
                                        if (!string.IsNullOrEmpty(cufeQR))
                                        {
                                            // 2. Lanzar transmisión en hilo independiente
                                            Task.Run(() =>
                                            {
                                                // This task does not wait on the work TrasmitirFE
                                                // schedules, so an exception here comes only from
                                                // TrasmitirFE's own setup.
                                                try
                                                {
                                                    // TrasmitirFE schedules its own pool task and
                                                    // returns, so the print steps below run without
                                                    // waiting for the transmission.
                                                    TrasmitirFE(strResultado);
                                                }
                                                catch (Exception ex)
                                                {
                                                    // Si falla, mostrar error en la interfaz
                                                    Control destino = (!this.IsDisposed && this.IsHandleCreated) ? (Control) this : ((Application.OpenForms.Count > 0) ? Application.OpenForms[0] : null);
                                                    // Errors are marshalled to this form while it is
                                                    // alive, otherwise to the first open form. With no
                                                    // open form the error is dropped.
                                                    if (destino != null)
                                                    destino.BeginInvoke(new Action(() =>
                                                    {
                                                        using (var formError = new frmErrores(ex))
                                                        {
                                                            formError.BringToFront();
                                                            formError.ShowDialog();
                                                        }
                                                    }));
                                                }
                                            });
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    // Errors raised while choosing or generating the CUFE are
                                    // shown modally here and do not stop printing.
                                    using (var formError = new frmErrores(ex))
                                    {
                                        formError.BringToFront();
                                        formError.ShowDialog();
                                    }
                                }
                            }

                            // The invoice is printed under its new number before the form is
                            // cleared.
                            ImprimirFactura(txtNumero.Text, true);
                            // ImprimirComanda receives the number the form had before saving,
                            // which is empty for a new sale.
                            ImprimirComanda(strIdOriginal);
                            // NuevaFactura runs last, after printing has read the saved number
                            // from txtNumero.
                            NuevaFactura();
                        }
                    }
                }
                // Reached after a completed sale, a parked ticket or an annulled sale.
                return true;
            }
            catch (Exception ex)
            {
                // Any unexpected exception is shown modally over this form and the sale is
                // reported as not saved.
                var formError = new frmErrores(ex);
                formError.BringToFront();
                formError.ShowDialog(this);
                formError.Dispose();
                return false;
            }
            finally
            {
                // Runs on every exit path, including the early returns, and disposes both tables.
                dtbDetalle.Dispose();
                dtbaux.Dispose();
            }
        }

        /// <summary>
        /// Generates the CUFE and QR for a saved invoice and returns the CUFE, or an empty string
        /// after showing an error. The technical key is read from the invoice's consecutive, with
        /// the application setting "clave_tecnica_dian" used when that is empty.
        /// </summary>
        public string GeneraCufeQR(string numeroFactura)
        {
            try
            {
                // Obtener clave técnica del consecutivo
                string claveTecnica = "";
                // The key is found through the invoice row, so the invoice must already be saved
                // in Facturas1 before this is called.
                using (var accesoDatos = new clsAccesoDatos())
                {
                    // Joins Consecutivos to Facturas1 on IdConsecutivo to reach the key of the
                    // consecutive this invoice was numbered with.
                    string query = @"
                SELECT c.clavetecnica 
                FROM Consecutivos c 
                INNER JOIN Facturas1 f ON f.IdConsecutivo = c.IdConsecutivo 
                WHERE f.Numero = @documento";
                    // The invoice number is passed as a parameter, not built into the query text.
                    SqlParameter[] parametros = { new SqlParameter("@documento", numeroFactura) };
                    // The invoice number is the only input; the query reads just the clavetecnica
                    // column.
                    DataTable dt = accesoDatos.EjecutarQry(query, parametros);
                    // A missing row or a database NULL leaves the key empty, which triggers the
                    // fallback.
                    if (dt.Rows.Count > 0 && dt.Rows[0]["clavetecnica"] != DBNull.Value)
                    {
                        claveTecnica = dt.Rows[0]["clavetecnica"].ToString();
                    }
                }
                // Empty here covers both a missing row and an empty key stored in the consecutive.
                if (string.IsNullOrEmpty(claveTecnica))
                {
                    // Si no se encontró en el consecutivo, usar la del archivo de configuración como respaldo
                    claveTecnica = ConfigurationManager.AppSettings["clave_tecnica_dian"];
                    // With no key in either place, the thrown exception is caught below and the
                    // method returns an empty string.
                    if (string.IsNullOrEmpty(claveTecnica))
                        throw new Exception("No se ha configurado la clave técnica DIAN ni en el consecutivo ni en el archivo de configuración");
                }

                // crear instancia con clave técnica obtenida
                var billingManager = new BillingManager(claveTecnica);

                // ProcesarFactura runs on a pool thread and the caller blocks on Result, so this
                // method returns only after the CUFE has been produced or has failed.
                var resultado = Task.Run(() => billingManager.ProcesarFactura(numeroFactura)).Result;
                // A result without Success shows its Error text in the error form and yields an
                // empty string, which callers treat as "do not transmit".
                if (!resultado.Success)
                {
                    using (var formError = new frmErrores(new Exception(resultado.Error)))
                    {
                        formError.ShowDialog();
                    }
                    // Callers treat an empty result as "no CUFE", and TrasmitirFE is not
                    // scheduled.
                    return string.Empty;
                }

                // retornar el CUFE generado
                return resultado.CUFE;
            }
            catch (Exception ex)
            {
                // Exceptions are shown here and not rethrown, so callers see only the empty
                // string.
                using (var formError = new frmErrores(ex))
                {
                    formError.ShowDialog();
                }
                // Same empty result as a failed generation, so callers need no exception handling
                // of their own.
                return string.Empty;
            }
        }

        /// <summary>
        /// Starts electronic transmission of a saved invoice on a pool thread and returns at once.
        /// The shared _dianService field is created here when null and is created again inside the
        /// background task. Success is shown only as a form refresh, and failures appear later
        /// through the error form.
        /// </summary>
        public void TrasmitirFE(string numeroFactura)
        {
            try
            {
                // Obtener clave técnica si no está configurada
                if (_dianService == null)
                {
                    // The first lookup runs only while _dianService is null; later calls skip
                    // straight to scheduling the task.
                    string claveTecnica = "";
                    // Same key lookup as GeneraCufeQR: the consecutive of this invoice first, then
                    // the configuration setting.
                    using (var accesoDatos = new clsAccesoDatos())
                    {
                        string query = @"
                    SELECT c.clavetecnica 
                    FROM Consecutivos c 
                    INNER JOIN Facturas1 f ON f.IdConsecutivo = c.IdConsecutivo 
                    WHERE f.Numero = @documento";
                        SqlParameter[] parametros = { new SqlParameter("@documento", numeroFactura) };
                        // The invoice must already exist in Facturas1 for the join to return a
                        // key.
                        DataTable dt = accesoDatos.EjecutarQry(query, parametros);
                        // No row or a database NULL key leaves claveTecnica empty and sends it to
                        // the configuration fallback.
                        if (dt.Rows.Count > 0 && dt.Rows[0]["clavetecnica"] != DBNull.Value)
                        {
                            claveTecnica = dt.Rows[0]["clavetecnica"].ToString();
                        }
                    }
                    // Unlike the background task, this path throws when neither source has a key.
                    if (string.IsNullOrEmpty(claveTecnica))
                    {
                        // Si no se encontró en el consecutivo, usar la del archivo de configuración como respaldo
                        claveTecnica = ConfigurationManager.AppSettings["clave_tecnica_dian"];
                        if (string.IsNullOrEmpty(claveTecnica))
                        {
                            // Caught by the outer handler of this method, so no background task is
                            // started.
                            throw new Exception("No se ha configurado la clave técnica DIAN ni en el consecutivo ni en el archivo de configuración");
                        }
                    }

                    // The service is created with the key just found and stored in the shared
                    // field.
                    _dianService = new DIANService(claveTecnica);

                    // OBTENER LA DIRECCION DE GUARDADO DE LAS IMAGENES DENTRO DE DIANService
                    string rutaPDFs = Path.Combine(Application.StartupPath, "PDFs");
                    // PDFs default to a "PDFs" folder beside the executable.
                    _dianService.ConfigurarRutaPDF(rutaPDFs);
                }

                // The task is not awaited or stored, so the caller cannot observe its completion;
                // all its outcomes are reported from inside it.
                Task.Run(async () =>
                {
                    try
                    {
                        // The key is looked up again inside the task, independently of the value
                        // found above.
                        string claveTecnica = "";
                        // The connection is opened and disposed on the pool thread, separately
                        // from the one used in the setup above.
                        using (var accesoDatos = new clsAccesoDatos())
                        {
                            string query = @"
                        SELECT c.clavetecnica 
                        FROM Consecutivos c 
                        INNER JOIN Facturas1 f ON f.IdConsecutivo = c.IdConsecutivo 
                        WHERE f.Numero = @documento";
                            SqlParameter[] parametros = { new SqlParameter("@documento", numeroFactura) };
                            // Same parameterized join on the invoice number as the setup lookup.
                            DataTable dt = accesoDatos.EjecutarQry(query, parametros);
                            // A missing row or NULL key falls through to the configuration value
                            // below.
                            if (dt.Rows.Count > 0 && dt.Rows[0]["clavetecnica"] != DBNull.Value)
                            {
                                claveTecnica = dt.Rows[0]["clavetecnica"].ToString();
                            }
                        }
                        // Here the configuration value is taken without a further empty check.
                        if (string.IsNullOrEmpty(claveTecnica))
                        {
                            // Si no se encontró en el consecutivo, usar la del archivo de configuración como respaldo
                            claveTecnica = ConfigurationManager.AppSettings["clave_tecnica_dian"];
                        }
                        // Replaces the shared service instance on every run, so the field holds
                        // the service built by the most recent task.
                        _dianService = new DIANService(claveTecnica);

                        // OBTENER LA DIRECCION DE GUARDADO DE LAS IMAGENES DENTRO DE DIANService
                        string rutaPDFs = Path.Combine(Application.StartupPath, "PDFs");
                        // The service starts with the default folder and may be repointed after a
                        // successful send.
                        _dianService.ConfigurarRutaPDF(rutaPDFs);

                        // Awaits the transmission result, which is compared below as plain text.
                        var respuesta = await _dianService.TransmitirFactura(numeroFactura);

                        // Both "OK" and "CONTINGENCIA" count as success; any other answer becomes
                        // an exception with the invoice number and the answer text.
                        if (respuesta == "OK" || respuesta == "CONTINGENCIA")
                        {
                            try
                            {
                                // The "RutaPDFs" setting overrides the default folder; when the
                                // setting is absent the "PDFs" folder beside the executable is
                                // used.
                                rutaPDFs = ConfigurationManager.AppSettings["RutaPDFs"] ?? Path.Combine(Application.StartupPath, "PDFs");
                                _dianService.ConfigurarRutaPDF(rutaPDFs);
                            }
                            catch (Exception pdfEx)
                            {
                                // PDF path errors are only written to the console and do not turn
                                // a successful send into a failure.
                                Console.WriteLine($"Error generando PDF: {pdfEx.Message}");
                            }

                            // The refresh is marshalled through BeginInvoke because this code runs
                            // on a pool thread. A form closed meanwhile needs no refresh.
                            if (!this.IsDisposed && this.IsHandleCreated)
                            this.BeginInvoke(new Action(() =>
                            {
                                // Refresh redraws the form on the UI thread after a successful
                                // send.
                                this.Refresh();
                            }));
                        }
                        else
                        {
                            // Caught just below and shown through the error form on the UI thread.
                            throw new Exception($"Error en la transmisión de la factura {numeroFactura}: {respuesta}");
                        }
                    }
                    catch (Exception ex)
                    {
                        // Marshal al hilo de UI para mostrar el error en tu frmErrores. Once the
                        // form is closed, the error goes through the first open form.
                        Control destino = (!this.IsDisposed && this.IsHandleCreated) ? (Control) this : ((Application.OpenForms.Count > 0) ? Application.OpenForms[0] : null);
                        // A null target, with no open forms left, means the error is not shown.
                        if (destino != null)
                        destino.BeginInvoke(new Action(() =>
                        {
                            // The error form is created and shown on the UI thread that owns the
                            // chosen target.
                            using (var formError = new frmErrores(ex))
                            {
                                formError.BringToFront();
                                formError.ShowDialog();
                            }
                        }));
                    }
                });
            }
            catch (Exception ex)
            {
                // Only errors from the synchronous setup reach this handler, such as a missing key
                // or a failed query before the task starts.
                using (var formError = new frmErrores(ex))
                {
                    formError.BringToFront();
                    formError.ShowDialog();
                }
            }
        }

        // Datafono -- Start
        public Respuesta_Compra ProcesarPagoDatafono(string idCaja, decimal valorVenta, string idCajero, decimal valorIVA = 0, decimal valorPropina = 0, decimal valorIAC = 0)
        {
            // Charges one amount on a card terminal of the given cash box and returns the response
            // only when its state is "COMPLETADA". It returns null after showing a message when
            // there is no terminal, the token fails or the charge does not complete, and returns
            // null silently when the user cancels the terminal choice.
            var tef = new DatafonoTEF();
        
            // Obtener datáfonos asociados a la caja
            var datafonos = tef.ObtenerDatafonosAsociadosACaja(idCaja);
            // The terminal count is written to the console for tracing.
            Console.WriteLine($"Número de datáfonos obtenidos: {datafonos.Count}");
            
            // A cash box with no linked terminal cannot take card payments, so GuardarFactura sees
            // null and stops the save.
            if (datafonos.Count == 0)
            {
                MessageBox.Show("No hay datáfonos asociados a esta caja.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return null;
            }

            DatafonoInfo datafonoSeleccionado;

            // Si solo hay un datáfono, usarlo directamente
            if (datafonos.Count == 1)
            {
                // With a single terminal no dialog is shown.
                datafonoSeleccionado = datafonos[0];
            }
            else // Si hay múltiples datáfonos, mostrar el formulario de selección
            {
                // The selection dialog receives the full list; only an OK result continues, and
                // any other close is treated as a cancel.
                using (var selectDatafonoForm = new drarolorSeleccionDatafono(datafonos))
                {
                    Console.WriteLine("Mostrando formulario de selección de datáfono");
                    if (selectDatafonoForm.ShowDialog() == DialogResult.OK)
                    {
                        datafonoSeleccionado = selectDatafonoForm.DatafonoSeleccionado;
                        // The chosen terminal's name is logged with a null-conditional access.
                        Console.WriteLine($"Datáfono seleccionado: {datafonoSeleccionado?.NombreDatafono}");
                    }
                    else
                    {
                        Console.WriteLine("Selección de datáfono cancelada por el usuario");
                        return null; // Usuario canceló la operación
                    }
                }
            }
             
            // Generar token para el datáfono seleccionado
            string token = tef.GenerarToken_TEF(datafonoSeleccionado);
            // No token means no purchase request is sent to the terminal.
            if (string.IsNullOrEmpty(token))
            {
                MessageBox.Show("No se pudo generar el token para el datáfono seleccionado.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return null;
            }

            // Generar compra usando el token obtenido
            var respuesta = tef.GenerarCompra_TEF(token, valorVenta, idCajero, valorIVA, valorPropina, valorIAC, datafonoSeleccionado);
            
            // The state comparison is upper-cased, so "completada" in any letter case is accepted.
            if (respuesta != null && respuesta.estadoDeTransaccion?.ToUpper() == "COMPLETADA")
            {
                return respuesta; // Retornamos la respuesta directamente
            }
            else
            {
                // Any other state, or a null response, is reported here; the caller then shows its
                // own failure message too.
                MessageBox.Show("No se pudo completar la transacción con el datáfono seleccionado.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return null;
            }
        }
        /// <summary>
        /// Asks the TEF layer to void the card purchase associated with the current cash box and
        /// reports the boolean result in a message box.
        /// </summary>
        private void AnularDatafono()
        {
            var tef = new DatafonoTEF();
        
            // Ejecutar la anulación asociada a la caja
            bool exito = tef.AnularCompra_TEF(IdCaja);
        
            // Mostrar el mensaje con el resultado de la operación
            if (exito)
            {
                // Shown only when AnularCompra_TEF reports true; a false result shows the error
                // message instead.
                MessageBox.Show("Anulación realizada con éxito", "Éxito", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                MessageBox.Show("No se pudo completar la anulación", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Opens a modal dialog for a void number and, on OK, asks the TEF layer to delete that
        /// void record for the current cash box.
        /// </summary>
        private void BorrarAnulacionDatafono()
        {
            using (var borrarAnulacionForm = new drarolorEliminarAnulacion())
            {
                if (borrarAnulacionForm.ShowDialog() == DialogResult.OK)
                {
                    // El número de anulación se lee desde borrarAnulacionForm.NumeroAnulacion
                    string numeroAnulacion = borrarAnulacionForm.NumeroAnulacion;

                    // Invocamos el método en la capa de reglas de negocio para eliminar la anulación
                    var tef = new DatafonoTEF();
                    // The deletion is scoped to both the typed number and IdCaja.
                    bool exito = tef.EliminarAnulacion_TEF(numeroAnulacion, IdCaja);
                    if (exito)
                    {
                        MessageBox.Show($"Anulación con número {numeroAnulacion} eliminada con éxito",
                                        "Éxito", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        MessageBox.Show($"No se pudo completar la eliminación de la anulación con número {numeroAnulacion}",
                                        "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                // Si el usuario cancela, no se realiza ninguna acción
            }
        }

        /// <summary>
        /// Opens a modal dialog for an invoice number and, on OK, asks the TEF layer to delete that
        /// card purchase record for the current cash box.
        /// </summary>
        private void BorrarCompraDatafono()
        {
            using (var borrarCompraForm = new drarolorEliminarCompra())
            {
                if (borrarCompraForm.ShowDialog() == DialogResult.OK)
                {
                    // El número de factura se lee desde borrarCompraForm.NumeroFactura
                    string numeroFactura = borrarCompraForm.NumeroFactura;

                    // Invocamos el método en la capa de reglas de negocio para eliminar la compra
                    var tef = new DatafonoTEF();
                    // As with voids, both the invoice number and the current cash box identify the
                    // record to delete.
                    bool exito = tef.EliminarCompra_TEF(numeroFactura, IdCaja);
                    if (exito)
                    {
                        MessageBox.Show($"Compra con número de factura {numeroFactura} eliminada con éxito",
                                        "Éxito", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        MessageBox.Show($"No se pudo completar la eliminación de la compra con número de factura {numeroFactura}",
                                        "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                // Si el usuario cancela, no se realiza ninguna acción
            }
        }
        // Datafono -- End
    }
}
