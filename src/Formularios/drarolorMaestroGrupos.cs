/*
 * Maintains product groups in a ribbon form with two modes: browse mode, where the editor panel is
 * disabled and the navigation and edit buttons are on, and edit mode, where the panel is enabled
 * and only Guardar and Cancelar are on. BloquearControles and BloqueaMenu switch between the modes
 * and are always called as a pair with opposite arguments. The current record is whatever code is
 * in txtIdGrupo: the navigation buttons, grid double-click and save all write a code there and
 * then call CargarGrupo, which re-reads that row through clsGrupos and fills every editor. Changes
 * go back through clsGrupos.Guardar, after which the grid is rebound from clsGrupos.Seleccionar().
 * Each handler catches its own exceptions and shows them in frmErrores.
 */
using System;
using System.Data;
using SELRAZO.ReglasNegocio;

namespace SELRAZO.Formularios
{
    public partial class drarolorMaestroGrupos : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        /// <summary>
        /// Opens in browse mode. Load then calls CargarGrupo with an empty code, so the editors
        /// keep their designer values unless that lookup returns a row.
        /// </summary>
        public drarolorMaestroGrupos()
        {
            InitializeComponent();
            Tag = "37";
            BloquearControles(true);
            BloqueaMenu(false);
        }

        /// <summary>
        /// Prefills the code. If the group exists, the form opens in browse mode, and Load fills
        /// the editors for that code. Otherwise it opens in edit mode ready to create the group,
        /// with Estado checked. txtIdGrupo stays enabled in that case, so Guardar treats the save
        /// as new and asks before overwriting an existing code.
        /// </summary>
        public drarolorMaestroGrupos(string IdGrupo)
        {
            InitializeComponent();
            Tag = "37";

            txtIdGrupo.Text = IdGrupo;
            if (clsGrupos.ExisteGrupo(IdGrupo))
            {
                txtIdGrupo.Text = IdGrupo;
                BloqueaMenu(false);
                BloquearControles(true);
            }
            else
            {
                BloqueaMenu(true);
                BloquearControles(false);
                chkEstado.Checked = true;
                txtGrupo.Focus();
            }
        }

        /// <summary>
        /// The order of steps matters: the grid is bound before the replicate button's visibility
        /// is set, and CargarGrupo runs last so the editors show the code set by the constructor.
        /// </summary>
        private void drarolorMaestroGrupos_Load(object sender, EventArgs e)
        {
            try
            {
                // For TPV type "INMO", the inventory checkbox is hidden but still saved with
                // whatever value it holds.
                switch (drarolorLogin.Tipo_TPV)
                {
                    case "INMO":
                        chkInventario.Visible = false;
                        break;
                }
                grdGrupos.DataSource=clsGrupos.Seleccionar();
                // The replicate button is shown only when three things hold: the setting
                // "rutabasedatosempresa" is "1", at least one target route exists, and the user
                // may see other companies. The user check runs last and overrides the route check.
                // Visibility is separate from the Enabled state that BloqueaMenu sets.
                if (clsConfiguracion.SeleccionarValor("rutabasedatosempresa") == "1")
                {
                    DataTable dt = clsRutaBDEmpresas.Seleccionar();
                    if (dt.Rows.Count > 0) bbReplicarEnEmpresas.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
                    dt.Dispose();
                    if (clsUsuario.puedeverotrasempresas(drarolorLogin.IdUsuario) == false) bbReplicarEnEmpresas.Visibility =DevExpress.XtraBars.BarItemVisibility.Never;
                }
                else bbReplicarEnEmpresas.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                CargarGrupo();
            }
            catch (Exception ex)
            {
                frmErrores fr = new frmErrores(ex);
                fr.ShowDialog(this);
                fr.Dispose();
            }
        }

        /// <summary>
        /// Enables or disables the whole editor panel, and every editor inside it with it. It does
        /// not change txtIdGrupo.Enabled itself, so Nuevo and Editar set that afterwards.
        /// </summary>
        public void BloquearControles(bool bloquea)
        {
            try
            {
                if(bloquea)
                    groupControl1.Enabled = false;
                else
                    groupControl1.Enabled = true;
            }
            catch (Exception ex)
            {
                frmErrores fr = new frmErrores(ex);
                fr.ShowDialog(this);
                fr.Dispose();
            }
        }

        /// <summary>
        /// true means edit mode: only Guardar and Cancelar are enabled. false means browse mode and
        /// inverts each of those buttons. Imprimir, Importar and Cerrar are not touched, so they
        /// stay usable in both modes.
        /// </summary>
        public void BloqueaMenu(bool bloquea)
        {
            try
            {
                if(bloquea)
                {
                    bbGuardar.Enabled = true;
                    bbCancelar.Enabled = true;
                    bbNuevo.Enabled = false;
                    bbEditar.Enabled = false;
                    bbPrimero.Enabled = false;
                    bbAnterior.Enabled = false;
                    bbSiguiente.Enabled = false;
                    bbUltimo.Enabled = false;
                    bbOrdenProducto.Enabled = false;
                    bbOrdenGrupos.Enabled = false;
                    bbEliminar.Enabled = false;
                    bbReplicarEnEmpresas.Enabled = false;
                }
                else
                {
                    bbGuardar.Enabled = false;
                    bbCancelar.Enabled = false;
                    bbNuevo.Enabled = true;
                    bbEditar.Enabled = true;
                    bbPrimero.Enabled = true;
                    bbAnterior.Enabled = true;
                    bbSiguiente.Enabled = true;
                    bbUltimo.Enabled = true;
                    bbOrdenProducto.Enabled = true;
                    bbOrdenGrupos.Enabled = true;
                    bbEliminar.Enabled = true;
                    bbReplicarEnEmpresas.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                frmErrores fr = new frmErrores(ex);
                fr.BringToFront();
                fr.ShowDialog(this);
                fr.Dispose();
            }
        }

        /// <summary>
        /// LimpiarControles runs after the mode switch so the cleared defaults are what the user
        /// edits. txtIdGrupo is re-enabled because Editar may have disabled it. An enabled code box
        /// is also what makes Guardar run its duplicate-code check.
        /// </summary>
        private void bbNuevo_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                BloquearControles(false);
                BloqueaMenu(true);
                LimpiarControles();
                txtIdGrupo.Enabled = true;
                txtIdGrupo.Focus();
            }
            catch (Exception ex)
            {
                frmErrores fr = new frmErrores(ex);
                fr.BringToFront();
                fr.ShowDialog(this);
                fr.Dispose();
            }
        }

        /// <summary>
        /// These defaults match the fallbacks CargarGrupo uses for empty colours. The picture
        /// preview is not cleared here.
        /// </summary>
        private void LimpiarControles()
        {
            txtIdGrupo.Text = "";
            txtGrupo.Text = "";
            txtRutaImagen.Text = "";
            chkEstado.Checked = true;
            chkMenuPos.Checked = true;
            chkInventario.Checked = true;
            colorEditBoton.Color = System.Drawing.Color.WhiteSmoke;
            colorEditLetra.Color = System.Drawing.Color.Black;
        }

        /// <summary>
        /// Nothing is reloaded, so txtIdGrupo is left empty. Previous and next navigation then
        /// start from an empty code.
        /// </summary>
        private void bbCancelar_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                BloquearControles(true);
                BloqueaMenu(false);
                LimpiarControles();
            }
            catch (Exception ex)
            {
                frmErrores fr = new frmErrores(ex);
                fr.BringToFront();
                fr.ShowDialog(this);
                fr.Dispose();
            }
        }

        private void bbGuardar_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            Guardar();
        }

        /// <summary>
        /// Checks the code first, then the description, on trimmed text, so a value made only of
        /// spaces is rejected. A failed check focuses that field and returns while the form stays
        /// in edit mode. The values sent to clsGrupos are the untrimmed Text. Bound to Guardar, and
        /// also called by bbEliminar to save a deactivation.
        /// </summary>
        private void Guardar()
        {
            try
            {
                if (txtIdGrupo.Text.Trim().Length == 0)
                {
                    System.Windows.Forms.MessageBox.Show("Debe ingresar un código válido", this.Text, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                    txtIdGrupo.Focus();
                    return;
                }
                if (txtGrupo.Text.Trim().Length == 0)
                {
                    System.Windows.Forms.MessageBox.Show("Debe ingresar una descripción válida", this.Text, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                    txtGrupo.Focus();
                    return;
                }
                // A child control reports Enabled false while its panel is disabled. So this check
                // runs only in edit mode after Nuevo or the new-code constructor. After Editar,
                // and when called from bbEliminar in browse mode, the save goes straight through
                // as an update. Answering No aborts the save. Yes falls through and overwrites the
                // existing code.
                if(txtIdGrupo.Enabled==true)
                if (clsGrupos.ExisteGrupo(txtIdGrupo.Text.Trim()))
                    if (System.Windows.Forms.MessageBox.Show(string.Format("El código {0} ya existe, desea actualizar el registro ?",txtIdGrupo.Text.Trim()), this.Text, System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.No) return;

                // The inventory flag is sent as the text "1" or "0". CargarGrupo reads it back as
                // an integer and treats only 1 as checked.
                string sInventario = "1";
                if (!chkInventario.Checked) sInventario = "0";
                // Colours are stored by Color.Name so that ColorDesdeNombre can restore them. The
                // last argument is empty here; the replicate handler passes a target "rutabd"
                // value in that position instead.
                clsGrupos.Guardar(txtIdGrupo.Text, txtGrupo.Text, chkEstado.Checked, txtRutaImagen.Text, chkMenuPos.Checked, colorEditBoton.Color.Name, colorEditLetra.Color.Name,sInventario, "");
                // The grid is rebound first, then the saved row is re-read so the editors show the
                // stored values. Browse mode is restored last.
                grdGrupos.DataSource=clsGrupos.Seleccionar();
                CargarGrupo();
                BloquearControles(true);
                BloqueaMenu(false);
            }
            catch (Exception ex)
            {
                frmErrores fr = new frmErrores(ex);
                fr.BringToFront();
                fr.ShowDialog(this);
                fr.Dispose();
            }
        }

        /// <summary>
        /// Each navigation handler works the same way. It queries a single row, copies its IdGrupo
        /// into txtIdGrupo, and lets CargarGrupo load the full record. An empty result, such as no
        /// groups or already at the end, returns and leaves the current record shown. The finally
        /// disposes whichever table dt holds at that point.
        /// </summary>
        private void bbPrimero_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            DataTable dt = new DataTable();

            try
            {
                dt = clsGrupos.SeleccionarPrimerRegistro();
                if (dt.Rows.Count == 0) return;
                txtIdGrupo.Text = dt.Rows[0]["IdGrupo"].ToString();
                CargarGrupo();

            }
            catch (Exception ex)
            {
                frmErrores fr = new frmErrores(ex);
                fr.ShowDialog(this);
                fr.Dispose();
            }
            finally
            {
                dt.Dispose();
            }
        }
        private void bbAnterior_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            DataTable dt = new DataTable();

            try
            {
                // The previous record is looked up relative to the code currently in txtIdGrupo,
                // whatever that text is.
                dt = clsGrupos.SeleccionarAnteriorRegistro(txtIdGrupo.Text);
                if (dt.Rows.Count == 0) return;
                txtIdGrupo.Text = dt.Rows[0]["IdGrupo"].ToString();
                CargarGrupo();

            }
            catch (Exception ex)
            {
                frmErrores fr = new frmErrores(ex);
                fr.ShowDialog(this);
                fr.Dispose();
            }
            finally
            {
                dt.Dispose();
            }
        }

        private void bbSiguiente_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            DataTable dt = new DataTable();

            try
            {
                // The next record is looked up relative to the code in txtIdGrupo, like
                // bbAnterior.
                dt = clsGrupos.SeleccionarSiguienteRegistro(txtIdGrupo.Text);
                if (dt.Rows.Count == 0) return;
                txtIdGrupo.Text = dt.Rows[0]["IdGrupo"].ToString();
                CargarGrupo();

            }
            catch (Exception ex)
            {
                frmErrores fr = new frmErrores(ex);
                fr.ShowDialog(this);
                fr.Dispose();
            }
            finally
            {
                dt.Dispose();
            }
        }

        private void bbUltimo_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            DataTable dt = new DataTable();

            try
            {
                dt = clsGrupos.SeleccionarUltimoRegistro();
                if (dt.Rows.Count == 0) return;
                txtIdGrupo.Text = dt.Rows[0]["IdGrupo"].ToString();
                CargarGrupo();

            }
            catch (Exception ex)
            {
                frmErrores fr = new frmErrores(ex);
                fr.ShowDialog(this);
                fr.Dispose();
            }
            finally
            {
                dt.Dispose();
            }
        }

        /// <summary>
        /// Edit mode with the code locked. The locked code is what makes Guardar update the record
        /// without the duplicate prompt.
        /// </summary>
        private void bbEditar_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            DataTable dt = new DataTable();

            try
            {
                BloquearControles(false);
                BloqueaMenu(true);
                txtIdGrupo.Enabled = false;
                txtGrupo.Focus();
            }
            catch (Exception ex)
            {
                frmErrores fr = new frmErrores(ex);
                fr.ShowDialog(this);
                fr.Dispose();
            }
        }

        /// <summary>
        /// Always returns to browse mode before loading, so any unsaved edits in the panel are
        /// replaced by the focused row.
        /// </summary>
        private void grdGrupos_DoubleClick(object sender, EventArgs e)
        {
            BloquearControles(true);
            BloqueaMenu(false);
            CargarControles();
        }

        private void CargarControles()
        {
            try
            {
                // A null row, for example when the grid has no focused data row, returns with
                // nothing changed. The grid's result set names the code column "Código", while the
                // navigation queries use "IdGrupo".
                DataRow dr = grdDetalle.GetDataRow(grdDetalle.FocusedRowHandle);
                if (dr == null) return;
                txtIdGrupo.Text = dr["Código"].ToString();
                // Set from the grid row first. CargarGrupo then sets it again from its own query,
                // so the database value wins whenever that query finds the row.
                chkInventario.Checked = dr["inventario"] != DBNull.Value && Convert.ToInt32(dr["inventario"]) == 1;
                CargarGrupo();
            }
            catch (Exception ex)
            {
                frmErrores fr = new frmErrores(ex);
                fr.ShowDialog(this);
                fr.Dispose();
            }
        }

        /// <summary>
        /// Loads the group whose code is in txtIdGrupo. If no row comes back, it returns and every
        /// editor keeps its value. A field that fails to parse throws partway through, so the
        /// fields after it keep their old values and the error is shown.
        /// </summary>
        private void CargarGrupo()
        {
            DataTable dt = new DataTable();

            try
            {
                dt = clsGrupos.Seleccionar(txtIdGrupo.Text);
                if (dt.Rows.Count == 0) return;
                txtIdGrupo.Text = dt.Rows[0]["Código"].ToString();
                txtGrupo.Text = dt.Rows[0]["Descripción"].ToString();
                // bool.Parse accepts only text such as "True" or "False". A NULL Estado becomes ""
                // and throws a FormatException, which is caught below.
                chkEstado.Checked = bool.Parse(dt.Rows[0]["Estado"].ToString());
                // An empty menupos is read as false, not parsed.
                chkMenuPos.Checked = (dt.Rows[0]["menupos"].ToString() == "") ? false : bool.Parse(dt.Rows[0]["menupos"].ToString());
                txtRutaImagen.Text = dt.Rows[0]["RutaImagen"].ToString();
                // Empty colours fall back to the LimpiarControles defaults. A custom colour, stored
                // as the hex value of Color.Name, is read back too; an unknown name gives a Color
                // that is not a known colour, rather than an exception.
                colorEditBoton.Color = drarolorMaestroSubgrupos.ColorDesdeNombre((dt.Rows[0]["colorboton"].ToString() == "") ? "WhiteSmoke" : dt.Rows[0]["colorboton"].ToString());
                colorEditLetra.Color = drarolorMaestroSubgrupos.ColorDesdeNombre((dt.Rows[0]["colorletra"].ToString() == "") ? "Black" : dt.Rows[0]["colorletra"].ToString());
                // A NULL inventario unchecks the box. Any number other than 1 also unchecks it.
                if (dt.Rows[0]["inventario"] != DBNull.Value)
                {
                    chkInventario.Checked = Convert.ToInt32(dt.Rows[0]["inventario"]) == 1;
                }
                else
                {
                    chkInventario.Checked = false;
                }

                // The preview is loaded only when the stored path is non-blank and the file exists
                // on this machine. Otherwise it is cleared, so a stale image from the previous
                // record never stays on screen.
                if (txtRutaImagen.Text.Trim() != "")
                {
                    if (System.IO.File.Exists(txtRutaImagen.Text))
                        picReferencia.Load(txtRutaImagen.Text);
                    else
                        picReferencia.Image = null;
                }
                else
                    picReferencia.Image = null; 

            }
            catch (Exception ex)
            {
                frmErrores fr = new frmErrores(ex);
                fr.ShowDialog(this);
                fr.Dispose();
            }
            finally
            {
                dt.Dispose();
            }
        }

        /// <summary>
        /// Wired to the grid's KeyDown in the designer. It has no body, so keys get the grid's
        /// default behaviour.
        /// </summary>
        private void grdGrupos_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
        }

        private void bbImprimir_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                // The report form opens modeless. This form does not wait for it or dispose it.
                Informes.drarolorInformeGrupos fr = new SELRAZO.Informes.drarolorInformeGrupos();
                fr.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
                fr.BringToFront();
                fr.Show();
            }
            catch (Exception ex)
            {
                frmErrores fr = new frmErrores(ex);
                fr.BringToFront();
                fr.ShowDialog(this);
                fr.Dispose();
            }
        }

        private void bbCerrar_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// The RutaImagenes setting is read before the dialog opens. If it is missing, ToString
        /// throws and nothing is shown. The target name is the setting, then the current code, then
        /// the original extension, with no separator added. For example, setting "imgs\", code
        /// "G01" and file "foto.png" give "imgs\G01.png". The stored path therefore depends on the
        /// code typed so far.
        /// </summary>
        private void btnSeleccionImagen_Click(object sender, EventArgs e)
        {
            System.Windows.Forms.OpenFileDialog openFileDialog1 = new System.Windows.Forms.OpenFileDialog();

            try
            {
                string RutaImagen = System.Configuration.ConfigurationManager.AppSettings["RutaImagenes"].ToString();
                openFileDialog1.Filter = "JPEG Files (*.jpeg)|*.jpeg|PNG Files (*.png)|*.png|JPG Files (*.jpg)|*.jpg|GIF Files (*.gif)|*.gif|Todos (*.*)|*.*";
                if (openFileDialog1.ShowDialog() != System.Windows.Forms.DialogResult.OK) return;
                picReferencia.Load(openFileDialog1.FileName);
                string extension = System.IO.Path.GetExtension(openFileDialog1.FileName);
                txtRutaImagen.Text = RutaImagen+txtIdGrupo.Text + extension;
                ExportToBmp(openFileDialog1.FileName, txtRutaImagen.Text);
            }
            catch (Exception ex)
            {
                frmErrores fr = new frmErrores(ex);
                fr.BringToFront();
                fr.ShowDialog(this);
                fr.Dispose();
            }
            finally
            {
                openFileDialog1.Dispose();
            }
        }

        public void ExportToBmp(String path, String path_nuevo)
        {
            string extension = System.IO.Path.GetExtension(path);
            System.Drawing.Imaging.ImageFormat format = null;
            try
            {
                using (System.Drawing.Bitmap bmp = new System.Drawing.Bitmap(picReferencia.Width, picReferencia.Height))
                {
                    picReferencia.DrawToBitmap(bmp, picReferencia.ClientRectangle);
                    switch (extension.ToLower())
                    {
                        case ".bmp":
                            format = System.Drawing.Imaging.ImageFormat.Bmp;
                            break;
                        case ".png":
                            format = System.Drawing.Imaging.ImageFormat.Png;
                            break;
                        case ".jpg":
                            format = System.Drawing.Imaging.ImageFormat.Jpeg;
                            break;
                        case ".jpeg":
                            format = System.Drawing.Imaging.ImageFormat.Jpeg;
                            break;
                        case ".gif":
                            format = System.Drawing.Imaging.ImageFormat.Gif;
                            break;
                        default:
                            throw new NotSupportedException("File extension is not supported");
                    }
                    if (System.IO.File.Exists(path))
                    {
                        System.IO.File.Copy(path, path_nuevo,true);
                    }
                    else if (!System.IO.File.Exists(path))
                        throw new Exception(string.Format("No se puede encontrar el archivo '{0}', por favor verifique!", path));

                }
            }
            catch (Exception ex)
            {
                frmErrores fr = new frmErrores(ex);
                fr.BringToFront();
                fr.ShowDialog(this);
                fr.Dispose();
            }
            finally
            {
                format = null;
                extension = null;
            }
        }

        private void bbOrdenProducto_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                // With no code loaded there is nothing to order, so the handler returns silently.
                // Otherwise the ordering form opens modally with the code and description.
                if (txtIdGrupo.Text == "") return;
                drarolorReferenciasOrden fr = new drarolorReferenciasOrden(txtIdGrupo.Text, txtGrupo.Text);
                fr.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
                fr.BringToFront();
                fr.ShowDialog();
                fr.Dispose();
            }
            catch (Exception ex)
            {
                frmErrores fr = new frmErrores(ex);
                fr.BringToFront();
                fr.ShowDialog(this);
                fr.Dispose();
            }
        }

        /// <summary>
        /// The disabled text box works as a colour swatch. Setting Color in code, as CargarGrupo
        /// and LimpiarControles do, also raises this event, so the swatch follows loaded values.
        /// </summary>
        private void colorEditBoton_EditValueChanged(object sender, EventArgs e)
        {
            txtColorBoton.BackColor = colorEditBoton.Color;
        }

        private void colorEditLetra_EditValueChanged(object sender, EventArgs e)
        {
            txtColorletra.BackColor = colorEditLetra.Color;
        }

        private void bbOrdenGrupos_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                // Opens modally. This form is not reloaded when it closes.
                drarolorGruposOrden fr = new drarolorGruposOrden();
                fr.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
                fr.BringToFront();
                fr.ShowDialog();
                fr.Dispose();
            }
            catch (Exception ex)
            {
                frmErrores fr = new frmErrores(ex);
                fr.BringToFront();
                fr.ShowDialog(this);
                fr.Dispose();
            }
        }

        private void bbEliminar_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                if (txtIdGrupo.Text == "") return;

                // A group with no references is deleted after confirmation, and the editors are
                // cleared. A group that is still referenced is deactivated instead: Estado is
                // unchecked and Guardar saves every current editor value, then reloads the record
                // and returns to browse mode. In both cases the grid is rebound afterwards.
                if (clsGrupos.GrupoEliminable(txtIdGrupo.Text))
                {
                    if (System.Windows.Forms.MessageBox.Show(string.Format("Desea eliminar permanentemente el grupo {0} ?", txtGrupo.Text), this.Text, System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.No) return;

                    clsGrupos.Eliminar(txtIdGrupo.Text);
                    LimpiarControles();
                }
                else
                {
                    if (System.Windows.Forms.MessageBox.Show(string.Format("El grupo {0} se encuentra asociado en otras tablas y por lo tanto no se puede eliminar, desea desactivarlo para que no siga siendo utilizado ?", txtGrupo.Text), this.Text, System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.No) return;
                    chkEstado.Checked = false;
                    Guardar();
                }
                grdGrupos.DataSource=clsGrupos.Seleccionar();
            }
            catch (Exception ex)
            {
                frmErrores fr = new frmErrores(ex);
                fr.BringToFront();
                fr.ShowDialog(this);
                fr.Dispose();
            }
        }

        /// <summary>
        /// The success message appears only if ImportarFamilias returns without throwing. The grid
        /// is rebound afterwards, but the editors are not reloaded.
        /// </summary>
        private void bbImportar_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            System.Windows.Forms.OpenFileDialog ofdImagen = new System.Windows.Forms.OpenFileDialog();

            try
            {
                ofdImagen.Filter = "Excel Worksheets|*.xls;*.xlsx";
                if (ofdImagen.ShowDialog() == System.Windows.Forms.DialogResult.Cancel) return;
                clsGrupos.ImportarFamilias(ofdImagen.FileName);
                System.Windows.Forms.MessageBox.Show("El proceso de importación fue completado exitosamente!", this.Text, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                BloquearControles(true);
                BloqueaMenu(false);

                grdGrupos.DataSource=clsGrupos.Seleccionar();
            }
            catch (Exception ex)
            {
                frmErrores fr = new frmErrores(ex);
                fr.BringToFront();
                fr.ShowDialog(this);
                fr.Dispose();
            }
            finally
            {
                ofdImagen.Dispose();
            }
        }

        private void btnBuscarImagenLista_Click(object sender, EventArgs e)
        {
            System.Windows.Forms.OpenFileDialog openFileDialog1 = new System.Windows.Forms.OpenFileDialog();

            try
            {
                // The picker's result is read after it closes and before it is disposed. A null or
                // empty result changes nothing. A chosen path is stored and previewed as it is,
                // with no copy into the RutaImagenes folder, unlike btnSeleccionImagen.
                Formularios.drarolorImagenes fr = new Formularios.drarolorImagenes();
                fr.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
                fr.ShowDialog();
                string rutaImagen = fr.gRutaImagen;
                fr.Dispose();
                if (string.IsNullOrEmpty(rutaImagen)) return;
                openFileDialog1.FileName = rutaImagen;
                txtRutaImagen.Text = rutaImagen;
                string RutaImagen = System.Configuration.ConfigurationManager.AppSettings["RutaImagenes"].ToString();
                picReferencia.Load(rutaImagen);
                string extension = System.IO.Path.GetExtension(openFileDialog1.FileName);
            }
            catch (Exception ex)
            {
                frmErrores fr = new frmErrores(ex);
                fr.BringToFront();
                fr.ShowDialog(this);
                fr.Dispose();
            }
            finally
            {
                openFileDialog1.Dispose();
            }
        }

        /// <summary>
        /// Only the editors change here. The cleared path reaches the database only when the record
        /// is saved.
        /// </summary>
        private void btnLimpiarImagen_Click(object sender, EventArgs e)
        {
            picReferencia.Image = null;
            txtRutaImagen.Text = "";
        }

        /// <summary>
        /// Copies the loaded group into each company database the user selects, one Guardar call
        /// per selected "rutabd" value. The code must already exist in the current database. If no
        /// routes exist, nothing happens and no message is shown.
        /// </summary>
        private void bbReplicarEnEmpresas_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            DataTable dtLista = new DataTable();
            DataTable dtCuentas = new DataTable();
            try
            {
                if(clsGrupos.ExisteGrupo(txtIdGrupo.Text.Trim())==false)
                {
                    System.Windows.Forms.MessageBox.Show(string.Format("El grupo seleccionado no existe: {0} , por favor verifique!", txtIdGrupo.Text), this.Text, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                    return;
                }

                dtLista = clsRutaBDEmpresas.Seleccionar();
                if (dtLista.Rows.Count > 0)
                {
                    Formularios.drarolorSeleccionarRutaEmpresas fr = new Formularios.drarolorSeleccionarRutaEmpresas();
                    fr.BringToFront();
                    fr.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
                    fr.ShowDialog();
                    // A null or empty selection disposes the picker and returns without saving
                    // anywhere.
                    if (fr.drRegistrosSeleccionados == null) { fr.Dispose(); return; }
                    if (fr.drRegistrosSeleccionados.Rows.Count == 0) { fr.Dispose(); return; }
                    if (System.Windows.Forms.MessageBox.Show(string.Format("Esta seguro de replicar la familia en las empresas seleccionadas?"), this.Text, System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.No) return;
                    // The values come from the editors. The button is disabled in edit mode, so in
                    // normal use they are the loaded record. The checks inside the loop read the
                    // same editors on every pass, so if they fail they fail on the first pass,
                    // before any target is written.
                    for (int i = 0; i < fr.drRegistrosSeleccionados.Rows.Count; i++)
                    {
                        #region"Guardar"
                        if (txtIdGrupo.Text.Trim().Length == 0)
                        {
                            System.Windows.Forms.MessageBox.Show("Debe ingresar un código válido", this.Text, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                            txtIdGrupo.Focus();
                            return;
                        }
                        if (txtGrupo.Text.Trim().Length == 0)
                        {
                            System.Windows.Forms.MessageBox.Show("Debe ingresar una descripción válida", this.Text, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                            txtGrupo.Focus();
                            return;
                        }
                        
                        string sInventario = "1";
                        if (!chkInventario.Checked) sInventario = "0";
                        clsGrupos.Guardar(txtIdGrupo.Text, txtGrupo.Text, chkEstado.Checked, txtRutaImagen.Text, chkMenuPos.Checked, colorEditBoton.Color.Name, colorEditLetra.Color.Name, sInventario, fr.drRegistrosSeleccionados.Rows[i]["rutabd"].ToString());
                       
                        #endregion
                    }
                    fr.Dispose();
                    System.Windows.Forms.MessageBox.Show("Familia replicada exitosamente", this.Text, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
                frmErrores fr = new frmErrores(ex);
                fr.BringToFront();
                fr.ShowDialog(this);
                fr.Dispose();
            }
            finally
            {
                dtLista.Dispose();
                dtCuentas.Dispose();
            }
        }
    }
}
