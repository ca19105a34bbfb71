/*
 * Saves the order on this point-of-sale form in one of two ways: as a held ticket when chkespera
 * is checked, or as an invoice paid through a payment dialog. After an invoice it prints the
 * invoice and comanda and then resets the form for the next customer. GuardarFactura first runs
 * its checks, then reads the chosen sequence row to decide contingency and electronic
 * transmission, consumes customer balance and calls clsFacturacion.GuardarPOS. After saving,
 * GeneraCufeQR gets a CUFE from DIANCore.BillingManager, and only when one comes back is the
 * invoice transmitted on a background task, through TrasmitirFE or the shared _dianService field.
 * Both DIAN helpers take the technical key from the invoice's sequence and fall back to the
 * clave_tecnica_dian app setting, and errors are shown in frmErrores instead of being rethrown.
 */
using System;
using System.Data;
using System.Threading.Tasks;
using System.Configuration;
using System.Data.SqlClient;
using System.IO;
using System.Windows.Forms;
using SELRAZO.ReglasNegocio;
using DevExpress.LookAndFeel;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraPrinting;
using DevExpress.XtraEditors.DXErrorProvider;
using ribiLicencia;

namespace SELRAZO.Formularios
{
    public partial class drarolorFacturacionPosDomicilio : Form
    {
        /// <summary>
        /// Returns false on any failed check, a cancelled payment dialog, an empty save result or
        /// an exception. It returns true after a save, and also returns true without saving
        /// anything when chkAnulado is checked.
        /// </summary>
        public bool GuardarFactura()
        {
            // Both tables exist before the try so the finally block can dispose them on every
            // early return.
            DataTable dt = new DataTable();
            DataTable dtConsecutivos = new DataTable();

            try
            {
                // Only the empty string is tested here, so a null IdConsecutivo passes this check.
                if (IdConsecutivo == "")
                {
                    MessageBox.Show("Debe seleccionar un consecutivo para poder continuar la facturación!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }

                if (!clsClientes.ExisteCliente(txtIdCliente.Text.Trim()))
                {
                    MessageBox.Show("Debe ingresar el documento del cliente.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtIdCliente.Focus();
                    return false;
                }

                // The grid's own data source is the detail table handed to the ticket, payment
                // dialog, balance and invoice routines.
                dt = (DataTable)grdDetalle.DataSource;

                // An empty detail blocks only invoicing; with chkespera checked, a ticket with no
                // lines can still be saved.
                if (dt.Rows.Count == 0)
                {
                    if (chkespera.Checked == false)
                    {
                        MessageBox.Show("Debe ingresar almenos un artículo para facturar.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return false;
                    }
                }

                // Only a new order, one with no number yet, gets its dates reset to now and its
                // seller resolved; an existing number keeps the stored dates.
                if (this.txtNumero.Text == "")
                {
                    dtmFecha = DateTime.Now;
                    dtmFechaCreacion = DateTime.Now;
                    dtmFechaVencimiento = DateTime.Now;

                    // gIdVendedor takes priority. Otherwise the waiter dialog opens only when the
                    // login is not self-service and PideMeseroEnFactura is "1". Every other case
                    // leaves gIdMesero unchanged, so the next check stops the save if it is blank.
                    if (string.IsNullOrEmpty(gIdVendedor))
                    {
                        if (drarolorLogin.EsAutoServicio != "1")
                        {
                            if (drarolorLogin.PideMeseroEnFactura == "1")
                            {
                                drarolorSeleccionarMesero f = new drarolorSeleccionarMesero();
                                f.StartPosition = FormStartPosition.CenterScreen;
                                f.ShowDialog();

                                gIdMesero = f.Documento;
                                txtIdMesero.Text = gIdMesero + " - " + f.Nombres;

                                f.Dispose();
                            }
                        }
                    }
                    else
                        gIdMesero = gIdVendedor;
                }

                if (gIdMesero.Trim() == "")
                {                    
                    MessageBox.Show("Debe seleccionar un vendedor de la lista.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;                
                }

                // Orders saved from this form default to "DOMICILIO" when no type was set.
                if (string.IsNullOrEmpty(TipoPedido))
                   TipoPedido= "DOMICILIO";


                #region Datos Variables

                // Both values stay empty when their combo has no selection, and are passed on as
                // empty.
                string strSede = "";
                if (cmbSede.SelectedValue != null)
                    strSede = cmbSede.SelectedValue.ToString();

                string strResultado = "";
                string strFormaPago = "";
                if (cmbFormasPago.EditValue != null)
                    strFormaPago = cmbFormasPago.EditValue.ToString();

                #endregion

                // When chkAnulado is checked neither branch runs and nothing is saved.
                if (chkAnulado.Checked == false)
                {
                    if (chkespera.Checked == true)
                    {
                        #region TICKET
                        // GuardarTicket returns the ticket number. It becomes txtNumero and is
                        // reloaded, so the form then shows the saved ticket.
                        strResultado = clsFacturacion.GuardarTicket(txtNumero.Text, "", chkAnulado.Checked, IdBodega,
                                    "", txtIdCliente.Text, txtNombreCliente.Text, gIdMesero, Totales_PorcDescuento, 0,
                                    txtObservaciones.Text, IdCaja, dt, dtmFechaVencimiento, dtmFecha, dtmFechaCreacion, strCodigoMesa, decimal.Parse("0"), IdUsuario
                                    , strSede, Totales_PorcentajePropina, this.chkTrasmitido.Checked, Totales_TotalUnidades, Totales_TotalAntesDescuento, Totales_TotalDescuento,
                                    Totales_ValorIVA, Totales_TotalImpoconsumo, Totales_TotalFactura, 0, "", 0, 0, 0, 0, "", "", false, false, gCantidadClientes, Totales_TotalPropina
                                    , TipoPedido, txtVale.Text, "", strFormaPago, grescatada, Totales_IPC, Totales_ICUI, Totales_IBUA, gIdEstudiante);

                        txtNumero.Text = strResultado;
                        CargarFactura(txtNumero.Text);

                        // The SQL Server copy is made only when a "conexionserver" connection
                        // string exists. The comanda is marked for printing, then the ticket,
                        // detail, characteristics and references are read back and passed together
                        // to GuardarTicketSQLServer.
                        if (ConfigurationManager.ConnectionStrings["conexionserver"] != null)
                        {
                            clsFacturacion.ActualizarImprimirComanda(strResultado);

                            var dtTickets = clsFacturacion.SeleccionarTicketSQLServer(strResultado);
                            var dtDetalles = clsFacturacion.SeleccionarDetalleSQLServer(strResultado);
                            var dtCaracteristicas = clsFacturacion.SeleccionarDetalleCaracteristicasSQLServer(strResultado);
                            var dtReferencias = clsFacturacion.SeleccionarDetalleReferenciasImprimirSQLServer(strResultado);


                            clsFacturacion.GuardarTicketSQLServer(strResultado, chkAnulado.Checked,
                                                                    dtTickets, dtDetalles, dtCaracteristicas, dtReferencias);

                            dtTickets.Dispose();
                            dtDetalles.Dispose();
                            dtCaracteristicas.Dispose();
                            dtReferencias.Dispose();
                        }
                        #endregion
                    }
                    else
                    {
                        #region FACTURAR
                        // Rounded to whole units with AwayFromZero: 10250.50 becomes 10251 and
                        // 10250.49 becomes 10250.
                        decimal decTotal = Totalizar();
                        decTotal = Math.Round(decTotal, MidpointRounding.AwayFromZero);

                        // "F" and the rounded total open the payment dialog. A null FormasPago
                        // afterwards means no payment was confirmed, so nothing is saved.
                        drarolorFormasPagoPosBarDetalleP f = new drarolorFormasPagoPosBarDetalleP(txtNumero.Text, "F", decTotal, txtIdCliente.Text, dt, Totales_PorcentajePropina, false, IdConsecutivo);
                        f.StartPosition = FormStartPosition.CenterScreen;

                        f.BringToFront();
                        f.ShowDialog();

                        if (f.FormasPago == null)
                        {
                            f.Dispose();
                            return false;
                        }

                        // The cash-register opening is checked only after payment is chosen; "NO"
                        // stops the save.
                        if (clsCajas.CajaAperturaUsuarioAbierta(IdUsuario, IdCaja) == "NO")
                        {
                            MessageBox.Show(string.Format("EL usuario logueado en el sistema no ha realizado la apertura de caja , vaya al módulo de POS y realice la apertura de caja!"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return false;
                        }

                        // Tip and total come from the dialog and overwrite the form's totals, so
                        // the saved invoice carries the values the cashier confirmed.
                        Totales_PorcentajePropina = f.PorcentajePropina;
                        Totales_TotalPropina = f.TotalValorPropina;
                        Totales_TotalFactura = f.TotalFactura;

                        // strIdPedido keeps the ticket number from before GuardarPOS replaces
                        // txtNumero; balance consumption and comanda printing use it.
                        string strIdPedido = txtNumero.Text;
                        string IdConsecutivo2 = IdConsecutivo;


                        // The sequence is swapped only when all of these hold: exactly one payment
                        // row, its code is "10", the setting consecutivopredeterminado is "SI",
                        // the customer id is "222222222222" and the idconsecutivo setting is not
                        // empty. With two payment rows the chosen IdConsecutivo stays.
                        if(f.FormasPago.Rows.Count ==1)
                        {
                            if (f.FormasPago.Rows[0]["Codigo"].ToString()== "10")
                            {
                                if (clsConfiguracion.SeleccionarValor("consecutivopredeterminado").Trim() == "SI")
                                {
                                    if (txtIdCliente.Text == "222222222222")
                                    {
                                        string idConsecutivoDefaul = clsConfiguracion.SeleccionarValor("idconsecutivo").Trim();
                                        if (!string.IsNullOrEmpty(idConsecutivoDefaul))
                                            IdConsecutivo2 = idConsecutivoDefaul;
                                    }
                                }
                            }                            
                        }


                        // Rows[0] is read without a count check, so a sequence with no row throws
                        // and ends in the outer catch.
                        dtConsecutivos = clsConsecutivos.Seleccionar(IdConsecutivo2);

                        //Verificar si es  o no contingencia
                        bool contingencia = Convert.ToBoolean(dtConsecutivos.Rows[0]["Contingencia"]);


                        // This check stops the save before the customer's balance is used.
                        if (!clsConsecutivos.ConsecutivoFacDisponible(IdConsecutivo2))
                        {
                            MessageBox.Show("Señor usuario se ha superado el consecutivo de la resolución de facturación, por favor comuníquese con el administrador del sistema!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return false;
                        }

                        // An empty transmitefe or fepos value counts as False; any other text that
                        // is not a boolean makes bool.Parse throw.
                        bool transmitefe = bool.Parse(dtConsecutivos.Rows[0]["transmitefe"].ToString() == "" ? "False" : dtConsecutivos.Rows[0]["transmitefe"].ToString());
                        bool fepos = bool.Parse(dtConsecutivos.Rows[0]["fepos"].ToString() == "" ? "False" : dtConsecutivos.Rows[0]["fepos"].ToString());

                        string hasta = dtConsecutivos.Rows[0]["Hasta"].ToString().Trim();
                        string actual = dtConsecutivos.Rows[0]["Actual"].ToString().Trim();

                        if (int.Parse(actual) > int.Parse(hasta))
                        {
                            MessageBox.Show(string.Format("Señor usuario se ha superado el rango de facturación, por favor comuníquese con el administrador del sistema!"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }

                        // Dates are compared as yyyyMMdd integers, so time of day is ignored. An
                        // end date of today still passes, and an end date of yesterday gives a
                        // smaller number and blocks the save.
                        if (string.IsNullOrWhiteSpace(dtConsecutivos.Rows[0]["fechafinresolucion"].ToString()) == false)
                        {
                            if (int.Parse(DateTime.Parse(dtConsecutivos.Rows[0]["fechafinresolucion"].ToString()).ToString("yyyyMMdd")) < int.Parse(DateTime.Now.ToString("yyyyMMdd")))
                            {
                                MessageBox.Show(string.Format("Señor usuario, la fecha de la resolución de facturación se encuentra vencida, por favor contacte a su contador para que genere una nueva resolución en la DIAN y posteriormente realice la configuración de la misma en el sistema."), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return false;
                            }
                        }
                        

                        #region Consumir saldo de cliente
                        // Rows whose code clsMediosPago.validasaldoconsumo accepts add their
                        // positive Valor to the sum. Once the sum is above zero,
                        // ActualizarSaldoConsumo is called with the whole payment table, and a
                        // failure stops the save before any invoice is written.
                        decimal ValorTotalFormasPagoSaldoConsumo = 0;
                        for (int i = 0; i < f.FormasPago.Rows.Count; i++)
                        {
                            if (clsMediosPago.validasaldoconsumo(f.FormasPago.Rows[i]["Codigo"].ToString()))
                            {
                                #region Consumo saldo cliente
                                if (decimal.Parse(f.FormasPago.Rows[i]["Valor"].ToString()) > 0)
                                    ValorTotalFormasPagoSaldoConsumo += decimal.Parse(f.FormasPago.Rows[i]["Valor"].ToString());

                                if (ValorTotalFormasPagoSaldoConsumo > 0)
                                {
                                    if (ActualizarSaldoConsumo(strIdPedido, f.RFID, gIdMesero, dt,f.FormasPago) == false)
                                    {
                                        MessageBox.Show("Error al consumir el saldo del cliente, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                        return false;
                                    }
                                }
                                #endregion
                            }
                        }
                        #endregion

                        // The ticket number is captured before GuardarPOS so the SQL Server copy
                        // of that ticket can be marked as invoiced afterwards.
                        string strIdPedidoGenerado = txtNumero.Text;
                        strResultado = clsFacturacion.GuardarPOS(IdConsecutivo2, "", txtNumero.Text, "", chkAnulado.Checked, IdBodega,
                                    "", txtIdCliente.Text, txtNombreCliente.Text, gIdMesero, Totales_PorcDescuento, 0,
                                    txtObservaciones.Text, IdCaja, dt, dtmFechaVencimiento, dtmFecha, dtmFechaCreacion, f.FormasPago, strCodigoMesa, decimal.Parse("0"), "", 0, null, IdUsuario
                                    , strSede, Totales_PorcentajePropina, this.chkTrasmitido.Checked, Totales_TotalUnidades, Totales_TotalAntesDescuento, Totales_TotalDescuento,
                                    Totales_ValorIVA, Totales_TotalImpoconsumo, Totales_TotalFactura, 0, "", 0, 0, 0, 0, "", "", false, false, gCantidadClientes, Totales_TotalPropina
                                    , TipoPedido, txtVale.Text, Totales_IPC, Totales_ICUI, Totales_IBUA,gIdEstudiante);

                        f.Dispose();

                        // An empty result means GuardPOS saved nothing; the dialog is already
                        // disposed at this point.
                        if (strResultado == "")
                            return false;


                        txtNumero.Text = strResultado;

                        if (ConfigurationManager.ConnectionStrings["conexionserver"] != null)
                        {
                            clsFacturacion.FacturarTicketSQLServer(strIdPedidoGenerado);
                        }

                        // Records the new invoice number with the user for later reprints.
                        clsFacturacion.GuardarReimpresion(strResultado, IdUsuario);



                        #region Integracion API DIAN
                        // DIAN work runs only for a non-contingency sequence when
                        // api_comprobantes_url is configured. Exceptions inside this block are
                        // shown but do not stop the printing below.
                        if (contingencia == false)
                        {
                            if (!string.IsNullOrEmpty(ConfigurationManager.AppSettings["api_comprobantes_url"]))
                            {
                                try
                                {
                                    string idConsecutivoDefaul = clsConfiguracion.SeleccionarValor("idconsecutivo").Trim();
                                    if ((IdConsecutivo2 == idConsecutivoDefaul) && transmitefe && (IdConsecutivo2 != clsConfiguracion.SeleccionarValor("idconsecutivo").Trim()))
                                    {
                                        // Generar código QR
                                        string cufeQ = GeneraCufeQR(strResultado);

                                        if (!string.IsNullOrEmpty(cufeQ))
                                        {
                                            // Enviar a la API
                                            Task.Run(async () =>
                                            {
                                                try
                                                {
                                                    string respuestaTransmision = await _dianService.TransmitirFactura(strResultado);
                                                }
                                                catch (Exception ex)
                                                {
                                                    this.BeginInvoke(new Action(() =>
                                                    {
                                                        using (var err = new frmErrores(ex))
                                                        {
                                                            err.BringToFront();
                                                            err.ShowDialog();
                                                        }
                                                    }));
                                                }
                                            });
                                        }
                                    }
                                    else if ((fepos || transmitefe) && (IdConsecutivo2 != clsConfiguracion.SeleccionarValor("idconsecutivo").Trim()))
                                    {
                                        // The CUFE is generated synchronously first, and the
                                        // background transmission starts only when it comes back
                                        // non-empty.
                                        string cufeQR = GeneraCufeQR(strResultado);

                                        if (!string.IsNullOrEmpty(cufeQR))
                                        {
                                            // The task is not awaited, so printing continues at
                                            // once. Errors are sent back through BeginInvoke
                                            // because frmErrores is a form and must open on the UI
                                            // thread.
                                            Task.Run(() =>
                                            {
                                                try
                                                {
                                                    TrasmitirFE(strResultado);

                                                }
                                                catch (Exception ex)
                                                {
                                                    this.BeginInvoke(new Action(() =>
                                                    {
                                                        using (var err = new frmErrores(ex))
                                                        {
                                                            err.BringToFront();
                                                            err.ShowDialog();
                                                        }
                                                    }));
                                                }

                                            }); ;
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    using (var err = new frmErrores(ex))
                                    {
                                        err.BringToFront();
                                        err.ShowDialog();
                                    }
                                }
                            }
                        }
                        #endregion

                        // The invoice prints under its new number and the comanda under the ticket
                        // number kept earlier.
                        ImprimirFactura(txtNumero.Text, true);
                        ImprimirComanda(strIdPedido);

                        #region SiguienteExpress
                        // Clears the form for the next order and asks for a customer straight
                        // away.
                        NuevaFactura();
                        TipoPedido = "DOMICILIO";
                        var frm = new SELRAZO.Formularios.drarolorBusquedaClientes("clientes", "Facturación: Búsqueda de clientes");
                        frm.ShowDialog();

                        System.Data.DataRow drRegistroSeleccionado = frm.drRegistroSeleccionado;
                        // No selection falls back to customer "222222222222". A selection prefers
                        // PrioridadRegistro over the row's IdCliente, and an id that does not
                        // exist also falls back to the same customer.
                        if (drRegistroSeleccionado == null)
                        {
                            txtIdCliente.Text = "222222222222";
                            CargarCliente(txtIdCliente.Text);
                        }
                        else
                        {
                            if (!string.IsNullOrEmpty(frm.PrioridadRegistro))
                                txtIdCliente.Text = frm.PrioridadRegistro;
                            else
                                txtIdCliente.Text = drRegistroSeleccionado["IdCliente"].ToString();

                            if (clsClientes.ExisteCliente(txtIdCliente.Text))
                            {
                                CargarCliente(txtIdCliente.Text);
                            }
                            else
                            {
                                txtIdCliente.Text = "222222222222";
                                CargarCliente(txtIdCliente.Text);
                            }
                        }

                        frm.Dispose();
                        #endregion

                        #endregion
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                // The error form opens with this form as owner, and every exception ends the save
                // with false.
                using (var err = new frmErrores(ex))
                {
                    err.BringToFront();
                    err.ShowDialog(this);
                    err.Dispose();

                    return false;
                }
            }
            finally
            {
                dt.Dispose();
                dtConsecutivos.Dispose();
            }
        }

        /// <summary>
        /// Returns the CUFE, or an empty string after showing the error; callers use an empty
        /// result to skip transmission. The technical key comes from the sequence joined to the
        /// invoice's Facturas1 row, then from the clave_tecnica_dian setting. When both are empty
        /// the method throws internally and ends in the catch below.
        /// </summary>
        public string GeneraCufeQR(string numeroFactura)
        {
            try
            {
                #region Inicializar DIANService
                // Obtener la clave técnica del consecutivo asociado a la factura
                string claveTecnica = "";
                using (var accesoDatos = new SELRAZO.AccesoDatos.clsAccesoDatos())
                {
                    string query = @"
                SELECT c.clavetecnica 
                FROM Consecutivos c 
                INNER JOIN Facturas1 f ON f.IdConsecutivo = c.IdConsecutivo 
                WHERE f.Numero = @documento";
                    SqlParameter[] parametros = new SqlParameter[] {
                new SqlParameter("@documento", numeroFactura)
            };
                    var dt = accesoDatos.EjecutarQry(query, parametros);
                    // A missing invoice row and a NULL key both leave claveTecnica empty, which
                    // sends the code to the configuration fallback.
                    if (dt.Rows.Count > 0 && dt.Rows[0]["clavetecnica"] != DBNull.Value)
                    {
                        claveTecnica = dt.Rows[0]["clavetecnica"].ToString();
                    }
                }

                // Si no se encuentra la clave técnica en el consecutivo, usar la configuración por defecto
                if (string.IsNullOrEmpty(claveTecnica))
                {
                    claveTecnica = ConfigurationManager.AppSettings["clave_tecnica_dian"];
                    if (string.IsNullOrEmpty(claveTecnica))
                        throw new Exception("No se ha configurado la clave técnica DIAN ni en el consecutivo ni en el archivo de configuración");
                }

                var billingManager = new DIANCore.BillingManager(claveTecnica);
                // ProcesarFactura runs on the thread pool, but .Result makes the caller wait until
                // it finishes.
                var resultado = Task.Run(() => billingManager.ProcesarFactura(numeroFactura)).Result;
                
                // A failed result is shown with its Error text wrapped in an exception, and no
                // CUFE is returned.
                if (!resultado.Success)
                {
                    using (var err = new frmErrores(new Exception(resultado.Error)))
                    {
                        err.ShowDialog();
                    }
                    return string.Empty;
                }

                return resultado.CUFE;
                #endregion
            }
            catch (Exception ex)
            {
                using (var err = new frmErrores(ex))
                {
                    err.ShowDialog();
                }
                return string.Empty;
            }
        }
        /// <summary>
        /// Returns before the invoice is actually transmitted. Setup builds _dianService with the
        /// technical key and the PDFs folder under the startup path only when the field is null.
        /// The background task then always builds a fresh service into the same field and sends the
        /// invoice.
        /// </summary>
        public void TrasmitirFE(string numeroFactura)
        {
            try
            {
                // Inicializar DIANService si no está inicializado
                if (_dianService == null)
                {
                    // Obtener la clave técnica del consecutivo asociado a la factura
                    string claveTecnica = "";
                    using (var accesoDatos = new SELRAZO.AccesoDatos.clsAccesoDatos())
                    {
                        string query = @"
                    SELECT c.clavetecnica 
                    FROM Consecutivos c 
                    INNER JOIN Facturas1 f ON f.IdConsecutivo = c.IdConsecutivo 
                    WHERE f.Numero = @documento";
                        SqlParameter[] parametros = new SqlParameter[] {
                    new SqlParameter("@documento", numeroFactura)
                };
                        var dt = accesoDatos.EjecutarQry(query, parametros);
                        if (dt.Rows.Count > 0 && dt.Rows[0]["clavetecnica"] != DBNull.Value)
                        {
                            claveTecnica = dt.Rows[0]["clavetecnica"].ToString();
                        }
                    }

                    // Si no se encuentra la clave técnica en el consecutivo, usar la configuración por defecto
                    if (string.IsNullOrEmpty(claveTecnica))
                    {
                        claveTecnica = ConfigurationManager.AppSettings["clave_tecnica_dian"];
                        if (string.IsNullOrEmpty(claveTecnica))
                        {
                            throw new Exception("No se ha configurado la clave técnica DIAN ni en el consecutivo ni en el archivo de configuración");
                        }
                    }

                    _dianService = new DIANCore.DIANService(claveTecnica);
                    string rutaBaseDatos = System.IO.Path.Combine(Application.StartupPath, "PDFs");
                    _dianService.ConfigurarRutaPDF(rutaBaseDatos);
                }

                // Asegurarse de que el DIANService esté configurado antes de la transmisión
                Task.Run(async () =>
                {
                    try
                    {
                        // Obtener la clave técnica del consecutivo asociado a la factura
                        string claveTecnica = "";
                        using (var accesoDatos = new SELRAZO.AccesoDatos.clsAccesoDatos())
                        {
                            string query = @"
                        SELECT c.clavetecnica 
                        FROM Consecutivos c 
                        INNER JOIN Facturas1 f ON f.IdConsecutivo = c.IdConsecutivo 
                        WHERE f.Numero = @documento";
                            SqlParameter[] parametros = new SqlParameter[] {
                        new SqlParameter("@documento", numeroFactura)
                    };
                            var dt = accesoDatos.EjecutarQry(query, parametros);
                            if (dt.Rows.Count > 0 && dt.Rows[0]["clavetecnica"] != DBNull.Value)
                            {
                                claveTecnica = dt.Rows[0]["clavetecnica"].ToString();
                            }
                        }

                        // Si no se encuentra la clave técnica en el consecutivo, usar la configuración por defecto
                        if (string.IsNullOrEmpty(claveTecnica))
                        {
                            claveTecnica = ConfigurationManager.AppSettings["clave_tecnica_dian"];
                        }

                        // The service is replaced on every call, so _dianService always holds the
                        // instance for the last invoice sent.
                        _dianService = new DIANCore.DIANService(claveTecnica);
                        
                        // Configurar rutas para documentos
                        string rutaPDFs = System.IO.Path.Combine(Application.StartupPath, "PDFs");

                        _dianService.ConfigurarRutaPDF(rutaPDFs);

                        // Transmitir factura usando el nuevo servicio
                        string respuestaTransmision = await _dianService.TransmitirFactura(numeroFactura);

                        // Only "OK" and "CONTINGENCIA" count as success. Any other response
                        // becomes an exception that includes the invoice number and the response
                        // text.
                        if (respuestaTransmision == "OK" || respuestaTransmision == "CONTINGENCIA")
                        {
                            // Configurar la ruta configurada para los PDF
                            try
                            {
                                // The RutaPDFs setting is used when present; otherwise the default
                                // PDFs folder under the startup path is kept.
                                rutaPDFs = ConfigurationManager.AppSettings["RutaPDFs"] ?? 
                                          System.IO.Path.Combine(Application.StartupPath, "PDFs");
                                _dianService.ConfigurarRutaPDF(rutaPDFs);
                            }
                            catch (Exception pdfEx)
                            {
                                // Log del error de PDF pero no afectar el flujo principal
                                Console.WriteLine($"Error generando PDF: {pdfEx.Message}");
                            }

                            // The form repaints on the UI thread once transmission succeeds.
                            this.BeginInvoke(new Action(() =>
                            {
                                this.Refresh();
                            }));
                        }
                        else
                        {
                            throw new Exception($"Error en la transmisión de la factura {numeroFactura}: {respuestaTransmision}");
                        }
                    }
                    catch (Exception ex)
                    {
                        this.BeginInvoke(new Action(() =>
                        {
                            using (var err = new frmErrores(ex))
                            {
                                err.BringToFront();
                                err.ShowDialog();
                            }
                        }));
                    }
                });
            }
            catch (Exception ex)
            {
                // This catch covers only the setup before the task starts; failures inside the
                // task go through the task's own catch.
                using (var err = new frmErrores(ex))
                {
                    err.BringToFront();
                    err.ShowDialog();
                }
            }
        }
    }
}
