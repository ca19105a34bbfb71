/*
 * Runs the point-of-sale bar actions that sit next to the ticket grid: cash income, global and
 * per-line discounts, order reprints, receipts to customer accounts, merging tables, customer
 * search, the detail and recent-invoice views, and loading a pre-bill. Most actions follow the
 * same pattern. A dialog opens modally, its result property is read after it closes, and the
 * DataTable bound to grdDetalle is changed or replaced, after which Totalizar recomputes totals.
 * Shared form state drives the guards: gsepararcuenta blocks most actions, txtNumero identifies
 * the open document, Totales_PorcDescuento links the two discount paths, and guardaractivado stops
 * a merge from re-entering. When the session user lacks a permission, a second login can authorize
 * the action, and every exception is shown through frmErrores rather than propagated.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.XtraEditors.Repository;

namespace SELRAZO.Formularios
{
    public partial class drarolorFacturacionPosBar : Form
    {
        #region "Metodos"

        /// <summary>
        /// Looks up the cash-opening id for this user and register through clsCajas. It then opens
        /// the cash income dialog modally with the register, warehouse, that id and the user, and
        /// disposes the dialog once it closes.
        /// </summary>
        private void IngresoCaja()
        {
            try
            {
                String idcaja_apertura = SELRAZO.ReglasNegocio.clsCajas.ConsultarIdCajaApertura(this.IdUsuario, this.IdCaja);

                drarolorCajaIngresos frm = new drarolorCajaIngresos(this.IdCaja, this.IdBodega, idcaja_apertura, this.IdUsuario);
                frm.StartPosition = FormStartPosition.CenterScreen;
                frm.BringToFront();
                frm.ShowDialog();
                frm.Dispose();
            }
            catch (Exception ex)
            {
                // Any exception from the lookup or the dialog ends up here and is shown in
                // frmErrores owned by this form.
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
        }

        /// <summary>
        /// Applies one discount value to every line of the open ticket. If the session user lacks
        /// the POS discount permission, a second user can log in and authorize, and that user's id
        /// is what the discount dialog receives. The dialog gets the rounded total, and a confirmed
        /// choice is stored in Totales_PorcDescuento and copied into each row before retotalling
        /// and a pre-invoice click.
        /// </summary>
        private void DescuentoGlobal()
        {
            DataTable dt = new DataTable();

            try
            {
                String iduser = this.IdUsuario;

                // The session user is checked first, so a permitted user never sees the login
                // dialog.
                if (SELRAZO.ReglasNegocio.clsUsuario.modificadescuentoPOS(this.IdUsuario) == false)
                {
                    MessageBox.Show("El usuario no tiene permisos para aplicar descuentos, por favor verifique de nuevo!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);

                    drarolorLogin2 frmLogin = new drarolorLogin2();

                    frmLogin.ShowDialog();

                    // A blank id or password means the login dialog was closed without
                    // credentials, so the discount is dropped without a message.
                    if (frmLogin.IdUsuario.Trim() == "") return;
                    if (frmLogin.ClaveUsuario.Trim() == "") return;

                    //Se consulta informacion del usuario
                    DataTable dtUsuario = SELRAZO.ReglasNegocio.clsSeguridad.ValidarUsuario(frmLogin.IdUsuario, frmLogin.ClaveUsuario);

                    // An empty result from ValidarUsuario means the id and password did not match.
                    if (dtUsuario.Rows.Count == 0)
                    {
                        MessageBox.Show("Usuario o contraseña incorrectas, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        frmLogin.Dispose();
                        dtUsuario.Dispose();
                        return;
                    }
                    
                    // Valid credentials alone are not enough; the authorizing user must also hold
                    // the discount permission.
                    if (SELRAZO.ReglasNegocio.clsUsuario.modificadescuentoPOS(frmLogin.IdUsuario) == false)
                    {
                        MessageBox.Show("El usuario ingresado no tiene permisos para aplicar descuentos.", "Permiso Inválido", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        frmLogin.Dispose();
                        dtUsuario.Dispose();
                        return;
                    }
                    //Termina if busca ermisos del usuario actual


                    iduser = frmLogin.IdUsuario;

                    // From here iduser holds the authorizing user, not the session user, and that
                    // is what drarolorListaDescuentosEnValor receives.
                    frmLogin.Dispose();
                    dtUsuario.Dispose();
                }


                // With no current cell there is no row index to reselect at the end, so the method
                // stops before offering a discount.
                if (grdDetalle.CurrentCell == null) return;


                dt = (DataTable)grdDetalle.DataSource;

                // Totalizar's return value is the ticket total that the discount dialog is built
                // around.
                decimal suma = Totalizar();


                // With no digits given, Math.Round rounds to a whole unit, away from zero on a
                // tie. For example, 12500.5 becomes 12501 and 12500.4 becomes 12500.
                suma = Math.Round(suma, MidpointRounding.AwayFromZero);

                drarolorListaDescuentosEnValor frm = new drarolorListaDescuentosEnValor(iduser, suma);
                frm.StartPosition = FormStartPosition.CenterScreen;
                frm.BringToFront();
                frm.ShowDialog();

                // blaplicar false means the user closed the dialog without applying, and the grid
                // is left unchanged.
                if (frm.blaplicar == false)
                {
                    frm.Dispose();
                    return;
                }


                // The value is kept on the form after the dialog is disposed. DescuentoUnitario
                // reads it to refuse per-line discounts while a global one is set.
                Totales_PorcDescuento = frm.gporc;
                frm.Dispose();

                // The same value overwrites every row's descuento, including per-line values
                // already there. For example, rows holding 0, 5 and 10 all end up with gporc.
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    dt.Rows[i]["descuento"] = Totales_PorcDescuento;
                }

                // The selected row index is captured before rebinding so that row can be selected
                // again after the pre-invoice click.
                int index = grdDetalle.CurrentCell.RowIndex;

                grdDetalle.DataSource = dt;

                // Totals are recomputed from the updated rows, and the return value is not needed
                // here.
                Totalizar();

                // PerformClick raises the pre-invoice button's Click handler as if the user had
                // pressed it.
                btnPreFactura.PerformClick();

                grdDetalle.Rows[index].Selected = true;
                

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

        /// <summary>
        /// Sets discounts line by line through drarolorAplicarDescuentoUnitario, using the same
        /// permission and second-login flow as the global discount. The dialog receives the grid's
        /// table and the authorizing user. A non-null gdtResultado replaces the grid source, and
        /// totals are recomputed from it.
        /// </summary>
        private void DescuentoUnitario()
        {
            DataTable dt = new DataTable();

            try
            {
                String iduser = this.IdUsuario;

                if (SELRAZO.ReglasNegocio.clsUsuario.modificadescuentoPOS(this.IdUsuario) == false)
                {

                    MessageBox.Show("El usuario no tiene permisos para aplicar descuentos, por favor verifique de nuevo!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);

                    drarolorLogin2 frmLogin = new drarolorLogin2();

                    frmLogin.ShowDialog();

                    if (frmLogin.IdUsuario.Trim() == "") return;
                    if (frmLogin.ClaveUsuario.Trim() == "") return;

                    //Se consulta informacion del usuario
                    DataTable dtUsuario = SELRAZO.ReglasNegocio.clsSeguridad.ValidarUsuario(frmLogin.IdUsuario, frmLogin.ClaveUsuario);

                    if (dtUsuario.Rows.Count == 0)
                    {
                        MessageBox.Show("Usuario o contraseña incorrectas, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        frmLogin.Dispose();
                        dtUsuario.Dispose();
                        return;
                    }

                    if (SELRAZO.ReglasNegocio.clsUsuario.modificadescuentoPOS(frmLogin.IdUsuario) == false)
                    {
                        MessageBox.Show("El usuario ingresado no tiene permisos para aplicar descuentos.", "Permiso Inválido", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        frmLogin.Dispose();
                        dtUsuario.Dispose();
                        return;
                    }
                    //Termina if busca ermisos del usuario actual


                    iduser = frmLogin.IdUsuario;

                    frmLogin.Dispose();
                    dtUsuario.Dispose();
                }


                // Any nonzero global discount blocks this path, so the two kinds are never
                // combined here.
                if (Totales_PorcDescuento != 0)
                {
                    MessageBox.Show("La factura ya tiene descuento global asignado, por favor verifique de nuevo!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                dt = (DataTable)grdDetalle.DataSource;

                // An empty ticket has no lines to discount.
                if (dt.Rows.Count == 0) return;

                drarolorAplicarDescuentoUnitario frm = new drarolorAplicarDescuentoUnitario(dt, iduser);
                frm.StartPosition = FormStartPosition.CenterScreen;
                frm.BringToFront();
                frm.ShowDialog();

                // A null gdtResultado means the dialog closed without applying anything.
                if (frm.gdtResultado == null)
                {
                    frm.Dispose();
                    return;
                }

                // The grid is rebound to the dialog's table rather than edited in place.
                grdDetalle.DataSource = frm.gdtResultado;
                frm.Dispose();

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
                dt.Dispose();
            }
        }

        /// <summary>
        /// Reprints the kitchen order for the open ticket, but only when the ticket has a number,
        /// is not voided, is still on hold and no account split is in progress. The ticket is saved
        /// first, then its number and detail go to the reprint dialog. Afterwards the grid is
        /// reloaded from SeleccionarDetallePOS for that number.
        /// </summary>
        private void ReimprimirComanda()
        {
            DataTable dt = new DataTable();

            try
            {
                // While gsepararcuenta is true the grid holds a split account, so reprinting is
                // skipped.
                if (gsepararcuenta) return;

                if (txtNumero.Text == "") return;

                // The voided check runs first, then the on-hold check. A ticket that is neither
                // voided nor on hold is treated as already invoiced and rejected.
                if (txtNumero.Text.Length > 0)
                {

                    if (SELRAZO.ReglasNegocio.clsFacturacion.FacturaAnulada(txtNumero.Text))
                    {
                        MessageBox.Show("La factura ya se encuentra anulada, por favor verifique de nuevo!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    else
                    {
                        if (!SELRAZO.ReglasNegocio.clsFacturacion.FacturaEnEspera(txtNumero.Text))
                        {
                            MessageBox.Show("No se puede imprimir comanda porque el documento ya facturado", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                    }
                }


                // This path uses the reimprimircomandas permission and shows no warning before the
                // login dialog. The reprint dialog below still receives this.IdUsuario even after
                // a second user authorizes.
                if (SELRAZO.ReglasNegocio.clsUsuario.reimprimircomandas(this.IdUsuario) == false)
                {

                    drarolorLogin2 frmLogin = new drarolorLogin2();

                    frmLogin.ShowDialog();

                    if (frmLogin.IdUsuario.Trim() == "") return;
                    if (frmLogin.ClaveUsuario.Trim() == "") return;

                    //Se consulta informacion del usuario
                    DataTable dtUsuario = SELRAZO.ReglasNegocio.clsSeguridad.ValidarUsuario(frmLogin.IdUsuario, frmLogin.ClaveUsuario);

                    if (dtUsuario.Rows.Count == 0)
                    {
                        MessageBox.Show("Usuario o contraseña incorrectas, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        frmLogin.Dispose();
                        dtUsuario.Dispose();
                        return;
                    }

                    if (SELRAZO.ReglasNegocio.clsUsuario.reimprimircomandas(frmLogin.IdUsuario) == false)
                    {
                        MessageBox.Show("El usuario ingresado no tiene permisos para reimprimir facturas.", "Permiso Inválido", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        frmLogin.Dispose();
                        dtUsuario.Dispose();
                        return;
                    }
                }

                //Se guarda detalle primero
                if (!GuardarFactura()) return;

                // This line is reached only when GuardarFactura returned true; a failed save ends
                // the method before anything is reprinted.
                dt = (DataTable)grdDetalle.DataSource;

                if (dt.Rows.Count == 0) return;

                drarolorReimprimirComanda frm = new drarolorReimprimirComanda(txtNumero.Text, dt, this.IdUsuario);
                frm.StartPosition = FormStartPosition.CenterScreen;
                frm.BringToFront();
                frm.ShowDialog();
                frm.Dispose();

                // The in-memory table is replaced with the stored detail for this ticket number,
                // and totals are then recomputed from it.
                grdDetalle.DataSource = SELRAZO.ReglasNegocio.clsFacturacion.SeleccionarDetallePOS(txtNumero.Text);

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
                dt.Dispose();
            }
        }

        /// <summary>
        /// Opens the POS receipts form for the register, user and current customer id, without a
        /// modal dialog. If ValidarPermisosFormulario returns false, the new form is disposed and
        /// nothing opens.
        /// </summary>
        private void AbonosACartera()
        {
            DataTable dt = new DataTable();

            try
            {
                if (gsepararcuenta) return;

                drarolorRecibosPos frm = new drarolorRecibosPos(this.IdCaja, this.IdUsuario, txtIdCliente.Text);

                if (!SELRAZO.ReglasNegocio.General.ValidarPermisosFormulario(frm))
                {
                    frm.Dispose();
                    return;
                }

                // When ValidaFormAbierto returns false, the new instance is shown with Show and
                // stays open alongside this form. Otherwise only BringToFront is called on it.
                if (!SELRAZO.ReglasNegocio.General.ValidaFormAbierto(frm))
                {
                    frm.BringToFront();
                    frm.StartPosition = FormStartPosition.CenterScreen;
                    frm.Show();
                }
                else frm.BringToFront();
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

        /// <summary>
        /// Merges another ticket into the open one. The open ticket is saved, another ticket is
        /// picked, and its detail rows are appended to the grid's table. The merged ticket is then
        /// saved again. Only after that are the other ticket's lines and its table released through
        /// clsFacturacion and clsVehiculos.
        /// </summary>
        private void AjuntarMesas()
        {
            DataTable dt = new DataTable();
            DataTable dtDet = new DataTable();

            try
            {
                if (txtNumero.Text == "") return;
                if (gsepararcuenta) return;

                // guardaractivado blocks a second merge while one is running. The finally block
                // resets it to false on every exit, including returns that happen before it was
                // set.
                if (guardaractivado) return;
                guardaractivado = true;

                // Only a ticket that is still on hold and not voided can receive another table's
                // lines.
                if (txtNumero.Text.Length > 0)
                {
                    if (!SELRAZO.ReglasNegocio.clsFacturacion.FacturaEnEspera(txtNumero.Text))
                    {
                        MessageBox.Show("No se puede editar un documento ya facturado, solo puede anular la factura!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }

                    if (SELRAZO.ReglasNegocio.clsFacturacion.FacturaAnulada(txtNumero.Text))
                    {
                        MessageBox.Show("La factura ya se encuentra anulada, por favor verifique de nuevo!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                }

                // The on-hold box is checked before both saves in this method, matching the
                // on-hold requirement verified just above.
                chkespera.Checked = true;

                Totalizar();

                //Se guarda el ticket al cual va a quedar todo cargado
                if (!GuardarFactura()) return;

                //Consulta ticket origen
                dt = (DataTable)grdDetalle.DataSource;

                //Consulta ticket destino
                string numerotiquete = "";

                // A MapaMesasActivo of "1" picks the table-map dialog; any other value picks the
                // list dialog. Both are opened with "ajuntarmesas" and report the chosen ticket
                // through NumTicket.
                if (drarolorLogin.MapaMesasActivo == "1")
                {
                    drarolorMapaMesas frm = new drarolorMapaMesas("ajuntarmesas");
                    frm.StartPosition = FormStartPosition.CenterScreen;
                    frm.BringToFront();
                    frm.ShowDialog();
                    numerotiquete = frm.NumTicket;
                    frm.Dispose();
                }
                else
                {
                    drarolorCargarMesas frm = new drarolorCargarMesas("ajuntarmesas");
                    frm.StartPosition = FormStartPosition.CenterScreen;
                    frm.BringToFront();
                    frm.ShowDialog();
                    numerotiquete = frm.NumTicket;
                    frm.Dispose();
                }

                // An empty NumTicket means no table was picked.
                if (numerotiquete == "") return;

                // Picking the open ticket itself would copy its rows onto itself and then release
                // it, so that choice is refused.
                if (numerotiquete == txtNumero.Text)
                {
                    MessageBox.Show("La mesa seleccionada no puede ser la misma, por favor verifique de nuevo!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                String mesaLibera = numerotiquete; 
                // The table number is read before the other ticket is released, because
                // LiberarMesa needs it at the end.
                string numeroVehiculo = SELRAZO.ReglasNegocio.clsFacturacion.SeleccionarMesa(numerotiquete);
                dtDet = SELRAZO.ReglasNegocio.clsFacturacion.SeleccionarDetallePOS(mesaLibera);

                DataRow row;

                // Each copied row gets an empty ID and Numero, and every other listed column is
                // copied as is. For example, 2 open rows plus 3 copied rows give 5 rows.
                for (int i = 0; i < dtDet.Rows.Count; i++)
                {
                    row = dt.NewRow();                    
                    row["ID"] = "";
                    row["Numero"] = "";
                    row["IdReferencia"] = dtDet.Rows[i]["IdReferencia"];
                    row["Descripcion"] = dtDet.Rows[i]["Descripcion"];
                    row["Descuento"] = dtDet.Rows[i]["Descuento"];
                    row["Cantidad"] = dtDet.Rows[i]["Cantidad"];
                    row["Iva"] = dtDet.Rows[i]["Iva"];
                    row["ipc"] = dtDet.Rows[i]["ipc"];
                    row["icui"] = dtDet.Rows[i]["icui"];
                    row["ibua"] = dtDet.Rows[i]["ibua"];
                    row["oculto"] = dtDet.Rows[i]["oculto"];
                    row["impoconsumo"] = dtDet.Rows[i]["impoconsumo"];
                    row["imprimir"] = dtDet.Rows[i]["imprimir"];
                    row["comandaenviada"] = dtDet.Rows[i]["comandaenviada"];
                    row["fechaenviocomanda"] = dtDet.Rows[i]["fechaenviocomanda"];
                    row["Valor"] = dtDet.Rows[i]["Valor"];
                    row["tipo"] = dtDet.Rows[i]["tipo"];
                    row["idregistro"] = dtDet.Rows[i]["idregistro"];
                    row["costo"] = dtDet.Rows[i]["costo"];
                    row["idbodega"] = dtDet.Rows[i]["idbodega"];
                    row["Estado"] = dtDet.Rows[i]["Estado"];
                    dt.Rows.Add(row);
                }

                // AcceptChanges marks the appended rows as Unchanged in the table's change
                // tracking before it is rebound.
                dt.AcceptChanges();

                // The second GuardarFactura stores the merged ticket. If it fails, the method
                // returns before the other ticket's lines and table are released.
                grdDetalle.DataSource = dt;
                chkespera.Checked = true;
                Totalizar();

                //Se guarda el ticket al cual va a quedar todo cargado
                if (!GuardarFactura()) return;

                //Liberar los detalles del ticket original 
                SELRAZO.ReglasNegocio.clsFacturacion.LibararMesas(numerotiquete);


                //Liberar la tabla vehiculos
                SELRAZO.ReglasNegocio.clsVehiculos.LiberarMesa(numeroVehiculo);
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
                dtDet.Dispose();
                dt.Dispose();
            }
        }

        /// <summary>
        /// Lets the user pick a customer and loads it with CargarCliente. If no row is selected,
        /// the customer id box is cleared and focused.
        /// </summary>
        private void Domicilios()
        {
            DataRow drAux;

            try
            {
                drarolorBusquedaClientes frm = new drarolorBusquedaClientes("clientes", "Facturación: Búsqueda de clientes");
                frm.BringToFront();
                frm.StartPosition = FormStartPosition.CenterScreen;
                frm.ShowDialog();
                drAux = frm.drRegistroSeleccionado;

                if (drAux == null)
                {
                    txtIdCliente.Text = "";
                    txtIdCliente.Focus();
                    return;
                }

                // A non-empty PrioridadRegistro takes precedence over the IdCliente column of the
                // selected row.
                if (!String.IsNullOrEmpty(frm.PrioridadRegistro)) txtIdCliente.Text = frm.PrioridadRegistro;
                else txtIdCliente.Text = drAux["IdCliente"].ToString();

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
                drAux = null;
            }
        }

        /// <summary>
        /// Shows the ticket detail with the tip percentage, customer and date. This is not
        /// available while an account split is active.
        /// </summary>
        private void DetalleFactura()
        {
            DataTable dt = new DataTable();

            try
            {
                if (gsepararcuenta) return;

                dt = (DataTable)grdDetalle.DataSource;
                // Copy duplicates both structure and data, so whatever the detail dialog does to
                // its table does not reach the grid's rows.
                DataTable dt2 = dt.Copy();
                
                drarolorDetalleFactura frm = new drarolorDetalleFactura(dt2, this.Totales_PorcentajePropina, txtIdCliente.Text, this.txtNombreCliente.Text, this.dtmFecha);
                frm.BringToFront();
                frm.StartPosition = FormStartPosition.CenterScreen;
                frm.ShowDialog();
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

        /// <summary>
        /// Shows the recent invoices for the customer in the id and name boxes. This is not
        /// available while an account split is active.
        /// </summary>
        private void UltimasFacturas()
        {
            try
            {
                if (gsepararcuenta) return;

                drarolorUltimasFacturasClientes frm = new drarolorUltimasFacturasClientes(txtIdCliente.Text, this.txtNombreCliente.Text);
                frm.BringToFront();
                frm.StartPosition = FormStartPosition.CenterScreen;
                frm.ShowDialog();
                frm.Dispose();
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
        /// Loads an earlier document, chosen in drarolorFacturacionAnuladas, as a new pre-bill in
        /// an empty ticket. The waiter and customer are taken from its header. Its lines are
        /// detached from the source and marked as not yet sent to the kitchen, and grescatada is
        /// set before retotalling.
        /// </summary>
        private void CrearPrecuenta()
        {
            DataTable dtFactura = new DataTable();
            DataTable dtDetalles = new DataTable();

            try
            {
                if (gsepararcuenta) return;

                drarolorFacturacionAnuladas frm = new drarolorFacturacionAnuladas();
                frm.StartPosition = FormStartPosition.CenterScreen;
                frm.BringToFront();
                frm.ShowDialog();
                // An empty CodigoRetornado means the selection dialog was closed without choosing
                // a document.
                if (frm.CodigoRetornado == "") return;

                String v_IdFactura = frm.CodigoRetornado;


                frm.Dispose();

                if (v_IdFactura == "") return;


                // Loading is allowed only into an empty grid, so existing lines are never mixed
                // with the loaded ones.
                if (((DataTable)grdDetalle.DataSource).Rows.Count > 0)
                {
                    MessageBox.Show("No se puede cargar la pre cuenta porque hay productos cargados en el documento abierto, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                
                dtFactura = SELRAZO.ReglasNegocio.clsFacturacion.Seleccionar(v_IdFactura);

                if (dtFactura.Rows.Count == 0) return;

                // The waiter box shows the code, " - ", then the name, while gIdMesero keeps only
                // the code. For example, code 12 shows as "12 - " followed by that waiter's name.
                txtIdMesero.Text = dtFactura.Rows[0]["Vendedor"].ToString() + " - " + SELRAZO.ReglasNegocio.clsVendedores.SeleccionarNombres(dtFactura.Rows[0]["Vendedor"].ToString());
                gIdMesero = dtFactura.Rows[0]["Vendedor"].ToString();

                txtIdCliente.Text = dtFactura.Rows[0]["Nit"].ToString();
                this.txtNombreCliente.Text = SELRAZO.ReglasNegocio.clsClientes.SeleccionarNombres(dtFactura.Rows[0]["Nit"].ToString());

                dtDetalles = SELRAZO.ReglasNegocio.clsFacturacion.SeleccionarDetalleFactura(v_IdFactura);

                for (int i = 0; i < dtDetalles.Rows.Count; i++)
                {
                    // Clearing ID and Numero stops the rows from pointing at the source document.
                    // Resetting comandaenviada and fechaenviocomanda leaves the lines marked as
                    // not sent.
                    dtDetalles.Rows[i]["ID"] = "";
                    dtDetalles.Rows[i]["Numero"] = "";
                    dtDetalles.Rows[i]["comandaenviada"] = false;
                    dtDetalles.Rows[i]["fechaenviocomanda"] = DBNull.Value;
                }

                // AcceptChanges leaves the edited rows marked as Unchanged before binding.
                dtDetalles.AcceptChanges();

                grdDetalle.DataSource = dtDetalles;
                grescatada = true;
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
                dtDetalles.Dispose();
                dtFactura.Dispose();
            }
        }

        #endregion

        /// <summary>
        /// Draws rows whose oculto cell is true in bold blue 7-point text, keeping them blue on a
        /// white background when selected. An empty value is read as "False". Convert.ToBoolean
        /// accepts "True" or "False" in any letter case, and other text throws FormatException.
        /// </summary>
        private void grdDetalle_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        { 
            bool oculto = Convert.ToBoolean(grdDetalle.Rows[e.RowIndex].Cells["oculto"].Value.ToString() == "" ? "False" : grdDetalle.Rows[e.RowIndex].Cells["oculto"].Value.ToString());        
            if (oculto == true)
            {
                e.CellStyle.ForeColor = System.Drawing.Color.Blue;
                e.CellStyle.Font = new Font("Microsoft Sans Serif", 7, FontStyle.Bold);
                e.CellStyle.SelectionBackColor = Color.White;
                e.CellStyle.SelectionForeColor = Color.Blue;
            }       
        }
    }
}
