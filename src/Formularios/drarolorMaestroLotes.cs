/*
 * Runs a maintenance screen for lots that belong to one product reference. The upper group holds
 * the lot code, the reference, both dates and the active switch, and the grid lists the lots of
 * that reference. BloquearControles and BloqueaMenu, always called as a pair with opposite flags,
 * switch between two modes. In browse mode the editors are disabled and Nuevo, Editar and
 * navigation are enabled. In entry mode the editors are enabled and only Guardar and Cancelar are.
 * Navigation, grid double-click and Cancelar put a code and reference into the text boxes and then
 * call CargarLote, which reads the stored record back.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using SELRAZO.ReglasNegocio;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using System.Drawing.Printing;
using System.Data;


namespace SELRAZO.Formularios
{
    public partial class drarolorMaestroLotes : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        /// <summary>
        /// Stays empty unless, when the form closes, txtCodigo holds a code that
        /// clsLotes.ExisteLote finds under the shown reference. A caller can read it once the form
        /// is closed.
        /// </summary>
        public string glote = ""; //valor que se retorna
        /// <summary>
        /// Opens in browse mode with the editor group disabled. txtIdReferencia is left empty here,
        /// so Load queries the lots and the reference check with an empty id.
        /// </summary>
        public drarolorMaestroLotes()
        {
            InitializeComponent();
            // Seleccionar la etiquete del formulario para control de permisos
            Tag = Name;    
            //Bloquear y desbloquear los controles
            BloquearControles(true);
            BloqueaMenu(false);
        }

        /// <summary>
        /// Opens straight into entry mode with the given lot code and reference filled in, both
        /// dates set to now and the switch on. Load then checks the reference and overlays any
        /// stored values for that lot.
        /// </summary>
        public drarolorMaestroLotes(string paralote, string pidreferencia)
        {
            InitializeComponent();
            // Seleccionar la etiquete del formulario para control de permisos
            Tag = Name;
            txtCodigo.Text = paralote;
            txtIdReferencia.Text = pidreferencia;
            dtmFecha.DateTime = DateTime.Now;
            dtmFechaVencimiento.DateTime = DateTime.Now;
            tgEstado.EditValue = true;
            //Bloquear y desbloquear los controles
            BloquearControles(false);
            BloqueaMenu(true);
        }

        private void drarolorMaestroLotes_Load(object sender, EventArgs e)
        {            
            try
            {
                // Binds the grid to the lots of the reference in txtIdReferencia. The column
                // lookups below go by name, so they rely on the returned table having fecha and
                // fechavencimiento fields.
                grdLotes.DataSource = clsLotes.SeleccionarLotesProducto(txtIdReferencia.Text);
                grdDetalle.Columns["fecha"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
                grdDetalle.Columns["fecha"].DisplayFormat.FormatString = "yyyy-MM-dd";
                grdDetalle.Columns["fechavencimiento"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
                grdDetalle.Columns["fechavencimiento"].DisplayFormat.FormatString = "yyyy-MM-dd";
                //verificar la existencia de una referencia:
                if (!clsReferencias.ExisteReferencia(txtIdReferencia.Text))
                {
                    // An unknown reference clears the code, dates and switch, but execution still
                    // reaches CargarLote, which then queries with the cleared code.
                    MessageBox.Show(string.Format("La referencia {0}  no existe, por fevor verifique!", txtIdReferencia.Text), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    LimpiarControles();
                }
                else
                {
                    //cargar los datos descriptivos de la referencia.
                    DataTable datos = new DataTable();
                    // Only the first row's referencia column is used, to fill the read-only
                    // description box.
                    datos = clsReferencias.Seleccionar(txtIdReferencia.Text);
                    if (datos.Rows.Count > 0)
                    {
                        txtDescripcionRef.Text = datos.Rows[0]["referencia"].ToString();
                    }
                    datos.Dispose();
                }
                      
                // Runs after both branches. When a lot matches the code and reference, the editors
                // show its stored values; otherwise they keep what the constructor or
                // LimpiarControles set.
                CargarLote(); //se carga y enseña el registro que viene del formulario principal:                
            }
            catch (Exception ex)
            {
                // Every handler in this form reports exceptions the same way: a modal frmErrores
                // built from the exception, disposed once it closes, after which the form carries
                // on in whatever mode it was in.
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog();
                frm.Dispose();
            }
        }

        /// <summary>
        /// groupControl1 contains every header editor (code, reference, description, switch and
        /// both dates), so this one flag locks or unlocks them all. The grid sits outside the group
        /// and stays usable in both modes.
        /// </summary>
        public void BloquearControles(Boolean bloquea)
        {
            try
            {
                if (bloquea) groupControl1.Enabled = false;
               else groupControl1.Enabled = true;
       
            }
            catch (Exception ex)
            {
                frmErrores frm = new frmErrores(ex);
                frm.ShowDialog();
                frm.Dispose();
            }

        }

        /// <summary>
        /// True enters entry mode: Guardar and Cancelar on; Nuevo, Editar and the four navigation
        /// buttons off. False is the exact inverse, so at any time either saving or browsing is
        /// possible, never both.
        /// </summary>
        public void BloqueaMenu(Boolean bloquea)
        {
            try
            {
                if (bloquea)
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
            catch (Exception ex)
            {
                frmErrores frm = new frmErrores(ex);
                frm.ShowDialog();
                frm.Dispose();
            }

        }

        private void bbNuevo_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                BloquearControles(false);
                BloqueaMenu(true);
                // Editar may have disabled txtCodigo. Re-enabling it lets a new key be typed and
                // also makes Guardar run its duplicate-key prompt.
                txtCodigo.Enabled = true;
                // The reference and its description are not touched, so the new lot is created
                // under the reference already shown.
                txtCodigo.Text = "";
                dtmFecha.DateTime = DateTime.Now;
                dtmFechaVencimiento.DateTime = DateTime.Now;
                tgEstado.EditValue = true;
                txtCodigo.Focus();
               
            }
            catch (Exception ex)
            {
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog();
                frm.Dispose();
            }

        }
        //recorre los controles y elimina la información q tengan.
        private void LimpiarControles()
        {
            // Only the code, dates and switch are reset. The reference and its description are
            // kept, so the form stays on the same product.
            txtCodigo.Text = "";
            dtmFecha.DateTime = DateTime.Now;
            dtmFechaVencimiento.DateTime = DateTime.Now;
            tgEstado.EditValue = true;
        }               

        private void bbCancelar_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            DataTable lotes = new DataTable();
            try
            {
                // Returns to browse mode before deciding what to show, so every path out of this
                // handler leaves the editors locked.
                BloquearControles(true);//bloquear los controles:
                BloqueaMenu(false);//activar el menú            
                // A blank code leaves nothing to restore. The same holds for a code with no stored
                // lot under this reference, such as a new lot never saved. In both cases the
                // header is reset instead.
                if (txtCodigo.Text.Trim() == "")
                {
                    LimpiarControles();
                    return;
                }
                lotes = clsLotes.Seleccionar(txtCodigo.Text,txtIdReferencia.Text);
                if (lotes.Rows.Count == 0)
                {
                    LimpiarControles();
                    return;
                }
                   
                // Otherwise the stored values are read back, discarding any unsaved changes to the
                // dates or switch.
                CargarLote();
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
                lotes.Dispose();
            }
           
         
        }

        private void bbGuardar_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            Guardar();
        }

        private void Guardar()
        {
            try
            {
                // validar existencia de la referencia 
                if (!clsReferencias.ExisteReferencia(txtIdReferencia.Text))
                {
                    // Returns before saving and stays in entry mode, so the reference can be
                    // corrected.
                    MessageBox.Show("La referencia asociada no existe, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtIdReferencia.Focus();
                    return;
                }

                //preguntar si un registro con llave igual existe
                if (txtCodigo.Enabled)//No se puede cambiar la llave:                
                    if (clsLotes.ExisteLote(txtCodigo.Text.Trim(),txtIdReferencia.Text))
                        if (MessageBox.Show(String.Format("El lote {0} ya existe, desea actualizar el registro ?", txtCodigo.Text.Trim()), this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                            return;
                // Reached with a valid reference after one of three cases: a new key, a confirmed
                // overwrite, or Editar mode, where txtCodigo is disabled and the duplicate prompt
                // is skipped. The active flag goes through the switch's EditValue text; for
                // example, true becomes "True" and parses back to true.
                clsLotes.Guardar(txtCodigo.Text, txtIdReferencia.Text,dtmFecha.DateTime,dtmFechaVencimiento.DateTime, Boolean.Parse(tgEstado.EditValue.ToString()));
                // The grid is rebound from clsLotes.Seleccionar called with no arguments, while
                // Load and the export pass the reference.
                grdLotes.DataSource = clsLotes.Seleccionar(); // se actualiza la consulta:                    
                // Only a save that completes without an exception returns to browse mode. A
                // failure leaves entry mode active with the typed values still in place.
                BloquearControles(true);//bloquear los controles:
                BloqueaMenu(false);//activar el menú
                      
            }
            catch (Exception ex)
            {
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog();
                frm.Dispose();
            }
        }


        //Cargar el registro y presentar la información en los controles:
        private void CargarLote()
        {
            DataTable lotes = new DataTable();
            DataTable referencias = new DataTable();
            try
            {
                // Looks up the lot by the code and reference currently in the text boxes. If no
                // row comes back, the editors keep whatever they already hold.
                lotes = clsLotes.Seleccionar(txtCodigo.Text,txtIdReferencia.Text);
                if (lotes.Rows.Count == 0) return;

                // The dates are assigned as text, so the date editors parse the string form of the
                // stored values.
                dtmFecha.Text = lotes.Rows[0]["fecha"].ToString();
                dtmFechaVencimiento.Text = lotes.Rows[0]["FechaVencimiento"].ToString();
                // Boolean.Parse accepts only True or False text. An empty or other value throws,
                // and the handler below reports it.
                tgEstado.EditValue = Boolean.Parse(lotes.Rows[0]["Estado"].ToString());
                // The reference is rewritten from the row and its description reloaded, so the
                // header matches the stored lot.
                txtIdReferencia.Text = lotes.Rows[0]["idreferencia"].ToString();

                referencias = clsReferencias.Seleccionar(txtIdReferencia.Text);
                if (referencias.Rows.Count > 0)
                {
                    txtDescripcionRef.Text = referencias.Rows[0]["referencia"].ToString();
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
                // Both tables are disposed here on every path, including the early return and the
                // error path.
                lotes.Dispose();
                referencias.Dispose();
            }


        }

        private void bbPrimero_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            DataTable lotes = new DataTable();
            try
            {
                // First and last take only the reference. Previous and next also take the shown
                // code as their position. Each handler copies Lote and idreferencia from the first
                // returned row and lets CargarLote fetch the rest. An empty result returns before
                // any text box changes.
                lotes = clsLotes.SeleccionarPrimerRegistro(txtIdReferencia.Text);
                if (lotes.Rows.Count == 0) return;

                txtCodigo.Text = lotes.Rows[0]["Lote"].ToString();
                txtIdReferencia.Text = lotes.Rows[0]["idreferencia"].ToString();
                
                CargarLote();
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
                lotes.Dispose();
            }

        }

        private void bbAnterior_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            DataTable lotes = new DataTable();
            try
            {
                // Steps from the shown code within the shown reference; an empty table leaves the
                // current lot on screen.
                lotes = clsLotes.SeleccionarAnteriorRegistro(txtCodigo.Text,txtIdReferencia.Text);
                if (lotes.Rows.Count == 0) return;

                txtCodigo.Text = lotes.Rows[0]["Lote"].ToString();
                txtIdReferencia.Text = lotes.Rows[0]["idreferencia"].ToString();

                CargarLote();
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
                lotes.Dispose();
            }
        }

        private void bbSiguiente_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            DataTable lotes = new DataTable();
            try
            {
                // Steps forward from the shown code within the shown reference; with no row
                // returned the screen is left unchanged.
                lotes = clsLotes.SeleccionarSiguienteRegistro(txtCodigo.Text,txtIdReferencia.Text);
                if (lotes.Rows.Count == 0) return;
                
                txtCodigo.Text = lotes.Rows[0]["Lote"].ToString();
                txtIdReferencia.Text = lotes.Rows[0]["idreferencia"].ToString();
                
                CargarLote();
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
                lotes.Dispose();
            }
        }

        private void bbUltimo_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            DataTable lotes = new DataTable();
            try
            {
                // Like the first-record query, this uses only the reference, so it works even when
                // txtCodigo is blank.
                lotes = clsLotes.SeleccionarUltimoRegistro(txtIdReferencia.Text);
                if (lotes.Rows.Count == 0) return;

                txtCodigo.Text = lotes.Rows[0]["Lote"].ToString();
                txtIdReferencia.Text = lotes.Rows[0]["idreferencia"].ToString();
                
                CargarLote();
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
                lotes.Dispose();
            }
        }

        private void bbEditar_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                // Editing needs a stored lot for the current code and reference. Otherwise an
                // information message is shown and the form stays in browse mode.
                if (!clsLotes.ExisteLote(txtCodigo.Text,txtIdReferencia.Text))
                {
                    MessageBox.Show("El lote seleccionado no existe para ser editado!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                BloquearControles(false);
                BloqueaMenu(true);
                // Locks the key so that Guardar updates this lot and skips its duplicate prompt,
                // which runs only while txtCodigo is enabled.
                txtCodigo.Enabled = false;

            }
            catch (Exception ex)
            {
                frmErrores frm = new frmErrores(ex);
                frm.ShowDialog();
                frm.Dispose();
            }
        }

        private void grdBancos_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                // Leaves entry mode first, so a double-click abandons any unsaved edit before the
                // focused row is loaded.
                BloquearControles(true);
                BloqueaMenu(false);
                //Carga el registro en el encabezado:
                DataRow registro = grdDetalle.GetDataRow(grdDetalle.FocusedRowHandle);
                // GetDataRow yields null when no data row is focused, for example in an empty
                // grid, and then nothing is loaded.
                if (registro == null) return;

                txtCodigo.Text = registro["lote"].ToString();
                txtIdReferencia.Text = registro["idreferencia"].ToString();

                CargarLote();
            }
            catch (Exception ex)
            {
                frmErrores frm = new frmErrores(ex);
                frm.ShowDialog();
                frm.Dispose();
            }

        }


        /// <summary>
        /// Wired to the Exportar button. It builds a separate, unparented grid bound to the same
        /// per-reference query instead of exporting grdLotes. The file therefore gets that query's
        /// rows with a default view, without the on-screen filter row or the yyyy-MM-dd column
        /// formats.
        /// </summary>
        private void bbImprimir_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                DevExpress.XtraGrid.GridControl gridEntidades = new DevExpress.XtraGrid.GridControl();
                DevExpress.XtraGrid.Views.Grid.GridView vistaGridEntidades = new DevExpress.XtraGrid.Views.Grid.GridView();
                gridEntidades.MainView = vistaGridEntidades;
                gridEntidades.Name = "grdExportarLotes";
                vistaGridEntidades.Name = "vwFibuExportView";
                vistaGridEntidades.GridControl = gridEntidades;
                gridEntidades.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { vistaGridEntidades });
                gridEntidades.ForceInitialize();
                // The grid is never placed on a form, so it gets its own BindingContext for the
                // DataSource binding to take effect before the export.
                gridEntidades.BindingContext = new BindingContext();
                gridEntidades.DataSource = clsLotes.SeleccionarLotesProducto(txtIdReferencia.Text);
                // The cast relies on SeleccionarLotesProducto returning a DataTable. With zero
                // rows the method returns before any dialog is shown.
                if (((DataTable)gridEntidades.DataSource).Rows.Count == 0) return;
                //formulario de imprsion:
                SaveFileDialog ficheroGuardar = new SaveFileDialog();
                ficheroGuardar.Filter = ("Archivos Excel | *.xls");
                ficheroGuardar.FileName = "Lotes";
                // The file is written only when the dialog returns OK. Cancelling just disposes
                // the dialog and the temporary grid.
                if (ficheroGuardar.ShowDialog() == DialogResult.OK)
                    gridEntidades.ExportToXls(ficheroGuardar.FileName);
                ficheroGuardar.Dispose();
                gridEntidades.Dispose();

            }
            catch (Exception ex)
            {
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }

        }

        private void bbCerrar_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            Close();
        }

        private void txtIdReferencia_KeyDown(object sender, KeyEventArgs e)
        {
            DataRow registro = null;
            try
            {
                // Only Return and Oemplus start a lookup; any other key falls through the switch
                // and does nothing.
                switch (e.KeyCode)
                {
                    case Keys.Return:
                    case Keys.Oemplus:
                        // An empty box opens the search form over inventarioinsumos. A filled box
                        // validates the typed id instead.
                        if (txtIdReferencia.Text.Trim() == "")
                        {//-->busqueda por descripción del producto
                            drarolorBusqueda frmBusqueda = new drarolorBusqueda("inventarioinsumos", "Lotes: Búsqueda de referencias");
                            frmBusqueda.MinimizeBox = false;
                            frmBusqueda.ShowDialog(this);                            
                            registro = null;
                            // drRegistroSeleccionado is null when the search closes without a
                            // choice. The box is then cleared and focus goes back to it.
                            registro = frmBusqueda.drRegistroSeleccionado;
                            if (registro == null)
                            {
                                txtIdReferencia.Text = "";
                                txtIdReferencia.Focus();
                                return;
                            }
                            // The picked row supplies both id and description directly, without
                            // the inactive check that CargarInfoReferencia applies to typed ids.
                            txtIdReferencia.Text = registro["IdReferencia"].ToString();
                            txtDescripcionRef.Text = registro["Referencia"].ToString();           
                        }
                        else
                        {
                            // On success focus stays in the box with its text selected, so another
                            // id can be typed over it.
                            if (CargarInfoReferencia())
                            {
                                this.txtIdReferencia.Focus();
                                this.txtIdReferencia.SelectAll();
                            }                              
                            else                                                            
                                txtDescripcionRef.Text = "";                               
                        }
                        break;
                }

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
                registro = null;
            }
        }


        /// <summary>
        /// Returns true only when the typed id exists and its Estado does not read "False". Both
        /// failures warn and clear the id and description. On success the box is rewritten with the
        /// stored IdReferencia.
        /// </summary>
        private bool CargarInfoReferencia()
        {
            DataTable registro = new DataTable();
            try
            {
                registro = clsReferencias.Seleccionar(txtIdReferencia.Text);
                if (registro.Rows.Count == 0)
                {
                    MessageBox.Show("La referencia ingresada no existe, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtIdReferencia.Text = "";
                    txtDescripcionRef.Text = "";
                    return false;
                }
                // Estado is compared through its string form, so a boolean false reads "False".
                // Any other value, including an empty one, counts as active.
                if (registro.Rows[0]["Estado"].ToString() == "False")
                {
                    MessageBox.Show("La referencia ingresada se encuentra inactiva, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtIdReferencia.Text = "";
                    txtDescripcionRef.Text = "";
                    return false;
                }
                txtIdReferencia.Text = registro.Rows[0]["IdReferencia"].ToString();
                txtDescripcionRef.Text = registro.Rows[0]["Referencia"].ToString();

                return true;
            }

            catch (Exception ex)
            {
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
                // An exception also counts as failure, so the caller clears the description.
                return false;
            }
            finally
            {
                registro.Dispose();
            }

        }

        private void drarolorMaestroLotes_FormClosed(object sender, FormClosedEventArgs e)
        {
            // glote is set only for a non-blank code that exists under the shown reference.
            // Closing during an unsaved new entry therefore leaves it empty.
            if (!string.IsNullOrEmpty(txtCodigo.Text))
            {
                if  (clsLotes.ExisteLote(txtCodigo.Text,txtIdReferencia.Text))
                glote = txtCodigo.Text;
            }
          
        }

    }
}
