/*
 * Code-behind for a ribbon form that maintains product references. Its handlers load a reference
 * by navigation or from a search grid, switch the form into edit mode, attach an image, import
 * references from Excel, and maintain two grids: composite components and barcodes. The current
 * reference key lives in txtIdReferencia, and most handlers read it to decide which record to act
 * on. In the components grid, txtID holds the ID of the row picked by double-click; when it is
 * empty, the next add creates a new row, and when set, the add overwrites that row. Barcodes are
 * checked and saved to the database one row at a time as each grid row is validated. Every handler
 * catches its own exceptions and shows them in a modal frmErrores dialog, so errors never reach
 * the caller.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Drawing;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraLayout;
using DevExpress.LookAndFeel;
using System.Configuration;
using SELRAZO.ReglasNegocio;
using System.Collections.Generic;
using DevExpress.XtraGrid.Views.Base;

namespace SELRAZO.Formularios
{
    public partial class drarolorMaestroReferenciasCorta : RibbonForm
    {
        private void bbUltimo_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            DataTable odtReferencia = new DataTable();

            try
            {
                // Reads the last reference in the table and loads it. An empty result leaves the
                // form unchanged.
                odtReferencia = clsReferencias.SeleccionarUltimoRegistro();

                if (odtReferencia.Rows.Count == 0)
                    return;

                // The key is written to the textbox first because CargarReferencia is called
                // without arguments and takes its key from txtIdReferencia.
                txtIdReferencia.Text = odtReferencia.Rows[0]["IdReferencia"].ToString();
                CargarReferencia();
            }
            catch (Exception errores)
            {
                frmErrores frm = new frmErrores(errores);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
            finally
            {
                // Runs on every exit path, including the early return for an empty result.
                odtReferencia.Dispose();
            }
        }

        private void bbEditar_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {

                // Editing is allowed only for a key that already exists in the database, not for
                // one merely typed into the box.
                if (!clsReferencias.ExisteReferencia(txtIdReferencia.Text))
                {
                    MessageBox.Show("No se ha cargado ninguna referencia para ser editada, por favor verifique!", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                BloquearControles(false);
                BloqueaMenu(true);
                // Clearing documentonuevo and locking the key field marks this as an update of an
                // existing reference rather than a new document.
                documentonuevo = false;
                txtIdReferencia.Enabled = false;

                txtDescripcion.Focus();

                // Inventory quantity is zeroed and disabled in edit mode, so it cannot be changed
                // from this path.
                txtCantidadInventario.EditValue = 0;
                txtCantidadInventario.Enabled = false;

                // The components section follows the composite checkbox, the same rule
                // chkCompuesto_CheckedChanged applies when the box is toggled.
                if (chkCompuesto.Checked)
                    lyCompuestos.Enabled = true;
                else
                    lyCompuestos.Enabled = false;

                grdBarCode.Enabled = true;

            }
            catch (Exception errores)
            {
                frmErrores frm = new frmErrores(errores);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }


        }

        private void grdReferencias_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                // RowCount guards against a double-click on an empty grid, where there is no
                // focused data row to read.
                if (vwReferencias.RowCount > 0)
                {
                    DataRow fila = vwReferencias.GetDataRow(vwReferencias.FocusedRowHandle);
                    txtIdReferencia.Text = fila["IdReferencia"].ToString();
                    CargarReferencia();
                    // The search popup closes only after the reference has loaded; an exception
                    // skips this, so the popup stays open.
                    popupGridBusqueda.HidePopup();
                }
            }
            catch (Exception errores)
            {
                frmErrores frm = new frmErrores(errores);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
            finally
            {
            }
        }      

        private void vwReferencias_ColumnFilterChanged(object sender, EventArgs e)
        {
            string cFiltro;
            try
            {
            }
            catch (Exception errores)
            {
                frmErrores frm = new frmErrores(errores);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
        }

        private void bbProveedores_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // The dialog is built before validation and receives the key as it stands; the finally
            // block disposes it even when the existence check returns early.
            drarolorMaestroReferenciasProveedor frm = new drarolorMaestroReferenciasProveedor(txtIdReferencia.Text);
            try
            {

                if (!clsReferencias.ExisteReferencia(txtIdReferencia.Text))
                {
                    MessageBox.Show("Debe seleccionar una referencia que exista", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                frm.StartPosition = FormStartPosition.CenterScreen;
                frm.ShowDialog();


            }
            catch (Exception errores)
            {
                frmErrores frmmostrarErrores = new frmErrores(errores);
                frmmostrarErrores.BringToFront();
                frmmostrarErrores.ShowDialog(this);
                frmmostrarErrores.Dispose();
            }
            finally
            {
                frm.Dispose();
            }
        }

        private void btnSeleccionImagen_Click(object sender, EventArgs e)
        {
            OpenFileDialog fdImagen = new OpenFileDialog();
            try
            {

                // Images are attached only when the key exists as a POS reference; otherwise the
                // handler returns without any message.
                if (!clsReferencias.ExisteReferenciaPOS(txtIdReferencia.Text))
                    return;

                // The target path is built by plain concatenation, so the RutaImagenes setting
                // must end with a path separator.
                string cRutaImagenes = ConfigurationManager.AppSettings["RutaImagenes"].ToString();

                fdImagen.Filter = "JPEG Files (*.jpeg)|*.jpeg|PNG Files (*.png)|*.png|JPG Files (*.jpg)|*.jpg|GIF Files (*.gif)|*.gif|Todos (*.*)|*.*";

                if (fdImagen.ShowDialog() != DialogResult.OK)
                    return;

                // The picture box is loaded before ExportToBmp runs, because ExportToBmp renders
                // picReferencia into a bitmap.
                picReferencia.Load(fdImagen.FileName);
                string ext = System.IO.Path.GetExtension(fdImagen.FileName);
                // The stored name is the reference key plus the source extension; for key A100 and
                // file foto.png the result is RutaImagenes followed by A100.png.
                txtRutaImagen.Text = cRutaImagenes + txtIdReferencia.Text + ext;
                // ExportToBmp reports its own errors, so a failed copy still leaves the new path
                // in txtRutaImagen.
                ExportToBmp(fdImagen.FileName, txtRutaImagen.Text);
            }
            catch (Exception errores)
            {
                frmErrores frm = new frmErrores(errores);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
            finally
            {
                fdImagen.Dispose();
            }
        }

        /// <summary>
        /// Copies the picked file to path_nuevo, overwriting any file there. The extension switch
        /// acts as a gate: only bmp, png, jpeg, jpg and gif are copied. Errors are shown here and
        /// not rethrown.
        /// </summary>
        public void ExportToBmp(String path, String path_nuevo)
        {
            string extension = System.IO.Path.GetExtension(path);
            System.Drawing.Imaging.ImageFormat format = null;

            try
            {
                // The bitmap matches the picture box size and holds what the control currently
                // shows; the using block frees it before the copy starts.
                using (Bitmap bitmap = new Bitmap(picReferencia.Width, picReferencia.Height))
                {
                    picReferencia.DrawToBitmap(bitmap, picReferencia.ClientRectangle);

                    // ToLower makes the check case-insensitive, so .PNG and .png are treated the
                    // same.
                    switch (extension.ToLower())
                    {
                        case ".bmp":
                            format = System.Drawing.Imaging.ImageFormat.Bmp;
                            break;
                        case ".png":
                            format = System.Drawing.Imaging.ImageFormat.Png;
                            break;
                        case ".jpeg":
                        case ".jpg":
                            format = System.Drawing.Imaging.ImageFormat.Jpeg;
                            break;
                        case ".gif":
                            format = System.Drawing.Imaging.ImageFormat.Gif;
                            break;
                        default:
                            throw new NotSupportedException("File extension is not supported");
                    }
                }

                // The existence check runs after the format switch, so an unsupported extension is
                // reported before a missing file.
                if (System.IO.File.Exists(path))
                {
                    System.IO.File.Copy(path, path_nuevo, true);
                }
                else if (!System.IO.File.Exists(path))
                    throw new Exception(string.Format("No se puede encontrar el archivo '{0}', por favor verifique!", path));
            }
            catch (Exception errores)
            {
                frmErrores frmmostrarErrores = new frmErrores(errores);
                frmmostrarErrores.BringToFront();
                frmmostrarErrores.ShowDialog(this);
                frmmostrarErrores.Dispose();
            }
            finally
            {
                format = null;
                extension = null;
            }
        }

        private void bbImportarReferencias_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            OpenFileDialog fdImportar = new OpenFileDialog();
            try
            {
                fdImportar.Filter = "Excel Worksheets|*.xls;*.xlsx";

                // Only Cancel aborts. Any other dialog result goes on to import the selected file
                // name.
                if (fdImportar.ShowDialog() == DialogResult.Cancel)
                    return;

                //* Importar datos
                clsReferencias.ImportarReferencias(fdImportar.FileName);
                MessageBox.Show("El proceso de importación fue completado exitosamente!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);

                // After a successful import the controls and menu return to their locked browse
                // state.
                BloquearControles(true);
                BloqueaMenu(false);

            }
            catch (Exception errores)
            {
                frmErrores frm = new frmErrores(errores);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
            finally
            {
                fdImportar.Dispose();
            }
        }

        private void bbImprimir_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            drarolorReportes frmReporteReferencias = new drarolorReportes("Referencias");
            frmReporteReferencias.StartPosition = FormStartPosition.CenterParent;
            frmReporteReferencias.ShowDialog();
        }

        private void bbAyuda_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Tag must be set on the form before this runs; a null Tag makes ToString throw here,
            // outside any try block.
            drarolorCapacitacion frmCapacitacion = new drarolorCapacitacion(Tag.ToString());
            frmCapacitacion.Show();
        }

        private void bbCerrar_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.Close();
        }

        //* Funciones para cargar compuestos
        private bool AgregarCompuesto()
        {
            DataTable dtIdReferencia = new DataTable();
            DataTable dtCompuesto = new DataTable();
            DataRow fila;


            try
            {
                // The parent reference must already be saved, because components are attached to
                // an existing key.
                if (!clsReferencias.ExisteReferencia(txtIdReferencia.Text))
                {
                    MessageBox.Show("Debe crear primero el producto compuesto para poder agregarle la materia prima, verifique de nuevo!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtIdReferencia.Focus();
                    txtIdRefCompuesto.Text = "";
                    return false;
                }

                if (!clsReferencias.ExisteReferencia(txtIdRefCompuesto.Text))
                {
                    MessageBox.Show("El código del producto que compone al compuesto no existe, verifique de nuevo!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }

                // The grid's DataSource is the same DataTable the grid shows, so the rows added or
                // changed below appear in the grid directly.
                dtIdReferencia = (DataTable)grdCompuestos.DataSource;

                //* Si es un registro nuevo revisa que no exista el producto en el grid. Si la ID esta en blanco es un registro nuevo
                if (txtID.Text.Trim()== "")
                {
                    // Duplicate detection compares IdReferencia against every grid row and runs
                    // only for new rows, not when updating an existing one.
                    for (int i = 0; i < dtIdReferencia.Rows.Count; i++)
                    {
                        if (dtIdReferencia.Rows[i]["IdReferencia"].ToString() == txtIdRefCompuesto.Text.Trim())
                        {
                            MessageBox.Show("El producto ya fue ingresado, verifique de nuevo!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            txtIdRefCompuesto.Focus();
                            return false;
                        }
                    }

                    fila = dtIdReferencia.NewRow();
                }
                else
                    fila = dtIdReferencia.Select(string.Format("ID='{0}'", txtID.Text))[0];
                
                dtCompuesto = clsReferencias.Seleccionar(txtIdRefCompuesto.Text);

                // A component that Seleccionar cannot find leaves the row untouched and adds
                // nothing.
                if (dtCompuesto.Rows.Count == 0)
                    return false;

                //* Guarda los datos en una fila.
                fila["IdReferencia"] = txtIdRefCompuesto.Text;
                // Description, unit and group are copied from the component's master record; only
                // the quantity comes from the form.
                fila["Referencia"] = dtCompuesto.Rows[0]["Referencia"];
                fila["IdUnidad"] = dtCompuesto.Rows[0]["IdUnidad"];
                fila["Grupo"] = dtCompuesto.Rows[0]["IdGrupo"];
                fila["Cantidad"] = txtCantidadRef.EditValue;

                if (txtID.Text.Trim() == "")
                {
                    // New rows get a temporary ID of an underscore plus the first 24 of the GUID's
                    // 32 hex digits, for example _3f2504e04f8941d39a0c0305, which is 25
                    // characters. Rows being updated keep their ID.
                    fila["ID"] = "_" + System.Guid.NewGuid().ToString("N").Substring(0, 24);
                    dtIdReferencia.Rows.Add(fila);
                }

                //* Carga el grid.
                grdCompuestos.DataSource = dtIdReferencia;

                return true;
            }
            catch (Exception errores)
            {
                frmErrores frmmostrarErrores = new frmErrores(errores);
                frmmostrarErrores.BringToFront();
                frmmostrarErrores.ShowDialog(this);
                frmmostrarErrores.Dispose();
                return false;
            }
            finally
            {
                dtIdReferencia.Dispose();
                dtCompuesto.Dispose();
                fila = null;
            }

        }

        /// <summary>
        /// Looks up the code in txtIdRefCompuesto and shows its description. Returns true only when
        /// a row is found; on a miss it clears the description and warns the user.
        /// </summary>
        private bool CargarInfoReferenciaCompuesto()
        {
            DataTable dtReferencia = new DataTable();
            try
            {

                dtReferencia = clsReferencias.Seleccionar(txtIdRefCompuesto.Text);

                if (dtReferencia.Rows.Count == 0)
                {
                    MessageBox.Show("La referencia ingresada no existe, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtDescripcionRefCompuesto.Text = "";
                    return false;
                }

                txtDescripcionRefCompuesto.Text = dtReferencia.Rows[0]["Referencia"].ToString();
                return true;
            }
            catch (Exception errores)
            {
                frmErrores frmMostrarError = new frmErrores(errores);
                frmMostrarError.BringToFront();
                frmMostrarError.ShowDialog(this);
                frmMostrarError.Dispose();
                return false;
            }
            finally
            {
                dtReferencia.Dispose();
            }
        }

        private void txtIdRefCompuesto_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            DataRow fila = null;
            try
            {
                Keys key = e.KeyData;

                // KeyData includes modifiers, so only a plain Enter matches; Shift+Enter and other
                // keys are ignored.
                switch (key)
                {
                    case Keys.Enter:
                        // An empty code opens the composite search dialog, filtered by the current
                        // parent reference, instead of looking up a typed code.
                        if (txtIdRefCompuesto.Text.Trim() == "")
                        {
                            
                            drarolorBusqueda frm = new drarolorBusqueda("referenciacompuestos", "Producto Compuesto: Búsqueda de referencias", txtIdReferencia.Text);
                            frm.ShowDialog();
                            //* Verifica que exista referencia seleccionada
                            fila = frm.drRegistroSeleccionado;

                            // Closing the search without a choice resets code, description and
                            // quantity so no partial entry remains.
                            if (fila == null)
                            {
                                txtIdRefCompuesto.Text = "";
                                txtDescripcionRefCompuesto.Text = "";
                                txtCantidadRef.Text = "0";
                                txtIdRefCompuesto.Focus();
                                return;
                            }

                            //* Establece los valores.
                            txtIdRefCompuesto.Text = fila["IdReferencia"].ToString();
                            txtDescripcionRefCompuesto.Text = fila["Referencia"].ToString();
                            
                            // The lookup repeats after a pick so the description comes from the
                            // master record, the same source AgregarCompuesto uses.
                            CargarInfoReferenciaCompuesto();
                            txtCantidadRef.Focus();
                            return;
                        }

                        // With a typed code, a failed lookup keeps focus on the code box; a
                        // successful one moves the user on to the quantity.
                        if (!CargarInfoReferenciaCompuesto())
                        {
                            txtIdRefCompuesto.Focus();
                            txtDescripcionRefCompuesto.Text = "";
                            txtCantidadRef.Text = "0";
                            return;
                        }

                        txtCantidadRef.Focus();
                        break;
                }
            }
            catch (Exception errores)
            {
                frmErrores frmMostrarError = new frmErrores(errores);
                frmMostrarError.BringToFront();
                frmMostrarError.ShowDialog(this);
                frmMostrarError.Dispose();
            }
            finally
            {
                fila = null;
            }
        }

        private void btnAgregar_Click(object sender, EventArgs e)
        {
            try
            {
                //* Si el producto no es compuesto no permite agregar compuestos.
                if (!chkCompuesto.Checked)
                {
                    MessageBox.Show("El producto no esta marcado como compuesto, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtIdRefCompuesto.Focus();
                    return;
                }
                // An empty code returns without a message, so pressing Agregar on a blank line
                // does nothing.
                if (txtIdRefCompuesto.Text == "")
                    return;

                // Only exactly zero is rejected here. A negative value passes this check, while
                // txtCantidadRef_KeyDown rejects anything at or below zero. A non-numeric value
                // makes Parse throw into the catch block.
                if (decimal.Parse(txtCantidadRef.EditValue.ToString()) == 0)
                {
                    MessageBox.Show("La cantidad ingresada no puede ser igual a cero, verifique de nuevo!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtCantidadRef.Focus();
                    return;
                }

                // The return value is ignored, so the fields below are cleared whether the add
                // succeeded or not.
                AgregarCompuesto();

                //* Limpia las cajas de texto.
                txtIdRefCompuesto.Text = "";
                txtDescripcionRefCompuesto.Text = "";
                txtCantidadRef.Text = "0";
                // Clearing txtID returns the editor to new-row mode for the next add.
                txtID.Text = "";

                txtIdRefCompuesto.Focus();
            }
            catch (Exception errores)
            {
                frmErrores frmMostrarError = new frmErrores(errores);
                frmMostrarError.BringToFront();
                frmMostrarError.ShowDialog(this);
                frmMostrarError.Dispose();
            }
        }

        //* Funciones de referencias compuestos.
        private void btnEliminar_Click(object sender, EventArgs e)
        {
            DataTable dtIdReferencia = new DataTable();
            DataRow fila;

            try
            {
                //* Verifica que el grid se encuentre seleccionado
                if (txtID.Text.Trim() == "")
                {
                    txtIdRefCompuesto.Focus();
                    return;
                }

                dtIdReferencia = (DataTable)grdCompuestos.DataSource;

                //* Verifica que exista alguna fila seleccionada.
                fila = dtIdReferencia.Select(string.Format("ID='{0}'", txtID.Text))[0];

                if (fila == null)
                    return;

                if (MessageBox.Show(string.Format("¿Desea quitar permanentemente el item '{0}' de la lista?", fila["Referencia"]), this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    return;

                // An unsaved row that is deleted becomes Detached, while a loaded row becomes
                // Deleted. Accepting the change then removes the row from the table, so no row
                // marked Deleted remains.
                fila.Delete();
                if (fila.RowState == DataRowState.Deleted)
                    fila.AcceptChanges();

                //* Limpia las cajas de texto.
                txtIdRefCompuesto.Text = "";
                txtDescripcionRefCompuesto.Text = "";
                txtCantidadRef.Text = "0";
                txtID.Text = "";

                txtIdRefCompuesto.Focus();
            }
            catch (Exception errores)
            {
                frmErrores frmMostrarError = new frmErrores(errores);
                frmMostrarError.BringToFront();
                frmMostrarError.ShowDialog(this);
                frmMostrarError.Dispose();
            }
            finally
            {
                dtIdReferencia.Dispose();
                fila = null;
            }
        }

        private void grdCompuestos_DoubleClick(object sender, EventArgs e)
        {
            DataRow fila;
            try
            {
                // Rows can be picked only while bbGuardar is enabled, so browsing the grid does
                // not fill the editor.
                if (vwCompuestos.RowCount > 0 && bbGuardar.Enabled == true)
                {
                    fila = vwCompuestos.GetDataRow(vwCompuestos.FocusedRowHandle);
                    
                    if (fila == null)
                        return;

                    // Setting txtID here switches AgregarCompuesto to update mode and enables
                    // btnEliminar for this row.
                    txtID.Text = fila["ID"].ToString();
                    txtIdRefCompuesto.Text = fila["IdReferencia"].ToString();
                    txtDescripcionRefCompuesto.Text = fila["Referencia"].ToString();
                    txtCantidadRef.Text = fila["Cantidad"].ToString();
                }
            }
            catch (Exception errores)
            {
                frmErrores frmMostrarError = new frmErrores(errores);
                frmMostrarError.BringToFront();
                frmMostrarError.ShowDialog(this);
                frmMostrarError.Dispose();
            }
            finally
            {
                fila = null;
            }
        }

        private void txtIdRefCompuesto_Leave(object sender, EventArgs e)
        {
            try
            {

                // An empty box is left alone, so tabbing through a blank line does not trigger a
                // lookup warning.
                if (txtIdRefCompuesto.Text == "")
                    return;

                // CargarInfoReferenciaCompuesto has already warned the user; this clears the
                // invalid code and keeps focus on it.
                if (!CargarInfoReferenciaCompuesto())
                {
                    txtIdRefCompuesto.Focus();
                    txtIdRefCompuesto.Text = "";
                    return;
                }
               
            }
            catch (Exception errores)
            {
                frmErrores frmMostrarError = new frmErrores(errores);
                frmMostrarError.BringToFront();
                frmMostrarError.ShowDialog(this);
                frmMostrarError.Dispose();
            }

        }

        private void txtCantidadRef_Leave(object sender, EventArgs e)
        {
            // Leaving the quantity box in any way moves focus to btnAgregar, so the next Enter or
            // Space adds the line.
            btnAgregar.Focus();
        }

        private void txtCantidadRef_KeyDown(object sender, KeyEventArgs e)
        {
            Keys key = e.KeyData;

            if (key != Keys.Enter)
                return;

            decimal nCantidad;
            // Convert.ToString turns a null EditValue into an empty string, which fails TryParse
            // and shows the warning. For example, "0" and "-2" are rejected and "3" moves on.
            if (!decimal.TryParse(Convert.ToString(txtCantidadRef.EditValue), out nCantidad) || nCantidad <= 0)
            {
                MessageBox.Show("La cantidad ingresada debe ser mayor a cero, verifique de nuevo!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtCantidadRef.Focus();
            }
            else
                btnAgregar.Focus();
        }

        private void btnActualizarGrupo_Click(object sender, EventArgs e)
        {
            try
            {

                string CodigoSeleccionado = "";

                // The current group is remembered so it can be reselected after the combo is
                // reloaded below.
                if (cmbIdGrupo.SelectedValue != null)
                    CodigoSeleccionado = cmbIdGrupo.SelectedValue.ToString();

                //Instanciamos el formulario de Grupos
                drarolorMaestroGrupos frm = new drarolorMaestroGrupos(CodigoSeleccionado);
                //Hay que obtener los permisos que tiene el usuario actual para este formulario
                if (!SELRAZO.ReglasNegocio.General.ValidarPermisosFormulario(frm))
                {
                    frm.Dispose();
                    return;
                }
                //Si el formulario no está abierto lo muestra
                if (!SELRAZO.ReglasNegocio.General.ValidaFormAbierto(frm))
                {
                    frm.StartPosition = FormStartPosition.CenterScreen;
                    frm.ShowDialog();
                }

                //Refrescamos el combo de grupos
                this.cmbIdGrupo.DataSource = SELRAZO.ReglasNegocio.clsGrupos.SeleccionarActivos();
                this.cmbIdGrupo.ValueMember = "Código";
                this.cmbIdGrupo.DisplayMember = "Descripción";
                // The selection is cleared first, then set to the remembered code.
                this.cmbIdGrupo.SelectedIndex = -1;
                this.cmbIdGrupo.SelectedValue = CodigoSeleccionado;

            }
            catch (Exception errores)
            {
                frmErrores frmMostrarError = new frmErrores(errores);
                frmMostrarError.BringToFront();
                frmMostrarError.ShowDialog(this);
                frmMostrarError.Dispose();
            }
        }

        private void grdReferencias_KeyDown(object sender, KeyEventArgs e)
        {
            // Copies only the focused cell's display text. The key is marked handled in every
            // Ctrl+C case, including when the text is empty and nothing is copied.
            if (e.Control && e.KeyCode == Keys.C)
            {
                string cTexto = vwReferencias.GetFocusedDisplayText();
                if (!string.IsNullOrEmpty(cTexto))
                    Clipboard.SetText(cTexto);
                e.Handled = true;
            }
        }


        private void chkCompuesto_CheckedChanged(object sender, EventArgs e)
        {
            // Applies the same rule as bbEditar whenever the checkbox is toggled, so the
            // components section is usable only for composite products.
            if (chkCompuesto.Checked)
                lyCompuestos.Enabled = true;
            else
                lyCompuestos.Enabled = false;
        }

        //* Funciones para BarCode
        private void vwBarCode_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            DataRow OrdenSeleccionada;

            try
            {
                //* Refresca el origen de datos
                vwBarCode.PostEditor();

                OrdenSeleccionada = vwBarCode.GetDataRow(vwBarCode.FocusedRowHandle);

                // Only the barcode column is checked here. These checks only warn: the value stays
                // in the cell, and vwBarCode_ValidateRow blocks and clears it when the row is
                // committed.
                switch (e.Column.Name.ToLower())
                {
                    case "colbarcode":

                        if (OrdenSeleccionada == null)
                            return;

                        if (e.Value.ToString().Trim() == "")
                        {
                            MessageBox.Show("Debe ingresar un código de barras valido!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }

                        // A barcode may not equal an existing reference key; the next check
                        // rejects barcodes already stored for any reference.
                        if (clsReferencias.ExisteReferencia(e.Value.ToString().Trim()))
                        {
                            MessageBox.Show("El código de barras ingresado existe como referencia, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }

                        if (clsReferencias.ExisteCodigoBarra(e.Value.ToString().Trim()))
                        {
                            MessageBox.Show("El código de barras ingresado ya existe con esta referencia, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;

                        }


                        break;
                }

            }
            catch (Exception errores)
            {
                frmErrores frmMostrarError = new frmErrores(errores);
                frmMostrarError.BringToFront();
                frmMostrarError.ShowDialog(this);
                frmMostrarError.Dispose();
            }
            finally
            {
                OrdenSeleccionada = null;
            }
        }

        /// <summary>
        /// Checks the focused barcode row when the grid commits it. The row is refused if the
        /// barcode is empty, clashes with a reference key, exists in the database, or repeats
        /// another grid row. If it passes, it is saved at once against the current reference.
        /// </summary>
        private void vwBarCode_ValidateRow(object sender, ValidateRowEventArgs e)
        {
            DataRow OrdenSeleccionada;
            DataTable dtbarcode = new DataTable();

            try
            {
                OrdenSeleccionada = vwBarCode.GetDataRow(vwBarCode.FocusedRowHandle);

                if (OrdenSeleccionada == null)
                    return;

                // An empty barcode marks the row invalid without a message, so the grid keeps the
                // user on the row.
                if (OrdenSeleccionada["Barcode"].ToString() == "")
                {
                    e.Valid = false;
                    return;
                }

                if (clsReferencias.ExisteReferencia(OrdenSeleccionada["Barcode"].ToString().Trim()))
                {
                    MessageBox.Show("El código de barras ingresado existe como referencia, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    // For each rejection below the barcode is blanked as well as marked invalid,
                    // so the user retypes it rather than edits it.
                    OrdenSeleccionada["Barcode"] = "";
                    e.Valid = false;
                    return;
                }

                if (clsReferencias.ExisteCodigoBarra(OrdenSeleccionada["Barcode"].ToString().Trim()))
                {
                    MessageBox.Show("El código de barras ingresado ya existe con esta referencia, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning); 
                    OrdenSeleccionada["Barcode"] = "";
                    e.Valid = false;
                    return;
                }

                //* Verifica que si el barcode no se ha ingresado en el grid.
                dtbarcode = (DataTable)grdBarCode.DataSource;

                // Compares against every other row in the grid's table; the reference check skips
                // the row itself. For example, two rows both holding 770100 collide here.
                for (int i = 0; i < dtbarcode.Rows.Count; i++)
                {
                    if (dtbarcode.Rows[i] == OrdenSeleccionada)
                        continue;
                    if (OrdenSeleccionada["Barcode"].ToString().Trim() == dtbarcode.Rows[i]["Barcode"].ToString().Trim())
                    {
                        MessageBox.Show("El código de barras ingresado ya existe, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        OrdenSeleccionada["Barcode"] = "";
                        e.Valid = false;
                        return;
                    }
                }

                //* Guarda el código de barras del producto.
                string resMensajeGuardar;
                // Each row is saved to the database during validation, keyed by txtIdReferencia;
                // there is no separate save step for barcodes in this code.
                resMensajeGuardar = clsReferencias.GuardarCodigoBarra(txtIdReferencia.Text, OrdenSeleccionada["Barcode"].ToString().Trim());
                // An empty result string is treated as a failed save, and the row stays invalid.
                if (resMensajeGuardar == "")
                {
                    e.Valid = false;
                    return;
                }

                // After a successful save, focus moves back to the first visible column for the
                // next entry.
                vwBarCode.FocusedColumn = vwBarCode.VisibleColumns[0];

            }
            catch (Exception errores)
            {
                frmErrores frmMostrarError = new frmErrores(errores);
                frmMostrarError.BringToFront();
                frmMostrarError.ShowDialog(this);
                frmMostrarError.Dispose();
            }
            finally
            {
                OrdenSeleccionada = null;
                dtbarcode.Dispose();
            }
        }

        private void vwBarCode_KeyDown(object sender, KeyEventArgs e)
        {
            // The Delete key in the barcode grid removes the focused barcode from the database and
            // the grid, after a confirmation prompt.
            if (e.KeyCode == Keys.Delete)
            {
                eliminarbarcode();
            }
        }

        private void eliminarbarcode()
        {
            DataRow OrdenSeleccionada;
            DataTable dtbarcode = new DataTable();

            try
            {
                OrdenSeleccionada = vwBarCode.GetDataRow(vwBarCode.FocusedRowHandle);

                if (OrdenSeleccionada == null)
                    return;

                if (MessageBox.Show(string.Format("¿Esta seguro de eliminar el registro {0} ?", OrdenSeleccionada["BarCode"].ToString()), this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    return;

                string resMensaje;
                // The database delete uses the current reference key and the row's barcode; its
                // result string is not checked before the grid row is removed.
                resMensaje = clsReferencias.EliminarBarcodePresentacion(txtIdReferencia.Text, OrdenSeleccionada["Barcode"].ToString());

                dtbarcode = grdBarCode.DataSource as DataTable;
                // Removing the row and accepting changes drops it from the bound table at once,
                // matching the database delete already done.
                dtbarcode.Rows.Remove(OrdenSeleccionada);
                dtbarcode.AcceptChanges();
            }
            catch (Exception errores)
            {
                frmErrores frmMostrarError = new frmErrores(errores);
                frmMostrarError.BringToFront();
                frmMostrarError.ShowDialog(this);
                frmMostrarError.Dispose();
            }
            finally
            {
                dtbarcode.Dispose();
                OrdenSeleccionada = null;
            }
        }

        private void vwComponentes_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            try
            {
                DataRow fila;
                drarolorBusqueda frm;
                DataRow drSelecReferencia;

                switch (e.Column.Name.ToLower())
                {

                    case "colidcomponente":
                        // The row is taken from e.RowHandle, the row that changed, not from the
                        // focused row.
                        fila = vwComponentes.GetDataRow(e.RowHandle);
                        // Typing "+" in the component cell opens a search of warehouse billing
                        // references instead of taking the typed value.
                        if(e.Value.ToString() == "+")
                        {
                            frm = new drarolorBusqueda("referenciafacturacionbodega", "Componentes de Inventario: Búsqueda de referencias", "", "");
                            frm.ShowDialog();
                            drSelecReferencia = frm.drRegistroSeleccionado;
                            frm.Dispose();


                            // Cancelling the search blanks the cell so the "+" does not stay in
                            // the row.
                            if (drSelecReferencia == null)
                            {
                                fila["idcomponente"]="";
                                return;
                            }
                            fila["idcomponente"] = drSelecReferencia["IdReferencia"];
                        }
                        

                        // Runs for both typed and searched codes; a false result only ends the
                        // handler early.
                        if (!CargarInfoReferencia())
                            return;

                        break;

                }
            }
            catch (Exception errores)
            {
                frmErrores frmMostrarError = new frmErrores(errores);
                frmMostrarError.BringToFront();
                frmMostrarError.ShowDialog(this);
                frmMostrarError.Dispose();
            }
        }

    }
}
