/*
 * Handles the ribbon commands of a remisión screen: edit, cancel, browse, void, print, help,
 * close, importing pending order balances into the detail grid, and saving and loading a document.
 * Browsing and cancelling fetch a number through clsRemisiones and pass it to CargarRemision,
 * which fills the header controls, rebinds grdDetalle to a fresh detail table and updates
 * IdConsecutivo. Editing and voiding share one permission check: the user's row for this form's
 * Tag is read, group "1" passes, and otherwise a false or empty flag can only be overridden by
 * signing in as a group "1" user. The import fills the grid's bound DataTable directly, spreading
 * each quantity over the bodega's lots. GuardarRemision sends the header, that table and the
 * on-screen totals to clsRemisiones.Guardar and reloads the stored document.
 */
#region NameSpaces

using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraSplashScreen;

#endregion NameSpaces

namespace SELRAZO.Formularios
{
    public partial class drarolorRemisiones : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        #region Controles

        #region Eventos para el ribbon

        /// <summary>
        /// Puts the loaded remisión into edit mode once the permission check and document checks
        /// pass. Any failed check shows a warning and returns with the form unchanged.
        /// </summary>
        private void bbEditar_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Permissions are keyed by the form's Tag and the logged-in user's id. Tag must be
            // set, or ToString throws.
            DataTable dtPermisos = SELRAZO.ReglasNegocio.clsSeguridad.ValidarPermisos(this.Tag.ToString(),
                                                                                                      drarolorLogin.IdUsuario);
            DataTable dtUsuario = new DataTable();
            DataTable dtResultado = new DataTable();
            try
            {
                #region Permisos

                // No permission row means the user has no entry for this form at all. Editing is
                // refused outright, without the administrator sign-in offered below.
                if (dtPermisos.Rows.Count == 0)
                {
                    MessageBox.Show("El administrador no le ha otorgado permisos para editar este documento!",
                                    "Permiso Inválido",
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Warning);
                    return;
                }
                // Group "1" skips the Editar flag entirely. The comparison is on the string form
                // of IdGrupo, so only an exact "1" matches.
                if (dtPermisos.Rows[0]["IdGrupo"].ToString() != "1")
                {
                    // The flag is compared as text. A bit column reads "False" or "True", and
                    // DBNull reads "". Any value other than "False" or "" matches no case, so
                    // editing simply continues.
                    switch (dtPermisos.Rows[0]["Editar"].ToString())
                    {
                        case "False":
                        case "":
                            MessageBox.Show("El administrador no le ha otorgado permisos para editar este documento!",
                                            "Permiso Inválido",
                                            MessageBoxButtons.OK,
                                            MessageBoxIcon.Warning);
                            // Override path: after the warning another person may sign in. Blank
                            // id or password (after trimming) aborts silently. Unknown
                            // credentials, or a Grupo other than "1", abort with a warning. Only a
                            // valid group "1" user reaches the break and continues.
                            drarolorLogin2 frmLogin2 = new drarolorLogin2();
                            frmLogin2.ShowDialog();
                            if (frmLogin2.IdUsuario.Trim() == "") return;
                            if (frmLogin2.ClaveUsuario.Trim() == "") return;
                            dtUsuario = SELRAZO.ReglasNegocio.clsSeguridad.ValidarUsuario(frmLogin2.IdUsuario,
                                                                                              frmLogin2.ClaveUsuario);
                            if (dtUsuario.Rows.Count == 0)
                            {
                                MessageBox.Show("Usuario o contraseña incorrectas, por favor verifique!", this.Text,
                                                MessageBoxButtons.OK,
                                                MessageBoxIcon.Warning);
                                return;
                            }
                            if (dtUsuario.Rows[0]["Grupo"].ToString() != "1")
                            {
                                MessageBox.Show(
                                    "El Usuario no tiene suficientes permisos para este proceso, debe ser un usuario administrador, por favor verifique!",
                                    this.Text,
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Warning);
                                return;
                            }
                            break;
                    }
                }

                #endregion Permisos

                #region Validaciones

                // Editing needs a loaded, non-voided document. A blank number here means nothing
                // has been loaded or browsed to.
                if (txtNumero.Text.Trim() == "")
                {
                    MessageBox.Show("Debe seleccionar primero una remisión para editarla!", this.Text, MessageBoxButtons.OK,
                                    MessageBoxIcon.Warning);
                    return;
                }
                if (chkAnulado.Checked)
                {
                    MessageBox.Show("No se puede editar una remisión anulada", this.Text, MessageBoxButtons.OK,
                                    MessageBoxIcon.Warning);
                    return;
                }
                // A remisión already referenced by an invoice cannot be edited. The first invoice
                // number returned is shown in the message.
                dtResultado = SELRAZO.ReglasNegocio.clsRemisiones.RemisionEnFactura(txtNumero.Text);
                if (dtResultado.Rows.Count > 0)
                {
                    MessageBox.Show(
                        string.Format(
                            "El documento ya tiene una factura por lo tanto no puede ser modificado, Numero de la factura: {0}",
                            dtResultado.Rows[0]["Numero"].ToString()), this.Text, MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
                    return;
                }

                #endregion Validaciones

                // Unlocks the input controls and switches the ribbon to edit mode. Bodega and
                // client are then disabled again, so an edit cannot change them while the existing
                // detail lines stay tied to them.
                BloquearControles(false);
                BloqueaMenu(true);
                cmbIdBodega.Enabled = false;
                txtIdCliente.Enabled = false;
            }
            catch (Exception ex)
            {
                using (frmErrores frmErr = new frmErrores(ex))
                {
                    frmErr.BringToFront();
                    frmErr.ShowDialog(this);
                }
            }
            finally
            {
                // All three tables are disposed whichever way the method exits. dtPermisos is the
                // instance returned by ValidarPermisos.
                dtResultado.Dispose();
                dtUsuario.Dispose();
                dtPermisos.Dispose();
            }
        }

        /// <summary>
        /// Discards unsaved changes by reloading the stored document. If the current number has no
        /// stored row, the literal "*NINGUNO*" is loaded instead. Both paths then relock the
        /// controls and restore the menu.
        /// </summary>
        private void bbCancelar_ItemClick(object sender, ItemClickEventArgs e)
        {
            DataTable dtRemisiones = new DataTable();
            try
            {
                dtRemisiones = SELRAZO.ReglasNegocio.clsRemisiones.Seleccionar(txtNumero.Text);
                if (dtRemisiones.Rows.Count == 0)
                {
                    CargarRemision("*NINGUNO*");
                    BloquearControles(true);
                    BloqueaMenu(false);
                    return;
                }
                CargarRemision(txtNumero.Text);
                BloquearControles(true);
                BloqueaMenu(false);
            }
            catch (Exception ex)
            {
                using (frmErrores frmErr = new frmErrores(ex))
                {
                    frmErr.BringToFront();
                    frmErr.ShowDialog(this);
                }
            }
            finally
            {
                dtRemisiones.Dispose();
            }
        }

        #region Navegación

        /// <summary>
        /// Browsing pattern shared by the four handlers: ask for a row within the current
        /// consecutive and load it when one comes back. IdConsecutivo is parsed with int.Parse, so
        /// a blank or non-numeric value throws into the catch. An empty result leaves the form
        /// exactly as it was.
        /// </summary>
        private void bbPrimero_ItemClick(object sender, ItemClickEventArgs e)
        {
            DataTable dtRemisiones = new DataTable();
            try
            {
                dtRemisiones = SELRAZO.ReglasNegocio.clsRemisiones.SeleccionarPrimerRegistroConsecutivo(int.Parse(IdConsecutivo));
                if (dtRemisiones.Rows.Count == 0) return;
                txtNumero.Text = dtRemisiones.Rows[0]["Numero"].ToString();
                CargarRemision(txtNumero.Text);
            }
            catch (Exception ex)
            {
                using (frmErrores frmErr = new frmErrores(ex))
                {
                    frmErr.BringToFront();
                    frmErr.ShowDialog(this);
                }
            }
            finally
            {
                dtRemisiones.Dispose();
            }
        }

        private void bbAnterior_ItemClick(object sender, ItemClickEventArgs e)
        {
            DataTable dtRemisiones = new DataTable();
            try
            {
                // Previous is relative to the number now in txtNumero. On the first document of
                // the consecutive nothing is returned, so the display does not change.
                dtRemisiones = SELRAZO.ReglasNegocio.clsRemisiones.SeleccionarAnteriorRegistroConsecutivo(txtNumero.Text, int.Parse(IdConsecutivo));
                if (dtRemisiones.Rows.Count == 0) return;
                txtNumero.Text = dtRemisiones.Rows[0]["Numero"].ToString();
                CargarRemision(txtNumero.Text);
            }
            catch (Exception ex)
            {
                using (frmErrores frmErr = new frmErrores(ex))
                {
                    frmErr.BringToFront();
                    frmErr.ShowDialog(this);
                }
            }
            finally
            {
                dtRemisiones.Dispose();
            }
        }

        private void bbSiguiente_ItemClick(object sender, ItemClickEventArgs e)
        {
            DataTable dtRemisiones = new DataTable();
            try
            {
                // Next is relative to txtNumero in the same way. Past the last document the query
                // returns no row and nothing changes.
                dtRemisiones = SELRAZO.ReglasNegocio.clsRemisiones.SeleccionarSiguienteRegistroConsecutivo(txtNumero.Text, int.Parse(IdConsecutivo));
                if (dtRemisiones.Rows.Count == 0) return;
                txtNumero.Text = dtRemisiones.Rows[0]["Numero"].ToString();
                CargarRemision(txtNumero.Text);
            }
            catch (Exception ex)
            {
                using (frmErrores frmErr = new frmErrores(ex))
                {
                    frmErr.BringToFront();
                    frmErr.ShowDialog(this);
                }
            }
            finally
            {
                dtRemisiones.Dispose();
            }
        }

        private void bbUltimo_ItemClick(object sender, ItemClickEventArgs e)
        {
            DataTable dtRemisiones = new DataTable();
            try
            {
                // Jumps to the last document of the consecutive. The number returned is written to
                // txtNumero before loading, as in the other browsing handlers.
                dtRemisiones = SELRAZO.ReglasNegocio.clsRemisiones.SeleccionarUltimoRegistroConsecutivo(int.Parse(IdConsecutivo));
                if (dtRemisiones.Rows.Count == 0) return;
                txtNumero.Text = dtRemisiones.Rows[0]["Numero"].ToString();
                CargarRemision(txtNumero.Text);
            }
            catch (Exception ex)
            {
                using (frmErrores frmErr = new frmErrores(ex))
                {
                    frmErr.BringToFront();
                    frmErr.ShowDialog(this);
                }
            }
            finally
            {
                dtRemisiones.Dispose();
            }
        }

        #endregion Navegación

        /// <summary>
        /// Voids the loaded remisión. The permission check mirrors editing but reads the Anular
        /// flag. Unlike editing, the override credentials are compared untrimmed, so a
        /// whitespace-only id or password still reaches ValidarUsuario.
        /// </summary>
        private void bbAnular_ItemClick(object sender, ItemClickEventArgs e)
        {
            DataTable dtPermisos = new DataTable();
            DataTable dtUsuario = new DataTable();

            try
            {
                #region Permisos

                // Here the permission lookup sits inside the try, so a failure is reported through
                // frmErrores.
                dtPermisos = SELRAZO.ReglasNegocio.clsSeguridad.ValidarPermisos(this.Tag.ToString(),
                                                                                     drarolorLogin.IdUsuario);
                if (dtPermisos.Rows.Count == 0)
                {
                    MessageBox.Show(
                        "El administrador no le ha otorgado permisos para anular este documento!",
                        "Permiso Inválido",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
                    return;
                }
                if (dtPermisos.Rows[0]["IdGrupo"].ToString() != "1")
                {
                    switch (dtPermisos.Rows[0]["Anular"].ToString())
                    {
                        case "False":
                        case "":
                            MessageBox.Show(
                                "El administrador no le ha otorgado permisos para anular este documento!",
                                "Permiso Inválido",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Warning);
                            drarolorLogin2 frmLogin2 = new drarolorLogin2();
                            frmLogin2.ShowDialog();
                            if (frmLogin2.IdUsuario == "") return;
                            if (frmLogin2.ClaveUsuario == "") return;
                            dtUsuario = SELRAZO.ReglasNegocio.clsSeguridad.ValidarUsuario(frmLogin2.IdUsuario,
                                                                                              frmLogin2.ClaveUsuario);
                            if (dtUsuario.Rows.Count == 0)
                            {
                                MessageBox.Show("Usuario o contraseña incorrectas, por favor verifique!", this.Text,
                                                MessageBoxButtons.OK,
                                                MessageBoxIcon.Warning);
                                return;
                            }
                            if (dtUsuario.Rows[0]["Grupo"].ToString() != "1")
                            {
                                MessageBox.Show(
                                    "El Usuario no tiene suficientes permisos para este proceso, debe ser un usuario administrador, por favor verifique!",
                                    this.Text,
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Warning);
                                return;
                            }
                            break;
                    }
                }

                #endregion Permisos

                #region Validaciones

                // Voiding an already voided document is refused before the user is asked to
                // confirm.
                if (chkAnulado.Checked)
                {
                    MessageBox.Show("La remisión ya se encuentra anulada!", this.Text, MessageBoxButtons.OK,
                                    MessageBoxIcon.Warning);
                    return;
                }
                DialogResult result =
                    MessageBox.Show(
                        string.Format("¿Desea anular la remisión {0}?", txtNumero.Text), this.Text,
                        MessageBoxButtons.YesNo,
                        MessageBoxIcon.Question);

                // Only an explicit No cancels. Any other dialog result proceeds to ask for the
                // reason.
                if (result == DialogResult.No) return;

                // A reason is mandatory: a null or empty value cancels with nothing changed. The
                // text is appended directly to the existing observations with no separator, so
                // "Entrega parcial" plus "Error" becomes "Entrega parcialError".
                var frm = new drarolorInputBox(this.Text, "Ingrese el motivo por el cual desea anular el documento");
                frm.ShowDialog();
                if (frm.Valor == null || frm.Valor == "") return;
                txtObservaciones.Text += frm.Valor.ToString();
                // The void is stored through the normal save path, which re-runs every save check
                // (consecutivo, bodega, client, vendedor, detail rows). The boolean it returns is
                // ignored. The reload that follows resets the checkbox and observations from the
                // stored record, so a failed save leaves the screen showing the document as not
                // voided. On success the document is loaded twice.
                chkAnulado.Checked = true;

                #endregion Validaciones

                GuardarRemision();
                CargarRemision(txtNumero.Text);
            }
            catch (Exception ex)
            {
                using (frmErrores frmErr = new frmErrores(ex))
                {
                    frmErr.BringToFront();
                    frmErr.ShowDialog(this);
                }
            }
            finally
            {
                dtPermisos.Dispose();
                dtUsuario.Dispose();
            }
        }

        private void bbImprimir_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Printing has no try here because Imprimir catches and reports its own errors.
            Imprimir();
        }

        private void bbAyuda_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Opens the help window non-modally, keyed by the form's Tag, so it can stay open
            // beside this form.
            drarolorCapacitacion frm = new drarolorCapacitacion(this.Tag.ToString());
            frm.Show();
        }

        private void bbCerrar_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.Close();
        }

        #endregion Eventos para el ribbon

        /// <summary>
        /// Imports the client's pending order balances into the detail grid. Each balance's
        /// quantity is split across the lots held in the selected bodega, and one extra line is
        /// added for any part not covered by stock.
        /// </summary>
        private void bbSaldos_ItemClick(object sender, ItemClickEventArgs e)
        {
            DataTable dtSaldoLote = new DataTable();
            DataRow drFila;
            try
            {
                #region Validaciones Iniciales

                if (cmbIdBodega.SelectedIndex == -1)
                {
                    MessageBox.Show("Debe seleccionar una bodega de la lista!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    cmbIdBodega.Focus();
                    return;
                }

                if (txtIdCliente.Text == "")
                {
                    MessageBox.Show("Debe ingresar un cliente para la consultar los saldos!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtIdCliente.Focus();
                    return;
                }
                // The import proceeds only while bbNuevo is disabled. Otherwise the handler
                // returns silently after the checks above, with no message.
                if (bbNuevo.Enabled) return;
                #endregion Validaciones Iniciales
                var frmSaldosremision = new drarolorFacturacionSaldos(txtIdCliente.Text, drarolorFacturacionSaldos.SaldosDe.Pedidos);
                frmSaldosremision.ShowDialog();

                // A null result means the balance dialog was closed without returning a selection,
                // so nothing is added.
                if (frmSaldosremision.dtResultado == null) return;
                // dtDatos is the table bound to grdDetalle. Rows added to it appear in the grid
                // and are what GuardarRemision later sends.
                var dtDatos = (DataTable)grdDetalle.DataSource;

                // Each selected balance is skipped when the detail already has a line with the
                // same IdReferencia, the same Pedido as the balance's Numero, and the same
                // idfuente as its ID. This keeps a repeated import from duplicating lines.
                for (int fila = 0; fila < frmSaldosremision.dtResultado.Rows.Count; fila++)
                {
                    var activo = false;

                    for (int i = 0; i < dtDatos.Rows.Count; i++)
                    {
                        if (dtDatos.Rows[i]["IdReferencia"].ToString() ==
                            frmSaldosremision.dtResultado.Rows[fila]["IdReferencia"].ToString() && dtDatos.Rows[i]["Pedido"].ToString() == frmSaldosremision.dtResultado.Rows[fila]["Numero"].ToString() && dtDatos.Rows[i]["idfuente"].ToString() == frmSaldosremision.dtResultado.Rows[fila]["ID"].ToString()) activo = true;
                    }
                    if (activo) continue;

                    decimal CantidadResto;
                    // Quantity to place: Cantidad if it is non-zero, otherwise the whole Saldo.
                    // For example, Cantidad 0 with Saldo 12 places 12, while Cantidad 5 places 5
                    // whatever the Saldo.
                    if (decimal.Parse(frmSaldosremision.dtResultado.Rows[fila]["Cantidad"].ToString()) == 0)
                        CantidadResto = decimal.Parse(frmSaldosremision.dtResultado.Rows[fila]["Saldo"].ToString());
                    else
                        CantidadResto = decimal.Parse(frmSaldosremision.dtResultado.Rows[fila]["Cantidad"].ToString());

                    // The lot method of the reference is passed, with the logged-in month and the
                    // chosen bodega, to fetch that reference's stock per lot.
                    string Lote = SELRAZO.ReglasNegocio.clsReferencias.MetodoLote(frmSaldosremision.dtResultado.Rows[fila]["IdReferencia"].ToString());

                    dtSaldoLote =
                        SELRAZO.ReglasNegocio.clsSaldosBodega.SeleccionarInventarioBodegaLotes(
                            frmSaldosremision.dtResultado.Rows[fila]["IdReferencia"].ToString(), drarolorLogin.Mes,
                            cmbIdBodega.SelectedValue.ToString(), Lote);

                    if (dtSaldoLote.Rows.Count > 0)
                    {
                        {
                            // Allocation per lot: available stock is the lot's Saldo minus what
                            // the detail already holds for this reference in that lot. If
                            // available is below the remaining quantity, one line takes the whole
                            // lot. Otherwise one line takes all that remains and later lots add
                            // nothing. Example: 10 wanted, lot A Saldo 4 with 1 already used, lot
                            // B Saldo 20 gives A 3 and B 7.
                            for (int reg = 0; reg < dtSaldoLote.Rows.Count; reg++)
                            {
                                //** Calcula la cantidad de cada lote para despues restarle a la cantidad que va en el saldo
                                decimal CantidadLotes = 0;
                                if (dtDatos.Rows.Count > 0)
                                {
                                    // Counting uses dtDatos as it stands, so lines added earlier
                                    // in this import for other balances of the same reference also
                                    // reduce a lot's availability. Field<string> requires both
                                    // columns to be string-typed.
                                    var escritura = dtDatos.AsEnumerable().Where(w => w.Field<string>("IdReferencia") == frmSaldosremision.dtResultado.Rows[fila]["IdReferencia"].ToString()).Where(w => w.Field<string>("lote") == dtSaldoLote.Rows[reg]["Lote"].ToString()).ToList();
                                    foreach (var f in escritura)
                                        CantidadLotes += decimal.Parse(f["Cantidad"].ToString());
                                }
                                var Lotes = decimal.Parse(dtSaldoLote.Rows[reg]["Saldo"].ToString());
                                // A lot already drawn beyond its Saldo is skipped. An exact match
                                // leaves zero available and is skipped by the check below.
                                if (CantidadLotes > Lotes)
                                    continue;

                                //** Resta la cantidad de los lotes al saldo 
                                Lotes = Lotes - CantidadLotes;

                                if (Lotes == 0) continue;
                                if (Lotes < CantidadResto)
                                {
                                    drFila = dtDatos.NewRow();
                                    drFila["Numero"] = txtNumero.Text;
                                    drFila["IdReferencia"] = frmSaldosremision.dtResultado.Rows[fila]["IdReferencia"];
                                    drFila["Descripcion"] = frmSaldosremision.dtResultado.Rows[fila]["Referencia"];
                                    drFila["lote"] = dtSaldoLote.Rows[reg]["Lote"].ToString();
                                    drFila["Cantidad"] = Lotes;
                                    drFila["Valor"] = frmSaldosremision.dtResultado.Rows[fila]["Valor"];
                                    drFila["IVA"] = frmSaldosremision.dtResultado.Rows[fila]["IVA"];
                                    drFila["Descuento"] = frmSaldosremision.dtResultado.Rows[fila]["Descuento"];
                                    drFila["idfuente"] = frmSaldosremision.dtResultado.Rows[fila]["ID"];
                                    drFila["Anulado"] = 0;
                                    drFila["impoconsumo"] = 0;
                                    drFila["pedido"] = frmSaldosremision.dtResultado.Rows[fila]["numero"].ToString();


                                    // Each new line gets a fresh 25-character ID: an underscore
                                    // followed by the first 24 hex digits of a new Guid without
                                    // dashes.
                                    drFila["ID"] = "_" + Guid.NewGuid().ToString("N").Substring(0, 24);
                                    dtDatos.Rows.Add(drFila);
                                    // The whole lot is consumed, and the remaining quantity
                                    // carries over to the next lot.
                                    CantidadResto = CantidadResto - Lotes;
                                }
                                else
                                {
                                    if (CantidadResto > 0)
                                    {
                                        drFila = dtDatos.NewRow();
                                        drFila["Numero"] = txtNumero.Text;
                                        drFila["IdReferencia"] = frmSaldosremision.dtResultado.Rows[fila]["IdReferencia"];
                                        drFila["Descripcion"] = frmSaldosremision.dtResultado.Rows[fila]["Referencia"];
                                        drFila["lote"] = dtSaldoLote.Rows[reg]["Lote"].ToString();
                                        drFila["Cantidad"] = CantidadResto;
                                        drFila["Valor"] = frmSaldosremision.dtResultado.Rows[fila]["Valor"];
                                        drFila["IVA"] = frmSaldosremision.dtResultado.Rows[fila]["IVA"];
                                        drFila["Descuento"] = frmSaldosremision.dtResultado.Rows[fila]["Descuento"];
                                        drFila["pedido"] = frmSaldosremision.dtResultado.Rows[fila]["numero"];
                                        drFila["idfuente"] = frmSaldosremision.dtResultado.Rows[fila]["ID"];
                                        drFila["Anulado"] = 0;
                                        drFila["impoconsumo"] = 0;
                                        drFila["ID"] = "_" + Guid.NewGuid().ToString("N").Substring(0, 24);
                                        dtDatos.Rows.Add(drFila);
                                        // The remaining quantity becomes zero, so later lots fail
                                        // the CantidadResto > 0 test and add no lines.
                                        CantidadResto = CantidadResto - CantidadResto;
                                    }
                                }
                            }
                            // Quantity not covered by any lot is still added, as one line with an
                            // empty lot. Example: 10 wanted with only 6 available across lots
                            // gives lot lines totalling 6 plus a line of 4 with lote "".
                            if (CantidadResto > 0)
                            {
                                drFila = dtDatos.NewRow();
                                drFila["Numero"] = txtNumero.Text;
                                drFila["IdReferencia"] = frmSaldosremision.dtResultado.Rows[fila]["IdReferencia"];
                                drFila["Descripcion"] = frmSaldosremision.dtResultado.Rows[fila]["Referencia"];
                                drFila["lote"] = "";
                                drFila["Cantidad"] = CantidadResto;
                                drFila["Valor"] = frmSaldosremision.dtResultado.Rows[fila]["Valor"];
                                drFila["IVA"] = frmSaldosremision.dtResultado.Rows[fila]["IVA"];
                                drFila["impoconsumo"] = 0;
                                drFila["Descuento"] = frmSaldosremision.dtResultado.Rows[fila]["Descuento"];
                                drFila["pedido"] = frmSaldosremision.dtResultado.Rows[fila]["numero"];
                                drFila["idfuente"] = frmSaldosremision.dtResultado.Rows[fila]["ID"];
                                drFila["Anulado"] = 0;
                                drFila["ID"] = "_" + Guid.NewGuid().ToString("N").Substring(0, 24);
                                dtDatos.Rows.Add(drFila);
                                CantidadResto = CantidadResto - CantidadResto;
                            }
                        }
                    }
                    else
                    {
                        // No lot rows at all: one line with an empty lot carries the full
                        // quantity, chosen by the same Cantidad-or-Saldo rule. The values are
                        // assigned as strings and converted to the columns' types by the
                        // DataTable.
                        var drFilaFactura = dtDatos.NewRow();
                        drFilaFactura["ID"] = "_" + Guid.NewGuid().ToString("N").Substring(0, 24);
                        drFilaFactura["Numero"] = txtNumero.Text;
                        drFilaFactura["IdReferencia"] = frmSaldosremision.dtResultado.Rows[fila]["IdReferencia"].ToString();
                        drFilaFactura["Descripcion"] = frmSaldosremision.dtResultado.Rows[fila]["Referencia"].ToString();
                        if (decimal.Parse(frmSaldosremision.dtResultado.Rows[fila]["Cantidad"].ToString()) == 0)
                            drFilaFactura["Cantidad"] = frmSaldosremision.dtResultado.Rows[fila]["Saldo"].ToString();
                        else
                            drFilaFactura["Cantidad"] = frmSaldosremision.dtResultado.Rows[fila]["Cantidad"].ToString();

                        drFilaFactura["Valor"] = frmSaldosremision.dtResultado.Rows[fila]["Valor"].ToString();
                        drFilaFactura["Descuento"] = frmSaldosremision.dtResultado.Rows[fila]["Descuento"].ToString();
                        drFilaFactura["IVA"] = frmSaldosremision.dtResultado.Rows[fila]["IVA"].ToString();
                        drFilaFactura["impoconsumo"] = 0;
                        drFilaFactura["Anulado"] = 0;
                        drFilaFactura["idfuente"] = frmSaldosremision.dtResultado.Rows[fila]["ID"].ToString();
                        drFilaFactura["pedido"] = frmSaldosremision.dtResultado.Rows[fila]["numero"].ToString();
                        drFilaFactura["lote"] = "";

                        dtDatos.Rows.Add(drFilaFactura);
                    }
                }

                // Totals are recalculated once, after all balances are processed. An exception
                // partway through skips this, and the lines added before it stay in the grid.
                Totalizar();
            }
            catch (Exception ex)
            {
                using (frmErrores frmErr = new frmErrores(ex))
                {
                    frmErr.BringToFront();
                    frmErr.ShowDialog(this);
                }
            }
            finally
            {
                dtSaldoLote.Dispose();
                drFila = null;

            }
        }

        #endregion Controles

        #region Metodos

        //** Actualiza Tabla de la Base de Datos

        private bool GuardarRemision()
        {
            // Returns true only after Guardar succeeds and the stored document has been reloaded
            // and the form returned to view mode. A failed check returns false after a warning; an
            // exception returns false after frmErrores.
            try
            {
                #region Validaciones

                if (cmbConsecutivo.SelectedIndex == -1)
                {
                    MessageBox.Show("Debe seleccionar un consecutivo para poder continuar la remisión!", this.Text,
                                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
                if (cmbIdBodega.SelectedIndex == -1)
                {
                    MessageBox.Show("Debe seleccionar una bodega de la lista!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    cmbIdBodega.Focus();
                    return false;
                }
                // The client is checked against stored clients, not just for a non-blank entry.
                if (!SELRAZO.ReglasNegocio.clsClientes.ExisteCliente(txtIdCliente.Text.Trim()))
                {
                    MessageBox.Show("Debe ingresar el documento del cliente, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtIdCliente.Focus();
                    return false;
                }
                if (cmbIdVendedor.SelectedIndex == -1)
                {
                    MessageBox.Show("Debe seleccionar un vendedor de la lista, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    cmbIdVendedor.Focus();
                    return false;
                }

                // The row count is taken from the grid view. PostEditor then commits a cell still
                // being edited into the bound DataTable, so the last value typed is included in
                // the save.
                if (vwDetalle.RowCount <= 0)
                {
                    MessageBox.Show("Para guardar el documento debe insertar al menos un registro en el detalle!",
                                    this.Text,
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Warning);
                    return false;
                }
                vwDetalle.PostEditor();

                #endregion Validaciones

                // Receives Guardar's out value: the stored document's number on success, or the
                // text raised as the error on failure.
                string AuxiliarNumero = "";

                string acentro = "";
                string asede = "";

                // Cost centre and sede are optional and are sent as empty strings when nothing is
                // selected.
                if (cmbCentroCosto.SelectedValue != null) acentro = cmbCentroCosto.SelectedValue.ToString();
                if (cmbSede.SelectedValue != null) asede = cmbSede.SelectedValue.ToString();

                // Totals are parsed from the total editors' EditValue. A null value throws
                // NullReferenceException and a non-numeric one throws FormatException, both ending
                // in the catch before anything is stored.
                if (
                !SELRAZO.ReglasNegocio.clsRemisiones.Guardar(IdConsecutivo,
                                                                     txtNumero.Text,
                                                                     chkAnulado.Checked,
                                                                     cmbIdBodega.SelectedValue.ToString(),
                                                                     acentro,
                                                                     txtIdCliente.Text,
                                                                     cmbIdVendedor.SelectedValue.ToString(),
                                                                     0,
                                                                     txtObservaciones.Text,
                                                                     IdCaja,
                                                                     (DataTable)grdDetalle.DataSource,
                                                                     dtmFechaVencimiento.DateTime, dtmFecha.DateTime, null,
                                                                     out AuxiliarNumero,
                                                                     decimal.Parse(txtTotalUnidad.EditValue.ToString()),
                                                                     decimal.Parse(txtTotalAntesDescuento.EditValue.ToString()),
                                                                     decimal.Parse(txtTotalDescuento.EditValue.ToString()),
                                                                     decimal.Parse(txtValorIVA.EditValue.ToString()),
                                                                     decimal.Parse(txtTotalImpoconsumo.EditValue.ToString()),
                                                                     decimal.Parse(txtTotalFactura.EditValue.ToString()), asede))
                {
                    // On failure the out text becomes the exception message shown by frmErrores,
                    // and the method returns false.
                    throw new Exception(AuxiliarNumero);
                }

                // The number returned by Guardar replaces whatever txtNumero held, and that
                // document is then reloaded from storage.
                txtNumero.Text = AuxiliarNumero;

                CargarRemision(txtNumero.Text.Trim());
                // The grid editor is closed before locking, so no cell stays open in view mode.
                vwDetalle.HideEditor();
                BloquearControles(true);
                BloqueaMenu(false);
                return true;
            }
            catch (Exception ex)
            {
                using (frmErrores frmErr = new frmErrores(ex))
                {
                    frmErr.BringToFront();
                    frmErr.ShowDialog(this);
                }
                return false;
            }
        }

        #endregion Metodos

        #region Procedimientos

        /// <summary>
        /// Does nothing when no number is loaded. The report form is shown modally and disposed
        /// explicitly afterwards, since a form shown with ShowDialog is not disposed when it
        /// closes.
        /// </summary>
        private void Imprimir()
        {
            try
            {
                if (txtNumero.Text.Trim().Length == 0) return;
                var fReporte = new SELRAZO.Informes.drarolorReporteRemisiones(txtNumero.Text, false);
                fReporte.StartPosition = FormStartPosition.CenterScreen;
                fReporte.BringToFront();
                fReporte.ShowDialog();
                fReporte.Dispose();
            }
            catch (Exception ex)
            {
                using (frmErrores frmErr = new frmErrores(ex))
                {
                    frmErr.BringToFront();
                    frmErr.ShowDialog(this);
                }
            }
        }

        /// <summary>
        /// Loads a stored remisión into the form. When the number has no header row it returns
        /// early, leaving every control as it was.
        /// </summary>
        private void CargarRemision(string Numero)
        {
            DataTable dtRemisiones = new DataTable();
            DataTable dtDetalleRemision = new DataTable();
            try
            {
                dtRemisiones = SELRAZO.ReglasNegocio.clsRemisiones.Seleccionar(Numero);

                #region Validaciones

                if (dtRemisiones.Rows.Count == 0) return;

                #endregion Validaciones

                dtDetalleRemision = SELRAZO.ReglasNegocio.clsRemisiones.SeleccionarDetalle(Numero);
                // Two empty float columns, SubTotal and ValorSinIVA, are appended to the detail.
                // ValorSinIVA is moved to ordinal 6 within the bound table's columns.
                dtDetalleRemision.Columns.Add("SubTotal", typeof(float));
                dtDetalleRemision.Columns.Add("ValorSinIVA", typeof(float));
                dtDetalleRemision.Columns["ValorSinIVA"].SetOrdinal(6);
                grdDetalle.DataSource = dtDetalleRemision;
                txtNumero.Text = dtRemisiones.Rows[0]["Numero"].ToString();
                txtIdCliente.Text = dtRemisiones.Rows[0]["Nit"].ToString();
                cmbIdBodega.SelectedValue = dtRemisiones.Rows[0]["IdBodega"].ToString();
                txtIdCliente.Text = dtRemisiones.Rows[0]["Nit"].ToString();
                cmbIdVendedor.SelectedValue = dtRemisiones.Rows[0]["Vendedor"].ToString();
                cmbCentroCosto.SelectedValue = dtRemisiones.Rows[0]["IdCentroCosto"].ToString();
                cmbConsecutivo.SelectedValue = dtRemisiones.Rows[0]["IdConsecutivo"].ToString();
                // The loaded document's consecutive becomes the current one, so later browsing
                // moves within it.
                IdConsecutivo = dtRemisiones.Rows[0]["IdConsecutivo"].ToString();
                dtmFecha.Text = dtRemisiones.Rows[0]["Fecha"].ToString();
                dtmFechaCreacion.Text = dtRemisiones.Rows[0]["FechaCreacion"].ToString();
                dtmFechaVencimiento.Text = dtRemisiones.Rows[0]["FechaVencimiento"].ToString();
                txtObservaciones.Text = dtRemisiones.Rows[0]["Observaciones"].ToString();
                // bool.Parse accepts only "True" or "False". A DBNull value reads as "" and throws
                // FormatException into the catch after the earlier fields have already been
                // filled.
                chkAnulado.Checked = bool.Parse(dtRemisiones.Rows[0]["Anulado"].ToString());
                // The consecutive cannot be changed once a stored document is shown.
                cmbConsecutivo.Enabled = false;

                CargarCliente();
                // The stored sede is assigned only after CargarCliente has run.
                cmbSede.SelectedValue = dtRemisiones.Rows[0]["idsede"].ToString();

                // Totals are recalculated from the new detail before the permission check runs
                // with the creation date read back from its control.
                Totalizar();
                ValidarPermisos(dtmFechaCreacion.DateTime);
            }
            catch (Exception ex)
            {
                using (frmErrores frmErr = new frmErrores(ex))
                {
                    frmErr.BringToFront();
                    frmErr.ShowDialog(this);
                }
            }
            finally
            {
                dtRemisiones.Dispose();
                dtDetalleRemision.Dispose();
            }
        }

        #endregion Procedimientos
    }
}
