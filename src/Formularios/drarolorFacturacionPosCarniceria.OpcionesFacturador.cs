/*
 * Implements the option actions of the point-of-sale invoicing form: reprinting invoices, handing
 * tables from one waiter to another, splitting a bill onto another table, changing payment
 * methods, voiding, discounts, reprinting kitchen orders, opening the cash drawer, recording cash
 * income, and two lookup dialogs. Most actions follow the same shape. They check a permission for
 * a user, and if that fails they let another user sign in through drarolorLogin2 and recheck that
 * user. They then open a modal dialog, read its result property and act through clsFacturacion,
 * clsUsuario, clsSeguridad, clsCajas or General. An empty string or null dialog result is treated
 * as a cancel, and the method returns. Exceptions raised inside each method's try block are shown
 * in an frmErrores dialog instead of propagating.
 */
using SELRAZO.ReglasNegocio;
using System;
using System.Data;
using System.Windows.Forms;

namespace SELRAZO.Formularios {
    public partial class drarolorFacturacionPosCarniceria : Form {

        #region Copia de Factura
        /// <summary>
        /// Reprints a copy of an issued invoice. The permission is checked for this form's
        /// IdUsuario, and a second user may sign in when it fails. The listing still opens with
        /// this form's IdUsuario, and the reprint is logged under drarolorLogin.IdUsuario, so the
        /// signed-in user only serves the permission check.
        /// </summary>
        private void CopiaFactura() {
            try {
                drarolorFacturacionPosDiaP objListado;
                string strRetorno;
                if (clsUsuario.reimprimirfacturaspos(IdUsuario, "") != true) {
                    MessageBox.Show("Señor usuario usted no tiene permisos para reimprimir facturas!", Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    drarolorLogin2 frmLog = new drarolorLogin2();
                    frmLog.ShowDialog();
                    // A blank user or password in the login dialog is treated as a cancel, and the
                    // method returns without a message.
                    if (frmLog.IdUsuario.Trim() == "") { return; }
                    if (frmLog.ClaveUsuario.Trim() == "") { return; }
                    // An empty table from ValidarUsuario is treated as wrong credentials.
                    DataTable dtbUsuarios = clsSeguridad.ValidarUsuario(frmLog.IdUsuario, frmLog.ClaveUsuario);
                    if (dtbUsuarios.Rows.Count == 0) {
                        MessageBox.Show("Usuario o contraseña incorrectas, por favor verifique!", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        frmLog.Dispose();
                        dtbUsuarios.Dispose();
                        return;
                    }
                    if (clsUsuario.reimprimirfacturaspos(frmLog.IdUsuario, "") != true) {
                        MessageBox.Show("El usuario ingresado no tiene permisos para reimprimir facturas.", "Permiso Inválido", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        frmLog.Dispose();
                        dtbUsuarios.Dispose();
                        return;
                    }
                    frmLog.Dispose();
                    dtbUsuarios.Dispose();
                }
                // The Tipo value selects the reprint mode of the invoice listing. CodigoRetornado
                // holds the chosen invoice code, or empty text when nothing was chosen.
                objListado = new drarolorFacturacionPosDiaP(IdCaja, IdUsuario, drarolorFacturacionPosDiaP.Tipo.Imprimircopiafacturaposbar);
                objListado.StartPosition = FormStartPosition.CenterScreen;
                objListado.BringToFront();
                objListado.ShowDialog();
                strRetorno = objListado.CodigoRetornado;
                objListado.Dispose();
                if (strRetorno == "") { return; }
                // The reprint is recorded before printing, so an exception thrown by
                // ImprimirFactura still leaves the record stored.
                clsFacturacion.GuardarReimpresion(strRetorno, drarolorLogin.IdUsuario);
                ImprimirFactura(strRetorno, false);
            }
            catch (Exception exc) {
                frmErrores frmError = new frmErrores(exc);
                frmError.BringToFront();
                frmError.ShowDialog(this);
                frmError.Dispose();
            }
        }

        #endregion

        #region Entrega de Mesas
        /// <summary>
        /// Moves tables from one waiter to another. Two waiter pickers run in sequence: first the
        /// waiter handing over, then the waiter receiving. An empty Documento from either picker
        /// cancels the action before the transfer dialog opens.
        /// </summary>
        private void EntregaMesas () {
            try {
                drarolorSeleccionarMesero frmMesero = new drarolorSeleccionarMesero("Seleccione el mesero que va a entregar las mesas");
                frmMesero.StartPosition = FormStartPosition.CenterScreen;
                frmMesero.BringToFront();
                frmMesero.ShowDialog();
                string strDocumento = frmMesero.Documento;
                string strNombres = frmMesero.Nombres;
                frmMesero.Dispose();
                if (string.IsNullOrEmpty(strDocumento)) { return; }

                drarolorSeleccionarMesero frmMeser1 = new drarolorSeleccionarMesero("Seleccione el mesero que va a recibir las mesas");
                frmMeser1.StartPosition = FormStartPosition.CenterScreen;
                frmMeser1.BringToFront();
                frmMeser1.ShowDialog();
                string strDocumento1 = frmMeser1.Documento;
                string strNombres1 = frmMeser1.Nombres;
                frmMeser1.Dispose();
                if (string.IsNullOrEmpty(strDocumento1)) { return; }

                // The open cash session ID for this user and register is looked up here. It is
                // handed to the transfer dialog together with both waiters' documents and names.
                string strIdCajaApertura = clsCajas.ConsultarIdCajaApertura(this.IdUsuario, this.IdCaja);
                drarolorEntregarMesas objFrmEntrega = new drarolorEntregarMesas(strDocumento, strNombres, strDocumento1, strNombres1, this.IdCaja, strIdCajaApertura, this.IdUsuario);
                objFrmEntrega.StartPosition = FormStartPosition.CenterScreen;
                objFrmEntrega.BringToFront();
                objFrmEntrega.ShowDialog();
                objFrmEntrega.Dispose();
                // The current invoice is reloaded by its number afterwards, so the form shows what
                // the transfer dialog stored.
                CargarFactura(this.txtNumero.Text);
            }
            catch (Exception ex) {
                frmErrores frmError = new frmErrores(ex);
                frmError.BringToFront();
                frmError.ShowDialog(this);
                frmError.Dispose();
            }
        }
        #endregion

        #region Dividir Cuenta
        /// <summary>
        /// Splits the open bill. The rows the user moves go to a new invoice on another table,
        /// opened in a second instance of this form, and those rows are then deleted from the
        /// original invoice. On each cancel or failure after the separation dialog opens, the grid
        /// is set back to the detail captured before the split, and the pre-invoice button is
        /// clicked.
        /// </summary>
        private void DividirCuenta() {
            DataTable dttDetalleAnterior = new DataTable();
            DataTable dttNuevaFactura = new DataTable();
            DataTable dttMesaNueva = new DataTable();
            DataTable dttProductosNuevaFactura = new DataTable();
            try {
                //Validaciones Principales
                if (this.txtNumero.Text == "") { return; }
                // guardaractivado is checked and then set here. The finally block clears it on
                // every exit from the try block.
                if (guardaractivado == true) { return; }
                guardaractivado = true;
                //Salvo el detalle anterior para no hacer las consultas
                this.chkespera.Checked = true;
                // The invoice is saved with chkespera ticked before splitting, because the
                // separation dialog receives only the invoice number and works from what is
                // stored.
                Totalizar();
                if (!GuardarFactura()) { return; }
                // The grid's current table is kept as the restore point for every rollback below.
                dttDetalleAnterior = (DataTable)this.grdDetalle.DataSource;

                //Sepero la cuenta
                drarolorSepararCuenta objSepararCuenta = new drarolorSepararCuenta(this.txtNumero.Text);
                objSepararCuenta.StartPosition = FormStartPosition.CenterScreen;
                objSepararCuenta.ShowDialog();
                // gdtSeparar holds the rows that go to the new table, and gdtFactura holds the
                // rows that stay. A null in either means the dialog was closed without a split.
                dttMesaNueva = objSepararCuenta.gdtSeparar;
                dttNuevaFactura = objSepararCuenta.gdtFactura;
                objSepararCuenta.Dispose();
                if (dttMesaNueva == null) { return; }
                if (dttNuevaFactura == null) { return; }

                // The copy keeps the moved rows with their original ID values. The loop before
                // CargarDetalle blanks ID and Numero in dttMesaNueva itself, and the deletion loop
                // below needs those original IDs.
                dttProductosNuevaFactura = dttMesaNueva.Clone();
                dttProductosNuevaFactura = dttMesaNueva.Copy();

                // The remaining rows are saved on this invoice before any other table is touched.
                this.grdDetalle.DataSource = dttNuevaFactura;
                this.chkespera.Checked = true;
                Totalizar();
                if (!GuardarFactura()) {
                    this.grdDetalle.DataSource = dttDetalleAnterior;
                    this.btnPreFactura.PerformClick();
                    return;
                }

                string strIdCaja = "";
                string strCodigoMesa;
                string strNoFactura = this.txtNumero.Text;

                //Consulto la mesa a usar
                if (drarolorLogin.MapaMesasActivo == "1") {
                    drarolorMapaMesas frmMapaMesas = new drarolorMapaMesas("cambiomesa");
                    frmMapaMesas.StartPosition = FormStartPosition.CenterScreen;
                    frmMapaMesas.BringToFront();
                    frmMapaMesas.ShowDialog();
                    strIdCaja = frmMapaMesas.IdCaja;
                    strCodigoMesa = frmMapaMesas.CodigoMesa.ToUpper();
                    frmMapaMesas.Dispose();
                }
                else {
                    drarolorCargarMesas frmCargarMesas = new drarolorCargarMesas("cambiomesa");
                    frmCargarMesas.StartPosition = FormStartPosition.CenterScreen;
                    frmCargarMesas.BringToFront();
                    frmCargarMesas.ShowDialog();
                    strIdCaja = frmCargarMesas.IdCaja;
                    strCodigoMesa = frmCargarMesas.CodigoMesa.ToUpper();
                    frmCargarMesas.Dispose();
                }

                // An empty IdCaja means no table was picked, and the grid goes back to the earlier
                // detail.
                if (strIdCaja == "") {
                    grdDetalle.DataSource = dttDetalleAnterior;
                    this.btnPreFactura.PerformClick();
                    return;
                }

                // The new form is named "M. " plus the upper-cased table code, so table "a5" gives
                // "M. A5". When General.ValidaFormAbierto returns true for this instance, the
                // table is treated as already open.
                drarolorFacturacionPosCarniceria frmNuevaCuenta = new drarolorFacturacionPosCarniceria(strCodigoMesa, strIdCaja, this.IdUsuario, this.gIdMesero, true, "");
                frmNuevaCuenta.Name = "M. " + strCodigoMesa;
                if (General.ValidaFormAbierto(frmNuevaCuenta) != true) {

                    frmNuevaCuenta.BringToFront();
                    frmNuevaCuenta.StartPosition = FormStartPosition.CenterScreen;
                    frmNuevaCuenta.Show();
                    // The new invoice takes this invoice's customer before it receives its rows.
                    frmNuevaCuenta.CargarCliente(txtIdCliente.Text);
                    // ID and Numero are cleared on every moved row, so the rows reach the new form
                    // without this invoice's line IDs or number.
                    for (int i = 0; i < dttMesaNueva.Rows.Count; i++) {
                        dttMesaNueva.Rows[i]["ID"] = "";
                        dttMesaNueva.Rows[i]["Numero"] = "";
                    }
                    frmNuevaCuenta.CargarDetalle(dttMesaNueva);

                    // If the new invoice cannot be saved, its form is closed and this form's grid
                    // rolls back.
                    if (!frmNuevaCuenta.GuardarFactura()) {
                        frmNuevaCuenta.Close();
                        this.grdDetalle.DataSource = dttDetalleAnterior;
                        this.btnPreFactura.PerformClick();
                    }
                    else {
                        bool blnExiste = false;
                        // Each moved row is looked up by ID among the rows that stayed, and only
                        // rows not found there are deleted from the original invoice. Example:
                        // moved IDs 5 and 7 with staying IDs 3 and 7 give one EliminarProducto
                        // call, for ID 5.
                        for (int i = 0; i < dttProductosNuevaFactura.Rows.Count; i++) {
                            blnExiste = false;
                            for (int j = 0; j < dttNuevaFactura.Rows.Count; j++) {
                                if (dttProductosNuevaFactura.Rows[i]["ID"].ToString() == dttNuevaFactura.Rows[j]["ID"].ToString()) {
                                    blnExiste = true;
                                }
                            }
                            if (!blnExiste) {
                                clsFacturacion.EliminarProducto(dttProductosNuevaFactura.Rows[i]["ID"].ToString(), strNoFactura, dttProductosNuevaFactura.Rows[i]["IdReferencia"].ToString());
                            }
                        }
                        // The grid is reloaded from the database instead of reusing a local table,
                        // so it reflects the deletions just made.
                        this.grdDetalle.DataSource = clsFacturacion.SeleccionarDetallePOS(this.txtNumero.Text);
                        Totalizar();
                    }

                }
                else {
                    // On this path the unused new form is disposed and the grid rolls back.
                    MessageBox.Show("La mesa ya se encuentra abierta, por favor verifique de nuevo!", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    this.grdDetalle.DataSource = dttDetalleAnterior;
                    this.btnPreFactura.PerformClick();
                    frmNuevaCuenta.Dispose();
                }
            }
            catch (Exception ex) {
                frmErrores frmErrores = new frmErrores(ex);
                frmErrores.BringToFront();
                frmErrores.ShowDialog(this);
                frmErrores.Dispose();
            }
            finally {
                this.guardaractivado = false;
                if (dttMesaNueva != null) { dttMesaNueva.Dispose(); }
                if (dttDetalleAnterior != null) { dttDetalleAnterior.Dispose(); }
                if (dttNuevaFactura != null) { dttNuevaFactura.Dispose(); }
            }
        }
        #endregion

        #region "Cambiar forma pago"
        /// <summary>
        /// Changes the payment methods of an issued invoice picked from a list. The permission
        /// check can fall back to a second user, but the list is opened with this form's IdUsuario
        /// either way.
        /// </summary>
        private void CambiarFormasPago() {
            DataTable dttDetalle = new DataTable();
            try {
                // DividirCuenta also uses guardaractivado. The finally block clears it on every
                // exit from the try block, including the permission and cancel returns.
                if (this.guardaractivado == true) { return; }
                this.guardaractivado = true;

                // This permission check uses the user logged in to the application,
                // drarolorLogin.IdUsuario, and not this form's IdUsuario.
                if (clsUsuario.modificaformaspagopos(drarolorLogin.IdUsuario) != true) {
                    MessageBox.Show("Señor usuario usted no tiene permisos para cambiar formas de pago!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    drarolorLogin2 frmLog = new drarolorLogin2();
                    frmLog.ShowDialog();
                    // As in CopiaFactura, a blank user or password cancels. Only a signed-in user
                    // who holds modificaformaspagopos lets the action continue.
                    if (frmLog.IdUsuario.Trim() == "") { return; }
                    if (frmLog.ClaveUsuario.Trim() == "") { return; }
                    DataTable dtbUsuarios = clsSeguridad.ValidarUsuario(frmLog.IdUsuario, frmLog.ClaveUsuario);
                    if (dtbUsuarios.Rows.Count == 0) {
                        MessageBox.Show("Usuario o contraseña incorrectas, por favor verifique!", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        frmLog.Dispose();
                        dtbUsuarios.Dispose();
                        return;
                    }
                    if (clsUsuario.modificaformaspagopos(frmLog.IdUsuario) != true) {
                        MessageBox.Show("El usuario ingresado no tiene permisos para cambiar las formas de pago.", "Permiso Inválido", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        frmLog.Dispose();
                        dtbUsuarios.Dispose();
                        return;
                    }
                    frmLog.Dispose();
                    dtbUsuarios.Dispose();
                }

                // CodigoRetornado is the chosen invoice ID, and empty text means the list was
                // closed without a choice.
                drarolorCambiarFormasPago frmForma = new drarolorCambiarFormasPago(this.IdCaja, IdUsuario);
                frmForma.StartPosition = FormStartPosition.CenterScreen;
                frmForma.ShowDialog();
                string strIdFactura;
                strIdFactura = frmForma.CodigoRetornado;
                frmForma.Dispose();
                if (strIdFactura == "") { return; }

                // The total, NIT, consecutive ID, tip percentage and line detail are all read from
                // the database for the chosen invoice. The payment dialog is therefore built from
                // stored values, not from the invoice shown in this form.
                decimal decTotal;
                decTotal = clsFacturacion.totalfactura(strIdFactura);

                string strNit;
                strNit = clsFacturacion.SeleccionarNit(strIdFactura);

                string strIdConsecutivo;
                strIdConsecutivo = clsFacturacion.SeleccionarIdConsecutivo(strIdFactura);

                decimal decPorPropina;
                decPorPropina = clsFacturacion.porcentajepropina(strIdFactura);

                dttDetalle = clsFacturacion.SeleccionarDetalle(strIdFactura);

                // "F" and true are passed as fixed arguments. FormasPago stays null when the
                // dialog is left without confirming.
                drarolorFormasPagoPosBarDetalleP frmFormas = new drarolorFormasPagoPosBarDetalleP(strIdFactura, "F", decTotal, strNit, dttDetalle, decPorPropina, true, strIdConsecutivo);
                frmFormas.StartPosition = FormStartPosition.CenterScreen;
                frmFormas.ShowDialog();

                if (frmFormas.FormasPago == null) { return; }

                // The new payment lines are written through ModificarFormasPago, and the cash
                // drawer opens only after that call returns.
                clsFacturacion.ModificarFormasPago(strIdFactura, frmFormas.FormasPago);
                frmFormas.Dispose();

                General.AbirCajonMonedero();
            }
            catch (Exception ex) {
                frmErrores frmErrores = new frmErrores(ex);
                frmErrores.BringToFront();
                frmErrores.ShowDialog(this);
                frmErrores.Dispose();
            }
            finally {
                this.guardaractivado = false;
                dttDetalle.Dispose();
            }
        }
        #endregion

        #region Anular
        /// <summary>
        /// Voids an invoice picked from a list after permission, state and reason checks. Each
        /// failed check shows a message and returns, and the invoice itself is changed only at
        /// GuardarAnularFactura.
        /// </summary>
        private void Anular() {
            DataTable dttSupervisor = new DataTable();
            DataTable dttPermisos = new DataTable();
            DataTable dttDevolucion = new DataTable();
            DataTable dttRecibo = new DataTable();
            try {
                // An empty result from ValidarPermisos for this user ends the action.
                dttPermisos = clsSeguridad.ValidarPermisos("25", IdUsuario);
                if (dttPermisos.Rows.Count == 0) {
                    MessageBox.Show("El administrador no le ha otorgado permisos para anular este documento.", "Permiso Inválido", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // Users with IdGrupo "1" skip the Anular column check. For other users, an Anular
                // value of "False" or empty text requires a second sign-in by a user whose Grupo
                // is "1". Any other value lets the current user continue.
                if (dttPermisos.Rows[0]["IdGrupo"].ToString() != "1") {
                    switch (dttPermisos.Rows[0]["Anular"].ToString()) {
                        case "False":
                        case "":
                            MessageBox.Show("El administrador no le ha otorgado permisos para anular este documento.", "Permiso Inválido", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            drarolorLogin2 frmLog = new drarolorLogin2();
                            frmLog.ShowDialog();
                            if (frmLog.IdUsuario.Trim() == "") { frmLog.Dispose(); return; }
                            if (frmLog.ClaveUsuario.Trim() == "") { frmLog.Dispose(); return; }
                            dttSupervisor = clsSeguridad.ValidarUsuario(frmLog.IdUsuario, frmLog.ClaveUsuario);
                            if (dttSupervisor.Rows.Count == 0) {
                                MessageBox.Show("Usuario o contraseña incorrectas, por favor verifique!", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                frmLog.Dispose();
                                return;
                            }
                            if (dttSupervisor.Rows[0]["Grupo"].ToString() != "1") {
                                MessageBox.Show("El Usuario no tiene suficientes permisos para este proceso, debe ser un usuario administrador, por favor verifique!", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                frmLog.Dispose();
                                return;
                            }
                            frmLog.Dispose();
                            break;
                    }
                }
                drarolorFacturacionPosAnular objListado = new drarolorFacturacionPosAnular(IdCaja, IdUsuario);
                objListado.StartPosition = FormStartPosition.CenterScreen;
                objListado.BringToFront();
                objListado.ShowDialog();
                if (objListado.CodigoRetornado == "") { return; }
                string strCodigoFactura = objListado.CodigoRetornado;
                objListado.Dispose();
                if (strCodigoFactura == "") { return; }
                // An invoice that is already voided, or that is referenced by a return or a cash
                // receipt, is refused. The messages quote the Numero of the first such return or
                // receipt.
                if (clsFacturacion.FacturaAnulada(strCodigoFactura)) {
                    MessageBox.Show("La factura ya se encuentra anulada, por favor verifique!", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                dttDevolucion = clsFacturacion.FacturaEnDevolucion(strCodigoFactura);
                if (dttDevolucion.Rows.Count > 0) {
                    MessageBox.Show(string.Format("El documento ya tiene una devolución de factura por lo tanto no puede ser anulada, Numero de Devolución: {0}", dttDevolucion.Rows[0]["Numero"].ToString()), Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                dttRecibo = clsFacturacion.FacturaEnRecibos(strCodigoFactura);
                if (dttRecibo.Rows.Count > 0) {
                    MessageBox.Show(string.Format("El documento ya tiene un recibo de caja por lo tanto no puede ser anulado, Numero del Recibo de Caja: {0}", dttRecibo.Rows[0]["Numero"].ToString()), Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // A reason is required, and null or empty input cancels.
                drarolorInputBox frm = new drarolorInputBox(this.Text, "Ingrese el motivo por el cual desea anular el documento");
                frm.ShowDialog();
                if (frm.Valor == null || frm.Valor == "") { return; }
                // The stored reason joins the typed text, the application login user, and
                // DateTime.Now formatted with the current culture.
                string strMotivo = "  Motivo de la Anulacion: " + frm.Valor.ToString() + "; Responsable: " + drarolorLogin.IdUsuario + "; Fecha: " + DateTime.Now;
                string strRetorno = "";
                // Only an "OK" return shows the success message. The steps below run whatever the
                // call returned.
                strRetorno = clsFacturacion.GuardarAnularFactura(strCodigoFactura, true, strMotivo, "");
                if (strRetorno == "OK") { MessageBox.Show("Factura anulada exitosamente.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information); }

                frm.Dispose();

                // A voided invoice that is not on hold is printed again. An invoice still on hold
                // skips printing.
                if (clsFacturacion.FacturaEnEspera(strCodigoFactura) != true) {
                    ImprimirFactura(strCodigoFactura, false);
                }

                // When the voided invoice is the one open in this form, the form does not stay on
                // it. Outside self-service the form closes and, unless gsepararcuenta is set, the
                // table map or the table list is brought up. In self-service a new invoice starts
                // in place.
                if (txtNumero.Text == strCodigoFactura) {

                    if (drarolorLogin.EsAutoServicio != "1") {
                        this.Close();
                        if (!gsepararcuenta) {
                            if (drarolorLogin.MapaMesasActivo == "1") {
                                Form frmAbierto;
                                // The table map is created by type name from the calling assembly,
                                // because a null assembly name is passed, and then unwrapped. When
                                // General.ValidaFormAbierto returns false this new instance is
                                // shown; otherwise only BringToFront is called on it.
                                frmAbierto = (Form)Activator.CreateInstance(null, "SELRAZO.Formularios.drarolorMapaMesas").Unwrap();
                                if (General.ValidaFormAbierto(frmAbierto) == false) {
                                    frmAbierto.StartPosition = FormStartPosition.CenterScreen;
                                    frmAbierto.BringToFront();
                                    frmAbierto.Show();
                                }
                                else {
                                    frmAbierto.BringToFront();
                                }
                            }
                            else {
                                Form frmAbierto;
                                // Same steps as the map branch, using the table list form.
                                frmAbierto = (Form)Activator.CreateInstance(null, "SELRAZO.Formularios.drarolorCargarMesas").Unwrap();
                                if (General.ValidaFormAbierto(frmAbierto) == false) {
                                    frmAbierto.StartPosition = FormStartPosition.CenterScreen;
                                    frmAbierto.BringToFront();
                                    frmAbierto.Show();
                                }
                                else {
                                    frmAbierto.BringToFront();
                                }
                            }
                        }
                    }
                    else {
                        NuevaFactura();
                    }

                }
            }
            catch (Exception ex) {
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
            finally {
                dttPermisos.Dispose();
                dttSupervisor.Dispose();
                dttDevolucion.Dispose();
                dttRecibo.Dispose();
            }
        }
        #endregion

        #region Tiempos de envío de comandas
        /// <summary>
        /// Shows the kitchen-order send times of the current invoice. Nothing happens when no
        /// invoice number is loaded.
        /// </summary>
        private void TiempoEnvioComanda() {
            try {
                if (this.txtNumero.Text == "") { return; }
                drarolorTiempoEnvioComanda frmTiempos = new drarolorTiempoEnvioComanda(this.txtNumero.Text);
                frmTiempos.StartPosition = FormStartPosition.CenterScreen;
                frmTiempos.BringToFront();
                frmTiempos.ShowDialog();
                frmTiempos.Dispose();
            }
            catch (Exception ex) {
                frmErrores frmErrores = new frmErrores(ex);
                frmErrores.BringToFront();
                frmErrores.ShowDialog(this);
                frmErrores.Dispose();
            }
        }
        #endregion

        #region Productos agotados
        /// <summary>
        /// Lists exhausted products for this form's IdBodega. The dialog is built before the try
        /// block, and the finally block disposes it on every exit from the try.
        /// </summary>
        private void ProductosAgotados() {
            drarolorProductosAgotados frmListado = new drarolorProductosAgotados(this.IdBodega);
            try {
                frmListado.StartPosition = FormStartPosition.CenterScreen;
                frmListado.BringToFront();
                frmListado.ShowDialog();
            }
            catch (Exception ex) {
                frmErrores frmErrores = new frmErrores(ex);
                frmErrores.BringToFront();
                frmErrores.ShowDialog(this);
                frmErrores.Dispose();
            }
            finally {
                frmListado.Dispose();
            }
        }
        #endregion

        #region Abrir cajon monedero
        /// <summary>
        /// Opens the cash drawer and records who opened it. IdUsuarioCambiar starts as this form's
        /// IdUsuario. When that user lacks abrecajonmonederoPOS, it becomes the signed-in user, so
        /// the record names whoever authorized the opening.
        /// </summary>
        private void AbrirCajonMonedero() {
            DataTable dttPermisos = new DataTable();
            try {
                string IdUsuarioCambiar = IdUsuario;

                if (clsUsuario.abrecajonmonederoPOS(IdUsuario) != true) {
                    drarolorLogin2 frmLog = new drarolorLogin2();
                    frmLog.ShowDialog();
                    // A blank user or password ends the action. Wrong credentials or a missing
                    // permission show a message, and the drawer is not opened.
                    if (frmLog.IdUsuario.Trim() == "") { return; }
                    if (frmLog.ClaveUsuario.Trim() == "") { return; }
                    dttPermisos = clsSeguridad.ValidarUsuario(frmLog.IdUsuario, frmLog.ClaveUsuario);
                    if (dttPermisos.Rows.Count == 0) {
                        MessageBox.Show("Usuario o contraseña incorrectas, por favor verifique!", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    if (clsUsuario.abrecajonmonederoPOS(frmLog.IdUsuario) != true) {
                        MessageBox.Show("El usuario ingresado no tiene permisos para abrir el cajón monedero, por favor verifique!", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    IdUsuarioCambiar = frmLog.IdUsuario;
                }

                // The drawer opens before the record is written. If RegistrarAperturaCajonMonedero
                // throws, the drawer is already open and the error is shown.
                General.AbirCajonMonedero();
                General.RegistrarAperturaCajonMonedero(IdCaja, IdUsuarioCambiar);
            }
            catch (Exception ex) {
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
            finally {
                if (dttPermisos != null) { dttPermisos.Dispose(); }
            }

        }
        #endregion

        #region Ingreso de caja
        /// <summary>
        /// Records a cash income. The open cash session ID for this user and register is looked up
        /// first, then passed to the income form with the register, warehouse and user.
        /// </summary>
        private void IngresoCaja() {
            try {
                string strDocumento = clsCajas.ConsultarIdCajaApertura(IdUsuario, IdCaja);
                drarolorCajaIngresos objCaja = new drarolorCajaIngresos(IdCaja, IdBodega, strDocumento, IdUsuario);
                objCaja.StartPosition = FormStartPosition.CenterScreen;
                objCaja.BringToFront();
                objCaja.ShowDialog();
                objCaja.Dispose();
            }
            catch (Exception ex) {
                frmErrores objError = new frmErrores(ex);
                objError.BringToFront();
                objError.ShowDialog(this);
                objError.Dispose();
            }
        }
        #endregion

        #region Descuentos
        /// <summary>
        /// Applies one discount percentage to every line of the open invoice. The permission is
        /// checked for the application login user. IdUsuarioCambiar starts as this form's
        /// IdUsuario, becomes the signed-in user after a fallback sign-in, and is the user passed
        /// to the discount list.
        /// </summary>
        private void DescuentoGlobal() {
            DataTable dttDetalle = new DataTable();
            try {
                string IdUsuarioCambiar = IdUsuario;
                if (clsUsuario.modificadescuentoPOS(drarolorLogin.IdUsuario) != true) {
                    MessageBox.Show("El usuario no tiene permisos para aplicar descuentos, por favor verifique de nuevo!", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    drarolorLogin2 frmLog = new drarolorLogin2();
                    frmLog.ShowDialog();
                    if (frmLog.IdUsuario.Trim() == "") { return; }
                    if (frmLog.ClaveUsuario.Trim() == "") { return; }
                    DataTable dtbUsuarios = clsSeguridad.ValidarUsuario(frmLog.IdUsuario, frmLog.ClaveUsuario);
                    if (dtbUsuarios.Rows.Count == 0) {
                        MessageBox.Show("Usuario o contraseña incorrectas, por favor verifique!", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        frmLog.Dispose();
                        dtbUsuarios.Dispose();
                        return;
                    }
                    if (clsUsuario.modificadescuentoPOS(frmLog.IdUsuario) != true) {
                        MessageBox.Show("El usuario ingresado no tiene permisos para aplicar descuentos.", "Permiso Inválido", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        frmLog.Dispose();
                        dtbUsuarios.Dispose();
                        return;
                    }
                    IdUsuarioCambiar = frmLog.IdUsuario;
                    frmLog.Dispose();
                    dtbUsuarios.Dispose();
                }
                //inicio codigo normal
                if (this.grdDetalle.CurrentCell == null) { return; }
                dttDetalle = (DataTable)this.grdDetalle.DataSource;
                decimal Subtotal = 0;
                // The subtotal from Totalizar is rounded to a whole number with midpoints away
                // from zero, so 1234.50 becomes 1235 and 1234.49 becomes 1234. The discount list
                // receives this rounded value.
                Subtotal = Totalizar();
                Subtotal = Math.Round(Subtotal, MidpointRounding.AwayFromZero);
                drarolorListaDescuentosEnValor objLista = new drarolorListaDescuentosEnValor(IdUsuarioCambiar, Subtotal);
                objLista.StartPosition = FormStartPosition.CenterScreen;
                objLista.BringToFront();
                objLista.ShowDialog();
                // A false blaplicar means the list was closed without applying. gporc is stored in
                // Totales_PorcDescuento, which DescuentoUnitario checks before allowing line
                // discounts.
                if (objLista.blaplicar == false) { objLista.Dispose(); return; }
                Totales_PorcDescuento = objLista.gporc;
                objLista.Dispose();
                //Asigno a todos los productos el descuento en el datatable
                for (int i = 0; i < dttDetalle.Rows.Count; i++) {
                    dttDetalle.Rows[i]["Descuento"] = Totales_PorcDescuento;
                }

                int intRowSelect = this.grdDetalle.CurrentCell.RowIndex;

                // The pre-invoice button click runs after the table changes. The row that was
                // current before is then selected again by its index.
                this.btnPreFactura.PerformClick();

                this.grdDetalle.Rows[intRowSelect].Selected = true;

            }
            catch (Exception ex) {
                frmErrores objError = new frmErrores(ex);
                objError.BringToFront();
                objError.ShowDialog(this);
                objError.Dispose();
            }
            finally {
                dttDetalle.Dispose();
            }
        }

        /// <summary>
        /// Lets the user set discounts per line through a dialog that receives the current detail
        /// table. The same sign-in fallback as the global discount applies. Line discounts are
        /// refused while Totales_PorcDescuento is not zero.
        /// </summary>
        private void DescuentoUnitario() {
            DataTable dttDetalle = new DataTable();
            try {
                if (clsUsuario.modificadescuentoPOS(drarolorLogin.IdUsuario) != true) {
                    MessageBox.Show("El usuario no tiene permisos para aplicar descuentos, por favor verifique de nuevo!", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    drarolorLogin2 frmLog = new drarolorLogin2();
                    frmLog.ShowDialog();
                    if (frmLog.IdUsuario.Trim() == "") { return; }
                    if (frmLog.ClaveUsuario.Trim() == "") { return; }
                    DataTable dtbUsuarios = clsSeguridad.ValidarUsuario(frmLog.IdUsuario, frmLog.ClaveUsuario);
                    if (dtbUsuarios.Rows.Count == 0) {
                        MessageBox.Show("Usuario o contraseña incorrectas, por favor verifique!", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        frmLog.Dispose();
                        dtbUsuarios.Dispose();
                        return;
                    }
                    if (clsUsuario.modificadescuentoPOS(frmLog.IdUsuario) != true) {
                        MessageBox.Show("El usuario ingresado no tiene permisos para aplicar descuentos.", "Permiso Inválido", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        frmLog.Dispose();
                        dtbUsuarios.Dispose();
                        return;
                    }
                    frmLog.Dispose();
                    dtbUsuarios.Dispose();
                }

                //inicio codigo normal
                if (Totales_PorcDescuento != 0) {
                    MessageBox.Show("La factura ya tiene descuento global asignado, por favor verifique de nuevo!", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                //Cargo los productos del Grid a un DataTable
                dttDetalle = (DataTable)this.grdDetalle.DataSource;
                // An empty detail ends the action before the dialog opens.
                if (dttDetalle.Rows.Count == 0) { return; }

                drarolorAplicarDescuentoUnitario frmDescuentos = new drarolorAplicarDescuentoUnitario(dttDetalle, IdUsuario);
                frmDescuentos.StartPosition = FormStartPosition.CenterScreen;
                frmDescuentos.BringToFront();
                frmDescuentos.ShowDialog();
                // A null gdtResultado means the dialog was cancelled. Otherwise its table becomes
                // the grid's data source, and the totals are recomputed.
                if (frmDescuentos.gdtResultado == null) { frmDescuentos.Dispose(); return; }

                this.grdDetalle.DataSource = frmDescuentos.gdtResultado;

                frmDescuentos.Dispose();
                Totalizar();

            }
            catch (Exception ex) {
                frmErrores objError = new frmErrores(ex);
                objError.BringToFront();
                objError.ShowDialog(this);
                objError.Dispose();
            }
            finally {
                dttDetalle.Dispose();
            }
        }
        #endregion

        #region Reimprimir comanda
        /// <summary>
        /// Reprints the kitchen order of the invoice open in this form. The invoice must have a
        /// number, must not be voided, and must still be on hold; a closed invoice is refused.
        /// </summary>
        private void ReimprimirComanda() {
            DataTable dttDetalle = new DataTable();
            try {
                if (this.txtNumero.Text == "") { return; }
                // verificar si la factura ya esta anulada
                if (this.txtNumero.Text.Length > 0) {
                    if (clsFacturacion.FacturaAnulada(txtNumero.Text) == true) {
                        MessageBox.Show("La factura ya se encuentra anulada, por favor verifique de nuevo!", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    // verificar que la factura va en espera para poder imprimir su comanda si la factura esta cerrada no permite
                    if (clsFacturacion.FacturaEnEspera(this.txtNumero.Text) != true) {
                        MessageBox.Show("No se puede imprimir comanda porque el documento ya facturado", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                }

                // The invoice is saved before the reprint dialog so that its stored rows match the
                // grid. If the save fails, the action stops.
                if (GuardarFactura() != true) { return; }

                dttDetalle = (DataTable)this.grdDetalle.DataSource;

                if (dttDetalle.Rows.Count == 0) { return; }

                // The dialog receives the invoice number, the current grid table and this form's
                // user.
                drarolorReimprimirComanda frmComanda = new drarolorReimprimirComanda(txtNumero.Text, dttDetalle, IdUsuario);
                frmComanda.StartPosition = FormStartPosition.CenterScreen;
                frmComanda.BringToFront();
                frmComanda.ShowDialog();
                frmComanda.Dispose();

                //cargar nuevamente la factura por si hubo un producto agregado
                this.grdDetalle.DataSource = clsFacturacion.SeleccionarDetallePOS(txtNumero.Text);
                Totalizar();
            }
            catch (Exception ex) {
                frmErrores frmErrores = new frmErrores(ex);
                frmErrores.BringToFront();
                frmErrores.ShowDialog(this);
                frmErrores.Dispose();
            }
            finally {
                dttDetalle.Dispose();
            }
        }
        #endregion
    }
}
