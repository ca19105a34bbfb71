/*
 * Handles the ribbon commands, the client-code keystrokes and the detail-grid edits of a client
 * note form that shares its fields and helpers across partial class files. The edit and void
 * commands first look up the current user's rights for the form named by its Tag and allow an
 * administrator sign-in to override a missing right. They then refuse voided or transmitted notes,
 * and editing also refuses notes already on a cash receipt. The first, previous, next and last
 * buttons look up a number within the series held in IdConsecutivo, write it to txtNumero, reload
 * the note through CargarNota and return the form to locked browse mode. Grid edits recompute the
 * line base, default each line's Naturaleza from the rbnc radio button and refresh totals through
 * Totalizar.
 */
using System;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraGrid.Views.Base;

namespace SELRAZO.Formularios
{
    public partial class drarolorNotasClientesPOS : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        #region "Eventos de Controles"

                #region "Barra de Menus"

        /// <summary>
        /// Unlocks the loaded note for editing only after a chain of checks, each of which shows a
        /// warning and returns on failure: a permission row exists, then group or Editar flag or
        /// administrator override, a number is loaded, the note is not voided or transmitted, and
        /// no cash receipt references it.
        /// </summary>
        private void bbEditar_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // The tables are created empty up front so the finally block can dispose all three
            // even when a check returns before they are reassigned.
            DataTable dtPermisos = new DataTable(); DataTable dtUsuario = new DataTable(); DataTable dtPermisosEditar = new DataTable();

            try
            {
                //Validar que el usuario tenga permisos para editar
                dtPermisos = SELRAZO.ReglasNegocio.clsSeguridad.ValidarPermisos(this.Tag.ToString(), Formularios.drarolorLogin.IdUsuario);

                // No permission row for this form and user means no access at all, and no
                // administrator override is offered in that case.
                if (dtPermisos.Rows.Count == 0)
                {
                    MessageBox.Show("El administrador no le ha otorgado permisos para editar este documento!", "Permiso Inválido", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    return;
                }
                // Users whose IdGrupo is the string "1" skip the Editar flag check entirely and go
                // straight to the document checks.
                if (dtPermisos.Rows[0]["IdGrupo"].ToString() != "1")
                {
                    switch (dtPermisos.Rows[0]["Editar"].ToString())
                    {
                        // A false or empty Editar flag does not end the attempt: an administrator
                        // can authorise it by signing in on drarolorLogin2. Any other flag value falls
                        // through and allows editing.
                        case "False":
                        case "":
                            MessageBox.Show("El administrador no le ha otorgado permisos para editar este documento!", "Permiso Inválido", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                            Formularios.drarolorLogin2 fLogin2 = new Formularios.drarolorLogin2(); fLogin2.MinimizeBox = false;
                            fLogin2.ShowDialog(this);
                            // An empty id or key from the sign-in dialog ends the attempt without
                            // any further message.
                            if (fLogin2.IdUsuario.ToString() == "") return;
                            if (fLogin2.ClaveUsuario.ToString() == "") return;

                            // An empty result from ValidarUsuario is treated as a wrong id or
                            // password.
                            dtUsuario = SELRAZO.ReglasNegocio.clsSeguridad.ValidarUsuario(fLogin2.IdUsuario, fLogin2.ClaveUsuario);

                            if (dtUsuario.Rows.Count == 0)
                            {
                                MessageBox.Show("Usuario o contraseña incorrectas, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                                return;
                            }

                            // The signer must belong to group "1"; a correct login by a user of
                            // any other group is still rejected.
                            if (dtUsuario.Rows[0]["Grupo"].ToString() != "1")
                            {
                                MessageBox.Show("El Usuario no tiene suficientes permisos para este proceso, debe ser un usuario administrador, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                                return;
                            }
                            break;
                    }
                }

                // An empty number means no note is loaded, so there is nothing to unlock.
                if (txtNumero.Text.Trim() == "")
                {
                    MessageBox.Show("Debe seleccionar primero un gasto para editarla!",
                    this.Text, MessageBoxButtons.OK,
                    MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    return;
                }

                if (this.chkAnulado.Checked)
                {
                    MessageBox.Show("No se puede editar un documento anulado, por favor verifique!",
                    this.Text, MessageBoxButtons.OK,
                    MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    return;
                }

                // A transmitted note is looked up by its number and stays read-only.
                if (SELRAZO.ReglasNegocio.clsFacturacion.documentotransmitido(txtNumero.Text))
                {
                    MessageBox.Show("No se puede editar una nota transmitida, por favor verifique!", this.Text,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
                    return;
                }
                //Validar si el documento fue cobrado
                dtPermisosEditar = SELRAZO.ReglasNegocio.clsNotas_CxC.NotaEnRecibos(txtNumero.Text);

                // Any row returned means at least one cash receipt uses this note; only the first
                // receipt's Numero is shown in the warning.
                if (dtPermisosEditar.Rows.Count > 0)
                {
                    MessageBox.Show(
                    String.Format("El documento ya tiene un recibo de caja por lo tanto no puede ser modificado, Numero del Recibo de Caja: {0}", dtPermisosEditar.Rows[0]["Numero"].ToString()),
                    this.Text, MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
                    return;
                }
                // The unlock and menu calls use the opposite flags from the cancel and navigation
                // handlers. Store, client, apply-to-invoice and invoice stay disabled, so an edit
                // cannot move the note to another client or invoice.
                BloquearControles(false);
                BloqueaMenu(true);
                cmbIdBodega.Enabled = false;
                txtIdCliente.Enabled = false;
                tgaplicafactura.Enabled = false;
                cmbfactura.Enabled = false;
            }
            catch (System.Exception ex)
            {
                // Any exception from the checks or the unlock is shown in the modal error form,
                // which is disposed once closed, and the handler ends normally.
                Formularios.frmErrores frmErrores = new Formularios.frmErrores(ex);
                frmErrores.BringToFront();
                frmErrores.ShowDialog(this);
                frmErrores.Dispose();
            }
            finally
            {
                // These are the tables returned by the service calls when they were reached, or
                // the empty ones created at the start otherwise.
                dtUsuario.Dispose();
                dtPermisos.Dispose();
                dtPermisosEditar.Dispose();
            }

        }

        /// <summary>
        /// Discards unsaved changes by reloading the note from the database. If its number is not
        /// found, for example a new note never saved, the placeholder number "*NINGUNO*" is loaded
        /// and the controls are cleared instead.
        /// </summary>
        private void bbCancelar_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            DataTable dtFacturasEncabezados = new DataTable();

            try
            {
                dtFacturasEncabezados = SELRAZO.ReglasNegocio.clsNotas_CxC.Seleccionar(txtNumero.Text);
                if (dtFacturasEncabezados.Rows.Count == 0)
                {
                    CargarNota("*NINGUNO*");
                    LimpiarControles();
                }
                else
                {
                    CargarNota(txtNumero.Text);
                }
            }
            catch (System.Exception ex)
            {
                Formularios.frmErrores frmErrores = new Formularios.frmErrores(ex);
                frmErrores.BringToFront();
                frmErrores.ShowDialog(this);
                frmErrores.Dispose();
            }
            finally
            {
                // Relocking sits in finally so the form returns to browse mode even when the
                // reload throws.
                BloquearControles(true);
                BloqueaMenu(false);
                dtFacturasEncabezados.Dispose();
            }
        }

        /// <summary>
        /// Moves to the first note of the series. int.Parse throws on a non-numeric IdConsecutivo,
        /// and that exception goes to the error form like any other.
        /// </summary>
        private void bbPrimero_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            DataTable dtpPrimerRegistro = new DataTable();

            try
            {
                dtpPrimerRegistro = SELRAZO.ReglasNegocio.clsNotas_CxC.SeleccionarPrimerRegistroConsecutivo(int.Parse(IdConsecutivo));
                // With no row returned the current note and the control state stay as they were.
                if (dtpPrimerRegistro.Rows.Count == 0)
                    return;

                // The number is written to txtNumero before CargarNota because the other commands
                // read the current note's number from that box.
                txtNumero.Text = dtpPrimerRegistro.Rows[0]["Numero"].ToString();
                CargarNota(txtNumero.Text);
                BloquearControles(true);
                BloqueaMenu(false);
            }
            catch (System.Exception ex)
            {
                Formularios.frmErrores frmErrores = new Formularios.frmErrores(ex);
                frmErrores.BringToFront();
                frmErrores.ShowDialog(this);
                frmErrores.Dispose();
            }
            finally
            {
                dtpPrimerRegistro.Dispose();
            }
        }

        /// <summary>
        /// Moves to the note before the one in txtNumero within the same series. When the query
        /// returns no row the current note stays shown and unlocked controls are not relocked.
        /// </summary>
        private void bbAnterior_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            DataTable dtpAnteriorRegistro = new DataTable();
            try
            {

                dtpAnteriorRegistro = SELRAZO.ReglasNegocio.clsNotas_CxC.SeleccionarAnteriorRegistroConsecutivo(txtNumero.Text, int.Parse(IdConsecutivo));
                if (dtpAnteriorRegistro.Rows.Count == 0)
                    return;

                txtNumero.Text = dtpAnteriorRegistro.Rows[0]["Numero"].ToString();
                CargarNota(txtNumero.Text);
                BloquearControles(true);
                BloqueaMenu(false);
            }
            catch (System.Exception ex)
            {
                Formularios.frmErrores frmErrores = new Formularios.frmErrores(ex);
                frmErrores.BringToFront();
                frmErrores.ShowDialog(this);
                frmErrores.Dispose();
            }
            finally
            {
                dtpAnteriorRegistro.Dispose();
            }
        }

        /// <summary>
        /// Moves to the note after the one in txtNumero within the same series, with the same
        /// no-row behaviour as the previous button.
        /// </summary>
        private void bbSiguiente_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            DataTable dtpSiguienteRegistro = new DataTable();
            try
            {

                dtpSiguienteRegistro = SELRAZO.ReglasNegocio.clsNotas_CxC.SeleccionarSiguienteRegistroConsecutivo(txtNumero.Text, int.Parse(IdConsecutivo));
                if (dtpSiguienteRegistro.Rows.Count == 0)
                    return;

                txtNumero.Text = dtpSiguienteRegistro.Rows[0]["Numero"].ToString();
                CargarNota(txtNumero.Text);
                BloquearControles(true);
                BloqueaMenu(false);
            }
            catch (System.Exception ex)
            {
                Formularios.frmErrores frmErrores = new Formularios.frmErrores(ex);
                frmErrores.BringToFront();
                frmErrores.ShowDialog(this);
                frmErrores.Dispose();
            }
            finally
            {
                dtpSiguienteRegistro.Dispose();
            }
        }

        /// <summary>
        /// Moves to the last note of the series; the steps after the lookup match the first-note
        /// handler.
        /// </summary>
        private void bbUltimo_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            DataTable dtpUltimoRegistro = new DataTable();
            try
            {
                dtpUltimoRegistro = SELRAZO.ReglasNegocio.clsNotas_CxC.SeleccionarUltimoRegistroConsecutivo(int.Parse(IdConsecutivo));
                if (dtpUltimoRegistro.Rows.Count == 0)
                    return;

                txtNumero.Text = dtpUltimoRegistro.Rows[0]["Numero"].ToString();
                CargarNota(txtNumero.Text);
                BloquearControles(true);
                BloqueaMenu(false);
            }
            catch (System.Exception ex)
            {
                Formularios.frmErrores frmErrores = new Formularios.frmErrores(ex);
                frmErrores.BringToFront();
                frmErrores.ShowDialog(this);
                frmErrores.Dispose();
            }
            finally
            {
                dtpUltimoRegistro.Dispose();
            }
        }

        /// <summary>
        /// Voids the loaded note. It runs the same permission and administrator-override sequence
        /// as editing, but on the Anular flag, then checks that the note is not already voided or
        /// transmitted and asks for confirmation.
        /// </summary>
        private void bbAnular_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            DataTable dtPermisos = new DataTable(); DataTable dtUsuario = new DataTable();

            try
            {
                //Validar que el usuario tenga permisos para anular
                dtPermisos = SELRAZO.ReglasNegocio.clsSeguridad.ValidarPermisos(this.Tag.ToString(), Formularios.drarolorLogin.IdUsuario);

                if (dtPermisos.Rows.Count == 0)
                {
                    MessageBox.Show("El administrador no le ha otorgado permisos para anular este documento!", "Permiso Inválido", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    return;
                }
                if (dtPermisos.Rows[0]["IdGrupo"].ToString() != "1")
                {
                    switch (dtPermisos.Rows[0]["Anular"].ToString())
                    {
                        case "False":
                        case "":
                            MessageBox.Show("El administrador no le ha otorgado permisos para anular este documento!", "Permiso Inválido", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                            Formularios.drarolorLogin2 fLogin2 = new Formularios.drarolorLogin2(); fLogin2.MinimizeBox = false;
                            fLogin2.ShowDialog(this);
                            if (fLogin2.IdUsuario == "") return;
                            if (fLogin2.ClaveUsuario == "") return;

                            dtUsuario = SELRAZO.ReglasNegocio.clsSeguridad.ValidarUsuario(fLogin2.IdUsuario, fLogin2.ClaveUsuario);

                            if (dtUsuario.Rows.Count == 0)
                            {
                                // Here the wrong-credentials warning uses the DevExpress flyout
                                // message box rather than the standard one.
                                DevExpress.XtraBars.FlyoutMessageBox.Show("Usuario o contraseña incorrectas, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                                return;
                            }

                            if (dtUsuario.Rows[0]["Grupo"].ToString() != "1")
                            {
                                MessageBox.Show("El Usuario no tiene suficientes permisos para este proceso, debe ser un usuario administrador, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                                return;
                            }
                            break;
                    }
                }

                if (this.chkAnulado.Checked)
                {
                    MessageBox.Show("La nota ya se encuentra anulado!",
                    this.Text, MessageBoxButtons.OK,
                    MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    return;
                }

                if (SELRAZO.ReglasNegocio.clsFacturacion.documentotransmitido(txtNumero.Text))
                {
                    MessageBox.Show("No se puede anular una nota transmitida, por favor verifique!", this.Text,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
                    return;
                }

                // Answering No leaves the note untouched; only Yes continues to the void.
                if (MessageBox.Show(String.Format("¿Desea anular la nota {0} ?", txtNumero.Text),
                    this.Text, MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.No)
                    return;

                // The checkbox is set before GuardarNota so the voided state is written through
                // the normal save of the note.
                this.chkAnulado.Checked = true;
                GuardarNota();
            }
            catch (System.Exception ex)
            {
                Formularios.frmErrores frmErrores = new Formularios.frmErrores(ex);
                frmErrores.BringToFront();
                frmErrores.ShowDialog(this);
                frmErrores.Dispose();
            }
            finally
            {
                dtUsuario.Dispose();
                dtPermisos.Dispose();
            }
        }

        #endregion

        #region "KeyDown"

        /// <summary>
        /// Enter or the plus key on the client code field either opens a client search, when the
        /// field is empty, or validates the typed code through CargarCliente. Other keys pass
        /// through.
        /// </summary>
        private void txtIdCliente_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            DataRow busqueda;

            try
            {
                switch (e.KeyCode)
                {
                    case Keys.Enter:
                    case Keys.Oemplus:
                        if (txtIdCliente.Text.Trim() == "")
                        {
                            // The search form returns the chosen row in drRegistroSeleccionado,
                            // which is null when the user closes it without picking one.
                            Formularios.drarolorBusqueda fBusqueda = new Formularios.drarolorBusqueda("clientes", "Notas Clientes: Búsqueda de clientes");
                            fBusqueda.MinimizeBox = false;
                            fBusqueda.ShowDialog(this); busqueda = fBusqueda.drRegistroSeleccionado;

                            if (busqueda == null)
                            {
                                this.txtIdCliente.Text = "";
                                this.txtIdCliente.Focus();
                                return;
                            }
                            // A picked client fills code and name and switches on the
                            // apply-to-invoice toggle before DiasCreditos runs for that client.
                            this.txtIdCliente.Text = busqueda["IdCliente"].ToString();
                            this.txtNombreCliente.Text = busqueda["Nombres"].ToString();
                            tgaplicafactura.EditValue = true;
                            DiasCreditos();

                        }
                        else
                        {
                            // When the typed code loads, DiasCreditos runs and the code is
                            // selected so the user can type over it at once.
                            if (CargarCliente())
                            {
                                DiasCreditos();
                                this.txtIdCliente.Focus(); this.txtIdCliente.SelectAll();
                            }
                            else
                            {
                                // On a failed lookup the name is cleared and the typed code is
                                // written back, so the user can correct it.
                                string v_idcliente = this.txtIdCliente.Text;
                                this.txtNombreCliente.Text = "";
                                this.txtIdCliente.Text = v_idcliente;
                            }
                        }
                        break;
                }
            }
            catch (System.Exception ex)
            {
                Formularios.frmErrores frmErrores = new Formularios.frmErrores(ex);
                frmErrores.BringToFront();
                frmErrores.ShowDialog(this);
                frmErrores.Dispose();
            }
            finally
            {
                // Drops the reference to the selected row once the handler ends, whichever way it
                // ends.
                busqueda = null;
            }
        }
            #endregion

        #region "Grid Control"

        /// <summary>
        /// Reacts to a detail cell change by the column's lower-cased field name. It has no
        /// exception handling of its own, so a non-numeric percentage, value or quantity throws out
        /// of this handler.
        /// </summary>
        private void vwDetalle_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            // PostEditor commits the active editor's value into the row before the row is read.
            vwDetalle.PostEditor();
            DataRow drCabecera = this.vwDetalle.GetDataRow(e.RowHandle);

            switch (e.Column.FieldName.ToLower())
            {
                case "descripcion":
                    // Only an empty Naturaleza gets the default: "D" when rbnc is checked, "C"
                    // otherwise.
                    if (string.IsNullOrEmpty(drCabecera["Naturaleza"].ToString()))
                        drCabecera["Naturaleza"] = rbnc.Checked ? "D" : "C";
                    break;
                case "porcentaje":
                case "valor":
                    // The base is the line value divided by the percentage as a fraction, rounded
                    // to a whole number: Valor 19000 at porcentaje 19 gives 19000 / 0.19 = 100000.
                    // An empty, zero or negative percentage skips the division and sets base to
                    // "0".
                    if(decimal.Parse(drCabecera["porcentaje"].ToString() == "" ? "0" : drCabecera["porcentaje"].ToString()) > 0)
                        drCabecera["base"] = Math.Round(decimal.Parse(drCabecera["Valor"].ToString() == "" ? "0" : drCabecera["Valor"].ToString()) / (decimal.Parse(drCabecera["porcentaje"].ToString()) / 100),0);
                    else {
                        drCabecera["base"]="0";
                    }
                    if (string.IsNullOrEmpty(drCabecera["Naturaleza"].ToString())) drCabecera["Naturaleza"] = rbnc.Checked ? "D" : "C";
                    // Totals are refreshed after the base and Naturaleza are set, so both count in
                    // the new totals.
                    Totalizar();
                    break;
                case "naturaleza":
                // Changes to the line's nature or tax need no recalculation on the line itself,
                // only new totals.
                case "iva":
                    Totalizar();
                    break;
                case "cantidad":
                    // An empty quantity is first stored as "0" and then falls into the
                    // zero-or-less branch below.
                    if (e.Value.ToString() == "") drCabecera["Cantidad"] = "0";
                    // A zero or negative quantity is replaced with 1 after a warning; for example,
                    // entering -2 leaves 1 on the line.
                    if (decimal.Parse(e.Value.ToString() == "" ? "0" : e.Value.ToString()) <= 0)
                    {
                        MessageBox.Show(String.Format("La cantidad ingresada no puede ser menor o igual a cero, por favor verifique!"),
                            this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        drCabecera["Cantidad"] = "1";
                        Totalizar();
                    }
                    else
                    {
                        // Lines tied to a reference are checked against the quantity still
                        // available on the source document, identified by numerofuente, idfuente
                        // and IdReferencia.
                        if (drCabecera["IdReferencia"].ToString() != "")
                        {
                            decimal v_CantidadDisponible = SELRAZO.ReglasNegocio.clsNotas_CxC.SeleccionarSaldoCantidadFactura(drCabecera["numerofuente"].ToString(), drCabecera["idfuente"].ToString(), drCabecera["IdReferencia"].ToString());
                            // An entry above the available balance is cut down to that balance:
                            // with 3 available and 5 entered, the warning shows Saldo: 3 and the
                            // line keeps 3.
                            if (decimal.Parse(e.Value.ToString()) > v_CantidadDisponible)
                            {
                                MessageBox.Show(String.Format("La cantidad ingresada supera el saldo disponible: Saldo: {0}, por favor verifique!", v_CantidadDisponible),
                                   this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);

                                drCabecera["Cantidad"] = v_CantidadDisponible;
                                Totalizar();
                                return;
                            }
                            else
                            {
                                Totalizar();
                            }
                        }
                        else
                        {
                            // Lines without a reference have no balance limit, so any positive
                            // quantity is kept.
                            Totalizar();
                        }
                    }
                    break;
            }
        }
        #endregion
        #endregion
    }
}
