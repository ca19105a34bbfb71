/*
 * Maintains connector records, each with a code, a description and an active flag, through the
 * static clsConectores business class. The form switches between two states. In the browse state
 * the editor group is disabled and navigation, Nuevo and Editar work. In the edit state only
 * Guardar and Cancelar work, and every switch calls BloquearControles and BloqueaMenu as a pair.
 * txtIdConector holds the current key: navigation buttons and grid double-clicks write a code into
 * it, and CargarConector fills the other editors from that code.
 */
namespace SELRAZO.Formularios
{
    #region Librerias
    using System;
    using System.Data;
    using System.Windows.Forms;
    using ReglasNegocio;
    #endregion

    #pragma warning disable 108
    public partial class drarolorMaestroConectores : DevExpress.XtraBars.Ribbon.RibbonForm
    #pragma warning restore 108
    {
        #region Atributos
        private DevExpress.XtraBars.Ribbon.RibbonControl ribbon;
        private DevExpress.XtraBars.BarButtonItem bbPrimero;
        private DevExpress.XtraBars.BarButtonItem bbAnterior;
        private DevExpress.XtraBars.BarButtonItem bbNuevo;
        private DevExpress.XtraBars.BarButtonItem bbGuardar;
        private DevExpress.XtraBars.BarButtonItem bbCancelar;
        private DevExpress.XtraBars.BarButtonItem bbEditar;
        private DevExpress.XtraBars.BarButtonItem bbSiguiente;
        private DevExpress.XtraBars.BarButtonItem bbUltimo;
        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPage2;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rbpgEdicion;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rbpgNavegacion;
        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        /// <summary>
        /// Parent of the code, description and Estado editors; BloquearControles enables or
        /// disables this one container, which enables or disables all of them at once.
        /// </summary>
        private DevExpress.XtraEditors.GroupControl groupControl1;
        private DevExpress.XtraEditors.CheckEdit chkEstado;
        /// <summary>
        /// Description editor, limited to 50 characters; Guardar saves it and CargarConector reads
        /// it back from the conector column.
        /// </summary>
        private DevExpress.XtraEditors.TextEdit txtConector;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        /// <summary>
        /// Current record key, limited to 10 characters; its Enabled flag also marks new-record
        /// mode for the duplicate check in Guardar.
        /// </summary>
        private DevExpress.XtraEditors.TextEdit txtIdConector;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        /// <summary>
        /// Read-only list of the rows returned by clsConectores.Seleccionar(); a double-click loads
        /// the focused row into the editors.
        /// </summary>
        private DevExpress.XtraGrid.GridControl grdConectores;
        private DevExpress.XtraGrid.Views.Grid.GridView vwConectores;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraLayout.SplitterItem splitterItem1;
        private DevExpress.XtraBars.BarButtonItem bbImprimir;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraBars.BarButtonItem bbCerrar;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rbpgCerrar;
        private DevExpress.XtraBars.Alerter.AlertControl alertControl1;
        #endregion

        #region Constructores
        /// <summary>
        /// With txtIdConector left empty, the Load handler later puts this form into browse mode.
        /// </summary>
        public drarolorMaestroConectores()
        {
            this.InitializeComponent();
            this.Tag = this.Name;
        }
        
        /// <summary>
        /// Opens on a given code. An existing code shows that record read-only. An unknown code
        /// starts a new record prefilled with that code. Load keeps this choice, because its lock
        /// condition is false for a nonempty code that does not exist: with code X9 absent, the
        /// editors stay enabled and Guardar stays available.
        /// </summary>
        public drarolorMaestroConectores(string pidconector)
        {

            this.InitializeComponent();
            this.Tag = this.Name;
            this.txtIdConector.Text = pidconector;

            if (clsConectores.ExisteConector(pidconector))
            {
                this.txtIdConector.Text = pidconector;
                this.BloqueaMenu(false);
                this.BloquearControles(true);
            }
            else
            {
                this.BloqueaMenu(true);
                this.BloquearControles(false);
                // A new record starts as active.
                this.chkEstado.Checked = true;
                this.txtIdConector.Focus();
            }
            
        }
         #endregion

        #region Métodos de la Clase
        /// <summary>
        /// Binds the grid to the full list, then fills the description and Estado for the code in
        /// txtIdConector; CargarConector changes nothing for an empty or unknown code.
        /// </summary>
        private void drarolorMaestroConectores_Load(object sender, EventArgs e)
        {

            try
            {
                this.grdConectores.DataSource = clsConectores.Seleccionar();
                CargarConector();
                // Switches to browse mode unless the constructor opened an unknown code; an empty
                // code also lands here, so the default constructor opens read-only.
                if (this.txtIdConector.Text.Trim() == "" || clsConectores.ExisteConector(this.txtIdConector.Text))
                {
                    BloquearControles(true);
                    this.BloqueaMenu(false);
                }
            }
            catch (Exception ex)
            {
                // Exceptions are reported the same way in every handler: a modal error form built
                // from the exception, disposed once it is closed.
                frmErrores err = new frmErrores(ex);
                err.ShowDialog(this);
                err.Dispose();
            }
        }

        /// <summary>
        /// True disables the editor group for browsing; false enables it for editing.
        /// </summary>
        public void BloquearControles(bool bloquea)
        {
            try
            {
                if (bloquea)
                {
                    this.groupControl1.Enabled = false;
                }
                else
                {
                    this.groupControl1.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                frmErrores err = new frmErrores(ex);
                err.ShowDialog(this);
                err.Dispose();
            }
        }

        /// <summary>
        /// True is the edit state: Guardar and Cancelar enabled, while Nuevo, Editar and the four
        /// navigation buttons are disabled; false reverses each of these. bbCerrar and bbImprimir
        /// are left untouched.
        /// </summary>
        public void BloqueaMenu(bool bloquea)
        {
            try
            {
                if (bloquea)
                {
                    this.bbGuardar.Enabled = true;
                    this.bbCancelar.Enabled = true;
                    this.bbNuevo.Enabled = false;
                    this.bbEditar.Enabled = false;
                    this.bbPrimero.Enabled = false;
                    this.bbAnterior.Enabled = false;
                    this.bbSiguiente.Enabled = false;
                    this.bbUltimo.Enabled = false;
                }
                else
                {
                    this.bbGuardar.Enabled = false;
                    this.bbCancelar.Enabled = false;
                    this.bbNuevo.Enabled = true;
                    this.bbEditar.Enabled = true;
                    this.bbPrimero.Enabled = true;
                    this.bbAnterior.Enabled = true;
                    this.bbSiguiente.Enabled = true;
                    this.bbUltimo.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                frmErrores err = new frmErrores(ex);
                err.ShowDialog(this);
                err.Dispose();
            }
        }

        private void bbNuevo_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                this.BloquearControles(false);
                this.BloqueaMenu(true);
                // Re-enabled because bbEditar disables the code editor; an enabled code editor is
                // also what makes Guardar check for duplicates.
                this.txtIdConector.Enabled = true;
                this.txtIdConector.Text = "";
                this.txtConector.Text = "";
                this.chkEstado.Checked = true;
                this.txtIdConector.Focus();
            }
            catch (Exception ex)
            {
                frmErrores err = new frmErrores(ex);
                err.ShowDialog(this);
                err.Dispose();
            }
        }

        /// <summary>
        /// Resets the editors to an empty code and description with Estado checked, the same
        /// defaults a new record gets.
        /// </summary>
        private void LimpiarControles()
        {
            this.txtIdConector.Text = "";
            this.txtConector.Text = "";
            this.chkEstado.Checked = true;
        }
        
        private void bbCancelar_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            
            DataTable dt = new DataTable();
            try
            {
                // Browse mode is restored before any lookup, so each early return below still
                // leaves the form read-only.
                this.BloquearControles(true);
                this.BloqueaMenu(false);

                if (this.txtIdConector.Text.Trim() == "")
                {
                    this.LimpiarControles();
                    return ;
                }

                dt = clsConectores.Seleccionar(this.txtIdConector.Text);
                // No stored row, as when cancelling a new record that was never saved, so the
                // typed values are discarded.
                if (dt.Rows.Count == 0)
                {
                    this.LimpiarControles();
                    return;
                }
                // Otherwise the stored description and Estado are reloaded, dropping unsaved
                // edits.
                CargarConector();
            }
            catch (Exception ex)
            {
                frmErrores err = new frmErrores(ex);
                err.BringToFront();
                err.ShowDialog(this);
                err.Dispose();
            }
            finally
            {
                dt.Dispose();
            }
        }

        private void bbGuardar_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.Guardar();
        }

        /// <summary>
        /// Validates the input, saves it through clsConectores.Guardar, then refreshes the grid and
        /// returns to browse mode. Each failed check shows a message, focuses the offending editor
        /// and returns early, so the form stays in edit mode.
        /// </summary>
        private void Guardar()
        {
            try
            {
                if (this.txtIdConector.Text.Trim().Length == 0)
                {
                    MessageBox.Show("Debe ingresar un código válido", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    this.txtIdConector.Focus();
                    return;
                }

                if (this.txtConector.Text.Trim().Length == 0)
                {
                    MessageBox.Show("Debe ingresar una descripción válida", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    this.txtConector.Focus();
                    return;
                }

                // An existing code is rejected only for a new record, whose code editor is
                // enabled. An edited record has a disabled code editor and skips this check, since
                // its code is expected to exist.
                if (this.txtIdConector.Enabled == true)
                    if (clsConectores.ExisteConector(this.txtIdConector.Text.Trim()))
                    {
                        MessageBox.Show(string.Format("El código {0} ya existe,por favor verifique !", this.txtIdConector.Text.Trim()),this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        this.txtIdConector.Focus();
                        return;
                    }

                clsConectores.Guardar(this.txtIdConector.Text, this.txtConector.Text, this.chkEstado.Checked);
                // After a save the editors are cleared rather than showing the saved record, and
                // the grid is reloaded to include the change.
                LimpiarControles();
                this.grdConectores.DataSource = clsConectores.Seleccionar();
                BloquearControles(true);
                this.BloqueaMenu(false);
            }
            catch (Exception ex)
            {

                frmErrores err = new frmErrores(ex);
                err.ShowDialog(this);
                err.Dispose();
            }

        }

        /// <summary>
        /// Looks up the code in txtIdConector and copies the first row's conector and estado
        /// columns into the editors; with no matching row the editors keep their current values.
        /// </summary>
        private void CargarConector()
        {
            DataTable dt = new DataTable();
            try
            {


                dt = clsConectores.Seleccionar(this.txtIdConector.Text);
                if (dt.Rows.Count == 0)
                    return;

                this.txtConector.Text = dt.Rows[0]["conector"].ToString();
                // estado is parsed from its string form, so it must read as True or False; any
                // other text throws, and the catch below reports it through the error form.
                this.chkEstado.Checked = bool.Parse(dt.Rows[0]["estado"].ToString());
            }
            catch (Exception ex)
            {
                frmErrores err = new frmErrores(ex);
                err.BringToFront();
                err.ShowDialog(this);
                err.Dispose();
            }
            finally
            {
                dt.Dispose();
            }
        }

        /// <summary>
        /// Loads the first record; with no records the form is left as it is.
        /// </summary>
        private void bbPrimero_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            DataTable dt = new DataTable();
            try
            {


                dt = clsConectores.SeleccionarPrimerRegistro();
                if (dt.Rows.Count == 0)
                    return;

                // Only the code is taken from the navigation query; CargarConector then fetches
                // the rest of the record by that code.
                this.txtIdConector.Text = dt.Rows[0]["idconector"].ToString();
                CargarConector();
            }
            catch (Exception ex)
            {
                frmErrores err = new frmErrores(ex);
                err.BringToFront();
                err.ShowDialog(this);
                err.Dispose();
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


                // Previous and next are found relative to the code currently shown; an empty
                // result, such as at either end of the list, leaves the current record displayed.
                dt = clsConectores.SeleccionarAnteriorRegistro(this.txtIdConector.Text);
                if (dt.Rows.Count == 0)
                    return;

                this.txtIdConector.Text = dt.Rows[0]["idconector"].ToString();
                CargarConector();
            }
            catch (Exception ex)
            {
                frmErrores err = new frmErrores(ex);
                err.BringToFront();
                err.ShowDialog(this);
                err.Dispose();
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


                dt = clsConectores.SeleccionarSiguienteRegistro (this.txtIdConector.Text);
                if (dt.Rows.Count == 0)
                    return;

                this.txtIdConector.Text = dt.Rows[0]["idconector"].ToString();
                CargarConector();
            }
            catch (Exception ex)
            {
                frmErrores err = new frmErrores(ex);
                err.BringToFront();
                err.ShowDialog(this);
                err.Dispose();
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


                // Like the other navigation buttons, this does not change the form's mode.
                dt = clsConectores.SeleccionarUltimoRegistro();
                if (dt.Rows.Count == 0)
                    return;

                this.txtIdConector.Text = dt.Rows[0]["idconector"].ToString();
                CargarConector();
            }
            catch (Exception ex)
            {
                frmErrores err = new frmErrores(ex);
                err.BringToFront();
                err.ShowDialog(this);
                err.Dispose();
            }
            finally
            {
                dt.Dispose();
            } 
        }

        /// <summary>
        /// Enters edit mode only if the shown code exists. The code editor is then disabled so the
        /// key cannot change, which also makes Guardar skip its duplicate check.
        /// </summary>
        private void bbEditar_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                if (!clsConectores.ExisteConector(this.txtIdConector.Text))
                {
                    MessageBox.Show("El conector seleccionado no existe para ser editada!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                
                this.BloquearControles(false);
                this.BloqueaMenu(true);
                this.txtIdConector.Enabled = false;
                this.txtConector.Focus();
            }
            catch (Exception ex)
            {
                frmErrores err = new frmErrores(ex);
                err.ShowDialog(this);
                err.Dispose();
            }
        }

        /// <summary>
        /// Handles double-clicks on grdConectores. Browse mode is forced first, so unsaved edits
        /// are dropped before the clicked row loads.
        /// </summary>
        private void grdBancos_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                BloquearControles(true);
                BloqueaMenu(false);

                DataRow fr = this.vwConectores.GetDataRow(this.vwConectores.FocusedRowHandle);
                // GetDataRow returns null when the focused handle has no data row, for example in
                // an empty grid; the editors then keep their previous values.
                if (fr == null)
                    return;

                this.txtIdConector.Text = fr["idconector"].ToString();
                CargarConector();

            }
            catch (Exception ex)
            {
                frmErrores err = new frmErrores(ex);
                err.ShowDialog(this);
                err.Dispose();
            }
        }
     
        private void bbCerrar_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.Close();
        }

        #endregion
    }
}
