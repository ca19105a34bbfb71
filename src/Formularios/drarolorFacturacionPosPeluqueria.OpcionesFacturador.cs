/*
 * Runs the option actions of the POS billing form: changing the payment methods of an issued
 * invoice, voiding, global and per-line discounts, opening the cash drawer, reprinting the kitchen
 * command, merging tables, and several lookup dialogs. Most actions follow one pattern. They check
 * a permission, and when it is missing they ask for a second login through drarolorLogin2 and
 * check that user's permission again. They then open a modal dialog, read the value it returns,
 * and act on it through clsFacturacion and related classes. Exceptions raised inside the try
 * blocks are shown in frmErrores rather than passed to the caller. The loaded document's state
 * moves between actions through txtNumero, grdDetalle, Totales_PorcDescuento and the shared
 * guardaractivado flag.
 */
using System;
using System.Data;
using System.Windows.Forms;
using SELRAZO.ReglasNegocio;

namespace SELRAZO.Formularios
{
    public partial class drarolorFacturacionPosPeluqueria : Form
    {
        /// <summary>
        /// Lets a permitted user pick an existing invoice and replace its payment methods. The
        /// invoice number comes back from drarolorCambiarFormasPago. Its total, customer NIT,
        /// consecutive ID, tip percentage and detail lines are read from clsFacturacion and passed
        /// to the payment dialog. Only a non-null FormasPago result is saved, and after that the
        /// cash drawer opens.
        /// </summary>
        private void CambiarFormasPago()
        {
            // Created up front so the finally block has a table to dispose, even when the method
            // returns before loading the invoice detail.
            DataTable dtbValidacion = new DataTable();
            try
            {
                // guardaractivado is shared with AjuntarMesas and the rest of the form; if it is
                // already set, this call returns without opening any dialog.
                if (guardaractivado) return;
                guardaractivado = true;
                // The permission is checked against the logged-in user from drarolorLogin. If it is
                // missing, a second login must give valid credentials for a user who has the
                // permission. An empty user or password cancels.
                if (!clsUsuario.modificaformaspagopos(drarolorLogin.IdUsuario))
                {
                    MessageBox.Show("Señor usuario usted no tiene permisos para cambiar formas de pago!", Text, MessageBoxButtons.OK,
                        MessageBoxIcon.Asterisk);
                    var frmlogin = new drarolorLogin2();
                    frmlogin.ShowDialog();
                    // Leaving the user or the password blank in the second login cancels quietly,
                    // with no message.
                    if (frmlogin.IdUsuario.Trim() == "") return;
                    if (frmlogin.ClaveUsuario.Trim() == "") return;
                    // An empty result from ValidarUsuario is treated as rejected credentials.
                    var dtbvalidar = clsSeguridad.ValidarUsuario(frmlogin.IdUsuario, frmlogin.ClaveUsuario);
                    if (dtbvalidar.Rows.Count == 0)
                    {
                        MessageBox.Show("Usuario o contraseña incorrectas, por favor verifique!", Text, MessageBoxButtons.OK,
                    MessageBoxIcon.Exclamation);
                        frmlogin.Dispose();
                        dtbvalidar.Dispose();
                        return;
                    }
                    // Valid credentials are not enough: the second user must also hold the
                    // payment-method permission.
                    if (!clsUsuario.modificaformaspagopos(frmlogin.IdUsuario))
                    {
                        MessageBox.Show("El usuario ingresado no tiene permisos para cambiar las formas de pago.", "Permiso Inválido",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Exclamation);
                        frmlogin.Dispose();
                        dtbvalidar.Dispose();
                        return;
                    }
                    frmlogin.Dispose();
                    dtbvalidar.Dispose();
                }

                // IdCaja and IdUsuario are the form's own fields, not the second user's id, even
                // when a second login authorised the change.
                var frm = new drarolorCambiarFormasPago(IdCaja,IdUsuario) {StartPosition = FormStartPosition.CenterScreen};
                frm.ShowDialog();
                var Numero = frm.CodigoRetornado;
                frm.Dispose();
                // An empty CodigoRetornado means the selection dialog was closed without choosing
                // an invoice.
                if (Numero == "")
                    return;
                var totaldoc = clsFacturacion.totalfactura(Numero);
                var nit = clsFacturacion.SeleccionarNit(Numero);
                var ID = clsFacturacion.SeleccionarIdConsecutivo(Numero);
                var pTotales_PorcentajePropina = clsFacturacion.porcentajepropina(Numero);
                dtbValidacion = clsFacturacion.SeleccionarDetalle(Numero);
                // The "F" and true arguments are fixed for this call; ID is the consecutive id
                // looked up above, and the detail table stays in dtbValidacion so the finally
                // block disposes it.
                var frmFormasPago = new drarolorFormasPagoPosBarDetalleP(Numero, "F", totaldoc, nit, dtbValidacion,
                    pTotales_PorcentajePropina, true, ID) {StartPosition = FormStartPosition.CenterScreen};
                frmFormasPago.ShowDialog();
                // A null FormasPago means the dialog was cancelled, so nothing is saved and the
                // drawer stays shut.
                if (frmFormasPago.FormasPago == null) return;
                clsFacturacion.ModificarFormasPago(Numero, frmFormasPago.FormasPago);
                frmFormasPago.Dispose();
                // The drawer opens only after ModificarFormasPago returns without throwing.
                General.AbirCajonMonedero();
            }
            catch (Exception ex)
            {
                var frmError = new frmErrores(ex);
                frmError.BringToFront();
                frmError.ShowDialog(this);
                frmError.Dispose();
            }
            finally
            {
                // Clearing the flag here releases it on every path, including cancelled dialogs
                // and exceptions.
                guardaractivado = false;
                dtbValidacion.Dispose();
            }
        }

        /// <summary>
        /// Voids an invoice chosen in drarolorFacturacionPosAnular after a permission check and
        /// three refusals: already voided, linked to a return, or linked to a cash receipt. It then
        /// asks for a reason and saves the void with an observation text. It prints when the
        /// invoice is no longer on hold. When the voided invoice is the one loaded here, it either
        /// closes the form and reopens the tables screen or starts a new invoice.
        /// </summary>
        private void Anular()
        {
            var dtbpermisos = new DataTable();
            var dtbValidacion = new DataTable();
            var dtbdevolucion = new DataTable();
            var dtbrecibos = new DataTable();
            try
            {
                // Permission row for option "25" of the form's IdUsuario; no row at all refuses
                // the void without offering a second login.
                dtbpermisos = clsSeguridad.ValidarPermisos("25", IdUsuario);
                if (dtbpermisos.Rows.Count == 0)
                {
                    MessageBox.Show("El administrador no le ha otorgado permisos para anular este documento.", "Permiso Inválido",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Exclamation);
                    return;
                }
                // Members of group "1" skip the Anular flag check entirely.
                if (dtbpermisos.Rows[0]["IdGrupo"].ToString() != "1")
                {
                    // Only "False" or an empty value forces the supervisor login; any other value,
                    // such as "True", falls through to the invoice choice.
                    switch (dtbpermisos.Rows[0]["Anular"].ToString())
                    {
                        case "False":
                        case "":
                            MessageBox.Show("El administrador no le ha otorgado permisos para anular este documento.", "Permiso Inválido",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Exclamation);

                            var frmlogin = new drarolorLogin2();
                            frmlogin.ShowDialog();
                            if (frmlogin.IdUsuario.Trim() == "")
                            {
                                frmlogin.Dispose();
                                return;
                            }
                            if (frmlogin.ClaveUsuario.Trim() == "")
                            {
                                frmlogin.Dispose();
                                return;
                            }
                            dtbValidacion = clsSeguridad.ValidarUsuario(frmlogin.IdUsuario, frmlogin.ClaveUsuario);
                            if (dtbValidacion.Rows.Count == 0)
                            {
                                MessageBox.Show("Usuario o contraseña incorrectas, por favor verifique!", Text, MessageBoxButtons.OK,
                    MessageBoxIcon.Exclamation);
                                frmlogin.Dispose();
                                return;
                            }
                            // Here the second user must belong to group "1"; for example a user in
                            // Grupo "3" is refused and the method ends after the message.
                            if (dtbValidacion.Rows[0]["Grupo"].ToString() != "1")
                            {
                                MessageBox.Show("El Usuario no tiene suficientes permisos para este proceso, debe ser un " +
                                                "usuario administrador, por favor verifique!", Text, MessageBoxButtons.OK,
                        MessageBoxIcon.Exclamation);
                                frmlogin.Dispose();
                                return;
                            }
                            frmlogin.Dispose();
                            break;
                    }
                }
                var frm = new drarolorFacturacionPosAnular(IdCaja, IdUsuario) {StartPosition = FormStartPosition.CenterScreen};
                frm.BringToFront();
                frm.ShowDialog();
                // An empty CodigoRetornado means no invoice was chosen in the dialog.
                if (frm.CodigoRetornado == "") return;
                var Numero = frm.CodigoRetornado;
                frm.Dispose();
                if (Numero == "")
                    return;
                // The refusals run in this order, so an invoice that is both voided and returned
                // only reports that it is voided.
                if (clsFacturacion.FacturaAnulada(Numero))
                {
                    MessageBox.Show("La factura ya se encuentra anulada, por favor verifique!", Text, MessageBoxButtons.OK,
                        MessageBoxIcon.Exclamation);
                    return;
                }
                // When several returns reference the invoice, only the first row's Numero is
                // shown.
                dtbdevolucion = clsFacturacion.FacturaEnDevolucion(Numero);
                if (dtbdevolucion.Rows.Count > 0)
                {
                    MessageBox.Show($"El documento ya tiene una devolución de factura por lo tanto no puede ser anulada, Numero de Devolución: {dtbdevolucion.Rows[0]["Numero"]}",
                        Text, MessageBoxButtons.OK,
                        MessageBoxIcon.Exclamation);
                    return;
                }
                // As with returns, only the first cash receipt number found is shown.
                dtbrecibos = clsFacturacion.FacturaEnRecibos(Numero);
                if (dtbrecibos.Rows.Count > 0)
                {
                    MessageBox.Show($"El documento ya tiene un recibo de caja por lo tanto no puede ser anulado, Numero del Recibo de Caja: {dtbrecibos.Rows[0]["Numero"]}", Text,
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Exclamation);
                    return;
                }
                var frminputbox = new drarolorInputBox(Text, "Ingrese el motivo por el cual desea anular el documento");
                frminputbox.ShowDialog();
                // A null or empty reason cancels the void before anything is saved.
                if (frminputbox.Valor == null || frminputbox.Valor == "")
                    return;
                // The responsible user recorded is always the logged-in user from drarolorLogin, even
                // when a supervisor authorised the void above.
                var Observaciones = "  Motivo de la Anulacion: " + frminputbox.Valor + "; Responsable: " + drarolorLogin.IdUsuario + "; Fecha: " + DateTime.Now;
                var RetornoAnulado = "";
                // Observaciones starts with two spaces and joins the reason, the responsible user
                // and DateTime.Now in the current culture's format, e.g. "  Motivo de la
                // Anulacion: mesa duplicada; Responsable: caja1; Fecha: " followed by the
                // timestamp; true and the empty last argument are fixed.
                RetornoAnulado = clsFacturacion.GuardarAnularFactura(Numero, true,
                    Observaciones, "");
                // Success is signalled by the exact string "OK"; any other return shows no
                // message, and the printing and screen changes below still run.
                if (RetornoAnulado == "OK")
                    MessageBox.Show("Factura anulada exitosamente.", Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                frminputbox.Dispose();
                // Invoices still on hold are not printed; ImprimirFactura receives false as its
                // second argument.
                if (!clsFacturacion.FacturaEnEspera(Numero))
                {
                    ImprimirFactura(Numero, false);
                }
                // Screen changes apply only when the voided invoice is the one loaded in
                // txtNumero; voiding another invoice leaves this form as it is.
                if (txtNumero.Text == Numero)
                {
                    // EsAutoServicio "1" keeps the form open with a new invoice; any other value
                    // closes it.
                    if (drarolorLogin.EsAutoServicio != "1")
                    {
                        Close();
                        // When gsepararcuenta is set the form just closes; otherwise the tables
                        // screen is shown again, the map when MapaMesasActivo is "1" and the list
                        // for any other value.
                        if (!gsepararcuenta)
                        {
                            if (drarolorLogin.MapaMesasActivo == "1")
                            {
                                Form frmMapaMesas;
                                // ValidaFormAbierto receives a new instance, and that instance is
                                // shown only when it reports false.
                                if (!General.ValidaFormAbierto(frmMapaMesas = new drarolorMapaMesas()))
                                {
                                    frmMapaMesas.StartPosition = FormStartPosition.CenterScreen;
                                    frmMapaMesas.BringToFront();
                                    frmMapaMesas.Show();
                                }
                                else frmMapaMesas.BringToFront();
                            }
                            else
                            {
                                Form frmCargarMesas;
                                if (!General.ValidaFormAbierto(frmCargarMesas = new drarolorCargarMesas()))
                                {
                                    frmCargarMesas.StartPosition = FormStartPosition.CenterScreen;
                                    frmCargarMesas.BringToFront();
                                    frmCargarMesas.Show();
                                }
                                else frmCargarMesas.BringToFront();
                            }
                        }
                    }
                    else
                    {
                        NuevaFactura();
                    }
                }
            }
            catch (Exception ex)
            {
                var frmError = new frmErrores(ex);
                frmError.BringToFront();
                frmError.ShowDialog(this);
                frmError.Dispose();
            }
            finally
            {
                // Each table is disposed whether the method returned early, finished, or failed.
                dtbpermisos.Dispose();
                dtbValidacion.Dispose();
                dtbdevolucion.Dispose();
                dtbrecibos.Dispose();
            }

        }

        /// <summary>
        /// Opens the command send-time dialog for the number in txtNumero, and returns at once when
        /// that box is empty.
        /// </summary>
        private void TiempoEnvioComanda()
        {
            try
            {
                if (txtNumero.Text == "") return;
                var frm = new drarolorTiempoEnvioComanda(txtNumero.Text);
                frm.StartPosition = FormStartPosition.CenterScreen;
                frm.BringToFront();
                frm.ShowDialog();
                frm.Dispose();
            }
            catch (Exception ex)
            {
                var frmError = new frmErrores(ex);
                frmError.BringToFront();
                frmError.ShowDialog(this);
                frmError.Dispose();
            }
        }

        /// <summary>
        /// The dialog is built before the try so the finally block can dispose it whether
        /// ShowDialog succeeds or throws; an exception from the constructor itself is not caught
        /// here.
        /// </summary>
        private void ProductosAgotados()
        {
            var frm = new drarolorProductosAgotados(IdBodega);

            try
            {
                frm.StartPosition = FormStartPosition.CenterScreen;
                frm.BringToFront();
                frm.ShowDialog();
            }
            catch (Exception ex)
            {
                var frmError = new frmErrores(ex);
                frmError.BringToFront();
                frmError.ShowDialog(this);
                frmError.Dispose();
            }
            finally
            {
                frm.Dispose();
            }
        }

        /// <summary>
        /// Opens the cash drawer and logs the opening against IdCaja and the user who authorised
        /// it. That is the form's IdUsuario when that user holds the drawer permission, or else a
        /// second user who logs in and holds it.
        /// </summary>
        private void AbrirCajonMonedero()
        {
            // Starts as null and is assigned only on the second-login path, hence the
            // null-conditional Dispose in finally.
            DataTable dtbValidacion = null;
            try
            {
                var IdUsuarioAbreCajon = IdUsuario;
                // This check tests the form's IdUsuario field rather than drarolorLogin.IdUsuario,
                // and shows no message before the second login.
                if (!clsUsuario.abrecajonmonederoPOS(IdUsuario))
                {
                    var frmlogin = new drarolorLogin2();
                    frmlogin.ShowDialog();
                    if (frmlogin.IdUsuario.Trim() == "") return;
                    if (frmlogin.ClaveUsuario.Trim() == "") return;
                    dtbValidacion = clsSeguridad.ValidarUsuario(frmlogin.IdUsuario, frmlogin.ClaveUsuario);
                    if (dtbValidacion.Rows.Count == 0)
                    {
                        MessageBox.Show("Usuario o contraseña incorrectas, por favor verifique!", Text, MessageBoxButtons.OK,
                    MessageBoxIcon.Exclamation);
                        return;
                    }
                    if (!clsUsuario.abrecajonmonederoPOS(frmlogin.IdUsuario))
                    {
                        MessageBox.Show("El usuario ingresado no tiene permisos para abrir el cajón monedero, por favor verifique!", Text, MessageBoxButtons.OK,
                    MessageBoxIcon.Exclamation);
                        return;
                    }
                    // The log then records the second user: a cashier without permission followed
                    // by a supervisor login logs the supervisor's id.
                    IdUsuarioAbreCajon = frmlogin.IdUsuario;
                }
                // The opening is registered only after AbirCajonMonedero returns; if it throws, no
                // record is written.
                General.AbirCajonMonedero();
                General.RegistrarAperturaCajonMonedero(IdCaja, IdUsuarioAbreCajon);


            }
            catch (Exception ex)
            {
                var frmError = new frmErrores(ex);
                frmError.BringToFront();
                frmError.ShowDialog(this);
                frmError.Dispose();
            }
            finally
            {
                dtbValidacion?.Dispose();
            }
        }
        /// <summary>
        /// Looks up the register opening id for this user and register, and passes it with IdCaja
        /// and IdBodega to the cash-income dialog.
        /// </summary>
        private void IngresoCaja()
        {
            try
            {
                var numapertura = clsCajas.ConsultarIdCajaApertura(IdUsuario, IdCaja);
                var frm = new drarolorCajaIngresos(IdCaja, IdBodega, numapertura, IdUsuario) {StartPosition = FormStartPosition.CenterScreen};
                frm.BringToFront();
                frm.ShowDialog();
                frm.Dispose();
            }
            catch (Exception ex)
            {
                var frmError = new frmErrores(ex);
                frmError.BringToFront();
                frmError.ShowDialog(this);
                frmError.Dispose();
            }
        }
        /// <summary>
        /// Applies one discount percentage to every detail line. The permission check and second
        /// login decide which user id goes to the discount list. The list gets the rounded document
        /// total and returns the percentage in gporc. That value is stored in Totales_PorcDescuento
        /// and written to each row's Descuento before the pre-invoice button is clicked.
        /// </summary>
        private void DescuentoGlobal()
        {
            var dtbUsuario = new DataTable();
            try
            {
                // Defaults to the form's IdUsuario and is replaced by the second user's id when
                // another user authorises.
                var IdUsarioAplica = IdUsuario;
                if (!clsUsuario.modificadescuentoPOS(drarolorLogin.IdUsuario))
                {
                    MessageBox.Show("El usuario no tiene permisos para aplicar descuentos, por favor verifique de nuevo!",
                        Text, MessageBoxButtons.OK,
                    MessageBoxIcon.Exclamation);
                    var frmlogin = new drarolorLogin2();
                    frmlogin.ShowDialog();
                    if (frmlogin.IdUsuario.Trim() == "") return;
                    if (frmlogin.ClaveUsuario.Trim() == "") return;
                    var dtbvalidar = clsSeguridad.ValidarUsuario(frmlogin.IdUsuario, frmlogin.ClaveUsuario);
                    if (dtbvalidar.Rows.Count == 0)
                    {
                        MessageBox.Show("Usuario o contraseña incorrectas, por favor verifique!", Text, MessageBoxButtons.OK,
                    MessageBoxIcon.Exclamation);
                        frmlogin.Dispose();
                        dtbvalidar.Dispose();
                        return;
                    }
                    if (!clsUsuario.modificadescuentoPOS(frmlogin.IdUsuario))
                    {
                        MessageBox.Show("El usuario ingresado no tiene permisos para aplicar descuentos.", "Permiso Inválido",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Exclamation);
                        frmlogin.Dispose();
                        dtbvalidar.Dispose();
                        return;
                    }
                    IdUsarioAplica = frmlogin.IdUsuario;
                    frmlogin.Dispose();
                    dtbvalidar.Dispose();
                }
                // Without a current cell there is no row to reselect later, so the method stops
                // here, after any second login has already taken place.
                if (grdDetalle.CurrentCell == null) return;
                dtbUsuario = (DataTable)grdDetalle.DataSource;
                var totaldoc = Totalizar();
                // Rounds to a whole number with halves away from zero: 15250.5 becomes 15251 and
                // 15250.4 becomes 15250.
                totaldoc = Math.Round(totaldoc, MidpointRounding.AwayFromZero);
                var frm = new drarolorListaDescuentosEnValor(IdUsarioAplica,totaldoc);
                frm.StartPosition = FormStartPosition.CenterScreen;
                frm.BringToFront();
                frm.ShowDialog();
                // blaplicar false means the list was closed without applying a discount;
                // Totales_PorcDescuento keeps its previous value.
                if (frm.blaplicar == false)
                {
                    frm.Dispose();
                    return;
                }
                // DescuentoUnitario reads this value and refuses a per-line discount while it is
                // non-zero.
                Totales_PorcDescuento = frm.gporc;
                frm.Dispose();
                // Every row gets the same value; with a gporc of 10 and three lines, each line's
                // Descuento becomes 10.
                for (var i = 0; i < dtbUsuario.Rows.Count; i++)
                {
                    dtbUsuario.Rows[i]["Descuento"] = Totales_PorcDescuento;
                }
                // The index is read before PerformClick and used afterwards to reselect that row;
                // if the grid then has fewer rows, the indexer throws and the catch block reports
                // it.
                var index = grdDetalle.CurrentCell.RowIndex;
                btnPreFactura.PerformClick();
                grdDetalle.Rows[index].Selected = true;
            }
            catch (Exception ex)
            {
                var frmError = new frmErrores(ex);
                frmError.BringToFront();
                frmError.ShowDialog(this);
                frmError.Dispose();
            }
            finally
            {
                dtbUsuario.Dispose();
            }
        }
        /// <summary>
        /// Opens the per-line discount dialog with the current detail table and replaces the grid's
        /// data with the table it returns. It refuses while a global discount is set and does
        /// nothing when the detail is empty.
        /// </summary>
        private void DescuentoUnitario()
        {
            var dtbValidacion = new DataTable();

            try
            {
                if (!clsUsuario.modificadescuentoPOS(drarolorLogin.IdUsuario))
                {
                    MessageBox.Show("El usuario no tiene permisos para aplicar descuentos, por favor verifique de nuevo!", Text, MessageBoxButtons.OK,
                    MessageBoxIcon.Exclamation);
                    var frmlogin = new drarolorLogin2();
                    frmlogin.ShowDialog();
                    if (frmlogin.IdUsuario.Trim() == "") return;
                    if (frmlogin.ClaveUsuario.Trim() == "") return;
                    var dtbvalidar = clsSeguridad.ValidarUsuario(frmlogin.IdUsuario, frmlogin.ClaveUsuario);
                    if (dtbvalidar.Rows.Count == 0)
                    {
                        MessageBox.Show("Usuario o contraseña incorrectas, por favor verifique!", Text, MessageBoxButtons.OK,
                    MessageBoxIcon.Exclamation);
                        frmlogin.Dispose();
                        dtbvalidar.Dispose();
                        return;
                    }
                    if (!clsUsuario.modificadescuentoPOS(frmlogin.IdUsuario))
                    {
                        MessageBox.Show("El usuario ingresado no tiene permisos para aplicar descuentos.", "Permiso Inválido",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Exclamation);
                        frmlogin.Dispose();
                        dtbvalidar.Dispose();
                        return;
                    }
                    frmlogin.Dispose();
                    dtbvalidar.Dispose();
                }
                // Any non-zero global percentage, as set by DescuentoGlobal, blocks per-line
                // discounts.
                if (Totales_PorcDescuento != 0)
                {
                    MessageBox.Show(@"La factura ya tiene descuento global asignado, por favor verifique de nuevo!", Text, MessageBoxButtons.OK,
                    MessageBoxIcon.Exclamation);
                    return;
                }
                dtbValidacion = (DataTable)grdDetalle.DataSource;
                if (dtbValidacion.Rows.Count == 0) return;
                var frm = new drarolorAplicarDescuentoUnitario(dtbValidacion, IdUsuario);
                frm.StartPosition = FormStartPosition.CenterScreen;
                frm.BringToFront();
                frm.ShowDialog();
                // A null gdtResultado means the dialog was cancelled, and the grid keeps its
                // current data.
                if (frm.gdtResultado == null)
                {
                    frm.Dispose();
                    return;
                }
                grdDetalle.DataSource = frm.gdtResultado;
                frm.Dispose();
                // Totalizar recalculates the totals from the new data source; its return value is
                // not used here.
                Totalizar();
            }
            catch (Exception ex)
            {
                var frmError = new frmErrores(ex);
                frmError.BringToFront();
                frmError.ShowDialog(this);
                frmError.Dispose();
            }
            finally
            {
                dtbValidacion.Dispose();
            }
        }
        /// <summary>
        /// Saves the loaded document and opens the command reprint dialog for it, then reloads the
        /// detail from storage. Voided documents and documents no longer on hold are refused.
        /// </summary>
        private void ReimprimirComanda()
        {
            var dtbValidacion = new DataTable();
            try
            {
                if (txtNumero.Text == "") return;
                if (txtNumero.Text.Length > 0)
                {
                    if (clsFacturacion.FacturaAnulada(txtNumero.Text))
                    {
                        MessageBox.Show("La factura ya se encuentra anulada, por favor verifique de nuevo!", Text, MessageBoxButtons.OK,
                        MessageBoxIcon.Exclamation);
                        return;
                    }
                    // A document that is no longer on hold has already been billed, so its command
                    // cannot be reprinted.
                    if (!clsFacturacion.FacturaEnEspera(txtNumero.Text))
                    {
                        MessageBox.Show("No se puede imprimir comanda porque el documento ya facturado",
                            Text, MessageBoxButtons.OK,
                        MessageBoxIcon.Exclamation);
                        return;
                    }
                }
                // The document is saved first so the reprint dialog works on a stored document; a
                // failed save stops here.
                if (!GuardarFactura())
                    return;
                dtbValidacion = (DataTable)grdDetalle.DataSource;
                if (dtbValidacion.Rows.Count == 0)
                    return;
                var frm = new drarolorReimprimirComanda(txtNumero.Text, dtbValidacion, IdUsuario);
                frm.StartPosition = FormStartPosition.CenterScreen;
                frm.BringToFront();
                frm.ShowDialog();
                frm.Dispose();
                // The detail is reloaded with SeleccionarDetallePOS and totals are recalculated,
                // so the grid shows what is stored once the dialog closes.
                grdDetalle.DataSource = clsFacturacion.SeleccionarDetallePOS(txtNumero.Text);
                Totalizar();
            }
            catch (Exception ex)
            {
                var frmError = new frmErrores(ex);
                frmError.BringToFront();
                frmError.ShowDialog(this);
                frmError.Dispose();
            }
            finally
            {
                dtbValidacion.Dispose();
            }
        }
        /// <summary>
        /// Opens the POS receipts form as a non-modal window for the current register, user and
        /// customer id, provided ValidarPermisosFormulario allows it.
        /// </summary>
        private void AbonosACartera()
        {
            var dtbValidacion = new DataTable();
            try
            {
                var frm = new drarolorRecibosPos(IdCaja,IdUsuario, txtIdCliente.Text);
                if (!General.ValidarPermisosFormulario(frm))
                {
                    frm.Dispose();
                    return;
                }
                // The new instance is shown only when ValidaFormAbierto reports false; otherwise
                // only BringToFront is called on it.
                if (!General.ValidaFormAbierto(frm))
                {
                    frm.BringToFront();
                    frm.StartPosition = FormStartPosition.CenterScreen;
                    frm.Show();
                }
                else frm.BringToFront();
            }
            catch (Exception ex)
            {
                var frmError = new frmErrores(ex);
                frmError.BringToFront();
                frmError.ShowDialog(this);
                frmError.Dispose();
            }
            finally
            {
                dtbValidacion.Dispose();
            }
        }
        /// <summary>
        /// Merges another on-hold ticket into the loaded one. The current document is saved,
        /// another ticket is chosen from the table map or list, and its detail lines are appended
        /// to the grid. The merged document is then saved again, and only after that are the other
        /// ticket and its table released.
        /// </summary>
        private void AjuntarMesas()
        {
            var dtbValidacion = new DataTable();
            var dtbdetalle = new DataTable();
            try
            {
                if(txtNumero.Text == "") return;
                // While guardaractivado is set, a second call returns at once; the finally block
                // clears it.
                if (guardaractivado) return;
                guardaractivado = true;
                if (txtNumero.Text.Length > 0)
                {
                    if (!clsFacturacion.FacturaEnEspera(txtNumero.Text))
                    {
                        MessageBox.Show("No se puede editar un documento ya facturado, solo puede anular la factura!", Text, MessageBoxButtons.OK,
                        MessageBoxIcon.Exclamation);
                        return;
                    }
                    if (clsFacturacion.FacturaAnulada(txtNumero.Text))
                    {
                        MessageBox.Show("La factura ya se encuentra anulada, por favor verifique de nuevo!", Text, MessageBoxButtons.OK,
                        MessageBoxIcon.Exclamation);
                        return;
                    }
                }
                // The document is marked on hold before both saves, so the merge keeps it open
                // rather than billing it.
                chkespera.Checked = true;
                Totalizar();
                if (!GuardarFactura())
                    return;
                dtbValidacion = (DataTable)grdDetalle.DataSource;
                DataRow dwrow;
                var numero = "";
                string idmesa_anterior, nommesa_anterior;
                // MapaMesasActivo "1" picks the graphical map, and any other value picks the list;
                // both get the "ajuntarmesas" argument and return the chosen ticket in NumTicket.
                if (drarolorLogin.MapaMesasActivo == "1")
                {
                    var frm = new drarolorMapaMesas("ajuntarmesas");
                    frm.StartPosition = FormStartPosition.CenterScreen;
                    frm.BringToFront();
                    frm.ShowDialog();
                    numero = frm.NumTicket;
                    frm.Dispose();
                }
                else
                {
                    var frm = new drarolorCargarMesas("ajuntarmesas");
                    frm.StartPosition = FormStartPosition.CenterScreen;
                    frm.BringToFront();
                    frm.ShowDialog();
                    numero = frm.NumTicket;
                    frm.Dispose();
                }
                if (numero == "")
                    return;
                // Merging a ticket into itself is refused.
                if (numero == txtNumero.Text)
                {
                    MessageBox.Show("La mesa seleccionada no puede ser la misma, por favor verifique de nuevo!", Text,
                        MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                // idmesa_anterior holds the chosen ticket number, and nommesa_anterior the table
                // name read for it, which is what clsVehiculos.LiberarMesa takes.
                idmesa_anterior = numero;
                nommesa_anterior = clsFacturacion.SeleccionarMesa(numero);
                dtbdetalle = clsFacturacion.SeleccionarDetallePOS(idmesa_anterior);
                for (var i = 0; i < dtbdetalle.Rows.Count; i++)
                {
                    // ID and Numero are blanked so the copied lines do not keep the other ticket's
                    // identifiers, and every other listed column is copied as it is; merging a
                    // three-line ticket into a two-line one leaves five rows.
                    dwrow = dtbValidacion.NewRow();
                    dwrow["ID"] = "";
                    dwrow["Numero"] = "";
                    dwrow["IdReferencia"] = dtbdetalle.Rows[i]["IdReferencia"];
                    dwrow["Descripcion"] = dtbdetalle.Rows[i]["Descripcion"];
                    dwrow["Descuento"] = dtbdetalle.Rows[i]["Descuento"];
                    dwrow["Cantidad"] = dtbdetalle.Rows[i]["Cantidad"];
                    dwrow["IVA"] = dtbdetalle.Rows[i]["IVA"];
                    dwrow["oculto"] = dtbdetalle.Rows[i]["oculto"];
                    dwrow["impoconsumo"] = dtbdetalle.Rows[i]["impoconsumo"];
                    dwrow["imprimir"] = dtbdetalle.Rows[i]["imprimir"];
                    dwrow["comandaenviada"] = dtbdetalle.Rows[i]["comandaenviada"];
                    dwrow["fechaenviocomanda"] = dtbdetalle.Rows[i]["fechaenviocomanda"];
                    dwrow["Valor"] = dtbdetalle.Rows[i]["Valor"];
                    dwrow["ipc"] = dtbdetalle.Rows[i]["ipc"];
                    dwrow["tipo"] = dtbdetalle.Rows[i]["tipo"];
                    dwrow["idregistro"] = dtbdetalle.Rows[i]["idregistro"];
                    dwrow["costo"] = dtbdetalle.Rows[i]["costo"];
                    dwrow["idbodega"] = dtbdetalle.Rows[i]["idbodega"];
                    dtbValidacion.Rows.Add(dwrow);
                }
                // AcceptChanges marks the appended rows as Unchanged before the table is rebound
                // and saved.
                dtbValidacion.AcceptChanges();
                grdDetalle.DataSource = dtbValidacion;
                chkespera.Checked = true;
                Totalizar();
                if (!GuardarFactura())
                    return;
                // The other ticket and its table are released only after the merged save succeeds;
                // a failed save returns and leaves both as they were.
                clsFacturacion.LibararMesas(idmesa_anterior);
                clsVehiculos.LiberarMesa(nommesa_anterior);
            }
            catch (Exception ex)
            {
                var frmError = new frmErrores(ex);
                frmError.BringToFront();
                frmError.ShowDialog(this);
                frmError.Dispose();
            }
            finally
            {
                guardaractivado = false;
                dtbdetalle.Dispose();
                dtbValidacion.Dispose();
            }
        }
        /// <summary>
        /// Lets the user pick a customer and loads it into the form; cancelling clears the customer
        /// id and puts focus back on it.
        /// </summary>
        private void Domicilios()
        {
            DataRow drSeleccionado = null;
            try
            {
                var frm = new drarolorBusquedaClientes("clientes", "Facturación: Búsqueda de clientes");
                frm.BringToFront();
                frm.StartPosition = FormStartPosition.CenterScreen;
                frm.ShowDialog();
                drSeleccionado = frm.drRegistroSeleccionado;
                if (drSeleccionado == null)
                {
                    txtIdCliente.Text = "";
                    txtIdCliente.Focus();
                    frm.Dispose();
                    return;
                }
                // A non-empty PrioridadRegistro takes precedence over the IdCliente column of the
                // selected row.
                if (!string.IsNullOrEmpty(frm.PrioridadRegistro))
                    txtIdCliente.Text = frm.PrioridadRegistro;
                else txtIdCliente.Text = drSeleccionado["IdCliente"].ToString();
                CargarCliente(txtIdCliente.Text);
                frm.Dispose();
            }
            catch (Exception ex)
            {
                var frmError = new frmErrores(ex);
                frmError.BringToFront();
                frmError.ShowDialog(this);
                frmError.Dispose();
            }
            finally
            {
                drSeleccionado = null;
            }
        }
        /// <summary>
        /// Shows the detail dialog with a copy of the grid's table, so changes inside the dialog do
        /// not reach the grid's own rows. The dialog also gets the tip percentage, the customer id
        /// and name, and dtmFecha.
        /// </summary>
        private void DetalleFactura()
        {
            var dtbValidacion = new DataTable();
            try
            {
                dtbValidacion = (DataTable)grdDetalle.DataSource;
                var frm = new drarolorDetalleFactura(dtbValidacion.Copy(), Totales_PorcentajePropina, txtIdCliente.Text, txtNombreCliente.Text, dtmFecha);
                frm.BringToFront();
                frm.StartPosition = FormStartPosition.CenterScreen;
                frm.ShowDialog();
            }
            catch (Exception ex)
            {
                var frmError = new frmErrores(ex);
                frmError.BringToFront();
                frmError.ShowDialog(this);
                frmError.Dispose();
            }
            finally
            {
                dtbValidacion.Dispose();
            }
        }
        /// <summary>
        /// Lists recent invoices for the customer id and name currently in txtIdCliente and
        /// txtNombreCliente.
        /// </summary>
        private void UltimasFacturas()
        {
            try
            {
                var frm = new drarolorUltimasFacturasClientes(txtIdCliente.Text, txtNombreCliente.Text);
                frm.BringToFront();
                frm.StartPosition = FormStartPosition.CenterScreen;
                frm.ShowDialog();
                frm.Dispose();
            }
            catch (Exception ex)
            {
                var frmError = new frmErrores(ex);
                frmError.BringToFront();
                frmError.ShowDialog(this);
                frmError.Dispose();
            }
        }
        /// <summary>
        /// Edits the name of the loaded table. An empty result leaves it unchanged, and the same
        /// name skips the update. A different name is saved through
        /// clsVehiculos.ActualizarNombreMesa under strCodigoMesa and shown in lblPuesto.
        /// </summary>
        private void DatosMesa()
        {
            try
            {
                if (txtNumero.Text == "") return;
                var frm = new drarolorDatosMesa(strCodigoMesa, lblPuesto.Text);
                frm.StartPosition = FormStartPosition.CenterScreen;
                frm.BringToFront();
                frm.ShowDialog();
                var tmpObservaciones = frm.DatoModificado;
                frm.Dispose();
                if (string.IsNullOrEmpty(tmpObservaciones)) return;
                if (tmpObservaciones != lblPuesto.Text)
                {
                    clsVehiculos.ActualizarNombreMesa(strCodigoMesa, tmpObservaciones);
                    lblPuesto.Text = tmpObservaciones;
                }
            }
            catch (Exception ex)
            {
                var frmError = new frmErrores(ex);
                frmError.BringToFront();
                frmError.ShowDialog(this);
                frmError.Dispose();
            }
        }
    }
}
