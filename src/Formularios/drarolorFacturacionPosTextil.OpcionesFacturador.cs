/*
 * Runs the action options of a point-of-sale billing form: reprinting an invoice copy, changing
 * payment methods, voiding an invoice, viewing comanda send times and out-of-stock products,
 * opening the cash drawer, recording cash income, applying global or per-line discounts,
 * reprinting a comanda and opening customer account receipts. Several actions first check a right
 * for the form's user and, if it is missing, ask through drarolorLogin2 for another user's
 * credentials, validate them with clsSeguridad.ValidarUsuario and check the same right for that
 * user. Most actions then open a modal dialog, read a value it exposes after closing, and pass
 * that value to clsFacturacion or General. The actions share the form's grdDetalle data source,
 * txtNumero, Totales_PorcDescuento and the guardaractivado flag. Exceptions raised inside each
 * action's try block are shown modally in frmErrores.
 */
using System;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraGrid.Columns;
using SELRAZO.ReglasNegocio;


namespace SELRAZO.Formularios
{
    public partial class drarolorFacturacionPosTextil : Form
	{
        /// <summary>
        /// Reprints an invoice that was already issued. The user picks it in
        /// drarolorFacturacionPosDiaP, which is opened in its Imprimircopiafacturaposbar mode. If
        /// the form's user lacks the reprint right, a second user with that right can authorize the
        /// reprint, but that user's id is not passed on.
        /// </summary>
        private void CopiaFactura()
        {
            try
            {
                drarolorFacturacionPosDiaP Formularioconsulta;
                string CodigoRetornado;
                // The override prompt only appears when the form's own user lacks the right. A
                // user who has it goes straight to the invoice picker.
                if (!clsUsuario.reimprimirfacturaspos(IdUsuario, ""))
                {
                    MessageBox.Show("Señor usuario usted no tiene permisos para reimprimir facturas!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    drarolorLogin2 Formularioconsulta2 = new drarolorLogin2();
                    Formularioconsulta2.ShowDialog();
                    // A blank user or password from the login dialog counts as a cancel, and the
                    // action ends with no message.
                    if (Formularioconsulta2.IdUsuario.Trim() == "") return;
                    if (Formularioconsulta2.ClaveUsuario.Trim() == "") return;

                    // ValidarUsuario returns the matching user rows. Zero rows means the
                    // credentials were rejected.
                    DataTable Usuario = clsSeguridad.ValidarUsuario(Formularioconsulta2.IdUsuario, Formularioconsulta2.ClaveUsuario);
                    if (Usuario.Rows.Count == 0)
                    {
                        MessageBox.Show("Usuario o contraseña incorrectas, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Formularioconsulta2.Dispose();
                        Usuario.Dispose();
                        return;
                    }
                    // Valid credentials are not enough, because the authorizing user must also
                    // hold the reprint right. Either failure shows a warning and ends the action.
                    if (!clsUsuario.reimprimirfacturaspos(Formularioconsulta2.IdUsuario, ""))
                    {
                        MessageBox.Show("El usuario ingresado no tiene permisos para reimprimir facturas.", "Permiso Inválido", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Formularioconsulta2.Dispose();
                        Usuario.Dispose();
                        return;
                    }
                    Formularioconsulta2.Dispose();
                    Usuario.Dispose();
                }


                // The picker receives the form's IdCaja and IdUsuario even when another user
                // authorized the reprint.
                Formularioconsulta = new drarolorFacturacionPosDiaP(IdCaja, IdUsuario, SELRAZO.Formularios.drarolorFacturacionPosDiaP.Tipo.Imprimircopiafacturaposbar);
                Formularioconsulta.StartPosition = FormStartPosition.CenterScreen;
                Formularioconsulta.BringToFront();
                Formularioconsulta.ShowDialog();
                // The returned code is read before Dispose, because it is a property of the dialog
                // instance.
                CodigoRetornado = Formularioconsulta.CodigoRetornado;
                Formularioconsulta.Dispose();
                // An empty code means no invoice was chosen, so nothing is logged or printed.
                if (CodigoRetornado == "") return;
                // The reprint is logged under drarolorLogin.IdUsuario, not under the supervisor who
                // approved it. This happens before printing, so a reprint that then fails to print
                // is still counted.
                clsFacturacion.GuardarReimpresion(CodigoRetornado, drarolorLogin.IdUsuario);
                // Prints with the same false and null arguments that Anular uses after a void.
                ImprimirFactura(CodigoRetornado ,false,null);
            }
            catch (Exception ex)
            {
                frmErrores Ventanaerrores = new frmErrores(ex);
                Ventanaerrores.BringToFront();
                Ventanaerrores.ShowDialog(this);
                Ventanaerrores.Dispose();
            }
        }
        /// <summary>
        /// Replaces the payment methods of an invoice that was already saved. The invoice is chosen
        /// in drarolorCambiarFormasPago. Its total, NIT, consecutive id, detail and
        /// porcentajepropina value are loaded and handed to drarolorFormasPagoPosBarDetalleP. When
        /// that dialog returns a FormasPago value, it is stored with ModificarFormasPago and the
        /// cash drawer is opened.
        /// </summary>
        private void CambiarFormasPago()
        {
            DataTable dtTemporal = new DataTable();
            try
            {
                // guardaractivado blocks a second run while this one is in progress. The finally
                // block clears it on every exit. Because the return here also runs finally, the
                // flag is false afterwards even when it was true on entry.
                if (guardaractivado) return;
                guardaractivado = true;
                // This check uses drarolorLogin.IdUsuario. The other actions check this form's
                // IdUsuario instead.
                if (!clsUsuario.modificaformaspagopos(drarolorLogin.IdUsuario))
                {
                    MessageBox.Show("Señor usuario usted no tiene permisos para cambiar formas de pago!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                    drarolorLogin2 Formularioconsulta2 = new drarolorLogin2();
                    Formularioconsulta2.ShowDialog();
                    if (Formularioconsulta2.IdUsuario.Trim() == "") return;
                    if (Formularioconsulta2.ClaveUsuario.Trim() == "") return;

                    DataTable Usuario = clsSeguridad.ValidarUsuario(Formularioconsulta2.IdUsuario, Formularioconsulta2.ClaveUsuario);
                    if (Usuario.Rows.Count == 0)
                    {
                        MessageBox.Show("Usuario o contraseña incorrectas, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Formularioconsulta2.Dispose();
                        Usuario.Dispose();
                        return;
                    }
                    if (!clsUsuario.modificaformaspagopos(Formularioconsulta2.IdUsuario))
                    {
                        MessageBox.Show("El usuario ingresado no tiene permisos para cambiar las formas de pago.", "Permiso Inválido", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Formularioconsulta2.Dispose();
                        Usuario.Dispose();
                        return;
                    }
                    Formularioconsulta2.Dispose();
                    Usuario.Dispose();
                }
                // The authorizing user only unlocks the dialog. drarolorCambiarFormasPago still
                // gets the form's IdCaja and IdUsuario.
                drarolorCambiarFormasPago Formularioconsulta;
                Formularioconsulta = new drarolorCambiarFormasPago(IdCaja,IdUsuario);
                Formularioconsulta.StartPosition = FormStartPosition.CenterScreen;
                Formularioconsulta.ShowDialog();
                string CodigoRetornado = Formularioconsulta.CodigoRetornado;
                Formularioconsulta.Dispose();
                // An empty code means no invoice was selected, so no lookup or change happens.
                if (CodigoRetornado == "") return;

                // These four lookups and SeleccionarDetalle all take the same invoice code.
                // Together they give the detail dialog what it shows and recalculates against.
                decimal gtotal = clsFacturacion.totalfactura(CodigoRetornado);
                string gnit = clsFacturacion.SeleccionarNit(CodigoRetornado);
                string idc = clsFacturacion.SeleccionarIdConsecutivo(CodigoRetornado);
                decimal mporc = clsFacturacion.porcentajepropina(CodigoRetornado);

                dtTemporal = clsFacturacion.SeleccionarDetalle(CodigoRetornado);
                drarolorFormasPagoPosBarDetalleP Formulariodetalle;
                Formulariodetalle = new drarolorFormasPagoPosBarDetalleP(CodigoRetornado, "F", gtotal, gnit, dtTemporal, mporc, true, idc);
                Formulariodetalle.StartPosition = FormStartPosition.CenterScreen;
                Formulariodetalle.ShowDialog();
                // A null FormasPago means the detail dialog closed without a confirmed set. No
                // change is saved and the drawer stays shut.
                if (Formulariodetalle.FormasPago == null) return;
                clsFacturacion.ModificarFormasPago(CodigoRetornado, Formulariodetalle.FormasPago);
                Formulariodetalle.Dispose();

                // The drawer opens only after ModificarFormasPago returns without throwing. Unlike
                // AbrirCajonMonedero, this action does not call RegistrarAperturaCajonMonedero.
                General.AbirCajonMonedero();
                
            }
            catch (Exception ex)
            {
                frmErrores Ventanaerrores = new frmErrores(ex);
                Ventanaerrores.BringToFront();
                Ventanaerrores.ShowDialog(this);
                Ventanaerrores.Dispose();
            }
            finally
            {
                guardaractivado = false;
                // dtTemporal starts as an empty table, so this Dispose also runs safely when the
                // method returns before SeleccionarDetalle.
                dtTemporal.Dispose();
            }
        }

        /// <summary>
        /// Voids an invoice after a series of permission and state checks, records the reason,
        /// reprints the voided invoice, and resets the screen if that invoice was the one loaded.
        /// The four tables start empty so that the finally block can dispose all of them whichever
        /// path is taken.
        /// </summary>
        private void Anular()
        {
            DataTable dtUsuario = new DataTable();
            DataTable dtPermisos = new DataTable();
            DataTable dtDevoluciones = new DataTable();
            DataTable dtRecibo = new DataTable();

            try
            {
                // The permission rows for "25" decide who may void. The first row's IdGrupo and
                // Anular columns are read below.
                dtPermisos = clsSeguridad.ValidarPermisos("25", IdUsuario);
                // With no permission row at all, the user is refused outright and no override
                // login is offered.
                if (dtPermisos.Rows.Count == 0)
                {
                    MessageBox.Show("El administrador no le ha otorgado permisos para anular este documento."
                        , "Permiso Inválido", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                else
                {
                    // Group "1" skips the Anular flag entirely. For other groups, an Anular value
                    // of "False" or empty asks for override credentials. Any other value, for
                    // example "True", matches no case and falls through to the picker.
                    if (dtPermisos.Rows[0]["IdGrupo"].ToString() != "1")
                    {
                        switch (dtPermisos.Rows[0]["Anular"].ToString())
                        {
                            case "False":
                            case "":
                                {
                                    MessageBox.Show("El administrador no le ha otorgado permisos para anular este documento."
                                        , "Permiso Inválido", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                drarolorLogin2 Formularioconsulta2 = new drarolorLogin2();
                                Formularioconsulta2.ShowDialog();
                                // On both blank-field returns the login dialog is disposed before
                                // leaving.
                                if (Formularioconsulta2.IdUsuario.Trim() == "")
                                {
                                    Formularioconsulta2.Dispose();
                                    return;
                                }
                                if (Formularioconsulta2.ClaveUsuario.Trim() == "")
                                {
                                    Formularioconsulta2.Dispose();
                                    return;
                                }
                                dtUsuario = clsSeguridad.ValidarUsuario(Formularioconsulta2.IdUsuario, Formularioconsulta2.ClaveUsuario);
                                if (dtUsuario.Rows.Count == 0)
                                {
                                    MessageBox.Show("Usuario o contraseña incorrectas, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    Formularioconsulta2.Dispose();
                                    return;
                                }
                                // The override user must belong to group "1". This is read from
                                // the Grupo column of ValidarUsuario, not the IdGrupo column used
                                // above.
                                if (dtUsuario.Rows[0]["Grupo"].ToString() != "1")
                                {
                                    MessageBox.Show("El Usuario no tiene suficientes permisos para este proceso, debe ser un usuario administrador, por favor verifique!",
                                                    this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    Formularioconsulta2.Dispose();
                                    return;
                                }
                                Formularioconsulta2.Dispose();
                                // The break leaves the switch and flow continues to the picker.
                                // The picker still gets the form's IdUsuario, not the override
                                // user.
                                break;
                                }
                        }
                    }
                    drarolorFacturacionPosAnular Formularioconsulta = new drarolorFacturacionPosAnular(IdCaja, IdUsuario);
                    Formularioconsulta.StartPosition = FormStartPosition.CenterScreen;
                    Formularioconsulta.BringToFront();
                    Formularioconsulta.ShowDialog();
                    // The empty check runs before the code is copied. The check on the copy below
                    // repeats it.
                    if (Formularioconsulta.CodigoRetornado == "") return;
                    string CodigoRetornado = Formularioconsulta.CodigoRetornado;
                    Formularioconsulta.Dispose();

                    if (CodigoRetornado == "") return;
                    // The blocking checks run in this order: already voided, electronic invoice,
                    // on hold (FacturaEnEspera), has a return, has a cash receipt. The first one
                    // that matches shows its warning and stops the void.
                    if (clsFacturacion.FacturaAnulada(CodigoRetornado))
                    {
                        MessageBox.Show("La factura ya se encuentra anulada, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    if (clsFacturacion.FacturaElectronica(CodigoRetornado))
                    {
                        MessageBox.Show(String.Format("La factura no se puede anular porque es una factura electronica, por favor verifique"), Text,
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    if (clsFacturacion.FacturaEnEspera(CodigoRetornado))
                    {
                        MessageBox.Show(String.Format("El documento no se puede anular porque esta en espera, por favor verifique"), Text,
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    // When returns exist, only the Numero of the first returned row appears in the
                    // message. For example, two returns numbered 15 and 18 would show 15.
                    dtDevoluciones = clsFacturacion.FacturaEnDevolucion(CodigoRetornado);
                    if (dtDevoluciones.Rows.Count > 0)
                    {
                        MessageBox.Show(String.Format("El documento ya tiene una devolución de factura por lo tanto no puede ser anulada, Numero de Devolución: {0}", dtDevoluciones.Rows[0]["Numero"].ToString()), Text,
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    dtRecibo = clsFacturacion.FacturaEnRecibos(CodigoRetornado);
                    if (dtRecibo.Rows.Count > 0)
                    {
                        MessageBox.Show(String.Format("El documento ya tiene un recibo de caja por lo tanto no puede ser anulado, Numero del Recibo de Caja: {0}", dtRecibo.Rows[0]["Numero"].ToString()), Text,
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    // A reason is required. A null or empty Valor cancels, but a reason made only
                    // of spaces is accepted.
                    drarolorInputBox Formulariobox = new drarolorInputBox(this.Text, "Ingrese el motivo por el cual desea anular el documento");
                    Formulariobox.ShowDialog();
                    if (Formulariobox.Valor == null || Formulariobox.Valor == "") return;
                    // The note records the reason, the signed-in user from drarolorLogin and the local
                    // date and time. Example: "  Motivo de la Anulacion: error; Responsable: ana;
                    // Fecha: ..." with the time in the current culture format.
                    string strMotivo = "  Motivo de la Anulacion: " + Formulariobox.Valor.ToString() + "; Responsable: " + SELRAZO.Formularios.drarolorLogin.IdUsuario + "; Fecha: " + DateTime.Now;
                    string mresultado = "";
                    // Only an exact "OK" result shows the success message. Any other result shows
                    // nothing, and the printing and screen reset below still run.
                    mresultado = clsFacturacion.GuardarAnularFactura(CodigoRetornado, true, strMotivo,"");
                    if (mresultado == "OK") MessageBox.Show("Factura anulada exitosamente.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    Formulariobox.Dispose();
                    // Hold status is queried again after the void, and the invoice is printed only
                    // when it is not on hold.
                    if (!clsFacturacion.FacturaEnEspera(CodigoRetornado))
                    {
                        ImprimirFactura(CodigoRetornado, false, null);
                    }
                    // The reset happens only when the voided invoice is the one shown in
                    // txtNumero. In self-service mode (EsAutoServicio "1") a new invoice starts on
                    // this form. Otherwise the form closes and, unless gsepararcuenta is set, a
                    // table screen opens.
                    if (txtNumero.Text == CodigoRetornado)
                    {
                        if (drarolorLogin.EsAutoServicio != "1")
                        {
                            this.Close();
                            if (!gsepararcuenta)
                            {
                                // MapaMesasActivo "1" chooses the table map form. Any other value
                                // chooses drarolorCargarMesas.
                                if (drarolorLogin.MapaMesasActivo == "1")
                                {
                                    // With a null assembly name, Activator.CreateInstance looks up
                                    // the type name in the executing assembly. A new instance is
                                    // created each time, and it is shown only when
                                    // ValidaFormAbierto returns false.
                                    Form f = (Form)Activator.CreateInstance(null, "SELRAZO.Formularios.drarolorMapaMesas").Unwrap();
                                    if (!SELRAZO.ReglasNegocio.General.ValidaFormAbierto(f))
                                    {
                                        f.StartPosition = FormStartPosition.CenterScreen;
                                        f.BringToFront();
                                        f.Show();
                                    }
                                    else f.BringToFront();
                                }
                                else
                                {
                                    Form f = (Form)Activator.CreateInstance(null, "SELRAZO.Formularios.drarolorCargarMesas").Unwrap();
                                    if (!SELRAZO.ReglasNegocio.General.ValidaFormAbierto(f))
                                    {
                                        f.StartPosition = FormStartPosition.CenterScreen;
                                        f.BringToFront();
                                        f.Show();
                                    }
                                    else f.BringToFront();
                                }
                            }
                        }
                        else
                        {
                            NuevaFactura();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                frmErrores Ventanaerrores = new frmErrores(ex);
                Ventanaerrores.BringToFront();
                Ventanaerrores.ShowDialog(this);
                Ventanaerrores.Dispose();
            }
            finally
            {
                dtPermisos.Dispose();
                dtUsuario.Dispose();
                dtDevoluciones.Dispose();
                dtRecibo.Dispose();
            }
        }
        /// <summary>
        /// Shows the comanda send times for the document loaded in txtNumero. With no number
        /// loaded, it does nothing.
        /// </summary>
        private void TiempoEnvioComanda()
        {
            try
            {
                if (txtNumero.Text == "") return;

                drarolorTiempoEnvioComanda Formulario = new drarolorTiempoEnvioComanda(txtNumero.Text);
                Formulario.StartPosition = FormStartPosition.CenterScreen;
                Formulario.BringToFront();
                Formulario.ShowDialog();
                Formulario.Dispose();
            }
            catch (Exception ex)
            {
                frmErrores Ventanaerrores = new frmErrores(ex);
                Ventanaerrores.BringToFront();
                Ventanaerrores.ShowDialog(this);
                Ventanaerrores.Dispose();
            }
        }
        /// <summary>
        /// The dialog is created before the try block so that the finally block can dispose it on
        /// every path inside try.
        /// </summary>
        private void ProductosAgotados()
        {
            // The out-of-stock list is built for this form's IdBodega.
            drarolorProductosAgotados Formulario = new drarolorProductosAgotados(this.IdBodega);
            try
            {
                Formulario.StartPosition = FormStartPosition.CenterScreen;
                Formulario.BringToFront();
                Formulario.ShowDialog();
            }
            catch (Exception ex)
            {
                frmErrores Ventanaerrores = new frmErrores(ex);
                Ventanaerrores.BringToFront();
                Ventanaerrores.ShowDialog(this);
                Ventanaerrores.Dispose();
            }
            finally
            {
                Formulario.Dispose();
            }

        }
        /// <summary>
        /// Opens the cash drawer and records who opened it. IdUsuarioAbrirCajon starts as the
        /// form's user and is replaced by the override user when one authorizes. For example, a
        /// cashier without the right and supervisor sup1 approving gives a record with IdCaja and
        /// sup1.
        /// </summary>
        private void AbrirCajonMonedero()
        {
            DataTable dtUsuario = new DataTable();
            try
            {
                String IdUsuarioAbrirCajon = IdUsuario;
                if (!clsUsuario.abrecajonmonederoPOS(IdUsuario))
                {
                    // Unlike the other override prompts, no warning is shown before this login
                    // dialog appears.
                    drarolorLogin2 Formularioconsulta2 = new drarolorLogin2();
                    Formularioconsulta2.ShowDialog();
                    if (Formularioconsulta2.IdUsuario.Trim() == "") return;
                    if (Formularioconsulta2.ClaveUsuario.Trim() == "") return;

                    dtUsuario = clsSeguridad.ValidarUsuario(Formularioconsulta2.IdUsuario, Formularioconsulta2.ClaveUsuario);
                    if (dtUsuario.Rows.Count == 0)
                    {
                        MessageBox.Show("Usuario o contraseña incorrectas, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    if (!clsUsuario.abrecajonmonederoPOS(Formularioconsulta2.IdUsuario))
                    {
                        MessageBox.Show("El usuario ingresado no tiene permisos para abrir el cajón monedero, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    IdUsuarioAbrirCajon = Formularioconsulta2.IdUsuario;
                }
                // The drawer opens before the opening is recorded, so a failure while recording
                // reaches the catch block after the drawer is already open.
                SELRAZO.ReglasNegocio.General.AbirCajonMonedero();
                SELRAZO.ReglasNegocio.General.RegistrarAperturaCajonMonedero(IdCaja, IdUsuarioAbrirCajon);
            }
            catch (Exception ex)
            {
                frmErrores Ventanaerrores = new frmErrores(ex);
                Ventanaerrores.BringToFront();
                Ventanaerrores.ShowDialog(this);
                Ventanaerrores.Dispose();
            }
            finally
            {
                // dtUsuario starts as a new table and is only replaced with ValidarUsuario's
                // result, so the null check guards a replacement that returns null.
                if (dtUsuario != null) dtUsuario.Dispose();
            }
        }
        /// <summary>
        /// Opens the cash income dialog for the till opening that ConsultarIdCajaApertura returns
        /// for this user and till. That opening id is passed with IdCaja, IdBodega and IdUsuario.
        /// </summary>
        private void IngresoCaja()
        {
            try
            {
                string IdCajaApertura = clsCajas.ConsultarIdCajaApertura(IdUsuario, IdCaja);

                drarolorCajaIngresos Formulario = new drarolorCajaIngresos(IdCaja, IdBodega, IdCajaApertura, IdUsuario);
                Formulario.StartPosition = FormStartPosition.CenterScreen;
                Formulario.BringToFront();
                Formulario.ShowDialog();
                Formulario.Dispose();
            }
            catch (Exception ex)
            {
                frmErrores Ventanaerrores = new frmErrores(ex);
                Ventanaerrores.BringToFront();
                Ventanaerrores.ShowDialog(this);
                Ventanaerrores.Dispose();
            }
        }

        /// <summary>
        /// Applies one discount percentage to every detail line. The percentage is picked in
        /// drarolorListaDescuentosEnValor against the rounded invoice total, stored in
        /// Totales_PorcDescuento, written into each row's Descuento column, and the pre-invoice
        /// button is then clicked.
        /// </summary>
        private void DescuentoGlobal()
        {
            DataTable dt = new DataTable();
            try
            {
                // The user who authorized the discount, either the form's user or the override
                // user, is passed to the discount list dialog.
                String IdUsuarioDescuentogeneral =IdUsuario;
                if (!clsUsuario.modificadescuentoPOS(IdUsuario))
                {
                    MessageBox.Show("El usuario no tiene permisos para aplicar descuentos, por favor verifique de nuevo!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);

                    drarolorLogin2 Formularioconsulta2 = new drarolorLogin2();
                    Formularioconsulta2.ShowDialog();
                    if (Formularioconsulta2.IdUsuario.Trim() == "") return;
                    if (Formularioconsulta2.ClaveUsuario.Trim() == "") return;

                    DataTable Usuario = clsSeguridad.ValidarUsuario(Formularioconsulta2.IdUsuario, Formularioconsulta2.ClaveUsuario);
                    if (Usuario.Rows.Count == 0)
                    {
                        MessageBox.Show("Usuario o contraseña incorrectas, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        Formularioconsulta2.Dispose();
                        Usuario.Dispose();
                        return;
                    }
                    if (!clsUsuario.modificadescuentoPOS(Formularioconsulta2.IdUsuario))
                    {
                        MessageBox.Show("El usuario ingresado no tiene permisos para aplicar descuentos.", "Permiso Inválido", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Formularioconsulta2.Dispose();
                        Usuario.Dispose();
                        return;
                    }
                    IdUsuarioDescuentogeneral = Formularioconsulta2.IdUsuario;
                    Formularioconsulta2.Dispose();
                    Usuario.Dispose();
                }
                // A grid with no current cell ends the action, even after an override login
                // succeeded.
                if (grdDetalle.CurrentCell == null) return;
                dt = (DataTable)grdDetalle.DataSource;
                // Totalizar's total is rounded to a whole unit with halves going away from zero.
                // For example, 10500.5 becomes 10501 and 10500.49 becomes 10500.
                decimal mtotalfact = Totalizar();
                mtotalfact = Math.Round(mtotalfact, MidpointRounding.AwayFromZero);

                drarolorListaDescuentosEnValor gFormu = new drarolorListaDescuentosEnValor(IdUsuarioDescuentogeneral, mtotalfact);
                gFormu.StartPosition = FormStartPosition.CenterScreen;
                gFormu.BringToFront();
                gFormu.ShowDialog();
                // blaplicar false means the dialog was closed without applying, so the rows are
                // left unchanged.
                if (gFormu.blaplicar == false)
                {
                    gFormu.Dispose();
                    return;
                }
                // Totales_PorcDescuento is kept on the form. DescuentoUnitario refuses to run
                // while it is non-zero.
                Totales_PorcDescuento = gFormu.gporc;
                gFormu.Dispose();

                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    // Every row gets the same value, which replaces any per-line discount set
                    // before.
                    dt.Rows[i]["Descuento"] = Totales_PorcDescuento;

                }
                // The current row index is saved before btnPreFactura.PerformClick, which raises
                // that button's Click handler, and that row is selected again afterwards.
                int indice = grdDetalle.CurrentCell.RowIndex;
                btnPreFactura.PerformClick();
                grdDetalle.Rows[indice].Selected = true;
            }
            catch (Exception ex)
            {
                frmErrores Ventanaerrores = new frmErrores(ex);
                Ventanaerrores.BringToFront();
                Ventanaerrores.ShowDialog(this);
                Ventanaerrores.Dispose();
            }
            finally
            {
                dt.Dispose();
            }
       }
       /// <summary>
       /// Applies per-line discounts through drarolorAplicarDescuentoUnitario. The table that
       /// dialog returns becomes the grid's data source, and the totals are then recomputed.
       /// </summary>
       private void DescuentoUnitario()
        {
            DataTable dt = new DataTable();
            try
            {
                String IdUsuarioDescuento = IdUsuario;
                if (!clsUsuario.modificadescuentoPOS(IdUsuario))
                {
                    MessageBox.Show("El usuario no tiene permisos para aplicar descuentos, por favor verifique de nuevo!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);

                    drarolorLogin2 Formularioconsulta2 = new drarolorLogin2();
                    Formularioconsulta2.ShowDialog();
                    if (Formularioconsulta2.IdUsuario.Trim() == "") return;
                    if (Formularioconsulta2.ClaveUsuario.Trim() == "") return;

                    DataTable Usuario = clsSeguridad.ValidarUsuario(Formularioconsulta2.IdUsuario, Formularioconsulta2.ClaveUsuario);
                    if (Usuario.Rows.Count == 0)
                    {
                        MessageBox.Show("Usuario o contraseña incorrectas, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        Formularioconsulta2.Dispose();
                        Usuario.Dispose();
                        return;
                    }
                    if (!clsUsuario.modificadescuentoPOS(Formularioconsulta2.IdUsuario))
                    {
                        MessageBox.Show("El usuario ingresado no tiene permisos para aplicar descuentos.", "Permiso Inválido", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Formularioconsulta2.Dispose();
                        Usuario.Dispose();
                        return;
                    }
                    IdUsuarioDescuento = Formularioconsulta2.IdUsuario;
                    Formularioconsulta2.Dispose();
                    Usuario.Dispose();
                }
                // This check comes after the permission check, so an override login can succeed
                // and the action can still be refused because a global discount is set.
                if (Totales_PorcDescuento != 0)
                {
                    MessageBox.Show("La factura ya tiene descuento global asignado, por favor verifique de nuevo!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                dt = (DataTable)grdDetalle.DataSource;
                // An empty detail has no lines to discount, so the dialog is not opened.
                if (dt.Rows.Count == 0) return;

                drarolorAplicarDescuentoUnitario Formulario = new drarolorAplicarDescuentoUnitario(dt, IdUsuarioDescuento);
                Formulario.StartPosition = FormStartPosition.CenterScreen;
                Formulario.BringToFront();
                Formulario.ShowDialog();
                // A null gdtResultado means the dialog was cancelled, and the grid keeps its
                // current table.
                if (Formulario.gdtResultado == null)
                {
                    Formulario.Dispose();
                    return;
                }
                grdDetalle.DataSource = Formulario.gdtResultado;
                Formulario.Dispose();
                // Totalizar's return value is not used here. It is called for its effect on the
                // form's totals.
                Totalizar();
            }
            catch (Exception ex)
            {
                frmErrores Ventanaerrores = new frmErrores(ex);
                Ventanaerrores.BringToFront();
                Ventanaerrores.ShowDialog(this);
                Ventanaerrores.Dispose();
            }
            finally
            {
                dt.Dispose();
            }
        }
        /// <summary>
        /// Reprints the comanda of the loaded document, which must not be voided and must still be
        /// on hold. The invoice is saved with GuardarFactura before drarolorReimprimirComanda
        /// opens, and the grid is then reloaded from the database.
        /// </summary>
        private void ReimprimirComanda()
        {
            DataTable dtTemporal = new DataTable();
            try
            {
                if (txtNumero.Text == "") return;

                if (txtNumero.Text.Length > 0)
                {
                    if (clsFacturacion.FacturaAnulada(txtNumero.Text))
                    {
                        MessageBox.Show("La factura ya se encuentra anulada, por favor verifique de nuevo!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    // A document that is no longer on hold has already been invoiced, so no
                    // comanda is reprinted for it.
                    if (!clsFacturacion.FacturaEnEspera(txtNumero.Text))
                    {
                        MessageBox.Show("No se puede imprimir comanda porque el documento ya facturado", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                }
                // This uses the reimprimircomandas right, which is separate from the invoice
                // reprint right checked in CopiaFactura.
                if (!clsUsuario.reimprimircomandas(IdUsuario))
                {
                    drarolorLogin2 Formularioconsulta2 = new drarolorLogin2();
                    Formularioconsulta2.ShowDialog();
                    if (Formularioconsulta2.IdUsuario.Trim() == "") return;
                    if (Formularioconsulta2.ClaveUsuario.Trim() == "") return;

                    DataTable Usuario = clsSeguridad.ValidarUsuario(Formularioconsulta2.IdUsuario, Formularioconsulta2.ClaveUsuario);
                    if (Usuario.Rows.Count == 0)
                    {
                        MessageBox.Show("Usuario o contraseña incorrectas, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Formularioconsulta2.Dispose();
                        Usuario.Dispose();
                        return;
                    }
                    if (!clsUsuario.reimprimircomandas(Formularioconsulta2.IdUsuario))
                    {
                        MessageBox.Show("El usuario ingresado no tiene permisos para reimprimir facturas.", "Permiso Inválido", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Formularioconsulta2.Dispose();
                        Usuario.Dispose();
                        return;
                    }
                }
                // A false result from GuardarFactura stops the action before the dialog opens.
                if (!GuardarFactura()) return;

                dtTemporal = (DataTable)grdDetalle.DataSource;
                if (dtTemporal.Rows.Count == 0) return;

                drarolorReimprimirComanda Formulario = new drarolorReimprimirComanda(txtNumero.Text, dtTemporal, IdUsuario);
                Formulario.StartPosition = FormStartPosition.CenterScreen;
                Formulario.BringToFront();
                Formulario.ShowDialog();
                Formulario.Dispose();
                // The detail is read again from SeleccionarDetallePOS so that the grid shows what
                // is stored after the dialog closes. Totalizar then recomputes the totals from
                // that table.
                grdDetalle.DataSource = clsFacturacion.SeleccionarDetallePOS(txtNumero.Text);
                Totalizar();
            }
            catch (Exception ex)
            {
                frmErrores Ventanaerrores = new frmErrores(ex);
                Ventanaerrores.BringToFront();
                Ventanaerrores.ShowDialog(this);
                Ventanaerrores.Dispose();
            }
            finally
            {
                dtTemporal.Dispose();
            }

        }
        /// <summary>
        /// Opens the receipts form for account payments, passing the till, the user and the client
        /// id in txtIdCliente. A false ValidarPermisosFormulario disposes the form and stops.
        /// Otherwise the form is shown with Show, not ShowDialog, so this method returns while it
        /// stays open and it is not disposed here.
        /// </summary>
        private void AbonosACartera()
        {
            DataTable dt = new DataTable();
            try
            {
                    drarolorRecibosPos Formulario = new drarolorRecibosPos(this.IdCaja, this.IdUsuario, this.txtIdCliente.Text);
                    if (!SELRAZO.ReglasNegocio.General.ValidarPermisosFormulario(Formulario)) { Formulario.Dispose(); return; }
                    // The new instance is shown only when ValidaFormAbierto returns false.
                    if (!SELRAZO.ReglasNegocio.General.ValidaFormAbierto(Formulario))
                    {
                        Formulario.BringToFront();
                        Formulario.StartPosition = FormStartPosition.CenterScreen;
                        Formulario.Show();
                    }
                    else Formulario.BringToFront();
            }
            catch (Exception ex)
            {
                frmErrores Ventanaerrores = new frmErrores(ex);
                Ventanaerrores.BringToFront();
                Ventanaerrores.ShowDialog(this);
                Ventanaerrores.Dispose();
            }
            finally
            {
                dt.Dispose();
            }



        }
    }
}
