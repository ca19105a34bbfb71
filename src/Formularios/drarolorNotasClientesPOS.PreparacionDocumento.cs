/*
 * Supports a DevExpress ribbon form for customer notes: resetting its fields, shaping the detail
 * grid, loading and validating a customer, and starting and saving a document. CargarCliente sets
 * the shared field gtipoEmpresaCliente, which filtralistadoretenciones reads to choose service and
 * freight retentions, so the customer must be loaded before the retention lists are filtered.
 * DiasCreditos uses the same customer id to work out the due date. Starting a new document checks
 * the user's permissions, with an administrator login as an override, then clears the form and
 * recomputes totals on an empty detail. Saving first commits any pending grid edit so Totalizar
 * and GuardarNota see it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using SELRAZO.ReglasNegocio;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Columns;
using System.Timers;

namespace SELRAZO.Formularios
{
    public partial class drarolorNotasClientesPOS : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        #region METODOS

        /// <summary>
        /// Puts every header field, flag, date and total of the form back to its starting value;
        /// bbNuevo calls it before loading a fresh empty detail.
        /// </summary>
        private void LimpiarControles()
        {
            txtNumero.Text = "";
            txtObservaciones.Text = "";
            txtIdCliente.Text = "";
            txtNombreCliente.Text = "";
            cmbfactura.EditValue = "";
            txtIdClientegrid.Text = "";
            txtNombreProveedorGrid.Text = "";
            txtCuenta.Text = "";
            txtCodigoRetencion.Text = "";
            // The retention percentage box is reset to the text "0" rather than left empty, unlike
            // the other retention text fields around it.
            txtPorcentajeRetencion.Text = "0";
            txtDescripcionRetencion.Text = "";
            dtmFechaCreacion.DateTime = DateTime.Now;
            dtmfecha.DateTime = DateTime.Now;
            dtmFechaVencimiento.DateTime = DateTime.Now;
            txtTotalOtrasRetenciones.EditValue = 0;
            txtporcretecree.EditValue = decimal.Parse("4") / decimal.Parse("10");
            chkAnulado.Checked = false;
            tgaplicafactura.EditValue = false;
            cmbfactura.Enabled = false;
            rbnc.Checked = true;
            // Binds the detail grid to the POS detail query for the key "**NINGUNO**", which gives
            // the grid the column names that ConfiguraColumnasGrid and the later steps refer to.
            grdDetalle.DataSource = clsNotas_CxC.SeleccionarDetallePOS("**NINGUNO**");

            // Each total and percentage box is reset to zero so that a later Totalizar starts from
            // a clean state.
            txtTotalImpoconsumo.EditValue = 0;
            txtTotalIPC.EditValue = 0;
            txtTotalRetencionServicios.EditValue =0;
            txtTotalRetencionFlete.EditValue = 0;
            txtTotalRetencion.EditValue = 0;
            txtTotalReteIVA.EditValue = 0;
            txtTotalReteICA.EditValue =0;
            txtTotalReteCree.EditValue = 0;
            txtTotalOtrasRetenciones.EditValue = 0;
            txtTotalFactura.EditValue = 0;
            txtTotalDescuento.EditValue = 0;
            txtTotalAntesDescuento.EditValue = 0;
            txtsubtotalservicios.EditValue = 0;
            txtsubtotalproductos.EditValue = 0;
            txtsaldofactura.EditValue = 0;
            txtporcretecree.EditValue = 0;
            txtporcIVAFlete.EditValue = 0; 
            txtPorcentajeRetencionServicios.EditValue = 0;
            txtPorcentajeRetencionFlete.EditValue =0;
            txtPorcentajeRetencion.EditValue = 0;
            txtTotalIBUA.EditValue = 0;
            txtTotalICUI.EditValue = 0;
            txtPorcentajePropina.EditValue = 0;
            txtTotalPropina.EditValue =0;

        }
        /// <summary>
        /// Hides internal columns, locks computed ones, sets widths, captions and numeric editors,
        /// and adds or removes the row delete button according to configuration.
        /// </summary>
        private void ConfiguraColumnasGrid()
        {
            try
            {
                // The columns here are looked up by field name; if one of the unconditional names
                // is missing from the bound source, the access fails, the error dialog is shown
                // and the remaining setup steps are skipped.
                try
                {
                    vwDetalle.Columns["ID"].Visible = false;
                    vwDetalle.Columns["Numero"].Visible = false;
                    vwDetalle.Columns["Factura"].Visible = false;
                    vwDetalle.Columns["Anulado"].Visible = false;
                    vwDetalle.Columns["costo"].Visible = false;
                    vwDetalle.Columns["IdConceptoContable"].Visible = false;
                    vwDetalle.Columns["esproducto"].Visible = false;
                    vwDetalle.Columns["idfuente"].Visible = false;
                    vwDetalle.Columns["numerofuente"].Visible = false;
                    vwDetalle.Columns["esflete"].Visible = false;
                    vwDetalle.Columns["Naturaleza"].Visible = false;
                    vwDetalle.Columns["ivaporcompra"].Visible = false;
                    vwDetalle.Columns["porcentaje"].Visible = false;
                    vwDetalle.Columns["base"].Visible = false;
                    vwDetalle.Columns["IdCentroCosto"].Visible = false;
                    vwDetalle.Columns["imp_ibua"].Visible = false;
                    vwDetalle.Columns["imp_icui"].Visible = false;
                    vwDetalle.Columns["ipc"].Visible = false;
                    vwDetalle.Columns["Documento"].Visible = false;



                    vwDetalle.Columns["ID"].OptionsColumn.AllowEdit = false;
                    vwDetalle.Columns["Numero"].OptionsColumn.AllowEdit = false;
                    vwDetalle.Columns["descuento"].OptionsColumn.AllowEdit = false;
                    vwDetalle.Columns["Factura"].OptionsColumn.AllowEdit = false;
                    vwDetalle.Columns["esproducto"].OptionsColumn.AllowEdit = false;
                    vwDetalle.Columns["idreferencia"].OptionsColumn.AllowEdit = false;
                    vwDetalle.Columns["idfuente"].OptionsColumn.AllowEdit = false;
                    vwDetalle.Columns["numerofuente"].OptionsColumn.AllowEdit = false;
                    vwDetalle.Columns["esflete"].OptionsColumn.AllowEdit = false;
                    vwDetalle.Columns["impoconsumo"].OptionsColumn.AllowEdit = false;
                    vwDetalle.Columns["ipc"].OptionsColumn.AllowEdit = false;
                    vwDetalle.Columns["imp_ibua"].OptionsColumn.AllowEdit = false;
                    vwDetalle.Columns["imp_icui"].OptionsColumn.AllowEdit = false;

                    // These three columns may not be present in the bound source, so each is
                    // checked before it is hidden.
                    if (vwDetalle.Columns.Contains(vwDetalle.Columns["CuentaContable"]))
                        vwDetalle.Columns["CuentaContable"].Visible = false;

                    if (vwDetalle.Columns.Contains(vwDetalle.Columns["lote"]))
                        vwDetalle.Columns["lote"].Visible = false;


                    if (vwDetalle.Columns.Contains(vwDetalle.Columns["ConceptoContable"]))
                        vwDetalle.Columns["ConceptoContable"].Visible = false;


                    vwDetalle.Columns["Descripcion"].Width = 260;
                    vwDetalle.Columns["IdCentroCosto"].Width = 150;
                    vwDetalle.Columns["Naturaleza"].Width = 150;
                    vwDetalle.Columns["Valor"].Width = 100;
                    vwDetalle.Columns["IdConceptoContable"].Width = 150;
                    vwDetalle.Columns["IdConceptoContable"].Caption = "Concepto Contable";
                    vwDetalle.Columns["IdCentroCosto"].Caption = "Centro Costo";
                    vwDetalle.Columns["base"].Caption = "Base";
                    vwDetalle.Columns["descuento"].Caption = "Descuento";
                    vwDetalle.Columns["porcentaje"].Caption = "Porcentaje";
                    vwDetalle.Columns["ivaporcompra"].Caption = "IVA por Compra";
                    vwDetalle.Columns["idreferencia"].Caption = "Código";
                    vwDetalle.Columns["cantidad"].Caption = "Cantidad";
                    vwDetalle.Columns["ipc"].Caption = "IPC";
                    vwDetalle.Columns["imp_ibua"].Caption = "IBUA";
                    vwDetalle.Columns["imp_icui"].Caption = "ICUI";
                    vwDetalle.Columns["impoconsumo"].Caption = "Impoconsumo";

                    vwDetalle.Columns["Valor"].ColumnEdit = editorDecimalesPrecio;
                    vwDetalle.Columns["ipc"].ColumnEdit = editorDecimalesPrecio;
                    vwDetalle.Columns["imp_ibua"].ColumnEdit = editorDecimalesPrecio;

                    // Three numeric-mask editors are built here; "c2" shows currency with two
                    // decimals and "c0" currency with none. The variable names do not match the
                    // columns they end up on, so check the assignments below when changing a mask.
                    RepositoryItemTextEdit cantidad = new RepositoryItemTextEdit();
                    cantidad.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
                    cantidad.Mask.UseMaskAsDisplayFormat = true;
                    cantidad.Mask.EditMask = "c2";

                    RepositoryItemTextEdit porcentaje = new RepositoryItemTextEdit();
                    porcentaje.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
                    porcentaje.Mask.UseMaskAsDisplayFormat = true;
                    porcentaje.Mask.EditMask = "c0";

                    RepositoryItemTextEdit efectivo = new RepositoryItemTextEdit();
                    efectivo.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
                    efectivo.Mask.UseMaskAsDisplayFormat = true;
                    efectivo.Mask.EditMask = "c2";

                    vwDetalle.Columns["cantidad"].ColumnEdit = efectivo;
                    vwDetalle.Columns["Valor"].ColumnEdit = editorDecimalesPrecio;
                    vwDetalle.Columns["base"].ColumnEdit = porcentaje;
                    vwDetalle.Columns["porcentaje"].ColumnEdit = cantidad;
                    vwDetalle.Columns["imp_icui"].ColumnEdit = cantidad;

                    // The delete button depends on the "eliminarproductosnotas" setting: "1" adds
                    // it, and any other value, including an empty one, removes it.
                    string valor = clsConfiguracion.SeleccionarValor("eliminarproductosnotas");
                    if (valor == "1")
                    {
                        // The button column has the caption " "; checking for it first stops a
                        // second column and a second Click subscription when this method runs more
                        // than once.
                        if (!vwDetalle.Columns.Contains(vwDetalle.Columns[" "]))
                        {
                            General.GridBtnEliminar(vwDetalle, grdDetalle);
                            // A click on the delete button in any row is routed to
                            // eliminarregistro.
                            grdDetalle.RepositoryItems["btneliminar"].Click += new EventHandler(DrarolorNotasClientes_Click);
                        }
                    }
                    else
                    {
                        // When the setting is off, a button column left over from an earlier call
                        // is removed, so the grid follows the current configuration.
                        if (vwDetalle.Columns.Contains(vwDetalle.Columns[" "]))
                        {
                            vwDetalle.Columns.Remove(vwDetalle.Columns[" "]);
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
            }
            finally
            {
                // Runs on every exit from the method, including after the error dialog has been
                // shown.
                dtNaturaleza.Dispose();
            }
        }
        private void DrarolorNotasClientes_Click(object sender, EventArgs e)
        {
            eliminarregistro();
        }
        /// <summary>
        /// Returns true only when the typed id belongs to an existing, active customer. On success
        /// it fills the name, the company type and the apply-to-invoice toggle. It clears
        /// gtipoEmpresaCliente first, so a failed lookup leaves no type from an earlier customer.
        /// </summary>
        private bool CargarCliente()
        {
            DataTable dtCliente = new DataTable();
            try
            {
                dtCliente = clsClientes.Seleccionar(txtIdCliente.Text);
                gtipoEmpresaCliente = "";
                if (dtCliente.Rows.Count == 0)
                {
                    txtNombreCliente.Text = "";
                    if (DevExpress.XtraBars.FlyoutMessageBox.Show(string.Format("El documento {0} no existe, ¿desea crear el cliente?", txtIdCliente.Text.Trim()),
                        this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.No)
                    {
                        // Declining to create the customer clears the id and reports failure to
                        // the caller.
                        txtIdCliente.Text = "";
                        return false;
                    }
                    // Opens the customer master already filled with the typed id so the missing
                    // customer can be created.
                    drarolorMaestroClientes f = new drarolorMaestroClientes(txtIdCliente.Text);
                    f.ShowDialog(this);
                    f.Dispose();
                    // Calls itself again to load the customer just created and returns its
                    // result. If the customer was not created, the "does
                    // not exist" prompt appears again.
                    return CargarCliente();
                }
                else
                {

                    // Estado is read as text and parsed as a boolean; a value other than "True" or
                    // "False" makes Convert.ToBoolean throw, which lands in the catch and returns
                    // false.
                    if (!Convert.ToBoolean(dtCliente.Rows[0]["Estado"].ToString()))
                    {
                        MessageBox.Show(string.Format("El cliente {0} se encuentra inactivo!", dtCliente.Rows[0]["Nombres"].ToString()), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                        txtIdCliente.Focus();
                        txtIdCliente.SelectAll();
                        return false;
                    }

                    txtNombreCliente.Text = dtCliente.Rows[0]["Nombres"].ToString();
                    if (dtCliente.Rows[0]["Autoretenedor"].ToString() == "")
                        dtCliente.Rows[0]["Autoretenedor"] = false;
                    // The company type stored here is what filtralistadoretenciones later uses to
                    // choose the service and freight retention lists.
                    gtipoEmpresaCliente = clsClientes.SeleccionarTipoEmpresa(txtIdCliente.Text);
                    tgaplicafactura.EditValue = true;
                }
                return true;
            }
            catch (Exception ex)
            {
                // Any failure in the lookup or the prompts shows the error dialog and counts as a
                // customer that was not loaded.
                frmErrores f = new frmErrores(ex);
                f.BringToFront();
                f.ShowDialog(this);
                f.Dispose();
                return false;
            }
            finally
            {
                dtCliente.Dispose();
            }
        }
        /// <summary>
        /// Sets the due date to the document date plus the customer's credit days, storing the day
        /// count in DiasCredito. For example, 30 credit days gives a due date 30 days after
        /// dtmfecha, and 0 keeps the two dates equal.
        /// </summary>
        private void DiasCreditos()
        {
            try
            {
                DiasCredito = clsClientes.SeleccionarDiasCredito(txtIdCliente.Text);
                // The due date is reset to the document date first, so repeated calls never add
                // the credit days twice.
                dtmFechaVencimiento.DateTime = dtmfecha.DateTime;
                dtmFechaVencimiento.DateTime = dtmFechaVencimiento.DateTime.AddDays(DiasCredito);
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
        /// Loads the three retention lists for the current customer. Expense retentions are chosen
        /// by the customer row's "tipo" column, while service and freight retentions use
        /// gtipoEmpresaCliente, so CargarCliente must have run first.
        /// </summary>
        private void filtralistadoretenciones()
        {
            DataTable dtCliente = new DataTable();
            try
            {
                dtCliente = clsClientes.Seleccionar(txtIdCliente.Text);
                // If the customer is not found, the method returns without touching the grids, and
                // they keep whatever lists they showed before.
                if (dtCliente.Rows.Count == 0) return;
                grdRetencion.DataSource = clsImpuestos.SeleccionarImpuestosRetencionGastos(dtCliente.Rows[0]["tipo"].ToString());
                grdRetencionServicios.DataSource = clsImpuestos.SeleccionarImpuestosRetencion(false, true, gtipoEmpresaCliente);
                grdretencionfletes.DataSource = clsImpuestos.SeleccionarImpuestosRetencionFlete(gtipoEmpresaCliente);
                // The retention view's columns are rebuilt from the new source before the Codigo
                // column is hidden; otherwise the column might not exist yet.
                vwRetencion.PopulateColumns();
                if (vwRetencion.Columns.Contains(vwRetencion.Columns["Codigo"]))
                    vwRetencion.Columns["Codigo"].Visible = false;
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
                dtCliente.Dispose();
            }

        }
        #endregion
        #region EVENTOS
        /// <summary>
        /// Starts a new document. A user with no permission row is refused. Group "1" skips the
        /// check, and for any other group a "Nuevo" value of "False" or empty asks for an
        /// administrator login before going on.
        /// </summary>
        private void bbNuevo_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            DataTable dtp = new DataTable();
            DataTable dtResponsable = new DataTable();
            try
            {
                dtp = clsSeguridad.ValidarPermisos(base.Tag.ToString(), drarolorLogin.IdUsuario);
                if (dtp.Rows.Count == 0)
                {
                    MessageBox.Show("El administrador no le ha otorgado permisos para crear documentos!", "Permiso Inválido", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    return;
                }
                if (dtp.Rows[0]["IdGrupo"].ToString() != "1")
                {
                    switch (dtp.Rows[0]["Nuevo"].ToString())
                    {
                        // An empty permission value is treated the same as "False"; any other
                        // value, such as "True", falls through and allows the new document.
                        case "False":
                        case "":
                            MessageBox.Show("El administrador no le ha otorgado permisos para crear documentos!", "Permiso Inválido", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                            drarolorLogin2 f = new drarolorLogin2();
                            f.ShowDialog();
                            // Closing the override login without an id or a password cancels
                            // quietly, with no message.
                            if (f.IdUsuario == "") return;
                            if (f.ClaveUsuario == "") return;
                            dtResponsable = clsSeguridad.ValidarUsuario(f.IdUsuario, f.ClaveUsuario);
                            if (dtResponsable.Rows.Count == 0)
                            {
                                MessageBox.Show("Usuario o contraseña incorrectas, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                                return;
                            }
                            // Only a user in group "1" can authorise the override; valid
                            // credentials from any other group are rejected.
                            if (dtResponsable.Rows[0]["Grupo"].ToString() != "1")
                            {
                                MessageBox.Show("El Usuario no tiene suficientes permisos para este proceso, debe ser un usuario administrador, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                                return;
                            }
                            break;
                    }
                }
                BloquearControles(false);
                BloqueaMenu(true);
                tgaplicafactura.Enabled = true;
                cmbfactura.Enabled = true;
                LimpiarControles();
                // The warehouse selector is cleared here because LimpiarControles does not reset
                // it.
                cmbIdBodega.EditValue = null;
                cmbIdBodega.Text = "";
                

                txtIdCliente.Enabled = true;
                grdDetalle.DataSource = clsNotas_CxC.SeleccionarDetallePOS("**NINGUNO**");
                // The company type is reloaded on every new document, and the customer type is
                // cleared until CargarCliente sets it again.
                gtipoEmpresa = clsEmpresas.tipoempresa();
                gtipoEmpresaCliente = "";
                chkcalculareteiva.Checked = false;
                // Totals are recomputed on the empty detail so the totals shown match the cleared
                // grid.
                Totalizar();
                txtIdCliente.Focus();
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
                // Both tables are disposed on every path, including the early returns after a
                // failed permission check or a cancelled login.
                dtp.Dispose();
                dtResponsable.Dispose();
            }
        }
        /// <summary>
        /// PostEditor writes the value still being typed in the active cell into its row, and
        /// UpdateCurrentRow pushes that row to the data source. Without these two steps the last
        /// edit would be left out of Totalizar and of the saved note.
        /// </summary>
        private void bbGuardar_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            vwDetalle.PostEditor();
            vwDetalle.UpdateCurrentRow();
            Totalizar();
            GuardarNota();

        }
        #endregion
    }
}
