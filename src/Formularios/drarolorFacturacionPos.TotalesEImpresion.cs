using System;
using System.Data;
using System.Configuration;
using System.Drawing;
using System.Windows.Forms;
using SELRAZO.ReglasNegocio;

namespace SELRAZO.Formularios
{
    public partial class drarolorFacturacionPos : Form
    {
        #region Totalizar
        private decimal Totalizar()
        {
            DataRow dr = null;
            DataTable dt = new DataTable();
            try
            {
                decimal totalAntesDescuento = 0;
                decimal pdecSubTotal = 0;
                decimal totalValorDescuiento = 0;
                decimal subtotalAntesDescuento = 0;
                decimal subtotalImpuesto = 0;
                decimal totalImpuesto = 0;

                decimal subtotalImpoconsumo = 0;
                decimal totalImpoconsumo = 0;

                decimal totalIpc = 0;
                decimal subtotalIpc = 0;

                decimal totalIbua = 0;
                decimal subtotalIbua = 0;

                decimal totalIcui = 0;
                decimal subtotalIcui = 0;

                decimal totalUnidades = 0;
                decimal totalett = 0;
                decimal totett = 0;

                dt = (DataTable)grdDetalle.DataSource;
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    dr = dt.Rows[i];
                    if (dr == null)
                        break;

                    // Empty cells are filled with defaults before any decimal.Parse. Without this,
                    // Parse throws on an empty string and the whole sale totals to 0 through the
                    // catch. Descuento and Cantidad get no default, so an empty value there still
                    // throws.
                    if (dr["oculto"].ToString() == "")
                        dr["oculto"] = false;

                    if (dr["Valor"].ToString() == "")
                        dr["Valor"] = "0";

                    if (dr["costo"].ToString() == "")
                        dr["costo"] = "0";

                    if (dr["IVA"].ToString() == "")
                        dr["IVA"] = "0";

                    if (dr["impoconsumo"].ToString() == "")
                        dr["impoconsumo"] = "0";

                    // A row with impoconsumo above zero has its IVA forced to 0, so a line never
                    // carries both rates. This step must run before the base division and the IVA
                    // sum below.
                    if (decimal.Parse(dr["impoconsumo"].ToString()) > 0)
                        dr["IVA"] = decimal.Parse("0");

                    if (dr["imprimir"].ToString() == "")
                        dr["imprimir"] = false;

                    if (dr["comandaenviada"].ToString() == "")
                        dr["comandaenviada"] = false;

                    if (dr["estado"].ToString() == "")
                        dr["estado"] = "0";

                    if (dr["ipc"].ToString() == "")
                        dr["ipc"] = "0";

                    if (dr["ibua"].ToString() == "")
                        dr["ibua"] = "0";

                    if (dr["icui"].ToString() == "")
                        dr["icui"] = "0";

                    decimal ValorUnidades = decimal.Parse(dr["Valor"].ToString());
                    decimal dblPorceDesc = decimal.Parse(dr["Descuento"].ToString());
                    decimal ValorUnitarioDescuento = (ValorUnidades * (1 - (dblPorceDesc / 100)));

                    // Each row's Valor is treated as a tax-inclusive unit price. After the
                    // discount, the per-unit ipc and ibua amounts are taken off, and the rest is
                    // divided by one plus the IVA, impoconsumo and icui rates to get the base.
                    // Example: Valor 11900, 0% discount, IVA 19, others 0, Cantidad 2 gives (11900
                    // / 1.19) * 2 = 20000.
                    subtotalAntesDescuento = ((ValorUnitarioDescuento - decimal.Parse(dr["ipc"].ToString()) - decimal.Parse(dr["ibua"].ToString())) / ((decimal.Parse(dr["IVA"].ToString()) / 100) + (decimal.Parse(dr["impoconsumo"].ToString()) / 100) + (decimal.Parse(dr["icui"].ToString()) / 100) + 1)) * decimal.Parse(dr["Cantidad"].ToString());
                    pdecSubTotal = subtotalAntesDescuento;
                    totett = totett + pdecSubTotal;
                    // The discount is the gap between the list price and the discounted price,
                    // times quantity. Example: Valor 10000, Descuento 10, Cantidad 3 gives 1000 *
                    // 3 = 3000.
                    totalValorDescuiento += (ValorUnidades - ValorUnitarioDescuento) * decimal.Parse(dr["Cantidad"].ToString());

                    // IVA, impoconsumo and icui are percentages of the pre-tax base. ibua and ipc,
                    // below, are fixed amounts per unit multiplied by Cantidad.
                    subtotalImpuesto = pdecSubTotal * (decimal.Parse(dr["IVA"].ToString())/100);
                    totalImpuesto += subtotalImpuesto;

                    subtotalImpoconsumo = pdecSubTotal * (decimal.Parse(dr["impoconsumo"].ToString())/100);
                    totalImpoconsumo += subtotalImpoconsumo;

                    subtotalIcui = pdecSubTotal * (decimal.Parse(dr["icui"].ToString()) / 100);
                    totalIcui += subtotalIcui;


                    subtotalIbua = decimal.Parse(dr["Cantidad"].ToString()) * decimal.Parse(dr["ibua"].ToString());
                    totalIbua += subtotalIbua;

                    subtotalIpc = decimal.Parse(dr["Cantidad"].ToString()) * decimal.Parse(dr["ipc"].ToString());
                    totalIpc += subtotalIpc;

                    totalAntesDescuento = totalAntesDescuento + (ValorUnitarioDescuento * decimal.Parse(dr["Cantidad"].ToString()));

                    if (dr["SubTotal"].ToString() == "")
                        dr["SubTotal"] = "0";

                    // SubTotal shown on the row is the tax-inclusive discounted price times
                    // quantity, not the pre-tax base added to totett.
                    dr["SubTotal"] = (ValorUnitarioDescuento * decimal.Parse(dr["Cantidad"].ToString()));
                    totalett = totalett + subtotalAntesDescuento; 
                    totalUnidades += decimal.Parse(dr["Cantidad"].ToString());
                }
                // Each total is rounded once here to whole units, with halves going away from
                // zero. Individual rows are not rounded, so small fractions add up before
                // rounding. Example: 1234.5 becomes 1235.
                totalett = Math.Round(totalett, MidpointRounding.AwayFromZero);

                totett = Math.Round(totett, MidpointRounding.AwayFromZero);

                totalValorDescuiento = Math.Round(totalValorDescuiento, MidpointRounding.AwayFromZero);
                totalImpuesto = Math.Round(totalImpuesto, MidpointRounding.AwayFromZero);
                totalImpoconsumo = Math.Round(totalImpoconsumo, MidpointRounding.AwayFromZero);
                totalIbua = Math.Round(totalIbua, MidpointRounding.AwayFromZero);
                totalIcui = Math.Round(totalIcui, MidpointRounding.AwayFromZero);

                txtTotalIPC.EditValue = Math.Round(totalIpc, MidpointRounding.AwayFromZero);
                txtTotalUnidades.EditValue = totalUnidades;
                txtTotalAntesDescuento.EditValue = totalett;
                txtTotalDescuento.EditValue = totalValorDescuiento;
                txtValorIVA.EditValue = totalImpuesto;
                txtTotalICUI.EditValue = totalIcui;
                txtTotalIBUA.EditValue = totalIbua;
                txtTotalImpoconsumo.EditValue = totalImpoconsumo;

                // The tip is a percentage of the rounded pre-tax total, rounded to 2 decimals.
                // Because the base is already net of the discount, the discount is not taken off
                // again here. Example: totalett 20000, discount 0,
                // 10% gives 2000.00.
                Totales_TotalPropina = totalett * (Totales_PorcentajePropina / 100);
                Totales_TotalPropina = Math.Round(Totales_TotalPropina, 2);

                // The invoice total is the pre-tax base plus every tax plus the tip. The discount
                // is not subtracted again because the base is already discounted. ipc is rounded
                // here separately because totalIpc itself was never reassigned rounded.
                txtTotalFactura.EditValue = totett + totalImpuesto + totalImpoconsumo + Totales_TotalPropina + Math.Round(totalIpc, MidpointRounding.AwayFromZero) + totalIcui + totalIbua;

                // This must run after the text boxes are filled, since Validar_UVT reads them back
                // from the controls.
                Validar_UVT();

                // The total is read back from the control, so the caller gets the same value that
                // is on screen. Any exception shows the error form and returns 0.
                return decimal.Parse(txtTotalFactura.EditValue.ToString());
            }
            catch (Exception ex)
            {
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
                return 0;
            }
            finally
            {
                dr = null;
                // The grid's DataSource table is disposed here after every total, while the grid
                // still references it.
                dt.Dispose();
            }
        }

        /// <summary>
        /// Recuerda hacer la factura electrónica cuando la venta supera el tope configurado
        /// </summary>
        private void Validar_UVT()
        {
            if (uvt_ventaspos > 0)
            {
                // The sale amount compared with the threshold is the shown pre-tax total minus the
                // discount. A threshold of 0 or less turns the reminder off.
                if (decimal.Parse(txtTotalAntesDescuento.EditValue.ToString()) - decimal.Parse(txtTotalDescuento.EditValue.ToString()) >= uvt_ventaspos)
                {
                    //El mensaje se muestra una sola vez mientras la venta siga sobre el tope
                    if (!mensajemostrado_uvt)
                    {
                        drarolorMensaje umensaje = new drarolorMensaje("Señor usuario por favor recuerde hacer su factura electrónica");
                        umensaje.StartPosition = FormStartPosition.CenterParent;
                        umensaje.BringToFront();
                        umensaje.ShowDialog();
                        umensaje.Dispose();
                    }
                    // The flag stays true while the sale remains at or above the threshold, so
                    // recalculating does not show the reminder again. Dropping below the threshold
                    // resets it, so going back above shows it once more.
                    mensajemostrado_uvt = true;
                }
                else
                    mensajemostrado_uvt = false;
            }
        }
        #endregion

        #region Impresión de Factura y Comandas
        /// <summary>
        /// Date and time the electronic invoice was sent to the DIAN, printed as its date of issue;
        /// null when the invoice was not transmitted.
        /// </summary>
        private DateTime? ObtenerFechaTransmision(string Numero)
        {
            using (SELRAZO.AccesoDatos.clsAccesoDatos datos = new SELRAZO.AccesoDatos.clsAccesoDatos())
            {
                DataTable dt = datos.EjecutarQry(@"select top 1 fechatransmitido from fe_documentos
                                                   where documento=@numero and transmitido=1 and fechatransmitido is not null",
                                                 new System.Data.SqlClient.SqlParameter("numero", Numero));
                if (dt.Rows.Count == 0) return null;
                return Convert.ToDateTime(dt.Rows[0]["fechatransmitido"]);
            }
        }

        /// <summary>
        /// Método para imprimir la factura
        /// </summary>
        /// <param name="Numero">Numero de la factura a imprimir</param>
        private void ImprimirFactura(string Numero, bool facturanueva, DateTime? fechaTransmision = null)
        {
            try
            {
                // An empty number prints nothing and does not open the cash drawer.
                if (Numero == "")
                    return;

                // The cash drawer opens only for a new invoice, never for a reprint, and before
                // any printing happens.
                if (facturanueva)
                    General.AbirCajonMonedero();

                // When consumption receipts are configured, only that receipt is printed, and the
                // printer type choice below is skipped.
                if (imprimecomprobantedeconsumo == "1")
                {
                    General.ImprimirComprobanteConsumoFactura(Numero);
                    return;
                }

                // A transmission date passed in by the caller is used as is; otherwise it is
                // looked up by invoice number.
                if (!fechaTransmision.HasValue)
                {
                    fechaTransmision = ObtenerFechaTransmision(Numero);
                }

                #region Pendientes Facturas
                //Metodo segun el tipo de impresora seleccionado
                switch (drarolorLogin.ImpresoraFacturaTexto)
                {
                    //Impresión estándar
                    case "0":

                        //Imprime la factura segun el numero de veces que esté configurado en el appSettings (si esta vacio
                        //imprime el numero de veces que se configuró en la caja a la que pertenece)
                        string copiasfacturas = ConfigurationManager.AppSettings["numerocopiasfacturas"];

                        // The appSettings copy count overrides the cash register's count only when
                        // it is a positive integer. Empty or zero falls back to
                        // drarolorLogin.NumeroCopiasFactura. A non-numeric value makes int.Parse throw,
                        // which shows the error form and prints no copies.
                        if (!string.IsNullOrEmpty(copiasfacturas))
                        {
                            if (int.Parse(copiasfacturas.Trim()) > 0)
                            {
                                //Si hubo llena la app Settings se imprime
                                for (int i = 1; i <= int.Parse(copiasfacturas.Trim()); i++)
                                {
                                    //la dll de impresión
                                    ImprimirFactura impFacturaEstandar = new ImprimirFactura(Numero, fechaTransmision);
                                }
                            }
                            else
                            {
                                //Si no hubo llena la app Settings imprime
                                for (int i = 1; i <= drarolorLogin.NumeroCopiasFactura; i++)
                                {
                                    //la dll de impresión
                                    ImprimirFactura impFacturaEstandar = new ImprimirFactura(Numero, fechaTransmision);
                                }
                            }
                        }
                        else
                        {
                            // Each construction of ImprimirFactura prints one copy, so the loop
                            // count is the number of copies.
                            for (int i = 1; i <= drarolorLogin.NumeroCopiasFactura; i++)
                            {
                                //la dll de impresión
                                ImprimirFactura impFacturaEstandar = new ImprimirFactura(Numero, fechaTransmision);
                            }
                        }

                        break;

                    //Solo texto
                    case "1":

                        //Imprime solo la primera parte de la factura
                        General.ImprimirFacturaTexto(Numero,"", false);

                        break;

                    //Imprime en PDF
                    case "2":

                        General.ImprimirFacturaPDF(Numero);

                        break;

                    //Impresora térmica
                    case "3":

                        //Imprime la factura segun el numero de veces que esté configurado en el appSettings (si esta vacio
                        //imprime el numero de veces que se configuró en la caja a la que pertenece)
                        string copiasfacturaspequeña = ConfigurationManager.AppSettings["numerocopiasfacturas"];

                        // This uses the same copy-count rule as standard printing, applied to the
                        // small-format thermal layout.
                        if (!string.IsNullOrEmpty(copiasfacturaspequeña))
                        {
                            if (int.Parse(copiasfacturaspequeña.Trim()) > 0)
                            {
                                for (int i = 1; i <= int.Parse(copiasfacturaspequeña.Trim()); i++)
                                {
                                    //la dll de impresión
                                    ImprimirFacturaPequeña impFacturaPequeña = new ImprimirFacturaPequeña(Numero, fechaTransmision);
                                }
                            }
                            else
                            {
                                for (int i = 1; i <= drarolorLogin.NumeroCopiasFactura; i++)
                                {
                                    //la dll de impresión
                                    ImprimirFacturaPequeña impFacturaPequeña = new ImprimirFacturaPequeña(Numero, fechaTransmision);
                                }
                            }
                        }
                        else
                        {
                            for (int i = 1; i <= drarolorLogin.NumeroCopiasFactura; i++)
                            {
                                //la dll de impresión
                                ImprimirFacturaPequeña impFacturaPequeña = new ImprimirFacturaPequeña(Numero, fechaTransmision);
                            }
                        }

                        break;

                    // Any printer type other than 0 to 3 uses the general invoice printing
                    // routine.
                    default:

                        General.ImprimirFactura(Numero);

                        break;

                }
                #endregion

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
        /// Método para imprimir las comandas
        /// </summary>
        /// <param name="numero">Numero de la factura a imprimir</param>
        private void ImprimirComanda(string numero)
        {
            DataTable dt = new DataTable();
            try
            {
                dt = clsFacturacion.SeleccionarImpresorasComanda(numero);
                // If there are no kitchen printers for this invoice, it returns without logging a
                // reprint or marking the order as printed.
                if (dt.Rows.Count == 0)
                    return;
                //Registro de la reimpresión de comandas
                clsFacturacion.GuardarReimpresion(txtNumero.Text, IdUsuario);
                string impresora = "";

                //For para leer las impresoras donde se van a imprimir las comandas
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    impresora = dt.Rows[i]["nombreimpresora"].ToString();
                
                    //Verificar que la impresora tenga nombre
                    if (dt.Rows[i]["nombreimpresora"].ToString() == "")
                    { }
                    else
                    {
                        //Las comandas que se muestran en pantalla no se imprimen
                        if (clsImpresoras.ComandaEnPantalla(impresora.Trim()))
                            continue;

                        // Tipo de impresora
                        string TipoImpresoraComanda = clsImpresoras.MarcaImpresora(impresora.Trim());

                        // Printers whose brand is "driver", in any letter case, print through the
                        // ImprimirComanda class; all others use General.ImprimirComandas.
                        switch (TipoImpresoraComanda.ToLower())
                        {

                            case "driver":
                                ImprimirComanda oImprimirComanda = new ImprimirComanda(numero, dt.Rows[i]["nombreimpresora"].ToString());

                                break;

                            default:
                                //Envío la comanda a la impresora
                                General.ImprimirComandas(numero, dt.Rows[i]["nombreimpresora"].ToString());
                                break;
                        }
                    }
                }
                //Actualizar el estado de la factura a comanda impresa
                clsFacturacion.ActualizarImprimirComanda(numero);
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
                dt.Dispose();
            }
        }
        #endregion

        #region Funciones de la ventana de venta POS

        /// <summary>
        /// Metodo para cargar la info del detalle de un comprabante
        /// </summary>
        /// <param name="pdtdetalle">Info con la que se carga el detalle</param>
        public void CargarDetalle(DataTable pdtdetalle)
        {
            try
            {
                // chkespera is checked whenever a detail is loaded from elsewhere.
                chkespera.Checked = true;
                // The given table becomes the grid's source, but the finally block disposes it and
                // Totalizar disposes it too.
                this.grdDetalle.DataSource = pdtdetalle;
                Totalizar();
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
                pdtdetalle.Dispose();
            }
        }

        /// <summary>
        /// Metodo para generar una nueva factura
        /// </summary>
        private void NuevaFactura()
        {
            try
            {
                LimpiarControles();
                LimpiarControlesDetalle();
                LimpiarControlesSubtotales();
                LimpiarControlesColumnas();
                // The "**NINGUNO**" lookup is used to get an empty detail table with the right
                // columns.
                this.grdDetalle.DataSource = clsFacturacion.SeleccionarDetallePOSLote("**NINGUNO**");
                // 222222222222 is the default customer for a new invoice; the customer code
                // elsewhere checks this same value to skip the balance check.
                txtIdCliente.Text = "222222222222";
                CargarCliente(txtIdCliente.Text);

                // ToString on a missing vendedorcontado key throws, and the error form is shown.
                gIdMesero = ConfigurationManager.AppSettings["vendedorcontado"].ToString();
                cmbVendedor.SelectedValue = gIdMesero;

                //La validacion es para saber si ya habia un comprobante de tipo consecutivo que ya habia cargado el IdConsecutivo
                if (labelFamilia.Text != "FACTURACIÓN POS")
                {
                    IdConsecutivo = clsCajas.SeleccionarConsecutivo(IdCaja);
                    //Color que pinta la caja cuando es una factura nueva
                    labelFamilia.Appearance.BackColor2 = Color.Black;
                    labelFamilia.Appearance.BackColor = Color.LightSlateGray;
                    labelFamilia.Text = "FACTURACIÓN POS";
                }
                //Totaliza la información de la nueva factura en caso de que se cargue información desde otro lugar
                Totalizar();

                //Setear el foco en el campo del código de referencia
                txtCodigoRef.Focus();

                //Habilitar el boton de totalizar para hacer la venta
                btnTotalizar.Enabled = true;
               
            }
            catch (Exception ex)
            {
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
        }
        #endregion

        #region Eventos de Controles de Ingreso

        /// <summary>
        /// Evento para buscar el cliente ingresado en la caja de texto del código
        /// Búsqueda predictiva
        /// </summary>
        private void txtIdCliente_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                Keys tecla = e.KeyData;
                if (tecla != Keys.Enter) { }
                else
                {
                    // Enter on an empty code opens the search. When the search returns a priority
                    // record, that record is used instead of the selected row's IdCliente.
                    if (txtIdCliente.Text.Trim() == "")
                    {
                        string strtituloventana = "Facturación: Búsqueda de clientes";

                        switch (drarolorLogin.Tipo_TPV)
                        {
                            case "INMO":
                                strtituloventana = "Facturación: Búsqueda de inquilino";
                                break;
                            default:
                                break;
                        }

                        drarolorBusquedaClientes frm = new drarolorBusquedaClientes("clientes", strtituloventana);
                        frm.ShowDialog();

                        DataRow dr = frm.drRegistroSeleccionado;

                        // Cancelling the search leaves the code empty here, while the search
                        // button below falls back to the default customer instead.
                        if (dr == null)
                        {
                            txtIdCliente.Text = "";
                            txtIdCliente.Focus();
                            frm.Dispose();
                            return;
                        }

                        if (!string.IsNullOrEmpty(frm.PrioridadRegistro))
                            txtIdCliente.Text = frm.PrioridadRegistro;
                        else
                            txtIdCliente.Text = dr["IdCliente"].ToString();

                        if (CargarCliente(txtIdCliente.Text))
                        {
                            if (txtIdCliente.Text != "222222222222")
                            {
                                decimal dblsaldofavorcliente = clsClientes.Saldo(txtIdCliente.Text);

                                // A negative balance means the customer has credit in their favor,
                                // so its absolute value is shown with no decimals.
                                if (dblsaldofavorcliente < 0)
                                {
                                    drarolorMensaje umensaje = new drarolorMensaje("El cliente " + txtNombreCliente.Text + " tiene un saldo a favor de " + Math.Abs(dblsaldofavorcliente).ToString("c0"));
                                    umensaje.StartPosition = FormStartPosition.CenterScreen;
                                    umensaje.BringToFront();
                                    umensaje.ShowDialog();
                                    umensaje.Dispose();
                                }
                            }
                        }
                        frm.Dispose();
                        return;
                    }

                    if (CargarCliente(txtIdCliente.Text))
                    {
                        if (txtIdCliente.Text != "222222222222")
                        {
                            decimal dblsaldofavorcliente = clsClientes.Saldo(txtIdCliente.Text);

                            if (dblsaldofavorcliente < 0)
                            {
                                drarolorMensaje umensaje = new drarolorMensaje("El cliente " + txtNombreCliente.Text + " tiene un saldo a favor de " + Math.Abs(dblsaldofavorcliente).ToString("c0"));
                                umensaje.StartPosition = FormStartPosition.CenterScreen;
                                umensaje.BringToFront();
                                umensaje.ShowDialog();
                                umensaje.Dispose();
                            }
                        }

                        txtIdCliente.Focus();
                        txtIdCliente.SelectAll();
                    }
                    else
                    {
                        // On a failed lookup the code typed is kept and only the name is cleared,
                        // so the cashier can correct it.
                        string strcodigoactual = txtIdCliente.Text;
                        txtNombreCliente.Text = "";
                        txtIdCliente.Text = strcodigoactual;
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
        }

        /// <summary>
        /// Evento Enter que sirve para pasarle a las funciones que a donde se hiso el ultimo enter para tener el foco estavle
        /// </summary>
        private void txtIdCliente_Enter(object sender, EventArgs e)
        {
            ControlFoco = "IdCliente";
        }

        /// <summary>
        /// Metodo para abrir una busqueda general de clientes
        /// </summary>
        private void btnConsularClientes_Click(object sender, EventArgs e)
        {
            DataRow dr = null;
            try
            {
                string strtituloventana = "Facturación: Búsqueda de clientes";

                switch (drarolorLogin.Tipo_TPV)
                {
                    case "INMO":
                        strtituloventana = "Facturación: Búsqueda de inquilino";
                        break;
                    default:
                        break;
                }

                drarolorBusquedaClientes frm = new drarolorBusquedaClientes("clientes", strtituloventana);
                frm.BringToFront();
                frm.StartPosition = FormStartPosition.CenterScreen;
                frm.ShowDialog();

                dr = frm.drRegistroSeleccionado;
                if (dr == null)
                {
                    // Cancelling the general search resets the sale to the default customer.
                    txtIdCliente.Text = "222222222222";
                    txtIdCliente.Focus();
                    CargarCliente(txtIdCliente.Text);
                    frm.Dispose();
                    return;
                }

                if (!string.IsNullOrEmpty(frm.PrioridadRegistro))
                    txtIdCliente.Text = frm.PrioridadRegistro;
                else
                    txtIdCliente.Text = dr["IdCliente"].ToString();

                CargarCliente(txtIdCliente.Text);
                frm.Dispose();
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
                dr = null;
            }
        }

        /// <summary>
        /// Evento para poner el campo del producto a disposición para escribir o escanear un código de barras
        /// </summary>
        private void btnCodigoRefBarra_Click(object sender, EventArgs e)
        {
            txtCodigoRef.Text = "";
            txtCodigoRef.Enabled = true;
            txtCodigoRef.Focus();
        }

        /// <summary>
        /// Método para cargar las referencias en base al IdReferencia o el IdCodigo de barras que trae la referencia
        /// </summary>
        private void txtCodigoRef_KeyDown(object sender, KeyEventArgs e)
        {
            DataRow dr = null;

            try
            {
                Keys tecla = e.KeyData;
                if (tecla != Keys.Enter) { }
                else
                {
                    if (txtCodigoRef.Text.Trim() == "")
                    {
                        drarolorBusqueda frm = new drarolorBusqueda("referenciafacturaciontpv", "Facturación POS: Búsqueda de referencias", "", IdBodega);
                        frm.ShowDialog();
                        dr = frm.drRegistroSeleccionado;
                        frm.Dispose();

                        if (dr == null)
                        {
                            txtCodigoRef.Text = "";
                            txtCodigoRef.Focus();
                            return;
                        }

                        // A product picked from the search is put into the code box, so the same
                        // loading path below handles both typed and searched codes.
                        LecturaItems_CodigoRef = dr["IdReferencia"].ToString();
                        txtCodigoRef.Text = LecturaItems_CodigoRef;
                    }

                    //Flujo de Agregar la Referencia al Grid
                    if (CargarInfoReferencia())
                    {

                    }
                    else
                    {
                        //Esta carga de como se muestre el código seleccionado por el que se seleccionó en un principio
                        string strcodigoactual = txtCodigoRef.Text;
                        // On a failed load the detail fields are cleared but the typed code is
                        // restored, and no total is run.
                        LimpiarControlesDetalle();
                        txtCodigoRef.Text = strcodigoactual;
                        return;
                    }

                    // The totals are recalculated only after a product was added successfully.
                    Totalizar();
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
                dr = null;
            }
        }
        #endregion



    }
}
