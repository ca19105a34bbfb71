/*
 * Runs the invoice workflow of a point-of-sale form: it checks and saves held tickets, reloads
 * them, works out line taxes and totals, prints invoices and comandas, and handles customer and
 * reference entry. The DataTable bound to grdDetalle holds the shared detail. Totalizar reads and
 * edits its rows and fills the Totales_ fields, and GuardarTicket passes those fields to
 * clsFacturacion, so the totals must be recomputed before a save. CargarTicket, CargarDetalle,
 * NuevaFactura and a successful reference lookup all end in Totalizar, which then runs
 * Validar_UVT. gIdMesero, chkespera and txtNumero carry the vendor, the on-hold state and whether
 * the ticket already exists from one method to the next.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Configuration;
using System.Net.NetworkInformation;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.Controls;
using DevExpress.Data;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraGrid;
using SELRAZO.Clases;
using SELRAZO.ReglasNegocio;

namespace SELRAZO.Formularios
{
    public partial class drarolorFacturacionPosTextil : Form
    {
        #region "Funciones"

        /// <summary>
        /// Checks, in order, the consecutivo, the customer, the detail rows and the vale. It then
        /// resolves the vendor and writes the ticket with its detail through
        /// clsFacturacion.GuardarTicket, but only when chkespera is checked. A failed check shows a
        /// warning and returns false without running the later checks, and an exception shows
        /// frmErrores and also returns false. When chkespera is unchecked nothing is written here,
        /// yet the method returns true once the checks pass. The Totales_ values it sends are
        /// whatever the last Totalizar run left.
        /// </summary>
        public bool GuardarTicket()
        {
            // Created empty so the finally block always has an object to dispose, even when an
            // early check returns before the grid table is read.
            DataTable dtbCaja = new DataTable();
            try
            {
                /* 1. Consecutivo es obligatorio */
                if (IdConsecutivo == "")
                {
                    MessageBox.Show("Debe seleccionar un consecutivo para poder continuar la facturación!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }

                /* 2. El cliente debe existir */
                if (!clsClientes.ExisteCliente(txtIdCliente.Text.Trim()))
                {
                    MessageBox.Show("Debe ingresar el documento del cliente.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning); //la mayoria de las veces cuando hay problemas de carga, es porque no recibe el documento
                    txtIdCliente.Focus();
                    return false;

                }

                /* 3. Debe haber algún movimiento */
                dtbCaja = (DataTable)grdDetalle.DataSource;
                // An empty detail is accepted only for a ticket on hold (chkespera checked); a
                // normal invoice with no rows is rejected.
                if (dtbCaja.Rows.Count == 0)
                {
                    if (!chkespera.Checked)
                    {
                        MessageBox.Show("Debe ingresar almenos un artículo para facturar.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return false;
                    }
                }


                /*4. Validaciòn del vale, si no ha sido registrado*/
                if (!string.IsNullOrEmpty(txtVale.Text.Trim()))
                {
                    // A typed vale is checked against the current ticket number, and a vale
                    // already registered blocks the save even for a ticket on hold.
                    if (clsFacturacion.ValeRegistrado(txtNumero.Text, txtVale.Text))
                    {
                        MessageBox.Show("El vale ingresado ya fue registrado, por favor verifique!.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        txtVale.Focus();
                        return false;
                    }

                }
                else
                {//sino hay vale, aún tengo que mirar si el sistema me lo pide como obligatorio
                    // An empty vale is required only for tickets not on hold, and only when the
                    // configuration key valeobligatorioenfactura returns exactly "1"; any other
                    // returned value lets the save continue.
                    if (!chkespera.Checked)
                    {
                        if (clsConfiguracion.SeleccionarValor("valeobligatorioenfactura") == "1")
                        {
                            MessageBox.Show("Debe ingresar un vale, por favor verifique!.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return false;
                        }
                    }
                }

                string strResultado;
                string strSede;

                // An empty number marks a ticket that has never been saved. Its three dates get
                // the current time and the vendor is resolved. A ticket loaded by CargarTicket
                // keeps the dates and vendor read from storage.
                if (txtNumero.Text == "")
                {
                    dtmFecha = DateTime.Now;
                    dtmFechaCreacion = DateTime.Now;
                    dtmFechaVencimiento = DateTime.Now;

#region "Vendedor"
                    // A preset gIdVendedor wins and is copied into gIdMesero with no dialog.
                    // Otherwise the vendor dialog opens only when
                    // drarolorLogin.PideMeseroEnFactura is "1", and the Documento it returns
                    // becomes gIdMesero.
                    if (string.IsNullOrEmpty(gIdVendedor))//si tengo vendedor, entonces no me debe pedir
                    {
                        if (drarolorLogin.PideMeseroEnFactura == "1")
                        {
                            drarolorSeleccionarMesero f = new drarolorSeleccionarMesero();
                            f.StartPosition = FormStartPosition.CenterScreen;
                            f.ShowDialog();
                            gIdMesero = f.Documento;
                            cmbVendedor.SelectedValue = gIdMesero;
                            f.Dispose();
                        }
                    }
                    else
                    {
                        gIdMesero = gIdVendedor;
                        cmbVendedor.SelectedValue = gIdVendedor;
                    }

#endregion
                }

#region "Validacion de vendedor"
                // Runs for new and loaded tickets alike, so a ticket is never saved with a blank
                // vendor.
                if ((gIdMesero.Trim() == ""))
                {
                    MessageBox.Show("Debe seleccionar un vendedor de la lista.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
#endregion

                /* Guardamos la factura en espera con todo su detalle */

#region "Guardar detalle"
                if (string.IsNullOrEmpty(TipoPedido)) TipoPedido = "CONSUMIR";

                strResultado = "";
                strSede = "";

                // strSede stays empty when no sede is selected in the combo.
                if (cmbSede.SelectedValue != null)
                    strSede = cmbSede.SelectedValue.ToString();

                // Only the on-hold path writes. The positional argument list must match
                // clsFacturacion.GuardarTicket parameter by parameter. The literal zeros and empty
                // strings are fixed values, and the inline notes label them.
                if (chkespera.Checked)
                {
                    strResultado = clsFacturacion.GuardarTicket(txtNumero.Text, "", chkAnulado.Checked, IdBodega, "", txtIdCliente.Text, txtNombreCliente.Text, gIdMesero, 
                        Totales_PorcDescuento, 0,
                        txtObservaciones.Text, 
                        IdCaja, dtbCaja, dtmFechaVencimiento, dtmFecha, dtmFechaCreacion, strCodigoMesa,
                        decimal.Parse("0"), IdUsuario, strSede, Totales_PorcentajePropina, chkTrasmitido.Checked,
                        Totales_TotalUnidades, Totales_TotalAntesDescuento, Totales_TotalDescuento, Totales_ValorIVA, Totales_TotalImpoconsumo, Totales_TotalFactura,
                        0, //totaldescuentocantidad
                        "", //estadopedido
                        0, 0, 0, 0, //deudapasada, saldofavorpasado, deudainicial, saldofavorinicial
                        "", "", false, false,
                        gCantidadClientes, Totales_TotalPropina, TipoPedido, txtVale.Text, "","", grescatada, Totales_IPC, Totales_ICUI, Totales_IBUA, gIdEstudiante);

                    // The returned number goes back into txtNumero. When it is not empty, a later
                    // save of the same ticket skips the date and vendor block above.
                    txtNumero.Text = strResultado;
                }
#endregion            

                return true;


            }
            catch (Exception ex)
            {
                // The error is shown modally over this form and reported to the caller as a failed
                // save.
                frmErrores f = new frmErrores(ex);
                f.BringToFront();
                f.ShowDialog(this);
                f.Dispose();
                return false;

            }
            finally
            {
                dtbCaja.Dispose();
            }

        }

        /// <summary>
        /// Rebuilds the form from a stored ticket: the header comes from SeleccionarTicket, the
        /// grid from SeleccionarDetallePOS, and the totals from Totalizar. An unknown number
        /// returns quietly and leaves the form as it was. The ticket is marked as on hold, so a
        /// following GuardarTicket writes it back instead of only checking it.
        /// </summary>
        public void CargarTicket(string Numero)
        {
            DataTable dtbTemporal = new DataTable();
            try
            {
                dtbTemporal = clsFacturacion.SeleccionarTicket(Numero);
                // Returns before touching any control when no header row exists.
                if (dtbTemporal.Rows.Count == 0) return;

                grdDetalle.DataSource = clsFacturacion.SeleccionarDetallePOS(Numero);
                txtNumero.Text = dtbTemporal.Rows[0]["Numero"].ToString();
                txtIdCliente.Text = dtbTemporal.Rows[0]["Nit"].ToString();
                IdBodega = dtbTemporal.Rows[0]["IdBodega"].ToString();
                txtObservaciones.Text = dtbTemporal.Rows[0]["Observaciones"].ToString();
                // Empty propina or Descuento text is read as 0 instead of failing decimal.Parse.
                // The propina percentage has to be set before Totalizar runs below, because the
                // tip is computed from it.
                Totales_PorcentajePropina = decimal.Parse(dtbTemporal.Rows[0]["propina"].ToString() == "" ? "0" : dtbTemporal.Rows[0]["propina"].ToString());
                Totales_PorcDescuento = decimal.Parse(dtbTemporal.Rows[0]["Descuento"].ToString() == "" ? "0" : dtbTemporal.Rows[0]["Descuento"].ToString());

                gIdMesero = dtbTemporal.Rows[0]["Vendedor"].ToString();
                cmbVendedor.SelectedValue = gIdMesero;

                gIdEstudiante = dtbTemporal.Rows[0]["idestudiante"].ToString();
                txtNombreEstudiante.Text = clsClientes.SeleccionarNombres(gIdEstudiante);

                // Anulado and the three dates below are parsed with no fallback for an empty
                // value. An empty value throws, the catch shows the error form, and the fields
                // already assigned keep their new values.
                chkAnulado.Checked = bool.Parse(dtbTemporal.Rows[0]["Anulado"].ToString());
                chkespera.Checked = true;
                chkTrasmitido.Checked = bool.Parse(dtbTemporal.Rows[0]["Transmitido"].ToString() == "" ? "False" : dtbTemporal.Rows[0]["Transmitido"].ToString());
                // An empty cantidadclientes defaults to 1; empty Transmitido and rescatada default
                // to False.
                gCantidadClientes = int.Parse(dtbTemporal.Rows[0]["cantidadclientes"].ToString() == "" ? "1" : dtbTemporal.Rows[0]["cantidadclientes"].ToString());
                TipoPedido = dtbTemporal.Rows[0]["tipopedido"].ToString();
                CargarCliente(txtIdCliente.Text);
                cmbSede.SelectedValue = dtbTemporal.Rows[0]["idsede"].ToString();

                grescatada = bool.Parse(dtbTemporal.Rows[0]["rescatada"].ToString() == "" ? "False" : dtbTemporal.Rows[0]["rescatada"].ToString());

                dtmFecha = DateTime.Parse(dtbTemporal.Rows[0]["Fecha"].ToString());
                dtmFechaCreacion = DateTime.Parse(dtbTemporal.Rows[0]["FechaCreacion"].ToString());
                dtmFechaVencimiento = DateTime.Parse(dtbTemporal.Rows[0]["FechaVencimiento"].ToString());

                // The item-entry controls are cleared first, then Totalizar recomputes every total
                // from the newly bound detail rows and the propina and discount read above.
                LimpiarControlesLecturaItems();
                Totalizar();

                // The placa column is upper-cased into strCodigoMesa, which GuardarTicket sends
                // back later. Its mesa name from clsVehiculos is shown in the window title next to
                // IdCaja.
                strCodigoMesa = dtbTemporal.Rows[0]["placa"].ToString().ToUpper();
                this.Text = "FACTURACIÓN - CAJA: " + IdCaja + "  | " + clsVehiculos.SeleccionarNombreMesa(strCodigoMesa);

            }
            catch (Exception ex)
            {
                frmErrores f = new frmErrores(ex);
                f.BringToFront();
                f.ShowDialog(this);
                f.Dispose();

            }
            finally
            {
                dtbTemporal.Dispose();
            }

        }

        /// <summary>
        /// Walks every row of the grid's DataTable and fills empty cells with defaults. For each
        /// row it takes the taxes out of the unit price to get a base, applies the row discount,
        /// and adds up the base, discount, IVA, impoconsumo, ICUI, IBUA, IPC and units. It then
        /// writes the rounded totals to the Totales_ fields, shows the invoice total, runs
        /// Validar_UVT and returns the total. An exception inside the row loop shows the error
        /// form, returns 0 and leaves the Totales_ fields as the previous run set them.
        /// </summary>
        private decimal Totalizar()
        { /* Calcula el total de la factura */

            DataRow drRow;
            DataTable dtbTemporal = new DataTable();
            try
            {
                decimal Total = 0;
                decimal TotalParcial = 0;
                decimal TotalDescuento = 0;
                decimal TotalDocumento = 0;
                decimal TotalAntesDescuento = 0;
                decimal TotalPropina = 0;
                decimal TotalUnidades = 0;
                decimal TotalValor = 0;
                decimal ValorIVAParcial = 0;
                decimal ValorIVAItem = 0;
                decimal ValorIVA = 0;

                decimal ValorImpoconsumoParcial = 0;
                decimal ValorImpoconsumo = 0;

                decimal TotalIPC = 0;
                decimal TotalIBUA = 0;

                decimal TotalICUI = 0;
                decimal ValorICUIParcial = 0;

                dtbTemporal = (DataTable)grdDetalle.DataSource;
                for (int i = 0; i < dtbTemporal.Rows.Count; i++)
                {
                    drRow = dtbTemporal.Rows[i];
                    if (drRow == null)
                    {
                        break;
                    }
                    else
                    {
                        // Empty cells are written back into the bound table as defaults so every
                        // decimal.Parse below gets a number. These writes change the grid's data,
                        // not just local values.
                        if (drRow["oculto"].ToString() == "") drRow["oculto"] = false;
                        if (drRow["Valor"].ToString() == "") drRow["Valor"] = "0";
                        if (drRow["costo"].ToString() == "") drRow["costo"] = "0";

                        if (drRow["IVA"].ToString() == "") drRow["IVA"] = "0";
                        if (drRow["impoconsumo"].ToString() == "") drRow["impoconsumo"] = "0";

                        // A row with impoconsumo above zero has its IVA set to 0 in the table
                        // before any tax math, so the two taxes never both apply to one row.
                        if (decimal.Parse(drRow["impoconsumo"].ToString()) > 0) drRow["IVA"] = decimal.Parse("0"); //si tiene impoconsumo, entonces no puede tener iva

                        if (drRow["imprimir"].ToString() == "") drRow["imprimir"] = false;
                        if (drRow["comandaenviada"].ToString() == "") drRow["comandaenviada"] = false;
                        if (drRow["estado"].ToString() == "") drRow["estado"] = "0";

                        if (drRow["ipc"].ToString() == "") drRow["ipc"] = "0";
                        if (drRow["ibua"].ToString() == "") drRow["ibua"] = "0";
                        if (drRow["icui"].ToString() == "") drRow["icui"] = "0";

                        /* Acumulador del total, este no cambia luego */
                        Total += decimal.Parse(drRow["Valor"].ToString()); 

                        /* 1. Calcula el valor sin impuestos */
                        ValorIVAParcial = ((decimal.Parse((drRow["Valor"].ToString())) - decimal.Parse(drRow["ipc"].ToString()) - decimal.Parse(drRow["ibua"].ToString())) / ((decimal.Parse(drRow["IVA"].ToString()) / 100) + (decimal.Parse(drRow["impoconsumo"].ToString()) / 100) + (decimal.Parse(drRow["icui"].ToString()) / 100) + 1)) * decimal.Parse(drRow["Cantidad"].ToString());

                        /* 2. Le resto el descuento si tiene */
                        TotalParcial = (decimal)-1 * ValorIVAParcial * decimal.Parse(drRow["Descuento"].ToString()) / 100 + ValorIVAParcial;
                        // Example: Valor 11900, IVA 19, no other tax, Cantidad 2, Descuento 10.
                        // The base is 11900 / (0.19 + 1) * 2 = 20000, and the discounted base
                        // added here is 20000 - 20000*10/100 = 18000; the discount sum gains 2000.
                        // ipc and ibua come out of the unit Valor before dividing because they are
                        // added back on their own as Cantidad times their value.
                        TotalDocumento += TotalParcial;

                        /* 4. Acumulador de la diferencia por descuento */
                        TotalDescuento += ValorIVAParcial - TotalParcial;

                        /* 5. Acumulador del valor del IVA parcial */
                        ValorIVAItem = TotalParcial * (decimal.Parse(drRow["IVA"].ToString()) / 100);
                        // IVA, impoconsumo and ICUI are percentages of the discounted base, so a
                        // row discount lowers them too; the example row adds 18000 * 0.19 = 3420
                        // of IVA.
                        ValorIVA += ValorIVAItem;

                        /* 6. Acumulador del impoconsumo parcial */
                        ValorImpoconsumoParcial = TotalParcial * (decimal.Parse(drRow["impoconsumo"].ToString()) / 100);
                        ValorImpoconsumo += ValorImpoconsumoParcial;

                        /* 7. Acumulador del ICUI*/
                        ValorICUIParcial = TotalParcial * (decimal.Parse(drRow["icui"].ToString()) / 100);
                        TotalICUI += ValorICUIParcial;

                        /* 8. Acumulador de la IBUA*/
                        TotalIBUA += decimal.Parse(drRow["Cantidad"].ToString()) * decimal.Parse(drRow["ibua"].ToString());

                        /* 9. Acumulador del valor antes de calcular descuento */
                        TotalValor += decimal.Parse(drRow["Valor"].ToString()) * decimal.Parse(drRow["Cantidad"].ToString());

                        // SubTotal is overwritten with the undiscounted, tax-included line amount
                        // Valor times Cantidad; for the example row it becomes 23800.
                        if (drRow["SubTotal"].ToString() == "") drRow["SubTotal"] = "0";
                        drRow["SubTotal"] = decimal.Parse(drRow["Valor"].ToString()) * decimal.Parse(drRow["Cantidad"].ToString());

                        /* 10. Acumulador del valor sin impuestos antes de descuento */
                        TotalAntesDescuento += ValorIVAParcial;

                        /* 11. Acumulador del IPC*/
                        TotalIPC += decimal.Parse(drRow["Cantidad"].ToString()) * decimal.Parse(drRow["ipc"].ToString());


                        /* 12. Acumulador de la cantidad de unidades vendidas */
                        TotalUnidades += decimal.Parse(drRow["Cantidad"].ToString());

                    }
                }

                // The sums are rounded to whole units, halves away from zero, only after the loop,
                // so fractions from each row are added up before rounding; for example 0.5 becomes
                // 1 and -0.5 becomes -1.
                TotalDocumento = Math.Round(TotalDocumento, MidpointRounding.AwayFromZero);

                TotalAntesDescuento = Math.Round(TotalAntesDescuento, MidpointRounding.AwayFromZero); 

                ValorImpoconsumo = Math.Round(ValorImpoconsumo, MidpointRounding.AwayFromZero); 

                TotalDescuento = Math.Round(TotalDescuento, MidpointRounding.AwayFromZero); 

                ValorIVA = Math.Round(ValorIVA, MidpointRounding.AwayFromZero); 

                TotalIBUA = Math.Round(TotalIBUA, MidpointRounding.AwayFromZero);
                TotalICUI = Math.Round(TotalICUI, MidpointRounding.AwayFromZero);

                /* Para los totales */
                Totales_TotalUnidades = TotalUnidades; //cantidad de unidades vendidas
                Totales_TotalAntesDescuento = TotalAntesDescuento; //Total sin impuestos antes del descuento
                Totales_TotalDescuento = TotalDescuento; //Total del descuento 
                Totales_ValorIVA = ValorIVA;
                Totales_ICUI = TotalICUI;
                Totales_IBUA = TotalIBUA;

                Totales_TotalImpoconsumo = ValorImpoconsumo; //impoconsumo
                Totales_IPC = Math.Round(TotalIPC, MidpointRounding.AwayFromZero); //este es el ipc de la bolsa

                // The tip is a percentage of the discounted base without taxes and is rounded to
                // two decimals, unlike the whole-unit totals. For the example row with a 10
                // percent tip it is (20000 - 2000) * 0.10 = 1800.
                TotalPropina = (Totales_TotalAntesDescuento - Totales_TotalDescuento) * (Totales_PorcentajePropina / 100);
                TotalPropina = Math.Round(TotalPropina, 2);
                Totales_TotalPropina = TotalPropina;

                // Adds the discounted base, every tax and the tip. The example row with a 10
                // percent tip gives 18000 + 3420 + 1800 = 23220.
                Totales_TotalFactura = TotalDocumento + Totales_ValorIVA + Totales_TotalImpoconsumo + TotalPropina + Totales_IPC + Totales_ICUI + Totales_IBUA;

                // Shown in currency format with no decimals, so cents from a two-decimal tip do
                // not appear in the box even though Totales_TotalFactura keeps them.
                txtTotalFacturaDoc.Text = Totales_TotalFactura.ToString("c0");

                // Called on every recomputation, so the reminder threshold is checked each time
                // the totals are rebuilt.
                Validar_UVT();

                return Totales_TotalFactura;


            }
            catch (Exception ex)
            {
                frmErrores f = new frmErrores(ex);
                f.BringToFront();
                f.ShowDialog(this);
                f.Dispose();
                return 0;

            }
            finally
            {
                drRow = null;
                dtbTemporal.Dispose();
            }


        }

        /// <summary>
        /// Shows the electronic-invoice reminder once when the discounted base without taxes
        /// (Totales_TotalAntesDescuento minus Totales_TotalDescuento) reaches uvt_ventaspos.
        /// mensajemostrado_uvt stops the message from coming back while the amount stays at or
        /// above the threshold, and it is cleared when the amount drops below, so crossing again
        /// shows it again. With a threshold of 1000000, bases of 1200000 then 1300000 show it once,
        /// and 900000 resets the flag. A threshold of zero or less turns the check off and leaves
        /// the flag as it is.
        /// </summary>
        private void Validar_UVT()
        {
            if (this.uvt_ventaspos>0)
            {
                if (this.Totales_TotalAntesDescuento - this.Totales_TotalDescuento >= uvt_ventaspos)
                {
                    if (!mensajemostrado_uvt)
                    {
                        drarolorMensaje mensaje_uvt = new drarolorMensaje("Señor usuario por favor recuerde hacer su factura electrónica");
                        mensaje_uvt.StartPosition = FormStartPosition.CenterParent;
                        mensaje_uvt.BringToFront();
                        mensaje_uvt.ShowDialog();
                        mensaje_uvt.Dispose();
                    }
                    mensajemostrado_uvt = true;
                     
                }
                else mensajemostrado_uvt = false;
            }
        } 

        /// <summary>
        /// Prints invoice Numero with the routine chosen by drarolorLogin.ImpresoraFacturaTexto. An
        /// empty number prints nothing. The cash drawer opens only for a new invoice, before any
        /// printing. When fechaTransmision is not passed it is read from the stored invoice and can
        /// still be null; only the "0" and "3" routines receive it. Errors show the error form and
        /// are not rethrown.
        /// </summary>
        private void ImprimirFactura(string Numero, bool facturanueva, DateTime? fechaTransmision=null){
            try
            {
                if (Numero == "") return;
                if (facturanueva) General.AbirCajonMonedero();


                //en caso de configurarlo así, se imprime un comprobante de consumo SIEMPRE, sin importar cuál es el tipo de impresión asignada 
                if (imprimecomprobantedeconsumo == "1")
                {
                    // When imprimecomprobantedeconsumo is "1", this receipt replaces every other
                    // printing mode and the method ends here, so fechaTransmision is never looked
                    // up.
                    General.ImprimirComprobanteConsumoFactura(Numero);
                    return;
                }

                if (!fechaTransmision.HasValue)
                {
                    fechaTransmision = ObtenerFechaTransmision(Numero);
                }

                // The value "1", the value "2" and any unlisted value each make a single General
                // call and ignore the copy settings; only "0" and "3" loop over copies.
                switch (drarolorLogin.ImpresoraFacturaTexto.ToString())
                {
                    // For types "0" and "3", a positive numerocopiasfacturas app setting sets the
                    // number of copies. If it is missing, zero or negative,
                    // drarolorLogin.NumeroCopiasFactura is used instead. A setting that is not a number
                    // throws and the error form is shown. Each constructed object is one printed
                    // copy.
                    case "0":
                        string numerofacturas=ConfigurationManager.AppSettings["numerocopiasfacturas"];
                        if (string.IsNullOrEmpty(numerofacturas))
                        {
                            for (int i = 1; i <= drarolorLogin.NumeroCopiasFactura; i++)
                            {
                                ImprimirFactura _ImprimirFactura = new ImprimirFactura(Numero, fechaTransmision);
                            }
                        }else
                        {
                            // Example: a setting of " 3 " is trimmed to 3 and builds three
                            // objects, while "0" or "-1" falls back to NumeroCopiasFactura.
                            if (int.Parse(numerofacturas.Trim()) > 0)
                            {                            
                                for (int i = 1; i <= int.Parse(numerofacturas.Trim()); i++)
                                {
                                    ImprimirFactura _ImprimirFactura = new ImprimirFactura(Numero, fechaTransmision);
                                }
                                
                            }else
                            {
                                for (int i = 1; i <= drarolorLogin.NumeroCopiasFactura; i++)
                                {
                                    ImprimirFactura _ImprimirFactura = new ImprimirFactura(Numero, fechaTransmision);
                                }
                            }
                        }
                        
                        break;
                    case "1":
                        General.ImprimirFacturaTexto(Numero, "", false);
                        break;
                    case "2":
                        General.ImprimirFacturaPDF(Numero);
                        break;
                    case "3":
                        string numerofacturas1 = ConfigurationManager.AppSettings["numerocopiasfacturas"];
                        if (string.IsNullOrEmpty(numerofacturas1))
                        {
                            for (int i = 1; i <= drarolorLogin.NumeroCopiasFactura; i++)
                            {
                                ImprimirFacturaPequeña _ImprimirFacturaPequeña = new ImprimirFacturaPequeña(Numero, fechaTransmision);
                            }
                        }
                        else
                        {
                            if (int.Parse(numerofacturas1.Trim()) > 0)
                            {
                                for (int i = 1; i <= int.Parse(numerofacturas1.Trim()); i++)
                                {
                                    ImprimirFacturaPequeña _ImprimirFacturaPequeña = new ImprimirFacturaPequeña(Numero, fechaTransmision);
                                }

                            }
                            else
                            {
                                for (int i = 1; i <= drarolorLogin.NumeroCopiasFactura; i++)
                                {
                                    ImprimirFacturaPequeña _ImprimirFacturaPequeña = new ImprimirFacturaPequeña(Numero, fechaTransmision);
                                }
                            }
                        }
                        
                        break;
                    default:
                        General.ImprimirFactura(Numero);
                        break;

                }



            }
            catch (Exception ex)
            {
                frmErrores f = new frmErrores(ex);
                f.BringToFront();
                f.ShowDialog(this);
                f.Dispose();
            }
        } 

        /// <summary>
        /// The date and time the invoice was issued, which its electronic transmission signs; null
        /// when no invoice has that number.
        /// </summary>
        private DateTime? ObtenerFechaTransmision(string Numero)
        {
            using (SELRAZO.AccesoDatos.clsAccesoDatos bd = new SELRAZO.AccesoDatos.clsAccesoDatos())
            {
                // The invoice number is passed as a SQL parameter, and only the first matching row
                // is read.
                DataTable dt = bd.EjecutarQry("SELECT FechaCreacion FROM Facturas1 WHERE Numero = @Numero",
                    new System.Data.SqlClient.SqlParameter("@Numero", Numero));
                // A row whose FechaCreacion is a database null also gives null, so callers get
                // null both for a missing invoice and for a missing date.
                if (dt.Rows.Count == 0 || dt.Rows[0]["FechaCreacion"] == DBNull.Value) return null;
                return Convert.ToDateTime(dt.Rows[0]["FechaCreacion"]);
            }
        }


        /// <summary>
        /// Sends order numero to each comanda printer returned by
        /// clsFacturacion.SeleccionarImpresorasComanda. With no printers it returns before
        /// recording a reprint or marking the order. Rows with an empty printer name are skipped,
        /// and so are printers that clsImpresoras.ComandaEnPantalla reports. A printer whose brand
        /// is "driver", in any letter case, gets an ImprimirComanda object, and every other brand
        /// goes through General.ImprimirComandas. ActualizarImprimirComanda runs only after the
        /// whole loop finishes without an exception.
        /// </summary>
        private void ImprimirComanda(string numero)
        {

            DataTable dtbImpresoras = new DataTable();
            try
            {

                dtbImpresoras = clsFacturacion.SeleccionarImpresorasComanda(numero);
                if (dtbImpresoras.Rows.Count == 0) return;

                // The reprint is recorded before any printing, so it stays stored even if a
                // printer call fails later.
                clsFacturacion.GuardarReimpresion(txtNumero.Text, IdUsuario);

                string NombreImpresora = "";
                string NroOrdenVenta = txtNumero.Text;
                for (int i = 0; i < dtbImpresoras.Rows.Count; i++)
                {
                
                    NombreImpresora = dtbImpresoras.Rows[i]["nombreimpresora"].ToString();

                    if (dtbImpresoras.Rows[i]["nombreimpresora"].ToString() == "")
                    {
                    }
                    else
                    {

                        string strMarca;
                        strMarca = clsImpresoras.MarcaImpresora(NombreImpresora.Trim());

                        if (!clsImpresoras.ComandaEnPantalla(NombreImpresora.Trim()))
                        {
                            switch (strMarca.ToLower())
                            {
                                case "driver":
                                    ImprimirComanda Comanda = new ImprimirComanda(numero, dtbImpresoras.Rows[i]["nombreimpresora"].ToString());
                                    break;
                                default:
                                    
                                    
                                    General.ImprimirComandas(numero, dtbImpresoras.Rows[i]["nombreimpresora"].ToString());
                                    break;

                            }
                        }


                    }
                }

                clsFacturacion.ActualizarImprimirComanda(numero);

            }
            catch (Exception ex)
            {
                frmErrores f = new frmErrores(ex);
                f.BringToFront();
                f.ShowDialog(this);
                f.Dispose();
            }
            finally
            {
                dtbImpresoras.Dispose();
            }

        }  

        /// <summary>
        /// Binds the given detail table to the grid as a ticket on hold and recomputes the totals
        /// from it; errors show the error form.
        /// </summary>
        public void CargarDetalle(DataTable pdtdetalle)
        {
            try
            {
                chkespera.Checked = true;
                grdDetalle.DataSource = pdtdetalle;
                Totalizar();

            }
            catch (Exception ex)
            {
                frmErrores f = new frmErrores(ex);
                f.BringToFront();
                f.ShowDialog(this);
                f.Dispose();
            }
            finally
            {
                pdtdetalle.Dispose();
            }
        }

        /// <summary>
        /// Resets the form for a new sale. It clears the header, detail and subtotal controls and
        /// binds the detail returned for the literal key **NINGUNO**. It then loads customer
        /// 222222222222 and the vendor from the vendedorcontado setting, and recomputes the totals.
        /// Focus then goes to the reference box for the first item.
        /// </summary>
        private void NuevaFactura()
        {
            try
            {
                LimpiarControles();
                LimpiarControlesDetalle();
                LimpiarControlesSubtotales();
                grdDetalle.DataSource = clsFacturacion.SeleccionarDetallePOS("**NINGUNO**");

                txtIdCliente.Text = "222222222222";
                CargarCliente(txtIdCliente.Text);
                // A missing vendedorcontado setting makes ToString throw. The catch then shows the
                // error form, and the later steps, Totalizar included, do not run.
                gIdMesero = ConfigurationManager.AppSettings["vendedorcontado"].ToString();
                cmbVendedor.SelectedValue = gIdMesero;
                

                // Only when the label shows something other than FAMILIAS is IdConsecutivo
                // reloaded for IdCaja and the label set back to its FAMILIAS colors and text.
                if (labelFamilia.Text != "FAMILIAS") //cuando modo_consumo sea igual a 1, me muestra todas la familias
                {
                    IdConsecutivo = clsCajas.SeleccionarConsecutivo(IdCaja);
                    labelFamilia.Appearance.BackColor2 = Color.Black;
                    labelFamilia.Appearance.BackColor = Color.LightSlateGray;
                    labelFamilia.Text = "FAMILIAS";
                }
                // Totalizar runs on the newly bound detail so the Totales_ fields and the total
                // box no longer show the previous sale.
                Totalizar();

                txtCodigoRef.Focus();
                btnTotalizar.Enabled = true;
            }
            catch (Exception ex)
            {
                frmErrores f = new frmErrores(ex);
                f.BringToFront();
                f.ShowDialog(this);
                f.Dispose();
            }
        }

        #endregion

        #region "Documentos"

        /// <summary>
        /// Handles Enter only. An empty box opens the customer search, and cancelling it clears the
        /// box and stops. For a chosen record, PrioridadRegistro is used as the id when set,
        /// otherwise its IdCliente. A typed id is loaded directly. In both paths, a loaded customer
        /// other than 222222222222 whose clsClientes.Saldo is negative gets a message with the
        /// positive amount; for example -50000 is shown as 50000 in currency with no decimals.
        /// </summary>
        private void txtIdCliente_KeyDown(object sender, KeyEventArgs e)
        {
            //* Al presionar Enter se busca o se carga el cliente
            try
            {
                Keys Tecla;
                Tecla = e.KeyData;

                switch (Tecla)
                {
                    case Keys.Enter:
                        if (txtIdCliente.Text.Trim() == "")
                        {
                            drarolorBusquedaClientes f = new drarolorBusquedaClientes("clientes", "Facturación: Búsqueda de clientes");
                            f.ShowDialog();
                            DataRow drRegistroSeleccionado = f.drRegistroSeleccionado;
                            if (drRegistroSeleccionado == null)
                            {
                                txtIdCliente.Text = "";
                                txtIdCliente.Focus();
                                f.Dispose();
                                return;
                            }

                            if(!string.IsNullOrEmpty(f.PrioridadRegistro)) txtIdCliente.Text =  f.PrioridadRegistro; else txtIdCliente.Text = drRegistroSeleccionado["IdCliente"].ToString();

                            
                            if (CargarCliente(txtIdCliente.Text))
                            {
                                //* Muestra un mensaje si tiene un saldo a favor
                                if (txtIdCliente.Text != "222222222222")
                                {
                                    decimal dblSaldo;
                                    dblSaldo = clsClientes.Saldo(txtIdCliente.Text);
                                    if (dblSaldo < 0)
                                    {
                                        drarolorMensaje msj = new drarolorMensaje("El cliente " + txtNombreCliente.Text + " tiene un saldo a favor de " + Math.Abs(dblSaldo).ToString("c0"));
                                        msj.StartPosition = FormStartPosition.CenterScreen;
                                        msj.BringToFront();
                                        msj.ShowDialog();
                                        msj.Dispose();
                                    }

                                }

                            }

                            f.Dispose();
                        }
                        else
                        {
                            if (CargarCliente(txtIdCliente.Text))
                            {
                                //* Muestra un mensaje si tiene un saldo a favor
                                if (txtIdCliente.Text != "222222222222")
                                {
                                    decimal dblSaldo;
                                    dblSaldo = clsClientes.Saldo(txtIdCliente.Text);
                                    if (dblSaldo < 0)
                                    {
                                        drarolorMensaje msj = new drarolorMensaje("El cliente " + txtNombreCliente.Text + " tiene un saldo a favor de " + Math.Abs(dblSaldo).ToString("c0"));
                                        msj.StartPosition = FormStartPosition.CenterScreen;
                                        msj.BringToFront();
                                        msj.ShowDialog();
                                        msj.Dispose();
                                    }

                                }

                                // Only the typed-id path puts focus back and selects the id text
                                // after a successful load.
                                txtIdCliente.Focus();
                                txtIdCliente.SelectAll();
                            }
                            else
                            {
                                // When CargarCliente fails, the typed id is kept and only the name
                                // is cleared, so the user can correct the id in place.
                                string strCliente = txtIdCliente.Text;
                                txtNombreCliente.Text = "";
                                txtIdCliente.Text = strCliente;
                            }
                        }
                        break;


                }

            }
            catch (Exception ex)
            {
                frmErrores f = new frmErrores(ex);
                f.BringToFront();
                f.ShowDialog(this);
                f.Dispose();
            }


        }

        private void txtIdCliente_Enter(object sender, EventArgs e)
        {

            // Stores the name of the field that has focus in the form-wide ControlFoco value.
            ControlFoco = "IdCliente";
        }

        /// <summary>
        /// Opens the customer search from the button. Unlike the Enter path in
        /// txtIdCliente_KeyDown, a cancelled search loads customer 222222222222 instead of leaving
        /// the box empty, and no saldo message is shown.
        /// </summary>
        private void btnConsularClientes_Click(object sender, EventArgs e)
        {
            DataRow drRegistroSeleccionado;
            try
            {

                drarolorBusquedaClientes f = new drarolorBusquedaClientes("clientes", "Facturación: Búsqueda de clientes");
                f.BringToFront();
                f.StartPosition = FormStartPosition.CenterScreen;
                f.ShowDialog();
                drRegistroSeleccionado = f.drRegistroSeleccionado;
                if (drRegistroSeleccionado == null)
                {
                    txtIdCliente.Text = "222222222222";
                    txtIdCliente.Focus();
                    CargarCliente(txtIdCliente.Text);
                    f.Dispose();
                    return;
                }

                if (!string.IsNullOrEmpty(f.PrioridadRegistro)) txtIdCliente.Text = f.PrioridadRegistro; else txtIdCliente.Text = drRegistroSeleccionado["IdCliente"].ToString();
                CargarCliente(txtIdCliente.Text);
                f.Dispose();

            }
            catch (Exception ex)
            {
                frmErrores f = new frmErrores(ex);
                f.BringToFront();
                f.ShowDialog(this);
                f.Dispose();
            }
            finally
            {
                drRegistroSeleccionado = null;
            }

        }
        #endregion

        #region "Escáner y controles del detalle de la factura"
        /// <summary>
        /// Clears and re-enables the reference box and moves focus there, ready for the next code.
        /// </summary>
        private void btnCodigoRefBarra_Click(object sender, EventArgs e)
        {
            txtCodigoRef.Text = "";
            txtCodigoRef.Enabled = true;
            txtCodigoRef.Focus();
        }

        /// <summary>
        /// Handles Enter on the reference box. An empty box opens the reference search for
        /// IdBodega. A selection fills LecturaItems_CodigoRef and the box, and a cancel clears the
        /// box and stops. CargarInfoReferencia then loads the reference. On success the totals are
        /// recomputed. On failure the detail entry controls are cleared, the typed code is put
        /// back, and Totalizar is skipped.
        /// </summary>
        private void txtCodigoRef_KeyDown(object sender, KeyEventArgs e)
        {
            DataRow drRegistroSeleccionado=null;

            try
            {
                Keys Tecla;
                Tecla = e.KeyData;
                switch (Tecla)
                {
                    case Keys.Enter:

                        //*Abre la búsqueda de referencias cuando el cursor está vacío 
                        if (txtCodigoRef.Text.Trim() == "")
                        {

                            drarolorBusqueda f = new drarolorBusqueda("referenciafacturaciontpv", "Facturación POS: Búsqueda de referencias", "", IdBodega);
                            f.ShowDialog();
                            drRegistroSeleccionado = f.drRegistroSeleccionado;
                            f.Dispose();

                            if (drRegistroSeleccionado == null)
                            {
                                txtCodigoRef.Text = "";
                                txtCodigoRef.Focus();
                                return;
                            }
                            LecturaItems_CodigoRef = drRegistroSeleccionado["IdReferencia"].ToString();
                            txtCodigoRef.Text = LecturaItems_CodigoRef;
                        }

                        if (CargarInfoReferencia())
                        {
                        }
                        else
                        {
                            // The code is saved before LimpiarControlesDetalle and written back
                            // afterwards, so the typed code stays in the box after the clear.
                            string strCodigoRef = txtCodigoRef.Text;

                            LimpiarControlesDetalle();
                            txtCodigoRef.Text= strCodigoRef;                            
                            return;

                        }
                        Totalizar();
                        break;
                }

            }
            catch (Exception ex)
            {
                frmErrores f = new frmErrores(ex);
                f.BringToFront();
                f.ShowDialog(this);
                f.Dispose();
            }
            finally
            {
                drRegistroSeleccionado = null;
            }

        }
        #endregion


    }
}
