/*
 * Shows and edits the Rappi store id, client id and client secret kept in the InformacionEmpresa
 * table, through a DevExpress ribbon form with three text boxes. When the form opens, it reads the
 * first row into the boxes and locks them. Nuevo or Editar unlock the boxes and switch the ribbon
 * over to Guardar and Cancelar. Guardar validates the fields, writes the trimmed values with a
 * parameterized UPDATE and reloads them. Cancelar reloads from the database and discards edits,
 * and Eliminar, after confirmation, sets the three columns to NULL. BloquearControles and
 * BloqueaMenu are called as a pair on each mode change, so the editable state of the boxes matches
 * the enabled buttons.
 */
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;
using DevExpress.XtraPrinting.Preview;
using SELRAZO.AccesoDatos;
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;

namespace SELRAZO.Formularios
{
    public class drarolorCredencialesRappi : RibbonForm
    {
        /// <summary>
        /// Single data-access helper, created in the constructor and used for every query and
        /// command this form runs.
        /// </summary>
        private clsAccesoDatos accesoDatos;
        private RibbonControl ribbon;
        private BarButtonItem bbGuardar;
        private BarButtonItem bbCancelar;
        private BarButtonItem bbEditar;
        private BarButtonItem bbImprimir;
        private RibbonPage ribbonPage2;
        private RibbonPageGroup rbpgEdicion;
        private PrintPreviewStaticItem printPreviewStaticItem3;
        private BarStaticItem barStaticItem2;
        private BarButtonItem barButtonItem1;
        private PrintPreviewStaticItem printPreviewStaticItem4;
        private RibbonPage ribbonPage1;
        private RibbonPageGroup ribbonPageGroup1;
        private BarButtonItem barButtonItem2;
        private BarButtonItem barButtonItem3;
        private BarButtonItem barButtonItem4;
        private BarButtonItem barButtonItem5;
        private RibbonPageGroup ribbonPageGroup2;
        private BarButtonItem barButtonItem6;
        private BarButtonItem barButtonItem7;
        private BarButtonItem barButtonItem8;
        private BarButtonItem barButtonItem10;
        private RibbonPageGroup ribbonPageGroup6;
        private BarButtonItem barButtonItem11;
        private LayoutControl layoutControl1;
        private LayoutControlGroup layoutControlGroup1;
        private GroupControl groupControl1;
        private TextEdit txtClientSecretRappi;
        private LabelControl labelControl2;
        private LayoutControlItem layoutControlItem1;
        private BarButtonItem bbCerrar;
        private RibbonPageGroup rbpgCerrar;
        private BarButtonItem bbNuevo;
        private BarButtonItem bbEliminar;
        private LabelControl labelControl1;
        private TextEdit txtClientIdRappi;
        private TextEdit txtStoreIdRappi;
        private LabelControl labelControl6;
        private bool tieneRegistroExistente = false;
        private IContainer components = null;

        /// <summary>
        /// InitializeComponent has to run first because it creates the text boxes and buttons the
        /// later calls touch, and accesoDatos must exist before CargarDatosExistentes queries; the
        /// form opens in browse mode with locked boxes.
        /// </summary>
        public drarolorCredencialesRappi()
        {
            InitializeComponent();

            accesoDatos = new clsAccesoDatos();

            BloquearControles(true);
            BloqueaMenu(true);
            CargarDatosExistentes();
        }

        /// <summary>
        /// Repeats the browse-mode menu state when the form loads, leaving Guardar and Cancelar
        /// disabled.
        /// </summary>
        private void drarolorCredencialesRappi_Load(object sender, EventArgs e)
        {
            BloqueaMenu(true);
        }

        /// <summary>
        /// Fills the three boxes from the first row returned; when the query yields null or no rows
        /// the boxes are cleared instead. Cancelar and a successful save reuse it to show what the
        /// database now holds.
        /// </summary>
        private void CargarDatosExistentes()
        {
            try
            {
                // Consultar las credenciales de la tabla InformacionEmpresa
                string consulta = @"SELECT TOP 1 StoreIdRappi, ClientIdRappi, ClientSecretRappi 
                                  FROM InformacionEmpresa";

                DataTable resultado = accesoDatos.EjecutarQry(consulta);

                if (resultado != null && resultado.Rows.Count > 0)
                {
                    // A NULL column arrives as DBNull, whose ToString gives an empty string, so
                    // credentials cleared by Eliminar show as blank boxes.
                    txtStoreIdRappi.Text = resultado.Rows[0]["StoreIdRappi"]?.ToString() ?? string.Empty;
                    txtClientIdRappi.Text = resultado.Rows[0]["ClientIdRappi"]?.ToString() ?? string.Empty;
                    txtClientSecretRappi.Text = resultado.Rows[0]["ClientSecretRappi"]?.ToString() ?? string.Empty;
                }
                else
                {
                    LimpiarControles();
                }

                tieneRegistroExistente = true;
            }
            catch (Exception ex)
            {
                // Load failures are only reported by message; the boxes keep whatever text they
                // had before the call.
                MessageBox.Show($"Error al cargar las credenciales: {ex.Message}",
                               "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                tieneRegistroExistente = true;
            }
        }

        /// <summary>
        /// Passing true disables the three boxes for browse mode; false enables them for editing.
        /// </summary>
        public void BloquearControles(bool bloquea)
        {
            txtStoreIdRappi.Enabled = !bloquea;
            txtClientIdRappi.Enabled = !bloquea;
            txtClientSecretRappi.Enabled = !bloquea;
        }

        /// <summary>
        /// True is browse mode, with Nuevo, Editar and Eliminar enabled and Guardar and Cancelar
        /// disabled; false flips each of these five buttons.
        /// </summary>
        public void BloqueaMenu(bool bloquea)
        {
            bbNuevo.Enabled = bloquea;
            bbGuardar.Enabled = !bloquea;
            bbEditar.Enabled = bloquea;
            bbEliminar.Enabled = bloquea;
            bbCancelar.Enabled = !bloquea;
        }

        private void LimpiarControles()
        {
            txtStoreIdRappi.Text = string.Empty;
            txtClientIdRappi.Text = string.Empty;
            txtClientSecretRappi.Text = string.Empty;
        }

        /// <summary>
        /// Checks the fields in on-screen order and stops at the first empty or whitespace-only
        /// one, showing a single warning and moving focus there, so the user fixes one field per
        /// attempt.
        /// </summary>
        private bool ValidarDatos()
        {
            if (string.IsNullOrWhiteSpace(txtStoreIdRappi.Text))
            {
                MessageBox.Show("El Store ID de Rappi es requerido.", "Validación",
                              MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtStoreIdRappi.Focus();
                return false;
            }

            if (string.IsNullOrWhiteSpace(txtClientIdRappi.Text))
            {
                MessageBox.Show("El Client ID de Rappi es requerido.", "Validación",
                              MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtClientIdRappi.Focus();
                return false;
            }

            if (string.IsNullOrWhiteSpace(txtClientSecretRappi.Text))
            {
                MessageBox.Show("El Client Secret de Rappi es requerido.", "Validación",
                              MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtClientSecretRappi.Focus();
                return false;
            }

            return true;
        }

        #region Eventos de Botones

        /// <summary>
        /// Only clears and unlocks the boxes; nothing is inserted, and the later save goes through
        /// the same UPDATE that Editar uses.
        /// </summary>
        private void bbNuevo_ItemClick(object sender, ItemClickEventArgs e)
        {
            LimpiarControles();
            BloquearControles(false);
            BloqueaMenu(false);
        }

        private void bbEditar_ItemClick(object sender, ItemClickEventArgs e)
        {
            BloquearControles(false);
            BloqueaMenu(false);
        }

        /// <summary>
        /// Discards unsaved edits by reloading from the database before returning to browse mode.
        /// </summary>
        private void bbCancelar_ItemClick(object sender, ItemClickEventArgs e)
        {
            CargarDatosExistentes();
            BloquearControles(true);
            BloqueaMenu(true);
        }

        private void bbGuardar_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (!ValidarDatos())
                return;

            GuardarCredenciales();
        }

        /// <summary>
        /// The UPDATE carries no WHERE clause, so the same values are written to every row of
        /// InformacionEmpresa; if the table has no rows it affects zero rows and the failure
        /// message is shown, since no row is inserted.
        /// </summary>
        private void GuardarCredenciales()
        {
            try
            {
                // Actualizar las columnas de credenciales en la tabla InformacionEmpresa
                string actualizarQuery = @"UPDATE InformacionEmpresa 
                              SET StoreIdRappi = @StoreIdRappi, 
                                  ClientIdRappi = @ClientIdRappi, 
                                  ClientSecretRappi = @ClientSecretRappi";

                // Values are trimmed before binding, so " abc " is stored as "abc"; the parameters
                // keep the typed text out of the SQL string.
                SqlParameter[] parametros = {
                    new SqlParameter("@StoreIdRappi", txtStoreIdRappi.Text.Trim()),
                    new SqlParameter("@ClientIdRappi", txtClientIdRappi.Text.Trim()),
                    new SqlParameter("@ClientSecretRappi", txtClientSecretRappi.Text.Trim())
                };

                int resultado = accesoDatos.EjecutarComando(actualizarQuery, parametros);

                // Any positive count of affected rows counts as success; the boxes are then locked
                // and reloaded so they show the stored, trimmed values.
                if (resultado > 0)
                {
                    MessageBox.Show("Credenciales actualizadas correctamente.", "Éxito",
                                  MessageBoxButtons.OK, MessageBoxIcon.Information);

                    BloquearControles(true);
                    BloqueaMenu(true);
                    CargarDatosExistentes();
                }
                else
                {
                    MessageBox.Show("No se pudieron actualizar las credenciales.", "Error",
                                  MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch (Exception ex)
            {
                string mensaje = $"Error al actualizar las credenciales: {ex.Message}";
                MessageBox.Show(mensaje, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Deletion runs only on an explicit Yes; answering No leaves the data untouched.
        /// </summary>
        private void bbEliminar_ItemClick(object sender, ItemClickEventArgs e)
        {
            DialogResult confirmar = MessageBox.Show(
                "¿Está seguro que desea eliminar las credenciales de Rappi?",
                "Confirmar eliminación",
                MessageBoxButtons.YesNo,
                MessageBoxIcon.Question
            );

            if (confirmar == DialogResult.Yes)
            {
                EliminarCredenciales();
            }
        }

        /// <summary>
        /// Clears rather than deletes: the three columns are set to NULL in every row, and the rows
        /// themselves remain.
        /// </summary>
        private void EliminarCredenciales()
        {
            try
            {
                // Poner en NULL las columnas de credenciales en la tabla InformacionEmpresa
                string actualizarQuery = @"UPDATE InformacionEmpresa SET StoreIdRappi = NULL, ClientIdRappi = NULL, ClientSecretRappi = NULL";

                // The statement has no placeholders, so an empty parameter array is passed to
                // EjecutarComando.
                SqlParameter[] parametros = { };

                int resultado = accesoDatos.EjecutarComando(actualizarQuery, parametros);

                if (resultado > 0)
                {
                    MessageBox.Show("Credenciales eliminadas correctamente.", "Éxito",
                                  MessageBoxButtons.OK, MessageBoxIcon.Information);

                    // After success the boxes are cleared locally instead of reloaded, which
                    // matches the NULL columns now in the table.
                    LimpiarControles();
                    BloquearControles(true);
                    BloqueaMenu(true);
                }
                else
                {
                    MessageBox.Show("No se pudieron eliminar las credenciales.", "Error",
                                  MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show($"Error al eliminar las credenciales: {ex.Message}",
                               "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void bbCerrar_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.Close();
        }

        #endregion

        #region Eventos de Navegación y Reportes (simplificados para esta clase)

        private void bbImprimir_ItemClick(object sender, ItemClickEventArgs e)
        {
            MessageBox.Show("Funcionalidad de impresión no implementada.", "Información",
                           MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        #endregion

        /// <summary>
        /// Disposes the component container when disposing, then lets the base form release its own
        /// resources and child controls.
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
        /// The ribbon shows one page, Menú, with an Edición group (Nuevo, Guardar, Editar,
        /// Eliminar, Cancelar) and a Cerrar group, and each of those bb buttons has its ItemClick
        /// handler wired here along with the form's Load handler. The three credential boxes are
        /// capped at 100 characters by MaxLength and sit in a group control hosted by the layout
        /// control that fills the area under the ribbon.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(drarolorCredencialesRappi));
            this.ribbon = new RibbonControl();
            this.bbGuardar = new BarButtonItem();
            this.bbCancelar = new BarButtonItem();
            this.bbEditar = new BarButtonItem();
            this.bbImprimir = new BarButtonItem();
            this.bbCerrar = new BarButtonItem();
            this.bbNuevo = new BarButtonItem();
            this.bbEliminar = new BarButtonItem();
            this.ribbonPage2 = new RibbonPage();
            this.rbpgEdicion = new RibbonPageGroup();
            this.rbpgCerrar = new RibbonPageGroup();
            this.printPreviewStaticItem3 = new PrintPreviewStaticItem();
            this.barStaticItem2 = new BarStaticItem();
            this.barButtonItem1 = new BarButtonItem();
            this.printPreviewStaticItem4 = new PrintPreviewStaticItem();
            this.ribbonPage1 = new RibbonPage();
            this.ribbonPageGroup1 = new RibbonPageGroup();
            this.barButtonItem2 = new BarButtonItem();
            this.barButtonItem3 = new BarButtonItem();
            this.barButtonItem4 = new BarButtonItem();
            this.barButtonItem5 = new BarButtonItem();
            this.ribbonPageGroup2 = new RibbonPageGroup();
            this.barButtonItem6 = new BarButtonItem();
            this.barButtonItem7 = new BarButtonItem();
            this.barButtonItem8 = new BarButtonItem();
            this.barButtonItem10 = new BarButtonItem();
            this.ribbonPageGroup6 = new RibbonPageGroup();
            this.barButtonItem11 = new BarButtonItem();
            this.layoutControl1 = new LayoutControl();
            this.groupControl1 = new GroupControl();
            this.txtStoreIdRappi = new TextEdit();
            this.labelControl6 = new LabelControl();
            this.txtClientIdRappi = new TextEdit();
            this.labelControl1 = new LabelControl();
            this.txtClientSecretRappi = new TextEdit();
            this.labelControl2 = new LabelControl();
            this.layoutControlGroup1 = new LayoutControlGroup();
            this.layoutControlItem1 = new LayoutControlItem();
            ((ISupportInitialize)(this.ribbon)).BeginInit();
            ((ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((ISupportInitialize)(this.txtStoreIdRappi.Properties)).BeginInit();
            ((ISupportInitialize)(this.txtClientIdRappi.Properties)).BeginInit();
            ((ISupportInitialize)(this.txtClientSecretRappi.Properties)).BeginInit();
            ((ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            this.SuspendLayout();
            // 
            // ribbon
            // 
            this.ribbon.ApplicationButtonText = null;
            this.ribbon.AutoSizeItems = true;
            this.ribbon.DrawGroupsBorder = false;
            this.ribbon.ExpandCollapseItem.Id = 0;
            this.ribbon.Items.AddRange(new BarItem[] {
            this.ribbon.ExpandCollapseItem,
            this.bbGuardar,
            this.bbCancelar,
            this.bbEditar,
            this.bbImprimir,
            this.bbCerrar,
            this.bbNuevo,
            this.bbEliminar});
            this.ribbon.Location = new Point(0, 0);
            this.ribbon.MaxItemId = 83;
            this.ribbon.Name = "ribbon";
            this.ribbon.Pages.AddRange(new RibbonPage[] {
            this.ribbonPage2});
            this.ribbon.RibbonStyle = RibbonControlStyle.Office2010;
            this.ribbon.ShowApplicationButton = DevExpress.Utils.DefaultBoolean.False;
            this.ribbon.ShowCategoryInCaption = false;
            this.ribbon.ShowExpandCollapseButton = DevExpress.Utils.DefaultBoolean.False;
            this.ribbon.ShowFullScreenButton = DevExpress.Utils.DefaultBoolean.False;
            this.ribbon.ShowPageHeadersMode = ShowPageHeadersMode.Show;
            this.ribbon.ShowToolbarCustomizeItem = false;
            this.ribbon.Size = new Size(681, 102);
            this.ribbon.Toolbar.ShowCustomizeItem = false;
            this.ribbon.ToolbarLocation = RibbonQuickAccessToolbarLocation.Hidden;
            this.ribbon.TransparentEditors = true;
            // 
            // bbGuardar
            // 
            this.bbGuardar.Caption = "Guardar";
            this.bbGuardar.Glyph = ((Image)(resources.GetObject("bbGuardar.Glyph")));
            this.bbGuardar.Id = 16;
            this.bbGuardar.LargeGlyph = ((Image)(resources.GetObject("bbGuardar.LargeGlyph")));
            this.bbGuardar.Name = "bbGuardar";
            this.bbGuardar.RibbonStyle = RibbonItemStyles.Large;
            this.bbGuardar.ItemClick += new ItemClickEventHandler(this.bbGuardar_ItemClick);
            // 
            // bbCancelar
            // 
            this.bbCancelar.Caption = "Cancelar";
            this.bbCancelar.Glyph = ((Image)(resources.GetObject("bbCancelar.Glyph")));
            this.bbCancelar.Id = 17;
            this.bbCancelar.LargeGlyph = ((Image)(resources.GetObject("bbCancelar.LargeGlyph")));
            this.bbCancelar.Name = "bbCancelar";
            this.bbCancelar.RibbonStyle = RibbonItemStyles.Large;
            this.bbCancelar.ItemClick += new ItemClickEventHandler(this.bbCancelar_ItemClick);
            // 
            // bbEditar
            // 
            this.bbEditar.Caption = "Editar";
            this.bbEditar.Glyph = ((Image)(resources.GetObject("bbEditar.Glyph")));
            this.bbEditar.Id = 18;
            this.bbEditar.LargeGlyph = ((Image)(resources.GetObject("bbEditar.LargeGlyph")));
            this.bbEditar.Name = "bbEditar";
            this.bbEditar.RibbonStyle = RibbonItemStyles.Large;
            this.bbEditar.ItemClick += new ItemClickEventHandler(this.bbEditar_ItemClick);
            // 
            // bbImprimir
            // 
            this.bbImprimir.Caption = "Imprimir";
            this.bbImprimir.Glyph = ((Image)(resources.GetObject("bbImprimir.Glyph")));
            this.bbImprimir.Id = 77;
            this.bbImprimir.LargeGlyph = ((Image)(resources.GetObject("bbImprimir.LargeGlyph")));
            this.bbImprimir.Name = "bbImprimir";
            this.bbImprimir.ItemClick += new ItemClickEventHandler(this.bbImprimir_ItemClick);
            // 
            // bbCerrar
            // 
            this.bbCerrar.Caption = "Cerrar";
            this.bbCerrar.CategoryGuid = new Guid("6ffddb2b-9015-4d97-a4c1-91613e0ef537");
            this.bbCerrar.Glyph = ((Image)(resources.GetObject("bbCerrar.Glyph")));
            this.bbCerrar.Id = 80;
            this.bbCerrar.LargeGlyph = ((Image)(resources.GetObject("bbCerrar.LargeGlyph")));
            this.bbCerrar.Name = "bbCerrar";
            this.bbCerrar.ItemClick += new ItemClickEventHandler(this.bbCerrar_ItemClick);
            // 
            // bbNuevo
            // 
            this.bbNuevo.Caption = "Nuevo";
            this.bbNuevo.CategoryGuid = new Guid("6ffddb2b-9015-4d97-a4c1-91613e0ef537");
            this.bbNuevo.Glyph = ((Image)(resources.GetObject("bbNuevo.Glyph")));
            this.bbNuevo.Id = 81;
            this.bbNuevo.LargeGlyph = ((Image)(resources.GetObject("bbNuevo.LargeGlyph")));
            this.bbNuevo.Name = "bbNuevo";
            this.bbNuevo.ItemClick += new ItemClickEventHandler(this.bbNuevo_ItemClick);
            // 
            // bbEliminar
            // 
            this.bbEliminar.Caption = "Eliminar";
            this.bbEliminar.Glyph = ((Image)(resources.GetObject("bbEliminar.Glyph")));
            this.bbEliminar.Id = 82;
            this.bbEliminar.LargeGlyph = ((Image)(resources.GetObject("bbEliminar.LargeGlyph")));
            this.bbEliminar.Name = "bbEliminar";
            this.bbEliminar.ItemClick += new ItemClickEventHandler(this.bbEliminar_ItemClick);
            // 
            // ribbonPage2
            // 
            this.ribbonPage2.Groups.AddRange(new RibbonPageGroup[] {
            this.rbpgEdicion,
            this.rbpgCerrar});
            this.ribbonPage2.Name = "ribbonPage2";
            this.ribbonPage2.Text = "Menú";
            // 
            // rbpgEdicion
            // 
            this.rbpgEdicion.ItemLinks.Add(this.bbNuevo);
            this.rbpgEdicion.ItemLinks.Add(this.bbGuardar);
            this.rbpgEdicion.ItemLinks.Add(this.bbEditar);
            this.rbpgEdicion.ItemLinks.Add(this.bbEliminar);
            this.rbpgEdicion.ItemLinks.Add(this.bbCancelar);
            this.rbpgEdicion.Name = "rbpgEdicion";
            this.rbpgEdicion.ShowCaptionButton = false;
            this.rbpgEdicion.Text = "Edición";
            // 
            // rbpgCerrar
            // 
            this.rbpgCerrar.AllowTextClipping = false;
            this.rbpgCerrar.ItemLinks.Add(this.bbCerrar);
            this.rbpgCerrar.Name = "rbpgCerrar";
            this.rbpgCerrar.ShowCaptionButton = false;
            this.rbpgCerrar.Text = "Cerrar";
            // 
            // printPreviewStaticItem3
            // 
            this.printPreviewStaticItem3.Caption = "Nothing";
            this.printPreviewStaticItem3.Id = 68;
            this.printPreviewStaticItem3.LeftIndent = 1;
            this.printPreviewStaticItem3.Name = "printPreviewStaticItem3";
            this.printPreviewStaticItem3.RightIndent = 1;
            this.printPreviewStaticItem3.TextAlignment = StringAlignment.Near;
            this.printPreviewStaticItem3.Type = "PageOfPages";
            // 
            // barStaticItem2
            // 
            this.barStaticItem2.Id = 69;
            this.barStaticItem2.Name = "barStaticItem2";
            this.barStaticItem2.TextAlignment = StringAlignment.Near;
            this.barStaticItem2.Visibility = BarItemVisibility.OnlyInRuntime;
            // 
            // barButtonItem1
            // 
            this.barButtonItem1.Alignment = BarItemLinkAlignment.Left;
            this.barButtonItem1.Enabled = false;
            this.barButtonItem1.Id = 72;
            this.barButtonItem1.Name = "barButtonItem1";
            this.barButtonItem1.Visibility = BarItemVisibility.OnlyInRuntime;
            // 
            // printPreviewStaticItem4
            // 
            this.printPreviewStaticItem4.Alignment = BarItemLinkAlignment.Right;
            this.printPreviewStaticItem4.AutoSize = BarStaticItemSize.None;
            this.printPreviewStaticItem4.Caption = "100%";
            this.printPreviewStaticItem4.Id = 73;
            this.printPreviewStaticItem4.Name = "printPreviewStaticItem4";
            this.printPreviewStaticItem4.Size = new Size(42, 0);
            this.printPreviewStaticItem4.TextAlignment = StringAlignment.Near;
            this.printPreviewStaticItem4.Type = "ZoomFactorText";
            this.printPreviewStaticItem4.Width = 42;
            // 
            // ribbonPage1
            // 
            this.ribbonPage1.Groups.AddRange(new RibbonPageGroup[] {
            this.ribbonPageGroup1,
            this.ribbonPageGroup2,
            this.ribbonPageGroup6});
            this.ribbonPage1.Name = "ribbonPage1";
            this.ribbonPage1.Text = "Menú";
            // 
            // ribbonPageGroup1
            // 
            this.ribbonPageGroup1.ItemLinks.Add(this.barButtonItem2);
            this.ribbonPageGroup1.ItemLinks.Add(this.barButtonItem3);
            this.ribbonPageGroup1.ItemLinks.Add(this.barButtonItem4);
            this.ribbonPageGroup1.ItemLinks.Add(this.barButtonItem5);
            this.ribbonPageGroup1.Name = "ribbonPageGroup1";
            this.ribbonPageGroup1.Text = "Edición";
            // 
            // barButtonItem2
            // 
            this.barButtonItem2.Caption = "Nuevo";
            this.barButtonItem2.Id = 15;
            this.barButtonItem2.LargeGlyph = SELRAZO.Properties.Resources.btnnuevo;
            this.barButtonItem2.Name = "barButtonItem2";
            this.barButtonItem2.RibbonStyle = RibbonItemStyles.Large;
            // 
            // barButtonItem3
            // 
            this.barButtonItem3.Caption = "Guardar";
            this.barButtonItem3.Id = 16;
            this.barButtonItem3.LargeGlyph = SELRAZO.Properties.Resources.btnguardar;
            this.barButtonItem3.Name = "barButtonItem3";
            this.barButtonItem3.RibbonStyle = RibbonItemStyles.Large;
            // 
            // barButtonItem4
            // 
            this.barButtonItem4.Caption = "Editar";
            this.barButtonItem4.Id = 18;
            this.barButtonItem4.LargeGlyph = SELRAZO.Properties.Resources.btneditar;
            this.barButtonItem4.Name = "barButtonItem4";
            this.barButtonItem4.RibbonStyle = RibbonItemStyles.Large;
            // 
            // barButtonItem5
            // 
            this.barButtonItem5.Caption = "Cancelar";
            this.barButtonItem5.Id = 17;
            this.barButtonItem5.LargeGlyph = SELRAZO.Properties.Resources.btncancelar;
            this.barButtonItem5.Name = "barButtonItem5";
            this.barButtonItem5.RibbonStyle = RibbonItemStyles.Large;
            // 
            // ribbonPageGroup2
            // 
            this.ribbonPageGroup2.ItemLinks.Add(this.barButtonItem6);
            this.ribbonPageGroup2.ItemLinks.Add(this.barButtonItem7);
            this.ribbonPageGroup2.ItemLinks.Add(this.barButtonItem8);
            this.ribbonPageGroup2.ItemLinks.Add(this.barButtonItem10);
            this.ribbonPageGroup2.Name = "ribbonPageGroup2";
            this.ribbonPageGroup2.Text = "Navegación";
            // 
            // barButtonItem6
            // 
            this.barButtonItem6.Caption = "Primer Registro";
            this.barButtonItem6.Id = 13;
            this.barButtonItem6.ItemAppearance.Normal.Options.UseImage = true;
            this.barButtonItem6.LargeGlyph = SELRAZO.Properties.Resources.btnprimero;
            this.barButtonItem6.Name = "barButtonItem6";
            this.barButtonItem6.RibbonStyle = RibbonItemStyles.Large;
            // 
            // barButtonItem7
            // 
            this.barButtonItem7.Caption = "Registro Anterior";
            this.barButtonItem7.Description = "Registro Anterior";
            this.barButtonItem7.Id = 14;
            this.barButtonItem7.LargeGlyph = SELRAZO.Properties.Resources.btnanterior;
            this.barButtonItem7.Name = "barButtonItem7";
            this.barButtonItem7.RibbonStyle = RibbonItemStyles.Large;
            // 
            // barButtonItem8
            // 
            this.barButtonItem8.Caption = "Registro Siguiente";
            this.barButtonItem8.Id = 19;
            this.barButtonItem8.LargeGlyph = SELRAZO.Properties.Resources.btnsiguiente;
            this.barButtonItem8.Name = "barButtonItem8";
            // 
            // barButtonItem10
            // 
            this.barButtonItem10.Caption = "Ultimo Registro";
            this.barButtonItem10.Id = 20;
            this.barButtonItem10.LargeGlyph = SELRAZO.Properties.Resources.btnultimo;
            this.barButtonItem10.Name = "barButtonItem10";
            // 
            // ribbonPageGroup6
            // 
            this.ribbonPageGroup6.ItemLinks.Add(this.barButtonItem11);
            this.ribbonPageGroup6.Name = "ribbonPageGroup6";
            this.ribbonPageGroup6.Text = "Impresión";
            // 
            // barButtonItem11
            // 
            this.barButtonItem11.Caption = "Imprimir";
            this.barButtonItem11.Id = 77;
            this.barButtonItem11.LargeGlyph = SELRAZO.Properties.Resources.btnimprimir1;
            this.barButtonItem11.Name = "barButtonItem11";
            // 
            // layoutControl1
            // 
            this.layoutControl1.Controls.Add(this.groupControl1);
            this.layoutControl1.Dock = DockStyle.Fill;
            this.layoutControl1.Location = new Point(0, 102);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.OptionsFocus.EnableAutoTabOrder = false;
            this.layoutControl1.Root = this.layoutControlGroup1;
            this.layoutControl1.Size = new Size(681, 141);
            this.layoutControl1.TabIndex = 2;
            this.layoutControl1.Text = "layoutControl1";
            // 
            // groupControl1
            // 
            this.groupControl1.Controls.Add(this.txtStoreIdRappi);
            this.groupControl1.Controls.Add(this.labelControl6);
            this.groupControl1.Controls.Add(this.txtClientIdRappi);
            this.groupControl1.Controls.Add(this.labelControl1);
            this.groupControl1.Controls.Add(this.txtClientSecretRappi);
            this.groupControl1.Controls.Add(this.labelControl2);
            this.groupControl1.Location = new Point(12, 12);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.ShowCaption = false;
            this.groupControl1.Size = new Size(657, 117);
            this.groupControl1.TabIndex = 34;
            this.groupControl1.Text = "groupControl1";
            this.groupControl1.UseDisabledStatePainter = false;
            // 
            // txtStoreIdRappi
            // 
            this.txtStoreIdRappi.Location = new Point(175, 29);
            this.txtStoreIdRappi.Name = "txtStoreIdRappi";
            this.txtStoreIdRappi.Properties.MaxLength = 100;
            this.txtStoreIdRappi.Size = new Size(425, 20);
            this.txtStoreIdRappi.TabIndex = 207;
            // 
            // labelControl6
            // 
            this.labelControl6.Appearance.Font = new Font("Tahoma", 8.25F, FontStyle.Bold);
            this.labelControl6.Location = new Point(15, 32);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new Size(81, 13);
            this.labelControl6.TabIndex = 206;
            this.labelControl6.Text = "Store Id Rappi";
            // 
            // txtClientIdRappi
            // 
            this.txtClientIdRappi.Location = new Point(175, 58);
            this.txtClientIdRappi.Name = "txtClientIdRappi";
            this.txtClientIdRappi.Properties.MaxLength = 100;
            this.txtClientIdRappi.Size = new Size(425, 20);
            this.txtClientIdRappi.TabIndex = 205;
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Font = new Font("Tahoma", 8.25F, FontStyle.Bold);
            this.labelControl1.Location = new Point(15, 61);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new Size(82, 13);
            this.labelControl1.TabIndex = 204;
            this.labelControl1.Text = "Client Id Rappi";
            // 
            // txtClientSecretRappi
            // 
            this.txtClientSecretRappi.Location = new Point(175, 84);
            this.txtClientSecretRappi.Name = "txtClientSecretRappi";
            this.txtClientSecretRappi.Properties.MaxLength = 100;
            this.txtClientSecretRappi.Size = new Size(425, 20);
            this.txtClientSecretRappi.TabIndex = 0;
            // 
            // labelControl2
            // 
            this.labelControl2.Appearance.Font = new Font("Tahoma", 8.25F, FontStyle.Bold);
            this.labelControl2.Location = new Point(15, 87);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new Size(107, 13);
            this.labelControl2.TabIndex = 2;
            this.labelControl2.Text = "Client Secret Rappi";
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.CustomizationFormText = "layoutControlGroup1";
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new BaseLayoutItem[] {
            this.layoutControlItem1});
            this.layoutControlGroup1.Location = new Point(0, 0);
            this.layoutControlGroup1.Name = "Root";
            this.layoutControlGroup1.Size = new Size(681, 141);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.groupControl1;
            this.layoutControlItem1.CustomizationFormText = "layoutControlItem1";
            this.layoutControlItem1.Location = new Point(0, 0);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new Size(661, 121);
            this.layoutControlItem1.TextSize = new Size(0, 0);
            this.layoutControlItem1.TextVisible = false;
            // 
            // drarolorCredencialesRappi
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(681, 243);
            this.Controls.Add(this.layoutControl1);
            this.Controls.Add(this.ribbon);
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.Name = "drarolorCredencialesRappi";
            this.Ribbon = this.ribbon;
            this.Tag = "127";
            this.Text = "Credenciales Rappi";
            this.Load += new EventHandler(this.drarolorCredencialesRappi_Load);
            ((ISupportInitialize)(this.ribbon)).EndInit();
            ((ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            this.groupControl1.PerformLayout();
            ((ISupportInitialize)(this.txtStoreIdRappi.Properties)).EndInit();
            ((ISupportInitialize)(this.txtClientIdRappi.Properties)).EndInit();
            ((ISupportInitialize)(this.txtClientSecretRappi.Properties)).EndInit();
            ((ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((ISupportInitialize)(this.layoutControlItem1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
