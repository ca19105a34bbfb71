/*
 * Part of a form for provider notes (accounts-payable notes with a detail grid), covering grid
 * setup, provider lookup, permission checks, saving and reloading a note. bbNuevo_ItemClick checks
 * permissions, resets the form and binds an empty detail query. bbGuardar_ItemClick posts pending
 * grid edits, recalculates totals and calls GuardarNota. After a save succeeds, GuardarNota
 * reloads the note through CargarNota, so the screen shows what the database holds. Form-level
 * fields such as gtipoEmpresa, gtipoEmpresaProveedor, IdConsecutivo and guardaractivado carry
 * state between these methods.
 */
using System;
using System.Windows.Forms;
using System.Data;
using DevExpress.XtraBars;
using DevExpress.XtraGrid;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using ns = SELRAZO.ReglasNegocio;
using rn = SELRAZO.ReglasNegocio;
namespace SELRAZO.Formularios
{
    public partial class drarolorNotasProveedores : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        /// <summary>
        /// Sets the visibility, order, width, captions and editors of the detail grid columns. It
        /// must run after grdDetalle has a data source, because it looks columns up by name.
        /// Columns used without a Contains check are expected to exist; if one is missing, the
        /// exception is caught and shown in frmErrores, and the later steps are skipped.
        /// </summary>
        void ConfiguraColumnasGrid()
        {
            try
            {
                vwDetalle.Columns["ID"].Visible = false;
                vwDetalle.Columns["Numero"].Visible = false;

                vwDetalle.Columns["descuento"].Visible = false;
                vwDetalle.Columns["IdConceptoContable"].Visible = false;
                // These columns are hidden only when the bound table has them. The Contains check
                // on the name lookup skips the assignment when the column is absent.
                if (vwDetalle.Columns.Contains(vwDetalle.Columns["Factura"])) vwDetalle.Columns["Factura"].Visible = false;
                if (vwDetalle.Columns.Contains(vwDetalle.Columns["Anulado"])) vwDetalle.Columns["Anulado"].Visible = false;
               
                if (vwDetalle.Columns.Contains(vwDetalle.Columns["CuentaContable"])) vwDetalle.Columns["CuentaContable"].Visible = false;
                if (vwDetalle.Columns.Contains(vwDetalle.Columns["ConceptoContable"])) vwDetalle.Columns["ConceptoContable"].Visible = false;

                

                // VisibleIndex 0 and 1 put Descripcion and Nit first. Documento is pushed to
                // position 11, after the other visible columns.
                vwDetalle.Columns["Descripcion"].VisibleIndex = 0;
                vwDetalle.Columns["Nit"].VisibleIndex = 1;
                vwDetalle.Columns["Documento"].VisibleIndex = 11;
                

                vwDetalle.Columns["Nit"].Width = 260;
                vwDetalle.Columns["Descripcion"].Width = 260;

                
                
                
                vwDetalle.Columns["IdCentroCosto"].Width = 150;
                vwDetalle.Columns["Naturaleza"].Width = 150;
                vwDetalle.Columns["Valor"].Width = 100;
                vwDetalle.Columns["IdConceptoContable"].Width = 150;

                vwDetalle.Columns["IdConceptoContable"].Caption = "Concepto Contable";
                vwDetalle.Columns["IdCentroCosto"].Caption = "Centro Costo";
                
                vwDetalle.Columns["base"].Caption = "Base";
                vwDetalle.Columns["porcentaje"].Caption = "Porcentaje";
                vwDetalle.Columns["ivaporcompra"].Caption = "IVA por Compra";

                


                // The c2 format shows Valor as currency with two decimals when the cell is not
                // being edited.
                vwDetalle.Columns["Valor"].DisplayFormat.FormatType = FormatType.Numeric;
                vwDetalle.Columns["Valor"].DisplayFormat.FormatString = "c2";

                // A single numeric editor with currency and two decimals is created here. It is
                // shared below by the Valor and porcentaje columns, so changing its mask affects
                // both.
                RepositoryItemTextEdit txtvalor = new RepositoryItemTextEdit();
                txtvalor.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
                txtvalor.Mask.UseMaskAsDisplayFormat = true;
                txtvalor.Mask.EditMask = "c2";

                // The base column gets its own editor with a c0 mask, so amounts show as currency
                // with no decimals.
                RepositoryItemTextEdit txtbase = new RepositoryItemTextEdit();
                txtbase.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
                txtbase.Mask.UseMaskAsDisplayFormat = true;
                txtbase.Mask.EditMask = "c0";

                vwDetalle.Columns["Valor"].ColumnEdit = txtvalor;
                vwDetalle.Columns["base"].ColumnEdit = txtbase;
                vwDetalle.Columns["porcentaje"].ColumnEdit = txtvalor;
                

                // The delete button is added only when no column named " " is in the view yet. Its
                // Click handler then calls eliminarregistro through DrarolorNotasProveedores_Click
                // for the row being deleted.
                if (!vwDetalle.Columns.Contains(vwDetalle.Columns[" "]))
                {
                    ns.General.GridBtnEliminar(vwDetalle, grdDetalle);
                    grdDetalle.RepositoryItems["btneliminar"].Click += delegate(object sender, EventArgs e)
                    {
                        DrarolorNotasProveedores_Click(sender ,e);
                    };
                }
            }
            catch (Exception ex)
            {
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog();
                frm.Dispose();
            }
            finally
            {
                dtNaturaleza.Dispose();
            }
        }
        /// <summary>
        /// This is the click target of the grid delete button hooked up in ConfiguraColumnasGrid.
        /// All it does is forward to eliminarregistro.
        /// </summary>
        void DrarolorNotasProveedores_Click(object sender, EventArgs e)
        {
            eliminarregistro();
        }
        /// <summary>
        /// Looks up the provider typed in txtIdProveedor and fills the name, retention controls and
        /// ReteIVA option. It returns false when the user declines to create an unknown provider,
        /// when the provider is inactive, or when an exception occurs; otherwise it returns true.
        /// CargarNota calls it after setting txtIdProveedor, so it reads the loaded note's
        /// provider.
        /// </summary>
        bool CargarProveedor()
        {
            DataTable dt = new DataTable();
            try 
	        {	        
		        dt = ns.clsProveedores.Seleccionar(txtIdProveedor.Text);
                // gtipoEmpresaProveedor is cleared before the lookup, so a failed or declined
                // lookup does not leave the previous provider's type behind.
                gtipoEmpresaProveedor = "";
                if (dt.Rows.Count == 0)
                {
                    txtNombreProveedor.Text = "";
                    if (DevExpress.XtraBars.FlyoutMessageBox.Show(string.Format("El documento {0} no existe, ¿desea crear el proveedor?", txtIdProveedor.Text.Trim()), this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == System.Windows.Forms.DialogResult.No)
                    {
                        txtIdProveedor.Text = "";
                        return false;
                    }
                    // The provider maintenance form opens pre-filled with the typed document. The
                    // method then calls itself to re-read the provider, so a newly created one
                    // fills the fields.
                    drarolorMaestroProveedores frm2 = new drarolorMaestroProveedores(txtIdProveedor.Text);
                    frm2.ShowDialog();
                    CargarProveedor();
                }
                else
                {
                    // Estado is parsed from its string form, "True" or "False". An inactive
                    // provider stops the load and puts focus back on the document box for
                    // correction.
                    if (!Convert.ToBoolean(dt.Rows[0]["Estado"].ToString()))
                    {
                        DevExpress.XtraBars.FlyoutMessageBox.Show(string.Format("El proveedor {0} se encuentra inactivo!", dt.Rows[0]["RazonSocial"].ToString()), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                        txtIdProveedor.Focus();
                        txtIdProveedor.SelectAll();
                        return false;
                    }

                    txtNombreProveedor.Text = dt.Rows[0]["RazonSocial"].ToString();
                    // A blank Autoretenedor value is stored as false before parsing, because
                    // Convert.ToBoolean cannot parse an empty string.
                    if (dt.Rows[0]["Autoretenedor"].ToString() == "") dt.Rows[0]["Autoretenedor"] = false;
                    gtipoEmpresaProveedor = ns.clsProveedores.SeleccionarTipoEmpresa(txtIdProveedor.Text);
                    // Self-withholding providers get no withholding tax here. The retention picker
                    // is disabled and the code, description and percentage are cleared to empty
                    // and 0.
                    if (Convert.ToBoolean(dt.Rows[0]["Autoretenedor"].ToString()))
                    {
                        dropDBRetencion.Enabled = false;
                        txtDescripcionRetencion.Text = "";
                        txtPorcentajeRetencion.EditValue = double.Parse("0");
                        txtCodigoRetencion.Text = "";
                    }
                    else
                        dropDBRetencion.Enabled = true;
                    // The ReteIVA checkbox is enabled only when the company type is GC and the
                    // provider type is RC, compared case-insensitively through ToUpper. Any other
                    // pair disables it.
                    if (ns.clsEmpresas.tipoempresa().ToUpper() == "GC" && gtipoEmpresaProveedor.ToUpper() == "RC")
                        chkcalculareteiva.Enabled = true;
                    else
                        chkcalculareteiva.Enabled = false;
                }
                return true;
	        }
	        catch (Exception ex)
	        {
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog();
                frm.Dispose();
                return false;
	        }
            finally
            {
                dt.Dispose();
            }
        }
        /// <summary>
        /// Sets the due date to the note date plus the provider's credit days. For example, a note
        /// date with 30 credit days gives a due date 30 days later.
        /// </summary>
        void DiasCreditos()
        {
            try 
	        {	        
		        DiasCredito = ns.clsProveedores.SeleccionarDiasCredito(txtIdProveedor.Text);
                dtmFechaVencimiento.DateTime = dtmfecha.DateTime;
                dtmFechaVencimiento.DateTime = dtmFechaVencimiento.DateTime.AddDays(DiasCredito); 
	        }
	        catch (Exception ex)
	        {
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog();
                frm.Dispose();
	        }
        }
        /// <summary>
        /// Loads the withholding-tax list for the provider's "tipo" into grdRetencion. It returns
        /// early when the provider is not found, leaving the previous list in place.
        /// </summary>
        void filtralistadoretenciones()
        {
            DataTable dt = new DataTable();
            try
            {
                dt = ns.clsProveedores.Seleccionar(txtIdProveedor.Text);
                if (dt.Rows.Count == 0) return;
                grdRetencion.DataSource = ns.clsImpuestos.SeleccionarImpuestosRetencionGastos(dt.Rows[0]["tipo"].ToString());
                // PopulateColumns rebuilds the columns from the new data source. Because of that,
                // the Codigo column has to be hidden again after every reload.
                vwRetencion.PopulateColumns();
                if (vwRetencion.Columns.Contains(vwRetencion.Columns["Codigo"])) vwRetencion.Columns["Codigo"].Visible = false;
            }
            catch (Exception ex)
            {
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog();
                frm.Dispose();
            }
            finally
            {
                dt.Dispose();
            }
        }
        /// <summary>
        /// Starts a new note after a permission check. A missing permission row blocks the action.
        /// Group "1" skips the Nuevo check. For other groups, a Nuevo value of "False" or blank
        /// requires an administrator's user name and password, and that user's Grupo must be "1".
        /// Any other Nuevo value lets the user continue.
        /// </summary>
        private void bbNuevo_ItemClick(object sender, ItemClickEventArgs e)
        {

            DataTable dt = new DataTable();
             DataTable dtUsuario = new DataTable();
            try
            {
                dt = ns.clsSeguridad.ValidarPermisos(this.Tag.ToString(), drarolorLogin.IdUsuario);
                if (dt.Rows.Count == 0)
                {
                    DevExpress.XtraBars.FlyoutMessageBox.Show("El administrador no le ha otorgado permisos para crear documentos!", "Permiso Inválido", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                    return;
                }
                if (dt.Rows[0]["IdGrupo"].ToString() != "1")
                {
                    switch (dt.Rows[0]["Nuevo"].ToString())
                    {
                        case "False":
                        case "":
                            DevExpress.XtraBars.FlyoutMessageBox.Show("El administrador no le ha otorgado permisos para crear documentos!", "Permiso Inválido", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                            drarolorInputBox frm = new drarolorInputBox("Validación Administrador", string.Format("Ingrese un usuario Administrador"), false);
                            frm.ShowDialog();
                            // An empty user name means the administrator prompt was cancelled, and
                            // the new document is not started.
                            if (frm.Valor.ToString() == "") return;
                            drarolorInputBox frmpwd = new drarolorInputBox("Validación Administrador", string.Format("Ingrese la clave del usuario Administrador {0}", frm.Valor.ToString()), true);
                            frmpwd.ShowDialog();
                            dtUsuario = ns.clsSeguridad.ValidarUsuario(frm.Valor.ToString(), frmpwd.Valor.ToString());
                            if (dtUsuario.Rows.Count == 0)
                            {
                                DevExpress.XtraBars.FlyoutMessageBox.Show("Usuario o contraseña incorrectas, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                                return;
                            }
                            if (dtUsuario.Rows[0]["Grupo"].ToString() != "1")
                            {
                                DevExpress.XtraBars.FlyoutMessageBox.Show("El Usuario no tiene suficientes permisos para este proceso, debe ser un usuario administrador, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                                return;
                            }

                            break;
                    }



                }
                // The form is now unlocked for editing and the menu is switched to edit mode. The
                // invoice toggle and invoice combo are enabled explicitly, and the cost-center
                // combo is cleared by both value and text.
                BloquearControles(false);
                BloqueaMenu(true);

                tgaplicafactura.Enabled = true;
                cmbfactura.Enabled = true;

                LimpiarControles();
                cmbIdBodega.EditValue = null;
                cmbIdBodega.Text = "";

                txtIdProveedor.Enabled = true;
                // The detail grid is bound to the detail query for the placeholder number
                // "**NINGUNO**" instead of a saved note, so new rows are entered against the
                // detail table's columns.
                grdDetalle.DataSource = ns.clsNotas_CxP.SeleccionarDetalle("**NINGUNO**");

                // The company type is read fresh for a new note. The provider type stays empty
                // until CargarProveedor runs, so the ReteIVA checkbox starts disabled.
                gtipoEmpresa = ns.clsEmpresas.tipoempresa();
                gtipoEmpresaProveedor = "";
                chkcalculareteiva.Enabled = false;
                Totalizar();
            }
            catch (Exception ex)
            {
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog();
                frm.Dispose();
            }
            finally
            {
                dt.Dispose();
                dtUsuario.Dispose();
            }
        }

        /// <summary>
        /// Saves the note. guardaractivado blocks a second save while one is in progress, and the
        /// finally block clears it even when the save throws.
        /// </summary>
        private void bbGuardar_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                if (guardaractivado) return;
                guardaractivado = true;

                // PostEditor and UpdateCurrentRow commit the cell being edited into the DataTable.
                // Without them, the last typed value would be left out of the totals and of the
                // save.
                vwDetalle.PostEditor();
                vwDetalle.UpdateCurrentRow();
                Totalizar();
                GuardarNota();
            }
            catch (Exception ex)
            {
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog();
                frm.Dispose();
            }
            finally
            {
                guardaractivado = false;
            }
        }
        /// <summary>
        /// Validates the header and detail, then sends everything to clsNotas_CxP.Guardar. Each
        /// failed check shows a message, focuses the offending control and returns without saving.
        /// On success, it loads the saved note and locks the form.
        /// </summary>
        void GuardarNota()
        {
            DataTable dt = new DataTable();
            try
            {
                //1 Validar
                if (!ns.clsProveedores.ExisteProveedor(txtIdProveedor.Text.Trim()))
                {
                    DevExpress.XtraBars.FlyoutMessageBox.Show("Debe ingresar el documento del proveedor!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                    txtIdProveedor.Focus();
                    return;
                }
                // When the note is tied to an invoice (toggle on), an invoice number is required.
                // bool.Parse expects the toggle's EditValue to read "True" or "False".
                if (bool.Parse(tgaplicafactura.EditValue.ToString()))
                {
                    if (cmbfactura.EditValue.ToString() == "")
                    {
                        DevExpress.XtraBars.FlyoutMessageBox.Show("Debe ingresar el número de factura!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                        cmbfactura.Focus();
                        return;
                    }
                }
                // A null cost-center value is replaced with an empty string so the ToString calls
                // that follow cannot throw.
                if (cmbIdBodega.EditValue == null) cmbIdBodega.EditValue = "";
                if (cmbIdBodega.EditValue == null || cmbIdBodega.EditValue.ToString() == "")
                {
                    if (!ns.clsCentroCostos.ExisteCentroCostos(cmbIdBodega.EditValue.ToString()))
                    {
                        DevExpress.XtraBars.FlyoutMessageBox.Show("Debe seleccionar un centro de costos de la lista, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                        cmbIdBodega.Focus();
                        return;
                    }
                }
                // The grid's data source is used directly as the detail table to save, so it must
                // be a DataTable. A grid with no rows cannot be saved.
                dt = (DataTable)grdDetalle.DataSource;
                if (dt.Rows.Count == 0)
                {
                    DevExpress.XtraBars.FlyoutMessageBox.Show("Debe ingresar almenos un registro para crear la nota!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                    vwDetalle.Focus();
                    return;
                }
                string Bodega = "";
                if (cmbIdBodega.EditValue != null)
                    Bodega = cmbIdBodega.EditValue.ToString();
                string NumeroFactura = "";
                if (cmbfactura.EditValue != null)
                    NumeroFactura = cmbfactura.EditValue.ToString();

                string Resultado_Numero = "";
                // The total and withholding values are parsed from their editors' text. An editor
                // holding non-numeric text throws, and the error form reports it. The progress bar
                // bbprogreso is passed along to the save routine.
                Resultado_Numero = ns.clsNotas_CxP.Guardar(IdConsecutivo, txtNumero.Text, chkAnulado.Checked, NumeroFactura, txtIdProveedor.Text, dtmfecha.DateTime, dtmFechaVencimiento.DateTime, IdCaja, txtObservaciones.Text, dt, txtCuenta.Text, double.Parse(txtTotalFactura.EditValue.ToString()), txtCodigoRetencion.Text, decimal.Parse(txtTotalReteIVA.EditValue.ToString()), decimal.Parse(txtTotalReteICA.EditValue.ToString()), decimal.Parse(txtPorcentajeRetencion.EditValue.ToString()), decimal.Parse(txtTotalRetencion.EditValue.ToString()), decimal.Parse(txtValorIVA.EditValue.ToString()), decimal.Parse(txtTotalFactura.EditValue.ToString()), gtipoEmpresa, gtipoEmpresaProveedor, chkcalculareteiva.Checked, decimal.Parse(txtTotalOtrasRetenciones.EditValue.ToString()), Bodega, decimal.Parse(txtTotalAntesDescuento.EditValue.ToString()), bool.Parse(tgaplicafactura.EditValue.ToString()), bbprogreso);
                // An empty result means no note number came back. The form then stays in edit mode
                // with its data untouched.
                if (Resultado_Numero == "") return;
                txtNumero.Text = Resultado_Numero;
                // The note is reloaded by its returned number, so the header, detail and totals
                // show the stored values, including a newly assigned number.
                CargarNota(txtNumero.Text.Trim());
                vwDetalle.HideEditor();
                BloquearControles(true);
                BloqueaMenu(false);
                
            }
            catch (Exception ex)
            {
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog();
                frm.Dispose();
            }
            finally
            {
                dt.Dispose();
            }
        }
        /// <summary>
        /// Checks a note that is not yet saved to see whether its invoice was already recorded for
        /// the same provider. It returns true when the note already exists, or when the invoice or
        /// provider is blank. It returns false, with a message, only when an invoice is found
        /// already recorded for that provider.
        /// </summary>
        bool ValidaExisteNotaconFactura()
        {
            if (!ns.clsNotas_CxP.ExisteNota(txtNumero.Text))
            {
                if (cmbfactura.EditValue == null) return true;
                if (cmbfactura.EditValue.ToString().Trim() == "") return true;
                if (txtIdProveedor.Text.Trim() == "") return true;
                if (ns.clsNotas_CxP.ExisteFacturaCuasada(cmbfactura.EditValue.ToString(), txtIdProveedor.Text))
                {
                    DevExpress.XtraBars.FlyoutMessageBox.Show("La factura ingresada con el proveedor ya fueron causados!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                    cmbfactura.Focus();
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// Enables editing and voiding for notes created in the current calendar month. For
        /// example, a note created in an earlier month, or in the same month of another year, needs
        /// the modificadocmesanteriores permission.
        /// </summary>
        void ValidarPermisos(DateTime fechadocumento)
        {
            DataTable dtpermisos = new DataTable();
            try
            {
                if (fechadocumento.Year == DateTime.Now.Year && fechadocumento.Month == DateTime.Now.Month)
                {
                    bbEditar.Enabled = true;
                    bbAnular.Enabled = true;
                    return;
                }

                dtpermisos = ns.clsSeguridad.ValidarPermisos(this.Tag.ToString(), drarolorLogin.IdUsuario);
                // No permission row counts as "False". Only "False" turns the buttons off; any
                // other value leaves them as they were.
                switch (dtpermisos.Rows.Count > 0 ? dtpermisos.Rows[0]["modificadocmesanteriores"].ToString() : "False")
                {
                    case "False":
                        {
                            bbEditar.Enabled = false;
                            bbAnular.Enabled = false;
                            break;
                        }
                }
            }
            catch (Exception ex)
            {
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog();
                frm.Dispose();
            }
            finally
            {
                dtpermisos.Dispose();
            }
        }
        /// <summary>
        /// Fills the whole form from a stored note. It does nothing when the number is not found.
        /// The grid is rebound first, and the provider is loaded before the invoice and the dates
        /// are set. Totals and edit permissions are refreshed last.
        /// </summary>
        void CargarNota(string Numero)
        {
            DataTable dt = new DataTable();
            DataTable dtdetalle = new DataTable();
            DataTable dtimp = new DataTable();
            try 
	        {	        
		        dt = ns.clsNotas_CxP.Seleccionar(Numero);
                if (dt.Rows.Count == 0) return;
                dtdetalle = ns.clsNotas_CxP.SeleccionarDetalle(Numero);
                
                // The data source is cleared and the grid re-initialised before binding, so the
                // grid is rebuilt from the new detail table instead of keeping the previous
                // binding.
                grdDetalle.DataSource = null;
                grdDetalle.ForceInitialize();
                grdDetalle.DataSource = dtdetalle;

                txtNumero.Text = dt.Rows[0]["Numero"].ToString();
                txtIdProveedor.Text = dt.Rows[0]["Nit"].ToString();
                tgaplicafactura.EditValue = bool.Parse(dt.Rows[0]["aplicafactura"].ToString());
                // The provider is loaded right after its Nit is set because it reads
                // txtIdProveedor. It can show the inactive or create-provider messages even while
                // a saved note is being loaded.
                CargarProveedor();
                cmbfactura.EditValue = dt.Rows[0]["Factura"].ToString();
                
                // Each blank date is shown as an empty editor value instead of being parsed,
                // because Convert.ToDateTime would throw on an empty string.
                if (dt.Rows[0]["FechaCreacion"].ToString() != "")
                    dtmFechaCreacion.DateTime = Convert.ToDateTime(dt.Rows[0]["FechaCreacion"].ToString());
                else
                    dtmFechaCreacion.EditValue = "";
                if (dt.Rows[0]["Fecha"].ToString() != "")
                    dtmfecha.DateTime = Convert.ToDateTime(dt.Rows[0]["Fecha"].ToString());
                else
                    dtmfecha.EditValue = "";

                if (dt.Rows[0]["Vencimiento"].ToString() != "")
                    dtmFechaVencimiento.DateTime = Convert.ToDateTime(dt.Rows[0]["Vencimiento"].ToString());
                else
                    dtmFechaVencimiento.EditValue = "";

                cmbConsecutivo.SelectedValue = dt.Rows[0]["IdConsecutivo"].ToString();
                IdConsecutivo = dt.Rows[0]["IdConsecutivo"].ToString();
                txtObservaciones.Text = dt.Rows[0]["Observaciones"].ToString();
                txtCuenta.Text = dt.Rows[0]["Cuenta"].ToString();
                txtusuario.Text = dt.Rows[0]["IdUsuario"].ToString();
                cmbIdBodega.EditValue = dt.Rows[0]["idbodega"].ToString();
                chkAnulado.Checked = bool.Parse(dt.Rows[0]["Anulado"].ToString());
                txtCodigoRetencion.Text = dt.Rows[0]["idimpuesto"].ToString();
                // The saved note's company and provider types take precedence. The current values
                // are looked up only when the stored ones are blank, which replaces the provider
                // type that CargarProveedor just set.
                gtipoEmpresa = dt.Rows[0]["tipoempresa"].ToString();
                if (gtipoEmpresa.Trim() == "") gtipoEmpresa = ns.clsEmpresas.tipoempresa();
                gtipoEmpresaProveedor = dt.Rows[0]["tipoproveedor"].ToString();
                if (gtipoEmpresaProveedor.Trim() == "") gtipoEmpresaProveedor = ns.clsProveedores.SeleccionarTipoEmpresa(txtIdProveedor.Text);
                // The retention description and percentage come from the tax table for the stored
                // code. An unknown code clears the description and sets the percentage to 0.
                dtimp = ns.clsImpuestos.SeleccionarImpuestosRetencion(txtCodigoRetencion.Text);
                if (dtimp.Rows.Count > 0)
                {
                    txtDescripcionRetencion.Text = dtimp.Rows[0]["Descripcion"].ToString();
                    txtPorcentajeRetencion.EditValue = dtimp.Rows[0]["Porcentaje"].ToString();
                }
                else
                {
                    txtDescripcionRetencion.Text = "";
                    txtPorcentajeRetencion.EditValue = 0;
                }

                chkcalculareteiva.Checked = dt.Rows[0]["calculareteiva"].ToString() != "" ? bool.Parse(dt.Rows[0]["calculareteiva"].ToString()) : false;
                
                
                
                // The numbering series of a loaded note is locked. Blank otrasretenciones is taken
                // as 0 before Totalizar recomputes the totals.
                cmbConsecutivo.Enabled = false;
                txtTotalOtrasRetenciones.EditValue = dt.Rows[0]["otrasretenciones"].ToString() != "" ? decimal.Parse(dt.Rows[0]["otrasretenciones"].ToString()) : 0;
                Totalizar();
                // Permissions are checked against the creation date, not the document date.
                ValidarPermisos(dtmFechaCreacion.DateTime);
	        }
	        catch (Exception ex)
	        {
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog();
                frm.Dispose();
	        }
            finally 
            {
                dtdetalle.Dispose();
                dt.Dispose();
                dtimp.Dispose();
            }
        }
        /// <summary>
        /// Opens the print report for the note number in txtNumero. It shows nothing when no note
        /// is loaded.
        /// </summary>
        void Imprimir(string Numero)
        {
            try
            {
                if (txtNumero.Text == "") return;
                drarolorReporteNotasProveedores frm = new drarolorReporteNotasProveedores(txtNumero.Text);
                frm.StartPosition = FormStartPosition.CenterScreen;
                frm.BringToFront();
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
        /// Validates the provider document typed in the grid's provider editor and writes it to the
        /// focused row's Nit column. An unknown document shows a message and blanks Nit. PostEditor
        /// runs first so the focused row reflects the latest edit before the lookup.
        /// </summary>
        void CargarInfoProveedor()
        {
            DataRow dr;
            DataTable dtp = new DataTable(); ;
            try 
	        {
                vwDetalle.PostEditor();
                dr = vwDetalle.GetDataRow(vwDetalle.FocusedRowHandle);
                if (dr == null) return;
                dtp = ns.clsProveedores.Seleccionar(txtIdProveedorgrid.Text);
                if (dtp.Rows.Count == 0)
                {
                    DevExpress.XtraBars.FlyoutMessageBox.Show(string.Format("El proveedores {0} no existe por favor verifique de nuevo!", txtIdProveedorgrid.Text), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                    dr["Nit"] = "";
                    return;
                }
                dr["Nit"] = txtIdProveedorgrid.Text;
            }
	        catch (Exception ex)
	        {
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog();
                frm.Dispose();
	        }
            finally
            {
                dtp.Dispose();
                dr = null;
            }
        }
    }
}
