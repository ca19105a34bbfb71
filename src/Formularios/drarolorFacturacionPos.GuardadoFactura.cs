/*
 * Saves the sale shown on the point-of-sale form as either a held ticket or a final invoice, and
 * reloads held tickets into the form. GuardarFactura checks the form, then branches. With the wait
 * box checked it stores a ticket through clsFacturacion.GuardarTicket and reloads it with
 * CargarFactura. Otherwise it opens the payment dialog, checks the cash register, the numbering
 * series and the resolution date, stores the invoice through clsFacturacion.GuardarPOS, may call
 * GeneraCufeQR and TrasmitirFE, then prints and clears the form. TrasmitirFE does its network work
 * on a pool thread and sends UI work back through contextoUI, sharing the _dianService field
 * across calls.
 */
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using System;
using System.Data;
using System.IO;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Windows.Forms;
using SELRAZO.AccesoDatos;
using SELRAZO.ReglasNegocio;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using PdfiumViewer;
using System.Configuration;
using System.Threading.Tasks;

namespace SELRAZO.Formularios
{
    public partial class drarolorFacturacionPos : Form
    {
        #region [DIAN C#]
        /// <summary>
        /// Returns true when a ticket or invoice was stored, and also when the cancelled box is
        /// checked, even though nothing is saved then. Returns false after any failed check, a
        /// cancelled payment dialog, an empty number from GuardarPOS, or any exception. The catch
        /// at the end shows the exception in frmErrores before returning false.
        /// </summary>
        public bool GuardarFactura()
        {
            // Both tables are disposed in the finally block. Once the checks reach the grid, dt no
            // longer holds this empty table; it holds the grid's own DataSource table.
            DataTable dt = new DataTable();
            DataTable dtCons = new DataTable();
            string numeroFactura;
            bool resultado;

            try
            {
                // Validaciones básicas
                if (IdConsecutivo == "")
                {
                    MessageBox.Show("Debe seleccionar un consecutivo para poder continuar la facturación!",this.Text,
                        MessageBoxButtons.OK,MessageBoxIcon.Warning);
                    return false;
                }

                // The customer must exist in the customer table, not just be typed in. The check
                // uses the trimmed text, while the save calls below pass txtIdCliente.Text as it
                // is.
                if (clsClientes.ExisteCliente(txtIdCliente.Text.Trim()) == false)
                {
                    MessageBox.Show("Debe ingresar el documento del cliente.",this.Text,MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
                    txtIdCliente.Focus();
                    return false;
                }

                dt = (DataTable)grdDetalle.DataSource;
                // An empty detail grid is accepted only when the wait box is checked, so a held
                // ticket can be stored with no lines but an invoice cannot.
                if (dt.Rows.Count == 0 && !chkespera.Checked)
                {
                    MessageBox.Show("Debe ingresar almenos un artículo para facturar.",this.Text,MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
                    return false;
                }

                // An empty number means the document has not been saved yet. Only then are the
                // invoice date and creation time reset to now and the default seller gIdVendedor
                // copied into gIdMesero. Reloaded documents keep their stored dates.
                if (string.IsNullOrEmpty(txtNumero.Text))
                {
                    dtmfecha.DateTime = DateTime.Now;
                    dtmFechaCreacion = DateTime.Now;
                    if (!string.IsNullOrEmpty(gIdVendedor))
                    {
                        gIdMesero = gIdVendedor;
                        cmbVendedor.SelectedValue = gIdVendedor;
                    }
                }
                // If gIdMesero is null, Trim throws NullReferenceException, and the outer catch
                // turns that into the error dialog and a false result.
                if (gIdMesero.Trim() == "")
                {
                    MessageBox.Show("Debe seleccionar un vendedor de la lista.",this.Text,MessageBoxButtons.OK,MessageBoxIcon.Warning);
                    return false;
                }

                // Defaulting the order type here means both save paths below always receive a
                // non-empty TipoPedido.
                if (string.IsNullOrEmpty(TipoPedido)) TipoPedido = "CONSUMIR";
                
                // With no branch selected, an empty string is passed to the save calls.
                string sede = cmbSede.SelectedValue != null ? cmbSede.SelectedValue.ToString() : "";

                // Manejo de estado ticket/factura
                if (chkAnulado.Checked)
                {
                    // A cancelled document leaves here before any database call, payment dialog or
                    // printing.
                    return true;
                }

                // Held-ticket path. Every total is read with decimal.Parse on an edit control's
                // EditValue.ToString(), so a null EditValue or text that does not parse throws and
                // ends in the outer catch.
                if (chkespera.Checked)
                {
                    // Guardar como ticket
                    numeroFactura = clsFacturacion.GuardarTicket(txtNumero.Text, txtCotizacion.Text, chkAnulado.Checked, IdBodega, "",
                        txtIdCliente.Text, txtNombreCliente.Text,gIdMesero, Totales_PorcDescuento, decimal.Zero, txtObservaciones.Text, IdCaja, dt,
                        dtmvencimiento.DateTime, dtmfecha.DateTime, dtmFechaCreacion,strCodigoMesa, 0, IdUsuario, sede,
                        Totales_PorcentajePropina, chkTrasmitido.Checked,
                        decimal.Parse(txtTotalUnidades.EditValue.ToString()), decimal.Parse(txtTotalAntesDescuento.EditValue.ToString()), decimal.Parse(txtTotalDescuento.EditValue.ToString()),
                        decimal.Parse(txtValorIVA.EditValue.ToString()), decimal.Parse(txtTotalImpoconsumo.EditValue.ToString()), decimal.Parse(txtTotalFactura.EditValue.ToString()),
                        decimal.Zero, "", decimal.Zero, decimal.Zero, decimal.Zero, decimal.Zero, "", "",
                        false, false, gCantidadClientes, Totales_TotalPropina, TipoPedido, txtVale.Text, "", "",
                        grescatada, decimal.Parse(txtTotalIPC.EditValue.ToString()), decimal.Parse(txtTotalICUI.EditValue.ToString()), decimal.Parse(txtTotalIBUA.EditValue.ToString()), gIdEstudiante);

                    // GuardarTicket returns the stored number. Reloading by that number makes the
                    // form show what the database holds, and CargarFactura sets the wait box to
                    // checked again.
                    txtNumero.Text = numeroFactura;
                    CargarFactura(txtNumero.Text);
                    return true;
                }

                // Guardar como factura
                decimal totalAPagar = Totalizar();
                // Rounding with no digit count gives whole units, with halves moved away from
                // zero. For example, 12345.5 becomes 12346 and 12345.49 becomes 12345. This
                // rounded amount is what the payment dialog is asked to collect.
                totalAPagar = Math.Round(totalAPagar, MidpointRounding.AwayFromZero);

                // Procesar pagos
                var frmPagos = new drarolorFormasPagoPosBarDetalleP(txtNumero.Text, "F", totalAPagar, txtIdCliente.Text, dt,
                    Totales_PorcentajePropina, false, IdConsecutivo);

                frmPagos.StartPosition = FormStartPosition.CenterScreen;
                frmPagos.BringToFront();
                // ShowDialog blocks until the payment form closes. The form's FormasPago table is
                // read afterwards to decide whether to go on.
                frmPagos.ShowDialog();

                // A null FormasPago ends the save before anything is stored or printed.
                if (frmPagos.FormasPago == null)
                {
                    frmPagos.Dispose();
                    return false;
                }

                // Verificar caja abierta
                if (clsCajas.CajaAperturaUsuarioAbierta(IdUsuario, IdCaja) == "NO")
                {
                    // CajaAperturaUsuarioAbierta reports through a string, and only the exact
                    // value "NO" blocks the save. This check runs after the payments were entered
                    // in the dialog.
                    MessageBox.Show($"EL usuario logueado en el sistema no ha realizado la apertura de caja , vaya al módulo de POS y realice la apertura de caja!",
                        this.Text,MessageBoxButtons.OK,MessageBoxIcon.Warning);
                    return false;
                }

                // Actualizar totales
                Totales_PorcentajePropina = frmPagos.PorcentajePropina;
                // These assignments run before GuardarPOS. The tip values and txtTotalFactura that
                // GuardarPOS receives are therefore the payment dialog's figures, not the ones
                // Totalizar produced.
                Totales_TotalPropina = frmPagos.TotalValorPropina;
                txtTotalFactura.EditValue = frmPagos.TotalFactura;

                // This is captured before the save. For a new invoice txtNumero is still empty
                // here, so ImprimirComanda later receives an empty string, while ImprimirFactura
                // receives the number assigned by GuardarPOS.
                string idFacturaImprimir = txtNumero.Text;
                // A local copy is kept so that switching to the configured series below does not
                // change the form's IdConsecutivo. The Contingencia lookup later still reads the
                // form's value.
                string idConsecutivo = IdConsecutivo;

                // Verificar si es factura a consumidor final
                if (frmPagos.FormasPago.Rows.Count == 1 &&
                    frmPagos.FormasPago.Rows[0]["Codigo"].ToString() == "10")
                {
                    // The series is switched only when all of these hold: there is exactly one
                    // payment row, its Codigo is "10", the setting consecutivopredeterminado is
                    // "SI", and the customer id equals that literal. An empty idconsecutivo
                    // setting keeps the form's series.
                    if (clsConfiguracion.SeleccionarValor("consecutivopredeterminado").Trim() == "SI" &&
                        txtIdCliente.Text == "222222222222")
                    {
                        string idConsecutivoConfig = clsConfiguracion.SeleccionarValor("idconsecutivo").Trim();
                        if (!string.IsNullOrEmpty(idConsecutivoConfig))
                        {
                            idConsecutivo = idConsecutivoConfig;
                            resultado = true;
                        }
                    }
                }

                // Validar consecutivo
                dtCons = clsConsecutivos.Seleccionar(idConsecutivo);

                // When no numbers are left the warning is shown and the save stops before
                // GuardarPOS.
                if (!clsConsecutivos.ConsecutivoFacDisponible(idConsecutivo))
                {
                    MessageBox.Show("Señor usuario se ha superado el consecutivo de la resolución de facturación, por favor comuníquese con el administrador del sistema!", this.Text,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
                // Hasta and Actual are read as text and parsed as int just below. An empty value
                // or one that is not a number makes int.Parse throw and ends in the outer catch.
                string limite = dtCons.Rows[0]["Hasta"].ToString().Trim();
                string actual = dtCons.Rows[0]["Actual"].ToString().Trim();
                // An empty transmitefe or fepos column counts as False. Any other text that is not
                // a boolean makes bool.Parse throw.
                bool transmitirFE = bool.Parse(dtCons.Rows[0]["transmitefe"].ToString() == "" ? "False" : dtCons.Rows[0]["transmitefe"].ToString());
                bool transmitirFEPOS = bool.Parse(dtCons.Rows[0]["fepos"].ToString() == "" ? "False" : dtCons.Rows[0]["fepos"].ToString());

                if (int.Parse(actual) > int.Parse(limite))
                {
                    MessageBox.Show("Señor usuario se ha superado el rango de facturación, por favor comuníquese con el administrador del sistema!",
                        this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }

                string fechaFin;
                // When the series has no resolution end date, the date check is skipped.
                if (!string.IsNullOrWhiteSpace(dtCons.Rows[0]["fechafinresolucion"].ToString()))
                {
                    // DateTime.Parse reads the stored end date using the current culture's date
                    // format.
                    fechaFin = DateTime.Parse(dtCons.Rows[0]["fechafinresolucion"].ToString()).ToString("yyyyMMdd");
                    // Both dates are compared as yyyyMMdd integers, so the time of day is ignored.
                    // For example, an end date of 20240131 against an invoice date of 20240201
                    // gives 20240131 < 20240201, so the resolution counts as expired, the warning
                    // is shown and the save stops.
                    if (int.Parse(fechaFin) < int.Parse(dtmfecha.DateTime.ToString("yyyyMMdd")))
                    {
                        MessageBox.Show("Señor usuario, la fecha de la resolución de facturación se encuentra vencida, por favor contacte a su contador para que genere una nueva resolución en la DIAN y posteriormente realice la configuración de la misma en el sistema.",
                        this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return false;
                    }
                }

                numeroFactura = txtNumero.Text;
                string observacionDescuento = "";
                bool tieneDescuento = false;
                bool requiereJustificacion = false;
                // A justification is demanded only when the observaciondescuento setting, once
                // trimmed, is exactly "1".
                string configValor = clsConfiguracion.SeleccionarValor("observaciondescuento").Trim();

                if (!string.IsNullOrEmpty(configValor) && configValor == "1")
                {
                    requiereJustificacion = true;
                }

                // Verificar si hay descuentos
                if (Totales_PorcDescuento > 0)
                {
                    tieneDescuento = true;
                }
                else
                {
                    foreach (DataRow row in dt.Rows)
                    {
                        if (Convert.ToDecimal(row["Descuento"]) > 0)
                        {
                            tieneDescuento = true;
                            break;
                        }
                    }
                }

                        // Solicitar justificación si es necesario
                        if (tieneDescuento && requiereJustificacion)
                        {
                            // The prompt is modal. Leaving it empty, or closing it without a
                            // value, stops the save before GuardarPOS runs.
                            var frmJustificacion = new drarolorInputBox(this.Text, "Ingrese la justificación del descuento aplicado");
                            frmJustificacion.ShowDialog();

                            if (string.IsNullOrEmpty(frmJustificacion.Valor))
                            {
                                MessageBox.Show("Debe ingresar una justificación para el descuento aplicado.",
                                    "Advertencia", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                frmJustificacion.Dispose();
                                return false;

                            }
                            // The text is kept until after GuardarPOS returns, because it can only
                            // be written once the invoice row exists.
                            observacionDescuento = frmJustificacion.Valor;
                            frmJustificacion.Dispose();
                        }

                        // Guardar factura
                        numeroFactura = clsFacturacion.GuardarPOS(idConsecutivo, "", txtNumero.Text,
                            txtCotizacion.Text, chkAnulado.Checked, IdBodega, "", txtIdCliente.Text, txtNombreCliente.Text,
                            gIdMesero, Totales_PorcDescuento, decimal.Zero, txtObservaciones.Text, IdCaja, dt,
                            dtmvencimiento.DateTime, dtmfecha.DateTime, dtmFechaCreacion, frmPagos.FormasPago,
                            strCodigoMesa, 0, "", decimal.Zero, null, IdUsuario, sede, Totales_PorcentajePropina,
                            chkTrasmitido.Checked,
                            decimal.Parse(txtTotalUnidades.EditValue.ToString()), decimal.Parse(txtTotalAntesDescuento.EditValue.ToString()), decimal.Parse(txtTotalDescuento.EditValue.ToString()),
                            decimal.Parse(txtValorIVA.EditValue.ToString()), decimal.Parse(txtTotalImpoconsumo.EditValue.ToString()), decimal.Parse(txtTotalFactura.EditValue.ToString()),
                            decimal.Zero, "", decimal.Zero, decimal.Zero, decimal.Zero, decimal.Zero, "", "",
                            false, false, gCantidadClientes, Totales_TotalPropina, TipoPedido, txtVale.Text,
                            decimal.Parse(txtTotalIPC.EditValue.ToString()), decimal.Parse(txtTotalICUI.EditValue.ToString()), decimal.Parse(txtTotalIBUA.EditValue.ToString()), gIdEstudiante);
                        // Guardar justificación del descuento si corresponde
                        if (tieneDescuento && requiereJustificacion && !string.IsNullOrEmpty(numeroFactura) && !string.IsNullOrEmpty(observacionDescuento))
                        {
                            // This parameterised update runs after GuardarPOS and before the
                            // empty-number check further down. That is why the condition tests
                            // numeroFactura itself: an empty number would match no Facturas1 row.
                            using (AccesoDatos.clsAccesoDatos clsAccesoDatos = new AccesoDatos.clsAccesoDatos())
                            {
                                string updateJustificacion = "UPDATE Facturas1 SET ObservacionesDesc = @ObservacionesDesc WHERE Numero = @Numero";
                                System.Data.SqlClient.SqlParameter[] paramsJustificacion = new System.Data.SqlClient.SqlParameter[]
                                {
                                        new System.Data.SqlClient.SqlParameter("@ObservacionesDesc", System.Data.SqlDbType.VarChar) { Value = observacionDescuento },
                                        new System.Data.SqlClient.SqlParameter("@Numero", System.Data.SqlDbType.VarChar) { Value = numeroFactura }
                                };
                                clsAccesoDatos.EjecutarComando(updateJustificacion, paramsJustificacion);
                            }
                        }

                        // The payment form is disposed only after GuardarPOS has read its
                        // FormasPago table.
                        frmPagos.Dispose();

                        // An empty number from GuardarPOS means nothing was stored, so no reprint
                        // record, transmission or printing follows.
                        if (numeroFactura == "")
                        {
                            return false;
                        }

                        txtNumero.Text = numeroFactura;

                        // Guardar reimpresión
                        clsFacturacion.GuardarReimpresion(numeroFactura, IdUsuario);

                        // Transmitir a DIAN
                        if (!string.IsNullOrEmpty(System.Configuration.ConfigurationManager.AppSettings["api_comprobantes_url"]))
                        {
                            // The whole transmission step is wrapped in its own try. A failure
                            // here shows the error dialog and then continues to printing, instead
                            // of reaching the outer catch that returns false.
                            try
                            {
                                // Comparing the configured series id with the series used for this
                                // invoice decides which transmission branch below runs.
                                string idconsecutivoconfig = clsConfiguracion.SeleccionarValor("idconsecutivo").Trim();
                                string idconsecutivopredeterminado = "";

                                if (clsConfiguracion.SeleccionarValor("consecutivopredeterminado").Trim() == "SI")
                                {
                                    if (!gtransmite_enlinea)
                                    {
                                        if (txtIdCliente.Text == "222222222222")
                                        {
                                            idconsecutivopredeterminado = idconsecutivoconfig;
                                        }
                                    }
                                }

                                // Contingencia is read from the form's IdConsecutivo, not from the
                                // local idConsecutivo. A DBNull value makes Convert.ToBoolean
                                // throw, which is caught just below.
                                DataTable dtConsecutivo = clsConsecutivos.Seleccionar(IdConsecutivo);
                                bool modoContingencia = Convert.ToBoolean(dtConsecutivo.Rows[0]["Contingencia"]);

                                // Solo aplicar transmisión en línea si NO está en modo contingencia
                                if (!modoContingencia)
                                {
                                    // When the invoice used the configured series and transmitefe
                                    // is true, only GeneraCufeQR runs, synchronously on this
                                    // thread, and TrasmitirFE is not started.
                                    if (!modoContingencia && (idConsecutivo == idconsecutivoconfig) && transmitirFE == true)
                                    {
                                        string cufe = GeneraCufeQR(txtNumero.Text);
                                        if (!string.IsNullOrEmpty(cufe))
                                        {                                           
                                           
                                        }
                                    }
                                    else if ((transmitirFEPOS || transmitirFE) && (idConsecutivo != clsConfiguracion.SeleccionarValor("idconsecutivo").Trim()))
                                    {
                                        // For any other series flagged for FE or FEPOS, a CUFE is
                                        // generated first. Transmission is queued only when that
                                        // call returned a non-empty value.
                                        string cufe = GeneraCufeQR(txtNumero.Text);
                                        if (!string.IsNullOrEmpty(cufe))
                                        {                                            
                                            // The task is not awaited, so printing and clearing
                                            // the form go ahead while TrasmitirFE runs on a pool
                                            // thread.
                                            Task.Run(() =>
                                            {
                                                try
                                                {
                                                    TrasmitirFE(numeroFactura);
                                                }
                                                catch (Exception ex)
                                                {
                                                    // Errors on the worker thread are posted back to
                                                    // the UI thread's context, because forms must not be
                                                    // shown from the pool thread.
                                                    contextoUI.Post(_ =>
                                                    {
                                                        // This callback runs on the UI thread, so the error
                                                        // form is created and shown there and disposed when
                                                        // it closes.
                                                        using (var frm = new frmErrores(ex))
                                                        {
                                                            frm.BringToFront();
                                                            frm.ShowDialog();
                                                        }
                                                    }, null);
                                                }
                                            });
                                        }
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                // Failures in the synchronous part of the transmission, including
                                // those from GeneraCufeQR, are shown here. The save is still
                                // treated as successful and printing continues.
                                using (frmErrores frm = new frmErrores(ex))
                                {
                                    frm.BringToFront();
                                    frm.ShowDialog();
                                }
                            }
                        }

                        // Imprimir facturas y comandas
                        ImprimirFactura(txtNumero.Text, true);
                        // The kitchen order print uses the number captured before saving, as noted
                        // where idFacturaImprimir is set.
                        ImprimirComanda(idFacturaImprimir);

                        // Nueva factura
                        NuevaFactura();

                        // True is returned only after the invoice is stored, printed and the form
                        // reset by NuevaFactura.
                        return true;
            }
            catch (Exception ex)
            {
                // The dialog is owned by this form, and it is disposed right after it closes.
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
                return false;
            }
            finally
            {
                // On most paths that got past the grid check, dt here is the grid's bound table,
                // so that table is what gets disposed.
                dt.Dispose();
                dtCons.Dispose();
            }
        }

        /// <summary>
        /// Procesa la factura en DIAN y devuelve su CUFE.
        /// </summary>
        public string GeneraCufeQR(string numeroFactura)
        {
            // Every failure inside this method is shown in frmErrores and turned into an empty
            // return, so callers never see an exception from it.
            try
            {
                // Obtener clave técnica del consecutivo para esta factura
                string claveTecnica = "";
                // The technical key comes from the numbering series of the stored invoice, found
                // by joining Facturas1 to Consecutivos on IdConsecutivo. If the invoice row is
                // missing or the key is null, the setting clave_tecnica_dian is used instead.
                using (var accesoDatos = new SELRAZO.AccesoDatos.clsAccesoDatos())
                {
                    string query = @"
                SELECT c.clavetecnica 
                FROM Consecutivos c 
                INNER JOIN Facturas1 f ON f.IdConsecutivo = c.IdConsecutivo 
                WHERE f.Numero = @documento";

                    var parametros = new System.Data.SqlClient.SqlParameter[] {
                new System.Data.SqlClient.SqlParameter("@documento", numeroFactura)
            };

                    var dt = accesoDatos.EjecutarQry(query, parametros);
                    if (dt.Rows.Count > 0 && dt.Rows[0]["clavetecnica"] != DBNull.Value)
                    {
                        claveTecnica = dt.Rows[0]["clavetecnica"].ToString();
                    }
                }

                if (string.IsNullOrEmpty(claveTecnica))
                {
                    claveTecnica = System.Configuration.ConfigurationManager.AppSettings["clave_tecnica_dian"];

                    if (string.IsNullOrEmpty(claveTecnica))
                    {
                        // With neither source available this exception goes straight to the catch
                        // below, so the caller just receives an empty string.
                        throw new Exception("No se ha configurado la clave técnica DIAN ni en el consecutivo ni en el archivo de configuración");
                    }
                }

                var billingManager = new DIANCore.BillingManager(claveTecnica);

                // Calling .Result blocks the calling thread until ProcesarFactura finishes.
                // Running it through Task.Run keeps its awaited continuations off the UI
                // synchronisation context. If the task faults, .Result throws an
                // AggregateException, which the catch below reports.
                var resultado = System.Threading.Tasks.Task.Run(() => billingManager.ProcesarFactura(numeroFactura)).Result;

                // A failed result is shown as an exception built from resultado.Error. The empty
                // return tells GuardarFactura not to queue TrasmitirFE.
                if (!resultado.Success)
                {
                    using (var frmErrores = new frmErrores(new Exception(resultado.Error)))
                    {
                        frmErrores.ShowDialog();
                    }
                    return string.Empty;
                }

                return resultado.CUFE;
            }
            catch (Exception ex)
            {
                using (var frmErrores = new frmErrores(ex))
                {
                    frmErrores.ShowDialog();
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// Transmite factura electrónica a la DIAN usando DIANCore
        /// </summary>
        /// <param name="numeroFactura">Número de la factura a transmitir</param>
        public void TrasmitirFE(string numeroFactura)
        {
            // This method works in two stages. First, on the calling thread, _dianService is built
            // once if it is still null, with the same key lookup as GeneraCufeQR. Then a pool task
            // transmits the invoice. This method returns as soon as that task is queued.
            try
            {
                // OPTIMIZACIÓN: Reutilizar instancia del servicio
                if (_dianService == null)
                {
                    // Obtener clave técnica del consecutivo para esta factura (solo primera vez)
                    string claveTecnica = "";
                    using (var accesoDatos = new SELRAZO.AccesoDatos.clsAccesoDatos())
                    {
                        string query = @"
                    SELECT c.clavetecnica 
                    FROM Consecutivos c 
                    INNER JOIN Facturas1 f ON f.IdConsecutivo = c.IdConsecutivo 
                    WHERE f.Numero = @documento";

                        var parametros = new System.Data.SqlClient.SqlParameter[] {
                    new System.Data.SqlClient.SqlParameter("@documento", numeroFactura)
                    };

                        var dt = accesoDatos.EjecutarQry(query, parametros);
                        if (dt.Rows.Count > 0 && dt.Rows[0]["clavetecnica"] != DBNull.Value)
                        {
                            claveTecnica = dt.Rows[0]["clavetecnica"].ToString();
                        }
                    }

                    if (string.IsNullOrEmpty(claveTecnica))
                    {
                        claveTecnica = System.Configuration.ConfigurationManager.AppSettings["clave_tecnica_dian"];
                        if (string.IsNullOrEmpty(claveTecnica))
                        {
                            throw new Exception("No se ha configurado la clave técnica DIAN ni en el consecutivo ni en el archivo de configuración");
                        }
                    }

                    // The service is stored in the form's field, so later calls skip this block
                    // while _dianService is not null.
                    _dianService = new DIANCore.DIANService(claveTecnica);

                    // Configurar ruta de PDFs
                    string rutaPDFs = Path.Combine(System.Windows.Forms.Application.StartupPath, "PDFs");
                    // The first PDF folder is a subfolder named PDFs under the application's
                    // startup directory.
                    _dianService.ConfigurarRutaPDF(rutaPDFs);
                }

                // Emitir factura en un hilo segundo
                System.Threading.Tasks.Task.Run(async () =>
                {
                    // Inside the task, the key is looked up again for this invoice and a new
                    // DIANService replaces whatever _dianService held, on every call. The field
                    // therefore ends up holding the instance from the most recent transmission.
                    try
                    {
                        // Obtener clave técnica del consecutivo para esta factura
                        string claveTecnica = "";
                        using (var accesoDatos = new SELRAZO.AccesoDatos.clsAccesoDatos())
                        {
                            string query = @"
                        SELECT c.clavetecnica 
                        FROM Consecutivos c 
                        INNER JOIN Facturas1 f ON f.IdConsecutivo = c.IdConsecutivo 
                        WHERE f.Numero = @documento";

                            var parametros = new System.Data.SqlClient.SqlParameter[] {
                        new System.Data.SqlClient.SqlParameter("@documento", numeroFactura)
                        };

                            var dt = accesoDatos.EjecutarQry(query, parametros);
                            if (dt.Rows.Count > 0 && dt.Rows[0]["clavetecnica"] != DBNull.Value)
                            {
                                claveTecnica = dt.Rows[0]["clavetecnica"].ToString();
                            }
                        }

                        // Unlike the first stage, a missing key does not throw here. Whatever the
                        // setting returns, including null, is passed to DIANService.
                        if (string.IsNullOrEmpty(claveTecnica))
                        {
                            claveTecnica = System.Configuration.ConfigurationManager.AppSettings["clave_tecnica_dian"];
                        }

                        _dianService = new DIANCore.DIANService(claveTecnica);

                        // Configurar ruta de PDFs
                        string rutaPDFs = Path.Combine(System.Windows.Forms.Application.StartupPath, "PDFs");
                        _dianService.ConfigurarRutaPDF(rutaPDFs);

                        // Transmitir factura
                        string respuesta = await _dianService.TransmitirFactura(numeroFactura);

                        // Verificar si la transmisión fue exitosa
                        if (respuesta == "OK" || respuesta == "CONTINGENCIA")
                        {
                            // Both "OK" and "CONTINGENCIA" count as success. The PDF folder is
                            // then set from the RutaPDFs setting, or the StartupPath PDFs folder
                            // when that setting is absent. A failure in this step is only written
                            // to the console.
                            try
                            {
                                rutaPDFs = System.Configuration.ConfigurationManager.AppSettings["RutaPDFs"] ?? Path.Combine(System.Windows.Forms.Application.StartupPath, "PDFs");
                                _dianService.ConfigurarRutaPDF(rutaPDFs);
                            }
                            catch (Exception pdfEx)
                            {
                                // No fallar toda la transmisión por un error de PDF
                                Console.WriteLine($"Error generando PDF: {pdfEx.Message}");
                            }

                            // Refrescar el formulario
                            contextoUI.Post(_ =>
                            {
                                // Refresh is sent to the UI thread. The IsDisposed check covers a
                                // form that was closed while the transmission was running.
                                if (!this.IsDisposed) this.Refresh();
                            }, null);
                        }
                        else
                        {
                            // Any other response is turned into an exception so that it reaches
                            // the catch below and is shown to the user.
                            throw new Exception($"Error en la transmisión de la factura {numeroFactura}: {respuesta}");
                        }
                    }
                    catch (Exception ex)
                    {
                        // Errors from the pool thread are shown through contextoUI, so the error
                        // form is created on the UI thread.
                        contextoUI.Post(_ =>
                        {
                            using (var frmErrores = new frmErrores(ex))
                            {
                                frmErrores.BringToFront();
                                frmErrores.ShowDialog();
                            }
                        }, null);
                    }
                });
            }
            catch (Exception ex)
            {
                // This covers failures in the first stage, such as a missing key, and shows them
                // on whatever thread called TrasmitirFE.
                using (var frmErrores = new frmErrores(ex))
                {
                    frmErrores.BringToFront();
                    frmErrores.ShowDialog();
                }
            }
        }
        #endregion

        /// <summary>
        /// Runs the same customer, line and seller checks as GuardarFactura, but stores a held
        /// ticket only when the wait box is checked. When the box is unchecked it returns true
        /// without saving anything. Exceptions are shown in frmErrores and give false.
        /// </summary>
        public bool GuardarTicket()
        {
            DataTable dt = new DataTable();
            try
            {
                if (IdConsecutivo == "")
                {
                    MessageBox.Show("Debe seleccionar un consecutivo para poder continuar la facturación!", this.Text,
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }

                if (clsClientes.ExisteCliente(txtIdCliente.Text.Trim()) == false)
                {
                    MessageBox.Show("Debe ingresar el documento del cliente.",
                        this.Text,
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtIdCliente.Focus();
                    return false;
                }

                dt = (DataTable)grdDetalle.DataSource;

                // As in GuardarFactura, an empty detail grid is rejected only when the document is
                // not a held ticket.
                if (dt.Rows.Count == 0)
                {
                    if (chkespera.Checked == false)
                    {
                        MessageBox.Show("Debe ingresar almenos un artículo para facturar.",
                            this.Text,
                              MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return false;
                    }
                }

                // For an unsaved document the due date is also reset to now, in addition to the
                // invoice date and creation time.
                if (txtNumero.Text == "")
                {
                    dtmfecha.DateTime = DateTime.Now;
                    this.dtmFechaCreacion = DateTime.Now;
                    this.dtmvencimiento.DateTime = DateTime.Now;

                    if (string.IsNullOrEmpty(this.gIdVendedor))
                    {
                    }
                    else
                    {
                        this.gIdMesero = this.gIdVendedor;
                        this.cmbVendedor.SelectedValue = this.gIdVendedor;
                    }
                }
                // A null gIdMesero makes Trim throw, which ends in the catch and returns false.
                if (this.gIdMesero.Trim() == "")
                {
                    MessageBox.Show("Debe seleccionar un vendedor de la lista.",
                        this.Text,
                      MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }

                if (string.IsNullOrEmpty(TipoPedido)) TipoPedido = "CONSUMIR";

                string strResultado = "";
                string Sede = "";

                if (this.cmbSede.SelectedValue != null) Sede = this.cmbSede.SelectedValue.ToString();

                if (this.chkespera.Checked)
                {


                    // The stored number is written to txtNumero. Unlike GuardarFactura, the ticket
                    // is not reloaded through CargarFactura afterwards.
                    strResultado = clsFacturacion.GuardarTicket(this.txtNumero.Text, this.txtCotizacion.Text, this.chkAnulado.Checked, this.IdBodega, "",
                        this.txtIdCliente.Text, this.txtNombreCliente.Text, gIdMesero,
                        this.Totales_PorcDescuento, decimal.Zero, this.txtObservaciones.Text, this.IdCaja, dt,
                        this.dtmvencimiento.DateTime, this.dtmfecha.DateTime, this.dtmFechaCreacion,
                        this.strCodigoMesa, decimal.Parse("0"), this.IdUsuario, Sede, Totales_PorcentajePropina, this.chkTrasmitido.Checked,
                        decimal.Parse(this.txtTotalUnidades.EditValue.ToString()), decimal.Parse(this.txtTotalAntesDescuento.EditValue.ToString()), decimal.Parse(this.txtTotalDescuento.EditValue.ToString()),
                        decimal.Parse(this.txtValorIVA.EditValue.ToString()), decimal.Parse(this.txtTotalImpoconsumo.EditValue.ToString()), decimal.Parse(this.txtTotalFactura.EditValue.ToString()),
                        decimal.Zero, "", decimal.Zero, decimal.Zero, decimal.Zero, decimal.Zero, "", "",
                        false, false, this.gCantidadClientes, Totales_TotalPropina, TipoPedido, this.txtVale.Text, "", "", this.grescatada,
                        decimal.Parse(this.txtTotalIPC.EditValue.ToString()), decimal.Parse(this.txtTotalICUI.EditValue.ToString()), decimal.Parse(this.txtTotalIBUA.EditValue.ToString()), this.gIdEstudiante);

                    this.txtNumero.Text = strResultado;
                }

                return true;
            }
            catch (Exception ex)
            {
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
                return false;
            }
            finally
            {
                // dt is the grid's bound table by this point whenever the customer check passed,
                // so the finally block disposes that table.
                dt.Dispose();
            }
        }

        /// <summary>
        /// Fills the form from a stored ticket. The header comes from SeleccionarTicket and the
        /// lines from SeleccionarDetallePOSLote. If no header row is found the method returns and
        /// leaves the form unchanged. Errors are shown in frmErrores and can leave the form partly
        /// filled.
        /// </summary>
        public void CargarFactura(string Numero)
        {
            
            DataTable dt = new DataTable();
                       

            try
            {
                dt = clsFacturacion.SeleccionarTicket(Numero);
                if (dt.Rows.Count == 0)
                    return;

                // The grid is rebound before the header fields are set, so the Totalizar call
                // further down works on the loaded lines.
                grdDetalle.DataSource = clsFacturacion.SeleccionarDetallePOSLote(Numero);

                this.txtNumero.Text = dt.Rows[0]["Numero"].ToString();
                this.txtIdCliente.Text = dt.Rows[0]["Nit"].ToString();
                this.txtCotizacion.Text = dt.Rows[0]["cotizacion"].ToString();
                this.IdBodega = dt.Rows[0]["IdBodega"].ToString();
                this.txtVale.Text = dt.Rows[0]["vale"].ToString();
                this.txtObservaciones.Text = dt.Rows[0]["Observaciones"].ToString();
                // Empty columns fall back to defaults: "0" for tip and discount, "False" for
                // flags, and "1" for the number of customers.
                this.Totales_PorcentajePropina = decimal.Parse(dt.Rows[0]["propina"].ToString() == "" ? "0" : dt.Rows[0]["propina"].ToString());
                this.Totales_PorcDescuento = decimal.Parse(dt.Rows[0]["Descuento"].ToString() == "" ? "0" : dt.Rows[0]["Descuento"].ToString());
                this.gIdMesero = dt.Rows[0]["Vendedor"].ToString();
                this.cmbVendedor.SelectedValue = this.gIdMesero;
                gIdEstudiante = dt.Rows[0]["idestudiante"].ToString();
                // Anulado has no fallback for empty text, so an empty or DBNull value makes
                // bool.Parse throw and the rest of the fields stay as they were.
                this.chkAnulado.Checked = bool.Parse(dt.Rows[0]["Anulado"].ToString());
                // Any reloaded document is marked as held. A following GuardarFactura therefore
                // takes the ticket branch unless the user clears the box.
                this.chkespera.Checked = true;
                this.chkTrasmitido.Checked = bool.Parse(dt.Rows[0]["Transmitido"].ToString() == "" ? "False" : dt.Rows[0]["Transmitido"].ToString());
                this.gCantidadClientes = int.Parse(dt.Rows[0]["cantidadclientes"].ToString() == "" ? "1" : dt.Rows[0]["cantidadclientes"].ToString());
                this.TipoPedido = dt.Rows[0]["tipopedido"].ToString();


                // The customer is loaded only after txtIdCliente holds the stored Nit, because
                // CargarCliente receives that text.
                CargarCliente(txtIdCliente.Text);

                this.cmbSede.SelectedValue = dt.Rows[0]["idsede"].ToString();
                grescatada = bool.Parse(dt.Rows[0]["rescatada"].ToString() == "" ? "False" : dt.Rows[0]["rescatada"].ToString());

                // These dates are read with DateTime.Parse using the current culture. An empty
                // value throws and lands in the catch.
                this.dtmfecha.DateTime = DateTime.Parse(dt.Rows[0]["Fecha"].ToString());
                dtmFechaCreacion = DateTime.Parse(dt.Rows[0]["FechaCreacion"].ToString());
                this.dtmvencimiento.DateTime = DateTime.Parse(dt.Rows[0]["FechaVencimiento"].ToString());

                LimpiarControlesLecturaItems();

                Totalizar();

                strCodigoMesa = dt.Rows[0]["placa"].ToString().ToUpper();
                // The window title shows the cash register id and the table code, which is
                // uppercased just above.
                this.Text = "FACTURACIÓN - CAJA: " + IdCaja + "  | N: " + strCodigoMesa;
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
                // dt holds only the header query result. The grid is bound to the table returned
                // by SeleccionarDetallePOSLote, so disposing dt here leaves the grid's data in
                // place.
                dt.Dispose();
            }
        }
    }
}
