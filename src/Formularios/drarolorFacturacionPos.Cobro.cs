/*
 * Handles the buttons of the POS billing form: saving a held ticket, looking up a product
 * reference, leaving the invoice, showing how long a held ticket has been open, charging through a
 * payment dialog or as an instant cash sale, changing a customer's price list, and running the
 * extra-options menu. The save handlers follow one order. GuardarTicket runs first, then
 * Totalizar, then GuardarFactura or clsFacturacion.GuardarPOS. After a numbered sale they generate
 * the CUFE/QR, may transmit in the background, print the invoice and the kitchen order, and call
 * NuevaFactura to clear the screen. The guardaractivado field keeps a second save from starting
 * while one is running. The hold checkbox chkespera and the dates dtmfecha and dtmFechaCreacion
 * are changed before saving and put back when a save does not go through. Most handlers catch
 * exceptions and show them in frmErrores.
 */
using System;
using System.Data;
using System.Windows.Forms;
using SELRAZO.ReglasNegocio;
using System.Configuration;
using DevExpress.XtraPrinting;
using SELRAZO.AccesoDatos;
using System.Data.SqlClient;
using DevExpress.XtraGrid.Views.Base;
using Spire.Pdf;
using System.Drawing.Imaging;
using System.Media;
using DevExpress.XtraGrid.Columns;
using BarcodeLib;
using System.Diagnostics;
using System.Threading.Tasks;
using System.Web;
using System.ServiceModel.Security;
using System.IO.Ports;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using Microsoft.VisualBasic;
using DevExpress.XtraEditors.Repository;

namespace SELRAZO.Formularios
{
    public partial class drarolorFacturacionPos : Form
    {
        #region Metodos

        #region Eventos

        /// <summary>
        /// Saves the current ticket and then its invoice header, without opening any payment step.
        /// When GuardarTicket fails it returns early and leaves the form unchanged.
        /// </summary>
        private void btnTotalizar_Click(object sender, EventArgs e)
        {
            try
            {
                // A click that arrives while another save holds guardaractivado returns at once.
                // The finally block clears the flag on every exit path.
                if (guardaractivado) { return; } guardaractivado = true;

                //Con esto nos aseguramos que los articulos que se encuentren en el detalle, aún con la cantidad en blanco, con 
                //cero, o mayor a cero los grabe en los temporales de facturación las 
                //tablas temporales de facturación.

                bool xliberarmesas = chkespera.Checked;
                // xliberarmesas keeps the hold state from before this click. GuardarTicket must
                // succeed before any date or flag is touched, so a failure here needs no rollback.
                if (!GuardarTicket())
                {
                    return;
                }

                // Both dates are saved before a held ticket is restamped, so a failed
                // GuardarFactura can put them back.
                DateTime xFecha = dtmfecha.DateTime;
                DateTime xFechaCreacion = dtmFechaCreacion;
                // Only a ticket that was on hold gets the current time in both dates; a ticket not
                // on hold keeps its own dates.
                if (chkespera.Checked)
                {
                    dtmfecha.DateTime = DateTime.Now;
                    dtmFechaCreacion = DateTime.Now;
                }

                // Recalculates the totals shown on the form before the header is written. The
                // returned total is not used here.
                Totalizar();

                //Se creó para guardar en factura (cabecera) los datos que se ingresaron directamente en factura
                this.chkespera.Checked = false;
                // GuardarFactura runs with the hold box cleared. If it fails, the hold box and
                // both dates go back to their values from before the click.
                if (!GuardarFactura())
                {
                    chkespera.Checked = xliberarmesas;
                    dtmfecha.DateTime = xFecha;
                    dtmFechaCreacion = xFechaCreacion;
                    return;
                }
            }
            catch (Exception ex)
            {
                // The error form is shown modally over this form and disposed once it closes. The
                // exception is not rethrown.
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
            finally
            {
                guardaractivado = false;
            }
        }

        /// <summary>
        /// Lets the user pick a product reference in a search dialog opened with IdBodega, then
        /// loads it into the detail entry controls.
        /// </summary>
        private void btnBuscar_Click(object sender, EventArgs e)
        {
            try
            {
                DataRow drd;
                drarolorBusqueda frm = new drarolorBusqueda("referenciafacturaciontpv", "Facturación POS: Búsqueda de referencias", "", IdBodega);
                frm.ShowDialog();

                // The selection is read before Dispose. A null row means the dialog closed without
                // a choice.
                drd = frm.drRegistroSeleccionado;
                frm.Dispose();

                // With no selection the code box is cleared and gets focus again, and the totals
                // are not recalculated.
                if (drd == null)
                {
                    txtCodigoRef.Text = "";
                    txtCodigoRef.Focus();
                    return;
                }

                txtCodigoRef.Text = drd["IdReferencia"].ToString();


                // If CargarInfoReferencia returns false, the detail controls are cleared but the
                // chosen code is written back so it stays visible. Totals are recalculated only
                // after a successful load.
                if (CargarInfoReferencia())
                {
                }
                else
                {
                    string strRef = txtCodigoRef.Text;
                    LimpiarControlesDetalle();
                    txtCodigoRef.Text = strRef;
                    return;
                }
                Totalizar();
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
        /// Asks before leaving. An empty numbered ticket frees its number through LibararMesas. A
        /// ticket with items is saved on hold first. A failed save keeps the form open.
        /// </summary>
        private void btnMesas_Click(object sender, EventArgs e)
        {
            /*Hace la función de salir de la factura*/
            try
            {
                if (MessageBox.Show("¿Desea salir de la factura?", this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // When a number exists and the grid is empty, nothing is saved; only that
                    // number is released.
                    if (txtNumero.Text != "")//si hay un numero de factura
                    {
                        //si la factura no tiene items, y su numero es el mismo de la mesa, quiere decir, que no hay items y la factura no se ha guardado
                        if (((DataTable)this.grdDetalle.DataSource).Rows.Count == 0)
                        {
                            clsFacturacion.LibararMesas(txtNumero.Text);//libera la factura
                        }
                        else
                        {
                            // With items present, the hold box is checked before GuardarFactura.
                            // If the save fails, the method returns and Close is skipped.
                            this.chkespera.Checked = true;
                            if (!GuardarFactura())
                            {
                                return;
                            }
                        }
                    }
                    else
                    {
                        // Without a number, only a grid with items is saved, on hold. An empty new
                        // ticket just closes.
                        if (((DataTable)this.grdDetalle.DataSource).Rows.Count > 0)
                        {
                            this.chkespera.Checked = true;
                            if (!GuardarFactura())
                            {
                                return;
                            }
                        }
                    }
                    // Reached only after the user confirmed and any needed save succeeded.
                    this.Close();
                }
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
        /// Shows how long the held ticket has been open, as total hours and minutes. It updates
        /// only while a number exists and the hold box is checked.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            if (this.txtNumero.Text != "" && chkespera.Checked == true)
            {
                gtimespan = DateTime.Now - dtmFechaCreacion;

                // Days are folded into the hour count so spans over a day keep counting up. For
                // example, 1 day, 3 hours and 5 minutes shows 27:5. Minutes are not zero-padded
                // and seconds are dropped.
                int dd = gtimespan.Days;
                int hh = gtimespan.Hours;
                hh = hh + (dd * 24);
                int mm = gtimespan.Minutes;
                this.lblTiempoTrans.Text = hh.ToString() + ":" + mm.ToString();
            }
        }

        /// <summary>
        /// Charges the ticket through the payment dialog and saves it as a numbered sale with
        /// clsFacturacion.GuardarPOS. For resolutions set up for electronic invoicing it then
        /// generates the CUFE/QR and transmits in the background. Finally it prints both documents
        /// and resets the form.
        /// </summary>
        private void btnTransmitirLinea_Click(object sender, EventArgs e)
        {
            string xNumero = txtNumero.Text;
            bool xCompletada = false;
            DataTable DtDatos = new DataTable();
            DataTable xConsecutivo = new DataTable();
            // xRestaurar becomes true once the dates are captured and false once GuardarPOS
            // returns a number. Together with xCompletada it decides whether the outer finally
            // rolls back the hold box and dates.
            bool xRestaurar = false;
            bool xliberarmesas = false;
            DateTime xFecha = DateTime.MinValue;
            DateTime xFechaCreacion = DateTime.MinValue;

            try
            {
                // The outer finally clears guardaractivado and gtransmite_enlinea on every exit,
                // including each validation return below.
                if (guardaractivado) { return; } guardaractivado = true;

                xliberarmesas = chkespera.Checked;
                // A failed GuardarTicket returns before xRestaurar is set, so nothing is rolled
                // back.
                if (!GuardarTicket())
                {
                    return;
                }

                xFecha = dtmfecha.DateTime;
                xFechaCreacion = dtmFechaCreacion;
                xRestaurar = true;

                // A held ticket is restamped with the current time in both dates, as in the plain
                // save.
                if (chkespera.Checked)
                {
                    dtmfecha.DateTime = DateTime.Now;
                    dtmFechaCreacion = DateTime.Now;
                }

                //Se creó para guardar en factura (cabecera) los datos que se ingresaron directamente en factura
                this.chkespera.Checked = false;
                // The total is rounded to whole units, half away from zero. For example, 10450.5
                // becomes 10451 and -10450.5 becomes -10451. The payment dialog receives this
                // rounded value.
                decimal xtotalfactura = Math.Round(Totalizar(), MidpointRounding.AwayFromZero);

                #region Validaciones

                // Each validation failure below returns with xRestaurar true, so the outer finally
                // restores the hold box and both dates.
                if (this.IdConsecutivo == "")
                {
                    MessageBox.Show("Debe seleccionar un consecutivo para poder continuar la facturación!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                // The customer ID is trimmed before the existence check. An unknown ID stops the
                // charge and focuses the ID box.
                if (!(clsClientes.ExisteCliente(this.txtIdCliente.Text.Trim())))
                {
                    MessageBox.Show("Debe ingresar el documento del cliente.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    txtIdCliente.Focus();
                    return;
                }

                DtDatos = (DataTable)this.grdDetalle.DataSource;

                // An empty detail grid stops the charge with a message.
                if (DtDatos.Rows.Count == 0 && !chkespera.Checked)
                {
                    MessageBox.Show("Debe ingresar almenos un artículo para facturar.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                // A voucher is rejected when ValeRegistrado reports it for this invoice number.
                // When no voucher is entered, the setting valeobligatorioenfactura equal to 1
                // makes one mandatory.
                if (!String.IsNullOrEmpty(this.txtVale.Text.Trim()))
                {
                    if (clsFacturacion.ValeRegistrado(this.txtNumero.Text, this.txtVale.Text))
                    {
                        MessageBox.Show("El vale ingresado ya fue registrado, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        txtVale.Focus();
                        return;
                    }
                }
                else if (!chkespera.Checked && clsConfiguracion.SeleccionarValor("valeobligatorioenfactura") == "1")
                {
                    MessageBox.Show("Debe ingresar un vale, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                // A ticket without a number gets fresh dates and a waiter. The waiter is
                // gIdVendedor when that is set; otherwise a picker appears, but only when
                // PideMeseroEnFactura is 1.
                if (txtNumero.Text == "")
                {
                    dtmfecha.DateTime = DateTime.Now;
                    this.dtmFechaCreacion = DateTime.Now;
                    //Seleccciona el Vendedor en caso de que no exista asociado al usuario

                    if (String.IsNullOrEmpty(gIdVendedor))
                    {
                        if (drarolorLogin.PideMeseroEnFactura == "1")
                        {
                            using (drarolorSeleccionarMesero f = new drarolorSeleccionarMesero())
                            {
                                f.StartPosition = FormStartPosition.CenterScreen;
                                f.ShowDialog();
                                gIdMesero = f.Documento;
                                cmbVendedor.SelectedValue = gIdMesero;
                            }
                        }
                    }

                    else
                    {
                        gIdMesero = gIdVendedor;
                        cmbVendedor.SelectedValue = gIdVendedor;
                    }


                }


                // gIdMesero must be non-blank here, whether it came from the picker, from
                // gIdVendedor, or from an earlier value.
                if (gIdMesero.Trim() == "")
                {
                    MessageBox.Show("Debe seleccionar un vendedor de la lista.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                // An empty order type defaults to CONSUMIR.
                if (string.IsNullOrEmpty(this.TipoPedido)) { this.TipoPedido = "CONSUMIR"; }

                string strResultado = "";
                #endregion Validaciones

                string xIdCompany = "";
                // xIdCompany stays empty when no branch is selected in cmbSede.
                if (this.cmbSede.SelectedValue != null) { xIdCompany = this.cmbSede.SelectedValue.ToString(); }

                // gtransmite_enlinea stays true for the rest of the charge and is cleared in the
                // outer finally.
                gtransmite_enlinea = true;

                // The inner finally disposes the detail table and the consecutive table however
                // this block exits.
                try
                {

                    // The user must have an open cash session on IdCaja. A result of NO from
                    // CajaAperturaUsuarioAbierta stops the charge.
                    if (clsCajas.CajaAperturaUsuarioAbierta(IdUsuario, IdCaja) == "NO")
                    {
                        MessageBox.Show("El usuario logueado en el sistema no ha realizado la apertura de caja. Vaya al módulo de POS y realice la apertura de caja!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    }

                    //COBRO DE FACTURAS drarolorFormasPagoPosBar
                    drarolorFormasPagoPosBarDetalleP frmformaspago = new drarolorFormasPagoPosBarDetalleP(txtNumero.Text, "F", xtotalfactura, txtIdCliente.Text, DtDatos, Totales_PorcentajePropina, false, this.IdConsecutivo);
                    // The payment dialog receives the rounded total, the detail rows, the current
                    // tip percentage and the consecutive. It is modal, so execution waits until
                    // the user confirms or cancels.
                    frmformaspago.StartPosition = FormStartPosition.CenterScreen;
                    frmformaspago.BringToFront();
                    frmformaspago.ShowDialog();

                    // A null FormasPago means the payment was cancelled. The dialog is disposed
                    // and nothing is saved.
                    if (frmformaspago.FormasPago == null)
                    {
                        frmformaspago.Dispose();
                        return;
                    }

                    // The tip percentage, tip amount and invoice total from the dialog replace the
                    // form's values, and these are the values GuardarPOS receives.
                    Totales_PorcentajePropina = frmformaspago.PorcentajePropina;
                    Totales_TotalPropina = frmformaspago.TotalValorPropina;

                    this.txtTotalFactura.EditValue = frmformaspago.TotalFactura;

                    // The number from before the save is kept because txtNumero is overwritten
                    // with the new invoice number, while ImprimirComanda still uses the old one.
                    string strnumeroBackup = txtNumero.Text;

                    // Row 0 of the consecutive must exist. An empty transmitefe or fepos reads as
                    // False; any other text must parse as True or False, or bool.Parse throws into
                    // the outer catch.
                    xConsecutivo = clsConsecutivos.Seleccionar(this.IdConsecutivo);
                    bool resolucioncontingencialocal = Convert.ToBoolean(xConsecutivo.Rows[0]["Contingencia"]);
                    bool resolucionTransmitirdirectamenteDian = bool.Parse(xConsecutivo.Rows[0]["transmitefe"].ToString() == "" ? "False" : xConsecutivo.Rows[0]["transmitefe"].ToString());//True/False
                    bool resolucionTransmiteDianPOS = bool.Parse(xConsecutivo.Rows[0]["fepos"].ToString() == "" ? "False" : xConsecutivo.Rows[0]["fepos"].ToString());//True/False

                    // The numbering and resolution-date checks below stop the save; the range check
                    // only shows a warning.
                    if (!clsConsecutivos.ConsecutivoFacDisponible(this.IdConsecutivo))
                    {
                        MessageBox.Show("Señor usuario se ha superado el consecutivo de la resolución de facturación, por favor comuníquese con el administrador del sistema!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }

                    string xHasta = xConsecutivo.Rows[0]["Hasta"].ToString().Trim();
                    string xActual = xConsecutivo.Rows[0]["Actual"].ToString().Trim();

                    // Actual and Hasta are parsed as int, so a non-numeric value throws into the
                    // outer catch.
                    if (int.Parse(xActual) > int.Parse(xHasta))
                    {
                        MessageBox.Show("Señor usuario se ha superado el rango de facturación, por favor comuníquese con el administrador del sistema!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }


                    // Dates are compared as yyyyMMdd integers, so only the calendar day counts. A
                    // resolution ending today passes, while one that ended yesterday gives a
                    // smaller number and stops the charge. An empty end date skips the check.
                    if (!String.IsNullOrWhiteSpace(xConsecutivo.Rows[0]["fechafinresolucion"].ToString()))
                    {
                        if (int.Parse(DateTime.Parse(xConsecutivo.Rows[0]["fechafinresolucion"].ToString()).ToString("yyyyMMdd")) < int.Parse(DateTime.Now.ToString("yyyyMMdd")))
                        {
                            MessageBox.Show("Señor usuario, la fecha de la resolución de facturación se encuentra vencida, por favor contacte a su contador para que genere una nueva resolución en la DIAN y posteriormente realice la configuración de la misma en el sistema.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                    }

                    // GuardarPOS returns the new invoice number, or an empty string when nothing
                    // was saved. The totals are parsed from the edit values, so an empty total box
                    // throws.
                    strResultado = clsFacturacion.GuardarPOS(this.IdConsecutivo, "",
                       txtNumero.Text, txtCotizacion.Text, chkAnulado.Checked, this.IdBodega, "", this.txtIdCliente.Text, this.txtNombreCliente.Text, gIdMesero, this.Totales_PorcDescuento, 0,
                       this.txtObservaciones.Text, this.IdCaja, DtDatos, this.dtmvencimiento.DateTime, this.dtmfecha.DateTime, this.dtmFechaCreacion, frmformaspago.FormasPago,
                       strCodigoMesa, 0, "", 0, null, IdUsuario, xIdCompany, this.Totales_PorcentajePropina, this.chkTrasmitido.Checked, decimal.Parse(this.txtTotalUnidades.EditValue.ToString()),
                       decimal.Parse(this.txtTotalAntesDescuento.EditValue.ToString()), decimal.Parse(this.txtTotalDescuento.EditValue.ToString()), decimal.Parse(this.txtValorIVA.EditValue.ToString()),
                       decimal.Parse(this.txtTotalImpoconsumo.EditValue.ToString()), decimal.Parse(this.txtTotalFactura.EditValue.ToString()), 0, "", 0, 0, 0, 0, "", "", false, false, this.gCantidadClientes,
                       this.Totales_TotalPropina, this.TipoPedido, this.txtVale.Text, decimal.Parse(this.txtTotalIPC.EditValue.ToString()), decimal.Parse(this.txtTotalICUI.EditValue.ToString()),
                       decimal.Parse(this.txtTotalIBUA.EditValue.ToString()), this.gIdEstudiante);

                    if (!String.IsNullOrEmpty(strResultado))
                    {
                        // Once a number exists the sale is stored, so the outer finally must no
                        // longer roll back the hold box and dates.
                        xRestaurar = false;
                        #region DIAN - Generar CUFE y NIT-EMISOR
                        // Electronic invoicing runs only for a non-contingency resolution, with
                        // api_comprobantes_url configured, and with fepos or transmitefe set.
                        if (!resolucioncontingencialocal)
                        {
                            if (!string.IsNullOrEmpty(ConfigurationManager.AppSettings["api_comprobantes_url"] ) && (resolucionTransmiteDianPOS || resolucionTransmitirdirectamenteDian))
                            {
                                // TrasmitirFE starts only when GeneraCufeQR returns a non-empty
                                // result. It runs on a thread-pool task, so the sale continues
                                // without waiting. In this handler any transmission exception is
                                // only written to debug output.
                                string xResult_CUFEQR = this.GeneraCufeQR(strResultado);
                                if (!String.IsNullOrEmpty(xResult_CUFEQR))
                                {
                                    System.Threading.Tasks.Task.Run(() =>
                                    {
                                        try
                                        {
                                            TrasmitirFE(strResultado);
                                        }
                                        catch (Exception ex)
                                        {
                                            System.Diagnostics.Debug.WriteLine(string.Format("Error al transmitir factura {0}: {1}", strResultado, ex.Message));
                                        }
                                    });
                                }
                            }
                        }
                        #endregion

                        // The new number replaces the ticket number before the reprint record is
                        // stored and the invoice is printed.
                        this.txtNumero.Text = strResultado;

                        clsFacturacion.GuardarReimpresion(strResultado, IdUsuario);

                        // imprimecomprobantedeconsumo is forced to 0 while the invoice and kitchen
                        // order print, and its earlier value is put back afterwards.
                        string imprimecomprobantedeconsumoBackup = imprimecomprobantedeconsumo;
                        imprimecomprobantedeconsumo = "0";

                        ImprimirFactura(txtNumero.Text, true);

                        // The kitchen order is printed for the pre-save ticket number kept in
                        // strnumeroBackup.
                        ImprimirComanda(strnumeroBackup);

                        imprimecomprobantedeconsumo = imprimecomprobantedeconsumoBackup;

                        // NuevaFactura resets the form for the next sale. xCompletada then stops
                        // the outer finally from restoring the old hold state and dates.
                        NuevaFactura();

                        xCompletada = true;
                    }
                    // Reached both after a successful save and when GuardarPOS returned an empty
                    // number.
                    frmformaspago.Dispose();
                }
                finally
                {
                    if (DtDatos != null)
                    {
                        DtDatos.Dispose();
                    }
                    if (xConsecutivo != null)
                    {
                        xConsecutivo.Dispose();
                    }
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
                gtransmite_enlinea = false;
                // Rolls back only when the dates were captured and the sale did not finish. A
                // missing consecutive or a cancelled payment, for example, restores the hold box
                // and both dates.
                if (xRestaurar && !xCompletada)
                {
                    chkespera.Checked = xliberarmesas;
                    dtmfecha.DateTime = xFecha;
                    dtmFechaCreacion = xFechaCreacion;
                }
            }

        }

        /// <summary>
        /// Charges the whole total in cash without showing the payment dialog. It builds the
        /// payment table itself, saves with GuardarPOS, may store a discount justification, handles
        /// electronic invoicing, prints, and resets the form.
        /// </summary>
        private void btnCobroRapido_Click(object sender, EventArgs e)
        {
            DataTable DtDatos = new DataTable();
            DataTable dtformaspago1 = new DataTable();
            DataTable dtformaspago = new DataTable();
            DataTable xConsecutivo = new DataTable();

            try
            {
                // The ticket is saved with the hold box checked. The box is then cleared before
                // the sale is built.
                if (guardaractivado) { return; } guardaractivado = true;
                chkespera.Checked = true;
                if (!GuardarTicket())
                {
                    return;
                }

                chkespera.Checked = false;

                DtDatos = ((DataTable)this.grdDetalle.DataSource);
                // An empty grid always stops the quick charge and moves focus to the grid.
                if (DtDatos.Rows.Count == 0)
                {
                    MessageBox.Show("Debe ingresar almenos un artículo para facturar.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    grdDetalle.Focus();
                    return;
                }

                // Both dates are captured and then set to the current time, whether or not the
                // ticket was on hold. They are restored only when GuardarPOS returns an empty
                // number.
                DateTime xFecha = dtmfecha.DateTime;
                DateTime xFechaCreacion = dtmFechaCreacion;
                dtmfecha.DateTime = DateTime.Now;
                dtmFechaCreacion = DateTime.Now;

                // There is no waiter picker here. A new ticket takes gIdVendedor when it is set;
                // otherwise gIdMesero must already hold a value.
                if (txtNumero.Text == "")
                {
                    if (!String.IsNullOrEmpty(gIdVendedor))
                    {
                        gIdMesero = gIdVendedor;
                        cmbVendedor.SelectedValue = gIdVendedor;
                    }
                }


                if (gIdMesero.Trim() == "")
                {
                    MessageBox.Show("Debe seleccionar un vendedor de la lista.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                string strResultado = "";

                // The total is rounded to whole units, half away from zero, before it becomes the
                // cash amount.
                decimal xtotalfactura = Totalizar();
                xtotalfactura = Math.Round(xtotalfactura, MidpointRounding.AwayFromZero);

                // The payment row with code 10, the cash row, gets the full rounded total. If no
                // such row exists, this step fills no row.
                dtformaspago = clsFormasPago.SeleccionarFormasPagoFactura("", "F");
                //efectivo
                DataRow[] selectedrows = dtformaspago.Select(string.Format("codigo='{0}'", "10"));
                if (dtformaspago.Rows.Count > 0)
                {
                    if (selectedrows.Length > 0)
                    {
                        selectedrows[0]["Valor"] = xtotalfactura;
                    }
                }

                dtformaspago1 = dtformaspago.Clone();

                // Only rows with a positive amount are copied into dtformaspago1. A null or empty
                // Valor is read as 0 and skipped. Each copied row gets an empty ID and a Devuelta
                // of 0. For a total of 25000, only the cash row with 25000 is copied.
                for (int i = 0; i < dtformaspago.Rows.Count; i++)
                {
                    DataRow drformaspago = dtformaspago.Rows[i];


                    if (drformaspago["Valor"] == null) { drformaspago["Valor"] = 0; }
                    if (drformaspago["Valor"].ToString() == "") { drformaspago["Valor"] = 0; }
                    if (decimal.Parse(drformaspago["Valor"].ToString()) <= 0)
                    {
                        continue;
                    }

                    if (drformaspago["ID"].ToString().Length > 0) { drformaspago["ID"] = ""; }
                    drformaspago["Devuelta"] = 0;
                    dtformaspago1.ImportRow(drformaspago);
                }

                // When two or more paid rows exist and none has code 10, a cash row with value 0
                // is added.
                if (dtformaspago1.Rows.Count > 1)
                {
                    bool existefoma = false;
                    for (int i = 0; i < dtformaspago1.Rows.Count; i++)
                    {
                        if (dtformaspago1.Rows[i]["Codigo"].ToString() == "10")
                            existefoma = true;
                    }
                    if (existefoma == false)
                    {
                        DataRow drx = dtformaspago1.NewRow();

                        drx["Codigo"] = "10";
                        drx["Descripcion"] = "EFECTIVO";
                        drx["Valor"] = "0";
                        drx["Devuelta"] = "0";
                        dtformaspago1.Rows.Add(drx);
                    }
                }

                // With no paid row, for example when the total rounds to 0, the charge ends
                // without a message.
                if (dtformaspago1.Rows.Count == 0)
                    return;

                if (clsCajas.CajaAperturaUsuarioAbierta(IdUsuario, IdCaja) == "NO")
                {
                    MessageBox.Show(string.Format("EL usuario logueado en el sistema no ha realizado la apertura de caja , vaya al módulo de POS y realice la apertura de caja!"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                // The consecutive is replaced by the idconsecutivo setting only when
                // consecutivopredeterminado is SI, the customer ID is exactly 222222222222, and
                // the setting is not empty.
                string xConsecutivoSelect = this.IdConsecutivo;

                if (clsConfiguracion.SeleccionarValor("consecutivopredeterminado").Trim() == "SI")
                {
                    if (txtIdCliente.Text == "222222222222")
                    {
                        string xIdConsecutivoWS = clsConfiguracion.SeleccionarValor("idconsecutivo").Trim();
                        if (!string.IsNullOrEmpty(xIdConsecutivoWS)) xConsecutivoSelect = xIdConsecutivoWS;
                    }
                }
                xConsecutivo = clsConsecutivos.Seleccionar(xConsecutivoSelect);

                // Row 0 of the chosen consecutive must exist, and its checks match the online
                // charge.
                bool resolucioncontingencialocal = Convert.ToBoolean(xConsecutivo.Rows[0]["Contingencia"]);

                if (!clsConsecutivos.ConsecutivoFacDisponible(xConsecutivoSelect))
                {
                    MessageBox.Show("Señor usuario se ha superado el consecutivo de la resolución de facturación, por favor comuníquese con el administrador del sistema!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                string xHasta = xConsecutivo.Rows[0]["Hasta"].ToString().Trim();
                string xActual = xConsecutivo.Rows[0]["Actual"].ToString().Trim();
                bool resolucionTransmitirdirectamenteDian = bool.Parse(xConsecutivo.Rows[0]["transmitefe"].ToString() == "" ? "False" : xConsecutivo.Rows[0]["transmitefe"].ToString());//True/False
                bool resolucionTransmiteDianPOS = bool.Parse(xConsecutivo.Rows[0]["fepos"].ToString() == "" ? "False" : xConsecutivo.Rows[0]["fepos"].ToString());//True/False

                if (int.Parse(xActual) > int.Parse(xHasta))
                {
                    MessageBox.Show(string.Format("Señor usuario se ha superado el rango de facturación, por favor comuníquese con el administrador del sistema!"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }

                // The expiry check compares against the invoice date that was just set to now, as
                // yyyyMMdd integers, so a resolution ending today still passes.
                if (!String.IsNullOrWhiteSpace(xConsecutivo.Rows[0]["fechafinresolucion"].ToString()))
                {
                    if (int.Parse(DateTime.Parse(xConsecutivo.Rows[0]["fechafinresolucion"].ToString()).ToString("yyyyMMdd")) < int.Parse(this.dtmfecha.DateTime.ToString("yyyyMMdd")))
                    {
                        MessageBox.Show(string.Format("Señor usuario, la fecha de la resolución de facturación se encuentra vencida, por favor contacte a su contador para que genere una nueva resolución en la DIAN y posteriormente realice la configuración de la misma en el sistema."), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                }

                if (string.IsNullOrEmpty(this.TipoPedido)) { this.TipoPedido = "CONSUMIR"; }

                string strnumeroBackup = txtNumero.Text;
                string xIdCompany = "";
                if (this.cmbSede.SelectedValue != null) { xIdCompany = this.cmbSede.SelectedValue.ToString(); }

                // A justification is required only when observaciondescuento is 1 and a discount
                // exists. A discount means a positive global percentage or any detail row with a
                // positive Descuento. An empty answer stops the sale before anything is saved.
                string xObservacion = "";
                bool xPideJustificaDescuento = false;
                bool xAplicoDescuento = false;

                //Capturar observación del descuento aplicado
                string xHabilitarObsDescuentos = clsConfiguracion.SeleccionarValor("observaciondescuento").Trim();
                if (!string.IsNullOrEmpty(xHabilitarObsDescuentos))
                {
                    if (xHabilitarObsDescuentos == "1")
                    {
                        xPideJustificaDescuento = true;
                    }
                }

                //Verificar descuentos aplicados
                if (Totales_PorcDescuento > 0m)
                {
                    xAplicoDescuento = true;
                }
                else
                {
                    foreach (DataRow xRowDet in DtDatos.Rows)
                    {
                        // Convert.ToDecimal throws on a DBNull Descuento, so every detail row
                        // needs a value in that column.
                        if (Convert.ToDecimal(xRowDet["Descuento"]) > 0m)
                        {
                            xAplicoDescuento = true;
                            break;
                        }
                    }
                }

                //Mostrar formulario y guardar justifiacacion del descuento
                if (xAplicoDescuento & xPideJustificaDescuento)
                {
                    drarolorInputBox f = new drarolorInputBox(this.Text, "Ingrese la justificación del descuento aplicado");
                    f.ShowDialog();
                    if (String.IsNullOrEmpty(f.Valor))
                    {
                        MessageBox.Show("Debe ingresar una justificación para el descuento aplicado.", "Advertencia", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        f.Dispose();
                        return;
                    }
                    xObservacion = f.Valor;
                    f.Dispose();
                }

                // Saves with the chosen consecutive, using the built cash table instead of a
                // dialog result.
                strResultado = clsFacturacion.GuardarPOS(xConsecutivoSelect, "",
                    txtNumero.Text, txtCotizacion.Text, chkAnulado.Checked, this.IdBodega, "", this.txtIdCliente.Text, this.txtNombreCliente.Text, gIdMesero, this.Totales_PorcDescuento, 0,
                    this.txtObservaciones.Text, this.IdCaja, DtDatos, this.dtmvencimiento.DateTime, this.dtmfecha.DateTime, this.dtmFechaCreacion, dtformaspago1,
                    strCodigoMesa, 0, "", 0, null, IdUsuario, xIdCompany, this.Totales_PorcentajePropina, this.chkTrasmitido.Checked, decimal.Parse(this.txtTotalUnidades.EditValue.ToString()),
                    decimal.Parse(this.txtTotalAntesDescuento.EditValue.ToString()), decimal.Parse(this.txtTotalDescuento.EditValue.ToString()), decimal.Parse(this.txtValorIVA.EditValue.ToString()),
                    decimal.Parse(this.txtTotalImpoconsumo.EditValue.ToString()), decimal.Parse(this.txtTotalFactura.EditValue.ToString()), 0, "", 0, 0, 0, 0, "", "", false, false, this.gCantidadClientes,
                    this.Totales_TotalPropina, this.TipoPedido, this.txtVale.Text, decimal.Parse(this.txtTotalIPC.EditValue.ToString()), decimal.Parse(this.txtTotalICUI.EditValue.ToString()),
                    decimal.Parse(this.txtTotalIBUA.EditValue.ToString()), this.gIdEstudiante);

                //Actualizar Justificación del Descuento
                if (xAplicoDescuento & xPideJustificaDescuento & !String.IsNullOrEmpty(strResultado) & !String.IsNullOrEmpty(xObservacion))
                {
                    // The justification is written to Facturas1.ObservacionesDesc for the new
                    // number, through a parameterized update. This happens only after GuardarPOS
                    // returned a number.
                    using (clsAccesoDatos datos = new clsAccesoDatos())
                    {
                        string cmd = "UPDATE Facturas1 SET ObservacionesDesc = @ObservacionesDesc WHERE Numero = @Numero";
                        SqlParameter[] parms = new SqlParameter[]
                        {
                            new SqlParameter("@ObservacionesDesc", SqlDbType.VarChar) { Value = xObservacion },
                            new SqlParameter("@Numero", SqlDbType.VarChar) { Value = strResultado }
                        };
                        datos.EjecutarComando(cmd, parms);

                    }
                }

                // An empty result means nothing was saved. The dates are rolled back and the
                // method returns, while the hold box stays cleared.
                if (strResultado == "")
                {
                    dtmfecha.DateTime = xFecha;
                    dtmFechaCreacion = xFechaCreacion;
                    return;
                }

                txtNumero.Text = strResultado;

                if (strResultado != "") clsFacturacion.GuardarReimpresion(strResultado, IdUsuario);//Guardar Control de Re-impresion

                #region DIAN - Generar CUFE y NIT-EMISOR
                // Electronic invoicing here needs api_comprobantes_url and a non-contingency
                // resolution. When the chosen consecutive equals the system's idconsecutivo and
                // transmitefe is set, only the CUFE/QR is generated. Otherwise fepos or
                // transmitefe triggers generation and, if the result is non-empty, background
                // transmission.
                if (!string.IsNullOrEmpty(ConfigurationManager.AppSettings["api_comprobantes_url"] ))
                {
                    try
                    {                       
                        string xConsecutivoPadreSistema = clsConfiguracion.SeleccionarValor("idconsecutivo").Trim();                        

                        if (!resolucioncontingencialocal)
                        {
                            if(!resolucioncontingencialocal && xConsecutivoSelect == xConsecutivoPadreSistema && resolucionTransmitirdirectamenteDian)
                            {
                                this.GeneraCufeQR(strResultado);
                            }
                            else if (resolucionTransmiteDianPOS || resolucionTransmitirdirectamenteDian)
                            {
                                string xResult_CUFEQR = this.GeneraCufeQR(strResultado);
                                if (!String.IsNullOrEmpty(xResult_CUFEQR))
                                {
                                    // In this path, background transmission errors are posted to
                                    // the UI thread's context so the error dialog opens on the
                                    // form's thread.
                                    Task.Run(() =>
                                    {
                                        try
                                        {
                                            TrasmitirFE(strResultado);
                                        }
                                        catch (Exception ex)
                                        {
                                            contextoUI.Post(_ =>
                                            {
                                                using (frmErrores frm = new frmErrores(ex))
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
                        // Errors from CUFE/QR generation are shown here and do not stop the
                        // printing below.
                        using (frmErrores frm = new frmErrores(ex))
                        {
                            frm.BringToFront();
                            frm.ShowDialog();
                        }
                    }
                }
                #endregion

                // The invoice prints with the new number and the kitchen order with the pre-save
                // one. Unlike the online charge, imprimecomprobantedeconsumo is not changed here.
                ImprimirFactura(txtNumero.Text, true);

                ImprimirComanda(strnumeroBackup);

                NuevaFactura();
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
                // The tables held in the four locals are disposed on every exit.
                guardaractivado = false;
                DtDatos.Dispose();
                dtformaspago1.Dispose();
                dtformaspago.Dispose();
                xConsecutivo.Dispose();
            }
        }

        /// <summary>
        /// Changes the price list (1 to 4) of the customer on screen. The new list applies to the
        /// products read from then on.
        /// </summary>
        private void SeleccionarListaPrecios()
        {
            try
            {
                // A blank customer ID stops the change with a warning.
                if (string.IsNullOrEmpty(txtIdCliente.Text.Trim()))
                {
                    MessageBox.Show("Debe seleccionar un cliente para cambiar su lista de precios", "Advertencia", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                drarolorInputBox frm = new drarolorInputBox("Cambiar Lista de Precios",
                    string.Format("Lista de precios (1 a 4) del cliente {0}:", txtNombreCliente.Text));
                frm.StartPosition = FormStartPosition.CenterScreen;
                frm.ShowDialog();
                string valor = frm.Valor.Trim();
                frm.Dispose();
                // An empty answer cancels without a message.
                if (valor == "") return;
                int nuevaLista;
                // Non-numeric input or a number outside 1 to 4 is rejected; for example, 5 or A
                // shows a warning.
                if (!int.TryParse(valor, out nuevaLista) || nuevaLista < 1 || nuevaLista > 4)
                {
                    MessageBox.Show("La lista de precios debe ser de 1 a 4, por favor verifique!", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // The new list is stored in Clientes.ListaPrecio for the trimmed customer ID.
                // Lines already in the grid are not repriced here.
                using (clsAccesoDatos datos = new clsAccesoDatos())
                {
                    datos.EjecutarComando("UPDATE Clientes SET ListaPrecio = @ListaPrecio WHERE IdCliente = @IdCliente",
                        new SqlParameter[] { new SqlParameter("@ListaPrecio", nuevaLista), new SqlParameter("@IdCliente", txtIdCliente.Text.Trim()) });
                }
            }
            catch (Exception ex)
            {
                frmErrores Err = new frmErrores(ex);
                Err.BringToFront();
                Err.ShowDialog(this);
                Err.Dispose();
            }
        }

        private void drarolorFacturacionPosBarP_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Releases the table code held in strCodigoMesa when the form has closed.
            clsVehiculos.LiberarMesa(strCodigoMesa);
        }

        /// <summary>
        /// Shows the options menu and runs the action named by its TipoBoton, matched in lower
        /// case. An unrecognized value does nothing. The menu form is disposed in finally.
        /// </summary>
        private void btnMasOpciones_Click(object sender, EventArgs e)
        {
            drarolorOpcionesFacturador frm = new drarolorOpcionesFacturador(IdCaja, IdUsuario, IdBodega);
            try
            {
                frm.BringToFront();
                frm.StartPosition = FormStartPosition.CenterScreen;
                frm.ShowDialog();

                string strBoton = frm.TipoBoton;
                switch (strBoton.ToLower())
                {
                    case "copiafactura":
                        CopiaFactura();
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
                    case "detallefactura":
                        DetalleFactura();
                        break;
                    case "ultimasfacturas":
                        UltimasFacturas();
                        break;
                    case "facturaelectronica":
                        FacturaElectronica();
                        break;
                    case "cambiarvendedor":
                        CambiarVendedor();
                        break;
                    case "facturasenesperas":
                        FacturasEnEsperas();
                        break;
                    case "listaprecios":
                        SeleccionarListaPrecios();
                        break;
                    case "notascredito":
                        // Credit notes open non-modally, only when permissions allow and no such
                        // form is already open. A permission failure returns, and the menu is
                        // still disposed by finally.
                        drarolorNotasClientesPOS frm2 = new drarolorNotasClientesPOS(IdCaja, IdUsuario);
                        if (!General.ValidarPermisosFormulario(frm2))
                            return;
                        if (!General.ValidaFormAbierto(frm2))
                        {
                            frm2.StartPosition = FormStartPosition.CenterScreen;
                            frm2.BringToFront();
                            frm2.Show();
                        }
                        break;
                    case "notas":
                        // Notes are edited modally, and the returned gnota replaces the
                        // observations text.
                        drarolorNotas frmNota = new drarolorNotas(txtObservaciones.Text);
                        frmNota.BringToFront();
                        frmNota.StartPosition = FormStartPosition.CenterScreen;
                        frmNota.ShowDialog();

                        txtObservaciones.Text = frmNota.gnota;
                        frmNota.Dispose();

                        break;
                }
            }
            catch (Exception ex)
            {
                frmErrores frm1 = new frmErrores(ex);
                frm1.BringToFront();
                frm1.ShowDialog(this);
                frm1.Dispose();
            }
            finally
            {
                frm.Dispose();
            }
        }

        #endregion

        #endregion
    }
}
