/*
 * Extends the reference master form with image saving, Excel import, report and help launchers,
 * and the editing of three child lists for the current reference: its composite ingredients, its
 * barcodes and its inventory components. The reference id in txtIdReferencia is the key that ties
 * these together; image file names, ingredient lookups and barcode saves and deletions all use it.
 * Ingredient and component edits only change the DataTables bound to grdCompuestos and
 * grdComponentes, while each barcode is written or deleted through clsReferencias as soon as its
 * row is validated or removed. Most handlers catch every exception and show it in a modal
 * frmErrores window, so failures end the current step without closing the form.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using SELRAZO.ReglasNegocio;
using System.Configuration;
using System.Drawing.Imaging;
using System.Data.OleDb;
using ExcelDataReader;

namespace SELRAZO.Formularios
{
    public partial class drarolorMaestroReferencias : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        #region Métodos Mios

        #region Sobre Imagen

        /// <summary>
        /// Copies the chosen image into the images folder under the name of the current reference
        /// id. It returns without any message when clsReferencias.ExisteReferenciaPOS rejects the
        /// id.
        /// </summary>
        private void ProcesarImagenLocal(string rutaArchivoSeleccionado)
        {
            try
            {
                if (!clsReferencias.ExisteReferenciaPOS(txtIdReferencia.Text))
                    return;

                // Generar ruta de destino
                string rutaImagenes = ConfigurationManager.AppSettings["RutaImagenes"]?.ToString();

                // A missing or empty RutaImagenes setting falls back to an Imagenes folder under
                // the application base directory. That default already ends in a separator, so the
                // file name can be appended directly.
                if (string.IsNullOrEmpty(rutaImagenes))
                {
                    // Ruta por defecto si no está configurada
                    rutaImagenes = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"Imagenes\");
                }

                // Asegurarse de que el directorio exista
                if (!Directory.Exists(rutaImagenes))
                {
                    // CreateDirectory also creates any missing parent folders, so a nested
                    // configured path works on the first save.
                    Directory.CreateDirectory(rutaImagenes);
                }

                // Extensión del archivo seleccionado
                string extension = Path.GetExtension(rutaArchivoSeleccionado);

                // Nombre y ruta final con el ID de referencia
                txtRutaImagen.Text = rutaImagenes + txtIdReferencia.Text + extension;

                // The target is the folder, then the id, then the source extension: id A100 with a
                // source file photo.JPG becomes Imagenes\A100.JPG. The same text stays in
                // txtRutaImagen, so the form keeps the saved path.
                ExportToBmp(rutaArchivoSeleccionado, txtRutaImagen.Text);

                // This log line goes to standard output, which a WinForms process does not show
                // unless a console or debugger is attached.
                Console.WriteLine($"[LOCAL] Imagen guardada para {txtIdReferencia.Text}: {txtRutaImagen.Text}");

                MessageBox.Show($"Imagen guardada localmente\n\nRuta: {txtRutaImagen.Text}",
                    "Guardado Local",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                frmErrores frmError = new frmErrores(ex);
                frmError.BringToFront();
                frmError.ShowDialog();
                frmError.Dispose();
            }
        }

        /// <summary>
        /// Validates the source extension, then copies the source file over path_nuevo, replacing
        /// any file already there. Errors are shown in frmErrores inside this method and are not
        /// thrown back to the caller.
        /// </summary>
        public void ExportToBmp(string path, string path_nuevo)
        {
            // Get the file extension from the file path
            string fileExtension = Path.GetExtension(path);

            // Determine the ImageFormat based on the file extension
            ImageFormat fileFormatImage = null;

            try
            {
                // Renders the picture box as it is currently shown into a bitmap of the control's
                // size. The using block disposes that bitmap before the copy.
                using (Bitmap bitmap = new Bitmap(picReferencia.Width, picReferencia.Height))
                {
                    picReferencia.DrawToBitmap(bitmap, picReferencia.ClientRectangle);

                    // The match ignores case, so .PNG and .png are treated the same. Any extension
                    // not listed, or a path with no extension, throws NotSupportedException before
                    // the copy, so no file is written.
                    switch (fileExtension.ToLower())
                    {
                        case ".bmp":
                            fileFormatImage = ImageFormat.Bmp;
                            break;
                        case ".png":
                            fileFormatImage = ImageFormat.Png;
                            break;
                        case ".jpeg":
                        case ".jpg":
                            fileFormatImage = ImageFormat.Jpeg;
                            break;
                        case ".gif":
                            fileFormatImage = ImageFormat.Gif;
                            break;
                        default:
                            throw new NotSupportedException("File extension is not supported");
                    }
                }

                // Check if the file exists before copying
                if (File.Exists(path))
                {
                    // Passing true to overwrite replaces an earlier image for the same reference
                    // instead of throwing because the file exists.
                    File.Copy(path, path_nuevo, true);
                }
                else if (!File.Exists(path))
                {
                    // A source that has gone missing becomes an exception, which the catch below
                    // reports like any other error.
                    throw new Exception($"No se puede encontrar el archivo '{path}', por favor verifique!");
                }
            }
            catch (Exception ex)
            {
                frmErrores frmError = new frmErrores(ex);
                frmError.BringToFront();
                frmError.ShowDialog(this);
                frmError.Dispose();
            }
            finally
            {
                // Clearing these locals in finally has no effect on the caller; both go out of
                // scope when the method returns.
                fileFormatImage = null;
                fileExtension = null;
            }
        }

        #endregion //Sobre Imagen

        #region Importación

        /// <summary>
        /// Lets the user pick an Excel workbook and passes its path to
        /// clsReferencias.ImportarReferencias. The success message and the control and menu state
        /// changes happen only when the import returns without throwing.
        /// </summary>
        private void bbImportarReferencias_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            OpenFileDialog ofdArchivo = new OpenFileDialog();

            try
            {
                ofdArchivo.Filter = "Excel Worksheets|*.xls;*.xlsx";

                // Cancel ends the handler here, and the finally block still disposes the dialog.
                if (ofdArchivo.ShowDialog() == DialogResult.Cancel) return;

                clsReferencias.ImportarReferencias(ofdArchivo.FileName);

                // The message uses the form caption as its title, as the other prompts on this
                // form do.
                MessageBox.Show("El proceso de importación fue completado exitosamente!", Text, MessageBoxButtons.OK, MessageBoxIcon.Information);

                BloquearControles(true);
                BloqueaMenu(false);
            }
            catch (Exception ex)
            {
                frmErrores frmError = new frmErrores(ex);
                frmError.BringToFront();
                frmError.ShowDialog(this);
                frmError.Dispose();
            }
            finally
            {
                ofdArchivo.Dispose();
            }
        }

        #endregion //Importación

        #region Reportes

        private void bbImprimir_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // "Referencias" selects which report drarolorReportes opens.
            drarolorReportes oForm = new drarolorReportes("Referencias");
            oForm.StartPosition = FormStartPosition.CenterParent;
            // ShowDialog blocks until the report window closes. The window is not disposed here.
            oForm.ShowDialog();
        }

        #endregion //Reportes

        #region Encabezado de Formulario

        private void bbAyuda_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // The help window receives the form's Tag as its key. Tag must be set: a null Tag
            // throws here, and this handler has no catch. The window is shown modeless, so the
            // user can keep working on this form.
            drarolorCapacitacion frm = new drarolorCapacitacion(Tag.ToString());
            frm.Show();
        }

        private void bbCerrar_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            Close();
        }

        #endregion //Encabezado de Formulario

        #region Referencias Compuestas

        /// <summary>
        /// Validates and writes one ingredient row into the DataTable behind grdCompuestos, and
        /// returns true when the row was written. An empty txtID means a new row. A filled txtID,
        /// set by double-clicking a grid row, means that existing row is overwritten.
        /// </summary>
        private bool AgregarCompuesto()
        {
            DataTable dtCompuestos = new DataTable();
            DataTable dtReferencia = new DataTable();
            DataRow dr;

            try
            {
                // The parent reference must already exist before any ingredient can be attached to
                // it. On failure the ingredient code is cleared and focus goes back to the parent
                // id.
                if (!clsReferencias.ExisteReferencia(txtIdReferencia.Text))
                {
                    MessageBox.Show("Debe crear primero el producto compuesto para poder agregarle la materia prima, verifique de nuevo!", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtIdReferencia.Focus();
                    txtIdRefCompuesto.Text = "";
                    return false;
                }
                else if (!(clsReferencias.ExisteReferencia(txtIdRefCompuesto.Text)))
                {
                    MessageBox.Show("El código del producto que compone al compuesto no existe, verifique de nuevo!", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }

                // The grid's DataSource is expected to be a DataTable. The cast throws if it is
                // anything else, and the catch turns that into a false result.
                dtCompuestos = (DataTable)(grdCompuestos.DataSource);

                if (txtID.Text.Trim() == "")
                {
                    // Only new rows are checked for duplicates. When a row is edited it may keep
                    // its own IdReferencia, so that check is skipped.
                    for (int i = 0; i < dtCompuestos.Rows.Count; i++)
                    {
                        if (dtCompuestos.Rows[i]["IdReferencia"].ToString() == txtIdRefCompuesto.Text.Trim())
                        {
                            MessageBox.Show("El producto ya fue ingresado, verifique de nuevo!", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            txtIdRefCompuesto.Focus();
                            return false;
                        }
                    }

                    dr = dtCompuestos.NewRow();
                }
                else dr = dtCompuestos.Select($"ID='{txtID.Text}'")[0];

                // The ingredient's name, unit and group are copied from the master record rather
                // than from the form. If the record is not found, false is returned without a
                // message.
                dtReferencia = clsReferencias.Seleccionar(txtIdRefCompuesto.Text);

                if (dtReferencia.Rows.Count == 0) return false;

                dr["IdReferencia"] = txtIdRefCompuesto.Text;
                dr["Referencia"] = dtReferencia.Rows[0]["Referencia"];
                dr["IdUnidad"] = dtReferencia.Rows[0]["IdUnidad"];
                dr["Grupo"] = dtReferencia.Rows[0]["IdGrupo"];
                // The quantity is rounded to four decimals: 2.123456 is stored as 2.1235. A
                // non-numeric editor value makes decimal.Parse throw, and the catch handles it.
                dr["Cantidad"] = Math.Round(decimal.Parse(txtCantidadRef.EditValue.ToString()), 4);

                if (txtID.Text.Trim() == "")
                {
                    // New rows get a local key: an underscore plus the first 24 hex digits of a
                    // fresh GUID, 25 characters in all. The leading underscore tells these keys
                    // apart at a glance, and the key is what btnEliminar and the editing path look
                    // rows up by.
                    dr["ID"] = "_" + Guid.NewGuid().ToString("N").Substring(0, 24);
                    dtCompuestos.Rows.Add(dr);
                }
                // Assigning the same table back to DataSource rebinds the grid so the added or
                // edited row shows up.
                grdCompuestos.DataSource = dtCompuestos;

                return true;
            }
            catch (Exception ex)
            {
                frmErrores frmError = new frmErrores(ex);
                frmError.BringToFront();
                frmError.ShowDialog(this);
                frmError.Dispose();
                return false;
            }
            finally
            {
                dtCompuestos.Dispose();
                dtReferencia.Dispose();
                dr = null;
            }
        }

        /// <summary>
        /// Looks up the code in txtIdRefCompuesto and puts its name into
        /// txtDescripcionRefCompuesto. Returns false and clears the name, with a warning, when no
        /// reference matches. Both the Enter key and the Leave handlers depend on this true or
        /// false result.
        /// </summary>
        private bool CargarInfoReferenciaCompuesto()
        {
            DataTable dt = new DataTable();

            try
            {
                dt = clsReferencias.Seleccionar(txtIdRefCompuesto.Text);

                if (dt.Rows.Count == 0)
                {
                    MessageBox.Show("La referencia ingresada no existe, por favor verifique!", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtDescripcionRefCompuesto.Text = "";
                    return false;
                }

                txtDescripcionRefCompuesto.Text = dt.Rows[0]["Referencia"].ToString();
                return true;
            }
            catch (Exception ex)
            {
                frmErrores frmError = new frmErrores(ex);
                frmError.BringToFront();
                frmError.ShowDialog(this);
                frmError.Dispose();
                return false;
            }
            finally
            {
                dt.Dispose();
            }
        }

        /// <summary>
        /// Only Enter is handled. An empty code opens a search dialog; a typed code is checked
        /// directly. Success moves focus to the quantity field, and failure resets the quantity to
        /// 0.
        /// </summary>
        private void txtIdRefCompuesto_KeyDown(object sender, KeyEventArgs e)
        {
            DataRow dr;
            try
            {
                var keyCode = e.KeyData;

                switch (keyCode)
                {
                    case Keys.Return:
                        if (txtIdRefCompuesto.Text.Trim() == "")
                        {
                            // The search runs over the "referenciacompuestos" list and is given
                            // the parent reference id as a third argument.
                            drarolorBusqueda frmB = new drarolorBusqueda("referenciacompuestos", "Producto Compuesto: Búsqueda de referencias", txtIdReferencia.Text);
                            frmB.ShowDialog();

                            // A null selection means the dialog closed without a choice, so the
                            // fields are reset and the user stays on the code field.
                            dr = frmB.drRegistroSeleccionado;

                            if (dr == null)
                            {
                                txtIdRefCompuesto.Text = "";
                                txtDescripcionRefCompuesto.Text = "";
                                txtCantidadRef.Text = "0";
                                txtIdRefCompuesto.Focus();
                                return;
                            }
                            else
                            {
                                txtIdRefCompuesto.Text = dr["IdReferencia"].ToString();
                                txtDescripcionRefCompuesto.Text = dr["Referencia"].ToString();
                                // Runs the lookup again after the dialog, so the name shown is the
                                // one stored in the master record.
                                CargarInfoReferenciaCompuesto();
                                txtCantidadRef.Focus();
                            }
                        }
                        else
                        {
                            if (!CargarInfoReferenciaCompuesto())
                            {
                                txtIdRefCompuesto.Focus();
                                txtDescripcionRefCompuesto.Text = "";
                                txtCantidadRef.Text = "0";
                                return;
                            }
                            else
                                txtCantidadRef.Focus();
                            
                        }
                        // Every other key falls through with no action, so normal typing in the
                        // field is unaffected.
                        break;
                }
            }
            catch (Exception ex)
            {
                frmErrores frmError = new frmErrores(ex);
                frmError.BringToFront();
                frmError.ShowDialog(this);
                frmError.Dispose();
            }
            finally
            {
                dr = null;
            }
        }

        /// <summary>
        /// Checks, in order, that the product is marked as composite, that an ingredient code is
        /// present and that the quantity is not zero. Only then does it call AgregarCompuesto. A
        /// negative quantity gets past this handler; only the Enter-key check in txtCantidadRef
        /// rejects values below zero.
        /// </summary>
        private void btnAgregar_Click(object sender, EventArgs e)
        {
            try
            {
                if (!chkCompuesto.Checked) {
                    MessageBox.Show("El producto no esta marcado como compuesto, por favor verifique!", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtIdRefCompuesto.Focus();
                    return;
                }

                // An empty code returns silently, with no warning, unlike the other two checks.
                if (txtIdRefCompuesto.Text == "") return;

                // A non-numeric quantity makes decimal.Parse throw here. The catch reports it
                // instead of showing the zero-quantity warning.
                if (decimal.Parse(txtCantidadRef.EditValue.ToString()) == 0)
                {
                    MessageBox.Show("La cantidad ingresada no puede ser igual a cero, verifique de nuevo!", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtCantidadRef.Focus();
                    return;
                }

                // The editors are cleared whatever AgregarCompuesto returns. Clearing txtID also
                // switches the next add back to new-row mode.
                AgregarCompuesto();
                txtIdRefCompuesto.Text = "";
                txtDescripcionRefCompuesto.Text = "";
                txtCantidadRef.Text = "0";
                txtID.Text = "";
                txtIdRefCompuesto.Focus();
            }
            catch (Exception ex)
            {
                frmErrores frmError = new frmErrores(ex);
                frmError.BringToFront();
                frmError.ShowDialog(this);
                frmError.Dispose();
            }
        }

        /// <summary>
        /// Removes the ingredient whose key is in txtID. That key is set only by double-clicking a
        /// grid row, so with no row picked the handler just returns focus to the code field.
        /// </summary>
        private void btnEliminar_Click(object sender, EventArgs e)
        {
            DataTable dt = new DataTable();
            DataRow dr;

            try
            {
                if (txtID.Text.Trim() == "")
                {
                    txtIdRefCompuesto.Focus();
                    return;
                }

                dt = (DataTable)(grdCompuestos.DataSource);
                // Indexing [0] throws when no row matches, and the catch reports it. The null
                // check below therefore only guards against a null row object.
                dr = dt.Select($"ID='{txtID.Text}'")[0];

                if (dr == null) return;

                if (MessageBox.Show($"¿Desea quitar permanentemente el item '{dr["Referencia"]}' de la lista?", Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) return;

                // A row added in this session is in the Added state. Delete detaches it at once,
                // so the state is no longer Deleted and AcceptChanges is skipped. A row loaded as
                // Unchanged is only marked Deleted, and AcceptChanges then removes it from the
                // table, so nothing is left pending for it.
                dr.Delete();
                if (dr.RowState == DataRowState.Deleted) dr.AcceptChanges();

                txtIdRefCompuesto.Text = "";
                txtDescripcionRefCompuesto.Text = "";
                txtCantidadRef.Text = "0";
                txtID.Text = "";
                txtIdRefCompuesto.Focus();
            }
            catch (Exception ex)
            {
                frmErrores frmError = new frmErrores(ex);
                frmError.BringToFront();
                frmError.ShowDialog(this);
                frmError.Dispose();
            }
            finally
            {
                dt.Dispose();
                dr = null;
            }
        }

        /// <summary>
        /// Loads the focused ingredient row, including its key, into the editors, so the next
        /// btnAgregar click overwrites that row instead of adding one. The handler does nothing
        /// while bbGuardar is disabled, so rows can only be picked while the record is being
        /// edited.
        /// </summary>
        private void grdCompuestos_DoubleClick(object sender, EventArgs e)
        {
            DataRow dr;

            try
            {
                if (vwCompuestos.RowCount <= 0) return;

                if (!bbGuardar.Enabled) return;

                dr = vwCompuestos.GetDataRow(vwCompuestos.FocusedRowHandle);

                if (dr == null) return;

                txtID.Text = dr["ID"].ToString();
                txtIdRefCompuesto.Text = dr["IdReferencia"].ToString();
                txtDescripcionRefCompuesto.Text = dr["Referencia"].ToString();
                txtCantidadRef.Text = dr["Cantidad"].ToString();
            }
            catch (Exception ex)
            {
                frmErrores frmError = new frmErrores(ex);
                frmError.BringToFront();
                frmError.ShowDialog(this);
                frmError.Dispose();
            }
            finally
            {
                dr = null;
            }
        }

        /// <summary>
        /// Checks the ingredient code whenever focus leaves its field, so a code typed without
        /// pressing Enter is still checked. If the lookup fails, the code is cleared and focus is
        /// pulled back.
        /// </summary>
        private void txtIdRefCompuesto_Leave(object sender, EventArgs e)
        {
            try
            {
                if (txtIdRefCompuesto.Text == "") return;

                if (!CargarInfoReferenciaCompuesto())
                {
                    txtIdRefCompuesto.Focus();
                    txtIdRefCompuesto.Text = "";
                    return;
                }
            }
            catch (Exception ex)
            {
                frmErrores frmError = new frmErrores(ex);
                frmError.BringToFront();
                frmError.ShowDialog(this);
                frmError.Dispose();
            }
        }

        /// <summary>
        /// Leaving the quantity field always moves focus to the add button, whatever key or click
        /// caused the leave.
        /// </summary>
        private void txtCantidadRef_Leave(object sender, EventArgs e)
        {
            btnAgregar.Focus();
        }

        /// <summary>
        /// Runs only for Enter. Any other key returns at once and is left to the editor.
        /// </summary>
        private void txtCantidadRef_KeyDown(object sender, KeyEventArgs e)
        {
            var keyCode = e.KeyData;
            if (keyCode != Keys.Return) return;

            // The quantity is only checked when Enter is pressed. It must be greater than zero;
            // an empty or non-numeric value gets the same warning.
            decimal nCantidad;
            if (!decimal.TryParse(Convert.ToString(txtCantidadRef.EditValue), out nCantidad) || nCantidad <= 0)
            {
                MessageBox.Show("La cantidad ingresada debe ser mayor a cero, verifique de nuevo!", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtCantidadRef.Focus();
                return;
            }
            else
                btnAgregar.Focus();
        }

        #endregion //Referencias Compuestas

        #region Formulario Hijos

        /// <summary>
        /// Opens the group master starting at the currently selected group, then reloads the group
        /// list so new or renamed groups appear in the combo. The combo is reloaded even when the
        /// group window was not shown because General.ValidaFormAbierto returned true. It is not
        /// reloaded when the permission check fails.
        /// </summary>
        private void btnActualizarGrupo_Click(object sender, EventArgs e)
        {
            try
            {
                string vId = "";

                // vId stays empty when nothing is selected, and the group form is then opened
                // without a starting group.
                if (cmbIdGrupo.SelectedValue != null) vId = cmbIdGrupo.SelectedValue.ToString();

                drarolorMaestroGrupos frm = new drarolorMaestroGrupos(vId);

                if (!General.ValidarPermisosFormulario(frm))
                {
                    // The form was built only to check permissions. It is disposed when access is
                    // denied because it will never be shown.
                    frm.Dispose();
                    return;
                }

                if (!General.ValidaFormAbierto(frm))
                {
                    frm.StartPosition = FormStartPosition.CenterScreen;
                    frm.ShowDialog();
                }

                //Carga de información cmbGrupo
                cmbIdGrupo.DataSource = clsGrupos.SeleccionarActivos();
                // ValueMember and DisplayMember name columns of the table that
                // clsGrupos.SeleccionarActivos returns. They must match those column names
                // exactly, accents included.
                cmbIdGrupo.ValueMember = "Código";
                cmbIdGrupo.DisplayMember = "Descripción";
                // Clearing the index first means the final selection depends only on vId after the
                // reload, not on whatever row binding selected by default.
                cmbIdGrupo.SelectedIndex = -1;
                cmbIdGrupo.SelectedValue = vId;
            }
            catch (Exception ex)
            {
                frmErrores frmError = new frmErrores(ex);
                frmError.BringToFront();
                frmError.ShowDialog(this);
                frmError.Dispose();
            }
        }

        /// <summary>
        /// Copies the text of the focused cell as displayed, not its raw value, for Ctrl+C. Marking
        /// the key handled stops the grid's own copy from also running. An empty cell leaves the
        /// clipboard as it was.
        /// </summary>
        private void grdReferencias_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Control && e.KeyCode == Keys.C)
            {
                string cTexto = vwReferencias.GetFocusedDisplayText();
                if (!string.IsNullOrEmpty(cTexto))
                    Clipboard.SetText(cTexto);
                e.Handled = true;
            }
        }

        #endregion //Formulario Hijos

        #endregion //Métodos Mios

        #region Métodos del Formulario

        /// <summary>
        /// The ingredient layout group is enabled only while the product is marked as composite.
        /// btnAgregar checks the same box before it adds any ingredient.
        /// </summary>
        private void chkCompuesto_CheckedChanged(object sender, System.EventArgs e)
        {
            if (chkCompuesto.Checked)
                lyCompuestos.Enabled = true;
            else
                lyCompuestos.Enabled = false;
        }
        #endregion

        #region Fase 3 (ene/2022) - Códigos de barra producto

        /// <summary>
        /// Gives immediate warnings while a barcode cell is being edited. It does not undo the
        /// value; rejecting the row is left to vwBarCode_ValidateRow.
        /// </summary>
        private void vwBarCode_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            DataRow dr;

            try
            {
                // PostEditor commits the value still held in the active editor, so the row read
                // next already holds the edited barcode.
                vwBarCode.PostEditor();
                dr = vwBarCode.GetDataRow(vwBarCode.FocusedRowHandle);

                switch (e.Column.Name.ToLower())
                {
                    case "colbarcode":
                        if (dr == null) return;

                        if(e.Value.ToString().Trim() == "")
                        {
                            MessageBox.Show("Debe ingresar un código de barras valido!", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }

                        // A barcode may not equal any reference code, because the same text could
                        // then resolve to two different products.
                        if (clsReferencias.ExisteReferencia(e.Value.ToString().Trim()))
                        {
                            MessageBox.Show("El código de barras ingresado existe como referencia, por favor verifique!", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }

                        if (clsReferencias.ExisteCodigoBarra(e.Value.ToString().Trim()))
                        {
                            MessageBox.Show("El código de barras ingresado ya existe con esta referencia, por favor verifique!", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }

                        break;
                }
            }
            catch (Exception ex)
            {
                frmErrores frmError = new frmErrores(ex);
                frmError.BringToFront();
                frmError.ShowDialog(this);
                frmError.Dispose();
            }
            finally
            {
                dr = null;
            }
        }

        /// <summary>
        /// Accepts a barcode row only after four checks, in this order: the barcode is not empty,
        /// it is not a reference code, it is not already stored as a barcode, and it is not
        /// repeated in another grid row. Then it saves the barcode right away under the current
        /// reference id. Setting e.Valid to false keeps the grid from accepting the row, and each
        /// rejected barcode is cleared so the user has to type it again.
        /// </summary>
        private void vwBarCode_ValidateRow(object sender, DevExpress.XtraGrid.Views.Base.ValidateRowEventArgs e)
        {
            DataRow dr;
            DataTable dt = new DataTable();

            try
            {
                dr = vwBarCode.GetDataRow(vwBarCode.FocusedRowHandle);

                if (dr == null) return;

                // An empty barcode is rejected with no message. Only e.Valid reports the failure
                // here.
                if(dr["Barcode"].ToString() == "")
                {
                    e.Valid = false;
                    return;
                }

                if (clsReferencias.ExisteReferencia(dr["Barcode"].ToString().Trim()))
                {
                    MessageBox.Show("El código de barras ingresado existe como referencia, por favor verifique!", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);

                    dr["Barcode"] = "";
                    e.Valid = false;
                    return;
                }

                if (clsReferencias.ExisteCodigoBarra(dr["Barcode"].ToString().Trim()))
                {
                    MessageBox.Show("El código de barras ingresado ya existe con esta referencia, por favor verifique!", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dr["Barcode"] = "";
                    e.Valid = false;
                    return;
                }

   
                // The duplicate check within the grid runs after the database checks.
                // ReferenceEquals skips the row being validated, so it does not count as its own
                // duplicate; for example, typing 7701 into two rows rejects the second.
                dt = (DataTable)(grdBarCode.DataSource);

                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    if (!ReferenceEquals(dt.Rows[i], dr) && dr["Barcode"].ToString().Trim() == dt.Rows[i]["Barcode"].ToString().Trim())
                    {
                        MessageBox.Show("El código de barras ingresado ya existe, por favor verifique!", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        dr["Barcode"] = "";
                        e.Valid = false;
                        return;
                    }
                }

                // The save happens during validation, before the grid commits the row. An empty
                // string back from GuardarCodigoBarra is treated as a failed save, and the row is
                // kept invalid.
                string resMensajeGuardar = clsReferencias.GuardarCodigoBarra(txtIdReferencia.Text, dr["Barcode"].ToString().Trim());

                if(resMensajeGuardar == "")
                {
                    e.Valid = false;
                    return;
                }

                // After a successful save, focus moves back to the first visible column, ready for
                // the next barcode.
                vwBarCode.FocusedColumn = vwBarCode.VisibleColumns[0];
            }
            catch (Exception ex)
            {
                frmErrores frmError = new frmErrores(ex);
                frmError.BringToFront();
                frmError.ShowDialog(this);
                frmError.Dispose();
            }
            finally
            {
                dr = null;
                dt.Dispose();
            }
        }

        /// <summary>
        /// The Delete key removes the focused barcode. No other key is handled here.
        /// </summary>
        private void vwBarCode_KeyDown(object sender, KeyEventArgs e)
        {
            if(e.KeyCode == Keys.Delete)
            {
                eliminarbarcode();
            }
        }

        /// <summary>
        /// Deletes the focused barcode from the database through clsReferencias first, then removes
        /// its row from the grid's table. AcceptChanges leaves no pending deletion behind in the
        /// local table, since the database call has already run.
        /// </summary>
        private void eliminarbarcode()
        {
            DataRow dr;
            DataTable dt = new DataTable();

            try
            {
                dr = vwBarCode.GetDataRow(vwBarCode.FocusedRowHandle);

                if (dr == null) return;

                if (MessageBox.Show($"¿Esta seguro de eliminar el registro {dr["BarCode"].ToString()} ?", Text,
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) return;
                // The database delete uses the current reference id together with the barcode text
                // exactly as stored in the row.
                string resMensaje = clsReferencias.EliminarBarcodePresentacion(txtIdReferencia.Text, dr["Barcode"].ToString());
                dt = grdBarCode.DataSource as DataTable;
                // Rows.Remove takes the row out of the table at once instead of marking it
                // Deleted.
                dt.Rows.Remove(dr);             
                dt.AcceptChanges();
            }
            catch (Exception ex)
            {
                frmErrores frmError = new frmErrores(ex);
                frmError.BringToFront();
                frmError.ShowDialog(this);
                frmError.Dispose();
            }
            finally
            {
                dt.Dispose();
                dr = null;
            }
        }
        #endregion
            #region Fase 3 (may/2022) - Componentes de inventario

        /// <summary>
        /// Handles edits to the component id cell. Typing "+" opens a reference search and puts the
        /// chosen id in the cell. The id is then checked and the row's fields are filled in by
        /// CargarInfoReferencia.
        /// </summary>
        private void vwComponentes_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            try
            {
                switch (e.Column.Name.ToLower())
                {
                    case "colidcomponente":
                        // The row is taken from the event's row handle here. CargarInfoReferencia
                        // reads the focused row instead; the two are the same while the user edits
                        // the focused row.
                        DataRow dr = vwComponentes.GetDataRow(e.RowHandle);

                        if (e.Value.ToString() == "+")
                        {
                            // The search uses the "referenciafacturacionbodega" list and passes
                            // two empty filter arguments.
                            drarolorBusqueda frm = new drarolorBusqueda("referenciafacturacionbodega", "Componentes de Inventario: Búsqueda de referencias", "", "");
                            frm.ShowDialog();
                            DataRow drSelecReferencia = frm.drRegistroSeleccionado;
                            frm.Dispose();

                            if (drSelecReferencia == null)
                            {
                                // Cancelling the search clears the cell and skips the lookup, so
                                // no name or default values are written.
                                dr["idcomponente"] = "";
                                return;
                            }

                            dr["idcomponente"] = drSelecReferencia["IdReferencia"];
                        }
                        if (!CargarInfoReferencia()) return;

                        break;
                }

            }
            catch (Exception ex)
            {
                frmErrores frmError = new frmErrores(ex);
                frmError.BringToFront();
                frmError.ShowDialog(this);
                frmError.Dispose();
            }
        }

        /// <summary>
        /// Looks up the focused component row's id in the reference master. It rejects unknown or
        /// inactive references by clearing the id and name. Otherwise it fills in the name and
        /// resets quantity, value, obligatorio, estado and nivel to their defaults. Those defaults
        /// replace any values already in the row, every time the id is changed.
        /// </summary>
        private bool CargarInfoReferencia()
        {
            DataRow dr;
            DataTable dt = new DataTable();
            DataTable dtU = new DataTable();

            try
            {
                // PostEditor commits the cell still being edited, so the id read from the row is
                // the one just typed.
                vwComponentes.PostEditor();
                dr = vwComponentes.GetDataRow(vwComponentes.FocusedRowHandle);

                if (dr == null) return false;

                dt = clsReferencias.Seleccionar(dr["idcomponente"].ToString());

                if (dt.Rows.Count == 0)
                {
                    MessageBox.Show("La referencia ingresada no existe, por favor verifique!", Text,
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dr["idcomponente"] = "";
                    dr["componente"] = "";
                    return false;
                }

                // Estado is read as text and passed to bool.Parse, so it must be "True" or "False"
                // in any letter case. Any other text throws, and the catch returns false.
                if (!bool.Parse(dt.Rows[0]["Estado"].ToString()))
                {
                    MessageBox.Show("La referencia ingresada se encuentra inactiva, por favor verifique!", Text,
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dr["idcomponente"] = "";
                    dr["componente"] = "";
                    return false;
                }

                dr["componente"] = dt.Rows[0]["Referencia"].ToString();

                // Defaults for a new component: quantity 1, value 0, not obligatory, active and
                // level 1.
                dr["cantidad"] = decimal.Parse("1");
                dr["valor"] = decimal.Parse("0");
                dr["obligatorio"] = false;
                dr["estado"] = true;
                dr["nivel"] = decimal.Parse("1");

                return true;
            }
            catch (Exception ex)
            {
                frmErrores frmError = new frmErrores(ex);
                frmError.BringToFront();
                frmError.ShowDialog(this);
                frmError.Dispose();
                return false;
            }
            finally
            {
                dt.Dispose();
                dr = null;
                dtU.Dispose();
            }
        }

        /// <summary>
        /// The Delete key removes the focused component row from the grid's table only. No database
        /// call is made here, unlike eliminarbarcode.
        /// </summary>
        private void vwComponentes_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Delete)
                {
                    DataRow dr; DataTable dt = new DataTable();

                    // UpdateCurrentRow commits pending edits to the focused row before it is read,
                    // so the confirmation shows the current component name.
                    vwComponentes.UpdateCurrentRow();
                    dr = vwComponentes.GetDataRow(vwComponentes.FocusedRowHandle);

                    if (dr == null) return;

                    if (MessageBox.Show($"¿Esta seguro de eliminar el registro {dr["componente"].ToString()} ?", Text,
                            MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) return;

                    dt = grdComponentes.DataSource as DataTable;
                    // Rows.Remove drops the row at once, and AcceptChanges clears any pending
                    // changes left on the table.
                    dt.Rows.Remove(dr);
                    dt.AcceptChanges();
                    dt.Dispose();
                    dr = null;
                }
            }
            catch (Exception ex)
            {
                frmErrores frmError = new frmErrores(ex);
                frmError.BringToFront();
                frmError.ShowDialog(this);
                frmError.Dispose();
            }
            finally
            {
            }

        }
        #endregion
    }
}
