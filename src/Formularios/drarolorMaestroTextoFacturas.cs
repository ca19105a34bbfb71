/*
 * Maintains a list of invoice texts, each keyed by a code with a description, an active flag and a
 * large-invoice flag, all read and written through ReglasNegocio.clsTextoFacturas. The form
 * switches between a browse mode, where the editors are locked and navigation works, and an edit
 * mode, entered through Nuevo or Editar, where only Guardar and Cancelar are enabled. Navigation,
 * grid double-click and Cancelar first put a code into txtCodigo and then call CargarNota, which
 * reads that code back and fills the other editors. Whether txtCodigo itself is enabled is state
 * shared with Guardar: it tells a new entry from an edit.
 */
using System;
using System.Data;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraLayout;

namespace SELRAZO.Formularios
{
    public partial class drarolorMaestroTextoFacturas : DevExpress.XtraBars.Ribbon.RibbonForm
    {
          
        public drarolorMaestroTextoFacturas()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Binds the grid to the full list and starts in browse mode. Errors here and in the other
        /// handlers are shown in a modal frmErrores, which is disposed once it is closed.
        /// </summary>
        private void drarolorMaestroTextoFacturas_Load(object sender, System.EventArgs e)
        {
            try
            {
                grdMotivosAnulacion.DataSource = ReglasNegocio.clsTextoFacturas.Seleccionar();
                BloquearControles(true);
                BloqueaMenu(false);

            }
            catch (System.Exception ex)
            {
                frmErrores frm = new frmErrores(ex);
                frm.ShowDialog(this);
                frm.Dispose();
            }

        }

        #region Metodos y funciones

        /// <summary>
        /// Toggles groupControl1 as a whole, so the code, description and both check boxes lock and
        /// unlock together. txtCodigo's own Enabled flag is set separately by Nuevo and Editar.
        /// </summary>
        public void BloquearControles(bool bloquea)
        {
            try
            {
                if (bloquea==true)
                { this.groupControl1.Enabled = false; }
                else
                { this.groupControl1.Enabled = true; }
            
             }
            catch (System.Exception ex)
            {
                frmErrores frm = new frmErrores(ex);
                frm.ShowDialog(this);
                frm.Dispose();
            }
        }

        /// <summary>
        /// True gives edit mode, where only Guardar and Cancelar are usable. False gives browse
        /// mode, the exact reverse. bbEliminar, bbCerrar and bbImprimir are not touched, so they
        /// keep their state in both modes.
        /// </summary>
        public void BloqueaMenu(bool bloquea)
        {
            try
            {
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
                else {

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
            catch (System.Exception ex)
            {
                frmErrores frm = new frmErrores(ex);
                frm.ShowDialog(this);
                frm.Dispose();
            }
        }

        #endregion

        #region Botones del menu

        /// <summary>
        /// Enters edit mode with blank fields and the same defaults as LimpiarControles. Enabling
        /// txtCodigo here is what makes Guardar treat the entry as new and run the duplicate check.
        /// </summary>
        private void bbNuevo_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                BloquearControles(false);
                BloqueaMenu(true);
                txtCodigo.Enabled = true;
                txtCodigo.Text = "";
                txtDescripcion.Text = "";
                chkEstado.Checked = true;
                chkFacturaGrande.Checked = false;
                txtCodigo.Focus();
            }
            catch (System.Exception ex)
            {
                frmErrores frm = new frmErrores(ex);
                frm.ShowDialog(this);
                frm.Dispose();
            }
        }

        /// <summary>
        /// Resets the editor values only; it leaves the enabled state and the menu mode unchanged.
        /// </summary>
        private void LimpiarControles()
        {
            txtCodigo.Text = "";
            txtDescripcion.Text = "";
            chkEstado.Checked = true;
            chkFacturaGrande.Checked = false;
        }

        /// <summary>
        /// Goes back to browse mode and reloads the stored values for the current code, which drops
        /// any unsaved edits. dt starts as an empty table so the finally block always has something
        /// to dispose.
        /// </summary>
        private void bbCancelar_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            System.Data.DataTable dt = new System.Data.DataTable();
            try
	        {
                try
                {

                    BloquearControles(true);
                    BloqueaMenu(false);
                    // A blank code leaves nothing to reload, as after Cancelar straight from
                    // Nuevo, so the fields are reset instead.
                    if (txtCodigo.Text.Trim()=="")
                    {
                        LimpiarControles();
                        return;
                    }

                    dt = ReglasNegocio.clsTextoFacturas.Seleccionar(txtCodigo.Text);
                    // The code may not be stored yet, for example one typed after Nuevo, so the
                    // fields are reset rather than left with the typed values.
                    if (dt.Rows.Count==0)
                    {
                        LimpiarControles();
                        return;
                    }
                    CargarNota();
                
                
                }
                catch (System.Exception ex)
                {
                    frmErrores frm = new frmErrores(ex);
                    frm.BringToFront();
                    frm.ShowDialog(this);
                    frm.Dispose();
                }
	        }
            finally
            {
                dt.Dispose();
            }

        }

        private void bbGuardar_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            Guardar();
        }

        /// <summary>
        /// The checks run in order: code first, then description. Each uses trimmed text, so an
        /// entry of only spaces counts as empty and the matching editor gets focus.
        /// </summary>
        private void Guardar()
        {
            try
            {
                if (txtCodigo.Text.Trim().Length==0)
                {
                    MessageBox.Show("Debe ingresar un código válido", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtCodigo.Focus();
                    return;
                }

                if (txtDescripcion.Text.Trim().Length==0)
                {
                    MessageBox.Show("Debe ingresar una descripción válida", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtDescripcion.Focus();
                    return;
                }


                // txtCodigo is enabled only after Nuevo, because Editar disables it. So only new
                // entries are checked for an existing code, and answering Yes continues to the
                // same Guardar call that edits use.
                if ( txtCodigo.Enabled==true)
                {
                    if (ReglasNegocio.clsTextoFacturas.ExisteTexto(txtCodigo.Text.Trim()) == true)
                    {
                        if (MessageBox.Show(string.Format("El código {0} ya existe, desea actualizar el registro ?", txtCodigo.Text.Trim()), this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                            return;
                    
                    }
                }

                // The values are passed as typed, not trimmed. Only the checks above trim, so "A1
                // " passes as "A1" but is passed on with its trailing space.
                ReglasNegocio.clsTextoFacturas.Guardar(txtCodigo.Text, txtDescripcion.Text,chkEstado.Checked, chkFacturaGrande.Checked);
                // Refreshes the grid before returning to browse mode. If any call here throws, the
                // form stays in edit mode and the user can retry.
                grdMotivosAnulacion.DataSource = ReglasNegocio.clsTextoFacturas.Seleccionar();
                BloquearControles(true);
                BloqueaMenu(false);
            
            }
            catch (System.Exception ex)
            {
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
        }

        /// <summary>
        /// Loads the row for the code in txtCodigo into the description and both check boxes. When
        /// the code is not found, the editors keep their current values.
        /// </summary>
        private void CargarNota()
        {
            System.Data.DataTable dt = new System.Data.DataTable();
            try
            {
                try
                {

                    dt = ReglasNegocio.clsTextoFacturas.Seleccionar(txtCodigo.Text);
                    if (dt.Rows.Count==0)
                        return;
                    txtDescripcion.Text = dt.Rows[ 0 ]["texto"].ToString();
                    // bool.Parse accepts only "True" or "False", in any letter case. Any other
                    // text, such as "1", throws and ends up in the error dialog.
                    chkEstado.Checked = bool.Parse(dt.Rows[ 0 ]["Estado"].ToString());
                    // An empty facturagrande, which is what a database null gives through
                    // ToString, is read as False instead of making bool.Parse throw.
                    chkFacturaGrande.Checked =bool.Parse(dt.Rows[ 0 ]["facturagrande"].ToString()==""?"False": dt.Rows[ 0 ]["facturagrande"].ToString());
                    


                }
                catch (System.Exception ex)
                {
                    frmErrores frm = new frmErrores(ex);
                    frm.BringToFront();
                    frm.ShowDialog(this);
                    frm.Dispose();
                }
            }
            finally
            {
                dt.Dispose();
            }

        }

        /// <summary>
        /// Sets txtCodigo before calling CargarNota because CargarNota looks the record up by that
        /// text. An empty result leaves the form unchanged. The navigation buttons are disabled in
        /// edit mode, so this and the next three handlers run only while browsing.
        /// </summary>
        private void bbPrimero_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            System.Data.DataTable dt = new System.Data.DataTable();
            try
	        {
                try
                {
                    dt = ReglasNegocio.clsTextoFacturas.SeleccionarPrimerRegistro();
                    if (dt.Rows.Count==0)
                            return;
                    txtCodigo.Text = dt.Rows[0]["Codigo"].ToString();
                    CargarNota();
                
                }
                catch (System.Exception ex)
                {
                    frmErrores frm = new frmErrores(ex);
                    frm.BringToFront();
                    frm.ShowDialog(this);
                    frm.Dispose();
                }
	        }
            finally
            {
                dt.Dispose();
            }
        }

        /// <summary>
        /// Steps back from whatever code is in txtCodigo. At the start of the list the result is
        /// empty and the current record stays on screen.
        /// </summary>
        private void bbAnterior_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            System.Data.DataTable dt = new System.Data.DataTable();
            try
            {
                try
                {
                    dt = ReglasNegocio.clsTextoFacturas.SeleccionarAnteriorRegistro(txtCodigo.Text);
                    if (dt.Rows.Count == 0)
                        return;
                    txtCodigo.Text = dt.Rows[0]["Codigo"].ToString();
                    CargarNota();

                }
                catch (System.Exception ex)
                {
                    frmErrores frm = new frmErrores(ex);
                    frm.BringToFront();
                    frm.ShowDialog(this);
                    frm.Dispose();
                }
            }
            finally
            {
                dt.Dispose();
            }
        }

        /// <summary>
        /// Steps forward from the code in txtCodigo. Past the last record the result is empty and
        /// nothing changes.
        /// </summary>
        private void bbSiguiente_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            System.Data.DataTable dt = new System.Data.DataTable();
            try
            {
                try
                {
                    dt = ReglasNegocio.clsTextoFacturas.SeleccionarSiguienteRegistro(txtCodigo.Text);
                    if (dt.Rows.Count == 0)
                        return;
                    txtCodigo.Text = dt.Rows[0]["Codigo"].ToString();
                    CargarNota();

                }
                catch (System.Exception ex)
                {
                    frmErrores frm = new frmErrores(ex);
                    frm.BringToFront();
                    frm.ShowDialog(this);
                    frm.Dispose();
                }
            }
            finally
            {
                dt.Dispose();
            }
        }

        /// <summary>
        /// Same pattern as bbPrimero_ItemClick, but fetching the last record.
        /// </summary>
        private void bbUltimo_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            System.Data.DataTable dt = new System.Data.DataTable();
            try
            {
                try
                {
                    dt = ReglasNegocio.clsTextoFacturas.SeleccionarUltimoRegistro();
                    if (dt.Rows.Count == 0)
                        return;
                    txtCodigo.Text = dt.Rows[0]["Codigo"].ToString();
                    CargarNota();

                }
                catch (System.Exception ex)
                {
                    frmErrores frm = new frmErrores(ex);
                    frm.BringToFront();
                    frm.ShowDialog(this);
                    frm.Dispose();
                }
            }
            finally
            {
                dt.Dispose();
            }
        }

        /// <summary>
        /// Checks that the code exists before unlocking, passing the untrimmed text. Editar stays
        /// enabled in browse mode even when no record is loaded, so this check is what stops an
        /// empty or unknown code from being edited.
        /// </summary>
        private void bbEditar_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                if (ReglasNegocio.clsTextoFacturas.ExisteTexto(txtCodigo.Text)==false)
                {
                    MessageBox.Show("El texto seleccionado no existe para ser editado!",this.Text,MessageBoxButtons.OK,MessageBoxIcon.Information);
                    return;
                }
                BloquearControles(false);
                BloqueaMenu(true);
                // Runs after BloquearControles(false): the group is enabled first and then the
                // code editor alone is disabled. This keeps the key fixed and makes Guardar skip
                // its duplicate prompt.
                txtCodigo.Enabled = false;
                txtDescripcion.Focus();
            }
            catch (System.Exception ex)
            {
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
        }

        private void bbCerrar_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Forces browse mode before loading, so double-clicking the grid during an edit discards
        /// that edit.
        /// </summary>
        private void grdMarcas_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                BloquearControles(true);
                BloqueaMenu(false);
                // grdDetalle is the grid's main view. GetDataRow gives null when the focused
                // handle has no data row, and then the fields are left as they were.
                DataRow drow = grdDetalle.GetDataRow(grdDetalle.FocusedRowHandle);
                if (drow == null)
                return;
            
                txtCodigo.Text = drow["Codigo"].ToString();
                CargarNota();
            }
            catch (System.Exception ex)
            {
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
        }

        #endregion

        /// <summary>
        /// Deletion needs a non-empty code that exists and a Yes answer. The fields are cleared
        /// only when EliminarTexto returns true, but the grid is rebound either way. The menu mode
        /// is not changed, so this can run in edit mode as well.
        /// </summary>
        private void bbEliminar_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                if (txtCodigo.Text == "")
                return;
                if (ReglasNegocio.clsTextoFacturas.ExisteTexto(txtCodigo.Text) == false)
                return;

                if (MessageBox.Show(string.Format("Desea eliminar permanentemente el texto?"), this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                return;

                if (ReglasNegocio.clsTextoFacturas.EliminarTexto(txtCodigo.Text)==true)
                LimpiarControles();
                grdMotivosAnulacion.DataSource = ReglasNegocio.clsTextoFacturas.Seleccionar();
            }
            catch (System.Exception ex)
            {
                frmErrores frm = new frmErrores(ex);
                frm.BringToFront();
                frm.ShowDialog(this);
                frm.Dispose();
            }
        }
    }
}
