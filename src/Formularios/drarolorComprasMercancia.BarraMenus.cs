/*
 * Toggles a merchandise purchase form between browsing saved documents and editing one, and runs
 * the ribbon commands for it. BloquearControles and BloqueaMenu are always called as a pair with
 * opposite arguments: editing unlocks the fields and turns on Save/Cancel, and browsing locks them
 * again. txtNumero holds the current document's number. Navigation, cancel, print and annul all
 * read it, and CargarCompra fills the form from it. New, Edit and Annul share one permission
 * check: a group-1 user passes straight away, and any other user with a "False" or empty flag must
 * enter the login of a group-1 user. Every handler catches its own exceptions and shows them in
 * frmErrores.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraBars;
using System.Drawing.Imaging;
using System.Web;
using DevExpress.XtraEditors;
using DevExpress.Utils;
using SELRAZO.ReglasNegocio;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraSplashScreen;
namespace SELRAZO.Formularios
{
    public partial class drarolorComprasMercancia : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        /// <summary>
        /// Binds the cost-centre lookup used in the detail grid to the active cost centres,
        /// matching on IdCentroCosto and showing the CentroCosto name.
        /// </summary>
        private void cargarrepositorios()
        {
            cmbidcentrocostos.DataSource = clsCentroCostos.SeleccionarCentroCostoActivos();

            cmbidcentrocostos.ValueMember = "IdCentroCosto";
            cmbidcentrocostos.DisplayMember = "CentroCosto";
            // With StartsWith filtering and ImmediatePopup, typing opens the list at once and
            // keeps only names that begin with the typed text.
            cmbidcentrocostos.PopupFilterMode = PopupFilterMode.StartsWith;
            cmbidcentrocostos.ImmediatePopup = true;
         }

        /// <summary>
        /// When bloquea is true, the header fields, the detail grid and the material buttons become
        /// read-only or disabled, and false reverses every one of them. The grid needs both
        /// Editable and ReadOnly set, so no cell can open an editor while locked.
        /// </summary>
        public void BloquearControles(Boolean bloquea)
        {

            if (bloquea)
            {
                bbAdicionarMaterial.Enabled = false;
                bbEditarMaterial.Enabled = false;
                bbQuitarMaterial.Enabled = false;

                txtFactura.Properties.ReadOnly = true;
                cmbIdBodega.Enabled = false;
                cmbCentroCostos.Enabled = false;

                txtIdProveedor.Properties.ReadOnly = true;
                txtObservaciones.Properties.ReadOnly = true;
                txttotalflete.Enabled = false;
                dtmfecha.Enabled = false;
                dtmFechaVencimiento.Enabled = false;

                vwDetalle.OptionsBehavior.Editable = false;
                vwDetalle.OptionsBehavior.ReadOnly = true;

                chkcalculareteiva.Enabled = false;
                chkcalculareteica.Enabled = false;
            }
            else
            {
                bbAdicionarMaterial.Enabled = true;
                bbEditarMaterial.Enabled = true;
                bbQuitarMaterial.Enabled = true;

                txtFactura.Properties.ReadOnly = false;
                cmbIdBodega.Enabled = true;
                cmbCentroCostos.Enabled = true;

                txtIdProveedor.Properties.ReadOnly = false;
                txtObservaciones.Properties.ReadOnly = false;
                txttotalflete.Enabled = true;
                dtmfecha.Enabled = true;
                dtmFechaVencimiento.Enabled = true;

                vwDetalle.OptionsBehavior.Editable = true;
                vwDetalle.OptionsBehavior.ReadOnly = false;

                chkcalculareteiva.Enabled = true;
                chkcalculareteica.Enabled = true;
            }

        }

        /// <summary>
        /// When bloquea is true the menu is in editing mode: Save, Cancel, Balances and the
        /// retention drop-down are on, while New, Edit, Annul, record navigation, Search, the
        /// equivalent document and the accounting export are off. When false, these flip. Close,
        /// Print, Edit Material and Detail Export stay on in both modes.
        /// </summary>
        public void BloqueaMenu(Boolean bloquea)
        {
            try
            {
                if (bloquea)
                {
                    // Only Save or Cancel can end an edit in this mode, because navigation and New
                    // are disabled here.
                    bbGuardar.Enabled = true;
                    bbCancelar.Enabled = true;
                    bbNuevo.Enabled = false;
                    bbEditar.Enabled = false;
                    bbAnular.Enabled = false;

                    bbPrimero.Enabled = false;
                    bbAnterior.Enabled = false;
                    bbSiguiente.Enabled = false;
                    bbUltimo.Enabled = false;
                    bbBuscar.Enabled = false;
                    
                    bbexportardetalle.Enabled = true;

                    bbEditarMaterial.Enabled = true;

                    bbimprimir.Enabled = true;

                    bbdocumentoequivalente.Enabled = false;

                    bbdocumentoequivalente.Enabled = false;

                    bbSaldos.Enabled = true;

                    bbCerrar.Enabled = true;
                    dropDBRetencion.Enabled = true;

                    bbexportarcontabilidad.Enabled = false;

                }
                else
                {
                    bbGuardar.Enabled = false;
                    bbCancelar.Enabled = false;
                    bbNuevo.Enabled = true;
                    bbEditar.Enabled = true;
                    bbAnular.Enabled = true;

                    bbPrimero.Enabled = true;
                    bbAnterior.Enabled = true;
                    bbSiguiente.Enabled = true;
                    bbUltimo.Enabled = true;
                    bbBuscar.Enabled = true;
                    
                    bbexportardetalle.Enabled = true;

                    bbEditarMaterial.Enabled = true;

                    bbimprimir.Enabled = true;

                    bbdocumentoequivalente.Enabled = true;

                    bbdocumentoequivalente.Enabled = true;

                    // Balances is available only while a document is being edited.
                    bbSaldos.Enabled = false;

                    bbCerrar.Enabled = true;
                    dropDBRetencion.Enabled = false;

                    bbexportarcontabilidad.Enabled = true;

                }
            }
            catch (Exception ex)
            {
                // Shows the exception in the shared error dialog, modal over this form, and
                // releases the dialog once it closes.
                frmErrores frmError = new frmErrores(ex);
                frmError.BringToFront();
                frmError.ShowDialog(this);
                frmError.Dispose();
            }

        }


        /// <summary>
        /// Resets the form to an empty document: it clears the header fields, sets all three dates
        /// to now, zeroes the totals, unchecks the annulled and retention boxes, and rebinds the
        /// detail, serials and import-document grids.
        /// </summary>
        private void LimpiarControles()
        {
            DataTable dtMaterial = new DataTable();

            try
            {
                txtNumero.Text = "";
                txtFactura.Text = "";
                txtObservaciones.Text = "";

                txtNombreProveedor.Text = "";
                txtIdProveedor.Text = "";
                // The document date, creation date and due date all start at the current time. The
                // creation date is the one that navigation and permission checks read later.
                dtmfecha.DateTime = System.DateTime.Now;
                dtmFechaCreacion.DateTime = System.DateTime.Now;
                dtmFechaVencimiento.DateTime = System.DateTime.Now;

                dtmFechaVencimiento.Enabled = true;

                // Subtotal fields are reset in LimpiarControlesSubtotales, so every caller that
                // clears the form gets the same zeroed totals.
                LimpiarControlesSubtotales();

                chkAnulado.Checked = false;
                chkcalculareteica.Checked = false;
                chkcalculareteiva.Checked = false;

                // Asks for the detail of the marker number so the grid is bound to a table with
                // the query's columns.
                dtMaterial = clsComprasMercancia.SeleccionarDetalle("**NINGUNO**");

                // The form's calculations need these decimal columns. Each one is added only if
                // the query result does not already have it, so a column the query returns is
                // never duplicated.
                if (!dtMaterial.Columns.Contains("ValorSinIVA"))
                    dtMaterial.Columns.Add("ValorSinIVA", typeof(decimal));

                if (!dtMaterial.Columns.Contains("SubTotal"))
                    dtMaterial.Columns.Add("SubTotal", typeof(decimal));

                if (!dtMaterial.Columns.Contains("margen"))
                    dtMaterial.Columns.Add("margen", typeof(decimal));

                if (!dtMaterial.Columns.Contains("desperdicio"))
                    dtMaterial.Columns.Add("desperdicio", typeof(decimal));

                if (!dtMaterial.Columns.Contains("CantidadTotal"))
                    dtMaterial.Columns.Add("CantidadTotal", typeof(decimal));

                // Binds the material grid to the prepared table. Totalizar and the save path then
                // read the rows from this grid.
                grdDetalle.DataSource = dtMaterial;

                // Sets the form-level dtSeriales field, so serials left over from a previous
                // document do not stay attached to the cleared form.
                dtSeriales = clsSeriales.SeleccionarDetalle("***NINGUNO***");

                grddocumentosimportacion.DataSource = clsComprasMercancia.seleccionardocumentosimportacion("**NINGUNO**");
                // If the column is missing, Columns["numero"] returns null and Contains is false.
                // That lets the hide step be skipped rather than throw; the same guard applies to
                // "formulario".
                if (vwdocumentosimportacion.Columns.Contains(vwdocumentosimportacion.Columns["numero"]))
                    vwdocumentosimportacion.Columns["numero"].Visible = false;

                if (vwdocumentosimportacion.Columns.Contains(vwdocumentosimportacion.Columns["formulario"]))
                    vwdocumentosimportacion.Columns["formulario"].Visible = false;
            }
            catch (Exception ex)
            {
                frmErrores frmError = new frmErrores(ex);
                frmError.BringToFront();
                frmError.ShowDialog(this);
                frmError.Dispose();
            }
            finally
            {
                dtMaterial.Dispose();
            }

        }


        /// <summary>
        /// Writes "0" to every total, tax and retention amount, including freight, and empties the
        /// retention code and description. The navigation handlers call it before CargarCompra so
        /// figures from the previous document never show.
        /// </summary>
        private void LimpiarControlesSubtotales()
        {

            txtTotalDescuento.Text = "0";
            txtTotalAntesDescuento.Text = "0";
            txtTotalFactura.Text = "0";
            txtValorIVA.Text = "0";
            txtTotalUnidad.Text = "0";
            txttotalflete.Text = "0";

            txtTotalReteIVA.Text = "0";
            txtTotalReteICA.Text = "0";
            txtTotalRetencion.Text = "0";
            txtTotalIPC.Text = "0";
            txtTotalIBUA.Text = "0";
            txtTotalICUI.Text = "0";
            txtPorcentajeRetencion.Text = "0";
            txtDescripcionRetencion.Text = "";
            txtCodigoRetencion.Text = "";

            // Also unchecks ReteIVA, so a form whose subtotals were reset starts without that
            // retention applied.
            chkcalculareteiva.Checked = false;

        }


        /// <summary>
        /// Decides whether Edit and Annul stay available for a document, based on its date and the
        /// user's permission for earlier months.
        /// </summary>
        private void ValidarPermisos(DateTime fechadocumento)
        {
            DataTable dtPermisos;

            // Both year and month must match today's. A document from the same month of a past
            // year takes the permission branch.
            if (fechadocumento.Year == DateTime.Now.Year && fechadocumento.Month == DateTime.Now.Month) 
            {
                bbEditar.Enabled = true;
                bbAnular.Enabled = true;
            }
            else
            {
                // The form's Tag identifies it to the permission lookup, so Tag must be set before
                // any handler that checks permissions runs.
                dtPermisos = clsSeguridad.ValidarPermisos(this.Tag.ToString(), drarolorLogin.IdUsuario);
                // With no permission row, or a "False" flag, Edit and Annul are disabled. Any
                // other value leaves the buttons as they already were, and they are not turned on
                // here.
                String modificacualquiermes = dtPermisos.Rows.Count > 0 ? dtPermisos.Rows[0]["modificadocmesanteriores"].ToString() : "False";
                if (modificacualquiermes == "False")
                {
                    bbEditar.Enabled = false;
                    bbAnular.Enabled = false;
                }
            }

        }

        /// <summary>
        /// Starts a new purchase once the user has passed the New permission check. It unlocks the
        /// form, switches the menu to editing mode, clears everything and sets the focus on the
        /// invoice field.
        /// </summary>
        private void bbNuevo_ItemClick(object sender, ItemClickEventArgs e)
        {
            DataTable dtPermisos = new DataTable();
            DataTable dtUsuarios = new DataTable();

            try
            {
                // A user with no permission row for this form is refused outright, and no override
                // login is offered.
                dtPermisos = clsSeguridad.ValidarPermisos(this.Tag.ToString(), drarolorLogin.IdUsuario);
                if (dtPermisos.Rows.Count == 0)
                {
                    MessageBox.Show("El administrador no le ha otorgado permisos para crear documentos!", "Permiso Inválido", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // Group "1" skips the flag check entirely.
                if (dtPermisos.Rows[0]["IdGrupo"].ToString() != "1")
                {
                    // A DBNull flag turns into "" through ToString, so a missing value is treated
                    // like "False". Any other value, such as "True", falls through and lets the
                    // user continue.
                    switch (dtPermisos.Rows[0]["Nuevo"].ToString())
                    {
                        case "False":
                        case "":
                            MessageBox.Show("El administrador no le ha otorgado permisos para crear documentos!", "Permiso Inválido", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                            // Another user's credentials can unlock the action only if they are
                            // valid and that user belongs to group "1". A cancelled dialog with an
                            // empty user or password stops the action without any message.
                            drarolorLogin2 frmLogin = new drarolorLogin2();
                            frmLogin.ShowDialog();
                            if (frmLogin.IdUsuario == "") return;
                            if (frmLogin.ClaveUsuario == "") return;

                            dtUsuarios = clsSeguridad.ValidarUsuario(frmLogin.IdUsuario, frmLogin.ClaveUsuario);
                            if (dtUsuarios.Rows.Count == 0)
                            {
                                MessageBox.Show("Usuario o contraseña incorrectas, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }

                            // The borrowed login only authorises this one action. The session user
                            // in drarolorLogin.IdUsuario stays the same.
                            if (dtUsuarios.Rows[0]["Grupo"].ToString() != "1")
                            {
                                MessageBox.Show("El Usuario no tiene suficientes permisos para este proceso, debe ser un usuario administrador, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }
                            break;
                    }
                }

                // Fields are unlocked before the form is cleared, so that LimpiarControles can
                // re-enable the due date and reset values on controls that are now editable.
                BloquearControles(false);
                BloqueaMenu(true);
                groupControl1.Enabled = true;
                // MascaraDetalle runs before the detail table is rebuilt, so the grid's masks
                // apply to the newly bound columns.
                MascaraDetalle();
                LimpiarControles();
                LimpiarControlesSubtotales();

                // The company type is read again for each new document. The supplier type is
                // blanked so that a previous supplier's type does not carry into this one.
                gtipoEmpresa = clsEmpresas.tipoempresa();

                gtipoEmpresaProveedor = "";

                // Recomputes the totals over the newly cleared grid, so the total fields match the
                // empty detail.
                Totalizar();

                //nuevo documento
                gdtSerialesDocumento = clsSeriales.Seleccionar("CM", "**NINGUNO**");

                txtFactura.Focus();
            }
            catch (Exception ex)
            {
                frmErrores frmError = new frmErrores(ex);
                frmError.BringToFront();
                frmError.ShowDialog(this);
                frmError.Dispose();
            }
            finally
            {
                dtPermisos.Dispose();
                dtUsuarios.Dispose();
            }

        }

        /// <summary>
        /// Saves the document currently being edited.
        /// </summary>
        private void bbGuardar_ItemClick(object sender, ItemClickEventArgs e)
        {

            // PostEditor commits the value in the open cell editor, and UpdateCurrentRow writes
            // the row into the bound table. Without them, the last value typed would be left out
            // of Totalizar and the save.
            vwDetalle.PostEditor();
            vwDetalle.UpdateCurrentRow();

            // Totals are recomputed just before saving, so the stored amounts match the final grid
            // contents.
            Totalizar();
            GuardarCompra();
        }


        /// <summary>
        /// Reopens a loaded purchase for editing. This runs only after the permission check passes,
        /// a document is selected, it is not annulled, and CompraPuedeEditarse reports it has no
        /// later movements.
        /// </summary>
        private void bbEditar_ItemClick(object sender, ItemClickEventArgs e)
        {
            DataTable dtEditar = new DataTable();
            DataTable dtPermisos = new DataTable();
            DataTable dtSeriales = new DataTable();
            DataTable dtUsuarios = new DataTable();

            drarolorLogin2 frmLogin = new drarolorLogin2();

            try
            {
                dtPermisos = clsSeguridad.ValidarPermisos(this.Tag.ToString(), drarolorLogin.IdUsuario);
                if (dtPermisos.Rows.Count == 0)
                {
                    MessageBox.Show("El administrador no le ha otorgado permisos para editar este documento.", "Permiso Inválido", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                if (dtPermisos.Rows[0]["IdGrupo"].ToString() != "1")
                {
                    switch (dtPermisos.Rows[0]["Editar"].ToString())
                    {
                        case "False":
                        case "":
                            MessageBox.Show("El administrador no le ha otorgado permisos para editar este documento.", "Permiso Inválido", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                            frmLogin.ShowDialog();
                            if (frmLogin.IdUsuario == "") return;
                            if (frmLogin.ClaveUsuario == "") return;

                            dtUsuarios = clsSeguridad.ValidarUsuario(frmLogin.IdUsuario, frmLogin.ClaveUsuario);
                            if (dtUsuarios.Rows.Count == 0)
                            {
                                MessageBox.Show("Usuario o contraseña incorrectas, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }

                            if (dtUsuarios.Rows[0]["Grupo"].ToString() != "1")
                            {
                                MessageBox.Show("El Usuario no tiene suficientes permisos para este proceso, debe ser un usuario administrador, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }
                            break;
                    }
                }

                // An empty number means no document is loaded, for example after a cancel that
                // cleared the form.
                if (txtNumero.Text.Trim() == "")
                {
                    MessageBox.Show("Debe seleccionar primero una compra de mercancía para editarla!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                if (chkAnulado.Checked)
                {
                    MessageBox.Show("No se puede editar una compra de mercancía anulada", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // The movement check runs last, after the cheaper checks on the form itself have
                // passed.
                if (!clsComprasMercancia.CompraPuedeEditarse(txtNumero.Text))
                {
                    MessageBox.Show("El documento ya tiene movimientos, por lo tanto no puede ser editado!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // Nothing is reloaded here. The values already on screen become editable in place.
                BloquearControles(false);
                BloqueaMenu(true);
                groupControl1.Enabled = true;
            }
            catch (Exception ex)
            {
                frmErrores frmError = new frmErrores(ex);
                frmError.BringToFront();
                frmError.ShowDialog(this);
                frmError.Dispose();
            }
            finally
            {
                if (dtEditar != null) dtEditar.Dispose();
                if (dtPermisos != null) dtPermisos.Dispose();
                if (dtSeriales != null) dtSeriales.Dispose();
                if (frmLogin != null) frmLogin.Dispose();
            }

        }

        /// <summary>
        /// Drops unsaved changes by reloading what is stored for the current number, then returns
        /// to browsing mode.
        /// </summary>
        private void bbCancelar_ItemClick(object sender, ItemClickEventArgs e)
        {
            DataTable dtCompras = new DataTable();
            try
            {
                // This lookup tells an unsaved new document apart from an existing one whose edits
                // are being dropped.
                dtCompras = clsComprasMercancia.Seleccionar(txtNumero.Text);
                if (dtCompras.Rows.Count == 0)
                {
                    // Nothing is stored under this number, as with a new document, so the marker
                    // load clears the form. The date-based permission check is skipped, since
                    // there is no document.
                    CargarCompra("*NINGUNO*");
                    BloquearControles(true);
                    BloqueaMenu(false);
                    return;
                }

                // Reloading from storage replaces every edited field and detail row with the saved
                // values.
                CargarCompra(txtNumero.Text);
                BloquearControles(true);
                BloqueaMenu(false);
                // Re-applies the date rule after BloqueaMenu(false) has just enabled Edit and
                // Annul. Without this call, a document from an earlier month would show them as
                // available.
                ValidarPermisos(this.dtmFechaCreacion.DateTime);
            }
            catch (Exception ex)
            {
                frmErrores frmError = new frmErrores(ex);
                frmError.BringToFront();
                frmError.ShowDialog(this);
                frmError.Dispose();
            }
            finally
            {
                dtCompras.Dispose();
            }
        }


        /// <summary>
        /// Annuls the current purchase after the permission check, an already-annulled check, a
        /// confirmation, the movement check and a required reason. It does this by marking the
        /// document and saving it through the normal save path.
        /// </summary>
        private void bbAnular_ItemClick(object sender, ItemClickEventArgs e)
        {
            DataTable dtCompras = new DataTable();
            DataTable dtPermisos = new DataTable();
            DataTable dtSeriales = new DataTable();
            DataTable dtUsuarios = new DataTable();

            drarolorLogin2 frmLogin = new drarolorLogin2();

            try
            {
                dtPermisos = clsSeguridad.ValidarPermisos(this.Tag.ToString(), drarolorLogin.IdUsuario);
                if (dtPermisos.Rows.Count == 0)
                {
                    MessageBox.Show("El administrador no le ha otorgado permisos para anular este documento.", "Permiso Inválido", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                if (dtPermisos.Rows[0]["IdGrupo"].ToString() != "1")
                {
                    switch (dtPermisos.Rows[0]["Anular"].ToString())
                    {
                        case "False":
                        case "":
                            MessageBox.Show("El administrador no le ha otorgado permisos para anular este documento.", "Permiso Inválido", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                            frmLogin.ShowDialog();
                            if (frmLogin.IdUsuario == "") return;
                            if (frmLogin.ClaveUsuario == "") return;

                            dtUsuarios = clsSeguridad.ValidarUsuario(frmLogin.IdUsuario, frmLogin.ClaveUsuario);
                            if (dtUsuarios.Rows.Count == 0)
                            {
                                MessageBox.Show("Usuario o contraseña incorrectas, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }

                            if (dtUsuarios.Rows[0]["Grupo"].ToString() != "1")
                            {
                                MessageBox.Show("El Usuario no tiene suficientes permisos para este proceso, debe ser un usuario administrador, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }
                            break;
                    }
                }

                // Already-annulled documents are rejected before the confirmation, so the user is
                // never asked to confirm a no-op.
                if (chkAnulado.Checked)
                {
                    MessageBox.Show(string.Format("La compra de mercancía {0} ya se encuentra anulada.", txtNumero.Text), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // Answering No stops the annulment before the movement check or any prompt for a
                // reason.
                if (MessageBox.Show(string.Format("¿Desea anular la compra de mercancía {0} ?", txtNumero.Text), this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) return;
                if (!clsComprasMercancia.CompraPuedeEditarse(txtNumero.Text))
                {
                    MessageBox.Show("El documento ya tiene movimientos, por lo tanto no puede ser editado!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // Closing the prompt or leaving it empty cancels the annulment, and nothing has
                // been changed yet at that point.
                drarolorInputBox drarolorMotivo = new drarolorInputBox(this.Text, "Ingrese el motivo por el cual desea anular el documento");
                drarolorMotivo.ShowDialog();
                if (drarolorMotivo.Valor == null || drarolorMotivo.Valor == "")
                    return;

                // The reason is appended straight after the existing observations, so it is stored
                // with the document.
                txtObservaciones.Text += drarolorMotivo.Valor.ToString();
                chkAnulado.Checked = true;

                // GuardarCompra stores the annulled flag and the new observations. CargarCompra
                // then reloads the document so the form shows the saved state.
                GuardarCompra();
                CargarCompra(txtNumero.Text);



            }
            catch (Exception ex)
            {
                frmErrores frmError = new frmErrores(ex);
                frmError.BringToFront();
                frmError.ShowDialog(this);
                frmError.Dispose();
            }
            finally
            {
                if (dtCompras != null) dtCompras.Dispose();
                if (dtPermisos != null) dtPermisos.Dispose();
                if (dtSeriales != null) dtSeriales.Dispose();
                if (frmLogin != null) frmLogin.Dispose();
            }
        }

        /// <summary>
        /// Loads the first document of the IdConsecutivo sequence and shows it read-only. If the
        /// sequence is empty, the current form stays as it is.
        /// </summary>
        private void bbPrimero_ItemClick(object sender, ItemClickEventArgs e)
        {
            DataTable dtCompras = new DataTable();

            try
            {
                dtCompras = clsComprasMercancia.SeleccionarPrimerRegistroConsecutivo(IdConsecutivo);
                if (dtCompras.Rows.Count == 0) return;

                // Subtotals are zeroed before loading, so values from the document being left
                // never remain on screen.
                LimpiarControlesSubtotales();

                txtNumero.Text = dtCompras.Rows[0]["Numero"].ToString();
                CargarCompra(txtNumero.Text);

                BloquearControles(true);
                BloqueaMenu(false);
            }
            catch (Exception ex)
            {
                frmErrores frmError = new frmErrores(ex);
                frmError.BringToFront();
                frmError.ShowDialog(this);
                frmError.Dispose();
            }
            finally
            {
                dtCompras.Dispose();
            }
        }

        /// <summary>
        /// Finds the previous document in the sequence by the current creation date, formatted down
        /// to the minute, rather than by its number.
        /// </summary>
        private void bbAnterior_ItemClick(object sender, ItemClickEventArgs e)
        {
            DataTable dtCompras = new DataTable();

            try
            {
                // Because the date is cut to minutes, documents created within the same minute
                // share one key here, and the lookup decides which of them comes before.
                dtCompras = clsComprasMercancia.SeleccionarAnteriorRegistroConsecutivo(dtmFechaCreacion.DateTime.ToString("yyyy-MM-dd HH:mm"), IdConsecutivo);
                if (dtCompras.Rows.Count == 0) return;

                LimpiarControlesSubtotales();

                txtNumero.Text = dtCompras.Rows[0]["Numero"].ToString();
                CargarCompra(txtNumero.Text);

                BloquearControles(true);
                BloqueaMenu(false);
            }
            catch (Exception ex)
            {
                frmErrores frmError = new frmErrores(ex);
                frmError.BringToFront();
                frmError.ShowDialog(this);
                frmError.Dispose();
            }
            finally
            {
                dtCompras.Dispose();
            }
        }

        /// <summary>
        /// Moves to the next document in the sequence, found from the current number rather than
        /// from the date the previous button uses.
        /// </summary>
        private void bbSiguiente_ItemClick(object sender, ItemClickEventArgs e)
        {
            DataTable dtCompras = new DataTable();

            try
            {
                // If no later document exists, the result has no rows and the current one stays
                // loaded.
                dtCompras = clsComprasMercancia.SeleccionarSiguienteRegistroConsecutivo(txtNumero.Text, IdConsecutivo);
                if (dtCompras.Rows.Count == 0) return;

                LimpiarControlesSubtotales();

                txtNumero.Text = dtCompras.Rows[0]["Numero"].ToString();
                CargarCompra(txtNumero.Text);

                BloquearControles(true);
                BloqueaMenu(false);
            }
            catch (Exception ex)
            {
                frmErrores frmError = new frmErrores(ex);
                frmError.BringToFront();
                frmError.ShowDialog(this);
                frmError.Dispose();
            }
            finally
            {
                dtCompras.Dispose();
            }

        }

        /// <summary>
        /// Loads the last document in the IdConsecutivo sequence, following the same clear, load
        /// and lock steps as the other navigation buttons.
        /// </summary>
        private void bbUltimo_ItemClick(object sender, ItemClickEventArgs e)
        {
            DataTable dtCompras = new DataTable();

            try
            {
                dtCompras = clsComprasMercancia.SeleccionarUltimoRegistroConsecutivo(IdConsecutivo);
                if (dtCompras.Rows.Count == 0) return;

                LimpiarControlesSubtotales();

                txtNumero.Text = dtCompras.Rows[0]["Numero"].ToString();
                CargarCompra(txtNumero.Text);

                BloquearControles(true);
                BloqueaMenu(false);
            }
            catch (Exception ex)
            {
                frmErrores frmError = new frmErrores(ex);
                frmError.BringToFront();
                frmError.ShowDialog(this);
                frmError.Dispose();
            }
            finally
            {
                dtCompras.Dispose();
            }

        }

        /// <summary>
        /// Opens the purchase report for the current number in a modal window, and disposes of the
        /// window when it closes.
        /// </summary>
        private void bbimprimir_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                // When no document is loaded, the button does nothing.
                if (txtNumero.Text == "") return;

                drarolorReporteComprasMercancias drarolorReporte = new drarolorReporteComprasMercancias(txtNumero.Text);
                drarolorReporte.StartPosition = FormStartPosition.CenterScreen;
                drarolorReporte.BringToFront();
                drarolorReporte.ShowDialog();
                drarolorReporte.Dispose();
            }
            catch (Exception ex)
            {
                frmErrores frmError = new frmErrores(ex);
                frmError.BringToFront();
                frmError.ShowDialog(this);
                frmError.Dispose();
            }

        }



        /// <summary>
        /// Saves the detail grid to a file the user picks. An empty grid or a cancelled dialog ends
        /// the action without any message.
        /// </summary>
        private void bbexportardetalle_ItemClick(object sender, ItemClickEventArgs e)
        {
            SaveFileDialog dialog = new SaveFileDialog();
            try
            {
                if (vwDetalle.DataRowCount == 0) return;

                dialog.Filter = "Archivos Excel(.xls)|*.xls| Archivos Excel(.xlsx)|*.xlsx";

                // The file is written in XLSX format with ExportToXlsx, whichever filter entry was
                // chosen.
                if (dialog.ShowDialog() != System.Windows.Forms.DialogResult.OK) return;

                vwDetalle.ExportToXlsx(dialog.FileName);
            }
            catch (Exception ex)
            {
                frmErrores frmError = new frmErrores(ex);
                frmError.BringToFront();
                frmError.ShowDialog(this);
                frmError.Dispose();
            }
            finally
            {
                dialog.Dispose();
            }
        }

        /// <summary>
        /// Opens the training window for this form without blocking it, identified by the same Tag
        /// that the permission lookup uses.
        /// </summary>
        private void bbAyuda_ItemClick(object sender, ItemClickEventArgs e)
        {
            drarolorCapacitacion drarolorAyuda = new drarolorCapacitacion(this.Tag.ToString());
            drarolorAyuda.Show();
        }

        /// <summary>
        /// Closing is allowed in both modes, since BloqueaMenu leaves this button enabled either
        /// way.
        /// </summary>
        private void bbCerrar_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.Close();
        }



    }
}
