/*
 * Maintains user groups and their per-form permissions in a ribbon form: the top half holds the
 * group's code, description and state beside a grid listing every group, and the bottom half holds
 * a permissions grid for the loaded group. All reads and writes go through
 * ReglasNegocio.clsGrupoUsuario and ReglasNegocio.clsGrupoPermisos, which return DataTables that
 * are bound straight to the grids. The form switches between a browse mode and an edit mode by
 * calling BloquearControles and BloqueaMenu together with opposite arguments. Whether Guardar
 * inserts or updates is decided by txtIdGrupo.Enabled, which Nuevo sets to true and Editar sets to
 * false. The navigation buttons and the double click on the group list only put a code into
 * txtIdGrupo and then call CargarGrupoUsuario, which reloads the fields and the permissions for
 * that code.
 */
using DevExpress.XtraBars.Ribbon;
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace SELRAZO.Formularios
{
    /// <summary>
    /// Every handler catches its own exceptions and shows them in a modal frmErrores, then disposes
    /// it, so an error never leaves a handler and the form stays open.
    /// </summary>
    public class drarolorGrupoUsuarios : RibbonForm
    {
        #region Variables Globales

        /// <summary>
        /// Hosts the Edición, Navegación and Cerrar groups; radialMenu1 is built over this same
        /// ribbon.
        /// </summary>
        private DevExpress.XtraBars.Ribbon.RibbonControl ribbon;
        private BarButtonItem bbPrimero;
        private BarButtonItem bbAnterior;
        private BarButtonItem bbNuevo;
        private BarButtonItem bbGuardar;
        private BarButtonItem bbCancelar;
        private BarButtonItem bbEditar;
        private BarButtonItem bbSiguiente;
        private BarButtonItem bbUltimo;
        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPage2;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rbpgEdicion;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rbpgNavegacion;
        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraEditors.GroupControl groupControl1;
        private DevExpress.XtraEditors.TextEdit txtDescripcion;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.TextEdit txtIdGrupo;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraBars.BarButtonItem bbCerrar;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rbpgCerrar;
        private BarButtonItem bbMenuPrincipal;
        private DevExpress.XtraEditors.LabelControl labelControl27;

        private DevExpress.XtraBars.Ribbon.RadialMenu radialMenu1;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.Bar bar2;
        private DevExpress.XtraEditors.ToggleSwitch tgCambiarFechaActual;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.ToggleSwitch tgEstado;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.SplitContainer splitContainer1;
        /// <summary>
        /// Read-only list of all groups, refilled on load and after each save; double clicking a
        /// row loads that group.
        /// </summary>
        private DevExpress.XtraGrid.GridControl grdGrupo;
        private DevExpress.XtraGrid.Views.Grid.GridView vwDetalle;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        /// <summary>
        /// Editable grid bound to the DataTable of permissions for the group in txtIdGrupo; Guardar
        /// passes that same table back to clsGrupoPermisos.Guardar.
        /// </summary>
        private DevExpress.XtraGrid.GridControl grdPermisos;
        private DevExpress.XtraGrid.Views.Grid.GridView vwPermisos;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView3;

        //Inicializar DevExpress 

        private DevExpress.XtraEditors.Repository.RepositoryItemToggleSwitch repoapertura =
            new DevExpress.XtraEditors.Repository.RepositoryItemToggleSwitch();

        /// <summary>
        /// Like repoapertura above, each permission column gets its own toggle editor instance,
        /// assigned per cell in vwPermisos_CustomRowCellEdit rather than bound to a column at
        /// design time.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemToggleSwitch repoedicion =
            new DevExpress.XtraEditors.Repository.RepositoryItemToggleSwitch();

        private DevExpress.XtraEditors.Repository.RepositoryItemToggleSwitch reponavegacion =
            new DevExpress.XtraEditors.Repository.RepositoryItemToggleSwitch();

        private DevExpress.XtraEditors.Repository.RepositoryItemToggleSwitch repoimpresion =
            new DevExpress.XtraEditors.Repository.RepositoryItemToggleSwitch();

        private DevExpress.XtraEditors.Repository.RepositoryItemToggleSwitch repomodificamesanteriores =
            new DevExpress.XtraEditors.Repository.RepositoryItemToggleSwitch();


        private DevExpress.XtraEditors.Repository.RepositoryItemToggleSwitch repoeditar =
            new DevExpress.XtraEditors.Repository.RepositoryItemToggleSwitch();

        private DevExpress.XtraEditors.Repository.RepositoryItemToggleSwitch reponuevo =
            new DevExpress.XtraEditors.Repository.RepositoryItemToggleSwitch();

        private DevExpress.XtraEditors.Repository.RepositoryItemToggleSwitch repoanular =
            new DevExpress.XtraEditors.Repository.RepositoryItemToggleSwitch();

        /// <summary>
        /// Contains the code, description and state editors and both bulk buttons, so disabling it
        /// in BloquearControles locks all of them at once.
        /// </summary>
        private Panel panel2;
        private DevExpress.XtraEditors.SimpleButton btnDesactivarTodo;
        private DevExpress.XtraEditors.SimpleButton btnActivarTodo;

        /// <summary>
        /// Container that owns radialMenu1 and barManager1 and is disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #endregion

        #region Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        public drarolorGrupoUsuarios()
        {
            InitializeComponent();
            // Same value InitializeComponent already assigns; the form keeps it in Tag as a
            // string.
            Tag = "68";
        }
        #endregion
        #region Forms

        /// <summary>
        /// Carga inicial del formulario
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void drarolorGrupoUsuarios_Load(object sender, EventArgs e)
        {
            try
            {
                // Fills the group list before any group is loaded, so the permissions grid starts
                // with no data source.
                grdGrupo.DataSource = ReglasNegocio.clsGrupoUsuario.Seleccionar();
                // Starts in browse mode: fields and permissions locked, navigation and
                // Nuevo/Editar available, Guardar/Cancelar off.
                BloquearControles(true);
                BloqueaMenu(false);
            }
            catch (System.Exception ex)
            {
                frmErrores f = new frmErrores(ex);
                f.ShowDialog(this);
                f.Dispose();
            }
        }
        #endregion
        #region Procedimientos Generales
        /// <summary>
        /// Bloquear controles
        /// </summary>
        /// <param name="bloquea"></param>
        public void BloquearControles(bool bloquea)
        {
            try
            {
                // true means browse mode (panel disabled, permissions read-only) and false means
                // edit mode; callers pair it with BloqueaMenu using the opposite argument.
                if (bloquea)
                {
                    panel2.Enabled = false;
                    vwPermisos.OptionsBehavior.ReadOnly = true;
                }
                else
                {
                    panel2.Enabled = true;
                    vwPermisos.OptionsBehavior.ReadOnly = false;
                }
            }
            catch (System.Exception ex)
            {
                frmErrores er = new frmErrores(ex);
                er.ShowDialog(this);
                er.Dispose();
            }
        }


        /// <summary>
        /// Bloquear Menú
        /// </summary>
        /// <param name="bloquea"></param>
        public void BloqueaMenu(bool bloquea)
        {
            try
            {
                // true here means edit mode: only Guardar and Cancelar stay enabled, so a record
                // cannot be left by navigating or by starting another new or edit while unsaved.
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
                    // Browse mode: every button except Guardar and Cancelar is enabled.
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
                frmErrores er = new frmErrores(ex);
                er.ShowDialog(this);
                er.Dispose();
            }
        }
        /// <summary>
        /// Limpiar controles
        /// </summary>
        private void LimpiarControles()
        {
            txtIdGrupo.Text = "";
            txtDescripcion.Text = "";
            // Resets to the same defaults Nuevo uses: state on, CambiarFechaActual off.
            tgEstado.EditValue = true;
            tgCambiarFechaActual.EditValue = false;
        }

        /// <summary>
        /// Limpiar tabla de permisos
        /// </summary>
        private void LimpiarPermisos()
        {
            DataTable dt = new DataTable();
            try
            {
                // With no permissions loaded yet, such as right after Load, there is nothing to
                // clear.
                if (grdPermisos.DataSource == null) return;
                dt = (DataTable)grdPermisos.DataSource;
                // Empties the table bound to the grid rather than replacing it, and AcceptChanges
                // then removes the deleted rows completely so the table carries no pending
                // deletions.
                dt.Rows.Clear();
                dt.AcceptChanges();
                grdPermisos.DataSource = dt;
            }
            catch (System.Exception ex)
            {
                frmErrores er = new frmErrores(ex);
                er.ShowDialog(this);
                er.Dispose();
            }
            finally
            {
                // The table created at the top is replaced when a data source exists; this dispose
                // runs on whichever table dt refers to at the end.
                dt.Dispose();
            }
        }
        /// <summary>
        /// Permite ingresar un nuevo registro
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void bbNuevo_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                // Unlocks the fields and switches the ribbon to edit mode before clearing them.
                BloquearControles(false);
                BloqueaMenu(true);

                // Enabling the code field marks this as a new record; Guardar reads
                // txtIdGrupo.Enabled to pick insert over update.
                txtIdGrupo.Enabled = true;
                txtIdGrupo.Text = "";
                txtDescripcion.Text = "";
                tgEstado.EditValue = true;
                tgCambiarFechaActual.EditValue = false;
                // Empties the old group's permission rows; the new group's rows are fetched only
                // after it is saved.
                LimpiarPermisos();
                txtIdGrupo.Focus();
            }
            catch (System.Exception ex)
            {
                frmErrores er = new frmErrores(ex);
                er.BringToFront();
                er.ShowDialog(this);
                er.Dispose();

            }
        }

        /// <summary>
        /// Permite guardar los datos digitados en el formulario
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void bbGuardar_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Kept separate from the handler so the save logic lives in Guardar.
            Guardar();
        }

        /// <summary>
        /// Guardar
        /// </summary>
        private void Guardar()
        {
            try
            {
                // Both checks trim first, so a code or description of only spaces is rejected and
                // focus moves to the offending field.
                if (txtIdGrupo.Text.Trim().Length == 0)
                {
                    MessageBox.Show("Debe ingresar un código válido", Text, MessageBoxButtons.OK,
                                    MessageBoxIcon.Exclamation);
                    txtIdGrupo.Focus();

                    return;
                }
                if (txtDescripcion.Text.Trim().Length == 0)
                {
                    MessageBox.Show("Debe ingresar una descripción válida", Text, MessageBoxButtons.OK,
                                    MessageBoxIcon.Exclamation);
                    txtDescripcion.Focus();

                    return;
                }
                bool esNuevo = false;

                // txtIdGrupo.Enabled is true only after Nuevo; Editar disables it, so a disabled
                // code means the group already exists.
                if (txtIdGrupo.Enabled)
                {
                    esNuevo = true;
                    // A new code that already exists stops the save; the message is shown with
                    // only an OK button, so the user must use Editar to change that group.
                    if (ReglasNegocio.clsGrupoUsuario.ExisteGrupoUsuario(txtIdGrupo.Text.Trim()))
                    {
                        MessageBox.Show(string.Format("El código {0} ya existe, desea actualizar el registro ?", txtIdGrupo.Text.Trim()), Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    }
                }
                // Commits any value still open in a permission cell and the focused row into the
                // bound DataTable, so the table passed to clsGrupoPermisos.Guardar holds the last
                // edit.
                vwPermisos.PostEditor();
                vwPermisos.UpdateCurrentRow();
                // Both toggles are read through bool.Parse of their EditValue text, so each must
                // hold a boolean; "True" or "False" parse, anything else throws into the catch
                // below.
                ReglasNegocio.clsGrupoUsuario.Guardar(txtIdGrupo.Text
                                                    , txtDescripcion.Text
                                                    , bool.Parse(tgEstado.EditValue.ToString())
                                                    ,
                                                    bool.Parse(tgCambiarFechaActual.EditValue.ToString()));
                // Editing: saves the permissions the user changed, then reloads them from the
                // store.
                if (esNuevo==false)
                {
                    ReglasNegocio.clsGrupoPermisos.Guardar(txtIdGrupo.Text, (DataTable) grdPermisos.DataSource);
                    grdPermisos.DataSource = ReglasNegocio.clsGrupoPermisos.Seleccionar(txtIdGrupo.Text);
                }
                else
                {
                    // New group: the group row was just saved, so the permissions for its code are
                    // fetched first and that table is saved straight back, storing the rows
                    // returned for the new group.
                    grdPermisos.DataSource = ReglasNegocio.clsGrupoPermisos.Seleccionar(txtIdGrupo.Text);
                    ReglasNegocio.clsGrupoPermisos.Guardar(txtIdGrupo.Text, (DataTable)grdPermisos.DataSource);

                }
                // Refreshes the list so a new group or changed description appears, then returns
                // to browse mode.
                grdGrupo.DataSource = ReglasNegocio.clsGrupoUsuario.Seleccionar();
                BloquearControles(true);
                BloqueaMenu(false);
            }
            catch (System.Exception ex)
            {
                frmErrores er = new frmErrores(ex);
                er.ShowDialog(this);
                er.Dispose();
            }
        }

        /// <summary>
        /// Permite Editar el registro seleccionado
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void bbEditar_ItemClick(object sender, ItemClickEventArgs e)
        {

            try
            {
                // The check runs against the code currently shown, so an empty or unsaved code
                // cannot enter edit mode.
                if (!ReglasNegocio.clsGrupoUsuario.ExisteGrupoUsuario(txtIdGrupo.Text))
                {
                    MessageBox.Show(@"El usuario seleccionado no existe para ser editado!", Text, MessageBoxButtons.OK,
                                    MessageBoxIcon.Information);

                    return;
                }

                BloquearControles(false);
                BloqueaMenu(true);
                // Locks the key so Guardar treats the save as an update of this code.
                txtIdGrupo.Enabled = false;
                txtDescripcion.Focus();
            }
            catch (System.Exception ex)
            {
                frmErrores er = new frmErrores(ex);
                er.ShowDialog(this);
                er.Dispose();
            }
        }

        /// <summary>
        /// Permite cancelar lo que el usuario estaba ingresando,retorna los datos originales del registro
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void bbCancelar_ItemClick(object sender, ItemClickEventArgs e)
        {
            DataTable DT = new DataTable();
            try
            {
                BloquearControles(true);
                BloqueaMenu(false);

                // Cancelling a new record with no code typed clears both the fields and the
                // permission rows.
                if (txtIdGrupo.Text.Trim() == "")
                {
                    LimpiarControles();
                    LimpiarPermisos();
                    return;
                }
                // A code that was typed but never saved is not found, so the fields are reset; the
                // permission grid is left as it is in this case.
                DT = ReglasNegocio.clsGrupoUsuario.Seleccionar(txtIdGrupo.Text);
                if (DT.Rows.Count == 0)
                {
                    LimpiarControles();
                    return;
                }

                // Reloads the stored values over whatever was edited; CargarGrupoUsuario queries
                // the group again itself.
                CargarGrupoUsuario();
            }
            catch (System.Exception ex)
            {
                frmErrores er = new frmErrores(ex);
                er.ShowDialog(this);
                er.Dispose();
            }
            finally
            {
                DT.Dispose();
            }
        }

        /// <summary>
        /// Cargar datos del grupo
        /// </summary>
        private void CargarGrupoUsuario()
        {
            DataTable DT = new DataTable();
            try
            {
                // Reads the group for the code already placed in txtIdGrupo; an unknown code
                // returns no rows and leaves every field untouched.
                DT = ReglasNegocio.clsGrupoUsuario.Seleccionar(txtIdGrupo.Text);
                if (DT.Rows.Count == 0) return;

                txtDescripcion.Text = DT.Rows[0]["Descripcion"].ToString();
                // Estado must convert to "True" or "False" text for bool.Parse to succeed.
                tgEstado.EditValue = bool.Parse(DT.Rows[0]["Estado"].ToString());

                // An empty CambiarFechaActual value is skipped, leaving the toggle at whatever it
                // held before.
                if (DT.Rows[0]["CambiarFechaActual"].ToString() != "")
                    tgCambiarFechaActual.EditValue = bool.Parse(DT.Rows[0]["CambiarFechaActual"].ToString());

                // A new table replaces the grid's source on every load, so the columns are
                // configured again after each bind.
                grdPermisos.DataSource = ReglasNegocio.clsGrupoPermisos.Seleccionar(txtIdGrupo.Text);
                // IdGrupo and Tag stay in the table but are hidden; Formulario and Categoria are
                // shown read-only, so only the permission toggles can be changed.
                vwPermisos.Columns["IdGrupo"].Visible = false;
                vwPermisos.Columns["Tag"].Visible = false;
                vwPermisos.Columns["Formulario"].OptionsColumn.AllowEdit = false;
                vwPermisos.Columns["Categoria"].OptionsColumn.AllowEdit = false;
                vwPermisos.BestFitColumns();

            }
            catch (System.Exception ex)
            {
                frmErrores er = new frmErrores(ex);
                er.ShowDialog(this);
                er.Dispose();
            }
            finally
            {
                DT.Dispose();
            }
        }

        /// <summary>
        /// Cargar el primer registro
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void bbPrimero_ItemClick(object sender, ItemClickEventArgs e)
        {
            DataTable DT = new DataTable();
            try
            {
                // First and last need no current code; previous and next below pass the current
                // code so the business layer can find the neighbour.
                DT = ReglasNegocio.clsGrupoUsuario.SeleccionarPrimerRegistro();
                // When there is no record in that direction the current group stays on screen
                // unchanged.
                if (DT.Rows.Count == 0) return;
                txtIdGrupo.Text = DT.Rows[0]["IdGrupo"].ToString();
                CargarGrupoUsuario();

            }
            catch (System.Exception ex)
            {
                frmErrores er = new frmErrores(ex);
                er.ShowDialog(this);
                er.Dispose();
            }
            finally
            {
                DT.Dispose();
            }
        }
        /// <summary>
        /// Cargar el registro anterior
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void bbAnterior_ItemClick(object sender, ItemClickEventArgs e)
        {
            DataTable DT = new DataTable();
            try
            {
                // With an empty code the lookup depends on how SeleccionarAnteriorRegistro handles
                // an empty string.
                DT = ReglasNegocio.clsGrupoUsuario.SeleccionarAnteriorRegistro(txtIdGrupo.Text);
                if (DT.Rows.Count == 0) return;
                txtIdGrupo.Text = DT.Rows[0]["IdGrupo"].ToString();
                CargarGrupoUsuario();

            }
            catch (System.Exception ex)
            {
                frmErrores er = new frmErrores(ex);
                er.ShowDialog(this);
                er.Dispose();
            }
            finally
            {
                DT.Dispose();
            }
        }

        /// <summary>
        /// Cargar el registro siguiente
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void bbSiguiente_ItemClick(object sender, ItemClickEventArgs e)
        {
            DataTable DT = new DataTable();
            try
            {
                DT = ReglasNegocio.clsGrupoUsuario.SeleccionarSiguienteRegistro(txtIdGrupo.Text);
                if (DT.Rows.Count == 0) return;
                txtIdGrupo.Text = DT.Rows[0]["IdGrupo"].ToString();
                CargarGrupoUsuario();

            }
            catch (System.Exception ex)
            {
                frmErrores er = new frmErrores(ex);
                er.ShowDialog(this);
                er.Dispose();
            }
            finally
            {
                DT.Dispose();
            }
        }
        /// <summary>
        /// Cargar el ultimo registro
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void bbUltimo_ItemClick(object sender, ItemClickEventArgs e)
        {
            DataTable DT = new DataTable();
            try
            {
                DT = ReglasNegocio.clsGrupoUsuario.SeleccionarUltimoRegistro();
                // Unlike the other navigation handlers, an empty result here also clears the
                // permission rows.
                if (DT.Rows.Count == 0)
                {
                    LimpiarPermisos();
                    return;
                }
                txtIdGrupo.Text = DT.Rows[0]["IdGrupo"].ToString();
                CargarGrupoUsuario();

            }
            catch (System.Exception ex)
            {
                frmErrores er = new frmErrores(ex);
                er.ShowDialog(this);
                er.Dispose();
            }
            finally
            {
                DT.Dispose();
            }
        }
        #endregion
        #region Grid Grupo
        /// <summary>
        /// Permite cargar el registro con un doble clic
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void grdGrupoUsuario_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                // Switches to browse mode before loading; if this happens during edit mode the
                // pending changes are not saved.
                BloquearControles(true);
                BloqueaMenu(false);
                // GetDataRow returns null when the focused handle is not a data row, for example
                // the auto-filter row, so nothing is loaded.
                DataRow DR = vwDetalle.GetDataRow(vwDetalle.FocusedRowHandle);
                if (DR == null)
                    return;
                txtIdGrupo.Text = DR["IdGrupo"].ToString();
                CargarGrupoUsuario();

            }
            catch (System.Exception ex)
            {
                frmErrores er = new frmErrores(ex);
                er.ShowDialog(this);
                er.Dispose();
            }
        }

        #endregion
        #region BarSubItem

        /// <summary>
        /// Permite cerrar el formulario
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void bbCerrar_ItemClick(object sender, ItemClickEventArgs e)
        {
            Close();
        }

        private void bbMenuPrincipal_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Delegates to a shared helper that receives this form, its radial menu and its bar
            // manager.
            ReglasNegocio.General.RadialMenu(this, radialMenu1,barManager1);
        }
        #endregion

        #region Eventos de Grid
        private void vwPermisos_CustomRowCellEdit(object sender, CustomRowCellEditEventArgs e)
        {
            // Negative handles are not data rows, such as the auto-filter row enabled on this
            // view, so those cells keep the default editor.
            if (e.RowHandle < 0) return;
            // Field names are compared in lower case, so column names like "Apertura" match;
            // columns not listed keep the grid's default editor.
            switch (e.Column.FieldName.ToLower())
            {
                case "apertura":
                    e.RepositoryItem = repoapertura;
                    break;
                case "edicion":
                    e.RepositoryItem = repoedicion;
                    break;
                case "navegacion":
                    e.RepositoryItem = reponavegacion;
                    break;
                case "impresion":
                    e.RepositoryItem = repoimpresion;
                    break;
                case "modificadocmesanteriores":
                    e.RepositoryItem = repomodificamesanteriores;
                    break;
                case "editar":
                    e.RepositoryItem = repoeditar;
                    break;
                case "nuevo":
                    e.RepositoryItem = reponuevo;
                    break;
                case "anular":
                    e.RepositoryItem = repoanular;
                    break;
            }
        }



        #endregion

        /// <summary>
        /// Sits in panel2, so it works only in edit mode; it changes the bound table directly and
        /// Guardar later sends that table to clsGrupoPermisos.Guardar.
        /// </summary>
        private void btnActivarTodo_Click(object sender, EventArgs e)
        {
            DataTable dt = (DataTable)grdPermisos.DataSource;
            if (dt == null) return;
            // Sets seven of the permission columns on every row; ModificaDocMesAnteriores is not
            // among them and keeps its values.
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                dt.Rows[i]["Apertura"] = true;
                dt.Rows[i]["Edicion"] = true;
                dt.Rows[i]["Navegacion"] = true;
                dt.Rows[i]["Impresion"] = true;
                dt.Rows[i]["Nuevo"] = true;
                dt.Rows[i]["Editar"] = true;
                dt.Rows[i]["Anular"] = true;
            }
            // Leaves every row Unchanged, so the table holds the new values with no pending-change
            // flags, then rebinds it.
            dt.AcceptChanges();
            grdPermisos.DataSource = dt;
        }

        /// <summary>
        /// Mirror of btnActivarTodo_Click with false, touching the same seven columns.
        /// </summary>
        private void btnDesactivarTodo_Click(object sender, EventArgs e)
        {
            DataTable dt = (DataTable)grdPermisos.DataSource;
            if (dt == null) return;
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                dt.Rows[i]["Apertura"] = false;
                dt.Rows[i]["Edicion"] = false;
                dt.Rows[i]["Navegacion"] = false;
                dt.Rows[i]["Impresion"] = false;
                dt.Rows[i]["Nuevo"] = false;
                dt.Rows[i]["Editar"] = false;
                dt.Rows[i]["Anular"] = false;
            }
            // Same commit and rebind as in btnActivarTodo_Click.
            dt.AcceptChanges();
            grdPermisos.DataSource = dt;
        }

        #region Diseñador

        /// <summary>
        /// Releases the components container, which owns radialMenu1 and barManager1.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout and wires every ribbon button, the grid double click and the form Load
        /// to the handlers above. The code field is numeric with at most 8 digits, the description
        /// holds at most 50 characters, and the CambiarFechaActual toggle and its label are created
        /// hidden.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(drarolorGrupoUsuarios));
            ribbon = new DevExpress.XtraBars.Ribbon.RibbonControl();
            bbPrimero = new DevExpress.XtraBars.BarButtonItem();
            bbAnterior = new DevExpress.XtraBars.BarButtonItem();
            bbNuevo = new DevExpress.XtraBars.BarButtonItem();
            bbGuardar = new DevExpress.XtraBars.BarButtonItem();
            bbCancelar = new DevExpress.XtraBars.BarButtonItem();
            bbEditar = new DevExpress.XtraBars.BarButtonItem();
            bbSiguiente = new DevExpress.XtraBars.BarButtonItem();
            bbUltimo = new DevExpress.XtraBars.BarButtonItem();
            bbCerrar = new DevExpress.XtraBars.BarButtonItem();
            bbMenuPrincipal = new DevExpress.XtraBars.BarButtonItem();
            ribbonPage2 = new DevExpress.XtraBars.Ribbon.RibbonPage();
            rbpgEdicion = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            rbpgNavegacion = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            rbpgCerrar = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            panel1 = new System.Windows.Forms.Panel();
            grdPermisos = new DevExpress.XtraGrid.GridControl();
            vwPermisos = new DevExpress.XtraGrid.Views.Grid.GridView();
            gridView3 = new DevExpress.XtraGrid.Views.Grid.GridView();
            groupControl1 = new DevExpress.XtraEditors.GroupControl();
            splitContainer1 = new System.Windows.Forms.SplitContainer();
            panel2 = new System.Windows.Forms.Panel();
            btnDesactivarTodo = new DevExpress.XtraEditors.SimpleButton();
            btnActivarTodo = new DevExpress.XtraEditors.SimpleButton();
            txtIdGrupo = new DevExpress.XtraEditors.TextEdit();
            labelControl3 = new DevExpress.XtraEditors.LabelControl();
            tgCambiarFechaActual = new DevExpress.XtraEditors.ToggleSwitch();
            labelControl4 = new DevExpress.XtraEditors.LabelControl();
            labelControl1 = new DevExpress.XtraEditors.LabelControl();
            tgEstado = new DevExpress.XtraEditors.ToggleSwitch();
            labelControl5 = new DevExpress.XtraEditors.LabelControl();
            txtDescripcion = new DevExpress.XtraEditors.TextEdit();
            labelControl2 = new DevExpress.XtraEditors.LabelControl();
            labelControl27 = new DevExpress.XtraEditors.LabelControl();
            grdGrupo = new DevExpress.XtraGrid.GridControl();
            vwDetalle = new DevExpress.XtraGrid.Views.Grid.GridView();
            gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            radialMenu1 = new DevExpress.XtraBars.Ribbon.RadialMenu(components);
            barManager1 = new DevExpress.XtraBars.BarManager(components);
            barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            bar2 = new DevExpress.XtraBars.Bar();
            ((System.ComponentModel.ISupportInitialize)ribbon).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControl1).BeginInit();
            layoutControl1.SuspendLayout();
            panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)grdPermisos).BeginInit();
            ((System.ComponentModel.ISupportInitialize)vwPermisos).BeginInit();
            ((System.ComponentModel.ISupportInitialize)gridView3).BeginInit();
            ((System.ComponentModel.ISupportInitialize)groupControl1).BeginInit();
            groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)splitContainer1).BeginInit();
            splitContainer1.Panel1.SuspendLayout();
            splitContainer1.Panel2.SuspendLayout();
            splitContainer1.SuspendLayout();
            panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)txtIdGrupo.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)tgCambiarFechaActual.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)tgEstado.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtDescripcion.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)grdGrupo).BeginInit();
            ((System.ComponentModel.ISupportInitialize)vwDetalle).BeginInit();
            ((System.ComponentModel.ISupportInitialize)gridView1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlGroup1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem2).BeginInit();
            ((System.ComponentModel.ISupportInitialize)radialMenu1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)barManager1).BeginInit();
            SuspendLayout();
            // 
            // ribbon
            // 
            ribbon.ApplicationButtonText = null;
            ribbon.AutoSizeItems = true;
            ribbon.DrawGroupsBorder = false;
            ribbon.ExpandCollapseItem.Id = 0;
            ribbon.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            ribbon.ExpandCollapseItem,
            bbPrimero,
            bbAnterior,
            bbNuevo,
            bbGuardar,
            bbCancelar,
            bbEditar,
            bbSiguiente,
            bbUltimo,
            bbCerrar,
            bbMenuPrincipal});
            ribbon.Location = new System.Drawing.Point(0, 0);
            ribbon.MaxItemId = 23;
            ribbon.Name = "ribbon";
            ribbon.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] {
            ribbonPage2});
            ribbon.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonControlStyle.Office2010;
            ribbon.ShowApplicationButton = DevExpress.Utils.DefaultBoolean.False;
            ribbon.ShowCategoryInCaption = false;
            ribbon.ShowExpandCollapseButton = DevExpress.Utils.DefaultBoolean.False;
            ribbon.ShowFullScreenButton = DevExpress.Utils.DefaultBoolean.False;
            ribbon.ShowPageHeadersMode = DevExpress.XtraBars.Ribbon.ShowPageHeadersMode.Show;
            ribbon.ShowToolbarCustomizeItem = false;
            ribbon.Size = new System.Drawing.Size(907, 102);
            ribbon.Toolbar.ShowCustomizeItem = false;
            ribbon.ToolbarLocation = DevExpress.XtraBars.Ribbon.RibbonQuickAccessToolbarLocation.Hidden;
            // 
            // bbPrimero
            // 
            bbPrimero.Caption = "Primer Registro";
            bbPrimero.Glyph = (System.Drawing.Image)resources.GetObject("bbPrimero.Glyph");
            bbPrimero.Id = 13;
            bbPrimero.ItemAppearance.Normal.Options.UseImage = true;
            bbPrimero.LargeGlyph = (System.Drawing.Image)resources.GetObject("bbPrimero.LargeGlyph");
            bbPrimero.Name = "bbPrimero";
            bbPrimero.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            bbPrimero.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(bbPrimero_ItemClick);
            // 
            // bbAnterior
            // 
            bbAnterior.Caption = "Registro Anterior";
            bbAnterior.Description = "Registro Anterior";
            bbAnterior.Glyph = (System.Drawing.Image)resources.GetObject("bbAnterior.Glyph");
            bbAnterior.Id = 14;
            bbAnterior.LargeGlyph = (System.Drawing.Image)resources.GetObject("bbAnterior.LargeGlyph");
            bbAnterior.Name = "bbAnterior";
            bbAnterior.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            bbAnterior.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(bbAnterior_ItemClick);
            // 
            // bbNuevo
            // 
            bbNuevo.Caption = "Nuevo";
            bbNuevo.Glyph = (System.Drawing.Image)resources.GetObject("bbNuevo.Glyph");
            bbNuevo.Id = 15;
            bbNuevo.LargeGlyph = (System.Drawing.Image)resources.GetObject("bbNuevo.LargeGlyph");
            bbNuevo.Name = "bbNuevo";
            bbNuevo.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            bbNuevo.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(bbNuevo_ItemClick);
            // 
            // bbGuardar
            // 
            bbGuardar.Caption = "Guardar";
            bbGuardar.Glyph = (System.Drawing.Image)resources.GetObject("bbGuardar.Glyph");
            bbGuardar.Id = 16;
            bbGuardar.LargeGlyph = (System.Drawing.Image)resources.GetObject("bbGuardar.LargeGlyph");
            bbGuardar.Name = "bbGuardar";
            bbGuardar.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            bbGuardar.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(bbGuardar_ItemClick);
            // 
            // bbCancelar
            // 
            bbCancelar.Caption = "Cancelar";
            bbCancelar.Glyph = (System.Drawing.Image)resources.GetObject("bbCancelar.Glyph");
            bbCancelar.Id = 17;
            bbCancelar.LargeGlyph = (System.Drawing.Image)resources.GetObject("bbCancelar.LargeGlyph");
            bbCancelar.Name = "bbCancelar";
            bbCancelar.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            bbCancelar.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(bbCancelar_ItemClick);
            // 
            // bbEditar
            // 
            bbEditar.Caption = "Editar";
            bbEditar.Glyph = (System.Drawing.Image)resources.GetObject("bbEditar.Glyph");
            bbEditar.Id = 18;
            bbEditar.LargeGlyph = (System.Drawing.Image)resources.GetObject("bbEditar.LargeGlyph");
            bbEditar.Name = "bbEditar";
            bbEditar.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            bbEditar.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(bbEditar_ItemClick);
            // 
            // bbSiguiente
            // 
            bbSiguiente.Caption = "Registro Siguiente";
            bbSiguiente.Glyph = (System.Drawing.Image)resources.GetObject("bbSiguiente.Glyph");
            bbSiguiente.Id = 19;
            bbSiguiente.LargeGlyph = (System.Drawing.Image)resources.GetObject("bbSiguiente.LargeGlyph");
            bbSiguiente.Name = "bbSiguiente";
            bbSiguiente.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(bbSiguiente_ItemClick);
            // 
            // bbUltimo
            // 
            bbUltimo.Caption = "Ultimo Registro";
            bbUltimo.Glyph = (System.Drawing.Image)resources.GetObject("bbUltimo.Glyph");
            bbUltimo.Id = 20;
            bbUltimo.LargeGlyph = (System.Drawing.Image)resources.GetObject("bbUltimo.LargeGlyph");
            bbUltimo.Name = "bbUltimo";
            bbUltimo.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(bbUltimo_ItemClick);
            // 
            // bbCerrar
            // 
            bbCerrar.Caption = "Cerrar";
            bbCerrar.CategoryGuid = new System.Guid("6ffddb2b-9015-4d97-a4c1-91613e0ef537");
            bbCerrar.Glyph = (System.Drawing.Image)resources.GetObject("bbCerrar.Glyph");
            bbCerrar.Id = 21;
            bbCerrar.LargeGlyph = (System.Drawing.Image)resources.GetObject("bbCerrar.LargeGlyph");
            bbCerrar.Name = "bbCerrar";
            bbCerrar.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(bbCerrar_ItemClick);
            // 
            // bbMenuPrincipal
            // 
            bbMenuPrincipal.Caption = "Menu Principal";
            bbMenuPrincipal.Glyph = (System.Drawing.Image)resources.GetObject("bbMenuPrincipal.Glyph");
            bbMenuPrincipal.Id = 22;
            bbMenuPrincipal.LargeGlyph = (System.Drawing.Image)resources.GetObject("bbMenuPrincipal.LargeGlyph");
            bbMenuPrincipal.Name = "bbMenuPrincipal";
            bbMenuPrincipal.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(bbMenuPrincipal_ItemClick);
            // 
            // ribbonPage2
            // 
            ribbonPage2.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            rbpgEdicion,
            rbpgNavegacion,
            rbpgCerrar});
            ribbonPage2.Name = "ribbonPage2";
            ribbonPage2.Text = "Menú";
            // 
            // rbpgEdicion
            // 
            rbpgEdicion.ItemLinks.Add(bbMenuPrincipal);
            rbpgEdicion.ItemLinks.Add(bbNuevo);
            rbpgEdicion.ItemLinks.Add(bbGuardar);
            rbpgEdicion.ItemLinks.Add(bbEditar);
            rbpgEdicion.ItemLinks.Add(bbCancelar);
            rbpgEdicion.Name = "rbpgEdicion";
            rbpgEdicion.ShowCaptionButton = false;
            rbpgEdicion.Text = "Edición";
            // 
            // rbpgNavegacion
            // 
            rbpgNavegacion.ItemLinks.Add(bbPrimero);
            rbpgNavegacion.ItemLinks.Add(bbAnterior);
            rbpgNavegacion.ItemLinks.Add(bbSiguiente);
            rbpgNavegacion.ItemLinks.Add(bbUltimo);
            rbpgNavegacion.Name = "rbpgNavegacion";
            rbpgNavegacion.ShowCaptionButton = false;
            rbpgNavegacion.Text = "Navegación";
            // 
            // rbpgCerrar
            // 
            rbpgCerrar.ItemLinks.Add(bbCerrar);
            rbpgCerrar.Name = "rbpgCerrar";
            rbpgCerrar.ShowCaptionButton = false;
            rbpgCerrar.Text = "Cerrar";
            // 
            // layoutControl1
            // 
            layoutControl1.Controls.Add(panel1);
            layoutControl1.Controls.Add(groupControl1);
            layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            layoutControl1.Location = new System.Drawing.Point(0, 102);
            layoutControl1.Name = "layoutControl1";
            layoutControl1.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(419, 266, 250, 350);
            layoutControl1.Root = layoutControlGroup1;
            layoutControl1.Size = new System.Drawing.Size(907, 533);
            layoutControl1.TabIndex = 1;
            layoutControl1.Text = "layoutControl1";
            // 
            // panel1
            // 
            panel1.Controls.Add(grdPermisos);
            panel1.Location = new System.Drawing.Point(2, 167);
            panel1.Name = "panel1";
            panel1.Size = new System.Drawing.Size(903, 364);
            panel1.TabIndex = 4;
            // 
            // grdPermisos
            // 
            grdPermisos.Dock = System.Windows.Forms.DockStyle.Fill;
            grdPermisos.Location = new System.Drawing.Point(0, 0);
            grdPermisos.MainView = vwPermisos;
            grdPermisos.Name = "grdPermisos";
            grdPermisos.Size = new System.Drawing.Size(903, 364);
            grdPermisos.TabIndex = 21;
            grdPermisos.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            vwPermisos,
            gridView3});
            // 
            // vwPermisos
            // 
            vwPermisos.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            vwPermisos.GridControl = grdPermisos;
            vwPermisos.Name = "vwPermisos";
            vwPermisos.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            vwPermisos.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            vwPermisos.OptionsBehavior.AllowIncrementalSearch = true;
            vwPermisos.OptionsSelection.EnableAppearanceFocusedRow = false;
            vwPermisos.OptionsSelection.MultiSelect = true;
            vwPermisos.OptionsView.EnableAppearanceOddRow = true;
            vwPermisos.OptionsView.ShowAutoFilterRow = true;
            vwPermisos.CustomRowCellEdit += new DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventHandler(vwPermisos_CustomRowCellEdit);
            // 
            // gridView3
            // 
            gridView3.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            gridView3.GridControl = grdPermisos;
            gridView3.Name = "gridView3";
            gridView3.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            gridView3.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            gridView3.OptionsBehavior.AllowIncrementalSearch = true;
            gridView3.OptionsBehavior.Editable = false;
            gridView3.OptionsSelection.EnableAppearanceFocusedRow = false;
            gridView3.OptionsSelection.MultiSelect = true;
            gridView3.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CellSelect;
            // 
            // groupControl1
            // 
            groupControl1.Controls.Add(splitContainer1);
            groupControl1.Location = new System.Drawing.Point(2, 2);
            groupControl1.Name = "groupControl1";
            groupControl1.ShowCaption = false;
            groupControl1.Size = new System.Drawing.Size(903, 161);
            groupControl1.TabIndex = 0;
            groupControl1.Text = "groupControl1";
            groupControl1.UseDisabledStatePainter = false;
            // 
            // splitContainer1
            // 
            splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            splitContainer1.Location = new System.Drawing.Point(2, 2);
            splitContainer1.Name = "splitContainer1";
            splitContainer1.Panel1.Controls.Add(panel2);
            splitContainer1.Panel2.Controls.Add(grdGrupo);
            splitContainer1.Size = new System.Drawing.Size(899, 157);
            splitContainer1.SplitterDistance = 364;
            splitContainer1.TabIndex = 186;
            // 
            // panel2
            // 
            panel2.Controls.Add(btnDesactivarTodo);
            panel2.Controls.Add(btnActivarTodo);
            panel2.Controls.Add(txtIdGrupo);
            panel2.Controls.Add(labelControl3);
            panel2.Controls.Add(tgCambiarFechaActual);
            panel2.Controls.Add(labelControl4);
            panel2.Controls.Add(labelControl1);
            panel2.Controls.Add(tgEstado);
            panel2.Controls.Add(labelControl5);
            panel2.Controls.Add(txtDescripcion);
            panel2.Controls.Add(labelControl2);
            panel2.Controls.Add(labelControl27);
            panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            panel2.Location = new System.Drawing.Point(0, 0);
            panel2.Name = "panel2";
            panel2.Size = new System.Drawing.Size(364, 157);
            panel2.TabIndex = 186;
            // 
            // btnDesactivarTodo
            // 
            btnDesactivarTodo.Appearance.BackColor = System.Drawing.Color.White;
            btnDesactivarTodo.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            btnDesactivarTodo.Appearance.Options.UseBackColor = true;
            btnDesactivarTodo.Appearance.Options.UseFont = true;
            btnDesactivarTodo.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            btnDesactivarTodo.Location = new System.Drawing.Point(180, 76);
            btnDesactivarTodo.LookAndFeel.SkinName = "Office 2013";
            btnDesactivarTodo.LookAndFeel.UseDefaultLookAndFeel = false;
            btnDesactivarTodo.Name = "btnDesactivarTodo";
            btnDesactivarTodo.Size = new System.Drawing.Size(99, 23);
            btnDesactivarTodo.TabIndex = 187;
            btnDesactivarTodo.Text = "Desactivar todo";
            btnDesactivarTodo.Click += new System.EventHandler(btnDesactivarTodo_Click);
            // 
            // btnActivarTodo
            // 
            btnActivarTodo.Appearance.BackColor = System.Drawing.Color.White;
            btnActivarTodo.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            btnActivarTodo.Appearance.Options.UseBackColor = true;
            btnActivarTodo.Appearance.Options.UseFont = true;
            btnActivarTodo.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            btnActivarTodo.Location = new System.Drawing.Point(76, 76);
            btnActivarTodo.LookAndFeel.SkinName = "Office 2013";
            btnActivarTodo.LookAndFeel.UseDefaultLookAndFeel = false;
            btnActivarTodo.Name = "btnActivarTodo";
            btnActivarTodo.Size = new System.Drawing.Size(99, 23);
            btnActivarTodo.TabIndex = 186;
            btnActivarTodo.Text = "Activar todo";
            btnActivarTodo.Click += new System.EventHandler(btnActivarTodo_Click);
            // 
            // txtIdGrupo
            // 
            txtIdGrupo.Location = new System.Drawing.Point(85, 3);
            txtIdGrupo.Name = "txtIdGrupo";
            txtIdGrupo.Properties.Mask.EditMask = "d";
            txtIdGrupo.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            txtIdGrupo.Properties.MaxLength = 8;
            txtIdGrupo.Size = new System.Drawing.Size(134, 20);
            txtIdGrupo.TabIndex = 1;
            // 
            // labelControl3
            // 
            labelControl3.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            labelControl3.Appearance.ForeColor = System.Drawing.Color.Red;
            labelControl3.LineColor = System.Drawing.Color.Orange;
            labelControl3.LineLocation = DevExpress.XtraEditors.LineLocation.Left;
            labelControl3.LineOrientation = DevExpress.XtraEditors.LabelLineOrientation.Horizontal;
            labelControl3.LineVisible = true;
            labelControl3.Location = new System.Drawing.Point(5, 31);
            labelControl3.Name = "labelControl3";
            labelControl3.Size = new System.Drawing.Size(5, 16);
            labelControl3.TabIndex = 65;
            labelControl3.Text = "*";
            // 
            // tgCambiarFechaActual
            // 
            tgCambiarFechaActual.Location = new System.Drawing.Point(180, 130);
            tgCambiarFechaActual.MenuManager = ribbon;
            tgCambiarFechaActual.Name = "tgCambiarFechaActual";
            tgCambiarFechaActual.Properties.OffText = "NO";
            tgCambiarFechaActual.Properties.OnText = "SI";
            tgCambiarFechaActual.Size = new System.Drawing.Size(85, 24);
            tgCambiarFechaActual.TabIndex = 185;
            tgCambiarFechaActual.Visible = false;
            // 
            // labelControl4
            // 
            labelControl4.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            labelControl4.Appearance.ForeColor = System.Drawing.Color.Red;
            labelControl4.LineColor = System.Drawing.Color.Orange;
            labelControl4.LineLocation = DevExpress.XtraEditors.LineLocation.Left;
            labelControl4.LineOrientation = DevExpress.XtraEditors.LabelLineOrientation.Horizontal;
            labelControl4.LineVisible = true;
            labelControl4.Location = new System.Drawing.Point(5, 7);
            labelControl4.Name = "labelControl4";
            labelControl4.Size = new System.Drawing.Size(5, 16);
            labelControl4.TabIndex = 64;
            labelControl4.Text = "*";
            // 
            // labelControl1
            // 
            labelControl1.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            labelControl1.Location = new System.Drawing.Point(16, 8);
            labelControl1.Name = "labelControl1";
            labelControl1.Size = new System.Drawing.Size(38, 13);
            labelControl1.TabIndex = 0;
            labelControl1.Text = "Código";
            // 
            // tgEstado
            // 
            tgEstado.EditValue = true;
            tgEstado.Location = new System.Drawing.Point(271, 3);
            tgEstado.MenuManager = ribbon;
            tgEstado.Name = "tgEstado";
            tgEstado.Properties.OffText = "NO";
            tgEstado.Properties.OnText = "SI";
            tgEstado.Size = new System.Drawing.Size(85, 24);
            tgEstado.TabIndex = 182;
            // 
            // labelControl5
            // 
            labelControl5.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            labelControl5.Location = new System.Drawing.Point(52, 135);
            labelControl5.Name = "labelControl5";
            labelControl5.Size = new System.Drawing.Size(122, 13);
            labelControl5.TabIndex = 184;
            labelControl5.Text = "Cambiar Fecha Actual";
            labelControl5.Visible = false;
            // 
            // txtDescripcion
            // 
            txtDescripcion.Location = new System.Drawing.Point(85, 29);
            txtDescripcion.Name = "txtDescripcion";
            txtDescripcion.Properties.MaxLength = 50;
            txtDescripcion.Size = new System.Drawing.Size(228, 20);
            txtDescripcion.TabIndex = 2;
            // 
            // labelControl2
            // 
            labelControl2.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            labelControl2.Location = new System.Drawing.Point(16, 32);
            labelControl2.Name = "labelControl2";
            labelControl2.Size = new System.Drawing.Size(65, 13);
            labelControl2.TabIndex = 2;
            labelControl2.Text = "Descripción";
            // 
            // labelControl27
            // 
            labelControl27.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            labelControl27.Location = new System.Drawing.Point(227, 5);
            labelControl27.Name = "labelControl27";
            labelControl27.Size = new System.Drawing.Size(38, 13);
            labelControl27.TabIndex = 183;
            labelControl27.Text = "Estado";
            // 
            // grdGrupo
            // 
            grdGrupo.Dock = System.Windows.Forms.DockStyle.Fill;
            grdGrupo.Location = new System.Drawing.Point(0, 0);
            grdGrupo.MainView = vwDetalle;
            grdGrupo.Name = "grdGrupo";
            grdGrupo.Size = new System.Drawing.Size(531, 157);
            grdGrupo.TabIndex = 19;
            grdGrupo.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            vwDetalle,
            gridView1});
            grdGrupo.DoubleClick += new System.EventHandler(grdGrupoUsuario_DoubleClick);
            // 
            // vwDetalle
            // 
            vwDetalle.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            vwDetalle.GridControl = grdGrupo;
            vwDetalle.Name = "vwDetalle";
            vwDetalle.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            vwDetalle.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            vwDetalle.OptionsBehavior.AllowIncrementalSearch = true;
            vwDetalle.OptionsBehavior.Editable = false;
            vwDetalle.OptionsSelection.EnableAppearanceFocusedRow = false;
            vwDetalle.OptionsSelection.MultiSelect = true;
            vwDetalle.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CellSelect;
            vwDetalle.OptionsView.EnableAppearanceOddRow = true;
            vwDetalle.OptionsView.ShowAutoFilterRow = true;
            vwDetalle.OptionsView.ShowGroupPanel = false;
            // 
            // gridView1
            // 
            gridView1.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            gridView1.GridControl = grdGrupo;
            gridView1.Name = "gridView1";
            gridView1.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            gridView1.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            gridView1.OptionsBehavior.AllowIncrementalSearch = true;
            gridView1.OptionsBehavior.Editable = false;
            gridView1.OptionsSelection.EnableAppearanceFocusedRow = false;
            gridView1.OptionsSelection.MultiSelect = true;
            gridView1.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CellSelect;
            // 
            // layoutControlGroup1
            // 
            layoutControlGroup1.CustomizationFormText = "layoutControlGroup1";
            layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.False;
            layoutControlGroup1.GroupBordersVisible = false;
            layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            layoutControlItem1,
            layoutControlItem2});
            layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            layoutControlGroup1.Name = "Root";
            layoutControlGroup1.Size = new System.Drawing.Size(907, 533);
            layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            layoutControlItem1.Control = groupControl1;
            layoutControlItem1.CustomizationFormText = "layoutControlItem1";
            layoutControlItem1.Location = new System.Drawing.Point(0, 0);
            layoutControlItem1.Name = "layoutControlItem1";
            layoutControlItem1.Size = new System.Drawing.Size(907, 165);
            layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItem1.TextVisible = false;
            // 
            // layoutControlItem2
            // 
            layoutControlItem2.Control = panel1;
            layoutControlItem2.Location = new System.Drawing.Point(0, 165);
            layoutControlItem2.Name = "layoutControlItem2";
            layoutControlItem2.Size = new System.Drawing.Size(907, 368);
            layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItem2.TextVisible = false;
            // 
            // radialMenu1
            // 
            radialMenu1.Name = "radialMenu1";
            radialMenu1.Ribbon = ribbon;
            // 
            // barManager1
            // 
            barManager1.DockControls.Add(barDockControlTop);
            barManager1.DockControls.Add(barDockControlBottom);
            barManager1.DockControls.Add(barDockControlLeft);
            barManager1.DockControls.Add(barDockControlRight);
            barManager1.Form = this;
            barManager1.MaxItemId = 0;
            // 
            // barDockControlTop
            // 
            barDockControlTop.CausesValidation = false;
            barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            barDockControlTop.Location = new System.Drawing.Point(0, 0);
            barDockControlTop.Size = new System.Drawing.Size(907, 0);
            // 
            // barDockControlBottom
            // 
            barDockControlBottom.CausesValidation = false;
            barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            barDockControlBottom.Location = new System.Drawing.Point(0, 635);
            barDockControlBottom.Size = new System.Drawing.Size(907, 0);
            // 
            // barDockControlLeft
            // 
            barDockControlLeft.CausesValidation = false;
            barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            barDockControlLeft.Location = new System.Drawing.Point(0, 0);
            barDockControlLeft.Size = new System.Drawing.Size(0, 635);
            // 
            // barDockControlRight
            // 
            barDockControlRight.CausesValidation = false;
            barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            barDockControlRight.Location = new System.Drawing.Point(907, 0);
            barDockControlRight.Size = new System.Drawing.Size(0, 635);
            // 
            // bar2
            // 
            bar2.BarName = "Main menu";
            bar2.DockCol = 0;
            bar2.DockRow = 0;
            bar2.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            bar2.OptionsBar.MultiLine = true;
            bar2.OptionsBar.UseWholeRow = true;
            bar2.Text = "Main menu";
            // 
            // drarolorGrupoUsuarios
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(907, 635);
            Controls.Add(layoutControl1);
            Controls.Add(ribbon);
            Controls.Add(barDockControlLeft);
            Controls.Add(barDockControlRight);
            Controls.Add(barDockControlBottom);
            Controls.Add(barDockControlTop);
            Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            Name = "drarolorGrupoUsuarios";
            Ribbon = ribbon;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Tag = "68";
            Text = "Grupo de Usuarios";
            Load += new System.EventHandler(drarolorGrupoUsuarios_Load);
            ((System.ComponentModel.ISupportInitialize)ribbon).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControl1).EndInit();
            layoutControl1.ResumeLayout(false);
            panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)grdPermisos).EndInit();
            ((System.ComponentModel.ISupportInitialize)vwPermisos).EndInit();
            ((System.ComponentModel.ISupportInitialize)gridView3).EndInit();
            ((System.ComponentModel.ISupportInitialize)groupControl1).EndInit();
            groupControl1.ResumeLayout(false);
            splitContainer1.Panel1.ResumeLayout(false);
            splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)splitContainer1).EndInit();
            splitContainer1.ResumeLayout(false);
            panel2.ResumeLayout(false);
            panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)txtIdGrupo.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)tgCambiarFechaActual.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)tgEstado.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtDescripcion.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)grdGrupo).EndInit();
            ((System.ComponentModel.ISupportInitialize)vwDetalle).EndInit();
            ((System.ComponentModel.ISupportInitialize)gridView1).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlGroup1).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem1).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem2).EndInit();
            ((System.ComponentModel.ISupportInitialize)radialMenu1).EndInit();
            ((System.ComponentModel.ISupportInitialize)barManager1).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
