/*
 * Loads a saved ticket into the POS billing form, recomputes its totals from the detail grid,
 * prints the invoice and the order slips, starts a blank invoice, and handles client and item
 * entry keys. The shared state is the grid's DataSource table together with the Totales_ fields.
 * CargarFactura, NuevaFactura and the item entry handler fill the grid first and then call
 * Totalizar, which reads each row and writes the Totales_ values and the shown total. Validar_UVT
 * reads the Totales_ values that Totalizar left, so it only means something after a totalization.
 * Most methods catch any exception and show it in a modal frmErrores dialog instead of passing it
 * to the caller.
 */
using SELRAZO.ReglasNegocio;
using System;
using System.Configuration;
using System.Drawing;
using System.Windows.Forms;
using System.Data;

namespace SELRAZO.Formularios
{
    partial class drarolorFacturacionPosBar
    {
        #region CARGAR FACTURA
        public void CargarFactura(string Numero)
        {
            DataTable dtbDetalle = null, dtbFactura = new DataTable();

            try
            {
                // Reads the ticket header first. When no row matches, the method returns before
                // touching the grid or any field, so the form keeps whatever it showed before.
                dtbFactura = ReglasNegocio.clsFacturacion.SeleccionarTicket(Numero);
                if (dtbFactura.Rows.Count == 0)
                    return;

                // The detail must be bound to the grid before Totalizar runs below, because
                // Totalizar reads its rows from grdDetalle.DataSource and takes no parameter.
                dtbDetalle = ReglasNegocio.clsFacturacion.SeleccionarDetallePOS(Numero);
                grdDetalle.DataSource = dtbDetalle;

                txtNumero.Text = dtbFactura.Rows[0]["Numero"].ToString();
                txtIdCliente.Text = dtbFactura.Rows[0]["Nit"].ToString();

                // IdBodega is later passed to the reference search in txtCodigoRef_KeyDown, so
                // that search gets the loaded ticket's value.
                IdBodega = dtbFactura.Rows[0]["IdBodega"].ToString();

                txtVale.Text = dtbFactura.Rows[0]["vale"].ToString();
                txtObservaciones.Text = dtbFactura.Rows[0]["Observaciones"].ToString();

                // Empty tip and discount columns become 0, but any other non-numeric text makes
                // decimal.Parse throw and ends the load in the error dialog. The tip percentage
                // has to be set here, before Totalizar, because Totalizar computes the tip from
                // it.
                Totales_PorcentajePropina = decimal.Parse(dtbFactura.Rows[0]["propina"].ToString() == "" ? "0" : dtbFactura.Rows[0]["propina"].ToString());
                Totales_PorcDescuento = decimal.Parse(dtbFactura.Rows[0]["Descuento"].ToString() == "" ? "0" : dtbFactura.Rows[0]["Descuento"].ToString());

                gIdMesero = dtbFactura.Rows[0]["Vendedor"].ToString();
                txtIdMesero.Text = gIdMesero + " - " + ReglasNegocio.clsVendedores.SeleccionarNombres(gIdMesero);
                gIdEstudiante = dtbFactura.Rows[0]["idestudiante"].ToString();

                // Unlike the neighbouring flags, Anulado has no empty fallback. An empty value
                // throws, and the rest of the load, including Totalizar, is skipped.
                chkAnulado.Checked = bool.Parse(dtbFactura.Rows[0]["Anulado"].ToString());

                // chkespera is always checked for a loaded ticket, whatever the stored row holds.
                chkespera.Checked = true;
                chkTrasmitido.Checked = bool.Parse(dtbFactura.Rows[0]["Transmitido"].ToString() == "" ? "False" : dtbFactura.Rows[0]["Transmitido"].ToString());
                // An empty client count defaults to 1, not 0.
                gCantidadClientes = int.Parse(dtbFactura.Rows[0]["cantidadclientes"].ToString() == "" ? "1" : dtbFactura.Rows[0]["cantidadclientes"].ToString());

                TipoPedido = dtbFactura.Rows[0]["tipopedido"].ToString();


                // This call must come after txtIdCliente is filled from the Nit column, because
                // CargarCliente takes that text as its key.
                CargarCliente(txtIdCliente.Text);

                cmbSede.SelectedValue = dtbFactura.Rows[0]["idsede"].ToString();

                grescatada = bool.Parse(dtbFactura.Rows[0]["rescatada"].ToString() == "" ? "False" : dtbFactura.Rows[0]["rescatada"].ToString());



                // The three dates have no empty fallback either. DateTime.Parse reads the text
                // with the current culture, and an empty value throws.
                dtmFecha = DateTime.Parse(dtbFactura.Rows[0]["Fecha"].ToString());
                dtmFechaCreacion = DateTime.Parse(dtbFactura.Rows[0]["FechaCreacion"].ToString());
                dtmFechaVencimiento = DateTime.Parse(dtbFactura.Rows[0]["FechaVencimiento"].ToString());
                LimpiarControlesLecturaItems();


                // Recalculates every total from the detail rows bound above, using the tip
                // percentage read earlier, and fills the total box.
                Totalizar();

                // The mesa code is upper-cased before the name lookup. The window title then shows
                // the caja and that name.
                strCodigoMesa = dtbFactura.Rows[0]["placa"].ToString().ToUpper();
                lblMesa.Text = clsVehiculos.SeleccionarNombreMesa(strCodigoMesa);
                this.Text = "FACTURACIÓN - CAJA: " + IdCaja + "  | " + lblMesa.Text;
            }
            catch (Exception ex)
            { frmErrores ofrmErrores = new frmErrores(ex); ofrmErrores.BringToFront(); ofrmErrores.ShowDialog(this); ofrmErrores.Dispose(); }
            finally
            {
                // Only the header table is disposed here. The detail table stays alive as the
                // grid's DataSource.
                dtbFactura.Dispose();
            }
        }
        #endregion

        #region TOTALIZAR
        /// <summary>
        /// Computes the invoice totals from the rows of the grid's bound table, stores them in the
        /// Totales_ fields and shows the grand total. It returns that total, or 0 after an error
        /// has been shown.
        /// </summary>
        private decimal Totalizar()
        {
            DataTable dtbDetalle = new DataTable();
            DataRow drFilaDetalle;

            try
            {
                decimal Subtotal, TotalSubTotal, SubtotalDescontado, IVA, TotalIVA, TotalDescuento, Impoconsumo, TotalImpoconsumo, SubImpo, TotalSubImpo, TotalUnidades, TotalPropina, TotalConDescuento, totalipc, totalibua, totalicui;
                Subtotal = SubtotalDescontado = IVA = TotalIVA = TotalDescuento = Impoconsumo = TotalImpoconsumo = SubImpo = TotalSubImpo = TotalUnidades = TotalPropina = TotalConDescuento = totalipc = 0;
                totalibua = totalicui = 0;

                TotalSubTotal = 0;

                // The cast requires the grid to be bound to a DataTable. CargarFactura and
                // NuevaFactura bind one before calling here.
                dtbDetalle = (DataTable)grdDetalle.DataSource;


                for (int j = 0; j < dtbDetalle.Rows.Count; j++)
                {
                    drFilaDetalle = dtbDetalle.Rows[j];

                    if (drFilaDetalle == null)
                        break;

                    //CONDICIONES PARA PODER CARGAR EL DETALLE...
                    if (drFilaDetalle["oculto"].ToString() == "") drFilaDetalle["oculto"] = false;
                    // Empty cells are filled with defaults and written back into the row, so the
                    // bound table itself is changed before any arithmetic. Cantidad and Descuento
                    // get no default, so an empty one makes decimal.Parse throw and the whole
                    // totalization returns 0 through the catch.
                    if (drFilaDetalle["Valor"].ToString() == "") drFilaDetalle["Valor"] = "0";
                    if (drFilaDetalle["costo"].ToString() == "") drFilaDetalle["costo"] = "0";
                    if (drFilaDetalle["IVA"].ToString() == "") drFilaDetalle["IVA"] = "0";
                    if (drFilaDetalle["ipc"].ToString() == "") drFilaDetalle["ipc"] = "0";
                    if (drFilaDetalle["impoconsumo"].ToString() == "") drFilaDetalle["impoconsumo"] = "0";
                    // When a line carries impoconsumo, its IVA is forced to 0, so the two
                    // percentages never both apply to the same line.
                    if (decimal.Parse(drFilaDetalle["impoconsumo"].ToString()) > 0) drFilaDetalle["IVA"] = decimal.Parse("0");

                    if (drFilaDetalle["imprimir"].ToString() == "") drFilaDetalle["imprimir"] = false;
                    if (drFilaDetalle["comandaenviada"].ToString() == "") drFilaDetalle["comandaenviada"] = false;
                    if (drFilaDetalle["estado"].ToString() == "") drFilaDetalle["estado"] = "E";
                    if (drFilaDetalle["ibua"].ToString() == "") drFilaDetalle["ibua"] = "0";
                    if (drFilaDetalle["icui"].ToString() == "") drFilaDetalle["icui"] = "0";


                    Subtotal += decimal.Parse(drFilaDetalle["Valor"].ToString());
                    // Backs the pre-tax base out of the tax-inclusive unit price. The per-unit ipc
                    // and ibua are subtracted first, the remainder is divided by one plus the IVA,
                    // impoconsumo and icui rates, and the result is multiplied by Cantidad.
                    // Example: Valor 11900, IVA 19, other taxes 0 and Cantidad 2 give 11900 / 1.19
                    // × 2 = 20000.
                    SubtotalDescontado = (decimal.Parse(drFilaDetalle["Valor"].ToString()) - decimal.Parse(drFilaDetalle["ipc"].ToString()) - decimal.Parse(drFilaDetalle["ibua"].ToString())) / ((decimal.Parse(drFilaDetalle["IVA"].ToString()) / 100) + (decimal.Parse(drFilaDetalle["impoconsumo"].ToString()) / 100) + (decimal.Parse(drFilaDetalle["icui"].ToString()) / 100) + 1) * decimal.Parse(drFilaDetalle["Cantidad"].ToString());
                    // Applies the line's percentage discount to that base, so with Descuento 10
                    // the 20000 becomes 20000 − 2000 = 18000. Going by the code, TotalDescuento
                    // adds up these discounted bases and TotalSubTotal adds up the discount
                    // amounts (2000 here).
                    TotalConDescuento = ((-1 * SubtotalDescontado) * decimal.Parse(drFilaDetalle["Descuento"].ToString())) / 100 + SubtotalDescontado;
                    TotalDescuento += TotalConDescuento;
                    TotalSubTotal += SubtotalDescontado - TotalConDescuento;
                    // IVA, impoconsumo and icui are percentages of the discounted base (18000 ×
                    // 19% = 3420 in the example). ibua and ipc are fixed amounts per unit,
                    // multiplied by Cantidad.
                    IVA = TotalConDescuento * (decimal.Parse(drFilaDetalle["IVA"].ToString()) / 100);
                    TotalIVA += IVA;

                    Impoconsumo = TotalConDescuento * (decimal.Parse(drFilaDetalle["impoconsumo"].ToString()) / 100);
                    TotalImpoconsumo += Impoconsumo;
                    totalicui += TotalConDescuento * (decimal.Parse(drFilaDetalle["icui"].ToString()) / 100);
                    totalibua += decimal.Parse(drFilaDetalle["Cantidad"].ToString()) * decimal.Parse(drFilaDetalle["ibua"].ToString());
                    totalipc += decimal.Parse(drFilaDetalle["Cantidad"].ToString()) * decimal.Parse(drFilaDetalle["ipc"].ToString());
                    SubImpo += decimal.Parse(drFilaDetalle["Valor"].ToString()) * decimal.Parse(drFilaDetalle["Cantidad"].ToString());

                    if (drFilaDetalle["SubTotal"].ToString() == "") drFilaDetalle["SubTotal"] = "0";
                    // The SubTotal cell is overwritten with the gross tax-inclusive amount, Valor
                    // × Cantidad (23800 in the example), so the grid shows the line price before
                    // discount.
                    drFilaDetalle["SubTotal"] = decimal.Parse(drFilaDetalle["Valor"].ToString()) * decimal.Parse(drFilaDetalle["Cantidad"].ToString());

                    // TotalSubImpo adds up the bases before discount and before tax (20000 in the
                    // example) and later becomes Totales_TotalAntesDescuento.
                    TotalSubImpo += SubtotalDescontado;
                    TotalUnidades += decimal.Parse(drFilaDetalle["Cantidad"].ToString());

                }

                //REDONDEO EN LOS TOTALIZADORES DE LA FACTURA...
                TotalSubImpo = Math.Round(TotalSubImpo, MidpointRounding.AwayFromZero);
                // Only the accumulated totals are rounded, not each line, so line fractions add up
                // first. Each is then rounded to a whole unit, with halves going away from zero.
                TotalSubTotal = Math.Round(TotalSubTotal, MidpointRounding.AwayFromZero);
                TotalDescuento = Math.Round(TotalDescuento, MidpointRounding.AwayFromZero);
                TotalIVA = Math.Round(TotalIVA, MidpointRounding.AwayFromZero);
                TotalImpoconsumo = Math.Round(TotalImpoconsumo, MidpointRounding.AwayFromZero);

                totalibua = Math.Round(totalibua, MidpointRounding.AwayFromZero);
                totalicui = Math.Round(totalicui, MidpointRounding.AwayFromZero);

                Totales_TotalUnidades = TotalUnidades;
                Totales_TotalAntesDescuento = TotalSubImpo;
                // Totales_TotalDescuento receives the summed discount amounts. TotalAntesDescuento
                // − TotalDescuento is therefore the discounted pre-tax base, which the tip and
                // Validar_UVT use.
                Totales_TotalDescuento = TotalSubTotal;
                Totales_ValorIVA = TotalIVA;
                Totales_TotalImpoconsumo = TotalImpoconsumo;
                Totales_ICUI = totalicui;
                Totales_IBUA = totalibua;

                // The tip applies Totales_PorcentajePropina to the discounted pre-tax base and is
                // rounded to two decimals with Math.Round's default to-even rule. A 10% tip on
                // 20000 − 2000 gives 1800.
                TotalPropina = (TotalSubImpo - TotalSubTotal) * (Totales_PorcentajePropina / 100);
                TotalPropina = Math.Round(TotalPropina, 2);

                Totales_TotalPropina = TotalPropina;
                Totales_IPC = Math.Round(totalipc, MidpointRounding.AwayFromZero);
                // The grand total adds the discounted base, every tax and the tip: 18000 + 3420 +
                // 1800 = 23220 in the example. ipc is rounded the same way as Totales_IPC, so both
                // agree.
                Totales_TotalFactura = TotalDescuento + Totales_ValorIVA + TotalImpoconsumo + TotalPropina + Math.Round(totalipc, MidpointRounding.AwayFromZero) + totalicui + totalibua;

                //INFORMACIÓN CENTRAL...
                txtTotalFacturaDoc.Text = Totales_TotalFactura.ToString("c0");

                return Totales_TotalFactura;
            }
            catch (Exception ex)
            {
                frmErrores ofrmErrores = new frmErrores(ex);
                ofrmErrores.BringToFront();
                ofrmErrores.ShowDialog(this);
                ofrmErrores.Dispose();

                // When the loop throws, the Totales_ fields keep their earlier values, since they
                // are assigned only after it, and 0 is returned.
                return 0;
            }
            finally
            {
                drFilaDetalle = null;
                dtbDetalle.Dispose();
            }
        }
        #endregion

        #region VALIDAR UVT
        /// <summary>
        /// Shows a reminder about electronic invoicing when the discounted pre-tax base reaches
        /// uvt_ventaspos. A threshold of zero or less turns the check off.
        /// </summary>
        void Validar_UVT()
        {
            if (uvt_ventaspos > 0)
            {
                // Uses the values left by the last Totalizar call. With a threshold of 100000, a
                // base of 120000 and a discount of 10000, the difference is 110000 and the message
                // appears.
                if ((Totales_TotalAntesDescuento - Totales_TotalDescuento) >= uvt_ventaspos)
                {
                    if (!mensajemostrado_uvt)
                    {
                        drarolorMensaje mensaje = new drarolorMensaje("Señor usuario por favor recuerde hacer su factura electrónica");
                        mensaje.StartPosition = FormStartPosition.CenterParent;
                        mensaje.BringToFront();
                        mensaje.ShowDialog();
                        mensaje.Dispose();
                    }
                    // The flag stays set while the amount remains at or above the threshold, so
                    // repeated calls show the message only once. Dropping below resets it, and a
                    // later crossing shows it again.
                    mensajemostrado_uvt = true;
                }
                else
                    mensajemostrado_uvt = false;
            }
        }
        #endregion

        /// <summary>
        /// Date and time the electronic invoice was sent to the DIAN, printed as its date of issue;
        /// null when the invoice was not transmitted.
        /// </summary>
        private DateTime? ObtenerFechaTransmision(string Numero)
        {
            // The using block disposes the data-access object once the query returns. The document
            // number goes in as a SQL parameter, not as part of the query text.
            using (SELRAZO.AccesoDatos.clsAccesoDatos datos = new SELRAZO.AccesoDatos.clsAccesoDatos())
            {
                DataTable dt = datos.EjecutarQry(@"select top 1 fechatransmitido from fe_documentos
                                                   where documento=@numero and transmitido=1 and fechatransmitido is not null",
                                                 new System.Data.SqlClient.SqlParameter("numero", Numero));
                // Only rows flagged as transmitted with a non-null transmission time count. When
                // none exists, the caller receives null.
                if (dt.Rows.Count == 0) return null;
                return Convert.ToDateTime(dt.Rows[0]["fechatransmitido"]);
            }
        }

        #region IMPRIMIR FACTURA
        /// <summary>
        /// Prints invoice Numero in the format chosen at login and opens the cash drawer for new
        /// invoices. The transmission date is looked up from the database when the caller passes
        /// none.
        /// </summary>
        private void ImprimirFactura(string Numero, bool facturanueva, DateTime? fechaTransmision = null)
        {
            try
            {
                // An empty number returns before the drawer opens or anything prints.
                if (Numero == "") return;

                if (facturanueva) General.AbirCajonMonedero();

                // When this setting is "1", only General.ImprimirComprobanteConsumoFactura runs.
                // The method then returns before the date lookup and the switch, so the login
                // printer choice is ignored.
                if (imprimecomprobantedeconsumo == "1")
                {
                    General.ImprimirComprobanteConsumoFactura(Numero);
                    return;
                }

                // The lookup runs once here, so every copy printed below receives the same date.
                if (!fechaTransmision.HasValue)
                {
                    fechaTransmision = ObtenerFechaTransmision(Numero);
                }

                // Picks the printing path from the login value. "0" and "3" construct one print
                // object per copy. "1" and "2" call a General helper once and do not use the
                // transmission date. Any other value falls back to General.ImprimirFactura.
                switch (drarolorLogin.ImpresoraFacturaTexto)
                {
                    case "0":
                        // A positive copy count in the application settings overrides the count
                        // from login. A zero, negative or missing value falls back to
                        // drarolorLogin.NumeroCopiasFactura. A non-numeric value throws, and the error
                        // dialog shows it.
                        string NumeroCopias = ConfigurationManager.AppSettings["numerocopiasfacturas"];
                        if (!string.IsNullOrEmpty(NumeroCopias))
                        {
                            if (int.Parse(NumeroCopias.Trim()) > 0)
                            {
                                for (int i = 1; i <= int.Parse(NumeroCopias.Trim()); i++)
                                {
                                    // Each pass constructs a new ReglasNegocio.ImprimirFactura
                                    // with the number and date and keeps no reference to it. With
                                    // numerocopiasfacturas set to "2", this runs twice.
                                    ReglasNegocio.ImprimirFactura oImprimirFactura = new ReglasNegocio.ImprimirFactura(Numero, fechaTransmision);
                                }
                            }
                            else
                            {
                                for (int i = 1; i <= drarolorLogin.NumeroCopiasFactura; i++)
                                {
                                    ReglasNegocio.ImprimirFactura oImprimirFactura = new ReglasNegocio.ImprimirFactura(Numero, fechaTransmision);
                                }
                            }
                        }
                        else
                        {
                            for (int i = 1; i <= drarolorLogin.NumeroCopiasFactura; i++)
                            {
                                ReglasNegocio.ImprimirFactura oImprimirFactura = new ReglasNegocio.ImprimirFactura(Numero, fechaTransmision);
                            }
                        }
                        break;
                    case "1":
                        //TEXTO
                        General.ImprimirFacturaTexto(Numero, "", false);
                        break;
                    case "2":
                        //PDF
                        General.ImprimirFacturaPDF(Numero);
                        break;
                    case "3":
                        // Follows the same copy-count rule as case "0", read from the same
                        // setting, but each copy is an ImprimirFacturaPequeña.
                        string NumeroCopias2 = ConfigurationManager.AppSettings["numerocopiasfacturas"];
                        if (!string.IsNullOrEmpty(NumeroCopias2))
                        {
                            if (int.Parse(NumeroCopias2.Trim()) > 0)
                            {
                                for (int i = 1; i <= int.Parse(NumeroCopias2.Trim()); i++)
                                {
                                    ImprimirFacturaPequeña oImprimirFacturaPequeña = new ImprimirFacturaPequeña(Numero, fechaTransmision);
                                }
                            }
                            else
                            {
                                for (int i = 1; i <= drarolorLogin.NumeroCopiasFactura; i++)
                                {
                                    ImprimirFacturaPequeña oImprimirFacturaPequeña = new ImprimirFacturaPequeña(Numero, fechaTransmision);
                                }
                            }
                        }
                        else
                        {
                            for (int i = 1; i <= drarolorLogin.NumeroCopiasFactura; i++)
                            {
                                ImprimirFacturaPequeña oImprimirFacturaPequeña = new ImprimirFacturaPequeña(Numero, fechaTransmision);
                            }
                        }
                        break;
                    default:
                        General.ImprimirFactura(Numero); // opcion por defecto
                        break;
                }
            }
            catch (Exception ex)
            {
                frmErrores ofrmErrores = new frmErrores(ex);
                ofrmErrores.BringToFront();
                ofrmErrores.ShowDialog(this);
                ofrmErrores.Dispose();
            }
        }

        /// <summary>
        /// Sends invoice numero to each printer returned for it, after recording a reprint, and
        /// then calls ActualizarImprimirComanda for that number.
        /// </summary>
        private void ImprimirComanda(string numero)
        {
            DataTable dtbImpresoras = new DataTable();
            try
            {
                string impresora = "";
                string codigomesero = txtNumero.Text;

                // With no printer rows, the method returns before recording a reprint. Otherwise
                // the reprint is saved with txtNumero.Text and IdUsuario before any printer is
                // tried.
                dtbImpresoras = clsFacturacion.SeleccionarImpresorasComanda(numero);
                if (dtbImpresoras.Rows.Count == 0)
                    return;
                //IMPRIMIR COMANDAS POR APARTE DEACUERDO CON LA IMPRESORA

                clsFacturacion.GuardarReimpresion(txtNumero.Text, IdUsuario);

                // Each printer row is handled on its own. Rows with an empty name, and printers
                // for which ComandaEnPantalla returns true, are skipped and get nothing printed.
                for (int i = 0; i < dtbImpresoras.Rows.Count; i++)
                {
                    impresora = dtbImpresoras.Rows[i]["nombreimpresora"].ToString();
                    if (dtbImpresoras.Rows[i]["nombreimpresora"].ToString() == "")
                        continue;

                    if (clsImpresoras.ComandaEnPantalla(impresora.Trim()))
                        continue;

                    string tipo = clsImpresoras.MarcaImpresora(impresora.Trim());
                    // When the imprimircomandaetiqueta setting is "1", every remaining printer
                    // goes through General.ImprimirComandasEtiq and the brand read above is not
                    // used. Otherwise the brand decides.
                    if (clsConfiguracion.SeleccionarValor("imprimircomandaetiqueta") == "1")
                        General.ImprimirComandasEtiq(numero, dtbImpresoras.Rows[i]["nombreimpresora"].ToString());
                    else
                    {
                        // The brand is compared in lower case, so "Driver" or "DRIVER" also take
                        // the ImprimirComanda class path. Any other brand, including an empty one,
                        // uses General.ImprimirComandas.
                        switch (tipo.ToLower())
                        {
                            case "driver":
                                ImprimirComanda oImprimirComanda = new ImprimirComanda(numero, dtbImpresoras.Rows[i]["nombreimpresora"].ToString());
                                break;
                            default:
                                General.ImprimirComandas(numero, dtbImpresoras.Rows[i]["nombreimpresora"].ToString());
                                break;
                        }
                    }
                }

                // This line is reached only after every printer row was handled. An exception from
                // any printer skips it and shows the error dialog instead.
                clsFacturacion.ActualizarImprimirComanda(numero);
            }
            catch (Exception ex)
            {
                frmErrores ofrmErrores = new frmErrores(ex);
                ofrmErrores.BringToFront();
                ofrmErrores.ShowDialog(this);
                ofrmErrores.Dispose();
            }
            finally
            {
                dtbImpresoras.Dispose();
            }
        }  
        #endregion

        #region NUEVA FACTURA
        /*Función : Crear una nueva factura limpiando los controles que manejar el consecutivo de la factura y el detalle de la factura */
        private void NuevaFactura()
        {
            DataTable dtbDetalle;

            try
            {
                LimpiarControles();
                LimpiarControlesDetalle();
                LimpiarControlesSubtotales();

                //CARGA EL DETALLE VACIO : ESTO SE HACE POR UN TEMA DE RENDIMIENTO AL CREAR LAS FACTURAS
                dtbDetalle = clsFacturacion.SeleccionarDetallePOS("**NINGUNO**");
                grdDetalle.DataSource = dtbDetalle;

                // New invoices start with this fixed client id. The client handlers skip the
                // balance check for this same id.
                txtIdCliente.Text = "222222222222";

                CargarCliente(txtIdCliente.Text);
                // gIdMesero comes from the vendedorcontado application setting. If that setting is
                // missing, ToString throws and the rest of the reset, including Totalizar, is
                // skipped.
                gIdMesero = ConfigurationManager.AppSettings["vendedorcontado"].ToString();
                txtIdMesero.Text = gIdMesero + " - " + ReglasNegocio.clsVendedores.SeleccionarNombres(gIdMesero);

                // The consecutive is reloaded for the caja, and the label restored, only when
                // labelFamilia shows something other than "FAMILIAS". Otherwise IdConsecutivo
                // keeps its previous value.
                if (labelFamilia.Text != "FAMILIAS")
                {
                    IdConsecutivo = clsCajas.SeleccionarConsecutivo(IdCaja);

                    labelFamilia.Appearance.BackColor2 = Color.Black;
                    labelFamilia.Appearance.BackColor = Color.LightSlateGray;
                    labelFamilia.Text = "FAMILIAS";
                }


                // Totalizar over the empty detail sets every Totales_ value to zero and shows a
                // zero total.
                Totalizar();

                txtCodigoRef.Focus();

                btnTotalizar.Enabled = true;
            }
            catch (Exception ex)
            {
                frmErrores ofrmErrores = new frmErrores(ex);
                ofrmErrores.BringToFront();
                ofrmErrores.ShowDialog(this);
                ofrmErrores.Dispose();
            }
        }
        #endregion

        #region TEXTOX

        #region IDCLIENTE
        #region KEYDOWN
        /// <summary>
        /// Only a plain Enter is handled. KeyData includes the modifier keys, so Shift+Enter and
        /// other keys pass through untouched.
        /// </summary>
        private void txtIdCliente_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                Keys vlrtnumerico = e.KeyData;
                if (vlrtnumerico == Keys.Enter)
                {
                    // An empty box opens the client search. Closing the search without a selection
                    // clears the box and keeps the focus there.
                    if (txtIdCliente.Text.Trim() == "")
                    {
                        drarolorBusquedaClientes ofrmbusquedaclientes = new drarolorBusquedaClientes("clientes", "Facturación: Búsqueda de clientes");
                        ofrmbusquedaclientes.ShowDialog();
                        DataRow drRegistroSeleccionado = ofrmbusquedaclientes.drRegistroSeleccionado;
                        if (drRegistroSeleccionado == null)
                        {
                            txtIdCliente.Text = "";
                            txtIdCliente.Focus();

                            return;
                        }
                        // A non-empty PrioridadRegistro from the search form takes precedence over
                        // the IdCliente of the selected row.
                        if (!string.IsNullOrEmpty(ofrmbusquedaclientes.PrioridadRegistro))
                            txtIdCliente.Text = ofrmbusquedaclientes.PrioridadRegistro;
                        else
                            txtIdCliente.Text = drRegistroSeleccionado["IdCliente"].ToString();

                        // The balance check runs only when CargarCliente succeeds and the client
                        // is not the fixed default id. A negative balance is shown as a positive
                        // amount, so −5000 is reported as 5000 in currency format with no
                        // decimals.
                        if (CargarCliente(txtIdCliente.Text))
                        {
                            if (txtIdCliente.Text != "222222222222")
                            {
                                decimal saldo = clsClientes.Saldo(txtIdCliente.Text);
                                if (saldo < 0)
                                {
                                    drarolorMensaje mensaje = new drarolorMensaje("El cliente " + txtNombreCliente.Text + " tiene un saldo a favor de " + Math.Abs(saldo).ToString("c0"));
                                    mensaje.StartPosition = FormStartPosition.CenterScreen;
                                    mensaje.BringToFront();
                                    mensaje.ShowDialog();
                                    mensaje.Dispose();
                                }
                            }
                        }

                        ofrmbusquedaclientes.Dispose();
                    }
                    else
                    {
                        if (CargarCliente(txtIdCliente.Text))
                        {
                            if (txtIdCliente.Text != "222222222222")
                            {
                                decimal saldo = clsClientes.Saldo(txtIdCliente.Text);
                                if (saldo < 0)
                                {
                                    drarolorMensaje mensaje = new drarolorMensaje("El cliente " + txtNombreCliente.Text + " tiene un saldo a favor de " + Math.Abs(saldo).ToString("c0"));
                                    mensaje.StartPosition = FormStartPosition.CenterScreen;
                                    mensaje.BringToFront();
                                    mensaje.ShowDialog();
                                    mensaje.Dispose();
                                }
                            }

                            txtIdCliente.Focus();
                            txtIdCliente.SelectAll();
                        }
                        else
                        {
                            // When the typed id does not load, the name is cleared but the typed
                            // id is put back in the box so it can be corrected.
                            string nitcliente = txtIdCliente.Text;
                            txtNombreCliente.Text = "";
                            txtIdCliente.Text = nitcliente;
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                frmErrores ofrmErrores = new frmErrores(ex);
                ofrmErrores.BringToFront();
                ofrmErrores.ShowDialog(this);
                ofrmErrores.Dispose();
            }
        }
        #endregion
        #region ENTER
        /// <summary>
        /// ControlFoco is set to "IdCliente" each time the client box gains focus.
        /// </summary>
        private void txtIdCliente_Enter(object sender, EventArgs e)
        {
            ControlFoco = "IdCliente";
        }
        #endregion
        #endregion

        #endregion

        #region BOTONES
        #region BTNCONSULTARCLIENTES_CLICK
        /// <summary>
        /// Opens the client search and loads the chosen client. Unlike the Enter key path, no
        /// balance check is made here.
        /// </summary>
        private void btnConsularClientes_Click(object sender, EventArgs e)
        {
            DataRow drRegistroSeleccionado;
            try
            {
                drarolorBusquedaClientes ofrmbusquedaclientes = new drarolorBusquedaClientes("clientes", "Facturación: Búsqueda de clientes");
                ofrmbusquedaclientes.BringToFront();
                ofrmbusquedaclientes.StartPosition = FormStartPosition.CenterScreen;
                ofrmbusquedaclientes.ShowDialog();
                drRegistroSeleccionado = ofrmbusquedaclientes.drRegistroSeleccionado;
                if (drRegistroSeleccionado == null)
                {
                    // Cancelling the search reverts to the fixed default client and loads it,
                    // whereas the Enter key path leaves the box empty.
                    txtIdCliente.Text = "222222222222";
                    txtIdCliente.Focus();
                    CargarCliente(txtIdCliente.Text);

                    return;
                }
                if (!string.IsNullOrEmpty(ofrmbusquedaclientes.PrioridadRegistro))
                    txtIdCliente.Text = ofrmbusquedaclientes.PrioridadRegistro;
                else
                    txtIdCliente.Text = drRegistroSeleccionado["IdCliente"].ToString();

                CargarCliente(txtIdCliente.Text);
                ofrmbusquedaclientes.Dispose();
            }
            catch (Exception ex)
            {
                frmErrores ofrmErrores = new frmErrores(ex);
                ofrmErrores.BringToFront();
                ofrmErrores.ShowDialog(this);
                ofrmErrores.Dispose();
            }
            finally
            {
                drRegistroSeleccionado = null;
            }
        }
        #endregion

        #region BTNCODIGOLECTURABARRA_CLICK
        /// <summary>
        /// Clears and re-enables the reference box and gives it focus for the next entry.
        /// </summary>
        private void btnCodigoRefBarra_Click(object sender, EventArgs e)
        {
            txtCodigoRef.Text = "";
            txtCodigoRef.Enabled = true;
            txtCodigoRef.Focus();
        }
        #endregion
        #endregion

        #region TEXTBOX

        #region txtCodigoRef
        #region txtCodigoRef_KeyDown
        /// <summary>
        /// On a plain Enter, loads the reference typed in txtCodigoRef, or one picked from a search
        /// when the box is empty, and retotalizes when the load succeeds.
        /// </summary>
        private void txtCodigoRef_KeyDown(object sender, KeyEventArgs e)
        {
            DataRow drRegistroSeleccionado;
            try
            {
                Keys vlrtnumerico = e.KeyData;
                if (vlrtnumerico == Keys.Enter)
                {
                    if (txtCodigoRef.Text.Trim() == "")
                    {
                        // The search receives the current IdBodega, which CargarFactura sets from
                        // the loaded ticket.
                        drarolorBusqueda ofrmBusquedaReferencia = new drarolorBusqueda("referenciafacturaciontpv", "Facturación POS: Búsqueda de referencias", "", IdBodega);
                        ofrmBusquedaReferencia.ShowDialog();
                        drRegistroSeleccionado = ofrmBusquedaReferencia.drRegistroSeleccionado;
                        ofrmBusquedaReferencia.Dispose();
                        if (drRegistroSeleccionado == null)
                        {
                            txtCodigoRef.Text = "";
                            txtCodigoRef.Focus();
                            return;
                        }
                        // The picked IdReferencia is stored in LecturaItems_CodigoRef as well as
                        // in the box before CargarInfoReferencia runs.
                        LecturaItems_CodigoRef = drRegistroSeleccionado["IdReferencia"].ToString();
                        txtCodigoRef.Text = LecturaItems_CodigoRef;

                    }

                    // When CargarInfoReferencia fails, the detail entry controls are cleared but
                    // the code is restored so the user can correct it. The method then returns
                    // without calling Totalizar.
                    if (CargarInfoReferencia())
                    {
                       
                    }
                    else
                    {
                        string codigoreferencia = txtCodigoRef.Text;

                        LimpiarControlesDetalle();

                        txtCodigoRef.Text = codigoreferencia;

                        return;
                    }

                    // Runs only after a reference loaded successfully, so the totals are
                    // recomputed from the grid's current rows.
                    Totalizar();
                }
            }
            catch (Exception ex)
            {
                frmErrores ofrmErrores = new frmErrores(ex);
                ofrmErrores.BringToFront();
                ofrmErrores.ShowDialog(this);
                ofrmErrores.Dispose();
            }
            finally
            {
                drRegistroSeleccionado = null;
            }
        } 
        #endregion
        #endregion
        #endregion
    }
}
