/*
 * Drives the interactive parts of the product master form: cascading group, subgroup and
 * subcategory combos that also build a new product's code, sale prices from a cost and four margin
 * percentages for one product or all products, mutually exclusive tax fields, grid filtering,
 * deletion or deactivation, spreadsheet imports and image selection. Each handler calls the static
 * data classes such as clsReferencias and then rebinds or reloads the affected controls. Shared
 * form state decides what may run: documentonuevo gates code generation, bbGuardar.Enabled gates
 * price updates, and IdBodega scopes the bulk update. Failures are caught in each handler and
 * shown in a modal frmErrores window.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Configuration;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Views.Grid;

using SELRAZO.ReglasNegocio;

namespace SELRAZO.Formularios
{
    public partial class drarolorMaestroReferenciasCorta : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        #region Variables y refrescamiento combos

        /// <summary>
        /// Committing a group reloads both dependent combos for it. Subcategories are loaded with
        /// the "**NINGUNO**" subgroup key because no subgroup has been chosen yet. Setting
        /// SelectedIndex to -1 after binding leaves nothing preselected, so no value from the
        /// previous group survives.
        /// </summary>
        private void cmbIdGrupo_SelectionChangeCommitted(object sender, EventArgs e)
        {
            if (cmbIdGrupo.SelectedValue == null) return;
            cmbSubgrupos.DataSource = clsSubgrupos.SeleccionarIdGrupo(cmbIdGrupo.SelectedValue.ToString());
            cmbSubgrupos.ValueMember = "IdSubgrupo";
            cmbSubgrupos.DisplayMember = "Subgrupo";
            cmbSubgrupos.SelectedIndex = -1;

            cmbSubcategorias.DataSource = clsSubCategoria.SeleccionarIdGrupoSubgrupo(cmbIdGrupo.SelectedValue.ToString(), "**NINGUNO**");
            cmbSubcategorias.ValueMember = "idsubcategoria";
            cmbSubcategorias.DisplayMember = "categoria";
            cmbSubcategorias.SelectedIndex = -1;
            // Only a new product gets a code. Because cmbSubgrupos was just cleared, its
            // SelectedValue is null here, so generarcodigo returns without writing anything until
            // a subgroup is also picked.
            if (documentonuevo)
            {
                generarcodigo();
            }
        }

        /// <summary>
        /// Narrows the subcategories to the committed group and subgroup. If either combo has no
        /// value, the handler does nothing.
        /// </summary>
        private void cmbSubgrupos_SelectionChangeCommitted(object sender, EventArgs e)
        {
            if (cmbIdGrupo.SelectedValue == null) return;
            if (cmbSubgrupos.SelectedValue == null) return;

            cmbSubcategorias.DataSource = clsSubCategoria.SeleccionarIdGrupoSubgrupo(cmbIdGrupo.SelectedValue.ToString(), cmbSubgrupos.SelectedValue.ToString());
            cmbSubcategorias.ValueMember = "idsubcategoria";
            cmbSubcategorias.DisplayMember = "categoria";
            cmbSubcategorias.SelectedIndex = -1;

            // Both combos hold values at this point. For a new product with group "01" and
            // subgroup "03", generarcodigo writes "01-03-" followed by the number
            // clsReferencias.CodigoAutomatico returns.
            if (documentonuevo)
            {
                generarcodigo();
            }
        }

        /// <summary>
        /// Called from the two combo handlers in this file, each time only while documentonuevo is
        /// true.
        /// </summary>
        private void generarcodigo()
        {
            try
            {
                // A new product takes the code group-subgroup-number, the number following the
                // highest one of that group and subgroup (clsReferencias.CodigoAutomatico).
                if (cmbIdGrupo.SelectedValue == null || cmbSubgrupos.SelectedValue == null) return;
                string grupo = cmbIdGrupo.SelectedValue.ToString();
                string subgrupo = cmbSubgrupos.SelectedValue.ToString();
                txtIdReferencia.Text = string.Format("{0}-{1}-{2}", grupo, subgrupo, clsReferencias.CodigoAutomatico(grupo, subgrupo));
            }
            catch (Exception e)
            {
                // Any failure, including one raised by the data layer, is shown in an error window
                // owned by this form and disposed once it closes; the same pattern ends the
                // handlers below.
                frmErrores Errores = new frmErrores(e);
                Errores.BringToFront();
                Errores.ShowDialog(this);
                Errores.Dispose();
            }
        }
        #endregion

        #region Lineas y Combos
        /// <summary>
        /// Opens the lines master on the currently selected line, passing an empty code when none
        /// is selected, and then rebinds cmbIdLinea.
        /// </summary>
        private void btnActualizarLinea_Click(object sender, EventArgs e)
        {
            string cCodigo = "";
            try
            {
                if (cmbIdLinea.SelectedValue != null) cCodigo = cmbIdLinea.SelectedValue.ToString();

                drarolorMaestroLineas MaestroLineas = new drarolorMaestroLineas(cCodigo);
                // Without permission the new form is disposed at once, and the combo is left
                // untouched.
                if (!General.ValidarPermisosFormulario(MaestroLineas)) { MaestroLineas.Dispose(); return; }
                // The dialog is shown only when General.ValidaFormAbierto returns false; in both
                // cases the combo is rebound afterwards.
                if (!General.ValidaFormAbierto(MaestroLineas))
                {
                    MaestroLineas.StartPosition = FormStartPosition.CenterScreen;
                    MaestroLineas.ShowDialog();
                }
                // Rebinding after the modal dialog returns picks up changes made there. The
                // previously selected code is then restored by value.
                cmbIdLinea.DataSource = clsLineasAdmin.SeleccionarActivos();
                cmbIdLinea.ValueMember = "idlinea";
                cmbIdLinea.DisplayMember = "linea";
                cmbIdLinea.SelectedIndex = -1;
                cmbIdLinea.SelectedValue = cCodigo;
            }
            catch (Exception ex)
            {
                frmErrores Errores = new frmErrores(ex);
                Errores.BringToFront();
                Errores.ShowDialog(this);
                Errores.Dispose();
            }
        }
        #endregion

        #region Sucursales

        private void bbPresentaciones_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                // Works only for a code that clsReferencias.ExisteReferencia finds, so an unsaved
                // product is ignored.
                if (clsReferencias.ExisteReferencia(txtIdReferencia.Text) == false) return;
                string cIdGrupo = "", cIdUnidad = "";
                if (cmbIdGrupo.SelectedValue != null) cIdGrupo = cmbIdGrupo.SelectedValue.ToString();
                if (cmbIdUnidad.SelectedValue != null) cIdUnidad = cmbIdUnidad.SelectedValue.ToString();
            }
            catch (Exception ex)
            {
                frmErrores Errores = new frmErrores(ex);
                Errores.BringToFront();
                Errores.ShowDialog(this);
                Errores.Dispose();
            }
            finally
            {
            }
        }
        #endregion

        #region Impoconsumo/IVA
        /// <summary>
        /// IVA and impoconsumo exclude each other: once this field is validated, a positive
        /// impoconsumo such as 8 sets IVA to 0. Zero, negative or non-numeric input leaves IVA as
        /// it was.
        /// </summary>
        private void txtImpoconsumo_Validated(object sender, EventArgs e)
        {
            double dImpoconsumo;
            if (double.TryParse(Convert.ToString(txtImpoconsumo.EditValue), out dImpoconsumo) && dImpoconsumo > 0)
                txtIVA.EditValue = 0;
        }

        /// <summary>
        /// Mirror of the rule above: a positive IVA such as 19 sets impoconsumo to 0.
        /// </summary>
        private void txtIVA_Validated(object sender, EventArgs e)
        {
            double dIVA;
            if (double.TryParse(Convert.ToString(txtIVA.EditValue), out dIVA) && dIVA > 0)
                txtImpoconsumo.EditValue = 0;
        }
        #endregion

        #region Precios
        /// <summary>
        /// Pressing Enter filters the references grid on the focused cell. The column text with
        /// spaces removed and the cell value are combined into a LIKE condition for
        /// clsReferencias.SeleccionarFiltrado.
        /// </summary>
        private void vwReferencias_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.Return)
            {
                // Doubling single quotes keeps the value inside the SQL string literal. For
                // example, the value D'Oro in column Descripcion yields Descripcion like
                // '%D''Oro%'.
                string cValor = Convert.ToString(((DevExpress.XtraGrid.Views.Base.ColumnView)vwReferencias).FocusedValue).Replace("'", "''");
                string cWhere = ((DevExpress.XtraGrid.Views.Base.ColumnView)vwReferencias).FocusedColumn.ToString().Replace(" ", "") + " like '%" + cValor + "%'";
                // Assigning a new data source replaces the whole result; the two refresh calls
                // then redraw the view with the filtered rows.
                grdReferencias.DataSource = clsReferencias.SeleccionarFiltrado(cWhere);

                vwReferencias.RefreshData();
                grdReferencias.RefreshDataSource();
            }
        }

        /// <summary>
        /// On Enter, sale price 1 is computed so that the percentage is the margin on the sale
        /// price: price = cost / (1 - pct/100), rounded to whole units. With cost 700 and 30, the
        /// result is 700 / 0.7 = 1000.
        /// </summary>
        private void txtPorcPrecioV1_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.Return)
            {
                double dPrecioBase;
                // A cost that cannot be parsed leaves dPrecioBase at 0, so the computed price
                // becomes 0.
                double.TryParse(Convert.ToString(txtCostoEstandar.EditValue), out dPrecioBase);

                txtPrecioVenta1.EditValue = Math.Round(dPrecioBase / (1 - (double.Parse(txtPorcPrecioV1.EditValue.ToString()) / 100)), 0);
            }
        }

        /// <summary>
        /// Same margin formula as price 1, applied to price 2; cost 800 at 20 gives 800 / 0.8 =
        /// 1000.
        /// </summary>
        private void txtPorcPrecioV2_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.Return)
            {
                double dPrecioBase;
                double.TryParse(Convert.ToString(txtCostoEstandar.EditValue), out dPrecioBase);

                txtPrecioVenta2.EditValue = Math.Round(dPrecioBase / (1 - (double.Parse(txtPorcPrecioV2.EditValue.ToString()) / 100)), 0);
            }
        }

        /// <summary>
        /// Same formula, applied to price 3. Math.Round without a mode rounds halves to even, so
        /// 1250.5 becomes 1250.
        /// </summary>
        private void txtPorcPrecioV3_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.Return)
            {
                double dPrecioBase;
                double.TryParse(Convert.ToString(txtCostoEstandar.EditValue), out dPrecioBase);

                txtPrecioVenta3.EditValue = Math.Round(dPrecioBase / (1 - (double.Parse(txtPorcPrecioV3.EditValue.ToString()) / 100)), 0);
            }
        }

        /// <summary>
        /// Same formula, applied to price 4.
        /// </summary>
        private void txtPorcPrecioV4_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.Return)
            {
                double dPrecioBase;
                double.TryParse(Convert.ToString(txtCostoEstandar.EditValue), out dPrecioBase);

                txtPrecioVenta4.EditValue = Math.Round(dPrecioBase / (1 - (double.Parse(txtPorcPrecioV4.EditValue.ToString()) / 100)), 0);
            }
        }

        /// <summary>
        /// Applies the four percentages to every product at once rather than only to the one shown.
        /// </summary>
        private void btnAplicarTodas_Click(object sender, EventArgs e)
        {
            try
            {
                // Runs only while bbGuardar is enabled; otherwise the click is ignored without any
                // message.
                if (!bbGuardar.Enabled) return;

                if (MessageBox.Show(string.Format("¿Señor usuario esta seguro de actualizar los precios de ventas en base al costo seleccionado con los porcentajes asiganado a todos los productos?"), this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) return;
                // The wait form covers the bulk update, which receives IdBodega, the cost type
                // chosen in rdgTipoCosto and the four percentages. CargarReferencia reloads the
                // form before the wait form closes.
                splashScreenManager1.ShowWaitForm();
                clsReferencias.ActualizarTodoslosPreciosdeVentas(IdBodega, rdgTipoCosto.EditValue.ToString(), double.Parse(txtPorcPrecioV1.EditValue.ToString()), double.Parse(txtPorcPrecioV2.EditValue.ToString()), double.Parse(txtPorcPrecioV3.EditValue.ToString()), double.Parse(txtPorcPrecioV4.EditValue.ToString()));
                CargarReferencia();
                splashScreenManager1.CloseWaitForm();
                MessageBox.Show("El proceso se ha completado correctamente.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.None);
            }
            catch (Exception ex)
            {
                // The wait form is closed here too, so a failed update does not leave it on
                // screen.
                splashScreenManager1.CloseWaitForm();
                frmErrores Errores = new frmErrores(ex);
                Errores.BringToFront();
                Errores.ShowDialog(this);
                Errores.Dispose();
            }
        }

        /// <summary>
        /// Single-product version: the cost from txtCostoEstandar is sent together with the cost
        /// type and the percentages for the code in txtIdReferencia.
        /// </summary>
        private void btnAplicar_Click(object sender, EventArgs e)
        {
            try
            {
                if (!bbGuardar.Enabled) return;
                if (MessageBox.Show(string.Format("¿Señor usuario esta seguro de actualizar los precios de ventas en base al costo seleccionado con los porcentajes asiganado al producto?"), this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) return;

                double costo = double.Parse(txtCostoEstandar.EditValue.ToString());

                // A cost of 0 or less needs a second Yes before the update is sent.
                if (costo <= 0)
                {
                    if (MessageBox.Show(string.Format("¿Señor usuario el costo seleccionado es menor o igual a cero esta seguro de continuar?"), this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) return;
                }
                clsReferencias.ActualizarPreciosdeVentas(txtIdReferencia.Text, rdgTipoCosto.EditValue.ToString(), costo, double.Parse(txtPorcPrecioV1.EditValue.ToString()), double.Parse(txtPorcPrecioV2.EditValue.ToString()), double.Parse(txtPorcPrecioV3.EditValue.ToString()), double.Parse(txtPorcPrecioV4.EditValue.ToString()));
                // Reloading shows the prices as they are stored after the update.
                CargarReferencia();
                MessageBox.Show("El proceso se ha completado correctamente.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.None);
            }
            catch (Exception ex)
            {
                frmErrores Errores = new frmErrores(ex);
                Errores.BringToFront();
                Errores.ShowDialog(this);
                Errores.Dispose();
            }
        }
        #endregion

        #region Sucursales Precios

        private void bbMenuPrincipal_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            General.RadialMenu(this, radialMenu1, barManager1);
        }

        /// <summary>
        /// A component code consisting only of "+" (after trimming spaces) sends an Enter keystroke
        /// to the grid, so the plus key acts as Enter while codes are being typed.
        /// </summary>
        private void vwComponentes_CellValueChanging(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            if (e.Column.FieldName.ToLower() == "idcomponente")
                if (e.Value.ToString().Trim() == "+") SendKeys.Send("{ENTER}");
        }

        /// <summary>
        /// A null value is skipped, and an empty component code is marked invalid, which keeps the
        /// editor from being left. Other columns always pass.
        /// </summary>
        private void vwComponentes_ValidatingEditor(object sender, DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventArgs e)
        {
            if (e.Value == null) return;
            e.ErrorText = "";
            string cColumnName = vwComponentes.FocusedColumn.FieldName.ToLower();
            switch (cColumnName)
            {
                case "idcomponente":
                    if (e.Value.ToString() == "") e.Valid = false;
                    break;
            }
        }
        #endregion

        #region colores
        /// <summary>
        /// Each swatch text box takes the picked color as its background, previewing the button and
        /// letter colors.
        /// </summary>
        private void colorEditBoton_EditValueChanged(object sender, EventArgs e)
        {
            txtColorBoton.BackColor = colorEditBoton.Color;
        }

        private void colorEditLetra_EditValueChanged(object sender, EventArgs e)
        {
            txtColorletra.BackColor = colorEditLetra.Color;
        }
        #endregion

        #region Events

        /// <summary>
        /// Deletion is attempted first. A reference that clsReferencias.ReferenciaEliminable
        /// reports as not deletable is instead deactivated by clearing chkEstado and saving through
        /// Guardar. An empty code does nothing.
        /// </summary>
        private void bbEliminar_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                if (txtIdReferencia.Text == "") return;

                if (clsReferencias.ReferenciaEliminable(txtIdReferencia.Text) == true)
                {
                    // Si se puede eliminar
                    if (MessageBox.Show(string.Format("Desea eliminar permanentemente la referencia {0} ?", txtDescripcion.Text), this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) return;
                    clsReferencias.Eliminar(txtIdReferencia.Text);
                    // After a permanent delete the controls are cleared, so the removed record is
                    // no longer shown.
                    LimpiarControles();
                }
                else
                {
                    if (MessageBox.Show(string.Format("La regerencia {0} se encuentra asociado en otras tablas y por lo tanto no se puede eliminar, desea desactivarlo para que no siga siendo utilizado ?", txtDescripcion.Text), this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) return;
                    chkEstado.Checked = false;
                    Guardar();
                }
            }
            catch (Exception ex)
            {
                frmErrores Errores = new frmErrores(ex);
                Errores.BringToFront();
                Errores.ShowDialog(this);
                Errores.Dispose();
            }
        }

        /// <summary>
        /// Imports a product order from the chosen Excel file through
        /// clsReferencias.SubirOrdenReferencias. Cancelling the dialog ends the handler without
        /// changes.
        /// </summary>
        private void bbSubirOrdenProductos_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            var OpenFileDialog1 = new OpenFileDialog();

            try
            {
                OpenFileDialog1.Filter = "Excel Worksheets|*.xls;*.xlsx";
                if (OpenFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.Cancel) return;

                clsReferencias.SubirOrdenReferencias(OpenFileDialog1.FileName);

                MessageBox.Show("El proceso de importación fue completado exitosamente!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                // After a successful import the handler calls BloquearControles(true) and
                // BloqueaMenu(false), the same pair used after the recipe import.
                BloquearControles(true);
                BloqueaMenu(false);
            }
            catch (Exception ex)
            {
                frmErrores Errores = new frmErrores(ex);
                Errores.BringToFront();
                Errores.ShowDialog(this);
                Errores.Dispose();
            }
            finally
            {
                // The dialog is disposed in finally, so it is released on success, cancel and
                // error alike.
                OpenFileDialog1.Dispose();
            }
        }

        /// <summary>
        /// Same flow as the order upload, except that the file is passed to
        /// clsReferencias.ImportarRecetas.
        /// </summary>
        private void bbImportarRecetas_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            var OpenFileDialog1 = new OpenFileDialog();

            try
            {
                OpenFileDialog1.Filter = "Excel Worksheets|*.xls;*.xlsx";
                if (OpenFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.Cancel) return;

                clsReferencias.ImportarRecetas(OpenFileDialog1.FileName);

                MessageBox.Show("El proceso de importación fue completado exitosamente!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                BloquearControles(true);
                BloqueaMenu(false);
            }
            catch (Exception ex)
            {
                frmErrores Errores = new frmErrores(ex);
                Errores.BringToFront();
                Errores.ShowDialog(this);
                Errores.Dispose();
            }
            finally
            {
                OpenFileDialog1.Dispose();
            }
        }
        /// <summary>
        /// Opened modelessly with Show, so this form stays usable while the report is open; it is
        /// not disposed here.
        /// </summary>
        private void bbInformeRecetas_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                drarolorInformeRecetas InformeRecetas = new drarolorInformeRecetas();
                InformeRecetas.BringToFront();
                InformeRecetas.StartPosition = FormStartPosition.CenterScreen;
                InformeRecetas.Show();
            }
            catch (Exception ex)
            {
                frmErrores Errores = new frmErrores(ex);
                Errores.BringToFront();
                Errores.ShowDialog(this);
                Errores.Dispose();
            }
        }

        /// <summary>
        /// Same modeless pattern, used for the printer update form.
        /// </summary>
        private void bbActualizarImpresoras_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            drarolorActualizarImpresorasProductos Actualizarimpresoras = new drarolorActualizarImpresorasProductos();
            Actualizarimpresoras.BringToFront();
            Actualizarimpresoras.StartPosition = FormStartPosition.CenterScreen;
            Actualizarimpresoras.Show();
        }
        #endregion

        #region funciones de imagen
        /// <summary>
        /// Takes the image from the repository window instead of the file dialog; the chosen path
        /// is stored in txtRutaImagen and loaded into picReferencia.
        /// </summary>
        private void btnBuscarImagenLista_Click(object sender, EventArgs e)
        {
            var OpenFileDialog1 = new OpenFileDialog();
            try
            {
                #region Abrir Imagenes Repositorio
                drarolorImagenes drarolorImagenes = new drarolorImagenes();
                drarolorImagenes.StartPosition = FormStartPosition.CenterScreen;
                drarolorImagenes.ShowDialog();
                // The path is read before Dispose, while the window object still holds it.
                string rutaImagen = drarolorImagenes.gRutaImagen;
                drarolorImagenes.Dispose();

                // A null or empty path ends here, leaving the current image and path untouched.
                if (string.IsNullOrEmpty(rutaImagen)) return;
                #endregion

                OpenFileDialog1.FileName = rutaImagen;
                txtRutaImagen.Text = rutaImagen;

                string cRutaDestino = ConfigurationManager.AppSettings["RutaImagenes"].ToString();
                // picReferencia.Load reads the image from that path; a missing or unreadable file
                // throws, and the catch below reports it.
                picReferencia.Load(rutaImagen);

                string cExtensionOr = Path.GetExtension(OpenFileDialog1.FileName);
            }
            catch (Exception ex)
            {
                frmErrores Errores = new frmErrores(ex);
                Errores.BringToFront();
                Errores.ShowDialog(this);
                Errores.Dispose();
            }
            finally
            {
                OpenFileDialog1.Dispose();
            }
        }

        #endregion

        /// <summary>
        /// Clears the picture and its path together, so no path remains for an image that is no
        /// longer shown.
        /// </summary>
        private void btnLimpiarImagen_Click(object sender, EventArgs e)
        {
            picReferencia.Image = null;
            txtRutaImagen.Text = "";
        }
    }
}
