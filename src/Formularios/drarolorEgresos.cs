/*
 * Manages payment vouchers on a ribbon form. The user fixes a numbering series, browses or filters
 * that series' payments in a search grid, and creates new ones with a supplier and bank header
 * plus a grid of detail lines. BloquearControles and BloqueaMenu move the form between browse and
 * edit mode, and IdConsecutivo, set by SeleccionConsecutivo or by loading a payment, is shared by
 * searching and saving. Detail edits go through vwDetalle_CellValueChanged, which fills the
 * supplier, the invoice balance and the base, and each change ends in Totalizar, whose
 * debit-minus-credit result becomes the payment value. Saving commits the open grid editor,
 * validates, hands header and detail to clsEgresos.Guardar and reloads the stored record, and a
 * separate button exports vouchers from a chosen database to a '!'-separated text file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Data;
using DevExpress.XtraBars;
using SELRAZO.AccesoDatos;
using SELRAZO.ReglasNegocio;
using System.Text;

namespace SELRAZO.Formularios
{
    public partial class drarolorEgresos : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        /// <summary>
        /// Id of the series in use. It stays empty until SeleccionConsecutivo or CargarEgreso sets
        /// it. It is passed to clsEgresos.Guardar and parsed as an int by the search filter, so
        /// filtering while it is empty raises a FormatException that ends in the error form.
        /// </summary>
        private string IdConsecutivo = "";
        /// <summary>
        /// Read once from the "idcajapos" app setting in Load and passed unchanged to
        /// clsEgresos.Guardar with every save.
        /// </summary>
        private string IdCaja = "";
        /// <summary>
        /// Two-row lookup of nature codes built in Load. "C" is the code Totalizar subtracts, and
        /// any other code counts as a debit.
        /// </summary>
        DataTable dtNaturaleza = new DataTable();
        /// <summary>
        /// Lookup editors built in code rather than bound to grid columns.
        /// vwDetalle_CustomRowCellEdit hands each one to the detail cells of its column, and cmbnit
        /// gets its supplier list when the header supplier is confirmed or refreshed.
        /// </summary>
        DevExpress.XtraEditors.Repository.RepositoryItemGridLookUpEdit cmbnit = new DevExpress.XtraEditors.Repository.RepositoryItemGridLookUpEdit();
        DevExpress.XtraEditors.Repository.RepositoryItemGridLookUpEdit cmbidcentrocostos = new DevExpress.XtraEditors.Repository.RepositoryItemGridLookUpEdit();
        DevExpress.XtraEditors.Repository.RepositoryItemGridLookUpEdit cmbconceptocontable = new DevExpress.XtraEditors.Repository.RepositoryItemGridLookUpEdit();
        DevExpress.XtraEditors.Repository.RepositoryItemGridLookUpEdit cmbnaturaleza = new DevExpress.XtraEditors.Repository.RepositoryItemGridLookUpEdit();
        /// <summary>
        /// Its invoice list is rebound per supplier and per case: pending invoices while a payment
        /// is new, and all of the supplier's invoices once a saved payment is shown.
        /// </summary>
        DevExpress.XtraEditors.Repository.RepositoryItemGridLookUpEdit cmbFacturasCliente = new DevExpress.XtraEditors.Repository.RepositoryItemGridLookUpEdit();

        /// <summary>
        /// Opens the form with nothing loaded: only the series combo works until a series is
        /// chosen (SeleccionConsecutivo unlocks the menu).
        /// </summary>
        public drarolorEgresos()
        {
            InitializeComponent();
            this.Tag = "drarolorEgresos";
            // Browse mode (controls locked, menu enabled) is set first, and then the menu buttons
            // are switched off again because no series has been chosen yet. SeleccionConsecutivo
            // turns them back on.
            BloquearControles(true);
            BloqueaMenu(false);
            bbNuevo.Enabled = false;
            bbImprimir.Enabled = false;
            bbBuscar.Enabled = false;
            bbEnviarCorreo.Enabled = false;
            bbCrearPlantilla.Enabled = false;
            grdbusqueda.Enabled = false;
        }

        /// <summary>
        /// Opens the form on a given payment (from the supplier history).
        /// </summary>
        public drarolorEgresos(string paraNumero)
        {
            InitializeComponent();
            this.Tag = "drarolorEgresos";
            // Only the number is stored here. Load loads the payment through CargarEgreso after
            // the combos are bound, so the series combo can be set to the payment's series. Unlike
            // the parameterless constructor, the menu buttons are left enabled.
            txtNumero.Text = paraNumero;
            BloquearControles(true);
            BloqueaMenu(false);
        }

        private void drarolorEgresos_Load(object sender, EventArgs e)
        {
            try
            {
                // Taken as-is from configuration. Nothing in this form checks it before it reaches
                // Guardar.
                IdCaja = System.Configuration.ConfigurationManager.AppSettings["idcajapos"];
                // The codes D and C match what the invoice-balance logic writes into the
                // Naturaleza column and what Totalizar reads.
                dtNaturaleza.Columns.Add("IdNaturaleza", typeof(string));
                dtNaturaleza.Columns.Add("Naturaleza", typeof(string));
                dtNaturaleza.Rows.Add("D", "Debito");
                dtNaturaleza.Rows.Add("C", "Credito");
                cargarrepositorios();
                // The Enter handlers are attached here because the repository items are created in
                // code, not in the designer.
                cmbnit.Enter += Cmbnit_Enter;
                cmbidcentrocostos.Enter += Cmbidcentrocostos_Enter;
                cmbconceptocontable.Enter += Cmbconceptocontable_Enter;
                cmbnaturaleza.Enter += Cmbnaturaleza_Enter;
                cmbFacturasCliente.Enter += CmbFacturasCliente_Enter;

                // The bank combo stores "idbanco" and shows "banco". CargarEgreso later writes a
                // stored idBanco into EditValue as a string.
                cmbIdBanco.Properties.DataSource = clsBancos.SeleccionarActivosCombo();
                cmbIdBanco.Properties.ValueMember = "idbanco";
                cmbIdBanco.Properties.DisplayMember = "banco";

                // Only series registered for form type "E" are offered.
                cmbConsecutivo.DataSource = clsConsecutivos.SeleccionarConsecutivosFormulario("E");
                cmbConsecutivo.ValueMember = "IdConsecutivo";
                cmbConsecutivo.DisplayMember = "Consecutivo";

                // The detail grid is bound with the detail query for a placeholder number, so the
                // view has the columns hidden on the next lines and read by Totalizar (Anulado,
                // Valor, base, porcentaje, Naturaleza). LimpiarControles resets the grid the same
                // way.
                grdDetalle.DataSource = clsEgresos.SeleccionarDetalle("**NINGUNO**");
                vwDetalle.Columns["ID"].Visible = false;
                vwDetalle.Columns["Numero"].Visible = false;
                vwDetalle.Columns["Anulado"].Visible = false;
                vwDetalle.Columns["IdConceptoEgreso"].Visible = false;
                vwDetalle.Columns["idreferencia"].Visible = false;
                // The search grid starts with an empty filter and series 0.
                // vwbusqueda_ColumnFilterChanged replaces it with the chosen series later.
                grdbusqueda.DataSource = clsEgresos.SeleccionarFiltradoConsecutivo("", 0);

                // When the second constructor set a number, this loads the payment and fixes its
                // series. The automatic series selection below only runs when the number box is
                // empty.
                CargarEgreso(txtNumero.Text);
                // A single series is taken at once; with several the user picks one.
                if (txtNumero.Text.Trim() == "")
                {
                    // Example: with exactly one series it is selected and applied at once. With
                    // two or more, the combo is cleared so the user has to commit one, which
                    // reaches SeleccionConsecutivo through SelectionChangeCommitted.
                    if (cmbConsecutivo.Items.Count == 1)
                    {
                        cmbConsecutivo.SelectedIndex = 0;
                        SeleccionConsecutivo();
                    }
                    else
                        cmbConsecutivo.SelectedIndex = -1;
                }
            }
            catch (Exception ex)
            {
                // Any failure while loading is shown modally in frmErrores, which is then
                // disposed. The form stays open with whatever was set before the failure.
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
        }

        /// <summary>
        /// Fixes the series for the rest of the form's life. The combo is disabled here and no
        /// shown code enables it again. This method also unlocks the menu buttons the constructor
        /// disabled and enables the search grid.
        /// </summary>
        private void SeleccionConsecutivo()
        {
            // SelectedValue is null after SelectedIndex = -1 or when nothing matches, so the
            // series is cleared and the user is sent back to the combo.
            if (cmbConsecutivo.SelectedValue == null)
            {
                MessageBox.Show("Debe seleccionar un consecutivo válido de la lista!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                IdConsecutivo = "";
                cmbConsecutivo.Focus();
                return;
            }
            IdConsecutivo = cmbConsecutivo.SelectedValue.ToString();
            // BloqueaMenu(false) enables Nuevo, Imprimir, Buscar, EnviarCorreo and CrearPlantilla,
            // which the parameterless constructor had switched off.
            BloqueaMenu(false);
            BloquearControles(true);
            cmbConsecutivo.Enabled = false;
            grdbusqueda.Enabled = true;
        }

        /// <summary>
        /// true locks the header and the detail for browsing; false opens them for a payment.
        /// </summary>
        public void BloquearControles(bool bloquea)
        {
            txtIdProveedor.Enabled = !bloquea;
            btnActualizarProveedor.Enabled = !bloquea;
            btnFacturasMasViejas.Enabled = !bloquea;
            cmbIdBanco.Enabled = !bloquea;
            dtmfecha.Enabled = !bloquea;
            txtnrocheque.Enabled = !bloquea;
            rdgSello.Enabled = !bloquea;
            cmbidbancodestino.Enabled = !bloquea;
            // Observations are made read-only instead of disabled, unlike the other header
            // controls.
            txtObservaciones.Properties.ReadOnly = bloquea;
            // This option only controls in-grid editing. Deleting with the Delete key goes through
            // eliminarregistro, which applies its own edit-mode check on bbGuardar.Enabled.
            vwDetalle.OptionsBehavior.Editable = !bloquea;
        }

        /// <summary>
        /// true is editing (only Save, Cancel and Load template); false is browsing.
        /// </summary>
        public void BloqueaMenu(bool bloquea)
        {
            // Save, Cancel and the template loader follow the flag, and every other button takes
            // the opposite state, so the two groups are never enabled together.
            bbGuardar.Enabled = bloquea;
            bbCancelar.Enabled = bloquea;
            bbCargarPlantilla.Enabled = bloquea;
            bbNuevo.Enabled = !bloquea;
            bbImprimir.Enabled = !bloquea;
            bbBuscar.Enabled = !bloquea;
            bbEnviarCorreo.Enabled = !bloquea;
            bbCrearPlantilla.Enabled = !bloquea;
            btndesbloquearconsecutivos.Enabled = !bloquea;
        }

        /// <summary>
        /// Resets the header and the detail for a new payment but keeps the series (IdConsecutivo
        /// and the locked combo). The destination-bank source is dropped because its accounts
        /// depend on the supplier.
        /// </summary>
        private void LimpiarControles()
        {
            txtNumero.Text = "";
            txtIdProveedor.Text = "";
            txtNombreProveedor.Text = "";
            txtCuenta.Text = "";
            txtnrocheque.Text = "";
            txtcuentadestino.Text = "";
            txtObservaciones.Text = "";
            cmbIdBanco.EditValue = null;
            cmbidbancodestino.DataSource = null;
            // A cleared payment starts with seal option 0, not annulled, and dated now.
            rdgSello.EditValue = 0;
            tgAnulado.EditValue = false;
            dtmfecha.DateTime = DateTime.Now;
            grdDetalle.DataSource = clsEgresos.SeleccionarDetalle("**NINGUNO**");
            // Recomputes the totals on the empty detail, so the debit, credit and value boxes show
            // zero.
            Totalizar();
        }

        /// <summary>
        /// Looks up the supplier typed in the header: true when it exists and is active (its name
        /// and its bank accounts are then loaded), false otherwise.
        /// </summary>
        private bool CargarProveedores()
        {
            // The table is disposed in the finally block, which runs on the early returns too.
            DataTable dt = new DataTable();
            try
            {
                dt = clsProveedores.Seleccionar(txtIdProveedor.Text.Trim());
                if (dt.Rows.Count == 0)
                {
                    MessageBox.Show(string.Format("El proveedor {0} no existe, por favor verifique!", txtIdProveedor.Text), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
                // Estado is converted from its text form. A value other than a true/false string
                // throws, and the catch block reports it and returns false.
                if (!Convert.ToBoolean(dt.Rows[0]["Estado"].ToString()))
                {
                    MessageBox.Show(string.Format("El proveedor {0} se encuentra inactivo!", dt.Rows[0]["RazonSocial"].ToString()), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
                txtNombreProveedor.Text = dt.Rows[0]["RazonSocial"].ToString();
                // The destination-bank combo is filled with this supplier's own accounts and left
                // with no selection, so the user has to pick one.
                cmbidbancodestino.DataSource = clsProveedores.SeleccionarBancosCombo(txtIdProveedor.Text.Trim());
                cmbidbancodestino.ValueMember = "idbanco";
                cmbidbancodestino.DisplayMember = "banco";
                cmbidbancodestino.SelectedIndex = -1;
                return true;
            }
            catch (Exception ex)
            {
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
                return false;
            }
            finally
            {
                dt.Dispose();
            }
        }

        /// <summary>
        /// A supplier chosen on a detail line becomes the payment's supplier when the header has
        /// none yet.
        /// </summary>
        private void CargarInfoProveedor(string paranit)
        {
            // A supplier already in the header is kept, even when a detail line names another one.
            if (txtIdProveedor.Text.Trim() != "") return;
            txtIdProveedor.Text = paranit;
            CargarProveedores();
        }

        private void CargarComboboxFacturaGrid(string paranit)
        {
            // Lists only the supplier's pending invoices. vwDetalle_CustomRowCellEdit rebinds this
            // editor again each time it supplies a Factura cell.
            cmbFacturasCliente.DataSource = clsEgresos.SeleccionarFacturasPendientesClientes(paranit);
            cmbFacturasCliente.ValueMember = "Factura";
            cmbFacturasCliente.DisplayMember = "Factura";
        }

        /// <summary>
        /// Sums the detail: debit lines pay invoices, credit lines are taken off. The result is the
        /// payment's value.
        /// </summary>
        private decimal Totalizar()
        {
            decimal debitos = 0, creditos = 0;
            // Pushes the value still being typed into its row, so the total includes it.
            vwDetalle.PostEditor();
            DataTable dt = grdDetalle.DataSource as DataTable;
            if (dt != null)
            {
                foreach (DataRow dr in dt.Rows)
                {
                    // Rows marked Deleted are skipped because reading their fields would throw.
                    if (dr.RowState == DataRowState.Deleted) continue;
                    // Blank Anulado, Valor, base and porcentaje are written back into the rows as
                    // false or 0, so the detail handed to Guardar has no empty values in those
                    // columns.
                    if (dr["Anulado"].ToString() == "") dr["Anulado"] = false;
                    if (Convert.ToBoolean(dr["Anulado"])) continue;
                    if (dr["Valor"].ToString() == "") dr["Valor"] = 0;
                    if (dr["base"].ToString() == "") dr["base"] = 0;
                    if (dr["porcentaje"].ToString() == "") dr["porcentaje"] = 0;
                    // Example: D 100000, C 15000 and an annulled D 50000 give debitos 100000,
                    // creditos 15000 and a value of 85000. Any code other than "C", including an
                    // empty one, counts as a debit.
                    if (dr["Naturaleza"].ToString() == "C") creditos += decimal.Parse(dr["Valor"].ToString());
                    else debitos += decimal.Parse(dr["Valor"].ToString());
                }
            }
            txtTotalDebitos.EditValue = debitos;
            txtTotalCreditos.EditValue = creditos;
            // The value is negative when credits exceed debits. GuardarEgreso passes it on as a
            // double.
            txtValor.EditValue = debitos - creditos;
            return debitos - creditos;
        }

        /// <summary>
        /// Fills the header and the detail from the stored record. A number with no record returns
        /// without changing anything. The series comes from the record, so a payment opened by
        /// number brings its own series.
        /// </summary>
        private void CargarEgreso(string Numero)
        {
            DataTable dt = new DataTable();
            try
            {
                dt = clsEgresos.Seleccionar(Numero);
                if (dt.Rows.Count == 0) return;
                txtNumero.Text = Numero;
                IdConsecutivo = dt.Rows[0]["IdConsecutivo"].ToString();
                // The combo is set to the record's series and locked, as SeleccionConsecutivo
                // would do.
                cmbConsecutivo.SelectedValue = IdConsecutivo;
                cmbConsecutivo.Enabled = false;
                txtIdProveedor.Text = dt.Rows[0]["Nit"].ToString();
                // The supplier name is looked up without the active check that CargarProveedores
                // applies, so a saved payment of an inactive supplier still shows the name.
                DataTable dtp = clsProveedores.Seleccionar(txtIdProveedor.Text);
                txtNombreProveedor.Text = dtp.Rows.Count > 0 ? dtp.Rows[0]["RazonSocial"].ToString() : "";
                if (dt.Rows[0]["Fecha"].ToString() != "") dtmfecha.DateTime = Convert.ToDateTime(dt.Rows[0]["Fecha"]);
                // An empty Anulado field reads as not annulled, and an empty Sello field reads as
                // 0 on the next lines.
                tgAnulado.EditValue = dt.Rows[0]["Anulado"].ToString() != "" && Convert.ToBoolean(dt.Rows[0]["Anulado"]);
                cmbIdBanco.EditValue = dt.Rows[0]["idBanco"].ToString();
                txtCuenta.Text = dt.Rows[0]["Cuenta"].ToString();
                txtnrocheque.Text = dt.Rows[0]["nrocheque"].ToString();
                rdgSello.EditValue = dt.Rows[0]["Sello"].ToString() != "" ? int.Parse(dt.Rows[0]["Sello"].ToString()) : 0;
                txtObservaciones.Text = dt.Rows[0]["observaciones"].ToString();
                txtcuentadestino.Text = dt.Rows[0]["cuentadestino"].ToString();
                // The total shown is recomputed by Totalizar from the loaded lines. This method
                // never reads a stored total.
                grdDetalle.DataSource = clsEgresos.SeleccionarDetalle(Numero);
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

        private void ImprimirEgreso(string Numero)
        {
            // A blank number (nothing loaded) does nothing. Otherwise the report form opens
            // modally and is disposed when closed.
            if (Numero.Trim() == "") return;
            drarolorReporteEgresos frm = new drarolorReporteEgresos(Numero);
            frm.StartPosition = FormStartPosition.CenterScreen;
            frm.ShowDialog();
            frm.Dispose();
        }

        private void bbNuevo_ItemClick(object sender, ItemClickEventArgs e)
        {
            DataTable dt = new DataTable();
            DataTable dtUsuario = new DataTable();
            try
            {
                // Looks up this form's permissions (keyed by the form's Tag) for the logged user.
                // No row means no access at all.
                dt = clsSeguridad.ValidarPermisos(this.Tag.ToString(), drarolorLogin.IdUsuario);
                if (dt.Rows.Count == 0)
                {
                    MessageBox.Show("El administrador no le ha otorgado permisos para crear documentos!", "Permiso Inválido", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // Outside group "1" the "Nuevo" right is needed, or an administrator's login.
                if (dt.Rows[0]["IdGrupo"].ToString() != "1" && (dt.Rows[0]["Nuevo"].ToString() == "False" || dt.Rows[0]["Nuevo"].ToString() == ""))
                {
                    MessageBox.Show("El administrador no le ha otorgado permisos para crear documentos!", "Permiso Inválido", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    drarolorLogin2 frmLogin = new drarolorLogin2();
                    frmLogin.ShowDialog();
                    // Cancelling the override login, or leaving the user or password empty, aborts
                    // without another message.
                    if (frmLogin.IdUsuario == "" || frmLogin.ClaveUsuario == "") return;
                    dtUsuario = clsSeguridad.ValidarUsuario(frmLogin.IdUsuario, frmLogin.ClaveUsuario);
                    if (dtUsuario.Rows.Count == 0)
                    {
                        MessageBox.Show("Usuario o contraseña incorrectas, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    // Example: a user in group 3 with Nuevo "False" is asked for other
                    // credentials, and the action only goes on if those credentials belong to
                    // group "1". The logged user in drarolorLogin is not changed by this check.
                    if (dtUsuario.Rows[0]["Grupo"].ToString() != "1")
                    {
                        MessageBox.Show("El Usuario no tiene suficientes permisos para este proceso, debe ser un usuario administrador, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                }
                // The controls are unlocked, the menu is switched to edit mode and the form is
                // cleared. Clearing also empties txtNumero, so Guardar receives a blank number for
                // a new payment.
                BloquearControles(false);
                BloqueaMenu(true);
                LimpiarControles();
                txtIdProveedor.Focus();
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
                dtUsuario.Dispose();
            }
        }

        private void bbGuardar_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Commits the cell editor and the focused row into the bound DataTable before
            // validation. Without this the line being typed would be left out of the totals and
            // the save.
            vwDetalle.PostEditor();
            vwDetalle.UpdateCurrentRow();
            GuardarEgreso();
        }

        private void GuardarEgreso()
        {
            try
            {
                // The checks run in order (supplier exists, bank chosen, at least one line), and
                // the first failure focuses the control to fix. Annulled lines count as lines, so
                // a payment whose lines are all annulled passes with a value of 0.
                if (!clsProveedores.ExisteProveedor(txtIdProveedor.Text.Trim()))
                {
                    MessageBox.Show("Debe ingresar el documento del proveedor!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtIdProveedor.Focus();
                    return;
                }
                if (cmbIdBanco.EditValue == null || cmbIdBanco.EditValue.ToString() == "")
                {
                    MessageBox.Show("Debe seleccionar el banco del pago!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    cmbIdBanco.Focus();
                    return;
                }
                DataTable dt = (DataTable)grdDetalle.DataSource;
                if (dt.Rows.Count == 0)
                {
                    MessageBox.Show("Debe ingresar almenos un registro para crear el egreso!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    vwDetalle.Focus();
                    return;
                }
                // The total is recomputed right before saving, so the value sent matches the
                // detail as committed.
                decimal valor = Totalizar();
                // Guardar returns the stored number, and the progress bar item is passed in for it
                // to use. The series, register id and all header fields come from the form state
                // built above.
                string Numero = clsEgresos.Guardar(IdConsecutivo, txtNumero.Text, Convert.ToBoolean(tgAnulado.EditValue), txtIdProveedor.Text.Trim(), dtmfecha.DateTime, (double)valor,
                    0, Convert.ToInt32(rdgSello.EditValue), cmbIdBanco.EditValue.ToString(), dt, new DataTable(), txtCuenta.Text, IdCaja,
                    txtnrocheque.Text, txtObservaciones.Text, txtcuentadestino.Text, bbprogreso);
                // An empty number leaves the form in edit mode, so the user can correct it and
                // save again.
                if (Numero == "") return;
                // Reloading from the database fills txtNumero with the saved number and shows the
                // stored data before returning to browse mode.
                CargarEgreso(Numero);
                BloquearControles(true);
                BloqueaMenu(false);
            }
            catch (Exception ex)
            {
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
        }

        private void bbCancelar_ItemClick(object sender, ItemClickEventArgs e)
        {
            // A payment that already exists is reloaded, which discards unsaved edits. A new one
            // (no stored record) is simply cleared.
            if (clsEgresos.Seleccionar(txtNumero.Text).Rows.Count == 0) LimpiarControles();
            else CargarEgreso(txtNumero.Text);
            BloquearControles(true);
            BloqueaMenu(false);
        }

        private void txtIdProveedor_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Enter or '+' confirms the supplier box. An empty box first opens the supplier
                // search.
                switch (e.KeyData)
                {
                    case Keys.Return: // Ejecutar presionando la tecla ENTER
                    case Keys.Oemplus: // Ejecutar presionando la tecla +
                        if (this.txtIdProveedor.Text.Trim() == "")
                        {
                            drarolorBusquedaClientes frmBuscarProveedor = new drarolorBusquedaClientes("PROVEEDORES", "Egresos: Búsqueda de proveedores");
                            frmBuscarProveedor.BringToFront();
                            frmBuscarProveedor.StartPosition = FormStartPosition.CenterScreen;
                            frmBuscarProveedor.ShowDialog();
                            DataRow drRegistroSeleccionado = frmBuscarProveedor.drRegistroSeleccionado;
                            // Closing the search without a choice clears the box and keeps focus
                            // on it.
                            if (drRegistroSeleccionado == null)
                            {
                                this.txtIdProveedor.Text = "";
                                this.txtIdProveedor.Focus();
                                return;
                            }
                            else
                            {
                                this.txtIdProveedor.Text = drRegistroSeleccionado["nit"].ToString();
                                this.txtNombreProveedor.Text = drRegistroSeleccionado["RazonSocial"].ToString();
                                this.cmbIdBanco.Focus();
                                this.cmbIdBanco.SelectAll();
                            }
                        }
                        // The typed or chosen supplier is validated. On success the name and the
                        // destination bank accounts are loaded.
                        if (CargarProveedores() == true)
                        {
                            this.txtIdProveedor.Focus();
                            this.txtIdProveedor.SelectAll();
                        }
                        else
                        {
                            // When validation fails, the name is blanked but the typed document
                            // stays, so the user can correct it.
                            string Nit = this.txtIdProveedor.Text;
                            this.txtNombreProveedor.Text = "";
                            this.txtIdProveedor.Text = Nit;
                        }
                        //inicio
                        this.cmbnit.DataSource = clsProveedores.SeleccionarCombo();
                        // The supplier lookup used by the detail's Nit cells is rebound on every
                        // confirmation, so suppliers created meanwhile appear. It stores Nit and
                        // shows RazonSocial, and its popup filters by contains while the user
                        // types.
                        this.cmbnit.ValueMember = "Nit";
                        this.cmbnit.DisplayMember = "RazonSocial";
                        this.cmbnit.PopupFilterMode = DevExpress.XtraEditors.PopupFilterMode.Contains;
                        this.cmbnit.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
                        this.cmbnit.ImmediatePopup = true;
                        ///fin
                        break;
                }
            }
            catch (Exception ex)
            {
                frmErrores efrmMensajeError = new frmErrores(ex);
                efrmMensajeError.BringToFront();
                efrmMensajeError.ShowDialog();
                efrmMensajeError.Dispose();
            }
        }

        private void vwDetalle_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            vwDetalle.PostEditor();
            // Reacts to the changed cell by column name. Nit loads supplier data, Factura loads
            // the invoice balance, and Valor or porcentaje recompute the base.
            switch (e.Column.Name.ToLower())
            {
                case "colnit":
                    DataRow drItem = vwDetalle.GetDataRow(e.RowHandle);
                    // Typing "+" in the Nit cell opens the supplier search instead of taking the
                    // text as a document.
                    if (e.Value.ToString() == "+")
                    {
                        drarolorBusquedaClientes frmBuscarProveedor = new drarolorBusquedaClientes("PROVEEDORES", "Egresos: Búsqueda de proveedores");
                        frmBuscarProveedor.BringToFront();
                        frmBuscarProveedor.StartPosition = FormStartPosition.CenterScreen;
                        frmBuscarProveedor.ShowDialog();
                        DataRow drRegistroSeleccionado = frmBuscarProveedor.drRegistroSeleccionado;
                        if (drRegistroSeleccionado == null)
                        {
                            // Cancelling the search clears the cell.
                            drItem["Nit"] = "";
                            return;
                        }

                        DataTable dtTerceros = new DataTable();
                        dtTerceros = clsProveedores.Seleccionar(drRegistroSeleccionado["Nit"].ToString());
                        if (dtTerceros.Rows.Count == 0)
                        {
                            if (MessageBox.Show(string.Format("El documento {0} no existe, ¿desea crear el proveedor?", e.Value.ToString().Trim()),
                                this.Text, System.Windows.Forms.MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                            {
                                drItem["Nit"] = "";
                                return;
                            }
                            else
                            {
                                // The supplier master form opens on the chosen document.
                                // Afterwards the header supplier is filled if the header is still
                                // empty.
                                drarolorMaestroProveedores frmProveedores = new drarolorMaestroProveedores(drRegistroSeleccionado["Nit"].ToString());
                                frmProveedores.ShowDialog();
                                CargarInfoProveedor(drRegistroSeleccionado["Nit"].ToString());
                                return;
                            }
                        }
                        else
                        {
                            // An inactive supplier only produces a warning, and the cell keeps its
                            // value.
                            if (!Convert.ToBoolean(dtTerceros.Rows[0]["Estado"].ToString()))
                            {
                                MessageBox.Show(string.Format("El Proveedores {0} se encuentra inactivo!",
                                dtTerceros.Rows[0]["RazonSocial"].ToString()), this.Text, System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }
                            // The header supplier is filled if empty, and the invoice list is
                            // loaded for this supplier.
                            CargarInfoProveedor(drRegistroSeleccionado["Nit"].ToString());
                            CargarComboboxFacturaGrid(drRegistroSeleccionado["Nit"].ToString());
                            dtTerceros.Dispose();
                            // Leaves the switch, so the typed-document path below runs only for
                            // values other than "+".
                            break;
                        }
                    }

                    DataTable dtTerceros1 = new DataTable();
                    // A typed document is checked against the supplier master. If it is unknown,
                    // the user can create it, and the invoice list is then loaded for the new
                    // document.
                    dtTerceros1 = clsProveedores.Seleccionar(e.Value.ToString());
                    if (dtTerceros1.Rows.Count == 0)
                    {
                        if (MessageBox.Show(string.Format("El documento {0} no existe, ¿desea crear el proveedor?", e.Value.ToString().Trim()),
                            this.Text, System.Windows.Forms.MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                        {
                            drItem["Nit"] = "";
                            return;
                        }
                        else
                        {
                            drarolorMaestroProveedores frmProveedores = new drarolorMaestroProveedores(e.Value.ToString());
                            frmProveedores.ShowDialog();
                            CargarInfoProveedor(e.Value.ToString());
                            CargarComboboxFacturaGrid(e.Value.ToString());
                            break;
                        }
                    }
                    else
                    {
                        if (!Convert.ToBoolean(dtTerceros1.Rows[0]["Estado"].ToString()))
                        {
                            MessageBox.Show(string.Format("El Proveedores {0} se encuentra inactivo!",
                            dtTerceros1.Rows[0]["RazonSocial"].ToString()), this.Text, System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                        CargarInfoProveedor(e.Value.ToString());
                        CargarComboboxFacturaGrid(e.Value.ToString());
                        dtTerceros1.Dispose();
                        break;
                    }

                case "colfactura":
                    DataRow drItemFRA = vwDetalle.GetDataRow(e.RowHandle);
                    if (drItemFRA == null) return;

                    // The invoice balance is read for the line's supplier and invoice. Its
                    // magnitude, rounded to whole units, becomes the value, and its sign chooses
                    // the nature. Example: -12345.6 gives Valor 12346 and Naturaleza "C".
                    // Math.Round rounds midpoints to even, so 12344.5 gives 12344.
                    double dblSaldoFactura = clsEgresos.SeleccionarSaldoFactura(drItemFRA["Nit"].ToString(), e.Value.ToString());
                    drItemFRA["Valor"] = Math.Round(Math.Abs(dblSaldoFactura), 0);
                    if (dblSaldoFactura < 0)
                        drItemFRA["Naturaleza"] = "C";
                    else
                        drItemFRA["Naturaleza"] = "D";
                    Totalizar();
                    break;

                case "colporcentaje":
                case "colvalor":
                    DataRow drItemValor = vwDetalle.GetDataRow(e.RowHandle);
                    //Control para calcular la base
                    if (drItemValor["Valor"].ToString() == "")
                        drItemValor["Valor"] = "0";
                    if (drItemValor["porcentaje"].ToString() == "")
                        drItemValor["porcentaje"] = "0";
                    // The base is the value divided by the percentage. Example: Valor 25000 and
                    // porcentaje 2.5 give 25000 / 0.025 = 1000000. A percentage of 0 or less sets
                    // the base to 0 and avoids dividing by zero, and blank fields are set to "0"
                    // first so the parse succeeds.
                    if (decimal.Parse(drItemValor["porcentaje"].ToString()) > 0)
                    {
                        drItemValor["base"] = Math.Round(decimal.Parse(drItemValor["Valor"].ToString()) / (decimal.Parse(drItemValor["porcentaje"].ToString()) / 100), 0);
                    }
                    else
                        drItemValor["base"] = "0";
                    Totalizar();
                    break;
            }
        }
        private void cmbConsecutivo_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // This event fires only when the user commits a choice, not when code sets
            // SelectedIndex or SelectedValue. That is why Load and CargarEgreso handle the series
            // themselves.
            SeleccionConsecutivo();
        }
        private void vwDetalle_InvalidValueException(object sender, DevExpress.XtraEditors.Controls.InvalidValueExceptionEventArgs e)
        {
            // Shows the grid's error message with the form caption, then closes the editor.
            e.ExceptionMode = DevExpress.XtraEditors.Controls.ExceptionMode.DisplayError;
            e.WindowCaption = this.Text;
            vwDetalle.HideEditor();
        }

        private void vwDetalle_ValidateRow(object sender, DevExpress.XtraGrid.Views.Base.ValidateRowEventArgs e)
        {
            try
            {
                // The checks run only when the focused column is Valor, Nit or Naturaleza. A row
                // left from any other column is accepted without them.
                switch (this.vwDetalle.FocusedColumn.FieldName.ToLower())
                {
                    case ("valor"):
                    case ("nit"):
                    case ("naturaleza"):
                        DataRowView drItem = (DataRowView)e.Row;
                        if (drItem == null) return;

                        e.ErrorText = "";
                        if (drItem.Row["nit"] != null)
                        {
                            // The supplier is checked first, then the value, then the nature. The
                            // first failure shows a message, marks the row invalid and returns.
                            if (!clsProveedores.ExisteProveedor(drItem.Row["nit"].ToString())) // Valida que exista
                            {
                                MessageBox.Show("Debe seleccionar un proveedor válido.",
                                                this.Text,
                                                MessageBoxButtons.OK,
                                                MessageBoxIcon.Exclamation);
                                e.Valid = false;
                                return;
                            }
                        }

                        if (drItem.Row["Valor"] != null)
                        {
                            if (drItem.Row["Valor"].ToString() == "")
                            {
                                MessageBox.Show("Debe ingresar una valor válido.",
                                                this.Text,
                                                MessageBoxButtons.OK,
                                                MessageBoxIcon.Exclamation);
                                e.Valid = false;
                                return;
                            }
                        }

                        if (drItem.Row["Naturaleza"] != null)
                        {
                            if (drItem.Row["Naturaleza"].ToString() == "")
                            {
                                MessageBox.Show("Debe seleccionar una naturaleza válida.",
                                                this.Text,
                                                MessageBoxButtons.OK,
                                                MessageBoxIcon.Exclamation);
                                e.Valid = false;
                                return;
                            }
                        }

                        break;
                }
                e.Valid = true;
            }
            catch (Exception ex)
            {

                frmErrores efrmMensajeError = new frmErrores(ex);
                efrmMensajeError.BringToFront();
                efrmMensajeError.ShowDialog();
                efrmMensajeError.Dispose();
            }
        }
        private void vwDetalle_InvalidRowException(object sender, DevExpress.XtraGrid.Views.Base.InvalidRowExceptionEventArgs e)
        {
            // ValidateRow has already shown its own message, so the grid adds none and the row
            // stays open until it is corrected.
            e.ExceptionMode = DevExpress.XtraEditors.Controls.ExceptionMode.NoAction;
        }
        private void vwDetalle_InitNewRow(object sender, DevExpress.XtraGrid.Views.Grid.InitNewRowEventArgs e)
        {
            DevExpress.XtraGrid.Views.Grid.GridView View = sender as DevExpress.XtraGrid.Views.Grid.GridView;

            // When the new row is the only one, it takes the header supplier. Later rows copy
            // supplier, nature, description, cost centre, accounting concept, percentage and base
            // from the last row of the bound table, but not the value or the invoice.
            if (View.RowCount == 1)
            {
                View.SetRowCellValue(e.RowHandle, View.Columns["Nit"], this.txtIdProveedor.Text);
            }
            else
            {
                DataTable dt = grdDetalle.DataSource as DataTable;
                DataRow dr = dt != null && dt.Rows.Count > 0 ? dt.Rows[dt.Rows.Count - 1] : null;
                if (dr == null) return;

                View.SetRowCellValue(e.RowHandle, View.Columns["Nit"], dr["Nit"].ToString());
                View.SetRowCellValue(e.RowHandle, View.Columns["Naturaleza"], dr["Naturaleza"].ToString());
                View.SetRowCellValue(e.RowHandle, View.Columns["Descripcion"], dr["Descripcion"].ToString());
                View.SetRowCellValue(e.RowHandle, View.Columns["IdCentroCosto"], dr["IdCentroCosto"].ToString());
                View.SetRowCellValue(e.RowHandle, View.Columns["IdConceptoContable"], dr["IdConceptoContable"].ToString());
                View.SetRowCellValue(e.RowHandle, View.Columns["IdCentroCosto"], dr["IdCentroCosto"].ToString());
                View.SetRowCellValue(e.RowHandle, View.Columns["porcentaje"], dr["porcentaje"].ToString());
                View.SetRowCellValue(e.RowHandle, View.Columns["base"], dr["base"].ToString());
            }
        }

        private void grdDetalle_KeyDown(object sender, KeyEventArgs e)
        {
            // The Delete key removes the focused line through eliminarregistro, which only works
            // in edit mode.
            if (e.KeyCode == Keys.Delete)
            {
                eliminarregistro();
            }
            if (e.Control && e.KeyCode == Keys.C)
            {
                //Copia el texto completo de la celda
                if (!string.IsNullOrEmpty(vwDetalle.GetFocusedDisplayText())) Clipboard.SetText(vwDetalle.GetFocusedDisplayText());
                // Marks the key as handled after copying the cell's full display text, so the
                // grid's own copy does not run.
                e.Handled = true;
            }
        }

        private void eliminarregistro()
        {
            try
            {
                // Deletion is allowed only while saving is enabled, which means in edit mode.
                if (!this.bbGuardar.Enabled) return;
                vwDetalle.UpdateCurrentRow();

                DataRow drOrden = vwDetalle.GetDataRow(vwDetalle.FocusedRowHandle);
                if (drOrden == null) return;

                if (MessageBox.Show(string.Format("¿Esta seguro de eliminar el registro {0} ?",
                                    drOrden["Nit"].ToString()),
                                    this.Text,
                                    MessageBoxButtons.YesNo, MessageBoxIcon.Question)
                                    ==
                                    DialogResult.No) return;

                DataTable dt = grdDetalle.DataSource as DataTable;
                // Rows.Remove followed by AcceptChanges drops the row outright instead of marking
                // it Deleted, so Guardar and Totalizar no longer see it.
                dt.Rows.Remove(drOrden);
                dt.AcceptChanges();

                Totalizar();
            }
            catch (Exception ex)
            {

                frmErrores efrmMensajeError = new frmErrores(ex);
                efrmMensajeError.BringToFront();
                efrmMensajeError.ShowDialog(this);
                efrmMensajeError.Dispose();
            }
        }
        private void bbImprimir_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            ImprimirEgreso(this.txtNumero.Text);
        }

        private void grdbusqueda_DoubleClick_1(object sender, EventArgs e)
        {
            DataRow drVenta = vwbusqueda.GetDataRow(vwbusqueda.FocusedRowHandle);
            if (drVenta == null) return;
            // Switches to browse mode before loading, so an open edit is dropped without saving.
            BloquearControles(true);
            BloqueaMenu(false);
            CargarEgreso(drVenta["Numero"].ToString());
        }

        private void vwbusqueda_ColumnFilterChanged(object sender, EventArgs e)
        {
            try
            {
                string filtro;
                // Builds a text filter from the focused search column and value, with single
                // quotes doubled. Example: value a'b on column Nit gives "Nit like '%a''b%'". The
                // search is run again on the server for the chosen series.
                filtro = vwbusqueda.FocusedColumn + " like " + "'%" + Convert.ToString(vwbusqueda.FocusedValue).Replace("'", "''") + "%'";

                this.grdbusqueda.DataSource = clsEgresos.SeleccionarFiltradoConsecutivo(filtro, int.Parse(IdConsecutivo));
                vwbusqueda.RefreshData();
            }
            catch (Exception ex)
            {
                frmErrores efrmMensajeError = new frmErrores(ex);
                efrmMensajeError.BringToFront();
                efrmMensajeError.ShowDialog(this);
                efrmMensajeError.Dispose();
            }
        }

        private void bbAyuda_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The help form opens without blocking and is keyed by this form's Tag.
            drarolorCapacitacion efrm = new drarolorCapacitacion(this.Tag.ToString());
            efrm.Show();
        }

        private void bbCerrar_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.Close();
        }

        private void btnActualizarProveedor_Click(object sender, EventArgs e)
        {
            try
            {
                // When a supplier is entered, its master form opens and the supplier is checked
                // again afterwards, so a supplier deactivated there is reported. The detail
                // supplier lookup is rebound either way.
                if (this.txtIdProveedor.Text.Trim() != "")
                {
                    drarolorMaestroProveedores efrmMaestro = new drarolorMaestroProveedores(this.txtIdProveedor.Text);
                    efrmMaestro.StartPosition = FormStartPosition.CenterScreen;
                    efrmMaestro.ShowDialog();
                    CargarProveedores();
                }
                //inicio
                this.cmbnit.DataSource = clsProveedores.SeleccionarCombo();
                this.cmbnit.ValueMember = "Nit";
                this.cmbnit.DisplayMember = "RazonSocial";
                this.cmbnit.PopupFilterMode = DevExpress.XtraEditors.PopupFilterMode.Contains;
                this.cmbnit.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
                this.cmbnit.ImmediatePopup = true;
                ///fin
            }
            catch (Exception ex)
            {
                frmErrores efrmMensajeError = new frmErrores(ex);
                efrmMensajeError.BringToFront();
                efrmMensajeError.ShowDialog();
                efrmMensajeError.Dispose();
            }
        }

        private void txtIdProveedor_Leave(object sender, EventArgs e)
        {
        }
        private void cargarcuentabanco(string pidbanco)
        {
            // Copies the stored account number of the given bank into txtCuenta, and blanks it
            // when the bank is not found. The table is disposed in finally.
            DataTable dtbmd = new DataTable();

            try
            {
                dtbmd = clsBancos.Seleccionar(pidbanco);

                if (dtbmd.Rows.Count == 0)
                {
                    this.txtCuenta.Text = "";
                    return;
                }
                this.txtCuenta.Text = dtbmd.Rows[0]["cuenta"].ToString();



            }
            catch (Exception ex)
            {
                frmErrores efrmMensajeError = new frmErrores(ex);
                efrmMensajeError.BringToFront();
                efrmMensajeError.ShowDialog();
                efrmMensajeError.Dispose();
            }
            finally
            {
                dtbmd.Dispose();
            }
        }

        private void popupexportargyg_Popup(object sender, EventArgs e)
        {
        }

        private void btnaceptarexportargyg_Click(object sender, EventArgs e)
        {
            // Nothing happens until a source database is chosen. Its name is inserted as {0} into
            // every table reference of the query.
            if (cmbnombrebdgyg.SelectedValue == null) return;
            clsAccesoDatos oConexion = new clsAccesoDatos();
            DataTable dtosql = new DataTable();
            // The query unions three row sets ordered by number and type. Each non-annulled
            // voucher gets one payment-method line whose Tipo comes from the sign of its nature-1
            // detail total minus its nature-2 total: 300 minus 50 gives Tipo '2' and Valor 250,
            // and 50 minus 300 gives Tipo '1' and Valor 250. Each non-annulled detail line gets
            // its own row. Each annulled voucher gets one zero-value row. Numbers are left-padded
            // to six digits, NIT is cut at its first hyphen, and dates become day, month and year
            // without separators.
            dtosql = oConexion.EjecutarQry(string.Format(@"SELECT     B.cuentacontable AS CUENTA, '02' as comprobante, REPLACE(CONVERT(CHAR(10), EN.fecha, 103), '/', '') AS Fecha, RIGHT('000000'+rtrim(ltrim(EN.Numero)),6) AS NUMERO, '000000' AS Doc_Referencia, 
                                                        case when CHARINDEX('-',EN.Nit,1) <> 0 then SUBSTRING(EN.Nit,1,CHARINDEX('-',EN.Nit,1)-1) else EN.Nit END as NIT,
                                                        P.dv,
                                                                                'MEDIO DE PAGO' AS Detalle, CASE WHEN (isnull
                                                                                    ((SELECT     SUM(valor)
                                                                                        FROM         {0}.dbo.Egresos2_2000 DET
                                                                                        WHERE     DET.numero = EN.numero AND Naturaleza = 1), 0) - isnull
                                                                                    ((SELECT     SUM(valor)
                                                                                        FROM         {0}.dbo.Egresos2_2000 DET
                                                                                        WHERE     DET.numero = EN.numero AND Naturaleza = 2), 0)) < 0 THEN '1' ELSE '2' END AS Tipo, ABS(ISNULL
                                                                                    ((SELECT     SUM(Valor) AS Expr1
                                                                                        FROM         {0}.dbo.Egresos2_2000 AS DET
                                                                                        WHERE     (Numero = EN.Numero) AND (Naturaleza = 1)), 0) - ISNULL
                                                                                    ((SELECT     SUM(Valor) AS Expr1
                                                                                        FROM         {0}.dbo.Egresos2_2000 AS DET
                                                                                        WHERE     (Numero = EN.Numero) AND (Naturaleza = 2)), 0)) AS Valor, 0 AS Base, '' AS CCostos
                                                        FROM         {0}.dbo.Egresos1_2000 AS EN INNER JOIN
                                                                                {0}.dbo.Consecutivos AS CO ON EN.CODIGO_NUMERACION = CO.codigo INNER JOIN
                                                                                {0}.dbo.Proveedores AS P ON P.Nit = EN.Nit INNER JOIN
                                                                                {0}.dbo.bancos B on B.banco = EN.banco
                                                        WHERE    EN.Anulado='0' AND EN.mes in ('201608','201609', '201610','201611')
                                                        UNION
                                                        SELECT     DE.cuentacontable AS CUENTA, '02' as comprobante, REPLACE(CONVERT(CHAR(10), EN.fecha, 103), '/', '') AS Fecha, 
                                                                                RIGHT('000000'+rtrim(ltrim(EN.Numero)),6) AS NUMERO, case when DE.factura <>'' then RIGHT('000000'+rtrim(ltrim(DE.factura)),6) else '000000' end AS Doc_Referencia, 
                                                                                case when CHARINDEX('-',DE.Nit,1) <> 0 then SUBSTRING(DE.Nit,1,CHARINDEX('-',DE.Nit,1)-1) else DE.Nit END as NIT, P.dv,
                                                                                DE.Descripcion AS Detalle, CASE WHEN DE.Naturaleza = 1 THEN '1' ELSE '2' END AS Tipo, DE.Valor, 
                                                                                0 AS Base, DE.CONCEPTOCONTABLE AS CCostos
                                                        FROM         {0}.dbo.Egresos1_2000 AS EN INNER JOIN
                                                                                {0}.dbo.Egresos2_2000 AS DE ON EN.Numero = DE.Numero LEFT OUTER JOIN
                                                                                {0}.dbo.Consecutivos AS CO ON EN.CODIGO_NUMERACION = CO.codigo INNER JOIN
                                                                                {0}.dbo.Proveedores AS P ON P.Nit = EN.Nit
                                                        WHERE    EN.Anulado='0' AND DE.Anulado='0' AND EN.mes in ('201608','201609', '201610','201611')
                                                        UNION
                                                        SELECT '110505' AS Cuenta,'002' AS Comprobante, REPLACE(CONVERT(CHAR(10), EN.fecha, 103), '/', '') AS Fecha, RIGHT('000000'+rtrim(ltrim(EN.Numero)),6) AS NUMERO, '000000' as Doc_referencia, 
                                                        case when CHARINDEX('-',EN.Nit,1) <> 0 then SUBSTRING(EN.Nit,1,CHARINDEX('-',EN.Nit,1)-1) else EN.Nit END as NIT, P.dv,
                                                        'ANULADA' AS Detalle,'1' AS Tipo, 0 AS Valor, 0 AS Base, '' AS Ccostos FROM {0}.dbo.Egresos1_2000 EN inner join {0}.dbo.proveedores P on P.nit=EN.nit WHERE EN.Anulado='1' AND EN.mes in ('201608','201609', '201610','201611')
                                                        ORDER BY Numero, Tipo", cmbnombrebdgyg.SelectedValue.ToString()));

            // An empty result writes no file.
            if (dtosql.Rows.Count == 0)
            {
                MessageBox.Show("No se encontraron registros para exportar!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            else
            {
                StringBuilder sb = new StringBuilder();
                string cadenatablegyg = "";
                for (int i = 0; i < dtosql.Rows.Count; i++)
                {
                    for (int j = 0; j < dtosql.Columns.Count; j++)
                    {

                        // Each row becomes its field values followed by '!'. The last '!' is cut
                        // off and every comma in the line is removed. Example: fields A, "B,1" and
                        // C give the line A!B1!C.
                        cadenatablegyg = cadenatablegyg + dtosql.Rows[i][j].ToString() + "!";

                    }
                    cadenatablegyg = cadenatablegyg.Substring(0, cadenatablegyg.Length - 1);
                    sb.AppendLine(cadenatablegyg.Replace(",", ""));
                    cadenatablegyg = "";
                }
                // All lines are written at once to a fixed output file, replacing any earlier
                // content.
                File.WriteAllText(@"D:\LORVAREN\Pruebagyg.txt", sb.ToString());
                MessageBox.Show("Proceso completo!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
        }
        private void vwDetalle_CustomRowCellEdit(object sender, DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventArgs e)
        {
            try
            {
                // Supplies the editor for a detail cell by column. PopulateViewColumns builds the
                // lookup columns from the data source, and the id column is then hidden so only
                // the descriptive columns show.
                switch (e.Column.FieldName.ToLower())
                {
                    case "idconceptocontable":
                        this.cmbconceptocontable.PopulateViewColumns();
                        this.cmbconceptocontable.View.Columns["IdConceptoContable"].Visible = false;
                        this.cmbconceptocontable.View.Columns["porcbase"].Visible = false;
                        e.RepositoryItem = cmbconceptocontable;
                        break;

                    case "idcentrocosto":
                        this.cmbidcentrocostos.PopulateViewColumns();
                        this.cmbidcentrocostos.View.Columns["IdCentroCosto"].Visible = false;
                        e.RepositoryItem = cmbidcentrocostos;
                        break;
                    case "nit":
                        this.cmbnit.PopulateViewColumns();
                        this.cmbnit.View.Columns["Nit"].Visible = false;
                        e.RepositoryItem = cmbnit;
                        break;
                    case "naturaleza":
                        this.cmbnaturaleza.PopulateViewColumns();
                        this.cmbnaturaleza.View.Columns["IdNaturaleza"].Visible = false;
                        e.RepositoryItem = cmbnaturaleza;
                        break;


                    case "factura":
                        DataRow drItem = vwDetalle.GetDataRow(e.RowHandle);
                        if (drItem == null) return;
                        // A new payment (blank number) offers the supplier's pending invoices. A
                        // saved payment offers all of the supplier's invoices, so a line whose
                        // invoice is already paid still shows it.
                        if (this.txtNumero.Text.Trim() == "")
                        {
                            this.cmbFacturasCliente.DataSource = clsEgresos.SeleccionarFacturasPendientesClientes(drItem["Nit"].ToString());
                            this.cmbFacturasCliente.ValueMember = "Factura";
                            this.cmbFacturasCliente.DisplayMember = "Factura";
                            this.cmbFacturasCliente.PopupFilterMode = DevExpress.XtraEditors.PopupFilterMode.Contains;
                            this.cmbFacturasCliente.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
                        }
                        else
                        {
                            this.cmbFacturasCliente.DataSource = clsEgresos.SeleccionarFacturasCliente(drItem["Nit"].ToString());
                            this.cmbFacturasCliente.ValueMember = "Factura";
                            this.cmbFacturasCliente.DisplayMember = "Factura";
                            this.cmbFacturasCliente.PopupFilterMode = DevExpress.XtraEditors.PopupFilterMode.Contains;
                        }
                        e.RepositoryItem = cmbFacturasCliente;
                        break;
                }
            }
            catch (Exception ex)
            {
                frmErrores efrmMensajeError = new frmErrores(ex);
                efrmMensajeError.BringToFront();
                efrmMensajeError.ShowDialog(this);
                efrmMensajeError.Dispose();
            }
        }
    }
}
