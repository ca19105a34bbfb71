/*
 * Loads, totals and prints point-of-sale tickets, and handles how the cashier enters the client
 * and items on the form. CargarFactura, CargarDetalle and NuevaFactura each bind a DataTable to
 * grdDetalle and then call Totalizar. Totalizar fills empty cells in every grid row, derives the
 * tax base, discount, taxes and tip into the shared Totales_* fields, and ends in Validar_UVT.
 * ImprimirFactura and ImprimirComanda send a ticket to the output that the login settings or the
 * printer table pick. Every handler catches its own exceptions and shows them in a modal
 * frmErrores.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using Microsoft.Reporting.WinForms;
using DevExpress.XtraEditors;
using DevExpress.XtraPrinting;
using RawPrint;
using DevExpress.XtraGrid.Views.Grid;
using System.Media;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Configuration;
using SELRAZO.ReglasNegocio;

namespace SELRAZO.Formularios
{
    public partial class drarolorFacturacionPosCarniceria : Form
    {
        /// <summary>
        /// Fills the form from the stored ticket Numero. If no header row comes back it returns and
        /// changes nothing. Totalizar runs last because it reads the detail grid and
        /// Totales_PorcentajePropina, and both are set earlier in this method.
        /// </summary>
        public void CargarFactura(string Numero)
        {// 20161101

            DataTable Tabla = new DataTable();
            try
            {
                Tabla = clsFacturacion.SeleccionarTicket(Numero);
                if (Tabla.Rows.Count == 0) return;

                // The detail rows are bound before the header fields, so the grid already holds
                // this ticket when Totalizar runs at the end.
                grdDetalle.DataSource = clsFacturacion.SeleccionarDetallePOS(Numero);

                txtNumero.Text = Tabla.Rows[0]["Numero"].ToString();
                txtIdCliente.Text = Tabla.Rows[0]["Nit"].ToString();

                IdBodega = Tabla.Rows[0]["IdBodega"].ToString();
                txtObservaciones.Text = Tabla.Rows[0]["Observaciones"].ToString();

                // An empty propina or Descuento cell becomes 0 here. Totalizar takes discounts
                // from each row's Descuento column, not from Totales_PorcDescuento.
                Totales_PorcentajePropina = decimal.Parse(Tabla.Rows[0]["propina"].ToString() == "" ? "0" : Tabla.Rows[0]["propina"].ToString());
                Totales_PorcDescuento = decimal.Parse(Tabla.Rows[0]["Descuento"].ToString() == "" ? "0" : Tabla.Rows[0]["Descuento"].ToString());

                gIdMesero = Tabla.Rows[0]["Vendedor"].ToString();
                txtIdMesero.Text = gIdMesero + " - " + clsVendedores.SeleccionarNombres(gIdMesero);
                gIdEstudiante = Tabla.Rows[0]["idestudiante"].ToString();

                // Anulado is parsed as it stands, with no empty-value fallback. Transmitido and
                // rescatada fall back to False.
                chkAnulado.Checked = bool.Parse(Tabla.Rows[0]["Anulado"].ToString());
                // Any loaded ticket is marked as on hold, whatever was stored.
                chkespera.Checked = true;
                chkTrasmitido.Checked = bool.Parse(Tabla.Rows[0]["Transmitido"].ToString() == "" ? "False" : Tabla.Rows[0]["Transmitido"].ToString());
                // An empty cantidadclientes counts as 1 client.
                gCantidadClientes = int.Parse(Tabla.Rows[0]["cantidadclientes"].ToString() == "" ? "1" : Tabla.Rows[0]["cantidadclientes"].ToString());

                CargarCliente(txtIdCliente.Text);

                cmbSede.SelectedValue = Tabla.Rows[0]["idsede"].ToString();

                grescatada = bool.Parse(Tabla.Rows[0]["rescatada"].ToString() == "" ? "False" : Tabla.Rows[0]["rescatada"].ToString());
                dtmFecha = DateTime.Parse(Tabla.Rows[0]["Fecha"].ToString());
                dtmFechaCreacion = DateTime.Parse(Tabla.Rows[0]["FechaCreacion"].ToString());
                dtmFechaVencimiento = DateTime.Parse(Tabla.Rows[0]["FechaVencimiento"].ToString());

                // Item-entry controls are cleared after the header is loaded, so no half-typed
                // item from the previous ticket stays on the form.
                LimpiarControlesLecturaItems();

                //------------------------------PARA MESA
                strCodigoMesa = Tabla.Rows[0]["placa"].ToString().ToUpper();
                lblMesa.Text = clsVehiculos.SeleccionarNombreMesa(strCodigoMesa);
                //---------------------------------

                Totalizar();
            }
            catch (Exception exp)
            {
                frmErrores frm = new frmErrores(exp);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
            finally
            {
                Tabla.Dispose();
            }
        }

        /// <summary>
        /// Recomputes every ticket total from the grid rows and returns the grand total, or 0 after
        /// an error. Each row's Valor is taken as a unit price that includes its taxes. Example:
        /// Valor 11900, IVA 19, Cantidad 2, Descuento 10, no other taxes: base 11900/1.19*2 =
        /// 20000, discounted 18000, discount 2000, IVA 3420. With a 10% tip, the tip is 1800 and
        /// the total is 18000+3420+1800 = 23220.
        /// </summary>
        private decimal Totalizar()
        {// 20180622
            System.Data.DataRow drACalcular;
            DataTable dt = new DataTable();
            try
            {
                decimal dblValor = 0;
                decimal dblCosto = 0;
                decimal dblValorIVA = 0;
                decimal dblTotalIVA = 0;
                decimal dblTotalImpoconsumo = 0;
                decimal dblSumaImpoconsumo = 0;
                decimal dblBaseFactura = 0;
                decimal dblValorDescuento = 0;
                decimal dblTotalDescuento = 0;
                decimal dblTotalAntesDescuento = 0;
                decimal dblTotalFactura = 0;
                decimal dblTotalPropina = 0;
                decimal dblIPC = 0;
                decimal dblUnidades_Vendidas = 0;

                decimal dblIBUA = 0;

                decimal dblICUI = 0;

                // Para los totalizados por iva y para de cada item.
                dt = (DataTable)grdDetalle.DataSource;

                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    drACalcular = dt.Rows[i];
                    // A null row ends the loop, and any rows after it are left out of the totals.
                    if (drACalcular == null) break;

                    // Empty cells are written back into the row with default values. This lets the
                    // decimal.Parse calls below and later readers of the grid treat them as
                    // numbers or flags.
                    if (drACalcular["oculto"].ToString() == "") drACalcular["oculto"] = false;

                    if (drACalcular["Valor"].ToString() == "") drACalcular["Valor"] = "0";

                    if (drACalcular["costo"].ToString() == "") drACalcular["costo"] = "0";
                    if (drACalcular["IVA"].ToString() == "") drACalcular["IVA"] = "0";
                    if (drACalcular["impoconsumo"].ToString() == "") drACalcular["impoconsumo"] = "0";
                    // A row with impoconsumo has its IVA forced to 0, so a row is taxed by one of
                    // the two and never by both.
                    if (decimal.Parse(drACalcular["impoconsumo"].ToString()) > 0) drACalcular["IVA"] = decimal.Parse("0");

                    if (drACalcular["imprimir"].ToString() == "") drACalcular["imprimir"] = false;
                    if (drACalcular["comandaenviada"].ToString() == "") drACalcular["comandaenviada"] = false;

                    if (drACalcular["estado"].ToString() == "") drACalcular["estado"] = "0";

                    if (drACalcular["ipc"].ToString() == "") drACalcular["ipc"] = "0";
                    if (drACalcular["ibua"].ToString() == "") drACalcular["ibua"] = "0";
                    if (drACalcular["icui"].ToString() == "") drACalcular["icui"] = "0";

                    dblValor = dblValor + decimal.Parse(drACalcular["Valor"].ToString());
                    // Per-unit fixed charges (ipc, ibua) are taken out of the price first. The
                    // rest is divided by 1 plus the IVA, impoconsumo and icui rates, then
                    // multiplied by the quantity. An empty Cantidad counts as 1 here.
                    dblBaseFactura = (decimal.Parse(drACalcular["Valor"].ToString()) - decimal.Parse(drACalcular["ipc"].ToString()) - decimal.Parse(drACalcular["ibua"].ToString()))
                        / ((decimal.Parse(drACalcular["IVA"].ToString() == "" ? "0" : drACalcular["IVA"].ToString()) / 100M)
                        + (decimal.Parse(drACalcular["impoconsumo"].ToString() == "" ? "0" : drACalcular["impoconsumo"].ToString()) / 100M)
                        + (decimal.Parse(drACalcular["icui"].ToString() == "" ? "0" : drACalcular["icui"].ToString()) / 100M)
                        + 1M)
                        * decimal.Parse(drACalcular["Cantidad"].ToString() == "" ? "1" : drACalcular["Cantidad"].ToString());
                    // This is base*(1 - Descuento/100): the row base after its own percentage
                    // discount. A Descuento of 100 gives 0.
                    dblValorDescuento = ((-1M * dblBaseFactura) * (decimal.Parse(drACalcular["Descuento"].ToString())) / 100M) + dblBaseFactura;
                    dblTotalAntesDescuento = dblTotalAntesDescuento + dblValorDescuento;
                    dblTotalDescuento = dblTotalDescuento + (dblBaseFactura - dblValorDescuento);
                    // IVA, impoconsumo and icui are all charged on the discounted base, not the
                    // listed price.
                    dblValorIVA = dblValorDescuento
                        * (decimal.Parse(drACalcular["IVA"].ToString() == "" ? "0" : drACalcular["IVA"].ToString()) / 100M);
                    dblTotalIVA = dblTotalIVA + dblValorIVA;
                    dblTotalImpoconsumo = dblValorDescuento
                        * (decimal.Parse(drACalcular["impoconsumo"].ToString() == "" ? "0" : drACalcular["impoconsumo"].ToString()) / 100M);
                    dblSumaImpoconsumo = dblSumaImpoconsumo + dblTotalImpoconsumo;
                    dblICUI = dblICUI + (dblValorDescuento
                        * (decimal.Parse(drACalcular["icui"].ToString() == "" ? "0" : drACalcular["icui"].ToString()) / 100M));

                    // IBUA and IPC are fixed amounts per unit, so they are added as quantity times
                    // the cell value and are not discounted.
                    dblIBUA = dblIBUA + (decimal.Parse(drACalcular["Cantidad"].ToString()) * decimal.Parse(drACalcular["ibua"].ToString()));
                    dblIPC = dblIPC + (decimal.Parse(drACalcular["Cantidad"].ToString()) * decimal.Parse(drACalcular["ipc"].ToString()));

                    dblCosto = dblCosto + decimal.Parse(drACalcular["Valor"].ToString()) * decimal.Parse(drACalcular["Cantidad"].ToString());

                    if (drACalcular["SubTotal"].ToString() == "") drACalcular["SubTotal"] = "0";
                    // SubTotal shows the gross line amount, Valor times Cantidad, taxes included
                    // and before any discount.
                    drACalcular["SubTotal"] = decimal.Parse(drACalcular["Valor"].ToString()) * decimal.Parse(drACalcular["Cantidad"].ToString());
                    dblTotalFactura = dblTotalFactura + dblBaseFactura;
                    dblUnidades_Vendidas = dblUnidades_Vendidas + decimal.Parse(drACalcular["Cantidad"].ToString());
                }

                // Rounding away from zero to whole units happens only on the totals, never per
                // row. Small per-row fractions can therefore add up before rounding.
                dblTotalAntesDescuento = Math.Round(dblTotalAntesDescuento, MidpointRounding.AwayFromZero);
                dblTotalFactura = Math.Round(dblTotalFactura, MidpointRounding.AwayFromZero);
                dblTotalDescuento = Math.Round(dblTotalDescuento, MidpointRounding.AwayFromZero);
                dblTotalIVA = Math.Round(dblTotalIVA, MidpointRounding.AwayFromZero);
                dblSumaImpoconsumo = Math.Round(dblSumaImpoconsumo, MidpointRounding.AwayFromZero);
                dblIBUA = Math.Round(dblIBUA, MidpointRounding.AwayFromZero);
                dblICUI = Math.Round(dblICUI, MidpointRounding.AwayFromZero);
                Totales_IPC = Math.Round(dblIPC, MidpointRounding.AwayFromZero);
                Totales_TotalUnidades = dblUnidades_Vendidas;
                // Totales_TotalAntesDescuento receives the sum of bases before discount
                // (dblTotalFactura). The grand total below uses dblTotalAntesDescuento, which
                // holds the discounted bases.
                Totales_TotalAntesDescuento = dblTotalFactura;
                Totales_TotalDescuento = dblTotalDescuento;
                Totales_ValorIVA = dblTotalIVA;
                Totales_TotalImpoconsumo = dblSumaImpoconsumo;
                Totales_ICUI = dblICUI;
                Totales_IBUA = dblIBUA;

                // The tip is a percentage of base minus discount. With the example's 20000 base
                // and 2000 discount at 10%, the tip is 1800.
                dblTotalPropina = (dblTotalFactura - dblTotalDescuento) * (Totales_PorcentajePropina / 100);
                dblTotalPropina = Math.Round(dblTotalPropina, MidpointRounding.AwayFromZero);
                Totales_TotalPropina = dblTotalPropina;
                // Grand total = discounted base + IVA + impoconsumo + tip + IPC + ICUI + IBUA,
                // each already rounded.
                Totales_TotalFactura = dblTotalAntesDescuento + Totales_ValorIVA + Totales_TotalImpoconsumo + dblTotalPropina + Totales_IPC + Totales_ICUI + Totales_IBUA;
                // "c0" formats the total as currency with no decimals, in the current culture.
                txtTotalFacturaDoc.Text = Totales_TotalFactura.ToString("c0");
                // Runs after Totales_TotalFactura is set, because Validar_UVT compares that field.
                Validar_UVT();
                return Totales_TotalFactura;
            }
            catch (Exception exp)
            {
                frmErrores frm = new frmErrores(exp);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
                return 0;
            }
            finally
            {
                drACalcular = null;
                dt.Dispose();
            }
        }

        /// <summary>
        /// Shows the electronic-invoice reminder once, when the total first reaches uvt_ventaspos.
        /// Later recalculations stay silent while the total remains at or above the threshold.
        /// Dropping below it resets mensajemostrado_uvt, so crossing again shows the message again.
        /// A threshold of 0 or less turns the check off and leaves the flag untouched.
        /// </summary>
        private void Validar_UVT()
        {
            if (uvt_ventaspos > 0)
            {
                if (Totales_TotalFactura >= uvt_ventaspos)
                {
                    if (!mensajemostrado_uvt)
                    {
                        drarolorMensaje frm = new drarolorMensaje("Señor usuario por favor recuerde hacer su factura electrónica");
                        frm.StartPosition = FormStartPosition.CenterParent;
                        frm.BringToFront();
                        frm.ShowDialog();
                        frm.Dispose();
                    }
                    mensajemostrado_uvt = true;
                }
                else mensajemostrado_uvt = false;
            }
        }

        /// <summary>
        /// Prints ticket Numero in the format chosen by drarolorLogin.ImpresoraFacturaTexto. An
        /// empty number does nothing. Any failure is shown in frmErrores, and printing stops there.
        /// </summary>
        private void ImprimirFactura(string Numero, bool facturanueva)
        {
            try
            {
                if (Numero == "") return;

                // General.AbirCajonMonedero is called only for newly created tickets, not for
                // reprints.
                if (facturanueva)
                {
                    General.AbirCajonMonedero();
                }

                // Mode "0" prints once per copy. The numerocopiasfacturas app setting, when
                // present and positive, overrides drarolorLogin.NumeroCopiasFactura. A non-numeric
                // setting throws and nothing is printed.
                switch (drarolorLogin.ImpresoraFacturaTexto)
                {
                    case "0":
                        string numerocopiasfacturas = ConfigurationManager.AppSettings["numerocopiasfacturas"];
                        if (!string.IsNullOrEmpty(numerocopiasfacturas) && int.Parse(numerocopiasfacturas.Trim()) > 0)
                        {
                            for (int i = 1; i <= int.Parse(numerocopiasfacturas.Trim()); i++)
                            {
                                // Only the constructor is run, and the instance is not kept, so
                                // each pass of the loop is one copy.
                                ImprimirFactura objfactura = new ImprimirFactura(Numero);
                            }
                        }
                        else
                        {
                            for (int i = 1; i <= drarolorLogin.NumeroCopiasFactura; i++)
                            {
                                ImprimirFactura objfactura = new ImprimirFactura(Numero);
                            }
                        }
                        break;
                    // Modes "1", "2" and "3" each make one General call with no copy loop. Any
                    // other value falls to General.ImprimirFactura.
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

            }
            catch (Exception exp)
            {
                frmErrores frm = new frmErrores(exp);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
        }

        /// <summary>
        /// Sends a ticket's kitchen orders to each printer that
        /// clsFacturacion.SeleccionarImpresorasComanda returns for it. With no rows it returns
        /// before recording the reprint or marking the orders as printed.
        /// </summary>
        private void ImprimirComanda(string numero)
        {
            DataTable Tabla = new DataTable();
            try
            {
                Tabla = clsFacturacion.SeleccionarImpresorasComanda(numero);
                if (Tabla.Rows.Count == 0) return;
                // The reprint is recorded against txtNumero.Text, the ticket shown on the form,
                // not the numero argument.
                clsFacturacion.GuardarReimpresion(txtNumero.Text, IdUsuario);

                string impresora = "";

                for (int i = 0; i < Tabla.Rows.Count; i++)
                {
                    impresora = Tabla.Rows[i]["nombreimpresora"].ToString();
                    // Rows with no printer name are skipped.
                    if (Tabla.Rows[i]["nombreimpresora"].ToString() == "") continue;

                    bool nuevaimpresion = clsImpresoras.ComandaEnPantalla(impresora.Trim());
                    // Printers for which ComandaEnPantalla is true get nothing printed here.
                    if (nuevaimpresion) continue;

                    string marcaimpresora = clsImpresoras.MarcaImpresora(impresora.Trim());
                    // The brand check ignores case. Only "driver" uses the ImprimirComanda class,
                    // and every other brand or an empty brand goes through
                    // General.ImprimirComandas.
                    switch (marcaimpresora.ToLower())
                    {
                        case "driver":
                            ImprimirComanda objcomanda = new ImprimirComanda(numero, Tabla.Rows[i]["nombreimpresora"].ToString());
                            break;
                        default:
                            General.ImprimirComandas(numero, Tabla.Rows[i]["nombreimpresora"].ToString());
                            break;
                    }

                }

                // Orders are marked as printed only after the loop ends. An exception partway
                // through skips this update.
                clsFacturacion.ActualizarImprimirComanda(numero);
            }
            catch (Exception exp)
            {
                frmErrores frm = new frmErrores(exp);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
            finally
            {
                Tabla.Dispose();
            }
        }

        /// <summary>
        /// Replaces the grid with the given detail rows, marks the ticket as on hold and
        /// recalculates the totals.
        /// </summary>
        public void CargarDetalle(DataTable pdtdetalle)
        {
            try
            {
                chkespera.Checked = true;
                grdDetalle.DataSource = pdtdetalle;
                Totalizar();
            }
            catch (Exception exp)
            {
                frmErrores frm = new frmErrores(exp);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
            finally
            {
                pdtdetalle.Dispose();
            }
        }

        /// <summary>
        /// Resets the form to an empty ticket for the default client 222222222222 and the vendor
        /// from the vendedorcontado app setting. If that setting is missing, the .ToString() call
        /// throws and frmErrores shows the error.
        /// </summary>
        private void NuevaFactura()
        {// 20161102
            try
            {

                LimpiarControles();
                LimpiarControlesDetalle();
                LimpiarControlesSubtotales();
                // Binding the result of a lookup on the marker number, rather than leaving the
                // grid unbound, gives Totalizar the DataTable it casts DataSource to.
                grdDetalle.DataSource = clsFacturacion.SeleccionarDetallePOS("**NINGUNO**");
                txtIdCliente.Text = "222222222222";

                CargarCliente(txtIdCliente.Text);

                gIdMesero = ConfigurationManager.AppSettings["vendedorcontado"].ToString();
                txtIdMesero.Text = gIdMesero + " - " + clsVendedores.SeleccionarNombres(gIdMesero);
                // The cash-register consecutive is reloaded from IdCaja only when the family label
                // has been changed from "FAMILIAS". Resetting the label here means the next
                // NuevaFactura skips the reload.
                if (labelFamilia.Text != "FAMILIAS")
                {
                    IdConsecutivo = clsCajas.SeleccionarConsecutivo(IdCaja);
                    labelFamilia.Appearance.BackColor2 = System.Drawing.Color.Black;
                    labelFamilia.Appearance.BackColor = System.Drawing.Color.LightSlateGray;
                    labelFamilia.Text = "FAMILIAS";
                }

                Totalizar();
                txtCodigoRef.Focus();

                // Totalizing is enabled again for the new ticket.
                btnTotalizar.Enabled = true;
            }
            catch (Exception exp)
            {
                frmErrores frm = new frmErrores(exp);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
        }

        /// <summary>
        /// Acts only on Enter. An empty box opens the client search. Any other text is loaded
        /// directly. When the client is found and is not 222222222222, a negative balance from
        /// clsClientes.Saldo is announced as credit in the client's favor: -50000 is shown as 50000
        /// in "c0" format.
        /// </summary>
        private void txtIdCliente_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                Keys tecla = e.KeyData;
                if (tecla != Keys.Enter) return;

                if (txtIdCliente.Text.Trim() == "")
                {
                    drarolorBusquedaClientes frmb = new drarolorBusquedaClientes("clientes"
                        , "Facturación: Búsqueda de clientes");
                    frmb.ShowDialog();
                    System.Data.DataRow drc = frmb.drRegistroSeleccionado;
                    // Cancelling the search clears the box and returns without loading any client.
                    if (drc == null)
                    {
                        txtIdCliente.Text = "";
                        txtIdCliente.Focus();
                        frmb.Dispose();
                        return;
                    }

                    // A non-empty PrioridadRegistro from the search form takes precedence over the
                    // row's IdCliente.
                    if (!string.IsNullOrEmpty(frmb.PrioridadRegistro)) txtIdCliente.Text = frmb.PrioridadRegistro;
                    else txtIdCliente.Text = drc["IdCliente"].ToString();

                    if (CargarCliente(txtIdCliente.Text))
                    {
                        if (txtIdCliente.Text != "222222222222")
                        {
                            decimal saldofavor = clsClientes.Saldo(txtIdCliente.Text);
                            if (saldofavor < 0)
                            {
                                drarolorMensaje frmm = new drarolorMensaje("El cliente " + txtNombreCliente.Text + " tiene un saldo a favor de " + Math.Abs(saldofavor).ToString("c0"));
                                frmm.StartPosition = FormStartPosition.CenterScreen;
                                frmm.BringToFront();
                                frmm.ShowDialog();
                                frmm.Dispose();
                            }
                        }
                    }
                    frmb.Dispose();
                    return;
                }

                if (CargarCliente(txtIdCliente.Text))
                {
                    if (txtIdCliente.Text != "222222222222")
                    {
                        decimal saldofavor = clsClientes.Saldo(txtIdCliente.Text);
                        if (saldofavor < 0)
                        {
                            drarolorMensaje frmm = new drarolorMensaje("El cliente " + txtNombreCliente.Text + " tiene un saldo a favor de " + Math.Abs(saldofavor).ToString("c0"));
                            frmm.StartPosition = FormStartPosition.CenterScreen;
                            frmm.BringToFront();
                            frmm.ShowDialog();
                            frmm.Dispose();
                        }
                    }
                    // On success the code stays selected, so the next typed code replaces it.
                    txtIdCliente.Focus();
                    txtIdCliente.SelectAll();
                }
                else
                {
                    // The typed code is saved and put back around clearing the name, so the box
                    // still holds the unmatched code.
                    string tmpCodigo = txtIdCliente.Text;
                    txtNombreCliente.Text = "";
                    txtIdCliente.Text = tmpCodigo;
                }
            }
            catch (Exception exp)
            {
                frmErrores frm = new frmErrores(exp);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
        }

        private void txtIdCliente_Enter(object sender, EventArgs e)
        {
            ControlFoco = "IdCliente";
        }

        /// <summary>
        /// Unlike the Enter handler, cancelling this search falls back to client 222222222222, and
        /// no balance message is ever shown.
        /// </summary>
        private void btnConsularClientes_Click(object sender, EventArgs e)
        {
            System.Data.DataRow drc;
            try
            {
                drarolorBusquedaClientes frmb = new drarolorBusquedaClientes("clientes"
                    , "Facturación: Búsqueda de clientes");
                frmb.BringToFront();
                frmb.StartPosition = FormStartPosition.CenterScreen;
                frmb.ShowDialog();
                drc = frmb.drRegistroSeleccionado;
                if (drc == null)
                {
                    txtIdCliente.Text = "222222222222";
                    txtIdCliente.Focus();
                    CargarCliente(txtIdCliente.Text);
                    frmb.Dispose();
                    return;
                }

                // A non-empty PrioridadRegistro wins over the IdCliente column, as in
                // txtIdCliente_KeyDown.
                if (!string.IsNullOrEmpty(frmb.PrioridadRegistro)) txtIdCliente.Text = frmb.PrioridadRegistro;
                else txtIdCliente.Text = drc["IdCliente"].ToString();

                CargarCliente(txtIdCliente.Text);
                frmb.Dispose();
            }
            catch (Exception exp)
            {
                frmErrores frm = new frmErrores(exp);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
            finally
            {
                drc = null;
            }
        }

        /// <summary>
        /// Clears and enables the reference box for the next item and sets the entry mode to
        /// "estandar".
        /// </summary>
        private void btnCodigoRefBarra_Click(object sender, EventArgs e)
        {
            txtCodigoRef.Text = "";
            txtCodigoRef.Enabled = true;
            txtCodigoRef.Focus();
            focus_ingreso = "estandar";
        }

        /// <summary>
        /// Acts only on Enter. An empty box opens a reference search filtered by IdBodega and puts
        /// the chosen IdReferencia in the box. CargarInfoReferencia then handles the code, and the
        /// totals are recalculated only when it returns true.
        /// </summary>
        private void txtCodigoRef_KeyDown(object sender, KeyEventArgs e)
        {
            System.Data.DataRow drb;
            try
            {
                Keys tecla = e.KeyData;
                if (tecla != Keys.Enter) return;
                focus_ingreso = "estandar";

                if (txtCodigoRef.Text.Trim() == "")
                {
                    drarolorBusqueda frmb = new drarolorBusqueda("referenciafacturaciontpv"
                        , "Facturación POS: Búsqueda de referencias", "", IdBodega);
                    frmb.ShowDialog();
                    // The selected row is read before the search form is disposed, and the local
                    // reference to it is still used afterwards.
                    drb = frmb.drRegistroSeleccionado;
                    frmb.Dispose();
                    if (drb == null)
                    {
                        txtCodigoRef.Text = "";
                        txtCodigoRef.Focus();
                        return;
                    }

                    LecturaItems_CodigoRef = drb["IdReferencia"].ToString();
                    txtCodigoRef.Text = LecturaItems_CodigoRef;
                }

                if (CargarInfoReferencia())
                {
                }
                else
                {
                    // When the reference is not accepted, the detail entry controls are cleared
                    // but the typed reference is kept, and Totalizar is skipped.
                    string strReferencia = txtCodigoRef.Text;
                    LimpiarControlesDetalle();
                    txtCodigoRef.Text = strReferencia;
                    return;
                }
                Totalizar();
            }
            catch (Exception exp)
            {
                frmErrores frm = new frmErrores(exp);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
            finally
            {
                drb = null;
            }
        }
    }

}
