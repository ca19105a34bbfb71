/*
 * Runs the expense-accrual form: it loads the supplier, totals the expense lines with their
 * withholdings, checks permissions, saves and reloads a document, and opens its report. Saving
 * goes bbGuardar_ItemClick → Totalizar → GuardarGasto → clsGastos.Guardar. On success, CargarGasto
 * reloads the saved number: it refills the header, calls CargarProveedorDocumento, recomputes the
 * totals and ends with ValidarPermisos. The fields gproveedor_autoretenedor, gimpindustriacomercio
 * and gtipoEmpresaProveedor are written when a supplier loads and read by Totalizar and the save,
 * so totals only mean something after a supplier is loaded. The totals live in the edit controls,
 * and the save reads them back from there.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using SELRAZO.ReglasNegocio;
namespace SELRAZO.Formularios
{
    public partial class drarolorCausacionGastos : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        #region Funciones
        /// <summary>
        /// Sets up the detail grid: which columns are hidden, their order, widths, captions and
        /// numeric masks, plus the delete-button column. Any column other than Anulado that is
        /// missing from the bound table makes its lookup null and throws. The catch then shows the
        /// error form, and every setting after the failing one is skipped.
        /// </summary>
        private void ConfiguraColumnasGrid()
        {
            try
            {
                vwDetalle.Columns["ID"].Visible = false;
                vwDetalle.Columns["Numero"].Visible = false;
                vwDetalle.Columns["descuento"].Visible = false;
                vwDetalle.Columns["IdConceptoContable"].Visible = false;
                // Anulado is the only column checked before use, so the setup also works on detail
                // tables that lack it.
                if (vwDetalle.Columns.Contains(vwDetalle.Columns["Anulado"])) vwDetalle.Columns["Anulado"].Visible = false;                                
                // Descripcion comes first and Nit second; all other visible columns keep the order
                // the data source gives them.
                vwDetalle.Columns["Descripcion"].VisibleIndex = 0; vwDetalle.Columns["Nit"].VisibleIndex = 1;
                vwDetalle.Columns["Nit"].Width = 260; vwDetalle.Columns["Descripcion"].Width = 260; vwDetalle.Columns["IdCentroCosto"].Width = 150;
                vwDetalle.Columns["Naturaleza"].Width = 150; vwDetalle.Columns["Valor"].Width = 100; vwDetalle.Columns["IdConceptoContable"].Width = 150;

                vwDetalle.Columns["IdConceptoContable"].Caption = "Concepto Contable"; vwDetalle.Columns["IdCentroCosto"].Caption = "Centro Costo"; vwDetalle.Columns["base"].Caption = "Base";
                vwDetalle.Columns["porcentaje"].Caption = "Porcentaje";
                vwDetalle.Columns["ivaporcompra"].Caption = "IVA por Compra";

                vwDetalle.Columns["Valor"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                vwDetalle.Columns["Valor"].DisplayFormat.FormatString = "c2";

                #region MASCARAS PRECIOS

                // Three editors are built: musd with two currency decimals for Valor, mentero with
                // no decimals for base, and mporcentaje for descuento, IVA and porcentaje.
                DevExpress.XtraEditors.Repository.RepositoryItemTextEdit musd = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
                musd.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
                musd.Mask.UseMaskAsDisplayFormat = true;
                musd.Mask.EditMask = "c2";
                DevExpress.XtraEditors.Repository.RepositoryItemTextEdit mentero = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
                mentero.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
                mentero.Mask.UseMaskAsDisplayFormat = true;
                mentero.Mask.EditMask = "c0";

                DevExpress.XtraEditors.Repository.RepositoryItemTextEdit mporcentaje = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
                mporcentaje.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
                mporcentaje.Mask.UseMaskAsDisplayFormat = true;
                mporcentaje.Mask.EditMask = "c2";
                // A 5-character limit caps what can be typed in the percentage cells, so an entry
                // such as 15.50 fits.
                mporcentaje.MaxLength = 5;

                vwDetalle.Columns["descuento"].ColumnEdit = mporcentaje;
                vwDetalle.Columns["IVA"].ColumnEdit = mporcentaje;

                vwDetalle.Columns["Valor"].ColumnEdit = musd;
                vwDetalle.Columns["base"].ColumnEdit = mentero;
                vwDetalle.Columns["porcentaje"].ColumnEdit = mporcentaje;
                
                #endregion

                // The delete button is added and its Click handler attached only while no column
                // named with a single space exists. A repeat call with that column present adds no
                // second handler.
                if (!vwDetalle.Columns.Contains(vwDetalle.Columns[" "]))
                {
                    General.GridBtnEliminar(vwDetalle, grdDetalle);
                    grdDetalle.RepositoryItems["btneliminar"].Click += DrarolorCausacionGastos_Click;
                }
            }
            catch (Exception ex)
            {
                frmErrores frm = new frmErrores(ex); frm.BringToFront(); frm.ShowDialog(this); frm.Dispose();
            }
            finally
            {
                dtNaturaleza.Dispose();                
            }
        }

        /// <summary>
        /// Handles the grid's delete button and passes the action straight to eliminarregistro.
        /// </summary>
        private void DrarolorCausacionGastos_Click(object sender, EventArgs e)
        {
            eliminarregistro();
        }

        /// <summary>
        /// Loads the supplier typed in txtIdProveedor for a document that already exists. It sets
        /// the name, the self-withholding flag and the industry-and-commerce rate. Unlike
        /// CargarProveedor, it does not refilter the retention list or touch the retention and
        /// ReteIVA controls, so CargarGasto's stored retention code is left alone.
        /// </summary>
        private bool CargarProveedorDocumento()
        {
            DataTable dtProveedor = new DataTable();
            try
            {
                dtProveedor = clsProveedores.Seleccionar(txtIdProveedor.Text);

                // The supplier type is cleared here and never set again in this method;
                // CargarGasto refills it from the document right after calling this.
                gtipoEmpresaProveedor = "";
                if (dtProveedor.Rows.Count == 0)
                {
                    txtNombreProveedor.Text = "";
                    MessageBoxButtons buttons = MessageBoxButtons.YesNo;
                    // Answering No clears the document box and zeroes the ICA rate. Answering Yes
                    // opens the supplier master for that document and then runs CargarProveedor,
                    // and this method returns true whatever that call returns.
                    if (DevExpress.XtraBars.FlyoutMessageBox.Show(string.Format("El documento {0} no existe, ¿desea crear el proveedor?", txtIdProveedor.Text.Trim()), this.Text, buttons, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.No)
                    { txtIdProveedor.Text = ""; gimpindustriacomercio = 0; return false; }
                    drarolorMaestroProveedores x = new drarolorMaestroProveedores(txtIdProveedor.Text);
                    x.ShowDialog();
                    CargarProveedor();
                }
                else
                {
                    // Estado is read as text and parsed as a boolean. "False" returns false and
                    // puts the cursor back on the document box; text that is not a boolean throws
                    // into the catch, which also returns false.
                    if (!Convert.ToBoolean(dtProveedor.Rows[0]["Estado"].ToString()))
                    {
                        DevExpress.XtraBars.FlyoutMessageBox.Show(string.Format("El proveedor {0} se encuentra inactivo!", dtProveedor.Rows[0]["RazonSocial"].ToString()), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                        txtIdProveedor.Focus(); txtIdProveedor.SelectAll();
                        return false;
                    }
                    txtNombreProveedor.Text = dtProveedor.Rows[0]["RazonSocial"].ToString();
                    // A blank Autoretenedor is written into the row as false before parsing, so an
                    // unset flag counts as "not self-withholding".
                    if (dtProveedor.Rows[0]["Autoretenedor"].ToString() == "") dtProveedor.Rows[0]["Autoretenedor"] = false;
                    gproveedor_autoretenedor = Convert.ToBoolean(dtProveedor.Rows[0]["Autoretenedor"].ToString());
                    gimpindustriacomercio = clsProveedores.SeleccionarImpIndustriaComercio(txtIdProveedor.Text);
                }
                return true;
            }
            catch (Exception ex)
            {
                frmErrores frm = new frmErrores(ex); frm.BringToFront(); frm.ShowDialog(this); frm.Dispose(); return false;
            }
            finally
            {
                dtProveedor.Dispose();
            }
        }

        /// <summary>
        /// Full supplier load for a new or edited expense. Besides what CargarProveedorDocumento
        /// sets, it stores the supplier's company type, rebinds the retention list for that type,
        /// and enables or disables the retention picker and the ReteIVA checkbox.
        /// </summary>
        private bool CargarProveedor()
        {
            DataTable dtProveedor = new DataTable();
            try
            {
                dtProveedor = clsProveedores.Seleccionar(txtIdProveedor.Text);

                gtipoEmpresaProveedor = "";
                if (dtProveedor.Rows.Count == 0)
                {
                    txtNombreProveedor.Text = "";
                    MessageBoxButtons buttons = MessageBoxButtons.YesNo;
                    if (DevExpress.XtraBars.FlyoutMessageBox.Show(string.Format("El documento {0} no existe, ¿desea crear el proveedor?", txtIdProveedor.Text.Trim()), this.Text, buttons, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.No)
                    { txtIdProveedor.Text = ""; gimpindustriacomercio = 0; return false; }
                    drarolorMaestroProveedores x = new drarolorMaestroProveedores(txtIdProveedor.Text);
                    x.ShowDialog();
                    // After the supplier is created in the master form, this method calls itself
                    // to reload. If the supplier still doesn't exist, the same Yes/No question is
                    // asked again.
                    CargarProveedor();
                }
                else
                {
                    if (!Convert.ToBoolean(dtProveedor.Rows[0]["Estado"].ToString()))
                    {
                        DevExpress.XtraBars.FlyoutMessageBox.Show(string.Format("El proveedor {0} se encuentra inactivo!", dtProveedor.Rows[0]["RazonSocial"].ToString()), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                        txtIdProveedor.Focus(); txtIdProveedor.SelectAll();
                        return false;
                    }
                    txtNombreProveedor.Text = dtProveedor.Rows[0]["RazonSocial"].ToString();
                    if (dtProveedor.Rows[0]["Autoretenedor"].ToString() == "") dtProveedor.Rows[0]["Autoretenedor"] = false;
                    gproveedor_autoretenedor = Convert.ToBoolean(dtProveedor.Rows[0]["Autoretenedor"].ToString());
                    // The supplier type has to be set before filtralistadoretenciones, because
                    // that method filters the retention taxes by it.
                    gtipoEmpresaProveedor = clsProveedores.SeleccionarTipoEmpresa(txtIdProveedor.Text);
                    gimpindustriacomercio = clsProveedores.SeleccionarImpIndustriaComercio(txtIdProveedor.Text);

                    filtralistadoretenciones();
                    // For a self-withholding supplier the retention code is emptied and its
                    // percentage set to 0, so Totalizar computes no retefuente; its condition also
                    // checks the flag directly.
                    if (gproveedor_autoretenedor) { dropDBRetencion.Enabled = false; txtDescripcionRetencion.Text = ""; txtPorcentajeRetencion.EditValue = double.Parse("0"); txtCodigoRetencion.Text = ""; }
                    else dropDBRetencion.Enabled = true;

                    // ReteIVA can only be toggled when the company type is "GC" and the supplier
                    // type is "RC", compared without regard to case. Any other pair disables the
                    // box but keeps its checked state.
                    if (clsEmpresas.tipoempresa().ToUpper() == "GC" && gtipoEmpresaProveedor.ToUpper() == "RC") chkcalculareteiva.Enabled = true;
                    else chkcalculareteiva.Enabled = false;
                }
                return true;
            }
            catch (Exception ex)
            {
                frmErrores frm = new frmErrores(ex); frm.BringToFront(); frm.ShowDialog(this); frm.Dispose(); return false;
            }
            finally
            {
                dtProveedor.Dispose();
            }
        }

        /// <summary>
        /// Works out the due date as the document date plus the supplier's credit days; 30 credit
        /// days puts it 30 days after dtmfecha. It runs only while bbEditar is disabled, so it
        /// never changes the due date while that button is enabled.
        /// </summary>
        private void DiasCreditos()
        {
            try
            {
                if (!bbEditar.Enabled)
                {
                    DiasCredito = clsProveedores.SeleccionarDiasCredito(txtIdProveedor.Text);
                    dtmFechaVencimiento.DateTime = dtmfecha.DateTime;
                    dtmFechaVencimiento.DateTime = dtmFechaVencimiento.DateTime.AddDays(DiasCredito);
                }
            }
            catch (Exception ex)
            {
                frmErrores frm = new frmErrores(ex); frm.BringToFront(); frm.ShowDialog(this); frm.Dispose();
            }
        }

        /// <summary>
        /// Totals the expense lines and the withholdings as the purchase screen does: debit lines
        /// add and credit lines subtract, the line discount comes off before IVA, retefuente is the
        /// chosen percentage of the net once the code's base is reached (none for a
        /// self-withholding supplier), ReteIVA is 15% of the IVA when checked, ReteICA is the
        /// supplier's industry and commerce rate on the net. Returns the total payable.
        /// </summary>
        private decimal Totalizar()
        {
            try
            {
                // Commits the value still open in the active cell editor, so the loop below reads
                // the typed number and not the previous one.
                vwDetalle.PostEditor();
                decimal subtotal = 0, descuento = 0, iva = 0;
                DataTable dt = grdDetalle.DataSource as DataTable;
                if (dt != null)
                {
                    foreach (DataRow fila in dt.Rows)
                    {
                        // Rows marked deleted are skipped, because reading their fields throws.
                        if (fila.RowState == DataRowState.Deleted) continue;
                        // Blank numeric cells are written back into the DataTable as 0, so the
                        // parses below succeed and the saved detail has zeros and no blanks.
                        if (fila["Valor"].ToString() == "") fila["Valor"] = 0;
                        if (fila["IVA"].ToString() == "") fila["IVA"] = 0;
                        if (fila["descuento"].ToString() == "") fila["descuento"] = 0;
                        if (fila["base"].ToString() == "") fila["base"] = 0;
                        if (fila["porcentaje"].ToString() == "") fila["porcentaje"] = 0;
                        // Example: a debit line with Valor 1000, descuento 10 and IVA 19 gives a
                        // discount of 100 and IVA of 900 × 19 / 100 = 171. The same line with
                        // Naturaleza "C" gives -1000, -100 and -171.
                        decimal signo = fila["Naturaleza"].ToString() == "C" ? -1 : 1;
                        decimal valor = signo * decimal.Parse(fila["Valor"].ToString());
                        decimal valordescuento = valor * decimal.Parse(fila["descuento"].ToString()) / 100;
                        subtotal += valor;
                        descuento += valordescuento;
                        iva += (valor - valordescuento) * decimal.Parse(fila["IVA"].ToString()) / 100;
                    }
                }
                decimal neto = subtotal - descuento;
                decimal retefuente = 0;
                // The base lookup runs only when a retention code exists. The comparison uses the
                // net after discount, so with the base at 900, a net of 900 qualifies and 899.99
                // does not.
                if (!gproveedor_autoretenedor && txtCodigoRetencion.Text.Trim() != "" && neto >= clsImpuestos.SeleccionarBase(txtCodigoRetencion.Text))
                    retefuente = neto * decimal.Parse(txtPorcentajeRetencion.EditValue.ToString()) / 100;
                decimal reteiva = chkcalculareteiva.Checked ? iva * 15 / 100 : 0;
                decimal reteica = neto * gimpindustriacomercio / 100;
                if (txtTotalOtrasRetenciones.EditValue == null || txtTotalOtrasRetenciones.EditValue.ToString() == "") txtTotalOtrasRetenciones.EditValue = 0;

                txtTotalAntesDescuento.EditValue = Math.Round(subtotal, 2);
                txtTotalDescuento.EditValue = Math.Round(descuento, 2);
                txtValorIVA.EditValue = Math.Round(iva, 2);
                // The three withholdings are rounded to whole units, with halves rounded up in
                // size: a retefuente of 22.5 becomes 23. Subtotal, discount and IVA keep two
                // decimals.
                txtTotalRetencion.EditValue = Math.Round(retefuente, MidpointRounding.AwayFromZero);
                txtTotalReteIVA.EditValue = Math.Round(reteiva, MidpointRounding.AwayFromZero);
                txtTotalReteICA.EditValue = Math.Round(reteica, MidpointRounding.AwayFromZero);
                // The total uses the unrounded net and IVA but the rounded withholdings read back
                // from their boxes. Continuing the example with 2.5% retefuente, ReteIVA checked,
                // a 1% ICA rate and no other withholdings: 900 + 171 - 23 - 26 - 9 - 0 = 1013.
                txtTotalFactura.EditValue = neto + iva - decimal.Parse(txtTotalRetencion.EditValue.ToString()) - decimal.Parse(txtTotalReteIVA.EditValue.ToString())
                    - decimal.Parse(txtTotalReteICA.EditValue.ToString()) - decimal.Parse(txtTotalOtrasRetenciones.EditValue.ToString());
                return decimal.Parse(txtTotalFactura.EditValue.ToString());
            }
            catch (Exception ex)
            {
                frmErrores frm = new frmErrores(ex); frm.BringToFront(); frm.ShowDialog(this); frm.Dispose();
                // On any error the error form is shown and 0 is returned. The boxes may already
                // hold partly updated values.
                return 0;
            }
        }

        /// <summary>
        /// Rebinds the retention grid to the retention taxes for the current supplier type and
        /// rebuilds its columns from the new table. Codigo is hidden only when that column is
        /// present.
        /// </summary>
        private void filtralistadoretenciones()
        {
            try
            {
                grdRetencion.DataSource = clsImpuestos.SeleccionarImpuestosRetencionGastos(gtipoEmpresaProveedor);
                vwRetencion.PopulateColumns();
                if (vwRetencion.Columns.Contains(vwRetencion.Columns["Codigo"])) vwRetencion.Columns["Codigo"].Visible = false;
            }
            catch (Exception ex)
            {
                frmErrores frm = new frmErrores(ex); frm.BringToFront(); frm.ShowDialog(this); frm.Dispose();
            }
        }
        #endregion Funciones
        #region Eventos

        private void bbNuevo_ItemClick(object sender, ItemClickEventArgs e)
        {
            DataTable dtPermisos = new DataTable();
            DataTable dtUsuarios = new DataTable();
            try
            {
                // The form's Tag is the permission key, checked for the logged-in user. Having no
                // permission row at all blocks creation outright.
                dtPermisos = clsSeguridad.ValidarPermisos(this.Tag.ToString(), drarolorLogin.IdUsuario);
                if (dtPermisos.Rows.Count == 0)
            { DevExpress.XtraBars.FlyoutMessageBox.Show("El administrador no le ha otorgado permisos para crear documentos!", "Permiso Inválido", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1); return; }
            #region Validación Administrador
            // Group "1" skips the check. For any other group, a "Nuevo" value of "False" or blank
            // asks for an administrator's user and password. Any other value lets creation go
            // ahead.
            if (dtPermisos.Rows[0]["IdGrupo"].ToString() != "1")
            {
                switch (dtPermisos.Rows[0]["Nuevo"].ToString())
                {
                    case "False":
                    case "":
                        DevExpress.XtraBars.FlyoutMessageBox.Show("El administrador no le ha otorgado permisos para crear documentos!", "Permiso Inválido", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                        drarolorInputBox Ref = new drarolorInputBox("Validación Administrador", string.Format("Ingrese un usuario Administrador"), false);
                        Ref.ShowDialog();
                        // An empty user name cancels. The password is not checked for blank; the
                        // credentials must match a user whose Grupo is "1", or creation stops with
                        // a warning.
                        if (Ref.Valor.ToString() == "") return;

                        drarolorInputBox Refx = new drarolorInputBox("Validación Administrador", string.Format("Ingrese la clave del usuario Administrador {0}", Ref.Valor.ToString()), true);
                        Refx.ShowDialog();

                        dtUsuarios = clsSeguridad.ValidarUsuario(Ref.Valor.ToString(), Refx.Valor.ToString());
                        if (dtUsuarios.Rows.Count == 0)
                        {
                            DevExpress.XtraBars.FlyoutMessageBox.Show("Usuario o contraseña incorrectas, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                            return;
                        }
                        if (dtUsuarios.Rows[0]["Grupo"].ToString() != "1")
                        {
                            DevExpress.XtraBars.FlyoutMessageBox.Show("El Usuario no tiene suficientes permisos para este proceso, debe ser un usuario administrador, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                            return;
                        }
                        break;
                }
            }
            #endregion Validación Administrador
            // Unlocks the header, clears the fields and binds the grid to the detail selection for
            // the literal number **NINGUNO**. Only then is Totalizar run, so the totals come from
            // the newly bound grid.
            BloquearControles(false);
                BloqueaMenu(true);
                LimpiarControles();
                cmbCentroCosto.EditValue = null; cmbCentroCosto.Text = "";
                txtIdProveedor.Enabled = true;
                txtFactura.Enabled = true;
                txtFactura.Focus();
                grdDetalle.DataSource = clsGastos.SeleccionarDetalle("**NINGUNO**");
                // The company type is captured when the document starts, and the save sends it
                // along. The supplier type stays blank until a supplier is loaded.
                gtipoEmpresa = clsEmpresas.tipoempresa();
                gtipoEmpresaProveedor = "";
                chkcalculareteiva.Enabled = false;
                Totalizar();
            }
            catch (Exception ex)
            {
                frmErrores frm = new frmErrores(ex); frm.BringToFront(); frm.ShowDialog(this); frm.Dispose();
            }
            finally
            {
                dtPermisos.Dispose();
                dtUsuarios.Dispose();
            }
        }

        private void bbGuardar_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Commits both the open cell and the current row to the DataTable, then recomputes the
            // totals. GuardarGasto reads every amount from the total boxes, so skipping Totalizar
            // would save stale figures.
            vwDetalle.PostEditor(); vwDetalle.UpdateCurrentRow();
            Totalizar();
            GuardarGasto(); 
        }

        /// <summary>
        /// Checks the header and the detail, then sends the document and its amounts to
        /// clsGastos.Guardar. If a number comes back, the document is reloaded from storage and the
        /// form locked. If the number is empty, the form stays editable and nothing else changes.
        /// </summary>
        private void GuardarGasto()
        {
            DataTable dtdetalle = new DataTable();
            try
            {
                #region Validaciones
                // The checks run in order: the supplier exists, the invoice number is filled in,
                // the invoice is not already accrued for this supplier, and the grid has rows. The
                // first one that fails shows a warning, focuses its field and stops the save.
                if (!clsProveedores.ExisteProveedor(txtIdProveedor.Text.Trim()))
                {
                    DevExpress.XtraBars.FlyoutMessageBox.Show("Debe ingresar el documento del proveedor!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    txtIdProveedor.Focus();
                    return;
                }
                if (txtFactura.Text.Trim() == "")
                {
                    DevExpress.XtraBars.FlyoutMessageBox.Show("Debe ingresar el número de factura!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    txtFactura.Focus();
                    return;
                }
                if (!ValidaExisteGastoconFactura()) return;
                dtdetalle = (DataTable)grdDetalle.DataSource;
                if (dtdetalle.Rows.Count == 0)
                {
                    DevExpress.XtraBars.FlyoutMessageBox.Show("Debe ingresar almenos un registro para crear el gasto!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    vwDetalle.Focus();
                    return;
                }
                #endregion Validaciones
                // Without a selected cost center, an empty string is sent.
                string idcentrocosto = ""; if (cmbCentroCosto.EditValue != null) idcentrocosto = cmbCentroCosto.EditValue.ToString();
                string Numero = "";
                Numero = clsGastos.Guardar(IdConsecutivo, txtNumero.Text, chkAnulado.Checked, txtFactura.Text, txtIdProveedor.Text, dtmfecha.DateTime, dtmFechaVencimiento.DateTime,
                        IdCaja, txtObservaciones.Text, dtdetalle, txtCuenta.Text, double.Parse(txtTotalFactura.EditValue.ToString()), txtCodigoRetencion.Text,
                    decimal.Parse(txtTotalReteIVA.EditValue.ToString()), decimal.Parse(txtTotalReteICA.EditValue.ToString()), decimal.Parse(txtPorcentajeRetencion.EditValue.ToString()),
                    decimal.Parse(txtTotalRetencion.EditValue.ToString()), decimal.Parse(txtValorIVA.EditValue.ToString()), decimal.Parse(txtTotalFactura.EditValue.ToString()), gtipoEmpresa, gtipoEmpresaProveedor,
                    chkcalculareteiva.Checked, decimal.Parse(txtTotalOtrasRetenciones.EditValue.ToString()), idcentrocosto, decimal.Parse(txtTotalAntesDescuento.EditValue.ToString()));

                if (Numero == "") return;
                txtNumero.Text = Numero;
                // Reloading from the saved number puts the stored detail back in the grid,
                // recomputes the totals from it and applies the date-based edit permissions.
                CargarGasto(txtNumero.Text.Trim());
                vwDetalle.HideEditor();
                BloquearControles(true);
                BloqueaMenu(false);
            }
            catch (Exception ex)
            {
                frmErrores frm = new frmErrores(ex); frm.BringToFront(); frm.ShowDialog(this); frm.Dispose();
            }
            finally
            {
                dtdetalle.Dispose();
            }
        }

        /// <summary>
        /// Blocks a repeated accrual of the same invoice and supplier, but only for a document
        /// number that doesn't exist yet. When an existing expense is saved again, the check is
        /// skipped, so the expense does not collide with itself. A blank invoice or supplier passes
        /// here.
        /// </summary>
        private bool ValidaExisteGastoconFactura()
        {
            if (!clsGastos.ExisteGasto(txtNumero.Text))//si el registro no existe validamos que el proveedor y la fctura no sean los mismos
            {
                if (txtFactura.Text.Trim() == "") return true; if (txtIdProveedor.Text.Trim() == "") return true;
                if (clsGastos.ExisteFacturaCuasada(txtFactura.Text, txtIdProveedor.Text))
                {
                    DevExpress.XtraBars.FlyoutMessageBox.Show("La factura ingresada con el proveedor ya fueron causados!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    txtFactura.Focus(); return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Documents dated in the current year and month always get Edit and Void enabled. For
        /// older documents, a "modificadocmesanteriores" value of "False" disables both buttons.
        /// Any other value leaves them as they were, because nothing re-enables them.
        /// </summary>
        private void ValidarPermisos(DateTime fechadocumento)
        {
            DataTable dtValidar = new DataTable();
            try
            {
                //Si el documento es del mes actual ignoramos el chequeo de permisos
                if (fechadocumento.Year == DateTime.Now.Year && fechadocumento.Month == DateTime.Now.Month) { bbEditar.Enabled = true; bbAnular.Enabled = true; return; }
                dtValidar = clsSeguridad.ValidarPermisos(this.Tag.ToString(), drarolorLogin.IdUsuario);
                // A user with no permission row for this form counts as "False".
                switch (dtValidar.Rows.Count > 0 ? dtValidar.Rows[0]["modificadocmesanteriores"].ToString() : "False")
                {
                    case "False":
                        bbEditar.Enabled = false;
                        bbAnular.Enabled = false;
                        break;
                }
            }
            catch (Exception ex)
            {
                frmErrores frm = new frmErrores(ex); frm.BringToFront(); frm.ShowDialog(this); frm.Dispose();
            }
            finally
            {
                dtValidar.Dispose();
            }
        }
        /// <summary>
        /// Fills the whole form from a stored expense. If no header row exists, it returns at once
        /// and leaves the form as it was. The totals shown are recomputed from the loaded lines and
        /// settings, not read from stored totals.
        /// </summary>
        private void CargarGasto(string Numero)
        {
            DataTable dtDoc = new DataTable();
            DataTable dtDetalle = new DataTable();
            DataTable dtRete = new DataTable();
            try
            {
                dtDoc = clsGastos.Seleccionar(Numero); if (dtDoc.Rows.Count == 0) return;
                txtNumero.Text = Numero;
                dtDetalle = clsGastos.SeleccionarDetalle(Numero);
                // The grid's binding is cleared before the new detail table is assigned.
                grdDetalle.DataSource = null;
                grdDetalle.DataSource = dtDetalle;

                txtIdProveedor.Text = dtDoc.Rows[0]["Nit"].ToString();
                txtFactura.Text = dtDoc.Rows[0]["Factura"].ToString();
                // Blank stored dates become an empty EditValue instead of a parse error.
                if (dtDoc.Rows[0]["FechaCreacion"].ToString() != "") dtmFechaCreacion.DateTime = Convert.ToDateTime(dtDoc.Rows[0]["FechaCreacion"].ToString());
                else dtmFechaCreacion.EditValue = "";
                if (dtDoc.Rows[0]["Fecha"].ToString() != "") dtmfecha.DateTime = Convert.ToDateTime(dtDoc.Rows[0]["Fecha"].ToString());
                else dtmfecha.EditValue = "";
                if (dtDoc.Rows[0]["Vencimiento"].ToString() != "") dtmFechaVencimiento.DateTime = Convert.ToDateTime(dtDoc.Rows[0]["Vencimiento"].ToString());
                else dtmFechaVencimiento.EditValue = "";

                // The sequence is set both on the combo and in IdConsecutivo; the save sends the
                // latter.
                cmbConsecutivo.SelectedValue = dtDoc.Rows[0]["IdConsecutivo"].ToString();IdConsecutivo = dtDoc.Rows[0]["IdConsecutivo"].ToString();
                txtObservaciones.Text = dtDoc.Rows[0]["Observaciones"].ToString();
                txtCuenta.Text = dtDoc.Rows[0]["Cuenta"].ToString();
                txtusuario.Text = dtDoc.Rows[0]["IdUsuario"].ToString();
                cmbCentroCosto.EditValue = dtDoc.Rows[0]["idbodega"].ToString();
                chkAnulado.Checked = bool.Parse(dtDoc.Rows[0]["Anulado"].ToString());
                txtCodigoRetencion.Text = dtDoc.Rows[0]["idimpuesto"].ToString();
                // The supplier is loaded after the retention code is set. This method, unlike
                // CargarProveedor, doesn't clear that code for a self-withholding supplier.
                CargarProveedorDocumento();
                // The company and supplier types stored with the document win. They are looked up
                // again only when blank, so old documents keep the types they were accrued with.
                gtipoEmpresa = dtDoc.Rows[0]["tipoempresa"].ToString(); if (gtipoEmpresa.Trim() == "") gtipoEmpresa = clsEmpresas.tipoempresa();
                gtipoEmpresaProveedor = dtDoc.Rows[0]["tipoproveedor"].ToString(); if (gtipoEmpresaProveedor.Trim() == "") gtipoEmpresaProveedor = clsProveedores.SeleccionarTipoEmpresa(txtIdProveedor.Text);
                // Description and percentage come from the stored retention code; an unknown or
                // empty code leaves the percentage at 0.
                dtRete = clsImpuestos.SeleccionarImpuestosRetencion(txtCodigoRetencion.Text);
                if (dtRete.Rows.Count > 0)
                {
                    txtDescripcionRetencion.Text = dtRete.Rows[0]["Descripcion"].ToString();
                    txtPorcentajeRetencion.EditValue = dtRete.Rows[0]["Porcentaje"].ToString();
                }
                else { txtDescripcionRetencion.Text = ""; txtPorcentajeRetencion.EditValue = 0; }
                // Blank ReteIVA and other-withholding values load as false and 0, so Totalizar can
                // parse them.
                chkcalculareteiva.Checked = dtDoc.Rows[0]["calculareteiva"].ToString() != "" ? bool.Parse(dtDoc.Rows[0]["calculareteiva"].ToString()) : false;
                cmbConsecutivo.Enabled = false;
                txtTotalOtrasRetenciones.EditValue = dtDoc.Rows[0]["otrasretenciones"].ToString() != "" ? decimal.Parse(dtDoc.Rows[0]["otrasretenciones"].ToString()) : 0;


                Totalizar();
                // Runs last, so the date-based permissions see the loaded document date and not
                // the previous one.
                ValidarPermisos(dtmfecha.DateTime);
            }
            catch (Exception ex)
            {
                frmErrores frm = new frmErrores(ex); frm.BringToFront(); frm.ShowDialog(this); frm.Dispose();
            }
            finally
            {
                dtDetalle.Dispose(); dtDoc.Dispose(); dtRete.Dispose();
            }
        }

        /// <summary>
        /// Opens the causation report modally and centered for the number shown in txtNumero, and
        /// disposes it once it closes. With no number shown, nothing opens.
        /// </summary>
        private void ImprimirGastos(string Numero)
        {
            try
            {
                if (txtNumero.Text == "") return;
                drarolorReporteCausacionGastos repo = new drarolorReporteCausacionGastos(txtNumero.Text);
                repo.StartPosition = FormStartPosition.CenterScreen;
                repo.BringToFront(); repo.ShowDialog();
                repo.Dispose();
            }
            catch (Exception ex)
            {
                frmErrores frm = new frmErrores(ex); frm.BringToFront(); frm.ShowDialog(this); frm.Dispose();
            }
        }
        #endregion Eventos

    }
}
