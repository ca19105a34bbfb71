/*
 * Prepares the client-note form for a new document and keeps its client data, credit due date,
 * retention lists and detail grid consistent. bbNuevo_ItemClick checks permissions, then resets
 * the form through LimpiarControles and recalculates totals. CargarCliente validates the typed
 * client id and fills gtipoEmpresaCliente, which filtralistadoretenciones later reads to choose
 * the service and freight retention lists, so the client must be loaded before the retention lists
 * are filtered. ConfiguraColumnasGrid sets up the detail grid's columns and, depending on a
 * configuration flag, a delete-button column. bbGuardar_ItemClick commits pending grid edits
 * before totalling and saving.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using DevExpress.XtraSplashScreen;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using SELRAZO.ReglasNegocio;
using DevExpress.XtraEditors.Repository;
namespace SELRAZO.Formularios
{
    public partial class drarolorNotasClientes
    {
        #region Rutinas

        #region Limpiar Controles          
        /// <summary>
        /// Puts the header fields, dates, flags and every total and percentage editor back to a
        /// blank document state, and re-binds the detail grid. It does not touch cmbIdBodega or the
        /// enabled state of controls; the caller handles those.
        /// </summary>
        private void LimpiarControles()
        {
            txtNumero.Text = "";
            txtObservaciones.Text = "";
            txtIdCliente.Text = "";
            txtNombreCliente.Text = "";
            cmbfactura.EditValue="";
            txtIdClientegrid.Text = "";
            txtNombreProveedorGrid.Text = "";
            txtCuenta.Text = "";
            txtCodigoRetencion.Text = "";
            txtPorcentajeRetencion.Text = "0";
            txtDescripcionRetencion.Text = "";

            // The creation, document and due dates all start at the current moment. DiasCreditos
            // later moves the due date forward from dtmfecha once a client is chosen.
            dtmFechaCreacion.DateTime = DateTime.Now;
            dtmfecha.DateTime = DateTime.Now;
            dtmFechaVencimiento.DateTime = DateTime.Now;

            txtTotalOtrasRetenciones.EditValue = 0;
            txtporcretecree.EditValue = decimal.Parse("4") / decimal.Parse("10");

            chkAnulado.Checked = false;
            
            // A new note starts with the invoice toggle off and the rbnc option selected.
            tgaplicafactura.EditValue=false;
            rbnc.Checked = true;

            // Re-binds the grid to the detail query for the placeholder key "**NINGUNO**" instead
            // of clearing it, so the grid stays bound to a table with that query's columns.
            grdDetalle.DataSource = clsNotas_CxC.SeleccionarDetalle("**NINGUNO**");

            txtTotalImpoconsumo.EditValue = 0;
            txtTotalIPC.EditValue = 0;
            txtTotalRetencionServicios.EditValue = 0;
            txtTotalRetencionFlete.EditValue = 0;
            txtTotalRetencion.EditValue = 0;
            txtTotalReteIVA.EditValue = 0;
            txtTotalReteICA.EditValue = 0;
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
            txtPorcentajeRetencionFlete.EditValue = 0;
            txtPorcentajeRetencion.EditValue = 0;
            txtTotalIBUA.EditValue = 0;
            txtTotalICUI.EditValue = 0;
            txtPorcentajePropina.EditValue = 0;
            txtTotalPropina.EditValue = 0;

        }
        #endregion

        #region Configurar Columnas Grid
        /// <summary>
        /// Hides internal columns, locks computed ones, sets captions, widths and numeric editors,
        /// and adds or removes the delete-button column. Columns referenced without a Contains
        /// check must exist in the bound table. If one is missing, the indexer yields no column,
        /// the property access throws, and the catch reports the error, so the remaining settings
        /// are skipped.
        /// </summary>
        private void ConfiguraColumnasGrid()
        {
            try
            {
                //Esconde columnas
                vwDetalle.Columns["ID"].Visible = false;
                vwDetalle.Columns["Numero"].Visible = false;
                vwDetalle.Columns["Factura"].Visible = false;
                vwDetalle.Columns["Anulado"].Visible = false;
                vwDetalle.Columns["costo"].Visible = false;
                vwDetalle.Columns["IdConceptoContable"].Visible = false;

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
                
                // These three columns may or may not be present in the bound table, so each is
                // hidden only when the lookup finds it.
                if (vwDetalle.Columns.Contains(vwDetalle.Columns["CuentaContable"])) vwDetalle.Columns["CuentaContable"].Visible = false;
                if (vwDetalle.Columns.Contains(vwDetalle.Columns["lote"])) vwDetalle.Columns["lote"].Visible = false;
                if (vwDetalle.Columns.Contains(vwDetalle.Columns["ConceptoContable"])) vwDetalle.Columns["ConceptoContable"].Visible = false;                                          
                // VisibleIndex 0 moves Descripcion to the first visible position, ahead of the
                // columns that remain shown.
                vwDetalle.Columns["Descripcion"].VisibleIndex = 0;
                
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

                vwDetalle.Columns["Valor"].ColumnEdit = editorDecimalesPrecio;
                vwDetalle.Columns["ipc"].ColumnEdit = editorDecimalesPrecio;
                vwDetalle.Columns["imp_ibua"].ColumnEdit = editorDecimalesPrecio;

                // Numeric mask with two decimals. Because UseMaskAsDisplayFormat is set, the same
                // format applies when the cell is only displayed, not just while editing.
                RepositoryItemTextEdit editorPorcentaje = new RepositoryItemTextEdit();
                editorPorcentaje.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
                editorPorcentaje.Mask.UseMaskAsDisplayFormat = true;
                editorPorcentaje.Mask.EditMask = "c2";

                // Same setup as above but with zero decimals, used for the base column.
                RepositoryItemTextEdit editorDecimales = new RepositoryItemTextEdit();
                editorDecimales.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
                editorDecimales.Mask.UseMaskAsDisplayFormat = true;
                editorDecimales.Mask.EditMask = "c0";

                vwDetalle.Columns["Valor"].ColumnEdit = editorDecimalesPrecio;
                vwDetalle.Columns["base"].ColumnEdit = editorDecimales;
                vwDetalle.Columns["porcentaje"].ColumnEdit = editorPorcentaje;
                vwDetalle.Columns["imp_icui"].ColumnEdit = editorPorcentaje;



                //Muestra la columna Eliminar
                string verEliminarproductos = clsConfiguracion.SeleccionarValor("eliminarproductosnotas");

                // Only the exact configuration value "1" shows the delete column. Any other value,
                // including an empty one, takes the removal branch.
                if (verEliminarproductos == "1")
                {
                    // The column with the blank field name serves as the delete-button column.
                    // Checking for it first means repeated calls neither add a second button
                    // column nor attach the Click handler more than once.
                    if (!vwDetalle.Columns.Contains(vwDetalle.Columns[" "]))
                    {
                        General.GridBtnEliminar(vwDetalle, grdDetalle);
                        grdDetalle.RepositoryItems["btneliminar"].Click += new EventHandler(DrarolorNotasClientes_Click);
                    }

                }
                else
                {
                    // Removal runs only if the blank-named column is present, so calling this with
                    // the flag off on a fresh grid does nothing.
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
            finally
            {
                dtNaturaleza.Dispose();
            }
        }
        #endregion

        /// <summary>
        /// Click handler for the grid's delete button. It forwards the click to eliminarregistro,
        /// which acts on the grid's current row.
        /// </summary>
        private void DrarolorNotasClientes_Click(object sender, EventArgs e)
        {
            eliminarregistro();
        }

        #region Cargar Cliente
        /// <summary>
        /// Returns true only when the typed id matches an active client. In that case it fills the
        /// client name and gtipoEmpresaCliente. Any other outcome returns false; the empty-id and
        /// decline paths also clear the id field.
        /// </summary>
        private bool CargarCliente()
        {
            DataTable dtPersona = new DataTable();
            try
            {
                dtPersona = clsClientes.Seleccionar(txtIdCliente.Text);
                // Cleared before the lookup so that a failed or cancelled load never leaves the
                // previous client's company type behind.
                gtipoEmpresaCliente = "";
                if (dtPersona.Rows.Count == 0)
                {

                    txtNombreCliente.Text = "";
                    // The Yes/No prompt defaults to Yes. Answering Yes opens the client master
                    // form pre-filled with the typed id.
                    if (DevExpress.XtraBars.FlyoutMessageBox.Show(string.Format("El documento {0} no existe, ¿desea crear el cliente?", txtIdCliente.Text.Trim()), this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.No)
                    {
                        txtIdCliente.Text = "";
                        return false;
                    }

                    drarolorMaestroClientes f = new drarolorMaestroClientes(txtIdCliente.Text);
                    f.ShowDialog(this);
                    f.Dispose();
                    // Recursive call re-reads the client the user may have just created; its
                    // result is returned, so this path fails if the client still does not exist
                    // or is inactive.
                    return CargarCliente();

                }
                else
                {
                    // Estado is read as text and parsed with Convert.ToBoolean. A value other than
                    // "True" or "False" throws, and the catch reports it and returns false.
                    if (!Convert.ToBoolean(dtPersona.Rows[0]["Estado"].ToString()))
                    {
                        MessageBox.Show(string.Format("El cliente {0} se encuentra inactivo!", dtPersona.Rows[0]["Nombres"].ToString()), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                        // Focus returns to the id field with its text selected, so the user can
                        // type a different client straight away.
                        txtIdCliente.Focus();
                        txtIdCliente.SelectAll();
                        return false;
                    }

                    txtNombreCliente.Text = dtPersona.Rows[0]["Nombres"].ToString();
                    if(dtPersona.Rows[0]["Autoretenedor"].ToString() == "")dtPersona.Rows[0]["Autoretenedor"] = false;
                    // Stores the client's company type for filtralistadoretenciones, which passes
                    // it to the service and freight retention queries.
                    gtipoEmpresaCliente = clsClientes.SeleccionarTipoEmpresa(txtIdCliente.Text);
                }
                return true;
            }
            catch (Exception ex)
            {
                frmErrores f = new frmErrores(ex);
                f.BringToFront();
                f.ShowDialog(this);
                f.Dispose();
                return false;
            }
            finally
            {
                // The finally block also runs on the recursive path, so each call disposes its own
                // table.
                dtPersona.Dispose();
            }
        }
        #endregion

        #region Dias de Creditos
        /// <summary>
        /// Sets the due date to the document date plus the client's credit days. For example, a
        /// document dated 1 March with 30 credit days gives a due date of 31 March. With 0 days the
        /// two dates match.
        /// </summary>
        private void DiasCreditos()
        {
            try
            {
                DiasCredito = clsClientes.SeleccionarDiasCredito(txtIdCliente.Text);
                // The due date is rebuilt from dtmfecha instead of being shifted from its old
                // value, so calling this again does not add the credit days twice.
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
        #endregion

        #region filtrar listado de impuestos retencion
        /// <summary>
        /// Rebinds the three retention grids for the current client. The general list is filtered
        /// by the client's "tipo" column; the service and freight lists use gtipoEmpresaCliente. If
        /// the client id is not found, the grids keep their previous data.
        /// </summary>
        private void filtralistadoretenciones()
        {

            DataTable dtCliente = new DataTable();
            try
            {
                dtCliente = clsClientes.Seleccionar(txtIdCliente.Text);
                if (dtCliente.Rows.Count == 0) return;

                grdRetencion.DataSource = clsImpuestos.SeleccionarImpuestosRetencionGastos(dtCliente.Rows[0]["tipo"].ToString());
                grdRetencionServicios.DataSource = clsImpuestos.SeleccionarImpuestosRetencion(false, true, gtipoEmpresaCliente);
                grdretencionfletes.DataSource = clsImpuestos.SeleccionarImpuestosRetencionFlete(gtipoEmpresaCliente);

                // PopulateColumns rebuilds vwRetencion's columns from the new data source, so the
                // Codigo column must be hidden again after every rebind.
                vwRetencion.PopulateColumns();

                if (vwRetencion.Columns.Contains(vwRetencion.Columns["Codigo"])) vwRetencion.Columns["Codigo"].Visible = false;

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

        #endregion

        #region Eventos
        /// <summary>
        /// Lets the user start a new note if they are in group "1" or their permission row allows
        /// Nuevo. Otherwise it asks for an administrator's credentials before continuing.
        /// </summary>
        private void bbNuevo_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            DataTable dtPermisos = new DataTable();
            DataTable dtUsuario = new DataTable();

            try
            {
                dtPermisos = clsSeguridad.ValidarPermisos(this.Tag.ToString(), drarolorLogin.IdUsuario);

                // No permission row for this form and user means no access at all. This path does
                // not offer the administrator override.
                if (dtPermisos.Rows.Count == 0)
                {
                    MessageBox.Show("El administrador no le ha otorgado permisos para crear documentos!", "Permiso Inválido", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    return;
                }

                if (dtPermisos.Rows[0]["IdGrupo"].ToString() != "1")
                {
                    // Only "False" or an empty value blocks the user. Any other value, such as
                    // "True", falls through and the new document proceeds.
                    switch (dtPermisos.Rows[0]["Nuevo"].ToString())
                    {
                        case "False":
                        case "":
                            MessageBox.Show("El administrador no le ha otorgado permisos para crear documentos!", "Permiso Inválido", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);

                            // Shows the secondary login dialog. If either the user or the password
                            // comes back empty, the method returns without creating a document.
                            drarolorLogin2 u = new drarolorLogin2();
                            u.ShowDialog();
                            if (u.IdUsuario == "") return;
                            if (u.ClaveUsuario == "") return;

                            dtUsuario = clsSeguridad.ValidarUsuario(u.IdUsuario, u.ClaveUsuario);

                            if (dtUsuario.Rows.Count == 0)
                            {
                                MessageBox.Show("Usuario o contraseña incorrectas, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                                return;
                            }

                            // The override counts only if the validated user belongs to group "1".
                            // After that, break continues into the new-document setup.
                            if (dtUsuario.Rows[0]["Grupo"].ToString() != "1")
                            {
                                MessageBox.Show("El Usuario no tiene suficientes permisos para este proceso, debe ser un usuario administrador, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                                return;
                            }
                            break;
                    }
                }

                // The order matters: controls are unlocked and the menu state is set first, then
                // LimpiarControles clears the values. Totalizar runs last, so the totals reflect
                // the now-empty grid.
                BloquearControles(false);
                BloqueaMenu(true);
                tgaplicafactura.Enabled = true;
                cmbfactura.Enabled = true;
                LimpiarControles();
                cmbIdBodega.EditValue = null;
                cmbIdBodega.Text = "";
                txtIdCliente.Enabled = true;
                grdDetalle.DataSource = clsNotas_CxC.SeleccionarDetalle("**NINGUNO**");
                // The issuing company's type is refreshed here, while the client's type stays
                // blank until CargarCliente succeeds.
                gtipoEmpresa = clsEmpresas.tipoempresa();
                gtipoEmpresaCliente = "";
                // Turns off the reteIVA calculation flag before Totalizar runs, so the first
                // totals are computed without it.
                chkcalculareteiva.Checked = false;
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
                dtPermisos.Dispose();
                dtUsuario.Dispose();
            }
        }

        /// <summary>
        /// PostEditor commits the value still open in the active cell, and UpdateCurrentRow writes
        /// that row to the data source. Without these two steps, Totalizar and GuardarNota would
        /// miss the last edit the user typed.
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
