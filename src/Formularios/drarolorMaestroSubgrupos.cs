/*
 * Maintains subgroup records in one form that switches between a browse mode and an edit mode.
 * BloquearControles enables or disables the whole editor panel, and BloqueaMenu swaps the ribbon
 * between save/cancel and new/edit/navigation, so every handler calls both to keep the two modes
 * in step. Each way of reaching a record (navigation buttons, grid double-click, cancel) first
 * puts the code into txtIdSubgrupo and then calls CargarSubgrupo, which reads that code back to
 * fill the other fields. Guardar validates and stores the fields, storing the colors as names that
 * ColorDesdeNombre later turns back into colors. Images are either copied into the folder named by
 * the RutaImagenes app setting or referenced where they are, and only the path is saved.
 */
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using System;
using System.Data;
using System.Windows.Forms;
using SELRAZO.ReglasNegocio;
using System.IO;
using System.Drawing.Imaging;
using System.Configuration;

namespace SELRAZO.Formularios
{
    public partial class drarolorMaestroSubgrupos : RibbonForm
    {
        public drarolorMaestroSubgrupos()
            : base()
        {
            InitializeComponent();
            // Assigns the same Tag value the designer already sets; the value is kept as it
            // stands.
            this.Tag = "116";
        }

        #region Métodos

        /// <summary>
        /// Loads the group list and the grid, then starts in browse mode; if a data call throws,
        /// the two mode calls are skipped and the ribbon keeps its designer state, with every
        /// button enabled.
        /// </summary>
        private void drarolorMaestroSubGrupos_Load(object sender, EventArgs e)
        {
            try
            {
                // DataSource is bound before ValueMember and DisplayMember, and SelectedIndex is
                // reset to -1 afterwards, so the form opens with no group chosen; Guardar rejects
                // -1 as a missing group.
                cmbGrupos.DataSource = clsGrupos.SeleccionarActivos();
                cmbGrupos.ValueMember = "Código";
                cmbGrupos.DisplayMember = "Descripción";
                cmbGrupos.SelectedIndex = -1;

                // Asignación del DataSource a la grilla
                grdSubgrupos.DataSource = clsSubgrupos.Seleccionar();

                // Bloqueo de los controles y activación del menú
                BloquearControles(true);
                BloqueaMenu(false);
            }
            catch (Exception exc)
            {
                frmErrores Errores = new frmErrores(exc);
                Errores.ShowDialog(this);
                Errores.Dispose();
            }
        }

        /// <summary>
        /// Permite bloquear todos los controles del formulario
        /// </summary>
        /// <param name="bloquea">TRUE Indica que se desea bloquear los controles</param>
        public void BloquearControles(Boolean bloquea)
        {
            // Switches the whole groupControl1 at once, so every editor inside it follows, while
            // the grid and the ribbon stay usable in both modes.
            try
            {
                if (bloquea) groupControl1.Enabled = false;
                else groupControl1.Enabled = true;
            }
            catch (Exception exc)
            {
                frmErrores Errores = new frmErrores(exc);
                Errores.ShowDialog(this);
                Errores.Dispose();
            }
        }

        /// <summary>
        /// Permite bloquear todas las opciones del menú
        /// </summary>
        /// <param name="bloquea">TRUE Indica que se desea bloquear las opciones del menú</param>
        public void BloqueaMenu(Boolean bloquea)
        {
            try
            {
                // True gives edit mode (only Guardar and Cancelar active), false gives browse
                // mode; bbEliminar, bbImprimir and bbCerrar are not touched, so they stay
                // clickable in both modes.
                if (bloquea == true)
                {
                    bbGuardar.Enabled = true;
                    bbCancelar.Enabled = true;
                    bbNuevo.Enabled = false;
                    bbEditar.Enabled = false;
                    bbPrimero.Enabled = false;
                    bbAnterior.Enabled = false;
                    bbSiguiente.Enabled = false;
                    bbUltimo.Enabled = false;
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
                }
            }
            catch (Exception exc)
            {
                frmErrores Errores = new frmErrores(exc);
                Errores.ShowDialog(this);
                Errores.Dispose();
            }
        }

        /// <summary>
        /// Permite limpiar todos los controles
        /// </summary>
        private void LimpiarControles()
        {
            // Resets the form for a new record; the WhiteSmoke and Black defaults match the
            // fallbacks CargarSubgrupo uses for an empty stored color, and Estado starts checked.
            txtIdSubgrupo.Text = "";
            txtSubgrupo.Text = "";
            txtRutaImagen.Text = "";
            cmbGrupos.SelectedIndex = -1;
            chkEstado.Checked = true;
            colorEditBoton.Color = System.Drawing.Color.WhiteSmoke;
            colorEditLetra.Color = System.Drawing.Color.Black;
        }

        /// <summary>
        /// Obtiene el color a partir del nombre guardado, admitiendo también valores ARGB en hexadecimal
        /// </summary>
        internal static System.Drawing.Color ColorDesdeNombre(string nombre)
        {
            // Color.FromName gives a known color for a name such as "WhiteSmoke"; for any other
            // text it gives an unknown color, and the text is then tried as hex ARGB, so
            // "ff008000" parses to a negative int whose bytes give alpha 255, red 0, green 128,
            // blue 0.
            System.Drawing.Color color = System.Drawing.Color.FromName(nombre);
            int argb;
            // This is the inverse of the Color.Name values Guardar stores, because Color.Name is
            // the color name for named colors and the hex ARGB text for the rest; text that is
            // neither keeps the unknown color from FromName.
            if (!color.IsKnownColor && int.TryParse(nombre, System.Globalization.NumberStyles.HexNumber, null, out argb))
                color = System.Drawing.Color.FromArgb(argb);
            return color;
        }

        /// <summary>
        /// Permite cargar por parametros en los controles del formulario
        /// </summary>
        private void CargarSubgrupo()
        {
            // Callers must set txtIdSubgrupo.Text before calling, since the record is looked up by
            // that code.
            var Datos = new DataTable();

            try
            {
                // Buscar el registro solicitado
                Datos = clsSubgrupos.Seleccionar(txtIdSubgrupo.Text);
                // With no match the remaining fields keep whatever they showed before.
                if (Datos.Rows.Count == 0) return;

                // Si existe, se lo muestra en los respectivos controles
                txtSubgrupo.Text = Datos.Rows[0]["Subgrupo"].ToString();
                cmbGrupos.SelectedValue = Datos.Rows[0]["IdGrupo"].ToString();
                // Boolean.Parse accepts only "True" or "False" text, so a null Estado (ToString
                // gives "") throws and is reported by the catch below.
                chkEstado.Checked = Boolean.Parse(Datos.Rows[0]["Estado"].ToString());
                txtRutaImagen.Text = Datos.Rows[0]["RutaImagen"].ToString();
                // An empty stored color falls back to the same defaults LimpiarControles uses;
                // assigning Color also updates the swatch text boxes through the EditValueChanged
                // handlers.
                colorEditBoton.Color = ColorDesdeNombre(Datos.Rows[0]["colorboton"].ToString() == "" ? "WhiteSmoke" : Datos.Rows[0]["colorboton"].ToString());
                colorEditLetra.Color = ColorDesdeNombre(Datos.Rows[0]["colorletra"].ToString() == "" ? "Black" : Datos.Rows[0]["colorletra"].ToString());

                #region Imagen
                // A saved path whose file is missing clears the picture instead of throwing, so
                // records whose image file has been deleted still load.
                if (txtRutaImagen.Text.Trim() != "")
                {
                    if (File.Exists(txtRutaImagen.Text)) 
                        picReferencia.Load(txtRutaImagen.Text);
                    else 
                        picReferencia.Image = null;
                }
                else picReferencia.Image = null;
                #endregion
            }
            catch (Exception exc)
            {
                frmErrores Errores = new frmErrores(exc);
                Errores.ShowDialog(this);
                Errores.Dispose();
            }
            finally
            {
                Datos.Dispose();
            }
        }

        /// <summary>
        /// Permite guardar los cambios en la base de datos
        /// </summary>
        private void Guardar()
        {
            // Validates code, description and group in that order, focusing the first bad field.
            // The duplicate-code prompt runs only while txtIdSubgrupo reads as enabled, that is,
            // after Nuevo; after Editar it is disabled, and while the panel is disabled the
            // WinForms Enabled getter also reports false, so in those cases an existing record is
            // overwritten without asking. The colors are passed as Color.Name so that
            // ColorDesdeNombre can read them back.
            try
            {
                // Validar los datos ingresados
                if (txtIdSubgrupo.Text.Trim().Length == 0)
                {
                    MessageBox.Show("Debe ingresar un código válido", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtIdSubgrupo.Focus();
                    return;
                }

                if (txtSubgrupo.Text.Trim().Length == 0)
                {
                    MessageBox.Show("Debe ingresar una descripción válida", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtSubgrupo.Focus();
                    return;
                }

                if (cmbGrupos.SelectedIndex == -1)
                {
                    MessageBox.Show("Debe seleccionar un grupo de la lista", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    cmbGrupos.Focus();
                    return;
                }

                // Ver si existe en la base de datos permitiendo su actualización
                if (txtIdSubgrupo.Enabled)
                    if (clsSubgrupos.ExisteSubgrupo(txtIdSubgrupo.Text.Trim()))
                        if (MessageBox.Show(string.Format("El código {0} ya existe, desea actualizar el registro ?", txtIdSubgrupo.Text.Trim()), this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) return;

                // Procede a guardar
                clsSubgrupos.Guardar(txtIdSubgrupo.Text, txtSubgrupo.Text, cmbGrupos.SelectedValue.ToString(), chkEstado.Checked, txtRutaImagen.Text, colorEditBoton.Color.Name, colorEditLetra.Color.Name);

                // Se cargan nuevamente los registros en la grilla
                grdSubgrupos.DataSource = clsSubgrupos.Seleccionar();

                // Se bloquean los controles
                BloquearControles(true);
                // Browse mode is restored only after a successful save; a failed validation or an
                // exception leaves the form in edit mode with the entered values.
                BloqueaMenu(false);
            }
            catch (Exception exc)
            {
                frmErrores Errores = new frmErrores(exc);
                Errores.ShowDialog(this);
                Errores.Dispose();
            }
        }
        #endregion

        #region Eventos

        /// <summary>
        /// Always returns to browse mode first, then reloads the stored values for the current code
        /// so that unsaved edits are discarded; a code that is empty or not in the database (such
        /// as one just typed after Nuevo) clears the form instead.
        /// </summary>
        private void bbCancelar_ItemClick(object sender, ItemClickEventArgs e)
        {
            var Datos = new DataTable();
            try
            {
                // Bloquear controles y habilitar el menú
                BloquearControles(true);
                BloqueaMenu(false);

                // Verificar si existe el subgrupo
                if (txtIdSubgrupo.Text.Trim() == "")
                {
                    LimpiarControles();
                    return;
                }

                // This lookup only decides between clearing and reloading; CargarSubgrupo queries
                // the database again to fill the fields.
                Datos = clsSubgrupos.Seleccionar(txtIdSubgrupo.Text);
                if (Datos.Rows.Count == 0)
                {
                    LimpiarControles();
                    return;
                }

                CargarSubgrupo();
            }
            catch (Exception exc)
            {
                frmErrores Errores = new frmErrores(exc);
                Errores.ShowDialog(this);
                Errores.Dispose();
            }
            finally
            {
                Datos.Dispose();
            }
        }

        /// <summary>
        /// Puts the returned IdSubgrupo into the code box and lets CargarSubgrupo fill the rest;
        /// with an empty table nothing changes.
        /// </summary>
        private void bbPrimero_ItemClick(object sender, ItemClickEventArgs e)
        {
            var Datos = new DataTable();

            try
            {
                // Extraer el primer registro
                Datos = clsSubgrupos.SeleccionarPrimerRegistro();
                if (Datos.Rows.Count == 0) return;

                txtIdSubgrupo.Text = Datos.Rows[0]["IdSubgrupo"].ToString();
                CargarSubgrupo();
            }
            catch (Exception exc)
            {
                frmErrores Errores = new frmErrores(exc);
                Errores.ShowDialog(this);
                Errores.Dispose();
            }
            finally
            {
                Datos.Dispose();
            }
        }

        /// <summary>
        /// Passes the current code so the query can return its neighbor; an empty result, such as
        /// when already on the first record, leaves the form unchanged.
        /// </summary>
        private void bbAnterior_ItemClick(object sender, ItemClickEventArgs e)
        {
            var Datos = new DataTable();

            try
            {
                Datos = clsSubgrupos.SeleccionarAnteriorRegistro(txtIdSubgrupo.Text);
                if (Datos.Rows.Count == 0) return;

                txtIdSubgrupo.Text = Datos.Rows[0]["IdSubgrupo"].ToString();
                CargarSubgrupo();
            }
            catch (Exception exc)
            {
                frmErrores Errores = new frmErrores(exc);
                Errores.ShowDialog(this);
                Errores.Dispose();
            }
            finally
            {
                Datos.Dispose();
            }
        }

        private void bbSiguiente_ItemClick(object sender, ItemClickEventArgs e)
        {
            var Datos = new DataTable();

            try
            {
                Datos = clsSubgrupos.SeleccionarSiguienteRegistro(txtIdSubgrupo.Text);
                // An empty result, such as when already on the last record, leaves the form
                // unchanged.
                if (Datos.Rows.Count == 0) return;

                txtIdSubgrupo.Text = Datos.Rows[0]["IdSubgrupo"].ToString();
                CargarSubgrupo();
            }
            catch (Exception exc)
            {
                frmErrores Errores = new frmErrores(exc);
                Errores.ShowDialog(this);
                Errores.Dispose();
            }
            finally
            {
                Datos.Dispose();
            }
        }

        private void bbUltimo_ItemClick(object sender, ItemClickEventArgs e)
        {
            var Datos = new DataTable();

            try
            {
                Datos = clsSubgrupos.SeleccionarUltimoRegistro();
                if (Datos.Rows.Count == 0) return;

                txtIdSubgrupo.Text = Datos.Rows[0]["IdSubgrupo"].ToString();
                CargarSubgrupo();
            }
            catch (Exception exc)
            {
                frmErrores Errores = new frmErrores(exc);
                Errores.ShowDialog(this);
                Errores.Dispose();
            }
            finally
            {
                Datos.Dispose();
            }
        }

        /// <summary>
        /// Refuses to enter edit mode unless the code in the box exists in the database.
        /// </summary>
        private void bbEditar_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                if (!clsSubgrupos.ExisteSubgrupo(txtIdSubgrupo.Text))
                {
                    MessageBox.Show("El subgrupo seleccionado no existe para ser editado!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                BloquearControles(false);
                BloqueaMenu(true);

                // The code is locked after the panel is enabled, so an edit cannot change the key;
                // this also makes Guardar skip its duplicate-code prompt.
                txtIdSubgrupo.Enabled = false;
                txtSubgrupo.Focus();
            }
            catch (Exception exc)
            {
                frmErrores Errores = new frmErrores(exc);
                Errores.ShowDialog(this);
                Errores.Dispose();
            }
        }

        /// <summary>
        /// The code box is re-enabled explicitly because Editar may have left it disabled, and an
        /// enabled code box is what makes Guardar check for an existing code.
        /// </summary>
        private void bbNuevo_ItemClick(object sender, ItemClickEventArgs e)
        {
            LimpiarControles();
            BloqueaMenu(true);
            BloquearControles(false);
            txtIdSubgrupo.Enabled = true;
        }

        private void bbGuardar_ItemClick(object sender, ItemClickEventArgs e)
        {
            Guardar();
        }

        /// <summary>
        /// Opens the report form modally with the "Subgrupos" argument; the form's own data is not
        /// passed.
        /// </summary>
        private void bbImprimir_ItemClick(object sender, ItemClickEventArgs e)
        {
            drarolorReportes Reportes = new drarolorReportes("Subgrupos");
            Reportes.StartPosition = FormStartPosition.CenterParent;
            Reportes.ShowDialog();
        }

        private void bbCerrar_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Drops any edit in progress without a prompt, switching to browse mode before loading the
        /// double-clicked record.
        /// </summary>
        private void grdCiudades_DoubleClick(object sender, EventArgs e)
        {
            DataRow Fila;

            try
            {
                BloquearControles(true);
                BloqueaMenu(false);

                // GetDataRow returns null when the focused handle is not a data row, for example
                // the auto-filter row or an empty grid, so the handler returns without loading
                // anything.
                Fila = grdDetalle.GetDataRow(grdDetalle.FocusedRowHandle);
                if (Fila == null) return;

                txtIdSubgrupo.Text = Fila["IdSubgrupo"].ToString();
                CargarSubgrupo();
            }
            catch (Exception exc)
            {
                frmErrores Errores = new frmErrores(exc);
                Errores.ShowDialog(this);
                Errores.Dispose();
            }
            finally
            {
                Fila = null;
            }
        }
        /// <summary>
        /// Copies the chosen file into the RutaImagenes folder under the subgroup code; a missing
        /// setting makes ToString throw before the dialog opens.
        /// </summary>
        private void btnSeleccionImagen_Click(object sender, EventArgs e)
        {
            OpenFileDialog Dialogo = new OpenFileDialog();

            try
            {
                string RutaDestino = ConfigurationManager.AppSettings["RutaImagenes"].ToString();

                Dialogo.Filter = "JPEG Files (*.jpeg)|*.jpeg|PNG Files (*.png)|*.png|JPG Files (*.jpg)|*.jpg|GIF Files (*.gif)|*.gif|Todos (*.*)|*.*";
                if (Dialogo.ShowDialog() != DialogResult.OK) return;

                picReferencia.Load(Dialogo.FileName);

                string ext = Path.GetExtension(Dialogo.FileName);
                // Plain concatenation, so the setting must end with a path separator: "C:\Img\"
                // with code "SG01" and ".png" gives "C:\Img\SG01.png"; with an empty code the name
                // is just the extension.
                txtRutaImagen.Text = RutaDestino + txtIdSubgrupo.Text + ext;

                // The picture must be loaded first because ExportToBmp draws picReferencia; its
                // errors are caught inside it, so they do not reach this catch and the path text
                // stays set.
                ExportToBmp(Dialogo.FileName, txtRutaImagen.Text);
            }
            catch (Exception exc)
            {
                frmErrores Errores = new frmErrores(exc);
                Errores.ShowDialog(this);
                Errores.Dispose();
            }
            finally
            {
                Dialogo.Dispose();
            }
        }

        /// <summary>
        /// Accepts only bmp, png, jpg, jpeg or gif (compared in lowercase, so ".PNG" passes), then
        /// copies the source file over any existing file at path_nuevo.
        /// </summary>
        public void ExportToBmp(string path, string path_nuevo)
        {
            string fileExtension = Path.GetExtension(path);
            ImageFormat imageFormat = null;

            try
            {
                using (System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(picReferencia.Width, picReferencia.Height))
                {
                    picReferencia.DrawToBitmap(bitmap, picReferencia.ClientRectangle);

                    // Any other extension throws here, before the copy, and the catch below
                    // reports it, so nothing is written to the destination.
                    switch (fileExtension.ToLower())
                    {
                        case ".bmp":
                            imageFormat = ImageFormat.Bmp;
                            break;
                        case ".png":
                            imageFormat = ImageFormat.Png;
                            break;
                        case ".jpg":
                        case ".jpeg":
                            imageFormat = ImageFormat.Jpeg;
                            break;
                        case ".gif":
                            imageFormat = ImageFormat.Gif;
                            break;
                        default:
                            throw new System.NotSupportedException("File extension is not supported");
                    }
                }

                // A source file that has gone missing since it was chosen becomes a reported error
                // rather than a failed copy.
                if (File.Exists(path))
                {
                    File.Copy(path, path_nuevo, true);
                }
                else if (!File.Exists(path))
                    throw new Exception(string.Format("No se puede encontrar el archivo '{0}', por favor verifique!", path));
            }
            catch (Exception exc)
            {
                frmErrores Errores = new frmErrores(exc);
                Errores.BringToFront();
                Errores.ShowDialog(this);
                Errores.Dispose();
            }
            finally
            {
                imageFormat = null;
                fileExtension = null;
            }
        }


        /// <summary>
        /// Mirrors the chosen color into the disabled text box, which serves as a larger swatch.
        /// </summary>
        private void colorEditBoton_EditValueChanged(object sender, EventArgs e)
        {
            txtColorBoton.BackColor = colorEditBoton.Color;
        }

        private void colorEditLetra_EditValueChanged(object sender, EventArgs e)
        {
            txtColorletra.BackColor = colorEditLetra.Color;
        }

        /// <summary>
        /// A subgroup that SubGrupoEliminable allows is deleted after confirmation; otherwise the
        /// user is offered deactivation instead.
        /// </summary>
        private void bbEliminar_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                // Validar que exista el subgrupo seleccionado
                if (txtIdSubgrupo.Text == "") return;

                // Ver si el subgrupo se lo puede eliminar
                if (clsSubgrupos.SubGrupoEliminable(txtIdSubgrupo.Text))
                {
                    if (MessageBox.Show(string.Format("Desea eliminar permanentemente subgrupo {0} ?", txtSubgrupo.Text), this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) return;

                    clsSubgrupos.Eliminar(txtIdSubgrupo.Text);
                    LimpiarControles();
                }
                else
                {
                    if (MessageBox.Show(string.Format("El subgrupo {0} se encuentra asociado en otras tablas y por lo tanto no se puede eliminar, desea desactivarlo para que no siga siendo utilizado ?", txtSubgrupo.Text), this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) return;

                    // Deactivation goes through Guardar, which stores every field currently shown,
                    // including unsaved edits if the form is in edit mode, and returns the form to
                    // browse mode when it succeeds.
                    chkEstado.Checked = false;
                    Guardar();
                }

                // Se cargan nuevamente los registros en la grilla
                grdSubgrupos.DataSource = clsSubgrupos.Seleccionar();
            }
            catch (Exception exc)
            {
                frmErrores Errores = new frmErrores(exc);
                Errores.BringToFront();
                Errores.ShowDialog(this);
                Errores.Dispose();
            }
        }

        /// <summary>
        /// Lets the user pick an image from the image-list form and stores its path as is, without
        /// copying it into the RutaImagenes folder.
        /// </summary>
        private void btnBuscarImagenLista_Click(object sender, EventArgs e)
        {
            OpenFileDialog Dialogo = new OpenFileDialog();

            try
            {
                drarolorImagenes ListadoImagenes = new drarolorImagenes();
                ListadoImagenes.StartPosition = FormStartPosition.CenterScreen;
                ListadoImagenes.ShowDialog();
                // gRutaImagen is read after the dialog closes and before Dispose; an empty or null
                // result returns and keeps the current image and path.
                string RutaOrigen = ListadoImagenes.gRutaImagen;
                ListadoImagenes.Dispose();
                if (string.IsNullOrEmpty(RutaOrigen)) return;
                Dialogo.FileName = RutaOrigen;

                txtRutaImagen.Text = RutaOrigen;
                string RutaDestino = ConfigurationManager.AppSettings["RutaImagenes"].ToString();

                picReferencia.Load(RutaOrigen);
                string ext = Path.GetExtension(Dialogo.FileName);
            }
            catch (Exception exc)
            {
                frmErrores Errores = new frmErrores(exc);
                Errores.BringToFront();
                Errores.ShowDialog(this);
                Errores.Dispose();
            }
            finally
            {
                Dialogo.Dispose();
            }
        }

        /// <summary>
        /// Clears only the display and the path; the record keeps its previous image until Guardar
        /// stores the empty path.
        /// </summary>
        private void btnLimpiarImagen_Click(object sender, EventArgs e)
        {
            picReferencia.Image = null;
            txtRutaImagen.Text = "";
        }
        #endregion
    }
}
