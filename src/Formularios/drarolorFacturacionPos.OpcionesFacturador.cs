/*
 * Option handlers for the point-of-sale billing form. Most open a modal picker, read a result
 * property after ShowDialog, and stop early when that result is empty or null. Actions that need
 * rights first check the current user; when that check fails they ask for a second login through
 * drarolorLogin2, validate it with clsSeguridad.ValidarUsuario, and check the same right again for
 * the user who logged in. They share the form's state: IdCaja, IdUsuario, IdBodega, txtNumero (the
 * loaded document number), the DataTable bound to grdDetalle, Totales_PorcDescuento and
 * guardaractivado. Exceptions are caught per handler and shown modally in frmErrores, so a failing
 * action does not close the billing form.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;
using SELRAZO.ReglasNegocio;
using Cursor = System.Windows.Forms.Cursor;
using PrintDialog = System.Windows.Forms.PrintDialog;

namespace SELRAZO.Formularios {
    public partial class drarolorFacturacionPos : Form {
        /// <summary>
        /// Switches the form into electronic-invoice mode by storing the consecutive chosen for
        /// this cash register in IdConsecutivo and painting labelFamilia red with a fixed caption.
        /// </summary>
        private void FacturaElectronica() {
            try {
                var Formulario = new drarolorSeleccionarConsecutivoFE(IdCaja);
                Formulario.StartPosition = FormStartPosition.CenterScreen;
                Formulario.BringToFront();
                Formulario.ShowDialog();

                // An empty choice leaves IdConsecutivo and the label as they were, so the form
                // stays in whatever mode it already had.
                if (string.IsNullOrEmpty(Formulario.IdConsecutivo)) {
                    Formulario.Dispose();
                    MessageBox.Show(
                        "Facturación electrónica no configurada, por favor comuníquese con el administrador del sistema!",
                        Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                IdConsecutivo = Formulario.IdConsecutivo;
                // Both appearance colours are set, so the label shows solid red even when its
                // appearance draws a gradient between them.
                labelFamilia.Appearance.BackColor2 = Color.Red;
                labelFamilia.Appearance.BackColor = Color.Red;
                labelFamilia.Text = "FACTURA ELECTRÓNICA";
                Formulario.Dispose();
            } catch (Exception ex) {
                var Error = new frmErrores(ex);
                Error.BringToFront();
                Error.ShowDialog(this);
                Error.Dispose();
            }
        }

        /// <summary>
        /// Changes the waiter or seller for the order. The combo is set to the document chosen in
        /// the picker; closing it without a choice keeps the current one.
        /// </summary>
        private void CambiarVendedor() {
            try {
                var Formulario = new drarolorSeleccionarMesero {
                    StartPosition = FormStartPosition.CenterScreen
                };
                Formulario.ShowDialog();
                if (string.IsNullOrEmpty(Formulario.Documento)) {
                    Formulario.Dispose();
                    return;
                }
                // The field and the combo get the same document, so the seller on screen and
                // gIdMesero stay in step.
                gIdMesero = Formulario.Documento;
                cmbVendedor.SelectedValue = gIdMesero;
                Formulario.Dispose();
            } catch (Exception ex) {
                var Error = new frmErrores(ex);
                Error.BringToFront();
                Error.ShowDialog(this);
                Error.Dispose();
            }
        }

        /// <summary>
        /// Puts the current order on hold, then replaces this form with the list of orders on hold
        /// for the same cash register. Four cases: a new order with rows is saved and its ticket
        /// printed; a new order with no rows is not saved; a loaded order with no rows has its
        /// tables released through LibararMesas; a loaded order with rows is saved and printed
        /// again. A failed save returns before the list opens, so the user stays on the order.
        /// </summary>
        private void FacturasEnEsperas() {
            try {
                // The hold check box is set before GuardarFactura runs, so it is already in place
                // for that save.
                chkespera.Checked = true;
                if (String.IsNullOrEmpty(txtNumero.Text)) {
                    if (((DataTable) grdDetalle.DataSource).Rows.Count > 0) {
                        if (!GuardarFactura()) return;
                        // txtNumero.Text is read after GuardarFactura returns, not before the
                        // save.
                        ImprimirComanda(txtNumero.Text);
                    }
                } else {
                    if (((DataTable) grdDetalle.DataSource).Rows.Count == 0) {
                        clsFacturacion.LibararMesas(txtNumero.Text);
                    } else {
                        if (!GuardarFactura()) return;
                        ImprimirComanda(txtNumero.Text);
                    }
                }
                // The list is opened modeless and this form then closes itself. Opening it first
                // keeps a window on screen for the cashier.
                var Formulario = new drarolorFacturasEnEsperas(IdCaja);
                Formulario.BringToFront();
                Formulario.StartPosition = FormStartPosition.CenterScreen;
                Formulario.Show();
                Close();
            } catch (Exception ex) {
                var Error = new frmErrores(ex);
                Error.BringToFront();
                Error.ShowDialog(this);
                Error.Dispose();
            }
        }

        /// <summary>
        /// Reprints a copy of an invoice chosen from a picker. Users without the reprint right must
        /// pass a second login whose user has that right. The reprint is recorded before the
        /// invoice is sent to the printer.
        /// </summary>
        private void CopiaFactura() {
            try {
                if (!clsUsuario.reimprimirfacturaspos(IdUsuario)) {
                    MessageBox.Show("Señor usuario usted no tiene permisos para reimprimir facturas!",
                        Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    var Permisos = new drarolorLogin2();
                    Permisos.ShowDialog();
                    // A blank user or password in the second login cancels the reprint without a
                    // message.
                    if (Permisos.IdUsuario.Trim() == "") return;
                    if (Permisos.ClaveUsuario.Trim() == "") return;
                    DataTable Validacion = clsSeguridad.ValidarUsuario(Permisos.IdUsuario, Permisos.ClaveUsuario);
                    if (Validacion.Rows.Count == 0) {
                        MessageBox.Show("Usuario o contraseña incorrectas, por favor verifique!",
                            Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Permisos.Dispose();
                        Validacion.Dispose();
                        return;
                    }
                    if (!clsUsuario.reimprimirfacturaspos(Permisos.IdUsuario)) {
                        MessageBox.Show("El usuario ingresado no tiene permisos para reimprimir facturas.", "Permiso Inválido",
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Permisos.Dispose();
                        Validacion.Dispose();
                        return;
                    }
                    Permisos.Dispose();
                    Validacion.Dispose();
                }
                // The picker always gets the form's IdUsuario, even when a different user
                // authorized the reprint.
                var Formulario = new drarolorFacturacionPosDiaP(IdCaja, IdUsuario, drarolorFacturacionPosDiaP.Tipo.Imprimircopiafacturaposbar);
                Formulario.StartPosition = FormStartPosition.CenterScreen;
                Formulario.BringToFront();
                Formulario.ShowDialog();
                string IdFacturaRetornada = Formulario.CodigoRetornado;
                Formulario.Dispose();
                // An empty code means no invoice was chosen, so nothing is recorded or printed.
                if (IdFacturaRetornada == "") return;

                // The reprint is logged under drarolorLogin.IdUsuario, the logged-in session user.
                clsFacturacion.GuardarReimpresion(IdFacturaRetornada, drarolorLogin.IdUsuario);
                ImprimirFactura(IdFacturaRetornada, false);
            } catch (Exception ex) {
                var Error = new frmErrores(ex);
                Error.BringToFront();
                Error.ShowDialog(this);
                Error.Dispose();
            }
        }

        /// <summary>
        /// Replaces the payment methods of an already issued invoice. The invoice's total, NIT,
        /// consecutive, tip percentage and detail are loaded and passed to the payment screen with
        /// type "F". The new methods are saved, and the cash drawer opens only after that save
        /// succeeds.
        /// </summary>
        private void CambiarFormasPago() {
            // Starts as an empty table, so the finally block has something to dispose even when an
            // early return or an exception happens before the detail is loaded.
            DataTable dtp = new DataTable();
            try
            {
                // guardaractivado marks the method as running; while it is set, a nested call
                // returns at once. The finally block clears it again.
                if (guardaractivado)
                    return;

                guardaractivado = true;

                // This right is checked for drarolorLogin.IdUsuario, while the picker below
                // receives the form's IdUsuario.
                if (!clsUsuario.modificaformaspagopos(drarolorLogin.IdUsuario))
                {
                    MessageBox.Show("Señor usuario usted no tiene permisos para cambiar formas de pago!",
                        Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    var Permisos = new drarolorLogin2();
                    Permisos.ShowDialog();
                    if (Permisos.IdUsuario.Trim() == "") return;
                    if (Permisos.ClaveUsuario.Trim() == "") return;
                    DataTable Validacion = clsSeguridad.ValidarUsuario(Permisos.IdUsuario, Permisos.ClaveUsuario);
                    if (Validacion.Rows.Count == 0)
                    {
                        MessageBox.Show("Usuario o contraseña incorrectas, por favor verifique!",
                            Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Permisos.Dispose();
                        Validacion.Dispose();
                        return;
                    }
                    if (!clsUsuario.modificaformaspagopos(Permisos.IdUsuario))
                    {
                        MessageBox.Show("El usuario ingresado no tiene permisos para cambiar las formas de pago.", "Permiso Inválido",
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Permisos.Dispose();
                        Validacion.Dispose();
                        return;
                    }
                    Permisos.Dispose();
                    Validacion.Dispose();
                }
                var Formulario = new drarolorCambiarFormasPago(IdCaja, IdUsuario);

                Formulario.StartPosition = FormStartPosition.CenterScreen;
                Formulario.ShowDialog();
                string IdFacturaRetornada = Formulario.CodigoRetornado;
                Formulario.Dispose();

                // An empty code means no invoice was picked, so nothing is loaded.
                if (IdFacturaRetornada == "")
                    return;
                
                decimal total = clsFacturacion.totalfactura(IdFacturaRetornada);
                string nit = clsFacturacion.SeleccionarNit(IdFacturaRetornada);
                string idconsecutivo = clsFacturacion.SeleccionarIdConsecutivo(IdFacturaRetornada);
                decimal porcpropina = clsFacturacion.porcentajepropina(IdFacturaRetornada);

                dtp = clsFacturacion.SeleccionarDetalle(IdFacturaRetornada);

                var FormularioD = new drarolorFormasPagoPosBarDetalleP(IdFacturaRetornada, "F", total, nit, dtp, porcpropina, true, idconsecutivo);
                FormularioD.StartPosition = FormStartPosition.CenterScreen;
                FormularioD.ShowDialog();
                // When FormasPago is null nothing is saved and the drawer is not opened.
                if (FormularioD.FormasPago == null) return;
                clsFacturacion.ModificarFormasPago(IdFacturaRetornada, FormularioD.FormasPago);
                FormularioD.Dispose();
            
            // Reached only after ModificarFormasPago returns without throwing.
            SELRAZO.ReglasNegocio.General.AbirCajonMonedero();
            }
            catch (Exception exp)
            {
                var Error = new frmErrores(exp);
                Error.BringToFront();
                Error.ShowDialog(this);
                Error.Dispose();
            }
            finally {
                guardaractivado = false;
                dtp.Dispose();
            }
        }

        /// <summary>
        /// Voids an issued invoice after a permission check and a chain of business checks, then
        /// prints it and, if it was the order loaded here, leaves this screen. The four DataTables
        /// start empty so the finally block can dispose all of them whichever path returns.
        /// </summary>
        private void Anular() {
            DataTable Permiso = new DataTable();
            DataTable Validacion = new DataTable();
            DataTable EnDevolucion = new DataTable();
            DataTable EnRecibos = new DataTable();
            try {
                // No row for this user in the permission lookup means no right at all. In that
                // case there is no second-login fallback, unlike the Anular-column check below.
                Permiso = clsSeguridad.ValidarPermisos("25",IdUsuario);
                if (Permiso.Rows.Count == 0) {
                    MessageBox.Show("El administrador no le ha otorgado permisos para anular este documento.", "Permiso Inválido",
                      MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // Users whose IdGrupo is "1" skip the column check. For others, only an Anular
                // value of "False" or empty triggers the second login. Any other value has no
                // matching case and falls through to the picker.
                if (Permiso.Rows[0]["IdGrupo"].ToString() != "1") {
                    switch (Permiso.Rows[0]["Anular"].ToString()) {
                        case "False":
                        case "":
                            MessageBox.Show("El administrador no le ha otorgado permisos para anular este documento.", "Permiso Inválido",
                                MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            var Ingreso = new drarolorLogin2();
                            Ingreso.ShowDialog();
                            if (Ingreso.IdUsuario.Trim() == "") {
                                Ingreso.Dispose();
                                return;
                            }
                            if (Ingreso.ClaveUsuario.Trim() == "") {
                                Ingreso.Dispose();
                                return;
                            }
                            Validacion = clsSeguridad.ValidarUsuario(Ingreso.IdUsuario, Ingreso.ClaveUsuario);
                            if (Validacion.Rows.Count == 0) {
                                MessageBox.Show("Usuario o contraseña incorrectas, por favor verifique!",
                                    Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                Ingreso.Dispose();
                                return;
                            }
                            // The second login must also come from a user whose Grupo is "1";
                            // holding the Anular right alone is not enough here.
                            if (Validacion.Rows[0]["Grupo"].ToString() != "1") {
                                MessageBox.Show("El Usuario no tiene suficientes permisos para este proceso, " +
                                                "debe ser un usuario administrador, por favor verifique!",
                                    Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                Ingreso.Dispose();
                                return;
                            }
                            Ingreso.Dispose();
                            break;
                    }
                }
                var Formulario = new drarolorFacturacionPosAnular(IdCaja, IdUsuario);

                
                Formulario.StartPosition = FormStartPosition.CenterScreen;
                Formulario.BringToFront();
                Formulario.ShowDialog();

                if (Formulario.CodigoRetornado == "") return;
                string documento = Formulario.CodigoRetornado;
                Formulario.Dispose();

                // The checks below run in a fixed order: already voided, electronic, on hold, has
                // a return, has a cash receipt. The first match shows its message and stops.
                if (documento == "") return;
                if (clsFacturacion.FacturaAnulada(documento)) {
                    MessageBox.Show("La factura ya se encuentra anulada, por favor verifique!",
                    Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (clsFacturacion.FacturaElectronica(documento)) {
                    MessageBox.Show($"La factura no se puede anular porque es una factura electronica, por favor verifique",
                    Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (clsFacturacion.FacturaEnEspera(documento)) {
                    MessageBox.Show($"El documento no se puede anular porque esta en espera, por favor verifique",
                    Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                EnDevolucion = clsFacturacion.FacturaEnDevolucion(documento);
                if (EnDevolucion.Rows.Count > 0) {
                    // Only the first return's number is shown, even when the lookup returns
                    // several rows.
                    MessageBox.Show($"El documento ya tiene una devolución de factura por lo tanto no puede ser anulada, Numero de Devolución: {EnDevolucion.Rows[0]["Numero"].ToString()}",
                    Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                EnRecibos = clsFacturacion.FacturaEnRecibos(documento);
                if (EnRecibos.Rows.Count > 0) {
                    MessageBox.Show($"El documento ya tiene un recibo de caja por lo tanto no puede ser anulado, Numero del Recibo de Caja: {EnRecibos.Rows[0]["Numero"].ToString()}",
                    Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                var ventana = new drarolorInputBox(Text, "Ingrese el motivo por el cual desea anular el documento");

                ventana.ShowDialog();
                // A null value and an empty value both cancel. No void is saved without a reason.
                if (ventana.Valor == null) return;

                if (ventana.Valor == "") return;
                // The reason, the session user and the current local time are joined into one
                // string. For reason "error" it reads "  Motivo de la Anulacion: error;
                // Responsable: " followed by the user, "; Fecha: " and DateTime.Now's default
                // text.
                string descripcion = "  Motivo de la Anulacion: " + ventana.Valor + "; Responsable: " + drarolorLogin.IdUsuario + "; Fecha: " + DateTime.Now;
                string resultado = "";
                resultado = clsFacturacion.GuardarAnularFactura(documento, true, descripcion, "");
                // Only "OK" shows a success message. Any other result shows nothing, and the
                // method still goes on to print and navigate.
                if (resultado == "OK")
                    MessageBox.Show("Factura anulada exitosamente.", Text,
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                ventana.Dispose();

                // Invoices on hold are not printed. The state is read again after the void.
                if (!clsFacturacion.FacturaEnEspera(documento)) {
                    ImprimirFactura(documento, false);
                }
                // Navigation happens only when the voided document is the one loaded in this form.
                // Voiding some other invoice leaves the current order open.
                if (txtNumero.Text == documento) {
                    if (drarolorLogin.EsAutoServicio != "1") {
                        Close();
                        // When gsepararcuenta is set the form just closes. Otherwise
                        // MapaMesasActivo "1" chooses the table map over the table list.
                        if (!gsepararcuenta) {
                            if (drarolorLogin.MapaMesasActivo == "1") {
                                // Activator.CreateInstance with a null assembly name looks the
                                // type up in the executing assembly, and Unwrap gives back the new
                                // form.
                                var Mapa = (Form)Activator.CreateInstance(null, "SELRAZO.Formularios.drarolorMapaMesas").Unwrap();
                                // When General.ValidaFormAbierto reports the form as open,
                                // BringToFront is called on the new instance and it is never
                                // shown.
                                if (!SELRAZO.ReglasNegocio.General.ValidaFormAbierto(Mapa)) {
                                    Mapa.StartPosition = FormStartPosition.CenterScreen;
                                    Mapa.BringToFront();
                                    Mapa.Show();
                                }
                                else Mapa.BringToFront();
                            }
                            else {
                                var Mesas = (Form)Activator.CreateInstance(null, "SELRAZO.Formularios.drarolorCargarMesas").Unwrap();
                                if (!SELRAZO.ReglasNegocio.General.ValidaFormAbierto(Mesas)) {
                                    Mesas.StartPosition = FormStartPosition.CenterScreen;
                                    Mesas.BringToFront();
                                    Mesas.Show();
                                }
                                else Mesas.BringToFront();
                            }
                        }
                    }
                    else {
                        // In self-service mode the form stays open and is reset for a new sale
                        // instead of returning to the tables.
                        NuevaFactura();
                    }
                }
            } catch (Exception ex) {
                var Excepcion = new frmErrores(ex);
                Excepcion.BringToFront();
                Excepcion.ShowDialog(this);
                Excepcion.Dispose();
            } finally {
                Permiso.Dispose();
                Validacion.Dispose();
                EnDevolucion.Dispose();
                EnRecibos.Dispose();
            }
        }

        /// <summary>
        /// Shows the kitchen-order send times for the loaded document. Unsaved orders, with an
        /// empty number, are ignored.
        /// </summary>
        private void TiempoEnvioComanda() {
            try {
                if (String.IsNullOrEmpty(txtNumero.Text)) return;
                var ventana = new drarolorTiempoEnvioComanda(txtNumero.Text);
                ventana.StartPosition = FormStartPosition.CenterScreen;
                ventana.BringToFront();
                ventana.ShowDialog();
                ventana.Dispose();
            } catch (Exception ex) {
                var Error = new frmErrores(ex);
                Error.BringToFront();
                Error.ShowDialog(this);
                Error.Dispose();
            }
        }

        /// <summary>
        /// Shows the out-of-stock products for IdBodega. The window is created outside the try, so
        /// the finally block can always dispose it.
        /// </summary>
        private void ProductosAgotados() {
            var Formulario = new drarolorProductosAgotados(IdBodega);
            try {
                Formulario.StartPosition = FormStartPosition.CenterScreen;
                Formulario.BringToFront();
                Formulario.ShowDialog();
            } catch (Exception ex) {
                var Error = new frmErrores(ex);
                Error.BringToFront();
                Error.ShowDialog(this);
                Error.Dispose();
            } finally {
                Formulario.Dispose();
            }
        }

        /// <summary>
        /// Opens the cash drawer and logs the opening against IdCaja. Usuario starts as the form's
        /// user and becomes the second-login user when the current one lacks the right. That makes
        /// the log name whoever actually authorized the opening. Unlike the other handlers, no
        /// message is shown before the second login.
        /// </summary>
        private void AbrirCajonMonedero() {
            DataTable Validacion = new DataTable();
            try {
                var Usuario = IdUsuario;
                if (!clsUsuario.abrecajonmonederoPOS(IdUsuario)) {
                    var Ingreso = new drarolorLogin2();
                    Ingreso.ShowDialog();
                    if (Ingreso.IdUsuario.Trim() == "") return;
                    if (Ingreso.ClaveUsuario.Trim() == "") return;
                    Validacion = clsSeguridad.ValidarUsuario(Ingreso.IdUsuario, Ingreso.ClaveUsuario);
                    if (Validacion.Rows.Count == 0) {
                        MessageBox.Show("Usuario o contraseña incorrectas, por favor verifique!",
                            Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    if (!clsUsuario.abrecajonmonederoPOS(Ingreso.IdUsuario)) {
                        MessageBox.Show("El usuario ingresado no tiene permisos para abrir el cajón monedero, por favor verifique!",
                            Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    Usuario = Ingreso.IdUsuario;
                }
                General.AbirCajonMonedero();
                // The opening is logged only after General.AbirCajonMonedero returns, so a throw
                // there logs nothing.
                General.RegistrarAperturaCajonMonedero(IdCaja, Usuario);
            } catch (Exception ex) {
                var Error = new frmErrores(ex);
                Error.BringToFront();
                Error.ShowDialog(this);
                Error.Dispose();
            } finally {
                if (Validacion != null) Validacion.Dispose();
            }
        }

        /// <summary>
        /// Opens the cash-income window for the cash-opening record that clsCajas finds for this
        /// user and register. The lookup result is passed as is, even when it is empty.
        /// </summary>
        private void IngresoCaja() {
            try {
                string IdCajaApertura = clsCajas.ConsultarIdCajaApertura(IdUsuario, IdCaja);
                var Formulario = new drarolorCajaIngresos(IdCaja, IdBodega, IdCajaApertura, IdUsuario);
                Formulario.StartPosition = FormStartPosition.CenterScreen;
                Formulario.BringToFront();
                Formulario.ShowDialog();
                Formulario.Dispose();
            } catch (Exception ex) {
                var Error = new frmErrores(ex);
                Error.BringToFront();
                Error.ShowDialog(this);
                Error.Dispose();
            }
        }
        /// <summary>
        /// Applies one discount to every line of the order. The order total is rounded to whole
        /// units and given to the discount list together with the authorizing user. The percentage
        /// returned is stored in Totales_PorcDescuento, written to each row's Descuento column, and
        /// applied through the pre-invoice button's click handler.
        /// </summary>
        private void DescuentoGlobal() {
            DataTable Detalle = new DataTable();
            try {
                var UsuarioDescuento = IdUsuario;
                if (!clsUsuario.modificadescuentoPOS(IdUsuario))
                {
                    MessageBox.Show("El usuario no tiene permisos para aplicar descuentos, por favor verifique de nuevo!",
                        Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    var Ingreso = new drarolorLogin2();
                    Ingreso.ShowDialog();
                    if (Ingreso.IdUsuario.Trim() == "") return;
                    if (Ingreso.ClaveUsuario.Trim() == "") return;
                    DataTable Validacion = clsSeguridad.ValidarUsuario(Ingreso.IdUsuario, Ingreso.ClaveUsuario);
                    if (Validacion.Rows.Count == 0) {
                        MessageBox.Show("Usuario o contraseña incorrectas, por favor verifique!",
                            Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Ingreso.Dispose();
                        Validacion.Dispose();
                        return;
                    }
                    if (!clsUsuario.modificadescuentoPOS(Ingreso.IdUsuario)) {
                        MessageBox.Show("El usuario ingresado no tiene permisos para aplicar descuentos.", "Permiso Inválido",
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Ingreso.Dispose();
                        Validacion.Dispose();
                        return;
                    }
                    UsuarioDescuento = Ingreso.IdUsuario;
                    Ingreso.Dispose();
                    Validacion.Dispose();
                }
                Detalle = (DataTable) grdDetalle.DataSource;
                // An empty order returns before Totalizar runs and before any discount window
                // opens.
                if (Detalle.Rows.Count == 0) return;
                var Total = Totalizar();
                //**NOTA Redondear el resultado
                Total = Math.Round(Total, MidpointRounding.AwayFromZero);
                var Formulario = new drarolorListaDescuentosEnValor(UsuarioDescuento, Total);
                Formulario.StartPosition = FormStartPosition.CenterScreen;
                Formulario.BringToFront();
                Formulario.ShowDialog();
                // blaplicar false means the dialog was left without applying, so rows and
                // Totales_PorcDescuento stay unchanged.
                if (!Formulario.blaplicar) {
                    Formulario.Dispose();
                    return;
                }
                // Keeping the percentage on the form is what DescuentoUnitario checks to refuse
                // per-line discounts on this order.
                this.Totales_PorcDescuento = Formulario.gporc;
                Formulario.Dispose();
                for (int x = 0; x < Detalle.Rows.Count; x++) {
                    Detalle.Rows[x]["Descuento"] = this.Totales_PorcDescuento;
                }
                // PerformClick runs the pre-invoice button's Click handler synchronously, so the
                // discounted rows are processed right after they are written.
                btnPreFactura.PerformClick();
            } catch (Exception ex) {
                var Error = new frmErrores(ex);
                Error.BringToFront();
                Error.ShowDialog(this);
                Error.Dispose();
            } finally {
                Detalle.Dispose();
            }
        }

        /// <summary>
        /// Lets an authorized user set discounts line by line on a copy of the order in a separate
        /// window. The grid is then rebound to that window's result table and totals are
        /// recalculated.
        /// </summary>
        private void DescuentoUnitario() {
            DataTable Detalle = new DataTable();
            try {
                var UsuarioDescuento = IdUsuario;
                if (!clsUsuario.modificadescuentoPOS(IdUsuario)) {
                    MessageBox.Show("El usuario no tiene permisos para aplicar descuentos, por favor verifique de nuevo!",
                        Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    var Ingreso = new drarolorLogin2();
                    Ingreso.ShowDialog();
                    if (Ingreso.IdUsuario.Trim() == "") return;
                    if (Ingreso.ClaveUsuario.Trim() == "") return;
                    DataTable Validacion = clsSeguridad.ValidarUsuario(Ingreso.IdUsuario, Ingreso.ClaveUsuario);
                    if (Validacion.Rows.Count == 0) {
                        MessageBox.Show("Usuario o contraseña incorrectas, por favor verifique!",
                            Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Ingreso.Dispose();
                        Validacion.Dispose();
                        return;
                    }
                    if (!clsUsuario.modificadescuentoPOS(Ingreso.IdUsuario)) {
                        MessageBox.Show("El usuario ingresado no tiene permisos para aplicar descuentos.", "Permiso Inválido",
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Ingreso.Dispose();
                        Validacion.Dispose();
                        return;
                    }
                    UsuarioDescuento = Ingreso.IdUsuario;
                    Ingreso.Dispose();
                    Validacion.Dispose();
                }
                // A global discount and per-line discounts are not combined. Any non-zero
                // Totales_PorcDescuento blocks this action, even after the permission check has
                // passed.
                if (Totales_PorcDescuento != 0)
                {
                    MessageBox.Show("La factura ya tiene descuento global asignado, por favor verifique de nuevo!",
                        Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                Detalle = (DataTable) grdDetalle.DataSource;
                if (Detalle.Rows.Count == 0) return;
                var Formulario = new drarolorAplicarDescuentoUnitario(Detalle, UsuarioDescuento);
                Formulario.StartPosition = FormStartPosition.CenterScreen;
                Formulario.BringToFront();
                Formulario.ShowDialog();
                // A null result means the window was closed without a result table, so the grid
                // keeps its current data.
                if (Formulario.gdtResultado == null) {
                    Formulario.Dispose();
                    return;
                }
                grdDetalle.DataSource = Formulario.gdtResultado;
                Formulario.Dispose();
                Totalizar();
            } catch (Exception ex) {
                var Error = new frmErrores(ex);
                Error.BringToFront();
                Error.ShowDialog(this);
                Error.Dispose();
            } finally {
                Detalle.Dispose();
            }
        }

        /// <summary>
        /// Reprints the kitchen order for the loaded document. It must exist, must not be voided,
        /// and must still be on hold. The order is saved before printing, and afterwards the grid
        /// is reloaded from the stored lot and totalled again.
        /// </summary>
        private void ReimprimirComanda() {
            DataTable Detalle = new DataTable();
            try
            {
                if (txtNumero.Text == "") return;
                if (txtNumero.Text.Length > 0) {
                    if (clsFacturacion.FacturaAnulada(txtNumero.Text)) {
                        MessageBox.Show("La factura ya se encuentra anulada, por favor verifique de nuevo!",
                            Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    if (!clsFacturacion.FacturaEnEspera(txtNumero.Text)) {
                        MessageBox.Show("No se puede imprimir comanda porque el documento ya facturado",
                            Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                }
                // Here the second login appears without a prior message, unlike the invoice-copy
                // flow.
                if (!clsUsuario.reimprimircomandas(IdUsuario)) {
                    var Ingreso = new drarolorLogin2();
                    Ingreso.ShowDialog();
                    if (Ingreso.IdUsuario.Trim() == "") return;
                    if (Ingreso.ClaveUsuario.Trim() == "") return;
                    DataTable Validacion = clsSeguridad.ValidarUsuario(Ingreso.IdUsuario, Ingreso.ClaveUsuario);
                    if (Validacion.Rows.Count == 0) {
                        MessageBox.Show("Usuario o contraseña incorrectas, por favor verifique!",
                            Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Ingreso.Dispose();
                        Validacion.Dispose();
                        return;
                    }
                    if (!clsUsuario.reimprimircomandas(Ingreso.IdUsuario)) {
                        MessageBox.Show("El usuario ingresado no tiene permisos para reimprimir facturas.", "Permiso Inválido",
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Ingreso.Dispose();
                        Validacion.Dispose();
                        return;
                    }
                }
                // Saving first means the reprint window works on rows that already exist in
                // storage. A failed save aborts the reprint.
                if (!GuardarFactura()) return;
                Detalle = (DataTable) grdDetalle.DataSource;
                if (Detalle.Rows.Count == 0) return;
                var Formulario = new drarolorReimprimirComanda(txtNumero.Text, Detalle, IdUsuario);
                Formulario.StartPosition = FormStartPosition.CenterScreen;
                Formulario.BringToFront();
                Formulario.ShowDialog();
                Formulario.Dispose();
                //Para que quede nuevamente igual al 100% de reimprimir la comanda
                grdDetalle.DataSource = clsFacturacion.SeleccionarDetallePOSLote(txtNumero.Text);
                Totalizar();
            } catch (Exception ex) {
                var Error = new frmErrores(ex);
                Error.BringToFront();
                Error.ShowDialog(this);
                Error.Dispose();
            } finally {
                Detalle.Dispose();
            }
        }

        /// <summary>
        /// Opens the customer receipts window modeless for this register, preloaded with the
        /// customer in txtIdCliente. A new window is built first so
        /// General.ValidarPermisosFormulario can check the user's right to it. When it is already
        /// open, only the new instance's BringToFront is called and it is not shown.
        /// </summary>
        private void AbonosACartera() {
            DataTable Existencia = new DataTable();
            try {
                var Formulario = new drarolorRecibosPos(IdCaja, IdUsuario,txtIdCliente.Text);
                if (!General.ValidarPermisosFormulario(Formulario)) {
                    Formulario.Dispose();
                    return;
                }
                if (!General.ValidaFormAbierto(Formulario)) {
                    Formulario.BringToFront();
                    Formulario.StartPosition = FormStartPosition.CenterScreen;
                    Formulario.Show();
                }
                else Formulario.BringToFront();
            } catch (Exception ex) {
                var Error = new frmErrores(ex);
                Error.BringToFront();
                Error.ShowDialog(this);
                Error.Dispose();
            } finally {
                Existencia.Dispose();
            }
        }
    }
}
