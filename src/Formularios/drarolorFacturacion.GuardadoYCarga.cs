/*
 * Saves, loads, prints and repeats invoices on the billing form, handing every database step to
 * the ReglasNegocio classes. GuardarFactura checks the header and lines, takes payment forms from
 * a dialog or from web billing data, and stores a new, replacing or voided invoice. It then
 * reloads the result through CargarFactura, which fills every control, locks the form and applies
 * the edit and void permissions. Repeating invoices shares three fields across calls:
 * gFacturasParaEditar, gIndiceFacturaActual and gEnProcesoRepeticion. bbRepetirFacturas_ItemClick
 * sets them, ContinuarProcesoRepeticionFacturas shows the next copy, and each successful
 * GuardarFactura advances the index and shows the next one.
 */
using System;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraBars.Ribbon;
using SELRAZO.ReglasNegocio;
using System.Threading.Tasks;

namespace SELRAZO.Formularios
{
    public partial class drarolorFacturacion : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        #region "Metodos Privados"

        /// <summary>
        /// Checks run in a fixed order and the first failure returns, with a message and focus on
        /// the control at fault. The order is: transmitted electronic invoice, numbering,
        /// warehouse, customer, seller, lines and quantities. Only a fully valid form reaches the
        /// save call, and only a non-empty result from it reloads the form.
        /// </summary>
        private void GuardarFactura()
        {
            DataTable dt = new DataTable();
            DataTable dtc = new DataTable();

            try
            {
                // An electronic invoice that has already been transmitted is not saved again. Only
                // its repeat flag is stored, and the form goes back to read-only with the repeat
                // box disabled.
                if (ReglasNegocio.clsFacturacion.FacturaElectronicaTransmitidad(this.txtNumero.Text))
                {
                    ReglasNegocio.clsFacturacion.ActualizarRepetir(this.txtNumero.Text, this.chkRepetir.Checked);
                    BloquearControles(true);
                    BloqueaMenu(false);
                    this.chkRepetir.Enabled = false;
                    return;
                }

                if (this.cmbConsecutivo.SelectedIndex == -1)
                {
                    MessageBox.Show("Debe seleccionar un consecutivo para poder continuar la facturación!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                if (this.cmbIdBodega.SelectedIndex == -1)
                {
                    MessageBox.Show("Debe seleccionar una bodega de la lista!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    this.cmbIdBodega.Focus();
                    return;
                }

                // The customer is checked by trimmed document against the database, so typed text
                // that matches no customer blocks the save.
                if (!ReglasNegocio.clsClientes.ExisteCliente(this.txtIdCliente.Text.Trim()))
                {
                    MessageBox.Show("Debe ingresar el documento del cliente!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    this.txtIdCliente.Focus();
                    return;
                }

                if (cmbIdVendedor.SelectedIndex == -1)
                {
                    MessageBox.Show("Debe seleccionar un vendedor de la lista!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    this.cmbIdVendedor.Focus();
                    return;
                }

                // An empty discount is set to zero before the totals are read for the save.
                if (this.txtPorcDescuento.Text == "") this.txtPorcDescuento.Text = "0";

                dt = (DataTable)this.grdDetalle.DataSource;

                // The grid's DataSource is the same table that is passed to the save call as the
                // invoice lines.
                if (dt.Rows.Count == 0)
                {
                    MessageBox.Show("Debe ingresar almenos un artículo para facturar!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    this.vwDetalle.Focus();
                    return;
                }

                // Every line must have a quantity above zero. For example, 0 or -1 stops the save,
                // while 0.5 passes.
                for (int x = 0; x < dt.Rows.Count; x++)
                {
                    if (decimal.Parse(dt.Rows[x]["Cantidad"].ToString()) <= 0)
                    {
                        MessageBox.Show("No se pueden facturar cantidades en cero, por favor verifique de nuevo!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        this.vwDetalle.Focus();
                        return;
                    }
                }

                string strResultado = "";
                string strCentroCosto;
                string strSede;
                string strEmail;

                strCentroCosto = "";
                strSede = "";
                strEmail = "";

                // Cost center and branch are optional and are sent as empty strings when nothing
                // is selected.
                if (this.cmbCentroCosto.SelectedValue != null) strCentroCosto = this.cmbCentroCosto.SelectedValue.ToString();
                if (this.cmbSede.SelectedValue != null) strSede = this.cmbSede.SelectedValue.ToString();

                strEmail = ReglasNegocio.clsClientes.Email(this.txtIdCliente.Text);

                // A voided invoice skips the numbering checks and the payment step, and is saved
                // through Guardar with null payment forms.
                if (!this.chkAnulado.Checked)
                {
                    dtc = ReglasNegocio.clsConsecutivos.Seleccionar(this.IdConsecutivo);

                    if (!ReglasNegocio.clsConsecutivos.ConsecutivoFacDisponible(this.IdConsecutivo))
                    {
                        MessageBox.Show($"Señor usuario se ha superado el consecutivo de la resolución de facturación, por favor comuníquese con el administrador del sistema!",
                            this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        // Only a new invoice takes a number from the range; an existing one
                        // keeps its number and may still be saved.
                        if (this.txtNumero.Text.Trim() == "") return;
                    }

                    // Actual and Hasta are read from the numbering row and compared as integers.
                    // For example, Actual 501 and Hasta 500 shows the warning; a new invoice stops
                    // there, while an existing one still saves.
                    string gstrHasta = dtc.Rows[0]["Hasta"].ToString().Trim();
                    string gstrActual = dtc.Rows[0]["Actual"].ToString().Trim();
                    if (int.Parse(gstrActual) > int.Parse(gstrHasta))
                    {
                        MessageBox.Show($"Señor usuario se ha superado el rango de facturación, por favor comuníquese con el administrador del sistema!", this.Text,
                            MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        if (this.txtNumero.Text.Trim() == "") return;
                    }

                    if (!string.IsNullOrWhiteSpace(dtc.Rows[0]["fechafinresolucion"].ToString()))
                    {
                        // Both dates are turned into yyyyMMdd integers, so only the day counts and
                        // not the time. An expired resolution only warns, and the save still goes
                        // on.
                        if (int.Parse(DateTime.Parse(dtc.Rows[0]["fechafinresolucion"].ToString()).ToString("yyyyMMdd")) < int.Parse(this.dtmFecha.DateTime.ToString("yyyyMMdd")))
                        {
                            MessageBox.Show($"Señor usuario, la fecha de la resolución de facturación se encuentra vencida, por favor contacte a su contador para que genere una nueva resolución en la DIAN y posteriormente realice la configuración de la misma en el sistema.", this.Text,
                            MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        }
                    }

                    // Capturar la forma de pago
                    DataTable strFormaPago;
                    
                    // Si hay datos de facturación web, usar forma de pago automática
                    if (this.gDatosFacturacionWeb != null)
                    {
                        // With web billing data, payment forms are built without showing the
                        // dialog.
                        strFormaPago = CrearFormaPagoAutomaticaWeb();
                    }
                    else
                    {
                        // Proceso normal - mostrar formulario de forma de pago
                        drarolorFormasPagoPosBar formaspago = new drarolorFormasPagoPosBar(this.txtNumero.Text, "F", Math.Round(decimal.Parse(this.Totalizar().ToString()) - 
                                    decimal.Parse(this.txtTotalAnticipo.EditValue.ToString())), this.txtIdCliente.Text);
                        // The dialog is given the amount still owed: Totalizar() minus the
                        // advance, rounded to a whole number. For example, 100000.60 minus 20000
                        // gives 80000.60, which is shown as 80001.
                        formaspago.StartPosition = FormStartPosition.CenterParent;
                        formaspago.ShowDialog();
                        // Closing the dialog without choosing payment leaves FormasPago null, so
                        // nothing is saved.
                        if (formaspago.FormasPago == null) return;
                        strFormaPago = formaspago.FormasPago;
                    }

                    // An empty replacement number means a normal save through Guardar. Otherwise
                    // ReemplazarNumero is called with that trimmed number in place of the repeat
                    // flag. All numeric fields are parsed from EditValue, so a value that doesn't
                    // parse throws and goes to the catch.
                    if (String.IsNullOrEmpty(this.txtNumeroReemPlazar.Text.Trim()))
                        strResultado = ReglasNegocio.clsFacturacion.Guardar(this.IdConsecutivo, this.txtNumero.Text,
                        this.txtCotizacion.Text, this.chkAnulado.Checked, cmbIdBodega.SelectedValue.ToString(), strCentroCosto,
                        this.txtIdCliente.Text, this.txtNombreCliente.Text, strEmail,
                        cmbIdVendedor.SelectedValue.ToString(), decimal.Parse(this.txtPorcDescuento.EditValue.ToString()),
                        float.Parse(this.txtCortesia.EditValue.ToString()), this.txtObservaciones.Text, IdCaja, dt, this.dtmFechaVencimiento.DateTime,
                        this.dtmFecha.DateTime, this.dtmFechaCreacion.DateTime, strFormaPago, placa, float.Parse("0"),
                        this.chkespera.Checked, "", float.Parse(this.txtFlete.EditValue.ToString()), dtSeriales, "", strSede, decimal.Parse(this.txtTotalFactura.EditValue.ToString()),
                        this.txtCodigoRetencion.Text, double.Parse(this.txtPorcentajeRetencion.EditValue.ToString()), double.Parse(this.txtTotalRetencion.EditValue.ToString()),
                        decimal.Parse(this.txtTotalAntesDescuento.EditValue.ToString()),
                        decimal.Parse(this.txtTotalDescuento.EditValue.ToString()), decimal.Parse(this.txtValorIVA.EditValue.ToString()),
                        decimal.Parse(this.txtTotalImpoconsumo.EditValue.ToString()), gdtSerialesDocumento, decimal.Parse(this.txtTotalAnticipo.EditValue.ToString()),
                        decimal.Parse(this.txtTotalReteIVA.EditValue.ToString()), decimal.Parse(this.txtTotalReteICA.EditValue.ToString()),
                        gtipoEmpresa, gtipoEmpresaCliente, chkcalculareteiva.Checked, chkcalculareteica.Checked,
                        this.txtVale.Text, decimal.Parse(this.txtPorcentajePropina.EditValue.ToString()), decimal.Parse(this.txtTotalPropina.EditValue.ToString()),
                        decimal.Parse(this.txtTotalIPC.EditValue.ToString()), decimal.Parse(this.txtTotalICUI.EditValue.ToString()), decimal.Parse(this.txtTotalIBUA.EditValue.ToString()), this.chkRepetir.Checked);
                    else strResultado = ReglasNegocio.clsFacturacion.ReemplazarNumero(this.IdConsecutivo, this.txtNumero.Text,
                        this.txtCotizacion.Text, this.chkAnulado.Checked, cmbIdBodega.SelectedValue.ToString(), strCentroCosto,
                        this.txtIdCliente.Text, this.txtNombreCliente.Text, strEmail,
                        cmbIdVendedor.SelectedValue.ToString(), decimal.Parse(this.txtPorcDescuento.EditValue.ToString()),
                        float.Parse(this.txtCortesia.EditValue.ToString()), this.txtObservaciones.Text, IdCaja, dt, this.dtmFechaVencimiento.DateTime,
                        this.dtmFecha.DateTime, this.dtmFechaCreacion.DateTime, strFormaPago, placa, float.Parse("0"),
                        this.chkespera.Checked, "", float.Parse(this.txtFlete.EditValue.ToString()), dtSeriales, "", strSede, decimal.Parse(this.txtTotalFactura.EditValue.ToString()),
                        this.txtCodigoRetencion.Text, double.Parse(this.txtPorcentajeRetencion.EditValue.ToString()), double.Parse(this.txtTotalRetencion.EditValue.ToString()),
                        decimal.Parse(this.txtTotalAntesDescuento.EditValue.ToString()),
                        decimal.Parse(this.txtTotalDescuento.EditValue.ToString()), decimal.Parse(this.txtValorIVA.EditValue.ToString()),
                        decimal.Parse(this.txtTotalImpoconsumo.EditValue.ToString()), gdtSerialesDocumento, decimal.Parse(this.txtTotalAnticipo.EditValue.ToString()),
                        decimal.Parse(this.txtTotalReteIVA.EditValue.ToString()), decimal.Parse(this.txtTotalReteICA.EditValue.ToString()),
                        gtipoEmpresa, gtipoEmpresaCliente, chkcalculareteiva.Checked, chkcalculareteica.Checked,
                        this.txtNumeroReemPlazar.Text.Trim(), this.txtVale.Text, decimal.Parse(this.txtPorcentajePropina.EditValue.ToString()), decimal.Parse(this.txtTotalPropina.EditValue.ToString()),
                        decimal.Parse(this.txtTotalIPC.EditValue.ToString()), decimal.Parse(this.txtTotalICUI.EditValue.ToString()), decimal.Parse(this.txtTotalIBUA.EditValue.ToString()));
                }
                else strResultado = ReglasNegocio.clsFacturacion.Guardar(this.IdConsecutivo, this.txtNumero.Text,
                        this.txtCotizacion.Text, this.chkAnulado.Checked, cmbIdBodega.SelectedValue.ToString(), strCentroCosto,
                        this.txtIdCliente.Text, this.txtNombreCliente.Text, strEmail,
                        cmbIdVendedor.SelectedValue.ToString(), decimal.Parse(this.txtPorcDescuento.EditValue.ToString()),
                        float.Parse(this.txtCortesia.EditValue.ToString()), this.txtObservaciones.Text, IdCaja, dt, this.dtmFechaVencimiento.DateTime,
                        this.dtmFecha.DateTime, this.dtmFechaCreacion.DateTime, null, placa, float.Parse("0"),
                        this.chkespera.Checked, "", float.Parse(this.txtFlete.EditValue.ToString()), dtSeriales, "", strSede, decimal.Parse(this.txtTotalFactura.EditValue.ToString()),
                        this.txtCodigoRetencion.Text, double.Parse(this.txtPorcentajeRetencion.EditValue.ToString()), double.Parse(this.txtTotalRetencion.EditValue.ToString()),
                        decimal.Parse(this.txtTotalAntesDescuento.EditValue.ToString()),
                        decimal.Parse(this.txtTotalDescuento.EditValue.ToString()), decimal.Parse(this.txtValorIVA.EditValue.ToString()),
                        decimal.Parse(this.txtTotalImpoconsumo.EditValue.ToString()), gdtSerialesDocumento, decimal.Parse(this.txtTotalAnticipo.EditValue.ToString()),
                        decimal.Parse(this.txtTotalReteIVA.EditValue.ToString()), decimal.Parse(this.txtTotalReteICA.EditValue.ToString()),
                        gtipoEmpresa, gtipoEmpresaCliente, chkcalculareteiva.Checked, chkcalculareteica.Checked,
                        this.txtVale.Text, decimal.Parse(this.txtPorcentajePropina.EditValue.ToString()), decimal.Parse(this.txtTotalPropina.EditValue.ToString()),
                        decimal.Parse(this.txtTotalIPC.EditValue.ToString()), decimal.Parse(this.txtTotalICUI.EditValue.ToString()), decimal.Parse(this.txtTotalIBUA.EditValue.ToString()), this.chkRepetir.Checked);

                // An empty result means nothing was stored, so the form is left as it is.
                // Otherwise the result is the invoice number and is written to txtNumero.
                if (strResultado == "") return;
                this.txtNumero.Text = strResultado;
                // Pending UI messages are processed so the new number is shown before the rest of
                // the work.
                Application.DoEvents();

                // Si es facturación web, notificar exitosa de forma asíncrona
                if (this.gDatosFacturacionWeb != null && this.gestorReportesVPS != null)
                {
                    // The notification runs on a pool thread, and its task is discarded, so the
                    // form does not wait for it. It captures strResultado.
                    _ = Task.Run(async () =>
                    {
                        await NotificarFacturacionWebExitosa(strResultado);
                    });
                }

                // Clearing the replacement number makes the next save on this form go through
                // Guardar.
                this.txtNumeroReemPlazar.Text = "";

                // Informar éxito para facturación web
                if (this.gDatosFacturacionWeb != null)
                {
                    MessageBox.Show($"Factura {strResultado} generada exitosamente para {this.gDatosFacturacionWeb.RazonSocial}.",
                        "Facturación Web - Éxito", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    // Once the web data is cleared, later saves show the payment dialog again.
                    this.gDatosFacturacionWeb = null; // Limpiar datos web
                }

                // The saved invoice is read back from the database, which reloads the lines,
                // totals and permissions and locks the controls.
                CargarFactura(this.txtNumero.Text);
                this.vwDetalle.HideEditor();
                this.BloquearControles(true);
                this.BloqueaMenu(false);

                // Si estamos en proceso de repetición múltiple, continuar con la siguiente factura
                if (this.gEnProcesoRepeticion)
                {
                    this.gIndiceFacturaActual++;
                    ContinuarProcesoRepeticionFacturas();
                }
            }
            catch (Exception ex)
            {
                // Any exception is shown in a modal frmErrores owned by this form, and the method
                // returns without further changes.
                var frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
            finally
            {
                dt.Dispose();
            }
        }

        /// <summary>
        /// Opens the invoice report for the current number in a modal window, and does nothing
        /// while no invoice number is on the form.
        /// </summary>
        private void ImprimirFactura()
        {
            try
            {
                if (this.txtNumero.Text == "") return;
                Informes.drarolorReporteFacturas frm = new Informes.drarolorReporteFacturas(this.txtNumero.Text, false);
                frm.StartPosition = FormStartPosition.CenterScreen;
                frm.BringToFront();
                frm.ShowDialog();
                frm.Dispose();
            }
            catch (Exception ex)
            {
                var frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
        }

        /// <summary>
        /// Enables edit and void when the document date falls in the current month and year.
        /// Otherwise only a stored "False" disables them, and any other value leaves the buttons in
        /// their current state. For example, the same month of the previous year fails the year
        /// test and goes to the permission lookup.
        /// </summary>
        private void ValidarPermisos(DateTime fechadocumento)
        {
            DataTable dt = new DataTable();

            try
            {
                if (fechadocumento.Year == DateTime.Now.Year && fechadocumento.Month == DateTime.Now.Month)
                {
                    this.bbEditar.Enabled = true;
                    this.bbAnular.Enabled = true;
                    return;
                }

                // The permission row is looked up by the form's Tag and the logged-in user; no
                // permission row counts as "False".
                dt = ReglasNegocio.clsSeguridad.ValidarPermisos(this.Tag.ToString(), drarolorLogin.IdUsuario);

                // The column value is compared as text, so only the exact string "False" matches
                // the case.
                switch (dt.Rows.Count > 0 ? dt.Rows[0]["modificadocmesanteriores"].ToString() : "False")
                {
                    case "False":
                        this.bbEditar.Enabled = false;
                        this.bbAnular.Enabled = false;
                        break;
                }
            }
            catch (Exception ex)
            {
                var frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
            finally
            {
                dt.Dispose();
            }
        }

        /// <summary>
        /// Fills the whole form from the stored invoice with this number, and a number with no
        /// header row leaves the form untouched. Empty numeric columns are read as zero, and empty
        /// boolean tax flags are read as false. It ends by locking the form, totalizing and
        /// applying permissions based on the creation date.
        /// </summary>
        private void CargarFactura(string Numero)
        {
            DataTable dt = new DataTable();
            DataTable dtc = new DataTable();
            DataTable dtr = new DataTable();

            try
            {
                // Cargar el encabezado de la factura
                dt = ReglasNegocio.clsFacturacion.Seleccionar(Numero);
                if (dt.Rows.Count == 0) return;

                // Cargar el detalle de la factura
                dtc = ReglasNegocio.clsFacturacion.SeleccionarDetalle(Numero);
                // SubTotal and ValorSinIVA do not come from the query and are added as empty
                // decimal columns. SetOrdinal(7) makes ValorSinIVA the eighth column.
                dtc.Columns.Add("SubTotal", typeof(decimal));
                dtc.Columns.Add("ValorSinIVA", typeof(decimal));
                dtc.Columns["ValorSinIVA"].SetOrdinal(7);
                this.grdDetalle.DataSource = dtc;

                // dtSeriales is shared with GuardarFactura, which sends it back on the next save.
                dtSeriales = ReglasNegocio.clsSeriales.SeleccionarDetalle(Numero);

                // The seller list is rebound and cleared before SelectedValue is set from the
                // header, so a seller missing from the list leaves no selection.
                cmbIdVendedor.DataSource = ReglasNegocio.clsVendedores.Seleccionar();
                cmbIdVendedor.ValueMember = "Documento";
                cmbIdVendedor.DisplayMember = "Nombres";
                cmbIdVendedor.SelectedIndex = -1;

                this.txtNumero.Text = dt.Rows[0]["Numero"].ToString();
                this.txtIdCliente.Text = dt.Rows[0]["Nit"].ToString();
                this.txtPorcDescuento.Text = dt.Rows[0]["Descuento"].ToString();
                this.txtTotalAnticipo.EditValue = decimal.Parse(dt.Rows[0]["totalanticipo"].ToString() == "" ? "0" : dt.Rows[0]["totalanticipo"].ToString());
                this.cmbIdBodega.SelectedValue = dt.Rows[0]["IdBodega"].ToString();
                this.cmbIdVendedor.SelectedValue = dt.Rows[0]["Vendedor"].ToString();
                this.cmbCentroCosto.SelectedValue = dt.Rows[0]["IdCentroCosto"].ToString();
                this.cmbConsecutivo.SelectedValue = dt.Rows[0]["IdConsecutivo"].ToString();
                // IdConsecutivo is kept apart from the combo and is the value that saving and
                // repeating use.
                this.IdConsecutivo = dt.Rows[0]["IdConsecutivo"].ToString();
                this.dtmFecha.Text = dt.Rows[0]["Fecha"].ToString();
                this.dtmFechaCreacion.Text = dt.Rows[0]["FechaCreacion"].ToString();
                this.dtmFechaVencimiento.Text = dt.Rows[0]["FechaVencimiento"].ToString();
                this.txtObservaciones.Text = dt.Rows[0]["Observaciones"].ToString();
                // These boolean columns are parsed directly, so any text other than True or False
                // throws into the catch.
                this.chkAnulado.Checked = bool.Parse(dt.Rows[0]["Anulado"].ToString());
                this.chkespera.Checked = bool.Parse(dt.Rows[0]["espera"].ToString());
                this.chkRepetir.Checked = bool.Parse(dt.Rows[0]["repetirFactura"].ToString());
                this.txtPlaca.Text = dt.Rows[0]["placa"].ToString();
                this.txtVale.Text = dt.Rows[0]["vale"].ToString();
                this.txtNotaCredito.Text = dt.Rows[0]["NotaCredito"] != DBNull.Value ? dt.Rows[0]["NotaCredito"].ToString() : "";
                this.placa = dt.Rows[0]["placa"].ToString();
                this.IdCaja = dt.Rows[0]["IdCaja"].ToString();
                // CargarCliente runs after txtIdCliente is set, and the branch is selected only
                // after it has run.
                CargarCliente();
                this.cmbSede.SelectedValue = dt.Rows[0]["idsede"].ToString();
                this.txtCotizacion.Text = dt.Rows[0]["Cotizacion"].ToString();
                this.txtCodigoRetencion.Text = dt.Rows[0]["idimpuesto"].ToString();
                this.txtCortesia.Text = dt.Rows[0]["Cortesia"].ToString();
                if (dt.Rows[0]["Flete"].ToString() == "") this.txtFlete.Text = "0"; else this.txtFlete.Text = dt.Rows[0]["Flete"].ToString();
                this.txtPorcentajePropina.EditValue = decimal.Parse(dt.Rows[0]["propina"].ToString() == "" ? "0" : dt.Rows[0]["propina"].ToString());
                this.txtTotalPropina.EditValue = decimal.Parse(dt.Rows[0]["valorpropina"].ToString() == "" ? "0" : dt.Rows[0]["valorpropina"].ToString());

                // The retention lookup fills the description and a percentage, but the percentage
                // is then overwritten by the one stored on the invoice, so the stored value wins.
                dtr = ReglasNegocio.clsImpuestos.SeleccionarImpuestosRetencion(this.txtCodigoRetencion.Text);
                if (dtr.Rows.Count > 0)
                {
                    this.txtDescripcionRetencion.Text = dtr.Rows[0]["Descripcion"].ToString();
                    this.txtPorcentajeRetencion.Text = dtr.Rows[0]["Porcentaje"].ToString();
                }
                else
                {
                    this.txtDescripcionRetencion.Text = "";
                    this.txtPorcentajeRetencion.EditValue = 0;
                }
                this.txtPorcentajeRetencion.Text = dt.Rows[0]["porcretefuente"].ToString() == "" ? "0" : dt.Rows[0]["porcretefuente"].ToString();
                this.txtTotalRetencion.Text = dt.Rows[0]["retefuente"].ToString() == "" ? "0" : dt.Rows[0]["retefuente"].ToString();
                this.txtTotalReteIVA.EditValue = decimal.Parse(dt.Rows[0]["reteiva"].ToString() == "" ? "0" : dt.Rows[0]["reteiva"].ToString());
                this.txtTotalReteICA.EditValue = decimal.Parse(dt.Rows[0]["reteica"].ToString() == "" ? "0" : dt.Rows[0]["reteica"].ToString());
                this.txtTotalIPC.EditValue = decimal.Parse(dt.Rows[0]["totalipc"].ToString() == "" ? "0" : dt.Rows[0]["totalipc"].ToString());
                this.txtTotalICUI.EditValue = decimal.Parse(dt.Rows[0]["total_icui"].ToString() == "" ? "0" : dt.Rows[0]["total_icui"].ToString());
                this.txtTotalIBUA.EditValue = decimal.Parse(dt.Rows[0]["total_ibua"].ToString() == "" ? "0" : dt.Rows[0]["total_ibua"].ToString());
                this.gtipoEmpresa = dt.Rows[0]["tipoempresa"].ToString();
                // An empty stored company or customer type falls back to the current company
                // setting or the customer record.
                if (this.gtipoEmpresa.Trim() == "") this.gtipoEmpresa = ReglasNegocio.clsEmpresas.tipoempresa();
                this.gtipoEmpresaCliente = dt.Rows[0]["tipocliente"].ToString();
                if (this.gtipoEmpresaCliente.Trim() == "") this.gtipoEmpresaCliente = ReglasNegocio.clsClientes.SeleccionarTipoEmpresa(this.txtIdCliente.Text);
                this.chkcalculareteiva.Checked = dt.Rows[0]["calculareteiva"].ToString() != "" ? bool.Parse(dt.Rows[0]["calculareteiva"].ToString()) : false;
                this.chkcalculareteica.Checked = dt.Rows[0]["calculareteica"].ToString() != "" ? bool.Parse(dt.Rows[0]["calculareteica"].ToString()) : false;
                this.gAutoRetenedor = ReglasNegocio.clsEmpresas.Autoretenedor();
                this.gAplicaReteIca = ReglasNegocio.clsEmpresas.AplicaReteICA();
                // Whether retefuente, reteiva and reteica apply is worked out from the pair of
                // types loaded above, one flag for each tax.
                this.gAplicaImpuestoClienteRetefuente = ReglasNegocio.clsImpuestos.AplicaImpuestoCliente(this.gtipoEmpresa, this.gtipoEmpresaCliente, "retefuente");
                this.gAplicaImpuestoClienteReteiva = ReglasNegocio.clsImpuestos.AplicaImpuestoCliente(this.gtipoEmpresa, this.gtipoEmpresaCliente, "reteiva");
                this.gAplicaImpuestoClienteReteica = ReglasNegocio.clsImpuestos.AplicaImpuestoCliente(this.gtipoEmpresa, this.gtipoEmpresaCliente, "reteica");
                BloquearControles(true);
                BloqueaMenu(false);
                // The numbering of a loaded invoice cannot be changed.
                this.cmbConsecutivo.Enabled = false;
                Totalizar();
                // Permissions are judged by the creation date, not by the invoice date.
                ValidarPermisos(this.dtmFechaCreacion.DateTime);
            }
            catch (Exception ex)
            {
                var frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
            finally
            {
                // Both tables are disposed in finally, including dtc, which is bound to the grid.
                dtc.Dispose();
                dt.Dispose();
            }
        }

        /// <summary>
        /// Opens the invoices of the selected numbering marked to repeat, one after the other.
        /// </summary>
        private void bbRepetirFacturas_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                // The repeat list is read for the numbering held in IdConsecutivo, so one must
                // have been chosen first; its value is parsed as an integer.
                if (string.IsNullOrEmpty(IdConsecutivo))
                {
                    MessageBox.Show("Debe seleccionar un consecutivo para poder continuar la facturación!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                gFacturasParaEditar = ReglasNegocio.clsFacturacion.SeleccionarFacturasRepetir(int.Parse(IdConsecutivo));
                if (gFacturasParaEditar.Rows.Count == 0)
                {
                    MessageBox.Show("No hay facturas marcadas para repetir en este consecutivo.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                // The loop starts at the first marked invoice, and the flag tells GuardarFactura
                // to continue it after each save.
                gIndiceFacturaActual = 0;
                gEnProcesoRepeticion = true;
                ContinuarProcesoRepeticionFacturas();
            }
            catch (Exception ex)
            {
                var frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
        }

        /// <summary>
        /// Shows the next marked invoice as a new invoice dated today, with the same customer,
        /// seller, lines and conditions, for the user to check and save; GuardarFactura moves on
        /// to the next one. The copy itself is not marked to repeat.
        /// </summary>
        private void ContinuarProcesoRepeticionFacturas()
        {
            try
            {
                // The loop ends when the index passes the last row, or when there is no list; the
                // flag is cleared so later saves don't advance it.
                if (gFacturasParaEditar == null || gIndiceFacturaActual >= gFacturasParaEditar.Rows.Count)
                {
                    gEnProcesoRepeticion = false;
                    MessageBox.Show("Terminó la repetición de facturas.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                // The source invoice is loaded first so that the header, customer, taxes and lines
                // come from it.
                CargarFactura(gFacturasParaEditar.Rows[gIndiceFacturaActual]["Numero"].ToString());
                // The lines are copied, and each copy gets a new ID: "_" followed by the first 24
                // hex digits of a new GUID, 25 characters in all.
                DataTable lineas = ((DataTable)this.grdDetalle.DataSource).Copy();
                foreach (DataRow linea in lineas.Rows)
                    linea["ID"] = "_" + Guid.NewGuid().ToString("N").Substring(0, 24);

                // The form is unlocked and the number cleared, so the next save goes through
                // Guardar as a new invoice.
                BloquearControles(false);
                BloqueaMenu(true);
                this.txtNumero.Text = "";
                this.chkAnulado.Checked = false;
                this.chkespera.Checked = false;
                this.chkRepetir.Checked = false;
                // Issue, creation and due dates all become the current moment.
                this.dtmFecha.DateTime = DateTime.Now;
                this.dtmFechaCreacion.DateTime = DateTime.Now;
                this.dtmFechaVencimiento.DateTime = DateTime.Now;
                // The serials loaded from the source invoice are replaced by the lookup results
                // for the ***NINGUNO*** number, so they are not carried into the copy.
                this.dtSeriales = ReglasNegocio.clsSeriales.SeleccionarDetalle("***NINGUNO***");
                this.gdtSerialesDocumento = ReglasNegocio.clsSeriales.Seleccionar("F", "**NINGUNO**");
                this.grdDetalle.DataSource = lineas;
                // Totals are recalculated for the copied lines on the unlocked form.
                Totalizar();
            }
            catch (Exception ex)
            {
                // Any error stops the loop, so a later save will not advance the index.
                gEnProcesoRepeticion = false;
                var frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
        }

        #endregion
    }
}
