/*
 * Handles the ribbon commands and control events of a customer-note form that works on one note at
 * a time, identified by the number in txtNumero. Editing and voiding share a permission gate.
 * Users in group "1" pass at once. Other users pass if their per-action flag is set; if it is not,
 * another user in group "1" must log in to authorize. Record navigation and cancel reload the note
 * through CargarNota and put the form back in read-only mode. Grid edits recompute each detail
 * row's base, default its Naturaleza and check its quantity before calling Totalizar.
 */
using System;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraBars;
using SELRAZO.ReglasNegocio;

namespace SELRAZO.Formularios
{
    public partial class drarolorNotasClientes : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        #region Menu
        /// <summary>
        /// Runs the permission gate, then refuses to edit in this order: no number loaded, a voided
        /// note, a transmitted note, or a note already tied to a cash receipt. Only when every
        /// check passes are the controls unlocked; nothing is saved here.
        /// </summary>
        private void bbEditar_ItemClick(object sender, ItemClickEventArgs e)
        {
            // All three tables are created empty so the finally block can dispose them on every
            // path, including the early returns.
            DataTable dtUser = new DataTable();
            DataTable dt = new DataTable();
            DataTable dtNotasEnRecibo = new DataTable();
            try
            {
                // The form's Tag and the logged-in user id are passed to the permission query;
                // getting no row back means the user has no permission entry for this form.
                dtUser = clsSeguridad.ValidarPermisos(this.Tag.ToString(), drarolorLogin.IdUsuario);
                if (dtUser.Rows.Count == 0)
                {
                    MessageBox.Show("El administrador no le ha otorgado permisos para editar este documento!", "Permiso Inválido", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    return;
                }
                // A user in group "1" skips the per-action flag check entirely.
                if (dtUser.Rows[0]["IdGrupo"].ToString() != "1")
                {
                    // The flag is compared as text. "False" or an empty value denies. Any other
                    // value, such as "True", matches no case, so execution falls past the switch
                    // and goes on to the document checks.
                    switch (dtUser.Rows[0]["Editar"].ToString())
                    {
                        case "False":
                        case "":
                            MessageBox.Show("El administrador no le ha otorgado permisos para editar este documento!", "Permiso Inválido", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                            // A second login dialog lets another user authorize the action.
                            // Leaving the id or the password empty ends the handler without a
                            // message.
                            drarolorLogin2 _Login2 = new drarolorLogin2();
                            _Login2.MinimizeBox = false;
                            _Login2.ShowDialog(this);
                            if (_Login2.IdUsuario.ToString() == "") return;
                            if (_Login2.ClaveUsuario.ToString() == "") return;
                            // No matching row means the id and password pair is not valid.
                            dt = clsSeguridad.ValidarUsuario(_Login2.IdUsuario, _Login2.ClaveUsuario);
                            if (dt.Rows.Count == 0)
                            {
                                MessageBox.Show("Usuario o contraseña incorrectas, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                                return;
                            }
                            // The authorizing user must be in group "1"; this query reports the
                            // group in a column named "Grupo", not "IdGrupo".
                            if (dt.Rows[0]["Grupo"].ToString() != "1")
                            {
                                MessageBox.Show("El Usuario no tiene suficientes permisos para este proceso, debe ser un usuario administrador, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                                return;
                            }

                            break;
                    }
                }
                if (this.txtNumero.Text.Trim() == "")
                {
                    MessageBox.Show("Debe seleccionar primero un gasto para editarla!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    return;
                }
                if (this.chkAnulado.Checked)
                {
                    MessageBox.Show("No se puede editar un documento anulado, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    return;
                }
                if (clsFacturacion.documentotransmitido(this.txtNumero.Text))
                {
                    MessageBox.Show("No se puede editar una nota transmitida, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // When the note appears on any receipt, the message shows the Numero of only the
                // first row returned.
                dtNotasEnRecibo = clsNotas_CxC.NotaEnRecibos(this.txtNumero.Text);
                if (dtNotasEnRecibo.Rows.Count > 0)
                {
                    MessageBox.Show(string.Format("El documento ya tiene un recibo de caja por lo tanto no puede ser modificado, Numero del Recibo de Caja: {0}", dtNotasEnRecibo.Rows[0]["Numero"].ToString()), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // Unlocks the data controls and switches the menu to editing mode; the cancel and
                // navigation handlers call the opposite pair.
                BloquearControles(false);
                BloqueaMenu(true);
                // Warehouse, client, the applies-to-invoice toggle and the invoice selector stay
                // locked, so an edit cannot change what the note is attached to.
                this.cmbIdBodega.Enabled = false;
                this.txtIdCliente.Enabled = false;
                this.tgaplicafactura.Enabled = false;
                this.cmbfactura.Enabled = false;

            }
            catch (Exception ex)
            {
                // Any exception is shown in a modal error form, which is disposed once it closes.
                frmErrores errores = new frmErrores(ex);
                errores.BringToFront();
                errores.ShowDialog(this);
                errores.Dispose();
            }
            finally
            {
                dt.Dispose();
                dtUser.Dispose();
                dtNotasEnRecibo.Dispose();
            }
        }

        /// <summary>
        /// Drops unsaved edits by reloading the note from storage. If its number is no longer
        /// found, the form loads with the literal key "*NINGUNO*" and is then cleared.
        /// </summary>
        private void bbCancelar_ItemClick(object sender, ItemClickEventArgs e)
        {
            DataTable _dt = new DataTable();
            try
            {
                _dt = clsNotas_CxC.Seleccionar(this.txtNumero.Text);
                if (_dt.Rows.Count == 0)
                {
                    CargarNota("*NINGUNO*");
                    LimpiarControles();
                    return;
                }
                CargarNota(this.txtNumero.Text);
            }
            catch (Exception ex)
            {
                frmErrores errores = new frmErrores(ex);
                errores.BringToFront();
                errores.ShowDialog(this);
                errores.Dispose();
            }
            finally
            {
                // Placed in finally, so the form is always back in read-only mode, even after an
                // exception.
                BloquearControles(true);
                BloqueaMenu(false);
                _dt.Dispose();
            }
        }

        /// <summary>
        /// Each navigation handler follows the same pattern. It queries by IdConsecutivo, and when
        /// a row comes back it writes that row's Numero into txtNumero, loads the note and locks
        /// the form. When no row comes back, the current note and the form state stay as they are.
        /// </summary>
        private void bbPrimero_ItemClick(object sender, ItemClickEventArgs e)
        {
            DataTable _dt = new DataTable();
            try
            {
                // IdConsecutivo is parsed as an int; a value that is not numeric throws and ends
                // up in the error dialog.
                _dt = clsNotas_CxC.SeleccionarPrimerRegistroConsecutivo(int.Parse(IdConsecutivo));
                if (_dt.Rows.Count == 0) return;
                this.txtNumero.Text = _dt.Rows[0]["Numero"].ToString();
                CargarNota(this.txtNumero.Text);
                BloquearControles(true);
                BloqueaMenu(false);
            }
            catch (Exception ex)
            {
                frmErrores errores = new frmErrores(ex);
                errores.BringToFront();
                errores.ShowDialog(this);
                errores.Dispose();
            }
            finally
            {
                _dt.Dispose();
            }
        }

        /// <summary>
        /// The current number in txtNumero is the reference point, so the query looks for the
        /// record before this one within the same consecutive.
        /// </summary>
        private void bbAnterior_ItemClick(object sender, ItemClickEventArgs e)
        {
            DataTable _dt = new DataTable();
            try
            {
                _dt = clsNotas_CxC.SeleccionarAnteriorRegistroConsecutivo(this.txtNumero.Text, int.Parse(IdConsecutivo));
                if (_dt.Rows.Count == 0) return;
                this.txtNumero.Text = _dt.Rows[0]["Numero"].ToString();
                CargarNota(this.txtNumero.Text);
                BloquearControles(true);
                BloqueaMenu(false);
            }
            catch (Exception ex)
            {
                frmErrores errores = new frmErrores(ex);
                errores.BringToFront();
                errores.ShowDialog(this);
                errores.Dispose();
            }
            finally
            {
                _dt.Dispose();
            }
        }

        /// <summary>
        /// Mirrors the previous-record handler but asks for the record after the current number.
        /// </summary>
        private void bbSiguiente_ItemClick(object sender, ItemClickEventArgs e)
        {
            DataTable _dt = new DataTable();
            try
            {
                _dt = clsNotas_CxC.SeleccionarSiguienteRegistroConsecutivo(this.txtNumero.Text, int.Parse(IdConsecutivo));
                if (_dt.Rows.Count == 0) return;
                this.txtNumero.Text = _dt.Rows[0]["Numero"].ToString();
                CargarNota(this.txtNumero.Text);
                BloquearControles(true);
                BloqueaMenu(false);
            }
            catch (Exception ex)
            {
                frmErrores errores = new frmErrores(ex);
                errores.BringToFront();
                errores.ShowDialog(this);
                errores.Dispose();
            }
            finally
            {
                _dt.Dispose();
            }
        }

        /// <summary>
        /// Needs no current number; it asks only for the last record of the consecutive.
        /// </summary>
        private void bbUltimo_ItemClick(object sender, ItemClickEventArgs e)
        {
            DataTable _dt = new DataTable();
            try
            {
                _dt = clsNotas_CxC.SeleccionarUltimoRegistroConsecutivo(int.Parse(IdConsecutivo));
                if (_dt.Rows.Count == 0) return;
                this.txtNumero.Text = _dt.Rows[0]["Numero"].ToString();
                CargarNota(this.txtNumero.Text);
                BloquearControles(true);
                BloqueaMenu(false);
            }
            catch (Exception ex)
            {
                frmErrores errores = new frmErrores(ex);
                errores.BringToFront();
                errores.ShowDialog(this);
                errores.Dispose();
            }
            finally
            {
                _dt.Dispose();
            }
        }

        /// <summary>
        /// Uses the same permission gate as editing, but checks the "Anular" flag. It refuses a
        /// note that is already voided or already transmitted, and it asks for confirmation before
        /// voiding.
        /// </summary>
        private void bbAnular_ItemClick(object sender, ItemClickEventArgs e)
        {
            DataTable dtUser = new DataTable();
            DataTable dt = new DataTable();
            try
            {
                dtUser = clsSeguridad.ValidarPermisos(this.Tag.ToString(), drarolorLogin.IdUsuario);
                if (dtUser.Rows.Count == 0)
                {
                    MessageBox.Show("El administrador no le ha otorgado permisos para anular este documento!", "Permiso Inválido", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    return;
                }
                if (dtUser.Rows[0]["IdGrupo"].ToString() != "1")
                {
                    switch (dtUser.Rows[0]["Anular"].ToString())
                    {
                        case "False":
                        case "":
                            MessageBox.Show("El administrador no le ha otorgado permisos para anular este documento!", "Permiso Inválido", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                            drarolorLogin2 _Login2 = new drarolorLogin2();
                            _Login2.MinimizeBox = false;
                            _Login2.ShowDialog(this);
                            // These properties are compared directly with an empty string, without
                            // the ToString call used in the edit handler.
                            if (_Login2.IdUsuario == "") return;
                            if (_Login2.ClaveUsuario == "") return;
                            dt = clsSeguridad.ValidarUsuario(_Login2.IdUsuario, _Login2.ClaveUsuario);
                            if (dt.Rows.Count == 0)
                            {
                                DevExpress.XtraBars.FlyoutMessageBox.Show("Usuario o contraseña incorrectas, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                                return;
                            }
                            if (dt.Rows[0]["Grupo"].ToString() != "1")
                            {
                                MessageBox.Show("El Usuario no tiene suficientes permisos para este proceso, debe ser un usuario administrador, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                                return;
                            }

                            break;
                    }
                }
                if (this.chkAnulado.Checked)
                {
                    MessageBox.Show("La nota ya se encuentra anulado!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    return;
                }
                if (clsFacturacion.documentotransmitido(this.txtNumero.Text))
                {
                    MessageBox.Show("No se puede anular una nota transmitida, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // Answering No leaves the note untouched; Yes is the default button.
                if (MessageBox.Show(string.Format("¿Desea anular la nota {0} ?", this.txtNumero.Text), this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.No) return;
                // The voided checkbox is set before GuardarNota, so the void is stored through the
                // normal save path together with the flag.
                this.chkAnulado.Checked = true;
                GuardarNota();
            }
            catch (Exception ex)
            {
                frmErrores errores = new frmErrores(ex);
                errores.BringToFront();
                errores.ShowDialog(this);
                errores.Dispose();
            }
            finally
            {
                dtUser.Dispose();
                dt.Dispose();
            }
        }
        #endregion

        #region Eventos de Controles
        /// <summary>
        /// Enter or the plus key triggers a lookup. With an empty box, a client search dialog
        /// opens. With a typed id, CargarCliente is tried, and DiasCreditos runs after any
        /// successful lookup.
        /// </summary>
        private void txtIdCliente_KeyDown(object sender, KeyEventArgs e)
        {
            DataRow busqueda;
            try
            {
                switch (e.KeyCode)
                {
                    case Keys.Return:
                    case Keys.Oemplus:
                        if (this.txtIdCliente.Text.Trim() == "")
                        {
                            drarolorBusqueda fBusqueda = new drarolorBusqueda("clientes", "Notas Clientes: Búsqueda de clientes");
                            fBusqueda.MinimizeBox = false;
                            fBusqueda.ShowDialog(this);
                            // The selected row is null when the dialog closes without a choice;
                            // the box is then cleared and gets focus back.
                            busqueda = fBusqueda.drRegistroSeleccionado;
                            if (busqueda == null)
                            {
                                this.txtIdCliente.Text = "";
                                this.txtIdCliente.Focus();
                            }
                            else
                            {
                                this.txtIdCliente.Text = busqueda["IdCliente"].ToString();
                                this.txtNombreCliente.Text = busqueda["Nombres"].ToString();
                                DiasCreditos();
                            }
                            return;
                        }

                        // On success the id stays selected, so the next keystroke replaces it.
                        if (CargarCliente())
                        {
                            DiasCreditos();
                            this.txtIdCliente.Focus();
                            this.txtIdCliente.SelectAll();
                        }
                        else
                        {
                            // The typed id is saved before the name is cleared and written back
                            // afterwards, so it stays in the box for correction.
                            string v_idcliente = this.txtIdCliente.Text;
                            this.txtNombreCliente.Text = "";
                            this.txtIdCliente.Text = v_idcliente;
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                frmErrores errores = new frmErrores(ex);
                errores.BringToFront();
                errores.ShowDialog(this);
                errores.Dispose();
            }
            finally
            {
                busqueda = null;
            }
        }

        private void vwDetalle_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            // Commits the active cell editor before the row is read, so the row holds the value
            // that was just entered.
            this.vwDetalle.PostEditor();
            DataRow rd = vwDetalle.GetDataRow(e.RowHandle);
            // The field name is lower-cased, so the case labels must be lower case.
            switch (e.Column.FieldName.ToLower())
            {
                case "descripcion":
                    // An empty Naturaleza defaults to "D" when rbnc is checked and to "C"
                    // otherwise.
                    if (string.IsNullOrEmpty(rd["Naturaleza"].ToString())) rd["Naturaleza"] = (this.rbnc.Checked ? "D" : "C");
                    break;
                case "porcentaje":
                case "valor":
                    // The base is backed out from the tax value and its percentage, rounded to
                    // whole units. With Valor 19000 and porcentaje 19, base = 19000 / 0.19 =
                    // 100000. The percentage must be above zero, or the division would be by zero.
                    // An empty cell counts as zero.
                    if (decimal.Parse(rd["porcentaje"].ToString() == "" ? "0" : rd["porcentaje"].ToString()) > 0) rd["base"] = Math.Round(decimal.Parse(rd["Valor"].ToString() == "" ? "0" : rd["Valor"].ToString()) / (decimal.Parse(rd["porcentaje"].ToString()) / 100), 0);
                    else rd["base"] = "0";
                    // The same default as for descripcion, applied before the totals are
                    // recomputed.
                    if (string.IsNullOrEmpty(rd["Naturaleza"].ToString())) rd["Naturaleza"] = (this.rbnc.Checked ? "D" : "C");
                    Totalizar();
                    break;
                case "naturaleza":
                // These columns do not change the row's own values, so only the totals are
                // recomputed.
                case "iva":
                    Totalizar();
                    break;
                case "cantidad":
                    // The new value is read from the event arguments, not from the row.
                    string cantidad = e.Value.ToString();
                    // An empty quantity is written back as 0 and then treated as 0, so it falls
                    // into the zero-or-less check below.
                    if (cantidad == "")
                    {
                        rd["Cantidad"] = "0";
                        cantidad = "0";
                    }
                    // A quantity of zero or less is replaced by 1; for example, entering -2 leaves
                    // Cantidad at 1 after the warning.
                    if (decimal.Parse(cantidad) <= 0)
                    {
                        MessageBox.Show(string.Format("La cantidad ingresada no puede ser menor o igual a cero, por favor verifique!"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        rd["Cantidad"] = "1";
                        Totalizar();
                        return;
                    }

                    // Only lines linked to a reference are capped by the quantity still available
                    // on the source document, identified by numerofuente, idfuente and
                    // IdReferencia.
                    if (rd["IdReferencia"].ToString() != "")
                    {
                        var SaldoCantidadDisponible = clsNotas_CxC.SeleccionarSaldoCantidadFactura(rd["numerofuente"].ToString(), rd["idfuente"].ToString(), rd["IdReferencia"].ToString());
                        // With an available balance of 5 and an entry of 8, the cell is set back
                        // to 5 and the totals are recomputed.
                        if (decimal.Parse(cantidad) > SaldoCantidadDisponible)
                        {
                            MessageBox.Show(string.Format("La cantidad ingresada supera el saldo disponible: Saldo: {0}, por favor verifique!", SaldoCantidadDisponible), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            rd["Cantidad"] = SaldoCantidadDisponible;
                            Totalizar();
                            return;
                        }
                    }
                    // Every path through the quantity case recomputes the totals before leaving.
                    Totalizar();

                    break;
                default: break;
            }
        }
        #endregion

    }
}
