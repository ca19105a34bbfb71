/*
 * Handles the ribbon buttons and a few field events of the purchase-return form: creating,
 * editing, saving, voiding, cancelling and browsing returns, plus looking up the supplier. New,
 * Edit and Void first read the user's permission row, keyed by the form's Tag and the logged-in
 * user. A group other than "1" without the action's flag gets one chance at an administrator
 * login. Saving recomputes both grids' totals into the text boxes, passes those boxes and the
 * return grid's DataTable to clsDevolucionCompras.Guardar, then locks the form and reloads the
 * stored return. Navigation and saving rely on IdConsecutivo, which is set once from the
 * consecutivo combo. BloquearControles and BloqueaMenu are always switched as an opposite pair to
 * enter or leave edit mode.
 */
using DevExpress.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraPrinting;
using DevExpress.XtraLayout;
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.Data.SqlClient;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraNavBar;
using DIANCore;
using System.Xml.Xsl;
using System.Xml.XPath;
using SELRAZO.ReglasNegocio;

namespace SELRAZO.Formularios
{
    public partial class drarolorDevolucionCompras : DevExpress.XtraBars.Ribbon.RibbonForm
    {

        private void bbNuevo_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {

            // Both tables start empty so the finally block can dispose them even when an early
            // return or an exception skips the queries.
            System.Data.DataTable dtPermiso = new System.Data.DataTable();
            System.Data.DataTable dtPermisoUsuario = new System.Data.DataTable();

            try
            {
                // The Tag of the form is the permission key, so the same lookup also drives Edit,
                // Void and ValidarPermisos.
                dtPermiso = SELRAZO.ReglasNegocio.clsSeguridad.ValidarPermisos(this.Tag.ToString(), drarolorLogin.IdUsuario);
                // No row means the user has no permission entry at all for this form, and there is
                // no administrator fallback in that case.
                if (dtPermiso.Rows.Count == 0)
                {
                    MessageBox.Show("El administrador no le ha otorgado permisos para crear documentos.", "Permiso Inválido", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                else
                {
                    // Group "1" skips the per-action flag, so those users always reach the setup
                    // steps below.
                    if (dtPermiso.Rows[0]["IdGrupo"].ToString() != "1")
                    {
                        // Only "False" or an empty value blocks; any other value skips every case
                        // and falls through to the setup steps.
                        switch (dtPermiso.Rows[0]["Nuevo"].ToString())
                        {
                            case ("False"):
                            case (""):
                                MessageBox.Show("El administrador no le ha otorgado permisos para crear documentos.", "Permiso Inválido", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                // An administrator override: the dialog collects another user's
                                // credentials, and only a valid group "1" account lets the process
                                // continue.
                                drarolorLogin2 formlog = new drarolorLogin2();
                                formlog.ShowDialog();
                                // An empty id or password is treated as a cancelled override and
                                // aborts without another message.
                                if (formlog.IdUsuario == "" || formlog.ClaveUsuario == "") return;
                                dtPermisoUsuario = SELRAZO.ReglasNegocio.clsSeguridad.ValidarUsuario(formlog.IdUsuario, formlog.ClaveUsuario);
                                if (dtPermisoUsuario.Rows.Count == 0)
                                {
                                    MessageBox.Show("Usuario o contraseña incorrectas, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    return;
                                }
                                else
                                {
                                    // The override check reads the column "Grupo", not "IdGrupo"
                                    // as in the permission row above.
                                    if (dtPermisoUsuario.Rows[0]["Grupo"].ToString() != "1")
                                    {
                                        MessageBox.Show("El Usuario no tiene suficientes permisos para este proceso, debe ser un usuario administrador, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                        return;
                                    }
                                }
                                // Reaching this break means the override was accepted, so
                                // execution continues into the form setup.
                                break;
                        }
                    }
                }
                // Unlocks the fields and locks the navigation menu, then clears header and both
                // subtotal blocks before rebuilding the two grids. This leaves an empty return
                // ready for a supplier.
                BloquearControles(false);
                BloqueaMenu(true);
                LimpiarControles();
                LimpiarControlesSubtotales();
                LimpiarControlesSubtotalesDevolucion();
                ConfigurarDetalleDevolucion();
                ConfigurarDetalleCompra();
                this.txtIdProveedor.Focus();
            }
            catch (Exception ex)
            {
                frmErrores formErrores = new frmErrores(ex);
                formErrores.BringToFront();
                formErrores.ShowDialog(this);
                formErrores.Dispose();
            }
            finally
            {
                dtPermiso.Dispose();
                dtPermisoUsuario.Dispose();
            }

        }

        /// <summary>
        /// Both totals are recomputed first because GuardarDevolucion reads its amounts from the
        /// total text boxes, not from the grids; the save result is ignored here.
        /// </summary>
        private void bbGuardar_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            TotalizarFacturacion();
            TotalizarDevolucion();
            GuardarDevolucion();
        }

       
        

        /// <summary>
        /// Validates warehouse, supplier and at least one detail line, then persists and reloads.
        /// Returns false on any failed check, on an empty number from Guardar, or on an exception.
        /// Void also calls this, so a void goes through the same checks.
        /// </summary>
        private Boolean GuardarDevolucion()
        {

            System.Data.DataTable dt = new System.Data.DataTable();
            
            
            try
            {
                // SelectedIndex -1 means no warehouse is chosen; SelectedValue is read later
                // without a null check, so this guard must stay first.
                if (this.cmbIdBodega.SelectedIndex == -1)
                {
                    System.Windows.Forms.MessageBox.Show("Debe seleccionar una bodega de la lista.", this.Text, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                    this.cmbIdBodega.Focus();
                    return false;
                }



                if (!SELRAZO.ReglasNegocio.clsProveedores.ExisteProveedor(this.txtIdProveedor.Text.Trim()))
                {
                    System.Windows.Forms.MessageBox.Show("Debe ingresar el documento del cliente.", this.Text, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                    this.txtIdProveedor.Focus();
                    return false;
                }

                // Commits the cell still being edited into the bound DataTable, so the row count
                // and the saved lines include it.
                vwDetalleDevoluciones.PostEditor();
                dt = (System.Data.DataTable)grdDevoluciones.DataSource;
                if (dt.Rows.Count == 0)
                {
                    System.Windows.Forms.MessageBox.Show("Debe ingresar almenos un artículo en la devolución!", this.Text, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                    vwDetalleDevoluciones.Focus();
                    return false;
                }


                string strConsecutivoActual = "";
                 // Guardar receives the typed number and returns the number actually stored; an
                 // empty string is treated as failure. The amount arguments come from the total
                 // boxes via double.Parse, so they must hold numeric text, which
                 // TotalizarDevolucion provides.
                 strConsecutivoActual = SELRAZO.ReglasNegocio.clsDevolucionCompras.Guardar(
                     IdConsecutivo,
                     this.txtNumero.Text,
                     this.chkAnulado.Checked,
                    this.cmbIdBodega.SelectedValue.ToString(),
                     IdCaja,
                     this.txtIdProveedor.Text,

                     this.txtObservaciones.Text,
                     dt,
                     this.dtmFecha.DateTime,
                     this.dtmFechaCreacion.DateTime,
                     this.txtNumeroCompra.Text,
                     this.txtNumeroFactura.Text,

                     double.Parse(this.txtTotalDevolucion.EditValue.ToString()),
                     double.Parse(this.txtTotalAntesDescuentoDev.EditValue.ToString()),
                     double.Parse(this.txtTotalDescuentoDevolucion.EditValue.ToString()),
                     double.Parse(this.txtValorIVADev.EditValue.ToString()),
                     porcretefuentefac,
                    double.Parse(this.txtretefuentedev.EditValue.ToString())
                     );

                if (strConsecutivoActual == "") return false;
                // The returned number replaces the typed one, so the reload below and later
                // navigation use the stored value.
                this.txtNumero.Text = strConsecutivoActual;
                                
                BloquearControles(true);
                BloqueaMenu(false);
                // Reloading from storage makes the form show what was saved rather than the edited
                // grid.
                CargarDevolucion(this.txtNumero.Text.Trim());

                return true;
            }
            catch (Exception ex)
            {
                frmErrores formErrores = new frmErrores(ex);
                formErrores.BringToFront();
                formErrores.ShowDialog(this);
                formErrores.Dispose();
                return false;
            }
            finally
            {
                dt.Dispose();
            }

        }



        /// <summary>
        /// Documents from the current month are always editable and voidable. For older documents,
        /// an explicit "False" in modificadocmesanteriores, or no permission row, disables the
        /// buttons. Any other value leaves them as they were.
        /// </summary>
        private void ValidarPermisos(DateTime fechadocumento)
        {
            System.Data.DataTable dt = new System.Data.DataTable();

            try
            {
                // Only month and year are compared with the local clock, so a document dated the
                // first of this month counts as current, and one from last month does not.
                if (fechadocumento.Year == DateTime.Now.Year && fechadocumento.Month == DateTime.Now.Month)
                {
                    bbEditar.Enabled = true;
                    bbAnular.Enabled = true;
                    return;
                }

                //Validar Permisos
                dt = SELRAZO.ReglasNegocio.clsSeguridad.ValidarPermisos(this.Tag.ToString(), drarolorLogin.IdUsuario);
                // No permission row counts as "False".
                switch (dt.Rows.Count > 0 ? dt.Rows[0]["modificadocmesanteriores"].ToString() : "False")
                {
                    case ("False"):
                        bbEditar.Enabled = false;
                        bbAnular.Enabled = false;
                        break;
                }


            }
            catch (Exception ex)
            {
                frmErrores formErrores = new frmErrores(ex);
                formErrores.ShowDialog(this);
                formErrores.Dispose();
            }
            finally
            {
                dt.Dispose();
            }


        }

        /// <summary>
        /// Uses the same permission gate as New, but with the "Editar" flag, then requires a loaded
        /// and non-voided return before unlocking the fields.
        /// </summary>
        private void bbEditar_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            System.Data.DataTable dtPermiso = new System.Data.DataTable();
            System.Data.DataTable dtPermisoUsuario = new System.Data.DataTable();
            try
            {
                dtPermiso = SELRAZO.ReglasNegocio.clsSeguridad.ValidarPermisos(this.Tag.ToString(), drarolorLogin.IdUsuario);
                if (dtPermiso.Rows.Count == 0)
                {
                    MessageBox.Show("El administrador no le ha otorgado permisos para editar este documento.", "Permiso Inválido", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                else
                {
                    // Group "1" bypasses the "Editar" flag; other groups need it or a successful
                    // administrator override.
                    if (dtPermiso.Rows[0]["IdGrupo"].ToString() != "1")
                    {
                        switch (dtPermiso.Rows[0]["Editar"].ToString())
                        {
                            case ("False"):
                            case (""):
                                MessageBox.Show("El administrador no le ha otorgado permisos para editar este documento.", "Permiso Inválido", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                drarolorLogin2 formlog = new drarolorLogin2();
                                formlog.ShowDialog();
                                // An empty id or password from the override dialog aborts
                                // silently.
                                if (formlog.IdUsuario == "" || formlog.ClaveUsuario == "") return;
                                dtPermisoUsuario = SELRAZO.ReglasNegocio.clsSeguridad.ValidarUsuario(formlog.IdUsuario, formlog.ClaveUsuario);
                                if (dtPermisoUsuario.Rows.Count == 0)
                                {
                                    MessageBox.Show("Usuario o contraseña incorrectas, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    return;
                                }
                                else
                                {
                                    if (dtPermisoUsuario.Rows[0]["Grupo"].ToString() != "1")
                                    {
                                        MessageBox.Show("El Usuario no tiene suficientes permisos para este proceso, debe ser un usuario administrador, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                        return;
                                    }
                                }
                                break;
                        }
                    }
                }
                
                // An empty number means no return is loaded, so there is nothing to edit.
                if (this.txtNumero.Text.Trim() == "")
                {
                    MessageBox.Show("Debe seleccionar primero una factura para editarla!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // Voided returns stay read-only; the check follows the permission gate, so the
                // override dialog can appear before this message.
                if (this.chkAnulado.Checked)
                {
                    MessageBox.Show("No se puede editar un documento anulado", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                BloquearControles(false);
                BloqueaMenu(true);
                // Supplier and purchase number are fixed while editing, so only the lines and
                // other fields can change. The supplier box being read-only also makes its Enter
                // handler return at once.
                this.txtNumeroCompra.Properties.ReadOnly = true;
                txtIdProveedor.Properties.ReadOnly = true;
            }

            catch (Exception ex)
            {
                frmErrores formErrores = new frmErrores(ex);
                formErrores.ShowDialog(this);
                formErrores.Dispose();


            }
            finally
            {
                dtPermiso.Dispose();
                dtPermisoUsuario.Dispose();
            }

        }

        /// <summary>
        /// Leaves edit mode without saving by looking up the typed number. If it is stored, the
        /// form locks and reloads it. If not, as with a new unsaved return, the form loads
        /// "*NINGUNO*" instead.
        /// </summary>
        private void bbCancelar_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            System.Data.DataTable dt = new System.Data.DataTable();

            try
            {
                dt = SELRAZO.ReglasNegocio.clsDevolucionCompras.Seleccionar(this.txtNumero.Text);
                if (dt.Rows.Count == 0)
                {
                    // No stored return matches the typed number, so the form is loaded with
                    // "*NINGUNO*" rather than that number.
                    CargarDevolucion("*NINGUNO*");
                    BloquearControles(true);
                    BloqueaMenu(false);
                }
                else
                {
                    BloquearControles(true);
                    BloqueaMenu(false);
                    CargarDevolucion(this.txtNumero.Text);
                }
            }
            catch (Exception ex)
            {
                frmErrores formErrores = new frmErrores(ex);
                formErrores.ShowDialog(this);
                formErrores.Dispose();
            }
            finally
            {
                dt.Dispose();
            }

        }

        /// <summary>
        /// Voiding reuses the save path: after the permission gate and a confirmation, it appends
        /// the typed reason to the observations, checks Anulado and calls GuardarDevolucion, which
        /// rechecks warehouse, supplier and lines.
        /// </summary>
        private void bbAnular_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            System.Data.DataTable dtPermiso = new System.Data.DataTable();
            System.Data.DataTable dtPermisoUsuario = new System.Data.DataTable();

            try
            {
                dtPermiso = SELRAZO.ReglasNegocio.clsSeguridad.ValidarPermisos(this.Tag.ToString(), drarolorLogin.IdUsuario);
                if (dtPermiso.Rows.Count == 0)
                {
                    MessageBox.Show("El administrador no le ha otorgado permisos para anular este documento.", "Permiso Inválido", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                else
                {
                    if (dtPermiso.Rows[0]["IdGrupo"].ToString() != "1")
                    {
                        // The "Anular" flag gates this action for non-group-"1" users, with the
                        // same administrator override as New and Edit.
                        switch (dtPermiso.Rows[0]["Anular"].ToString())
                        {
                            case ("False"):
                            case (""):
                                MessageBox.Show("El administrador no le ha otorgado permisos para anular este documento.", "Permiso Inválido", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                drarolorLogin2 formlog = new drarolorLogin2();
                                formlog.ShowDialog();
                                if (formlog.IdUsuario == "" || formlog.ClaveUsuario == "") return;
                                dtPermisoUsuario = SELRAZO.ReglasNegocio.clsSeguridad.ValidarUsuario(formlog.IdUsuario, formlog.ClaveUsuario);
                                if (dtPermisoUsuario.Rows.Count == 0)
                                {
                                    MessageBox.Show("Usuario o contraseña incorrectas, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    return;
                                }
                                else
                                {
                                    if (dtPermisoUsuario.Rows[0]["Grupo"].ToString() != "1")
                                    {
                                        MessageBox.Show("El Usuario no tiene suficientes permisos para este proceso, debe ser un usuario administrador, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                        return;
                                    }
                                }
                                break;
                        }
                    }
                }
                
                // A return that is already voided is rejected before asking for confirmation or a
                // reason.
                if (this.chkAnulado.Checked)
                {
                    MessageBox.Show("La devolución de compra ya se encuentra anulada!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);

                    return;
                }

                if (MessageBox.Show("¿Desea anular la devolución " + this.txtNumero.Text + " ?", this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.No) return;

                drarolorInputBox formMotivo = new drarolorInputBox(this.Text, "Ingrese el motivo por el cual desea anular el documento");
                formMotivo.ShowDialog();
                // A null or empty reason cancels the void; nothing has been changed at this point.
                if (formMotivo.Valor == null) return;
                if (formMotivo.Valor == "") return;
                // The reason is appended to the existing observations text, not written over it.
                this.txtObservaciones.Text += formMotivo.Valor.ToString();
                this.chkAnulado.Checked = true;
                GuardarDevolucion();
                // GuardarDevolucion already reloads on success; this call reloads the current
                // number once more whatever the save returned.
                CargarDevolucion(this.txtNumero.Text);



            }
            catch (Exception ex)
            {
                frmErrores formErrores = new frmErrores(ex);
                formErrores.ShowDialog(this);
                formErrores.Dispose();


            }
            finally
            {
                dtPermiso.Dispose();
                dtPermisoUsuario.Dispose();
            }

        }

       
        /// <summary>
        /// Loads the first return of the selected consecutivo series; an empty result leaves the
        /// form unchanged.
        /// </summary>
        private void bbPrimero_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            System.Data.DataTable dt = new System.Data.DataTable();
            try
            {
                dt = SELRAZO.ReglasNegocio.clsDevolucionCompras.SeleccionarPrimerRegistro(IdConsecutivo);
                if (dt.Rows.Count == 0) return;
                this.txtNumero.Text = dt.Rows[0]["Numero"].ToString();
                CargarDevolucion(this.txtNumero.Text);
            }
            catch (Exception ex)
            {
                frmErrores formErrores = new frmErrores(ex);
                formErrores.BringToFront();
                formErrores.ShowDialog(this);
                formErrores.Dispose();
            }
            finally
            {
                dt.Dispose();
            }
        }

        /// <summary>
        /// Asks for the return before the current number within IdConsecutivo; with no earlier
        /// return the form stays as it is.
        /// </summary>
        private void bbAnterior_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            System.Data.DataTable dt = new System.Data.DataTable();
            try
            {
                dt = SELRAZO.ReglasNegocio.clsDevolucionCompras.SeleccionarAnteriorRegistro(this.txtNumero.Text, IdConsecutivo);
                if (dt.Rows.Count == 0) return;
                this.txtNumero.Text = dt.Rows[0]["Numero"].ToString();
                CargarDevolucion(this.txtNumero.Text);
            }
            catch (Exception ex)
            {
                frmErrores formErrores = new frmErrores(ex);
                formErrores.ShowDialog(this);
                formErrores.Dispose();
            }
            finally
            {
                dt.Dispose();
            }
        }

        /// <summary>
        /// Asks for the return after the current number within IdConsecutivo; at the end of the
        /// series nothing changes.
        /// </summary>
        private void bbSiguiente_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            System.Data.DataTable dt = new System.Data.DataTable();
            try
            {
                dt = SELRAZO.ReglasNegocio.clsDevolucionCompras.SeleccionarSiguienteRegistro(this.txtNumero.Text, IdConsecutivo);
                if (dt.Rows.Count == 0) return;
                this.txtNumero.Text = dt.Rows[0]["Numero"].ToString();
                CargarDevolucion(this.txtNumero.Text);
            }
            catch (Exception ex)
            {
                frmErrores formErrores = new frmErrores(ex);
                formErrores.ShowDialog(this);
                formErrores.Dispose();
            }
            finally
            {
                dt.Dispose();
            }
        }

        /// <summary>
        /// Loads the last return of the selected series; an empty series leaves the form as it is.
        /// </summary>
        private void bbUltimo_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            System.Data.DataTable dt = new System.Data.DataTable();
            try
            {
                dt = SELRAZO.ReglasNegocio.clsDevolucionCompras.SeleccionarUltimoRegistro(IdConsecutivo);
                if (dt.Rows.Count == 0) return;
                this.txtNumero.Text = dt.Rows[0]["Numero"].ToString();
                CargarDevolucion(this.txtNumero.Text);
            }
            catch (Exception ex)
            {
                frmErrores formErrores = new frmErrores(ex);
                formErrores.ShowDialog(this);
                formErrores.Dispose();
            }
            finally
            {
                dt.Dispose();
            }

        }
       
     

        /// <summary>
        /// Looks up the typed supplier document. On success it fills the name and rebinds the
        /// purchase-detail grid with the "**NINGUNO**" key, replacing whatever purchase lines were
        /// bound before. Returns false and clears the name when the document is not found.
        /// </summary>
        private Boolean CargarProveedor()
        {
            System.Data.DataTable dt = new System.Data.DataTable();
            try
            {
                dt = SELRAZO.ReglasNegocio.clsProveedores.Seleccionar(this.txtIdProveedor.Text);
                if (dt.Rows.Count == 0)
                {
                    System.Windows.Forms.MessageBox.Show(string.Format("El documento {0} no existe!", this.txtIdProveedor.Text.Trim()), this.Text, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                    this.txtNombreProveedor.Text = "";
                    return false;
                }

                this.txtNombreProveedor.Text = dt.Rows[0]["RazonSocial"].ToString();
                this.grdFacturacion.DataSource = SELRAZO.ReglasNegocio.clsDevolucionCompras.SeleccionarDetalleCompra("**NINGUNO**");

                return true;
            }
            catch (Exception ex)
            {
                frmErrores formErrores = new frmErrores(ex);
                formErrores.ShowDialog(this);
                formErrores.Dispose();
                return false;
            }
            finally
            {
                dt.Dispose();
            }
        }

        /// <summary>
        /// Only Enter acts. An empty box opens the supplier search and fills id, name and a reset
        /// purchase grid and number from the chosen row. A filled box is looked up through
        /// CargarProveedor.
        /// </summary>
        private void txtIdProveedor_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            try
            {

                int KeyAscii = e.KeyValue;
                if (KeyAscii == (int)Keys.Enter)
                {
                    
                    //Si es de solo consulta no hacer nada
                    if (this.txtIdProveedor.Properties.ReadOnly) return;

                    //Busqueda por contenido de control
                    if (this.txtIdProveedor.Text.Trim() == "")
                    {
                        //Buscar el proveedor
                        drarolorBusqueda formBusqueda = new drarolorBusqueda("proveedores", "Devolucion de factura: Búsqueda de proveedores");
                        formBusqueda.ShowDialog();
                        System.Data.DataRow drProveedor = formBusqueda.drRegistroSeleccionado;

                        // Closing the search without a selection leaves the supplier fields
                        // untouched.
                        if (drProveedor == null) return;

                        this.txtIdProveedor.Text = drProveedor["nit"].ToString();
                        this.txtNombreProveedor.Text = drProveedor["RazonSocial"].ToString();
                        // A newly chosen supplier invalidates any earlier purchase, so the
                        // purchase grid is rebound and the purchase number cleared.
                        this.grdFacturacion.DataSource = SELRAZO.ReglasNegocio.clsDevolucionCompras.SeleccionarDetalleCompra("**NINGUNO**");
                        this.txtNumeroCompra.Text = "";
                        return;
                    }

                    if (CargarProveedor())
                    {
                        this.txtIdProveedor.Focus();
                        this.txtIdProveedor.SelectAll();
                    }
                    else
                    {
                        // The name is cleared but the typed document is kept, so the user can
                        // correct it.
                        string Id = this.txtIdProveedor.Text;
                        this.txtNombreProveedor.Text = "";
                        this.txtIdProveedor.Text = Id;

                    }
                }
            }
            catch (Exception ex)
            {
                frmErrores formErrores = new frmErrores(ex);
                formErrores.BringToFront();
                formErrores.ShowDialog(this);
                formErrores.Dispose();
            }

        }

        /// <summary>
        /// Recomputes the return totals from every grid row and writes them to the return total
        /// boxes. Returns the final total, or 0 after showing an error. Values are entered with IVA
        /// included, so each line is first brought back to its pre-tax amount before the discount
        /// and tax are applied.
        /// </summary>
        private float TotalizarDevolucion()
        {
            try
            {
                this.vwDetalleDevoluciones.PostEditor();
                float subtotal = 0;
                float subtotalNeto = 0;
                float sinIVASinDesc = 0;
                float valorDescuento = 0;
                float totalDescuento = 0;
                float valorIVA = 0;
                float totalIVA = 0;
                float totalUnidades = 0;

                // The caption is reset on every call to mark that Valor is entered with IVA
                // included.
                vwDetalleDevoluciones.Columns["Valor"].Caption = "Valor Con IVA";
                for (int i = 0; i < vwDetalleDevoluciones.DataRowCount; ++i)
                {

                    // Refreshes the row's SubTotal before it is read below.
                    CargarSubtotalFilaDevolucion(vwDetalleDevoluciones.GetRowHandle(i));
                    DataRow dr = vwDetalleDevoluciones.GetDataRow(vwDetalleDevoluciones.GetRowHandle(i));
                    // The loop stops at the first handle without a DataRow, so rows after it are
                    // not added to the totals.
                    if (dr == null)
                    {
                        break;
                    }
                    // Empty Valor or IVA become "0" so the parses below do not fail; Cantidad and
                    // Descuento get no such default.
                    if (dr["Valor"].ToString() == "") dr["Valor"] = "0";
                    if (dr["IVA"].ToString() == "") dr["IVA"] = "0";


                    // Example: Valor 119, IVA 19, Cantidad 2 gives 119 / 1.19 * 2 = 200 before tax
                    // and discount.
                    sinIVASinDesc = float.Parse(dr["Valor"].ToString()) / ((float.Parse(dr["IVA"].ToString()) / 100) + 1) * float.Parse(dr["Cantidad"].ToString());
                    // Equals sinIVASinDesc * (1 - Descuento/100); with 200 and Descuento 10 this
                    // gives 180, and 20 goes to totalDescuento.
                    valorDescuento = ((-1 * sinIVASinDesc) * float.Parse(dr["Descuento"].ToString()) / 100) + sinIVASinDesc;
                    subtotalNeto += valorDescuento;
                    totalDescuento += (sinIVASinDesc - valorDescuento);
                    // IVA is charged on the discounted amount: 180 * 0.19 = 34.2 for the example
                    // line.
                    valorIVA = valorDescuento * (float.Parse(dr["IVA"].ToString()) / 100);
                    totalIVA += valorIVA;
                    if (dr["SubTotal"].ToString() == "") dr["SubTotal"] = "0";
                    subtotal += float.Parse(dr["SubTotal"].ToString());
                    totalUnidades += float.Parse(dr["Cantidad"].ToString());

                    // The unit price without IVA is stored back into the row rounded to 2
                    // decimals; 119 with IVA 19 gives 100.
                    dr["ValorSinIVA"] = Math.Round((float.Parse(dr["Valor"].ToString()) / (1 + (float.Parse(dr["IVA"].ToString())/100))),2);
                }

                this.txtretefuentedev.EditValue = ((subtotal - totalDescuento - totalDescuento) * (porcretefuentefac / 100));
                // The box labelled before-discount holds the sum of the rows' SubTotal column, not
                // the recomputed pre-tax amount.
                this.txtTotalAntesDescuentoDev.EditValue = subtotal; //subtotal
                this.txtTotalDescuentoDevolucion.EditValue = totalDescuento;
                this.txtValorIVADev.EditValue = totalIVA;
                this.txtTotalUnidadDevol.EditValue = totalUnidades;
              
                // Net amount after discounts, plus IVA, minus the withholding just computed; the
                // example line alone gives 180 + 34.2 minus the withholding.
                this.txtTotalDevolucion.EditValue = (double)(subtotalNeto + (double.Parse(this.txtValorIVADev.EditValue.ToString()))) - double.Parse(this.txtretefuentedev.EditValue.ToString());
                
                return float.Parse(this.txtTotalDevolucion.EditValue.ToString());
            }
            catch (Exception ex)
            {
                frmErrores formErrores = new frmErrores(ex);
                formErrores.BringToFront();
                formErrores.ShowDialog(this);
                formErrores.Dispose();
                return 0;
            }

        }

        /// <summary>
        /// Same calculation as TotalizarDevolucion, in double precision, over the purchase grid,
        /// writing to the purchase total boxes. Unlike the return side, the withholding is read
        /// from txtretefuentefac rather than computed here.
        /// </summary>
        private double TotalizarFacturacion()
        {
            try
            {

                this.vwDetalleFacturacion.PostEditor();

                double subtotal = 0;
                double subtotalNeto = 0;
                double sinIVASinDesc = 0;
                double valorDescuento = 0;
                double totalDescuento = 0;
                double valorIVA = 0;
                double totalIVA = 0;
                double totalUnidades = 0;

                // The caption marks Valor as an amount entered with IVA included.
                vwDetalleFacturacion.Columns["Valor"].Caption = "Valor Con IVA";
                for (int i = 0; i < vwDetalleFacturacion.DataRowCount; ++i)
                {

                    // The purchase row's SubTotal is refreshed before being summed below.
                    CargarSubtotalFilaCompra(vwDetalleFacturacion.GetRowHandle(i));
                    DataRow dr = vwDetalleFacturacion.GetDataRow(vwDetalleFacturacion.GetRowHandle(i));
                    // The loop stops at the first handle that has no DataRow behind it.
                    if (dr == null)
                    {
                        break;
                    }
                    if (dr["Valor"].ToString() == "") dr["Valor"] = "0";
                    if (dr["IVA"].ToString() == "") dr["IVA"] = "0";


                    // Removes IVA from the unit value and multiplies by quantity, as in the
                    // example on the return side: 119 at 19% times 2 gives 200.
                    sinIVASinDesc = double.Parse(dr["Valor"].ToString()) / ((double.Parse(dr["IVA"].ToString()) / 100) + 1) * double.Parse(dr["Cantidad"].ToString());
                    valorDescuento = ((-1 * sinIVASinDesc) * double.Parse(dr["Descuento"].ToString()) / 100) + sinIVASinDesc;
                    subtotalNeto += valorDescuento;
                    totalDescuento += (sinIVASinDesc - valorDescuento);
                    valorIVA = valorDescuento * (double.Parse(dr["IVA"].ToString()) / 100);
                    totalIVA += valorIVA;
                    if (dr["SubTotal"].ToString() == "") dr["SubTotal"] = "0";
                    subtotal += double.Parse(dr["SubTotal"].ToString());
                    totalUnidades += double.Parse(dr["Cantidad"].ToString());

                    // Writes the rounded unit price without IVA back into the purchase row.
                    dr["ValorSinIVA"] = Math.Round((double.Parse(dr["Valor"].ToString()) / (1 + (double.Parse(dr["IVA"].ToString()) / 100))),2);
                }
                               
                this.txtTotalAntesDescuentoFac.EditValue = subtotal;
                this.txtTotalDescuentoCompra.EditValue = totalDescuento;
                this.txtValorIVACompra.EditValue = totalIVA;
                this.txtTotalUnidadCompra.EditValue = totalUnidades;

                // Net after discounts plus IVA minus the purchase's own withholding value.
                this.txtTotalCompra.EditValue = (double)(subtotalNeto + (double.Parse(this.txtValorIVACompra.EditValue.ToString()))) - double.Parse(this.txtretefuentefac.EditValue.ToString());
                return float.Parse(this.txtTotalCompra.EditValue.ToString());
            }
            catch (Exception ex)
            {
                frmErrores formErrores = new frmErrores(ex);
                formErrores.BringToFront();
                formErrores.ShowDialog(this);
                formErrores.Dispose();
                return 0;
            }

        }


        /// <summary>
        /// Fixes the document series for the session. A valid pick sets IdConsecutivo, locks the
        /// fields, enables the menu and disables the combo. No selection clears IdConsecutivo and
        /// keeps the combo open.
        /// </summary>
        private void cmbConsecutivo_SelectionChangeCommitted(object sender, EventArgs e)
        {
            if (this.cmbConsecutivo.SelectedValue == null)
            {
                System.Windows.Forms.MessageBox.Show("Debe seleccionar un consecutivo válido de la lista!", this.Text, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                IdConsecutivo = "";
                this.cmbConsecutivo.Focus();
                return;
            }
            BloqueaMenu(false);
            BloquearControles(true);

            IdConsecutivo = this.cmbConsecutivo.SelectedValue.ToString();
            // With the combo disabled, the series can't change later, so navigation and saving
            // keep using the same IdConsecutivo.
            cmbConsecutivo.Enabled = false;
            
        }
        
   

        /// <summary>
        /// Double-clicking a return line calls CargarControles; errors are shown in the error form
        /// rather than thrown.
        /// </summary>
        private void grdDevoluciones_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                CargarControles();
            }
            catch (Exception ex)
            {
                frmErrores formularioEr = new frmErrores(ex);
                formularioEr.ShowDialog(this);
                formularioEr.Dispose();
            }
        }
        private void CargarControles()
        {
            try
            {
            }
            catch (Exception ex)
            {
                frmErrores formularioEr = new frmErrores(ex);
                formularioEr.ShowDialog(this);
                formularioEr.Dispose();
            }

        }

        /// <summary>
        /// Opens the training window for this form's Tag without blocking the form.
        /// </summary>
        private void bbAyuda_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            drarolorCapacitacion mostrar = new drarolorCapacitacion(this.Tag.ToString());
            mostrar.Show();
        }

        private void bbCerrar_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {

            this.Close();
        }
    }



}
