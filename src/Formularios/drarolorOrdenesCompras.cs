/*
 * Handles the toolbar and button events of a purchase order form: editing, cancelling, voiding,
 * moving through the orders of one numbering sequence, emailing, exporting, printing and working
 * with templates. Most paths end in CargarOrdenCompra, which reads the header and detail for a
 * number, binds the detail table to the materials grid, fills the header controls and then calls
 * CargarProveedores, Totalizar, CargarDescXPorcentaje and ValidarPermisos. GuardarOrden sends the
 * header controls and the grid's bound DataTable to clsOrdenesCompra.Guardar and reloads the
 * number it returns. Editing and voiding share a permission gate with an administrator-login
 * fallback. The IdConsecutivo field is set on load and read by the four navigation buttons.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using SELRAZO.ReglasNegocio;


namespace SELRAZO.Formularios
{
    public partial class drarolorOrdenesCompras
    {
        /// <summary>
        /// Runs the permission gate first. It then refuses to edit when there is no number, the
        /// order is voided or completed, or a goods receipt or purchase already references it.
        /// Controls are unlocked only when every check passes.
        /// </summary>
        private void bbEditar_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                #region "Aqui valida si el cliente tiene permisos para editar manualmente este formulario, si no los tiene los pide"
                // Permissions are looked up by the form's Tag and the logged-in user id. No row at
                // all means there is no entry for this form and user, so the edit is refused
                // without offering the administrator login.
                DataTable dtValidaPermisos = ReglasNegocio.clsSeguridad.ValidarPermisos(this.Tag.ToString(), drarolorLogin.IdUsuario); 
                if (dtValidaPermisos.Rows.Count == 0)
                {
                    MessageBox.Show("El administrador no le ha otorgado permisos para editar este documento.", "Permiso Inválido",
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // Users in group "1" skip the per-form flag. For everyone else, a false or empty
                // Editar value requires an administrator (group "1") to log in through drarolorLogin2
                // before continuing. Any other value of the flag falls through the switch and
                // allows the edit.
                if (dtValidaPermisos.Rows[0]["IdGrupo"].ToString() != "1")
                {
                    switch (dtValidaPermisos.Rows[0]["Editar"].ToString())
                    {
                        case "False":
                        case "":
                            MessageBox.Show("El administrador no le ha otorgado permisos para editar este documento.", "Permiso Inválido",
                                MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            // The second login is modal. An empty id or password is treated as a
                            // cancel and returns without a message.
                            var frmLogin = new drarolorLogin2();
                            frmLogin.ShowDialog();
                            if (frmLogin.IdUsuario == "") return;
                            String IdUsuario = frmLogin.IdUsuario;
                            if (frmLogin.ClaveUsuario == "") return;
                            String ClaveUsuario = frmLogin.ClaveUsuario;

                            // The credentials must match a user row whose Grupo is "1". Only then
                            // does the break let execution continue to the document checks below.
                            DataTable dtUsuarios = ReglasNegocio.clsSeguridad.ValidarUsuario(IdUsuario, ClaveUsuario);
                            
                            if (dtUsuarios.Rows.Count == 0)
                            {
                                MessageBox.Show("Usuario o contraseña incorrectas, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }
                            if (dtUsuarios.Rows[0]["Grupo"].ToString() != "1")
                            {
                                MessageBox.Show(
                                    "El Usuario no tiene suficientes permisos para este proceso, debe ser un usuario administrador, por favor verifique!",
                                    this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }
                            break;
                    }
                }
                #endregion



                // These document checks run after the permission gate, so an administrator may
                // authenticate and the edit can still be refused here.
                if (txtNumero.Text.Trim() == "")
                {
                    MessageBox.Show("Debe seleccionar primero una orden de compra para editarla!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                if (chkAnulado.Checked)
                {
                    MessageBox.Show("No se puede editar una orden de compra anulada", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                if (chkOrdenCompletada.Checked)
                {
                    MessageBox.Show("No se puede editar una orden de compra completada", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // If several goods receipts reference the order, only the Numero of the first
                // returned row is shown in the message.
                var dtEntradaMercancia = clsOrdenesCompra.OrdenEnEntradasMercancias(txtNumero.Text);
                if (dtEntradaMercancia.Rows.Count > 0)
                {
                    MessageBox.Show(string.Format("El documento ya tiene una entrada de mercancia por lo tanto no puede ser modificado, Numero de entrada Mercancia: {0}", dtEntradaMercancia.Rows[0]["Numero"]), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                var dtCompra = clsOrdenesCompra.OrdenEnCompras(txtNumero.Text);
                if (dtCompra.Rows.Count > 0)
                {
                    MessageBox.Show(string.Format("El documento ya tiene una compra de mercancia por lo tanto no puede ser modificado, Numero de Compra Mercancia: {0}", dtCompra.Rows[0]["Numero"]), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // These two calls take the opposite arguments of the pair used in bbCancelar and
                // GuardarOrden (true, false). The completed flag and groupControl1 are then
                // enabled explicitly so they can be changed during the edit.
                BloquearControles(false);
                BloqueaMenu(true);
                chkOrdenCompletada.Enabled = true;
                groupControl1.Enabled = true;

            }

            catch (Exception ex)

            {
                // The error form is shown modally, owned by this form, and disposed once it is
                // closed.
                var frmErrores = new frmErrores(ex);
                frmErrores.ShowDialog(this);
                frmErrores.Dispose(); //Libera
            }
        }

        /// <summary>
        /// Discards unsaved changes by reloading the order from storage, then relocks the controls
        /// and the menu.
        /// </summary>
        private void bbCancelar_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {

                // When the current number is not stored, for example a new order that was never
                // saved, the placeholder "*NINGUNO*" is loaded instead. In that branch the load
                // happens before relocking; in the normal branch it happens after.
                DataTable dt = clsOrdenesCompra.Seleccionar(txtNumero.Text);
                if (dt.Rows.Count == 0)
                {
                    CargarOrdenCompra("*NINGUNO*");
                    BloquearControles(true);
                    BloqueaMenu(false);
                    return;
                }
                BloquearControles(true);
                BloqueaMenu(false);
                CargarOrdenCompra(txtNumero.Text);
            }

            catch (Exception ex)

            {
                var frmErrores = new frmErrores(ex);
                frmErrores.ShowDialog(this);
                frmErrores.Dispose(); //Libera
            }
        }

        /// <summary>
        /// Uses the same gate as bbEditar but reads the Anular flag. It then asks for confirmation
        /// and a reason, marks the order voided, saves it and reloads it.
        /// </summary>
        private void bbAnular_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {

                DataTable dtValidaPermisos = ReglasNegocio.clsSeguridad.ValidarPermisos(this.Tag.ToString(), drarolorLogin.IdUsuario);
                if (dtValidaPermisos.Rows.Count == 0)
                {
                    MessageBox.Show("El administrador no le ha otorgado permisos para anular este documento.", "Permiso Inválido",
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (dtValidaPermisos.Rows[0]["IdGrupo"].ToString() != "1")
                {
                    switch (dtValidaPermisos.Rows[0]["Anular"].ToString())
                    {
                        case "False":
                        case "":
                            MessageBox.Show("El administrador no le ha otorgado permisos para anular este documento.", "Permiso Inválido",
                                MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            var frmLogin = new drarolorLogin2();
                            frmLogin.ShowDialog();
                            if (frmLogin.IdUsuario == "") return;
                            String IdUsuario = frmLogin.IdUsuario;
                            if (frmLogin.ClaveUsuario == "") return;
                            String ClaveUsuario = frmLogin.ClaveUsuario;

                            DataTable dtUsuarios = ReglasNegocio.clsSeguridad.ValidarUsuario(IdUsuario, ClaveUsuario);

                            if (dtUsuarios.Rows.Count == 0)
                            {
                                MessageBox.Show("Usuario o contraseña incorrectas, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }
                            if (dtUsuarios.Rows[0]["Grupo"].ToString() != "1")
                            {
                                MessageBox.Show(
                                    "El Usuario no tiene suficientes permisos para este proceso, debe ser un usuario administrador, por favor verifique!",
                                    this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }
                            break;
                    }
                }

                // Answering No returns before any control is changed.
                if (MessageBox.Show(String.Format("¿Desea anular la orden de compra {0} ?",txtNumero.Text),this.Text
                    ,MessageBoxButtons.YesNo,MessageBoxIcon.Question) == DialogResult.No) return;
                
                // A reason is required. A null or empty Valor, from a closed or blank input box,
                // aborts with nothing changed.
                var frmInput = new drarolorInputBox(this.Text,"Ingrese el motivo por el cual desea anular el documento");
                frmInput.ShowDialog();
                if (frmInput.Valor == null || frmInput.Valor == "") return;
                // The reason is appended with no separator, so "Pendiente" followed by "Duplicada"
                // becomes "PendienteDuplicada".
                txtObservaciones.Text += frmInput.Valor;
                chkAnulado.Checked = true;
                // GuardarOrden can return early on a validation failure. The reload that follows
                // then restores the stored Anulado and observations, so the screen does not keep
                // an unsaved void.
                GuardarOrden();
                CargarOrdenCompra(txtNumero.Text);

            }

            catch (Exception ex)

            {

                var frmErrores = new frmErrores(ex);
                frmErrores.ShowDialog(this);
                frmErrores.Dispose(); //Libera
            }
        }

        /// <summary>
        /// Loads the first order of the current sequence IdConsecutivo. An empty result leaves the
        /// form as it is.
        /// </summary>
        private void bbPrimero_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                DataTable dt;
                dt = clsOrdenesCompra.SeleccionarPrimerRegistroConsecutivo(IdConsecutivo);
                if (dt.Rows.Count == 0) return;
                // Subtotal controls are cleared before the number is replaced and the order is
                // loaded.
                LimpiarControlesSubtotales();
                txtNumero.Text = dt.Rows[0]["Numero"].ToString();
                CargarOrdenCompra(txtNumero.Text);
            }

            catch (Exception ex)

            {
                var frmErrores = new frmErrores(ex);
                frmErrores.ShowDialog(this);
                frmErrores.Dispose(); //Libera
            }
        }

        private void bbAnterior_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                DataTable dt;
                // Asks for the order before the current number within the same sequence. When the
                // query returns no rows, nothing changes on screen.
                dt = clsOrdenesCompra.SeleccionarAnteriorRegistroConsecutivo(txtNumero.Text,this.IdConsecutivo);
                if (dt.Rows.Count == 0) return;
                LimpiarControlesSubtotales();
                txtNumero.Text = dt.Rows[0]["Numero"].ToString();
                CargarOrdenCompra(txtNumero.Text);
            }

            catch (Exception ex)

            {
                var frmErrores = new frmErrores(ex);
                frmErrores.ShowDialog(this);
                frmErrores.Dispose(); //Libera
            }
        }

        private void bbSiguiente_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                DataTable dt;
                // Same as the previous button, but moves forward from the current number within
                // IdConsecutivo.
                dt = clsOrdenesCompra.SeleccionarSiguienteRegistroConsecutivo(txtNumero.Text,IdConsecutivo);
                if (dt.Rows.Count == 0) return;
                LimpiarControlesSubtotales();
                txtNumero.Text = dt.Rows[0]["Numero"].ToString();
                CargarOrdenCompra(txtNumero.Text);
            }

            catch (Exception ex)

            {
                var frmErrores = new frmErrores(ex);
                frmErrores.ShowDialog(this);
                frmErrores.Dispose(); //Libera
            }
        }

        private void bbUltimo_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                DataTable dt;
                // Loads the last order of the sequence. An empty result leaves the form untouched.
                dt = clsOrdenesCompra.SeleccionarUltimoRegistroConsecutivo(IdConsecutivo);
                if (dt.Rows.Count == 0) return;
                LimpiarControlesSubtotales();
                txtNumero.Text = dt.Rows[0]["Numero"].ToString();
                CargarOrdenCompra(txtNumero.Text);
            }

            catch (Exception ex)

            {
                var frmErrores = new frmErrores(ex);
                frmErrores.BringToFront();
                frmErrores.ShowDialog(this);
                frmErrores.Dispose(); //Libera
            }
        }

        /// <summary>
        /// Sends the order by email for the current supplier id. It does nothing for an empty
        /// number or a voided order, and reports the outcome from the boolean that
        /// General.EnviarCorreo returns.
        /// </summary>
        private void bbCorreo_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                if (txtNumero.Text == "") return;
                if (chkAnulado.Checked) return;
                bool rta = General.EnviarCorreo(txtNumero.Text,txtIdProveedor.Text,"ORDEN DE COMPRA","P","");
                if (rta) MessageBox.Show("El correo se ha enviado correctamente.", this.Text,MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
                else MessageBox.Show("El correo no se envió correctamente, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);

            }

            catch (Exception ex)

            {
                var frmErrores = new frmErrores(ex);
                frmErrores.BringToFront();
                frmErrores.ShowDialog(this);
                frmErrores.Dispose(); //Libera
            }
        }

        private void bbOrdenCompleta_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {

            }

            catch (Exception ex)

            {
                var frmErrores = new frmErrores(ex);
                frmErrores.ShowDialog(this);
                frmErrores.Dispose(); //Libera
            }
        }

        private void bbEntradasMercancia_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
        }

        /// <summary>
        /// The dialog is created outside the try block so the finally block disposes it on every
        /// path, including the early returns.
        /// </summary>
        private void bbexportardetalle_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            var ofrmExportar = new SaveFileDialog();
            try
            {
                // Exports only when the grid view has at least one data row.
                if (vwMateriales.DataRowCount == 0) return;
                ofrmExportar.Filter = "Archivos Excel(.xls)|*.xls| Archivos Excel(.xlsx)|*.xlsx";
                if (ofrmExportar.ShowDialog() != DialogResult.OK) return;
                // Writes the view as it is displayed, including the computed SubTotal and
                // ValorSinIVA columns, in xlsx format.
                vwMateriales.ExportToXlsx(ofrmExportar.FileName);
            }
            catch (Exception ex)
            {
                var frmErrores = new frmErrores(ex);
                frmErrores.ShowDialog(this);
                frmErrores.Dispose(); //Libera
            }
            finally
            {
                ofrmExportar.Dispose();
            }
        }

        private void bbImprimir_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // The trimmed number is passed so that a blank number makes Imprimir return without
            // opening the report.
            Imprimir(txtNumero.Text.Trim());
        }

        private void bbAyuda_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Opens the help form without blocking, keyed by the same Tag used for permissions.
            var frm = new drarolorCapacitacion(this.Tag.ToString());
            frm.Show();
        }

        private void bbCerrar_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Opens the supplier master for the current id modally. CargarProveedores then re-reads
        /// the name and active state after any changes made there.
        /// </summary>
        private void btnActualizarProveedor_Click(object sender, EventArgs e)
        {
            try
            {
                if (txtIdProveedor.Text.Trim() != "")
                {
                    var frm = new drarolorMaestroProveedores(txtIdProveedor.Text);
                    frm.StartPosition = FormStartPosition.CenterScreen;
                    frm.ShowDialog();
                    CargarProveedores();
                }
            }
            catch (Exception ex)
            {
                var frmErrores = new frmErrores(ex);
                frmErrores.BringToFront();
                frmErrores.ShowDialog(this);
                frmErrores.Dispose(); //Libera
            }
        }
        /// <summary>
        /// Copies a template's header and detail into the form. It does nothing while bbNuevo is
        /// enabled. txtNumero is not touched, so a later save goes to the order currently on
        /// screen.
        /// </summary>
        private void btnCargarPlantilla_Click(object sender, EventArgs e)
        {
            try
            {
                if (bbNuevo.Enabled == true) return;
                var frm = new drarolorConsultarPlantillas("OC","Plantillas de Ordenes de Compras");
                frm.ShowDialog();
                var dr = frm.drRegistroSeleccionado;
                if (dr == null) return;
                // The template's Codigo is used as an order number, so template data is read
                // through the same Seleccionar and SeleccionarDetalle calls used for orders.
                DataTable dt = clsOrdenesCompra.Seleccionar(dr["Codigo"].ToString());
                if (dt.Rows.Count == 0) return;
                DataTable dtdet = clsOrdenesCompra.SeleccionarDetalle(dr["Codigo"].ToString());
                // Adds the computed columns that Totalizar fills per row. DataColumnCollection.Add
                // throws if a column of that name already exists, and that exception lands in the
                // catch below.
                dtdet.Columns.Add("SubTotal", typeof(float));
                dtdet.Columns.Add("ValorSinIVA", typeof(float));
                // Moving ValorSinIVA to ordinal 6 requires the table to have at least seven
                // columns after the additions; otherwise SetOrdinal throws.
                dtdet.Columns["ValorSinIVA"].SetOrdinal(6);
                grdMateriales.DataSource = dtdet;
                cmbIdBodega.SelectedValue = dt.Rows[0]["IdBodega"].ToString();
                cmbCentroCostos.SelectedValue = dt.Rows[0]["IdCentroCosto"].ToString();
                txtIdProveedor.Text = dt.Rows[0]["Nit"].ToString();
                txtMontaje.Text = dt.Rows[0]["IdMontajeSolicitud"].ToString();
                txtObservaciones.Text = dt.Rows[0]["Observaciones"].ToString();
                // An empty currency defaults to "1" and an empty exchange rate defaults to 1.
                cmbmoneda.SelectedValue = dt.Rows[0]["moneda"].ToString() != "" ? dt.Rows[0]["moneda"].ToString() : "1";//tasa
                txtTasaCambio.EditValue = dt.Rows[0]["tasacambio"].ToString() != "" ? float.Parse(dt.Rows[0]["tasacambio"].ToString()) : 1;
                // The supplier is validated before Totalizar recomputes the grid and the summary
                // fields from the copied detail.
                CargarProveedores();
                Totalizar();
            }
            catch (Exception ex)
            {
                var frmErrores = new frmErrores(ex);
                frmErrores.BringToFront();
                frmErrores.ShowDialog(this);
                frmErrores.Dispose(); //Libera
            }
        }

        /// <summary>
        /// Opens the template master for the current order number with type "OC". The form is
        /// disposed if the permission check fails, and it is shown non-modally only when
        /// ValidaFormAbierto returns false.
        /// </summary>
        private void btnCrearPlantilla_Click(object sender, EventArgs e)
        {
            try 
            {
                if (txtNumero.Text.Trim() == "") return;
                var frm = new drarolorMaestroPlantillas(txtNumero.Text,"OC");
                if (SELRAZO.ReglasNegocio.General.ValidarPermisosFormulario(frm) == false)
                {
                    frm.Dispose();
                    return;
                }
                if (SELRAZO.ReglasNegocio.General.ValidaFormAbierto(frm) == false)
                {
                    frm.StartPosition = FormStartPosition.CenterScreen;
                    frm.Show();
                }
                
            }
            catch (Exception ex)
            {
                var frmErrores = new frmErrores(ex);
                frmErrores.BringToFront();
                frmErrores.ShowDialog(this);
                frmErrores.Dispose(); //Libera
            }
        }

        /// <summary>
        /// Opens the order report modally and disposes it when it closes. An empty number returns
        /// before any form is created.
        /// </summary>
        private void Imprimir(String Numero)
        {
            try
            {
                if (Numero == "") return;
                var frm = new drarolorReporteOrdenesCompras(txtNumero.Text);
                frm.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
                frm.BringToFront();
                frm.ShowDialog();
                frm.Dispose();
            }
            catch (Exception ex)
            {
                var frmErrores = new frmErrores(ex);
                frmErrores.BringToFront();
                frmErrores.ShowDialog(this);
                frmErrores.Dispose(); //Libera
            }
        }

        /// <summary>
        /// For each grid row, computes the amount before VAT, applies the line discount, computes
        /// VAT, and writes SubTotal and ValorSinIVA back into the row. It then fills the summary
        /// controls and returns the invoice total. It returns 0 if any step throws.
        /// </summary>
        private float Totalizar()
        {
            try
            {
                // Commits the value of the cell being edited so it is included in the totals.
                vwMateriales.PostEditor();
                float valorSinIVA = 0f;
                float SubTotalXFila = 0f;
                float SubTotalXDescuento = 0f;
                float SubTotalSinDescuento = 0f;
                float TotalDescuento = 0f;
                float TotalVA = 0f;
                float ValorSinDescuento = 0f;
                float valorIVA = 0f;
                float totalIVA = 0f;
                float valorTotal = 0f;
                float totalUnidad = 0f;

                vwMateriales.Columns["Valor"].Caption = "Valor Con IVA";
                for (int i=0;i<this.vwMateriales.DataRowCount;i++)
                {
                    DataRow dr = this.vwMateriales.GetDataRow(this.vwMateriales.GetRowHandle(i));
                    // The loop stops at the first row handle that has no DataRow.
                    if (dr == null) { break; }

                    // Empty Valor and IVA are written back as "0" so the parses below succeed.
                    // Empty CantidadPedida or Descuento values are not defaulted; float.Parse
                    // throws on them, the catch runs and 0 is returned.
                    if (dr["Valor"].ToString() == "") dr["Valor"] = "0";
                    if (dr["IVA"].ToString() == "") dr["IVA"] = "0";

                    TotalDescuento += float.Parse(dr["Valor"].ToString());

                    // Valor is VAT-inclusive per unit. With Valor 119, IVA 19 and CantidadPedida
                    // 2, the result is 119 / 1.19 * 2 = 200.
                    valorSinIVA = (float.Parse(dr["Valor"].ToString()) /
                                    ((float.Parse(dr["IVA"].ToString()) / 100) + 1))
                                 * float.Parse(dr["CantidadPedida"].ToString());

                    SubTotalXFila = valorSinIVA;
                    // The line discount is a percentage of the pre-VAT amount. With Descuento 10,
                    // 200 - 200 * 10 / 100 = 180.
                    SubTotalXDescuento = ((SubTotalXFila * -1)*float.Parse(dr["Descuento"].ToString()) / 100) + SubTotalXFila;

                    valorTotal += SubTotalXDescuento;

                    // Adds the discount amount of this row (200 - 180 = 20 in the example) to the
                    // total shown as the discount.
                    TotalVA += (SubTotalXFila - SubTotalXDescuento);

                    // VAT is charged on the discounted amount: 180 * 0.19 = 34.2.
                    valorIVA = SubTotalXDescuento * (float.Parse(dr["IVA"].ToString()) / 100);
                    totalIVA += valorIVA;
                    ValorSinDescuento += (float.Parse(dr["Valor"].ToString()) * float.Parse(dr["CantidadPedida"].ToString()));

                    if (dr["SubTotal"].ToString() == "") dr["SubTotal"] = "0";
                    // SubTotal holds the pre-discount, pre-VAT amount, 200 in the example; the "0"
                    // assignment above is always overwritten here.
                    dr["SubTotal"] = SubTotalXFila;
                    SubTotalSinDescuento += SubTotalXFila;

                    // Sums the ordered quantities across rows for the unit-count field.
                    totalUnidad += float.Parse(dr["CantidadPedida"].ToString());

                    //Se calcula por item el valor sin el iva
                    dr["ValorSinIVA"] = Math.Round(float.Parse(dr["Valor"].ToString()) / (1 + (float.Parse(dr["IVA"].ToString()) / 100)),2);
                }
                // Only this figure is rounded to two decimals; the other totals are shown
                // unrounded.
                txtTotalAntesDescuento.EditValue = Math.Round(SubTotalSinDescuento,2);
                txtTotalUnidad.EditValue = totalUnidad;
                txtTotalDescuento.EditValue = TotalVA;
                
                txtValorDescuento.Tag = null;
                txtValorDescuento.Tag = "";
                txtValorIVA.EditValue = totalIVA;
                // Total = sum of discounted amounts - txtValorDescuento + VAT. In the example with
                // txtValorDescuento at 0: 180 - 0 + 34.2 = 214.2. txtValorDescuento must hold a
                // parseable number, or this line throws.
                txtTotalFactura.EditValue = valorTotal - float.Parse(txtValorDescuento.EditValue.ToString()) + float.Parse(txtValorIVA.EditValue.ToString());
                return float.Parse(txtTotalFactura.EditValue.ToString());
            }
            catch (Exception ex)
            {
                var frmErrores = new frmErrores(ex);
                frmErrores.BringToFront();
                frmErrores.ShowDialog(this);
                frmErrores.Dispose(); //Libera
                return 0;
            }
        }

        /// <summary>
        /// Validates that a warehouse is selected, that a supplier id is present and that the grid
        /// has rows. It then saves, relocks the form and reloads the saved order.
        /// </summary>
        private void GuardarOrden()
        {
            try
            {
                if (cmbIdBodega.SelectedIndex == -1)
                {
                    MessageBox.Show("Debe seleccionar un centro de costos de la lista.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    cmbIdBodega.Focus();
                    return;
                }

                if (txtIdProveedor.Text.Trim() == "")
                {
                    MessageBox.Show("Debe seleccionar un proveedor de la lista.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtIdProveedor.Focus();
                    return;
                }

                // The grid's DataSource is cast to DataTable. This requires that it was bound by
                // CargarOrdenCompra or btnCargarPlantilla_Click, or elsewhere with a DataTable.
                DataTable dt = (System.Data.DataTable)grdMateriales.DataSource;
                if (dt.Rows.Count == 0)
                {
                    MessageBox.Show("Debe ingresar almenos un artículo para poder guardar el documento!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    grdMateriales.Focus();
                    return;
                }

                // The cost center is optional and is sent as an empty string when none is
                // selected.
                string CentroCosto = "";
                if (cmbCentroCostos.SelectedValue != null)
                    CentroCosto = cmbCentroCostos.SelectedValue.ToString();

                vwMateriales.PostEditor();
                // Guardar returns the document number, so a new order receives its number here.
                // The currency must parse as int and the exchange rate as float, or the save
                // throws before any storage call.
                txtNumero.Text = clsOrdenesCompra.Guardar(txtNumero.Text, chkAnulado.Checked,
                    txtIdProveedor.Text, txtPorcDescuento.Text.ToString(), txtMontaje.Text.ToString(), 
                    txtObservaciones.Text, dtmFechaCreacion.Text,chkOrdenCompletada.Checked,
                    (DataTable)grdMateriales.DataSource, cmbIdBodega.SelectedValue.ToString(),int.Parse(cmbmoneda.SelectedValue.ToString()),
                    float.Parse(txtTasaCambio.EditValue.ToString()),cmbConsecutivo.SelectedValue.ToString(),CentroCosto, 
                    txtSolicita.Text, txtAprueba.Text);
                // Relocking happens before the reload, so the form leaves the edit state even if
                // the reload fails.
                BloquearControles(true);
                BloqueaMenu(false);
                CargarOrdenCompra(txtNumero.Text.Trim());
            }
            catch (Exception ex)
            {
                var frmErrores = new frmErrores(ex);
                frmErrores.BringToFront();
                frmErrores.ShowDialog(this);
                frmErrores.Dispose(); //Libera
            }
        }

        /// <summary>
        /// An unknown number returns early and leaves every control unchanged.
        /// </summary>
        private void CargarOrdenCompra(String Numero)
        {
            DataTable dt = new DataTable();
            DataTable dt1 = new DataTable();
            try
            {
                dt = clsOrdenesCompra.Seleccionar(Numero);
                if (dt.Rows.Count == 0) return;
                dt1 = clsOrdenesCompra.SeleccionarDetalle(Numero);
                // SubTotal is added only when the query did not return it. ValorSinIVA is always
                // added and moved to ordinal 6, matching the layout built in
                // btnCargarPlantilla_Click.
                if (!dt1.Columns.Contains("SubTotal")) dt1.Columns.Add("SubTotal",typeof(float));
                dt1.Columns.Add("ValorSinIVA", typeof(float));
                dt1.Columns["ValorSinIVA"].SetOrdinal(6);
                grdMateriales.DataSource = dt1;

                txtNumero.Text = dt.Rows[0]["Numero"].ToString();
                cmbIdBodega.SelectedValue = dt.Rows[0]["IdBodega"].ToString();
                cmbCentroCostos.SelectedValue = dt.Rows[0]["IdCentroCosto"].ToString();
                txtIdProveedor.Text = dt.Rows[0]["Nit"].ToString();
                txtMontaje.Text = dt.Rows[0]["IdMontajeSolicitud"].ToString();
                dtmFechaCreacion.Text = dt.Rows[0]["FechaCreacion"].ToString();
                txtObservaciones.Text = dt.Rows[0]["Observaciones"].ToString();
                txtSolicita.Text = dt.Rows[0]["Solicita"].ToString();
                txtAprueba.Text = dt.Rows[0]["Aprueba"].ToString();
                txtPorcDescuento.Text = dt.Rows[0]["Descuento"].ToString();
                // Boolean.Parse accepts only "True" or "False", ignoring case and surrounding
                // spaces. Any other value throws after the earlier controls are already filled.
                chkAnulado.Checked = Boolean.Parse(dt.Rows[0]["Anulado"].ToString());
                chkOrdenCompletada.Checked = Boolean.Parse( dt.Rows[0]["OrdenCompletada"].ToString());
                cmbConsecutivo.SelectedValue = dt.Rows[0]["IdConsecutivo"].ToString();
                // IdConsecutivo is the sequence the navigation buttons use. The combo is disabled
                // so a loaded order's sequence cannot be changed.
                IdConsecutivo = dt.Rows[0]["IdConsecutivo"].ToString();
                cmbmoneda.SelectedValue = dt.Rows[0]["moneda"].ToString() != "" ? dt.Rows[0]["moneda"].ToString() : "1";//tasa
                txtTasaCambio.EditValue = dt.Rows[0]["tasacambio"].ToString() != "" ? float.Parse(dt.Rows[0]["tasacambio"].ToString()) : 1;
                cmbConsecutivo.Enabled = false;
                // Supplier lookup, totals, percentage discount and date-based permissions run in
                // this order, after every header control is filled; ValidarPermisos receives the
                // creation date just loaded.
                CargarProveedores();
                Totalizar();
                CargarDescXPorcentaje();
                ValidarPermisos(dtmFechaCreacion.DateTime);
            }
            catch (Exception ex)
            {
                var frmErrores = new frmErrores(ex);
                frmErrores.BringToFront();
                frmErrores.ShowDialog(this);
                frmErrores.Dispose(); //Libera
            }
        }

        /// <summary>
        /// Returns true when the supplier exists and is active, or after the create-supplier flow.
        /// Returns false for an empty id, a declined creation, an inactive supplier or an error.
        /// </summary>
        private bool CargarProveedores()
        {
            try
            {
                if (txtIdProveedor.Text.Trim() == "") return false;
                var dt = clsProveedores.Seleccionar(txtIdProveedor.Text);
                // For an unknown id the name is cleared and the user is offered to create the
                // supplier. Declining clears the id and moves focus back to it.
                if (dt.Rows.Count == 0)
                {
                    txtNombreProveedor.Text = "";
                    if (MessageBox.Show(String.Format("El documento {0} no existe, " +
                        "¿desea crear el proveedor?", txtIdProveedor.Text.Trim()), this.Text,
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    {
                        txtIdProveedor.Text = "";
                        txtIdProveedor.Focus();
                        return false;
                    }
                    else
                    {
                        // After the supplier master closes, the method calls itself to re-read the
                        // id. The result of that call is not used, and this call still returns
                        // true.
                        var frm = new drarolorMaestroProveedores(txtIdProveedor.Text);
                        frm.ShowDialog();
                        CargarProveedores();
                    }
                }
                else
                {
                    // Estado is converted with Convert.ToBoolean. An inactive supplier is
                    // reported, its id is selected for retyping, and the name field keeps its
                    // previous text.
                    if (!Convert.ToBoolean(dt.Rows[0]["Estado"].ToString()))
                    {
                        MessageBox.Show(String.Format("El proveedor {0} se encuentra inactivo!",
                            dt.Rows[0]["RazonSocial"].ToString()), this.Text,
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        txtIdProveedor.Focus();
                        txtIdProveedor.SelectAll();
                        return false;
                    }
                    txtNombreProveedor.Text = dt.Rows[0]["RazonSocial"].ToString();
                }
                return true;
            }
            catch (Exception ex)
            {
                var frmErrores = new frmErrores(ex);
                frmErrores.ShowDialog(this);
                frmErrores.Dispose(); //Libera
                return false;
            }
        }
    }
}
