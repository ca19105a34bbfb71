/*
 * Event handlers for the product (reference) master form's ribbon items and buttons. They
 * recalculate sale prices for one product or for all of them, delete or deactivate a product,
 * import Excel files, export the catalog, pick an image, open related forms and copy the current
 * product to other company databases. Most handlers follow the same path: a guard on the form's
 * state, a Yes/No prompt, a static clsReferencias call that uses values read from the form's
 * controls, then a refresh of the form or a success message. Any exception inside a try block goes
 * to a modal frmErrores dialog, which is disposed once it closes.
 */
using System;
using System.Configuration;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraBars;
using SELRAZO;
using System.IO;
using SELRAZO.Clases;
using SELRAZO.ReglasNegocio;
using DevExpress.XtraBars.Ribbon;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using System.Collections.Generic;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid;
using ExcelDataReader;

namespace SELRAZO.Formularios
{
    public partial class drarolorMaestroReferencias : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        /// <summary>
        /// Recalculates sale prices 1 to 4 for every product at once. The base is the cost type
        /// picked in rdgTipoCosto, and the percentages come from the four txtPorcPrecioV boxes. The
        /// form's IdBodega value is passed along, and the product shown is then reloaded so its own
        /// prices match the new values.
        /// </summary>
        private void btnAplicarTodas_Click(object sender, EventArgs e)
        {
            try
            {
                // The button does nothing unless the Save item is enabled. This ties the action to
                // the same state in which saving is allowed.
                if (bbGuardar.Enabled==false) return;

                if (MessageBox.Show(string.Format("¿Señor usuario esta seguro de actualizar los precios de ventas en base al costo seleccionado con los porcentajes asiganado a todos los productos?", txtIdReferencia.Text), this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) return;
                // The wait form stays up only while the bulk update and the reload run. It is
                // closed on the success path and again in the catch block, so a failure does not
                // leave it open behind the error dialog.
                splashScreenManager1.ShowWaitForm();
                // Each percentage box is parsed with double.Parse. An empty or non-numeric value
                // throws here, before anything is updated, and the error ends up in the catch
                // block.
                clsReferencias.ActualizarTodoslosPreciosdeVentas(IdBodega,rdgTipoCosto.EditValue.ToString(),double.Parse(txtPorcPrecioV1.EditValue.ToString()), double.Parse(txtPorcPrecioV2.EditValue.ToString()), double.Parse(txtPorcPrecioV3.EditValue.ToString()), double.Parse(txtPorcPrecioV4.EditValue.ToString()));
                CargarReferencia();
                splashScreenManager1.CloseWaitForm();
                MessageBox.Show("El proceso se ha completado correctamente.", this.Text, MessageBoxButtons.OK);
            }
            catch (Exception ex)
            {
                splashScreenManager1.CloseWaitForm();
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
                return;
            }
        }

        /// <summary>
        /// Recalculates sale prices only for the product shown, using its standard cost and the
        /// same four percentages. Unlike the bulk version, it shows no wait form.
        /// </summary>
        private void btnAplicar_Click(object sender, EventArgs e)
        {
            try
            {
                if (bbGuardar.Enabled == false) return;
                if (MessageBox.Show(string.Format("¿Señor usuario esta seguro de actualizar los precios de ventas en base al costo seleccionado con los porcentajes asiganado al producto?", txtIdReferencia.Text), this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) return;
                // The cost is read before the update is called, so the zero check below and the
                // update both use the same number.
                double costo = double.Parse(txtCostoEstandar.EditValue.ToString());
                // A cost of zero or less would make every derived price zero or negative, so the
                // user gets a second prompt. For example, a cost of 0 brings up this extra
                // question, and answering No leaves the prices untouched.
                if (costo <= 0)
                {
                    if (MessageBox.Show(string.Format("¿Señor usuario el costo seleccionado es menor o igual a cero esta seguro de continuar?", txtIdReferencia.Text), this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) return;
                }
                clsReferencias.ActualizarPreciosdeVentas(txtIdReferencia.Text, rdgTipoCosto.EditValue.ToString(), costo,double.Parse(txtPorcPrecioV1.EditValue.ToString()), double.Parse(txtPorcPrecioV2.EditValue.ToString()), double.Parse(txtPorcPrecioV3.EditValue.ToString()), double.Parse(txtPorcPrecioV4.EditValue.ToString()));
                // Reloads the product so that the recalculated prices appear in the price boxes.
                CargarReferencia();
                MessageBox.Show("El proceso se ha completado correctamente.", this.Text, MessageBoxButtons.OK);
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
        /// Opens the shared radial menu for this form through the General helper. It passes the
        /// form's radial menu and bar manager instances.
        /// </summary>
        private void bbMenuPrincipal_ItemClick(object sender, ItemClickEventArgs e)
        {
            General.RadialMenu(this, radialMenu1, barManager1);
        }

        /// <summary>
        /// Fires while a cell in the components grid is being edited. Typing a lone "+" into the
        /// idcomponente column sends an Enter keystroke to the focused control, so the edit
        /// continues as if the user had pressed Enter.
        /// </summary>
        private void vwComponentes_CellValueChanging(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            // The column name is lowercased before the comparison, so the match does not depend on
            // how the field name is cased.
            if (e.Column.FieldName.ToLower()== "idcomponente")
                if (e.Value.ToString().Trim() == "+") SendKeys.Send("{ENTER}");
        }

        /// <summary>
        /// Rejects an empty component code in the components grid's editor. A null value skips the
        /// check, and columns other than idcomponente are always accepted.
        /// </summary>
        private void vwComponentes_ValidatingEditor(object sender, BaseContainerValidateEditorEventArgs e)
        {
            if (e.Value == null) return;
            // The error text is cleared before the switch. Any rejection below is then reported
            // without a leftover message from an earlier validation.
            e.ErrorText = "";
            // The check looks at the column that has focus, not at a column carried in the event
            // arguments.
            string NombreColumna = vwComponentes.FocusedColumn.FieldName.ToLower();
            switch (NombreColumna)
            {
                case "idcomponente":
                    if (e.Value.ToString() == "") e.Valid = false;
                    break;
            }
        }

        /// <summary>
        /// Shows the chosen button colour as the background of a preview text box. The colour value
        /// that gets saved is read later from colorEditBoton itself.
        /// </summary>
        private void colorEditBoton_EditValueChanged(object sender, EventArgs e)
        {
            txtColorBoton.BackColor = colorEditBoton.Color;
        }

        /// <summary>
        /// Same preview as above, for the text colour picker.
        /// </summary>
        private void colorEditLetra_EditValueChanged(object sender, EventArgs e)
        {
            txtColorletra.BackColor = colorEditLetra.Color;
        }

        /// <summary>
        /// Deletes the product if clsReferencias says it can be removed. Otherwise it offers to
        /// deactivate the product instead.
        /// </summary>
        private void bbEliminar_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                // With no product loaded there is nothing to delete, so the handler returns
                // without any prompt.
                if (txtIdReferencia.Text == "") return;
                if (clsReferencias.ReferenciaEliminable(txtIdReferencia.Text))
                {
                    if (MessageBox.Show(string.Format("Desea eliminar permanentemente la referencia {0} ?", txtDescripcion.Text), this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) return;
                    clsReferencias.Eliminar(txtIdReferencia.Text);
                    // After a permanent delete, the form's controls are cleared so that the
                    // removed product no longer appears.
                    LimpiarControles();
                }
                else
                {
                    if (MessageBox.Show(string.Format("La regerencia {0} se encuentra asociado en otras tablas y por lo tanto no se puede eliminar, desea desactivarlo para que no siga siendo utilizado ?", txtDescripcion.Text), this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) return;
                    // Deactivation reuses the normal save: the Estado box is unchecked and then
                    // Guardar runs. Whatever Guardar checks and writes applies here too.
                    chkEstado.Checked = false;
                    Guardar();
                }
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
        /// Asks for an Excel file and passes its path to clsReferencias.SubirOrdenReferencias. On
        /// success it shows a message and puts the controls and menu back into their locked state.
        /// </summary>
        private void bbSubirOrdenProductos_ItemClick(object sender, ItemClickEventArgs e)
        {
            OpenFileDialog openFileDialog1 = new OpenFileDialog();
            try
            {
                openFileDialog1.Filter = "Excel Worksheets|*.xls;*.xlsx";
                // A cancelled dialog returns early. The finally block still disposes the dialog.
                if (openFileDialog1.ShowDialog() == DialogResult.Cancel) return;
                clsReferencias.SubirOrdenReferencias(openFileDialog1.FileName);
                MessageBox.Show("El proceso de importación fue completado exitosamente!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                // These two calls run only after the import succeeds. If the import fails, the
                // error dialog shows and the form stays in whatever state it was in.
                BloquearControles(true);
                BloqueaMenu(false);
            }
            catch (Exception ex)
            {
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
                return;
            }
            finally
            {
                openFileDialog1.Dispose();
            }
        }
        /// <summary>
        /// Same flow as the product-order upload, but the file is passed to
        /// clsReferencias.ImportarRecetas.
        /// </summary>
        private void bbImportarRecetas_ItemClick(object sender, ItemClickEventArgs e)
        {
            OpenFileDialog openFileDialog1 = new OpenFileDialog();
            try
            {
                openFileDialog1.Filter = "Excel Worksheets|*.xls;*.xlsx";
                if (openFileDialog1.ShowDialog() == DialogResult.Cancel) return;
                clsReferencias.ImportarRecetas(openFileDialog1.FileName);
                MessageBox.Show("El proceso de importación fue completado exitosamente!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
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
            finally
            {
                openFileDialog1.Dispose();
            }
        }

        /// <summary>
        /// Opens the recipes report window without blocking, centred on the screen. This form keeps
        /// working while the report is open.
        /// </summary>
        private void bbInformeRecetas_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                drarolorInformeRecetas frm = new drarolorInformeRecetas();
                frm.BringToFront();
                frm.StartPosition = FormStartPosition.CenterScreen;
                frm.Show();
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
        /// Opens the printer update window without blocking, centred on the screen. This handler
        /// has no try block, so an exception from the constructor is not sent to frmErrores.
        /// </summary>
        private void bbActualizarImpresoras_ItemClick(object sender, ItemClickEventArgs e)
        {
            drarolorActualizarImpresorasProductos frm = new drarolorActualizarImpresorasProductos();
            frm.BringToFront();
            frm.StartPosition = FormStartPosition.CenterScreen;
            frm.Show();
        }

        /// <summary>
        /// Picks an image path through the drarolorImagenes screen rather than the file dialog, which is
        /// used here only to hold the name.
        /// </summary>
        private void btnBuscarImagenLista_Click(object sender, EventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog();
            try
            {
                drarolorImagenes frm = new drarolorImagenes();
                frm.StartPosition = FormStartPosition.CenterScreen;
                frm.ShowDialog();
                // The path is read from the public field before the form is disposed. An empty or
                // null path means nothing was chosen, and the current image is kept.
                string rutaImagen = frm.gRutaImagen;
                frm.Dispose();
                if (string.IsNullOrEmpty(rutaImagen)) return;
                dlg.FileName = rutaImagen;
                // The text box is filled before the picture is loaded. If the path cannot be
                // loaded, txtRutaImagen keeps the new path while the error dialog is shown.
                txtRutaImagen.Text = rutaImagen;

                string rutaLocalWebService = System.Configuration.ConfigurationManager.AppSettings["RutaImagenes"].ToString();
                // PictureBox.Load reads the image from the given path or URL and shows it in
                // picReferencia.
                picReferencia.Load(rutaImagen);

                string extension = Path.GetExtension(dlg.FileName);

            }
            catch (Exception ex)
            {
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
                return;
            }
            finally
            {
                dlg.Dispose();
            }
        }

        /// <summary>
        /// Removes the product's image by clearing both the preview and the stored path. The path
        /// text box is the value that the save handlers send to clsReferencias.
        /// </summary>
        private void btnLimpiarImagen_Click(object sender, EventArgs e)
        {
            picReferencia.Image = null;
            txtRutaImagen.Text = "";
        }

        /// <summary>
        /// Copies the product on screen into each company database the user selects. It calls
        /// clsReferencias.Guardar once for each selected row, using the current form values.
        /// </summary>
        private void bbReplicarEnEmpresas_ItemClick(object sender, ItemClickEventArgs e)
        {
            DataTable dtEmpresas = new DataTable();
            DataTable dtDetalleCompuestos = new DataTable();
            try
            {
                // The product must already exist before it can be copied. The id is trimmed for
                // this check but sent untrimmed to Guardar later.
                if (!clsReferencias.ExisteReferencia(txtIdReferencia.Text.Trim()))
                {
                    MessageBox.Show(string.Format("La referencia seleccionada no existe: {0} , por favor verifique!", txtIdReferencia.Text), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                dtEmpresas = clsRutaBDEmpresas.Seleccionar();
                // If clsRutaBDEmpresas returns no companies, the handler ends silently with no
                // message.
                if (dtEmpresas.Rows.Count > 0)
                {
                    drarolorSeleccionarRutaEmpresas frm = new drarolorSeleccionarRutaEmpresas();
                    frm.BringToFront();
                    frm.StartPosition = FormStartPosition.CenterScreen;
                    frm.ShowDialog();
                    // A null result and an empty selection are handled the same way: the picker is
                    // disposed and nothing is copied.
                    if (frm.drRegistrosSeleccionados == null)
                    {
                        frm.Dispose();
                        return;
                    }
                    if (frm.drRegistrosSeleccionados.Rows.Count == 0)
                    {
                        frm.Dispose();
                        return;
                    }
                    if (MessageBox.Show(string.Format("Esta seguro de replicar la familia en las empresas seleccionadas?"), this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) return;

                    // One pass per selected company. The checks inside the loop run on every pass.
                    // If one fails on a later pass, the handler returns after the earlier
                    // companies have already been written.
                    for (int i = 0; i < frm.drRegistrosSeleccionados.Rows.Count; i++)
                    {
                        if (txtDescripcion.Text.Trim().Length == 0)
                        {
                            MessageBox.Show("Debe ingresar una descripción válida!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            txtDescripcion.Focus();
                            return;
                        }
                        if (cmbIdGrupo.SelectedIndex == -1)
                        {
                            MessageBox.Show("Debe seleccionar un grupo", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            cmbIdGrupo.Focus();
                            return;
                        }
                        if (cmbIdUnidad.SelectedIndex == -1)
                        {
                            MessageBox.Show("Debe seleccionar una unidad de medida!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            cmbIdUnidad.Focus();
                            return;
                        }
                        // The product id must not already be registered as a barcode. If it is,
                        // the copy stops.
                        if (clsReferencias.ExisteCodigoBarra(txtIdReferencia.Text.ToString().Trim()))
                        {
                            MessageBox.Show("La referencia ingresada ya existe como código de barra, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            return;
                        }

                        // The compound detail table is taken straight from the grid's data source.
                        // A compound product with no detail rows is rejected before saving.
                        dtDetalleCompuestos = (DataTable)grdCompuestos.DataSource;
                        if (chkCompuesto.Checked)
                        {
                            if (dtDetalleCompuestos.Rows.Count == 0)
                            {
                                MessageBox.Show("El producto compuesto no tiene articulos que lo compongan, por favor verificar!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                return;
                            }
                        }

                        // Empty IVA and discount boxes are set to "0". The float.Parse calls in
                        // Guardar's argument list would throw on an empty value.
                        if (txtIVA.Text == "") txtIVA.Text = "0";
                        if (txtDescuento.Text == "") txtDescuento.Text = "0";
                        // A lookup with nothing selected is sent as an empty string, so these
                        // optional codes never pass null to Guardar.
                        string sIdCentro = (cmbIdCentroCosto.SelectedValue == null) ? "" : cmbIdCentroCosto.SelectedValue.ToString();
                        string sIdConcepto = (cmbConceptoContable.SelectedValue == null) ? "" : cmbConceptoContable.SelectedValue.ToString();
                        string IdSubgrupo = (cmbSubgrupos.SelectedValue == null) ? "" : cmbSubgrupos.SelectedValue.ToString();

                        string IdSubcategoria = (cmbSubcategorias.SelectedValue == null) ? "" : cmbSubcategorias.SelectedValue.ToString();

                        string IdLinea = (cmbIdLinea.SelectedValue == null) ? "" : cmbIdLinea.SelectedValue.ToString();

                        string IdUnidadProduccion = (cmbIdUnidadProduccion.SelectedValue == null) ? "" : cmbIdUnidadProduccion.SelectedValue.ToString();
                        string idGruCaracteristica = (cmbIdGrupoCaracteristicas.EditValue == null) ? "" : cmbIdGrupoCaracteristicas.EditValue.ToString();
                        string IdBodega = (cmbIdBodega.SelectedValue == null) ? "" : cmbIdBodega.SelectedValue.ToString();
                        // Empty price and commission boxes are set to "0" for the same reason.
                        // This changes what the user sees on the form.
                        txtPrecioVenta1.EditValue = (txtPrecioVenta1.Text.Trim() == "") ? "0" : txtPrecioVenta1.EditValue;
                        txtPrecioVenta2.EditValue = (txtPrecioVenta2.Text.Trim() == "") ? "0" : txtPrecioVenta2.EditValue;
                        txtPrecioVenta3.EditValue = (txtPrecioVenta3.Text.Trim() == "") ? "0" : txtPrecioVenta3.EditValue;
                        txtPrecioVenta4.EditValue = (txtPrecioVenta4.Text.Trim() == "") ? "0" : txtPrecioVenta4.EditValue;
                        txtPrecioVentaRappi.EditValue = (txtPrecioVentaRappi.Text.Trim() == "") ? "0" : txtPrecioVentaRappi.EditValue;
                        txtComisión.EditValue = (txtComisión.Text.Trim() == "") ? "0" : txtComisión.EditValue;

                        // Commits any edit still pending in the barcode and components grids.
                        // Their data sources then hold the last typed values before they are sent.
                        vwBarCode.UpdateCurrentRow();
                        vwComponentes.UpdateCurrentRow();
                        string sMsnAlerta = "";
                        // Validates the two time editors, so a time that was typed but not
                        // committed is used in the Time values read below.
                        dtminicio.DoValidate();
                        dtmfin.DoValidate();

                        bool bManejaInventario = false;
                        // The flag is the reverse of the checkbox. A checked chkManejaInventario
                        // sends false, and an unchecked one sends true.
                        if (chkManejaInventario.Checked == false) bManejaInventario = true;
                        else bManejaInventario = false;

                        // Apart from the fields above, every numeric box is parsed directly, and
                        // any bad value throws into the catch block. The selected row's "rutabd"
                        // column is the only argument that changes between passes.
                        sMsnAlerta = clsReferencias.Guardar(txtIdReferencia.Text, txtDescripcion.Text,
                                                 cmbIdGrupo.SelectedValue.ToString(),
                                                 cmbIdUnidad.SelectedValue.ToString(),
                                                 float.Parse(txtStockMinimo.EditValue.ToString()),
                                                 float.Parse(txtStockMaximo.EditValue.ToString()),
                                                 double.Parse(txtCostoEstandar.EditValue.ToString()),
                                                 double.Parse(txtPrecioVenta1.EditValue.ToString()),
                                                 double.Parse(txtPrecioVenta2.EditValue.ToString()),
                                                 double.Parse(txtPrecioVenta3.EditValue.ToString()),
                                                 double.Parse(txtPrecioVenta4.EditValue.ToString()),
                                                 txtUbicacion.Text, sIdCentro, txtRutaImagen.Text,
                                                 txtReferenciaProveedor.Text, float.Parse(txtIVA.EditValue.ToString()),
                                                 float.Parse(txtDescuento.EditValue.ToString()),
                                                 chkEstado.Checked, chkTipo.Checked, int.Parse(txtDesde1.EditValue.ToString()),
                                                 int.Parse(txtDesde2.EditValue.ToString()),
                                                 int.Parse(txtDesde3.EditValue.ToString()),
                                                 int.Parse(txtDesde4.EditValue.ToString()),
                                                 int.Parse(txtHasta1.EditValue.ToString()),
                                                 int.Parse(txtHasta2.EditValue.ToString()),
                                                 int.Parse(txtHasta3.EditValue.ToString()),
                                                 int.Parse(txtHasta4.EditValue.ToString()),
                                                 sIdConcepto, dtDetalleCompuestos, bManejaInventario,
                                                 txtHomologacion.Text, chkPrecioVentaDorales.Checked, "", chkCompuesto.Checked,
                                                 float.Parse(txtComisión.EditValue.ToString()), "", null, null,
                                                 (DataTable)grdComponentes.DataSource, IdSubgrupo, float.Parse(txtImpoconsumo.EditValue.ToString()),
                                                 IdLinea, IdUnidadProduccion, int.Parse(txtPorRentabilidad.EditValue.ToString()),
                                                 false, float.Parse(txtPorcPrecioV1.EditValue.ToString()), float.Parse(txtPorcPrecioV2.EditValue.ToString()),
                                                 float.Parse(txtPorcPrecioV3.EditValue.ToString()), float.Parse(txtPorcPrecioV4.EditValue.ToString()), rdgTipoCosto.EditValue.ToString(),
                                                 false, txtModelos.Text, chkmanejaseriales.Checked, chkmetalcontrolado.Checked, idGruCaracteristica,
                                                 dtminicio.Time.TimeOfDay, dtmfin.Time.TimeOfDay, chkLunes.Checked, chkMartes.Checked, chkMiercoles.Checked, chkJueves.Checked,
                                                 chkViernes.Checked, chkSabado.Checked, chkDomingo.Checked, int.Parse(rdgListaPrecioHoraFeliz.EditValue.ToString()),
                                                 chkAgotado.Checked, colorEditBoton.Color.Name, colorEditLetra.Color.Name, txtImpresora1.Text,
                                                 txtImpresora2.Text, int.Parse(txtNumeroMaximoToques.EditValue.ToString()), frm.drRegistrosSeleccionados.Rows[i]["rutabd"].ToString(),
                                                 chkModificaPrecio.Checked, chkSolicitaPeluquero.Checked, int.Parse(txtNumeroMinimoToques.EditValue.ToString()), decimal.Parse(txtcostoreal.EditValue.ToString()),
                                                 dtmfechavencimiento.DateTime, IdBodega, chkmanejalotes.Checked, chkmanejavencimiento.Checked, rdgmetodolote.EditValue.ToString(), txtregistroinvima.Text,
                                                 rdgClasificacionimpuesto.EditValue.ToString(), txtImpresora3.Text, txtImpresora4.Text, txtImpresora5.Text, txtImpresora6.Text, txtImpresora7.Text,txtManifiesto.Text, txtFacturaCompra.Text,
                                                 decimal.Parse(txtIPC.EditValue.ToString()), decimal.Parse(txtICUI.EditValue.ToString()), decimal.Parse(txtIBUA.EditValue.ToString()), int.Parse(rdgTarifaIBUA.EditValue.ToString()), decimal.Parse(txtCantidadML_IBUA.EditValue.ToString()),
                                                 chkprioridadimpresorasalon.Checked, IdSubcategoria, decimal.Parse(txtDesperdicio.EditValue.ToString()), chkRappi.Checked, double.Parse(txtPrecioVentaRappi.EditValue.ToString()));
                    }
                    // The picker is disposed once all selected companies have been processed. The
                    // success message appears only when the loop finishes without returning.
                    frm.Dispose();
                    MessageBox.Show("Producto replicado exitosamente", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
                return;
            }
            finally
            {
                // Both tables are disposed whichever way the handler ends.
                dtEmpresas.Dispose();
                dtDetalleCompuestos.Dispose();
            }
        }

        /// <summary>
        /// Exports all products to an .xlsx file through a temporary grid that never appears on
        /// screen.
        /// </summary>
        private void bbExportar_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                // The grid and view are built and linked in code, because DevExpress export works
                // from a GridControl and its view.
                GridControl gctReferencias = new GridControl();
                GridView gtvReferencias = new GridView();

                gctReferencias.MainView = gtvReferencias;
                gctReferencias.Name = "grdExportarProductos";
                gtvReferencias.Name = "vwFibuExportView";
                gtvReferencias.GridControl = gctReferencias;
                gctReferencias.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { gtvReferencias });
                // The grid is not placed on any form, so it has to be initialized and given its
                // own BindingContext. Without this, binding the data source would have no context
                // to bind through.
                gctReferencias.ForceInitialize();
                gctReferencias.BindingContext = new System.Windows.Forms.BindingContext();
                gctReferencias.DataSource = clsReferencias.Exportar();

                // When the export query returns no rows, the handler returns and no save dialog is
                // shown.
                if (((DataTable)gctReferencias.DataSource).Rows.Count == 0) return;

                SaveFileDialog sRuta = new SaveFileDialog();
                sRuta.Filter = "Archivos Excel | *.xlsx";
                sRuta.FileName = "Productos";

                // The file is written only if the user confirms the dialog. The suggested name is
                // "Productos" with the .xlsx filter.
                if (sRuta.ShowDialog() == DialogResult.OK)
                    gctReferencias.ExportToXlsx(sRuta.FileName);

                sRuta.Dispose();
                gctReferencias.Dispose();
            }
            catch (Exception ex)
            {
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
                return;
            }
        }
        /// <summary>
        /// Copies the printer chosen in the combo box into the first printer field only. A null or
        /// empty selection leaves txtImpresora1 as it was.
        /// </summary>
        private void cmbImpresoras_EditValueChanged(object sender, EventArgs e)
        {
            if (cmbImpresoras.EditValue == null) return;
            if (string.IsNullOrEmpty(cmbImpresoras.EditValue.ToString())) return;
            txtImpresora1.Text = cmbImpresoras.EditValue.ToString();
        }

        /// <summary>
        /// Opens the price list window for the loaded product as a modal dialog. The second
        /// constructor argument is an empty string. With no product id loaded, nothing opens.
        /// </summary>
        private void bblistaprecios_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (txtIdReferencia.Text.Trim() == "") return;
            drarolorMaestroReferenciasListasPrecios frm = new drarolorMaestroReferenciasListasPrecios(txtIdReferencia.Text,"");
            frm.StartPosition = FormStartPosition.CenterParent;
            frm.ShowDialog();
            frm.Dispose();
        }

        /// <summary>
        /// Opens the batch (lot) window only if the product exists in the database. The product id
        /// is passed as the second constructor argument, after an empty first one.
        /// </summary>
        private void bblotes_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (!clsReferencias.ExisteReferencia(txtIdReferencia.Text)) return;

            drarolorMaestroLotes frm = new drarolorMaestroLotes("", txtIdReferencia.Text);
            frm.BringToFront();
            frm.StartPosition = FormStartPosition.CenterScreen;
            frm.ShowDialog();
        }

        /// <summary>
        /// Asks for an Excel file and passes it to clsReferencias.ActualizarReferencias. Unlike the
        /// other imports, it does not re-lock the controls or the menu afterwards.
        /// </summary>
        private void bbActualizarPrecios_ItemClick(object sender, ItemClickEventArgs e)
        {
            OpenFileDialog openFileDialog1 = new OpenFileDialog();
            try
            {
                openFileDialog1.Filter = "Excel Worksheets|*.xls;*.xlsx";
                // A cancelled dialog returns early, and the finally block still disposes the
                // dialog.
                if (openFileDialog1.ShowDialog() == DialogResult.Cancel) return;
                clsReferencias.ActualizarReferencias(openFileDialog1.FileName);
                MessageBox.Show("El proceso de importación fue completado exitosamente!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
                return;
            }
            finally
            {
                openFileDialog1.Dispose();
            }
        }
    }
}
