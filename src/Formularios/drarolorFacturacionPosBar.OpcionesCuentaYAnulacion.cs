/*
 * Implements the account and cancellation actions of the bar point-of-sale form. Most actions open
 * a modal dialog, read the value it exposes after it closes, and stop when that value is empty;
 * otherwise they call the business classes and then refresh, print or open the cash drawer.
 * Several actions fall back to a second login when the current user lacks a permission, and
 * continue only if the entered credentials validate and that user holds the permission. The form
 * flags gsepararcuenta and guardaractivado mark a split or save in progress: they block the other
 * actions and are reset when the action ends. A configuration value decides whether splitting
 * sends the separated items to another table's form or to a second ticket on the same table.
 */
using System;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Drawing.Printing;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Grid;
using SELRAZO.ReglasNegocio;
using Newtonsoft.Json;
using Microsoft.Win32;
using System.Media;
using DevExpress.XtraEditors.Controls;
using System.Web.Services;
using System.Net.Sockets;
using System.ServiceModel;

namespace SELRAZO.Formularios
{
    public partial class drarolorFacturacionPosBar : Form
    {
        /// <summary>
        /// Switches the form to electronic invoicing. The dialog offers the consecutives for this
        /// cash register, and the chosen one is stored in IdConsecutivo. The family label then
        /// turns red and shows the electronic-invoice caption. An empty selection is treated as
        /// missing configuration, so both the consecutive and the label keep their previous state.
        /// </summary>
        private void FacturaElectronica()
        {
            try
            {
                drarolorSeleccionarConsecutivoFE frmConsecutivo = new drarolorSeleccionarConsecutivoFE(IdCaja);
                frmConsecutivo.StartPosition = FormStartPosition.CenterScreen;
                frmConsecutivo.BringToFront();
                frmConsecutivo.ShowDialog();

                if (string.IsNullOrEmpty(frmConsecutivo.IdConsecutivo))
                {
                    frmConsecutivo.Dispose();
                    MessageBox.Show("Facturación electrónica no configurada, por favor comuníquese con el administrador del sistema!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }

                // IdConsecutivo is read later by DividirCuentaSimple, which refuses to split
                // without it and copies it onto the second ticket.
                IdConsecutivo = frmConsecutivo.IdConsecutivo;
                labelFamilia.Appearance.BackColor2 = Color.Red;
                labelFamilia.Appearance.BackColor = Color.Red;
                labelFamilia.Text = "FACTURA ELECTRÓNICA";
                frmConsecutivo.Dispose();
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
        /// Replaces the waiter of the current account with one picked from the waiter dialog. The
        /// waiter is shown in txtIdMesero as the document followed by " - " and the names.
        /// </summary>
        private void CambiarVendedor()
        {
            try
            {
                drarolorSeleccionarMesero frm = new drarolorSeleccionarMesero();
                frm.StartPosition = FormStartPosition.CenterScreen;
                frm.ShowDialog();
                // gIdMesero takes the waiter chosen in the dialog. Closing it without a choice keeps
                // the current waiter.
                if (string.IsNullOrEmpty(frm.Documento))
                {
                    frm.Dispose();
                    return;
                }
                gIdMesero = frm.Documento;

                txtIdMesero.Text = gIdMesero + " - " + frm.Nombres;

                frm.Dispose();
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
        /// Reprints a saved invoice chosen from this register's daily list, and records the reprint
        /// first. The current user's reprint permission is checked first. If it is missing, a
        /// second login must pass credential validation and also hold the same permission.
        /// </summary>
        private void CopiaFactura()
        {
            try
            {
                // Without the permission, another user may authorize by logging in. The copy list
                // is still opened for IdUsuario, and the reprint is logged under
                // drarolorLogin.IdUsuario.
                if (!clsUsuario.reimprimirfacturaspos(IdUsuario))
                {
                    MessageBox.Show("Señor usuario usted no tiene permisos para reimprimir facturas!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                    drarolorLogin2 frm = new drarolorLogin2();
                    frm.ShowDialog();
                    // An empty user or an empty password ends the action without a message.
                    if (frm.IdUsuario.Trim() == "") return;
                    if (frm.ClaveUsuario.Trim() == "") return;
                    // An empty result table from ValidarUsuario is treated as rejected
                    // credentials.
                    DataTable dt = clsSeguridad.ValidarUsuario(frm.IdUsuario, frm.ClaveUsuario);
                    if (dt.Rows.Count == 0)
                    {
                        MessageBox.Show("Usuario o contraseña incorrectas, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        frm.Dispose();
                        dt.Dispose();
                        return;
                    }

                    if (!clsUsuario.reimprimirfacturaspos(frm.IdUsuario))
                    {
                        MessageBox.Show("El usuario ingresado no tiene permisos para reimprimir facturas.", "Permiso Inválido", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        frm.Dispose();
                        dt.Dispose();
                        return;
                    }
                    frm.Dispose();
                    dt.Dispose();
                }

                drarolorFacturacionPosDiaP frm2 = new drarolorFacturacionPosDiaP(IdCaja, IdUsuario, drarolorFacturacionPosDiaP.Tipo.Imprimircopiafacturaposbar);
                frm2.StartPosition = FormStartPosition.CenterScreen;
                frm2.BringToFront();
                frm2.ShowDialog();
                // CodigoRetornado is read before Dispose. An empty code means the list was closed
                // without choosing an invoice.
                string strDiaR = frm2.CodigoRetornado;
                frm2.Dispose();

                if (strDiaR == "") return;

                // The reprint is recorded before printing. If printing throws, the record already
                // exists and the exception goes to the error dialog.
                clsFacturacion.GuardarReimpresion(strDiaR, drarolorLogin.IdUsuario);
                // The second argument is false, the same value Anular passes when it prints the
                // cancelled invoice.
                ImprimirFactura(strDiaR, false);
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
        /// Hands tables over from one waiter to another. Two waiter dialogs pick the waiter who
        /// gives the tables and the waiter who receives them. The open cash session for this user
        /// and register is looked up, drarolorEntregarMesas carries out the transfer, and then the
        /// current account is reloaded.
        /// </summary>
        private void EntregaMesas()
        {
            try
            {
                // Nothing happens while gsepararcuenta is set, that is, while an account split is
                // running.
                if (gsepararcuenta) return;
                drarolorSeleccionarMesero frm = new drarolorSeleccionarMesero("Seleccione el mesero que va a entregar las mesas");
                frm.StartPosition = FormStartPosition.CenterScreen;
                frm.BringToFront();
                frm.ShowDialog();
                // The document and names are copied out before Dispose. An empty document means no
                // waiter was chosen, so the handover stops before the second dialog opens.
                string idmesero = frm.Documento;
                string nombres = frm.Nombres;
                frm.Dispose();
                if (string.IsNullOrEmpty(idmesero)) return;

                drarolorSeleccionarMesero frm2 = new drarolorSeleccionarMesero("Seleccione el mesero que va a recibir las mesas");
                frm2.StartPosition = FormStartPosition.CenterScreen;
                frm2.BringToFront();
                frm2.ShowDialog();
                string idmesero2 = frm2.Documento;
                string nombres2 = frm2.Nombres;
                frm2.Dispose();
                if (string.IsNullOrEmpty(idmesero2)) return;


                // The session id returned for this user and register is passed to the transfer
                // dialog together with both waiters.
                string idcajaapertura = clsCajas.ConsultarIdCajaApertura(IdUsuario, IdCaja);
                drarolorEntregarMesas frm3 = new drarolorEntregarMesas(idmesero, nombres, idmesero2, nombres2, IdCaja, idcajaapertura, IdUsuario);
                frm3.StartPosition = FormStartPosition.CenterScreen;
                frm3.BringToFront();
                frm3.ShowDialog();
                frm3.Dispose();
                // Reloading by txtNumero makes this form show any change the transfer made to the
                // current account.
                CargarFactura(txtNumero.Text);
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
        /// Entry point for splitting the current account. It requires a loaded account number, and
        /// it does nothing while a split or a save is in progress. It then reads the configuration
        /// key "dividirenvariosmesas": exactly "1" after trimming moves the separated items to
        /// another table, and any other value, including empty, creates a second ticket for the
        /// same table.
        /// </summary>
        private void DividirCuenta()
        {
            try
            {
                if (txtNumero.Text == "") return;
                if (gsepararcuenta || guardaractivado) return;

                string dividirenvariasmesas = clsConfiguracion.SeleccionarValor("dividirenvariosmesas").Trim();

                if (dividirenvariasmesas == "1")
                {
                    DividirCuentaVariasMesas();
                }
                else
                {
                    DividirCuentaSimple();
                }
            }
            catch (Exception ex)
            {
                // Both split methods rethrow their exceptions to this point. Here gsepararcuenta
                // is cleared, so a failed split does not leave later splits and table handovers
                // blocked.
                frmErrores f = new frmErrores(ex);
                f.ShowDialog();
                f.Dispose();
                gsepararcuenta = false;
            }
        }

        /// <summary>
        /// Public entry that another instance of this form calls during a split to receive the
        /// moved lines. It marks the account as waiting through chkespera, binds the table to the
        /// grid and recomputes totals with Totalizar. The passed table is disposed in the finally
        /// block whether or not binding succeeded.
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
        /// Moves part of the current account to another table. The account is first saved as
        /// waiting. The split dialog then returns the lines to move (dt2) and the lines to keep
        /// (dtOriginal), and the kept lines are saved on this account. Next a target table is
        /// chosen, and a new form for that table receives the moved lines and saves them. Only
        /// after that save succeeds are the moved lines deleted here and the grid reloaded.
        /// Failures from the kept-lines save onward rebind dtP and click the pre-invoice button.
        /// </summary>
        private void DividirCuentaVariasMesas()
        {
            DataTable dtP = new DataTable();
            DataTable dtOriginal = new DataTable();
            DataTable dt2 = new DataTable();
            DataTable dtCopiaSeparar = new DataTable();
            try
            {
                // guardaractivado blocks DividirCuenta and CambiarFormasPago until the finally
                // block clears it on every exit.
                guardaractivado = true;

                chkespera.Checked = true;
                Totalizar();

                // The split dialog is built from the account number alone, so the current lines
                // are saved first. A failed save ends the split with nothing changed.
                if (!GuardarFactura()) return;

                // dtP keeps the grid's pre-split table so it can be rebound if a later step fails.
                dtP = (DataTable)grdDetalle.DataSource;

                drarolorSepararCuenta frm = new drarolorSepararCuenta(txtNumero.Text);
                frm.StartPosition = FormStartPosition.CenterScreen;
                frm.ShowDialog();
                dt2 = frm.gdtSeparar;
                dtOriginal = frm.gdtFactura;
                frm.Dispose();
                // A null table from the dialog means it closed without a split.
                if (dt2 == null) return;
                if (dtOriginal == null) return;

                // dtCopiaSeparar is a separate copy of the moved lines. It is needed later because
                // the ID column of dt2 is blanked before dt2 goes to the target form, while the
                // deletion step still needs the original IDs.
                dtCopiaSeparar = dt2.Clone();
                dtCopiaSeparar = dt2.Copy();

                grdDetalle.DataSource = dtOriginal;

                chkespera.Checked = true;
                Totalizar();

                // If saving the kept lines fails, the grid goes back to dtP. The moved lines are
                // only deleted from this account further down, after the target form has saved
                // them.
                if (!GuardarFactura())
                {
                    grdDetalle.DataSource = dtP;
                    btnPreFactura.PerformClick();
                    return;
                }

                string strcodigomesa = "";
                string idcaja = "";
                string diaraux = txtNumero.Text;

                // A MapaMesasActivo value of "1" opens the graphical table map, and any other
                // value opens the table list. Both open in "cambiomesa" mode and return the chosen
                // register and table code.
                if (drarolorLogin.MapaMesasActivo == "1")
                {
                    drarolorMapaMesas frmD = new drarolorMapaMesas("cambiomesa");
                    frmD.StartPosition = FormStartPosition.CenterScreen;
                    frmD.BringToFront();
                    frmD.ShowDialog();
                    idcaja = frmD.IdCaja;
                    // The table code is uppercased before use. It also names the target form: for
                    // example, table a5 gives the form name "M. A5".
                    strcodigomesa = frmD.CodigoMesa.ToUpper();
                    frmD.Dispose();
                }
                else
                {

                    drarolorCargarMesas frmD = new drarolorCargarMesas("cambiomesa");
                    frmD.StartPosition = FormStartPosition.CenterScreen;
                    frmD.BringToFront();
                    frmD.ShowDialog();
                    idcaja = frmD.IdCaja;
                    strcodigomesa = frmD.CodigoMesa.ToUpper();
                    frmD.Dispose();
                }


                // An empty register id means no table was chosen, so the pre-split grid is
                // restored.
                if (idcaja == "")
                {
                    grdDetalle.DataSource = dtP;
                    btnPreFactura.PerformClick();
                    return;
                }


                // The target form receives the chosen table and register, this user and this
                // waiter. Its Name is set before General.ValidaFormAbierto is called, and a true
                // result is handled as the table already having an open form.
                drarolorFacturacionPosBar frmfp = new drarolorFacturacionPosBar(strcodigomesa, idcaja, IdUsuario, gIdMesero, true, "");
                frmfp.Name = "M. " + strcodigomesa;
                if (!General.ValidaFormAbierto(frmfp))
                {
                    frmfp.BringToFront();
                    frmfp.StartPosition = FormStartPosition.CenterScreen;
                    frmfp.Show();

                    frmfp.CargarCliente(txtIdCliente.Text);
                    // Each moved line is prepared as a new line for the target: Numero and ID are
                    // cleared. When a "conexionserver" connection string is configured, Estado is
                    // first refreshed from SQL Server using the old ID and this account's number,
                    // so that lookup must run before ID is blanked.
                    for (int i = 0; i < dt2.Rows.Count; i++)
                    {
                        dt2.Rows[i]["Numero"] = "";
                        if (ConfigurationManager.ConnectionStrings["conexionserver"] != null)
                        {
                            dt2.Rows[i]["Estado"] = clsFacturacion.EstadoSQLServer(dt2.Rows[i]["ID"].ToString(), diaraux, dt2.Rows[i]["IdReferencia"].ToString());
                        }
                        dt2.Rows[i]["ID"] = "";
                    }
                    // CargarDetalle binds dt2 to the target grid as waiting and totals it.
                    frmfp.CargarDetalle(dt2);

                    // If the target cannot save, its form is closed and this account is restored.
                    // No lines were deleted from this account on this path.
                    if (!frmfp.GuardarFactura())
                    {
                        frmfp.Close();
                        grdDetalle.DataSource = dtP;
                        btnPreFactura.PerformClick();
                    }
                    else
                    {
                        bool existeproducto = false;

                        for (int i = 0; i < dtCopiaSeparar.Rows.Count; i++)
                        {
                            existeproducto = false;
                            for (int j = 0; j < dtOriginal.Rows.Count; j++)
                            {
                                if (dtCopiaSeparar.Rows[i]["ID"].ToString() == dtOriginal.Rows[j]["ID"].ToString()) existeproducto = true;
                            }

                            if (!existeproducto)
                            {
                                clsFacturacion.EliminarProducto(dtCopiaSeparar.Rows[i]["ID"].ToString(), diaraux, dtCopiaSeparar.Rows[i]["IdReferencia"].ToString());
                                if (ConfigurationManager.ConnectionStrings["conexionserver"] != null)
                                {
                                    clsFacturacion.EliminarProductoSQLServer(dtCopiaSeparar.Rows[i]["ID"].ToString(), diaraux, dtCopiaSeparar.Rows[i]["IdReferencia"].ToString());
                                }
                            }
                        }

                        // The grid is reloaded from storage rather than from dtOriginal, so it
                        // shows the account as it stands after the deletions.
                        grdDetalle.DataSource = clsFacturacion.SeleccionarDetallePOS(txtNumero.Text);
                        Totalizar();
                    }
                }
                else
                {
                    // The table already has an open form, so the split is abandoned, the pre-split
                    // grid is restored and the unused form is disposed.
                    MessageBox.Show("La mesa ya se encuentra abierta, por favor verifique de nuevo!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    grdDetalle.DataSource = dtP;
                    btnPreFactura.PerformClick();
                    frmfp.Dispose();
                }
            }
            catch (Exception ex)
            {
                // The exception goes up to DividirCuenta, which shows it and clears
                // gsepararcuenta.
                throw ex;
            }
            finally
            {
                // Runs on every exit, including the early returns, so guardaractivado never stays
                // set after this method.
                guardaractivado = false;
                if (dtCopiaSeparar != null) dtCopiaSeparar.Dispose();
                if (dtP != null) dtP.Dispose();
                if (dtOriginal != null) dtOriginal.Dispose();
                if (dt2 != null) dt2.Dispose();
            }
        }

        /// <summary>
        /// Splits the current account into two tickets on the same table. After the split dialog
        /// returns OK, the kept lines replace the grid and are saved as a final invoice while
        /// gsepararcuenta is set. The separated lines are then copied, given fresh IDs and no
        /// number, and saved as a waiting ticket by a new form for the same table. That form is
        /// shown and this one closes. If the first save fails, the previous grid is rebound.
        /// </summary>
        private void DividirCuentaSimple()
        {
            try
            {
                // Validaciones iniciales
                if (((DataTable)grdDetalle.DataSource).Rows.Count == 0)
                {
                    // Precondition: the grid must be bound to a DataTable, since the cast throws
                    // otherwise. An empty table stops the split with a message.
                    MessageBox.Show("No hay productos para dividir.");
                    return;
                }

                // IdConsecutivo is set by FacturaElectronica. Without it no split dialog is
                // opened.
                if (string.IsNullOrEmpty(IdConsecutivo))
                {
                    MessageBox.Show("Debe seleccionar un consecutivo para poder continuar la facturación!");
                    return;
                }

                // Abrimos el form de separación
                drarolorSepararCuenta separador = new drarolorSepararCuenta(txtNumero.Text);

                // SÓLO si el usuario presionó OK y el DataTable de separación no es nulo:
                if (separador.ShowDialog() == DialogResult.OK && separador.gdtSeparar != null)
                {
                    // Seteamos la grilla con los items que queden en la factura original
                    DataTable dtGrillaAnterior = (DataTable)grdDetalle.DataSource;
                    // gdtFactura holds the lines that stay on this account. dtGrillaAnterior keeps
                    // the old table for rebinding if the save fails.
                    grdDetalle.DataSource = separador.gdtFactura;
                    Totalizar();

                    // Marcamos espera = false, porque guardaremos ya mismo
                    chkespera.Checked = false;

                    // Indicamos que estamos separando (sirve para evitar conflictos)
                    gsepararcuenta = true;

                    // *** GUARDAMOS LA FACTURA REAL PRIMERO, PARA OBTENER UN NÚMERO DE FACTURA REAL ***
                    if (GuardarFactura())
                    {
                        // La factura original se guardó y ya recibimos su número.
                        // Ahora generamos la segunda factura a partir de los ítems de separador.gdtSeparar

                        try
                        {
                            // Copy gives the second ticket its own rows, so the ID and Numero
                            // changes below leave the dialog's gdtSeparar untouched.
                            DataTable dtSegundaFactura = separador.gdtSeparar.Copy();

                            // Aseguramos que:
                            // - La segunda factura se guarde sin número
                            // - Cada ítem reciba un nuevo ID
                            foreach (DataRow rowItem in dtSegundaFactura.Rows)
                            {
                                // Construcción de nuevo ID: "TCK..."
                                DateTime hora = DateTime.Now;
                                // Adding the row index in ticks separates rows handled within the
                                // same clock tick. For example, rows 0 and 1 read at tick T get T
                                // and T+1.
                                hora = hora.AddTicks(dtSegundaFactura.Rows.IndexOf(rowItem));
                                string strticket = hora.Ticks.ToString();

                                // The ID is "TCK", the tick count, an underscore and the first 8
                                // hex characters of a new GUID. For example, tick count 1000 and a
                                // GUID starting 3f2a9c1b give TCK1000_3f2a9c1b.
                                string newNit = string.Format("TCK{0}_{1}", strticket,
                                    Guid.NewGuid().ToString("N").Substring(0, 8));

                                // Le fijamos un nuevo ID
                                rowItem["ID"] = newNit;

                                // Marcamos la factura como sin número aún
                                rowItem["Numero"] = DBNull.Value;
                            }

                            // Creamos un nuevo form de factura POS con un número nuevo
                            drarolorFacturacionPosBar frmSegunda = new drarolorFacturacionPosBar(
                                strCodigoMesa,
                                IdCaja,
                                IdUsuario,
                                gIdMesero,
                                gCantidadClientes,
                                ""
                            );

                            // Heredar cliente y demás datos relevantes
                            frmSegunda.txtIdCliente.Text = txtIdCliente.Text;
                            // Besides the customer and the consecutive, the second form gets the
                            // same table, register, user, waiter and guest count as this one.
                            frmSegunda.txtNombreCliente.Text = txtNombreCliente.Text;
                            frmSegunda.IdConsecutivo = IdConsecutivo;

                            // Marcar la segunda factura como "espera"
                            frmSegunda.chkespera.Checked = true;

                            // Ponemos la grilla con los ítems
                            frmSegunda.grdDetalle.DataSource = dtSegundaFactura;
                            // Totals are computed on the second form before it saves.
                            frmSegunda.Totalizar();

                            // On success the second ticket's form is shown and this form closes.
                            // On failure the second form is disposed and this account stays as
                            // already saved.
                            if (frmSegunda.GuardarTicket(""))
                            {
                                frmSegunda.Show();

                                // Cerrar el formulario actual después de guardar ambos pedidos
                                this.Close();
                            }
                            else
                            {
                                MessageBox.Show("Error al guardar la segunda factura.");
                                frmSegunda.Dispose();
                            }
                        }
                        catch (Exception ex)
                        {
                            // Errors while building or saving the second ticket are shown here
                            // with their stack trace and do not reach DividirCuenta. The first
                            // invoice stays saved.
                            MessageBox.Show($"Error específico: {ex.Message}\nStack: {ex.StackTrace}");
                            gsepararcuenta = false;
                        }
                    }
                    else
                    {
                        // The first save failed, so the grid returns to its pre-split lines and
                        // totals.
                        grdDetalle.DataSource = dtGrillaAnterior;
                        Totalizar();
                    }

                    // Al final va afuera
                    gsepararcuenta = false;
                }

                // Al final liberamos el form
                separador.Dispose();
            }
            catch (Exception ex)
            {
                // Other exceptions go up to DividirCuenta, which shows them and clears
                // gsepararcuenta.
                throw (ex);
            }
        }

        /// <summary>
        /// Changes the payment methods of an already saved invoice. The invoice is chosen from this
        /// register's list. Its total, the NIT from SeleccionarNit, its consecutive,
        /// porcentajepropina and its detail are then loaded and passed to the payment dialog. The
        /// methods that dialog returns are stored before the cash drawer opens. guardaractivado is
        /// set for the duration and cleared in the finally block.
        /// </summary>
        private void CambiarFormasPago()
        {
            DataTable dtD = new DataTable();
            try
            {
                if (guardaractivado) return;
                guardaractivado = true;

                // The permission check uses the logged-in user, drarolorLogin.IdUsuario, not this
                // form's IdUsuario.
                if (!clsUsuario.modificaformaspagopos(drarolorLogin.IdUsuario))
                {
                    MessageBox.Show("Señor usuario usted no tiene permisos para cambiar formas de pago!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                    drarolorLogin2 frm = new drarolorLogin2();
                    frm.ShowDialog();
                    if (frm.IdUsuario.Trim() == "") return;
                    if (frm.ClaveUsuario.Trim() == "") return;
                    DataTable dt = clsSeguridad.ValidarUsuario(frm.IdUsuario, frm.ClaveUsuario);
                    if (dt.Rows.Count == 0)
                    {
                        MessageBox.Show("Usuario o contraseña incorrectas, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        frm.Dispose();
                        dt.Dispose();
                        return;
                    }

                    if (!clsUsuario.modificaformaspagopos(frm.IdUsuario))
                    {
                        MessageBox.Show("El usuario ingresado no tiene permisos para cambiar las formas de pago.", "Permiso Inválido", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        frm.Dispose();
                        dt.Dispose();
                        return;
                    }
                    frm.Dispose();
                    dt.Dispose();
                }

                drarolorCambiarFormasPago frm2 = new drarolorCambiarFormasPago(IdCaja, IdUsuario);
                frm2.StartPosition = FormStartPosition.CenterScreen;
                frm2.ShowDialog();
                // An empty code means no invoice was chosen.
                string diar = frm2.CodigoRetornado;
                frm2.Dispose();
                if (diar == "") return;

                decimal totalfactura = clsFacturacion.totalfactura(diar);
                string nitpropina = clsFacturacion.SeleccionarNit(diar);
                string strIdConsecutivo = clsFacturacion.SeleccionarIdConsecutivo(diar);
                decimal porcentajepropina = clsFacturacion.porcentajepropina(diar);
                dtD = clsFacturacion.SeleccionarDetalle(diar);

                drarolorFormasPagoPosBarDetalleP frmfp = new drarolorFormasPagoPosBarDetalleP(diar, "F", totalfactura, nitpropina, dtD, porcentajepropina, true, strIdConsecutivo);
                frmfp.StartPosition = FormStartPosition.CenterScreen;
                frmfp.ShowDialog();
                // A null FormasPago means the payment dialog was closed without new methods.
                // Nothing is stored and the drawer stays closed.
                if (frmfp.FormasPago == null) return;
                clsFacturacion.ModificarFormasPago(diar, frmfp.FormasPago);
                frmfp.Dispose();

                // The drawer opens only after ModificarFormasPago has stored the new methods.
                General.AbirCajonMonedero();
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
                guardaractivado = false;
                dtD.Dispose();
            }
        }

        /// <summary>
        /// Asks DatafonoTEF to cancel a purchase on the card terminal of this cash register and
        /// reports the boolean outcome in a message. This method has no permission check and no try
        /// block, so an exception from AnularCompra_TEF reaches the caller.
        /// </summary>
        private void AnularDatafono()
        {
            DatafonoTEF datafonoTEF = new DatafonoTEF();
            bool resultado = datafonoTEF.AnularCompra_TEF(IdCaja);

            if (resultado)
            {
                MessageBox.Show("Anulación realizada con éxito", "Éxito", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                MessageBox.Show("No se pudo completar la anulación", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }
        /// <summary>
        /// Deletes a card-terminal cancellation by the number typed into drarolorEliminarAnulacion.
        /// Only an OK dialog result continues, and the using block disposes the dialog on every
        /// path.
        /// </summary>
        private void BorrarAnulacionDatafono()
        {
            using (drarolorEliminarAnulacion form = new drarolorEliminarAnulacion())
            {
                DialogResult result = form.ShowDialog();

                if (result == DialogResult.OK)
                {
                    string input = form.NumeroAnulacion;

                    DatafonoTEF datafonoTEF = new DatafonoTEF();
                    bool resultado = datafonoTEF.EliminarAnulacion_TEF(input, IdCaja);

                    if (resultado)
                    {
                        MessageBox.Show($"Anulación con número {input} eliminada con éxito", "Éxito", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        MessageBox.Show($"No se pudo completar la eliminación de la anulación con número {input}", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
        }

        /// <summary>
        /// Deletes a card-terminal purchase by the invoice number typed into
        /// drarolorEliminarCompra. Only an OK dialog result continues, and the using block disposes
        /// the dialog on every path.
        /// </summary>
        private void BorrarCompraDatafono()
        {
            using (drarolorEliminarCompra form = new drarolorEliminarCompra())
            {
                DialogResult result = form.ShowDialog();

                if (result == DialogResult.OK)
                {
                    string input = form.NumeroFactura;

                    DatafonoTEF datafonoTEF = new DatafonoTEF();
                    bool resultado = datafonoTEF.EliminarCompra_TEF(input, IdCaja);

                    if (resultado)
                    {
                        MessageBox.Show($"Compra con número de factura {input} eliminada con éxito", "Éxito", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        MessageBox.Show($"No se pudo completar la eliminación de la compra con número de factura {input}", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
        }


        /// <summary>
        /// Cancels a saved invoice after permission checks, checks on the invoice's state and a
        /// required reason. The invoice is then reprinted. If it is the one open in this form, the
        /// form closes and the table view comes up, or a new invoice starts in self-service.
        /// </summary>
        private void Anular()
        {
            DataTable dtP = new DataTable();
            DataTable dtPaso = new DataTable();
            DataTable dtD = new DataTable();
            DataTable dtDevR = new DataTable();
            try
            {
                // ValidarPermisos for option "6" must return a row; without one the user is
                // refused outright, with no second login offered.
                dtPaso = clsSeguridad.ValidarPermisos("6", IdUsuario);
                if (dtPaso.Rows.Count == 0)
                {
                    MessageBox.Show("El administrador no le ha otorgado permisos para anular este documento.", "Permiso Inválido", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // Group "1" skips the flag check. For other groups, Anular "True" (or any value
                // other than "False" or empty) continues directly, while "False" or empty requires
                // a second login.
                if (dtPaso.Rows[0]["IdGrupo"].ToString() != "1")
                {
                    switch (dtPaso.Rows[0]["Anular"].ToString())
                    {
                        case "False":
                        case "":
                            MessageBox.Show("El administrador no le ha otorgado permisos para anular este documento.", "Permiso Inválido", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            drarolorLogin2 frm = new drarolorLogin2();
                            frm.ShowDialog();
                            if (frm.IdUsuario.Trim() == "")
                            {
                                frm.Dispose();
                                return;
                            }
                            if (frm.ClaveUsuario.Trim() == "")
                            {
                                frm.Dispose();
                                return;
                            }

                            dtP = clsSeguridad.ValidarUsuario(frm.IdUsuario, frm.ClaveUsuario);
                            if (dtP.Rows.Count == 0)
                            {
                                MessageBox.Show("Usuario o contraseña incorrectas, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                frm.Dispose();
                                return;
                            }

                            // The second user must belong to group "1"; an Anular flag alone is
                            // not enough here.
                            if (dtP.Rows[0]["Grupo"].ToString() != "1")
                            {
                                MessageBox.Show("El Usuario no tiene suficientes permisos para este proceso, debe ser un usuario administrador, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                frm.Dispose();
                                return;
                            }
                            frm.Dispose();

                            break;
                    }
                }

                drarolorFacturacionPosAnular frm2 = new drarolorFacturacionPosAnular(IdCaja, IdUsuario);
                frm2.StartPosition = FormStartPosition.CenterScreen;
                frm2.BringToFront();
                frm2.ShowDialog();

                // An empty CodigoRetornado means no invoice was chosen.
                if (frm2.CodigoRetornado == "") return;
                string strDiaR = frm2.CodigoRetornado;
                frm2.Dispose();

                if (strDiaR == "") return;

                // The invoice is refused if it is already cancelled, electronic or waiting, or if
                // a return or a cash receipt is linked to it. Each check stops with its own
                // message.
                if (clsFacturacion.FacturaAnulada(strDiaR))
                {
                    MessageBox.Show("La factura ya se encuentra anulada, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                if (clsFacturacion.FacturaElectronica(strDiaR))
                {
                    MessageBox.Show(string.Format("La factura no se puede anular porque es una factura electronica, por favor verifique"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                if (clsFacturacion.FacturaEnEspera(strDiaR))
                {
                    MessageBox.Show(string.Format("El documento no se puede anular porque esta en espera, por favor verifique"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                dtDevR = clsFacturacion.FacturaEnDevolucion(strDiaR);
                if (dtDevR.Rows.Count > 0)
                {
                    // When several returns exist, only the first row's Numero is shown.
                    MessageBox.Show(string.Format("El documento ya tiene una devolución de factura por lo tanto no puede ser anulada, Numero de Devolución: {0}", dtDevR.Rows[0]["Numero"].ToString()), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                dtD = clsFacturacion.FacturaEnRecibos(strDiaR);
                if (dtD.Rows.Count > 0)
                {
                    MessageBox.Show(string.Format("El documento ya tiene un recibo de caja por lo tanto no puede ser anulado, Numero del Recibo de Caja: {0}", dtD.Rows[0]["Numero"].ToString()), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                drarolorInputBox frm3 = new drarolorInputBox(this.Text, "Ingrese el motivo por el cual desea anular el documento");
                frm3.ShowDialog();
                if (frm3.Valor == null || frm3.Valor == "") return;
                // The reason text combines the typed reason, drarolorLogin.IdUsuario as the
                // responsible user and the current date and time.
                string strMotivoA = "  Motivo de la Anulacion: " + frm3.Valor.ToString() + "; Responsable: " + drarolorLogin.IdUsuario + "; Fecha: " + DateTime.Now;

                string respuesta = "";
                // Only the answer "OK" produces the success message. Any other answer shows
                // nothing, and the steps below still run.
                respuesta = clsFacturacion.GuardarAnularFactura(strDiaR, true, strMotivoA);
                if (respuesta == "OK") MessageBox.Show("Factura anulada exitosamente.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                frm3.Dispose();

                // The invoice is read again after cancellation, and it is printed unless it is now
                // waiting.
                if (!clsFacturacion.FacturaEnEspera(strDiaR))
                {
                    ImprimirFactura(strDiaR, false);
                }

                // If the cancelled invoice is the one loaded here, table-service mode closes this
                // form and brings up the table map or list, and self-service mode (EsAutoServicio
                // "1") starts a new invoice.
                if (txtNumero.Text == strDiaR)
                {
                    if (drarolorLogin.EsAutoServicio != "1")
                    {
                        Close();

                        if (!gsepararcuenta)
                        {
                            if (drarolorLogin.MapaMesasActivo == "1")
                            {
                                // The table form is created by type name.
                                // General.ValidaFormAbierto decides whether this new instance is
                                // shown or only brought to the front.
                                Form frmMapaMesas = (Form)Activator.CreateInstance(null, "SELRAZO.Formularios.drarolorMapaMesas").Unwrap();
                                if (!General.ValidaFormAbierto(frmMapaMesas))
                                {
                                    frmMapaMesas.StartPosition = FormStartPosition.CenterScreen;
                                    frmMapaMesas.BringToFront();
                                    frmMapaMesas.Show();
                                }
                                else
                                {
                                    frmMapaMesas.BringToFront();
                                }
                            }
                            else
                            {
                                Form frmCargarMesas = (Form)Activator.CreateInstance(null, "SELRAZO.Formularios.drarolorCargarMesas").Unwrap();
                                if (!General.ValidaFormAbierto(frmCargarMesas))
                                {
                                    frmCargarMesas.StartPosition = FormStartPosition.CenterScreen;
                                    frmCargarMesas.BringToFront();
                                    frmCargarMesas.Show();
                                }
                                else
                                {
                                    frmCargarMesas.BringToFront();
                                }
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
                frmErrores f = new frmErrores(ex);
                f.BringToFront();
                f.ShowDialog(this);
                f.Dispose();
            }
            finally
            {
                dtPaso.Dispose();
                dtP.Dispose();
                dtD.Dispose();
                dtDevR.Dispose();
            }
        }

        /// <summary>
        /// Shows the order-ticket send times for the current account number. Nothing happens when
        /// no account is loaded.
        /// </summary>
        private void TiempoEnvioComanda()
        {
            try
            {
                if (txtNumero.Text == "") return;
                drarolorTiempoEnvioComanda f = new drarolorTiempoEnvioComanda(txtNumero.Text);
                f.StartPosition = FormStartPosition.CenterScreen;
                f.BringToFront();
                f.ShowDialog();
                f.Dispose();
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
        /// Shows the sold-out products for this form's warehouse, IdBodega. The dialog is created
        /// before the try block, so the finally block can dispose it on every path.
        /// </summary>
        private void ProductosAgotados()
        {
            drarolorProductosAgotados frm = new drarolorProductosAgotados(IdBodega);
            try
            {
                frm.StartPosition = FormStartPosition.CenterScreen;
                frm.BringToFront();
                frm.ShowDialog();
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
                frm.Dispose();
            }
        }

        /// <summary>
        /// Opens the cash drawer and logs the opening for this register. The second-login fallback
        /// applies when the form's user lacks the drawer permission.
        /// </summary>
        private void AbrirCajonMonedero()
        {
            DataTable dtP = new DataTable();
            try
            {
                // The user logged is the form's IdUsuario, unless a second user authorizes the
                // opening below.
                string strIdUsuario = IdUsuario;
                if (!clsUsuario.abrecajonmonederoPOS(IdUsuario))
                {
                    drarolorLogin2 frm = new drarolorLogin2();
                    frm.ShowDialog();
                    if (frm.IdUsuario.Trim() == "") return;
                    if (frm.ClaveUsuario.Trim() == "") return;
                    dtP = clsSeguridad.ValidarUsuario(frm.IdUsuario, frm.ClaveUsuario);
                    if (dtP.Rows.Count == 0)
                    {
                        MessageBox.Show("Usuario o contraseña incorrectas, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }

                    if (!clsUsuario.abrecajonmonederoPOS(frm.IdUsuario))
                    {
                        MessageBox.Show("El usuario ingresado no tiene permisos para abrir el cajón monedero, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }

                    // The authorizing user, not the form's user, is recorded for the opening.
                    strIdUsuario = frm.IdUsuario;
                }

                // The drawer opens before the log call, so if logging throws, the drawer is
                // already open and the error dialog is shown.
                General.AbirCajonMonedero();
                General.RegistrarAperturaCajonMonedero(IdCaja, strIdUsuario);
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
                if (dtP != null) dtP.Dispose();
            }
        }
    }
}
