namespace SELRAZO.Formularios
{
    partial class drarolorMaestroConsecutivos
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(drarolorMaestroConsecutivos));
            this.ribbon = new DevExpress.XtraBars.Ribbon.RibbonControl();
            this.bbPrimero = new DevExpress.XtraBars.BarButtonItem();
            this.bbAnterior = new DevExpress.XtraBars.BarButtonItem();
            this.bbNuevo = new DevExpress.XtraBars.BarButtonItem();
            this.bbGuardar = new DevExpress.XtraBars.BarButtonItem();
            this.bbCancelar = new DevExpress.XtraBars.BarButtonItem();
            this.bbEditar = new DevExpress.XtraBars.BarButtonItem();
            this.bbSiguiente = new DevExpress.XtraBars.BarButtonItem();
            this.bbUltimo = new DevExpress.XtraBars.BarButtonItem();
            this.bbImprimir = new DevExpress.XtraBars.BarButtonItem();
            this.bbAyuda = new DevExpress.XtraBars.BarButtonItem();
            this.bbCerrar = new DevExpress.XtraBars.BarButtonItem();
            this.ribbonPage2 = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.rbpgEdicion = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rbpgNavegacion = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rbpgAyuda = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rbpgCerrar = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.grdConsecutivo = new DevExpress.XtraGrid.GridControl();
            this.vwDetalle = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.txtClaveTecnica = new DevExpress.XtraEditors.TextEdit();
            this.labelControl30 = new DevExpress.XtraEditors.LabelControl();
            this.btnDescargarComprobantesSIIGO = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl29 = new DevExpress.XtraEditors.LabelControl();
            this.cmbTipoComprobanteSIIGO = new DevExpress.XtraEditors.GridLookUpEdit();
            this.gridView2 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.labelControl28 = new DevExpress.XtraEditors.LabelControl();
            this.tgfepos = new DevExpress.XtraEditors.ToggleSwitch();
            this.chkexcluyecomprobante = new DevExpress.XtraEditors.CheckEdit();
            this.txtDescuento = new DevExpress.XtraEditors.TextEdit();
            this.labelControl27 = new DevExpress.XtraEditors.LabelControl();
            this.txttipodocumentofact = new DevExpress.XtraEditors.TextEdit();
            this.labelControl26 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl25 = new DevExpress.XtraEditors.LabelControl();
            this.rdgtipo = new DevExpress.XtraEditors.RadioGroup();
            this.labelControl24 = new DevExpress.XtraEditors.LabelControl();
            this.tgcajaunica = new DevExpress.XtraEditors.ToggleSwitch();
            this.labelControl22 = new DevExpress.XtraEditors.LabelControl();
            this.tgcontingencia = new DevExpress.XtraEditors.ToggleSwitch();
            this.labelControl21 = new DevExpress.XtraEditors.LabelControl();
            this.dtmFechaFinResolucion = new DevExpress.XtraEditors.DateEdit();
            this.labelControl23 = new DevExpress.XtraEditors.LabelControl();
            this.tgtransmitefe = new DevExpress.XtraEditors.ToggleSwitch();
            this.txtquerycontabilidad = new DevExpress.XtraEditors.MemoEdit();
            this.labelControl20 = new DevExpress.XtraEditors.LabelControl();
            this.tgEstado = new DevExpress.XtraEditors.ToggleSwitch();
            this.txtCantidadAlerta = new DevExpress.XtraEditors.TextEdit();
            this.labelControl19 = new DevExpress.XtraEditors.LabelControl();
            this.cmbformulario = new System.Windows.Forms.ComboBox();
            this.txtComprobante = new DevExpress.XtraEditors.TextEdit();
            this.labelControl18 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl17 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl16 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl15 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl14 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl13 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.txtObservaciones = new DevExpress.XtraEditors.MemoEdit();
            this.labelControl12 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl11 = new DevExpress.XtraEditors.LabelControl();
            this.dtmFechaInicioResolucion = new DevExpress.XtraEditors.DateEdit();
            this.txtResolucion = new DevExpress.XtraEditors.TextEdit();
            this.labelControl10 = new DevExpress.XtraEditors.LabelControl();
            this.txtActual = new DevExpress.XtraEditors.TextEdit();
            this.labelControl9 = new DevExpress.XtraEditors.LabelControl();
            this.txtHasta = new DevExpress.XtraEditors.TextEdit();
            this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
            this.txtDesde = new DevExpress.XtraEditors.TextEdit();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.txtPrefijo = new DevExpress.XtraEditors.TextEdit();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.txtDescripcion = new DevExpress.XtraEditors.TextEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.txtIdConsecutivo = new DevExpress.XtraEditors.TextEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.splitterItem1 = new DevExpress.XtraLayout.SplitterItem();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.alertConsecutivo = new DevExpress.XtraBars.Alerter.AlertControl(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.ribbon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdConsecutivo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.vwDetalle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtClaveTecnica.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbTipoComprobanteSIIGO.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tgfepos.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkexcluyecomprobante.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDescuento.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txttipodocumentofact.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rdgtipo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tgcajaunica.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tgcontingencia.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtmFechaFinResolucion.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtmFechaFinResolucion.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tgtransmitefe.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtquerycontabilidad.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tgEstado.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCantidadAlerta.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtComprobante.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtObservaciones.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtmFechaInicioResolucion.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtmFechaInicioResolucion.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtResolucion.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtActual.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtHasta.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDesde.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPrefijo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDescripcion.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtIdConsecutivo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitterItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            this.SuspendLayout();
            // 
            // ribbon
            // 
            this.ribbon.ApplicationButtonText = null;
            this.ribbon.AutoSizeItems = true;
            this.ribbon.DrawGroupsBorder = false;
            this.ribbon.ExpandCollapseItem.Id = 0;
            this.ribbon.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.ribbon.ExpandCollapseItem,
            this.bbPrimero,
            this.bbAnterior,
            this.bbNuevo,
            this.bbGuardar,
            this.bbCancelar,
            this.bbEditar,
            this.bbSiguiente,
            this.bbUltimo,
            this.bbImprimir,
            this.bbAyuda,
            this.bbCerrar});
            this.ribbon.Location = new System.Drawing.Point(0, 0);
            this.ribbon.MaxItemId = 80;
            this.ribbon.Name = "ribbon";
            this.ribbon.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] {
            this.ribbonPage2});
            this.ribbon.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonControlStyle.Office2010;
            this.ribbon.ShowApplicationButton = DevExpress.Utils.DefaultBoolean.False;
            this.ribbon.ShowCategoryInCaption = false;
            this.ribbon.ShowExpandCollapseButton = DevExpress.Utils.DefaultBoolean.False;
            this.ribbon.ShowFullScreenButton = DevExpress.Utils.DefaultBoolean.False;
            this.ribbon.ShowPageHeadersMode = DevExpress.XtraBars.Ribbon.ShowPageHeadersMode.Show;
            this.ribbon.ShowToolbarCustomizeItem = false;
            this.ribbon.Size = new System.Drawing.Size(869, 102);
            this.ribbon.Tag = "";
            this.ribbon.Toolbar.ShowCustomizeItem = false;
            this.ribbon.ToolbarLocation = DevExpress.XtraBars.Ribbon.RibbonQuickAccessToolbarLocation.Hidden;
            this.ribbon.TransparentEditors = true;
            // 
            // bbPrimero
            // 
            this.bbPrimero.Caption = "Primer Registro";
            this.bbPrimero.Glyph = ((System.Drawing.Image)(resources.GetObject("bbPrimero.Glyph")));
            this.bbPrimero.Id = 13;
            this.bbPrimero.ItemAppearance.Normal.Options.UseImage = true;
            this.bbPrimero.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bbPrimero.LargeGlyph")));
            this.bbPrimero.Name = "bbPrimero";
            this.bbPrimero.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            this.bbPrimero.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbPrimero_ItemClick);
            // 
            // bbAnterior
            // 
            this.bbAnterior.Caption = "Registro Anterior";
            this.bbAnterior.Description = "Registro Anterior";
            this.bbAnterior.Glyph = ((System.Drawing.Image)(resources.GetObject("bbAnterior.Glyph")));
            this.bbAnterior.Id = 14;
            this.bbAnterior.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bbAnterior.LargeGlyph")));
            this.bbAnterior.Name = "bbAnterior";
            this.bbAnterior.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            this.bbAnterior.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbAnterior_ItemClick);
            // 
            // bbNuevo
            // 
            this.bbNuevo.Caption = "Nuevo";
            this.bbNuevo.Glyph = ((System.Drawing.Image)(resources.GetObject("bbNuevo.Glyph")));
            this.bbNuevo.Id = 15;
            this.bbNuevo.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bbNuevo.LargeGlyph")));
            this.bbNuevo.Name = "bbNuevo";
            this.bbNuevo.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            this.bbNuevo.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbNuevo_ItemClick);
            // 
            // bbGuardar
            // 
            this.bbGuardar.Caption = "Guardar";
            this.bbGuardar.Glyph = ((System.Drawing.Image)(resources.GetObject("bbGuardar.Glyph")));
            this.bbGuardar.Id = 16;
            this.bbGuardar.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bbGuardar.LargeGlyph")));
            this.bbGuardar.Name = "bbGuardar";
            this.bbGuardar.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            this.bbGuardar.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbGuardar_ItemClick);
            // 
            // bbCancelar
            // 
            this.bbCancelar.Caption = "Cancelar";
            this.bbCancelar.Glyph = ((System.Drawing.Image)(resources.GetObject("bbCancelar.Glyph")));
            this.bbCancelar.Id = 17;
            this.bbCancelar.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bbCancelar.LargeGlyph")));
            this.bbCancelar.Name = "bbCancelar";
            this.bbCancelar.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            this.bbCancelar.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbCancelar_ItemClick);
            // 
            // bbEditar
            // 
            this.bbEditar.Caption = "Editar";
            this.bbEditar.Glyph = ((System.Drawing.Image)(resources.GetObject("bbEditar.Glyph")));
            this.bbEditar.Id = 18;
            this.bbEditar.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bbEditar.LargeGlyph")));
            this.bbEditar.Name = "bbEditar";
            this.bbEditar.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            this.bbEditar.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbEditar_ItemClick);
            // 
            // bbSiguiente
            // 
            this.bbSiguiente.Caption = "Registro Siguiente";
            this.bbSiguiente.Glyph = ((System.Drawing.Image)(resources.GetObject("bbSiguiente.Glyph")));
            this.bbSiguiente.Id = 19;
            this.bbSiguiente.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bbSiguiente.LargeGlyph")));
            this.bbSiguiente.Name = "bbSiguiente";
            this.bbSiguiente.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbSiguiente_ItemClick);
            // 
            // bbUltimo
            // 
            this.bbUltimo.Caption = "Ultimo Registro";
            this.bbUltimo.Glyph = ((System.Drawing.Image)(resources.GetObject("bbUltimo.Glyph")));
            this.bbUltimo.Id = 20;
            this.bbUltimo.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bbUltimo.LargeGlyph")));
            this.bbUltimo.Name = "bbUltimo";
            this.bbUltimo.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbUltimo_ItemClick);
            // 
            // bbImprimir
            // 
            this.bbImprimir.Caption = "Exportar";
            this.bbImprimir.Glyph = ((System.Drawing.Image)(resources.GetObject("bbImprimir.Glyph")));
            this.bbImprimir.Id = 77;
            this.bbImprimir.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bbImprimir.LargeGlyph")));
            this.bbImprimir.Name = "bbImprimir";
            this.bbImprimir.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbImprimir_ItemClick);
            // 
            // bbAyuda
            // 
            this.bbAyuda.Caption = "Ayuda";
            this.bbAyuda.CategoryGuid = new System.Guid("6ffddb2b-9015-4d97-a4c1-91613e0ef537");
            this.bbAyuda.Glyph = ((System.Drawing.Image)(resources.GetObject("bbAyuda.Glyph")));
            this.bbAyuda.Id = 78;
            this.bbAyuda.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bbAyuda.LargeGlyph")));
            this.bbAyuda.Name = "bbAyuda";
            // 
            // bbCerrar
            // 
            this.bbCerrar.Caption = "Cerrar";
            this.bbCerrar.CategoryGuid = new System.Guid("6ffddb2b-9015-4d97-a4c1-91613e0ef537");
            this.bbCerrar.Glyph = ((System.Drawing.Image)(resources.GetObject("bbCerrar.Glyph")));
            this.bbCerrar.Id = 79;
            this.bbCerrar.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bbCerrar.LargeGlyph")));
            this.bbCerrar.Name = "bbCerrar";
            this.bbCerrar.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbCerrar_ItemClick);
            // 
            // ribbonPage2
            // 
            this.ribbonPage2.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.rbpgEdicion,
            this.rbpgNavegacion,
            this.rbpgAyuda,
            this.rbpgCerrar});
            this.ribbonPage2.Name = "ribbonPage2";
            this.ribbonPage2.Text = "Menú";
            // 
            // rbpgEdicion
            // 
            this.rbpgEdicion.ItemLinks.Add(this.bbNuevo);
            this.rbpgEdicion.ItemLinks.Add(this.bbGuardar);
            this.rbpgEdicion.ItemLinks.Add(this.bbEditar);
            this.rbpgEdicion.ItemLinks.Add(this.bbCancelar);
            this.rbpgEdicion.Name = "rbpgEdicion";
            this.rbpgEdicion.ShowCaptionButton = false;
            this.rbpgEdicion.Text = "Edición";
            // 
            // rbpgNavegacion
            // 
            this.rbpgNavegacion.ItemLinks.Add(this.bbPrimero);
            this.rbpgNavegacion.ItemLinks.Add(this.bbAnterior);
            this.rbpgNavegacion.ItemLinks.Add(this.bbSiguiente);
            this.rbpgNavegacion.ItemLinks.Add(this.bbUltimo);
            this.rbpgNavegacion.Name = "rbpgNavegacion";
            this.rbpgNavegacion.ShowCaptionButton = false;
            this.rbpgNavegacion.Text = "Navegación";
            // 
            // rbpgAyuda
            // 
            this.rbpgAyuda.ItemLinks.Add(this.bbAyuda);
            this.rbpgAyuda.Name = "rbpgAyuda";
            this.rbpgAyuda.ShowCaptionButton = false;
            this.rbpgAyuda.Text = "Ayuda";
            // 
            // rbpgCerrar
            // 
            this.rbpgCerrar.ItemLinks.Add(this.bbCerrar);
            this.rbpgCerrar.Name = "rbpgCerrar";
            this.rbpgCerrar.ShowCaptionButton = false;
            this.rbpgCerrar.Text = "Cerrar";
            // 
            // layoutControl1
            // 
            this.layoutControl1.Controls.Add(this.grdConsecutivo);
            this.layoutControl1.Controls.Add(this.groupControl1);
            this.layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl1.Location = new System.Drawing.Point(0, 102);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.Root = this.layoutControlGroup1;
            this.layoutControl1.Size = new System.Drawing.Size(869, 534);
            this.layoutControl1.TabIndex = 2;
            this.layoutControl1.Text = "layoutControl1";
            // 
            // grdConsecutivo
            // 
            this.grdConsecutivo.Location = new System.Drawing.Point(12, 274);
            this.grdConsecutivo.MainView = this.vwDetalle;
            this.grdConsecutivo.Name = "grdConsecutivo";
            this.grdConsecutivo.Size = new System.Drawing.Size(845, 248);
            this.grdConsecutivo.TabIndex = 34;
            this.grdConsecutivo.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.vwDetalle,
            this.gridView1});
            this.grdConsecutivo.DoubleClick += new System.EventHandler(this.grdCliente_DoubleClick);
            // 
            // vwDetalle
            // 
            this.vwDetalle.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.vwDetalle.GridControl = this.grdConsecutivo;
            this.vwDetalle.Name = "vwDetalle";
            this.vwDetalle.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.vwDetalle.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.vwDetalle.OptionsBehavior.AllowIncrementalSearch = true;
            this.vwDetalle.OptionsBehavior.Editable = false;
            this.vwDetalle.OptionsSelection.EnableAppearanceFocusedRow = false;
            this.vwDetalle.OptionsSelection.MultiSelect = true;
            this.vwDetalle.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CellSelect;
            this.vwDetalle.OptionsView.EnableAppearanceOddRow = true;
            this.vwDetalle.OptionsView.ShowGroupPanel = false;
            // 
            // gridView1
            // 
            this.gridView1.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.gridView1.GridControl = this.grdConsecutivo;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridView1.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridView1.OptionsBehavior.AllowIncrementalSearch = true;
            this.gridView1.OptionsBehavior.Editable = false;
            this.gridView1.OptionsSelection.EnableAppearanceFocusedRow = false;
            this.gridView1.OptionsSelection.MultiSelect = true;
            this.gridView1.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CellSelect;
            // 
            // groupControl1
            // 
            this.groupControl1.Controls.Add(this.txtClaveTecnica);
            this.groupControl1.Controls.Add(this.labelControl30);
            this.groupControl1.Controls.Add(this.btnDescargarComprobantesSIIGO);
            this.groupControl1.Controls.Add(this.labelControl29);
            this.groupControl1.Controls.Add(this.cmbTipoComprobanteSIIGO);
            this.groupControl1.Controls.Add(this.labelControl28);
            this.groupControl1.Controls.Add(this.tgfepos);
            this.groupControl1.Controls.Add(this.chkexcluyecomprobante);
            this.groupControl1.Controls.Add(this.txtDescuento);
            this.groupControl1.Controls.Add(this.labelControl27);
            this.groupControl1.Controls.Add(this.txttipodocumentofact);
            this.groupControl1.Controls.Add(this.labelControl26);
            this.groupControl1.Controls.Add(this.labelControl25);
            this.groupControl1.Controls.Add(this.rdgtipo);
            this.groupControl1.Controls.Add(this.labelControl24);
            this.groupControl1.Controls.Add(this.tgcajaunica);
            this.groupControl1.Controls.Add(this.labelControl22);
            this.groupControl1.Controls.Add(this.tgcontingencia);
            this.groupControl1.Controls.Add(this.labelControl21);
            this.groupControl1.Controls.Add(this.dtmFechaFinResolucion);
            this.groupControl1.Controls.Add(this.labelControl23);
            this.groupControl1.Controls.Add(this.tgtransmitefe);
            this.groupControl1.Controls.Add(this.txtquerycontabilidad);
            this.groupControl1.Controls.Add(this.labelControl20);
            this.groupControl1.Controls.Add(this.tgEstado);
            this.groupControl1.Controls.Add(this.txtCantidadAlerta);
            this.groupControl1.Controls.Add(this.labelControl19);
            this.groupControl1.Controls.Add(this.cmbformulario);
            this.groupControl1.Controls.Add(this.txtComprobante);
            this.groupControl1.Controls.Add(this.labelControl18);
            this.groupControl1.Controls.Add(this.labelControl17);
            this.groupControl1.Controls.Add(this.labelControl16);
            this.groupControl1.Controls.Add(this.labelControl15);
            this.groupControl1.Controls.Add(this.labelControl14);
            this.groupControl1.Controls.Add(this.labelControl13);
            this.groupControl1.Controls.Add(this.labelControl5);
            this.groupControl1.Controls.Add(this.labelControl4);
            this.groupControl1.Controls.Add(this.txtObservaciones);
            this.groupControl1.Controls.Add(this.labelControl12);
            this.groupControl1.Controls.Add(this.labelControl11);
            this.groupControl1.Controls.Add(this.dtmFechaInicioResolucion);
            this.groupControl1.Controls.Add(this.txtResolucion);
            this.groupControl1.Controls.Add(this.labelControl10);
            this.groupControl1.Controls.Add(this.txtActual);
            this.groupControl1.Controls.Add(this.labelControl9);
            this.groupControl1.Controls.Add(this.txtHasta);
            this.groupControl1.Controls.Add(this.labelControl8);
            this.groupControl1.Controls.Add(this.txtDesde);
            this.groupControl1.Controls.Add(this.labelControl7);
            this.groupControl1.Controls.Add(this.txtPrefijo);
            this.groupControl1.Controls.Add(this.labelControl6);
            this.groupControl1.Controls.Add(this.labelControl3);
            this.groupControl1.Controls.Add(this.txtDescripcion);
            this.groupControl1.Controls.Add(this.labelControl2);
            this.groupControl1.Controls.Add(this.txtIdConsecutivo);
            this.groupControl1.Controls.Add(this.labelControl1);
            this.groupControl1.Location = new System.Drawing.Point(12, 12);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.ShowCaption = false;
            this.groupControl1.Size = new System.Drawing.Size(845, 253);
            this.groupControl1.TabIndex = 35;
            this.groupControl1.Text = "groupControl1";
            this.groupControl1.UseDisabledStatePainter = false;
            // 
            // txtClaveTecnica
            // 
            this.txtClaveTecnica.Location = new System.Drawing.Point(164, 222);
            this.txtClaveTecnica.Name = "txtClaveTecnica";
            this.txtClaveTecnica.Properties.MaxLength = 200;
            this.txtClaveTecnica.Size = new System.Drawing.Size(277, 20);
            this.txtClaveTecnica.TabIndex = 210;
            // 
            // labelControl30
            // 
            this.labelControl30.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl30.Location = new System.Drawing.Point(22, 225);
            this.labelControl30.Name = "labelControl30";
            this.labelControl30.Size = new System.Drawing.Size(74, 14);
            this.labelControl30.TabIndex = 209;
            this.labelControl30.Text = "Clave Tecnica";
            // 
            // btnDescargarComprobantesSIIGO
            // 
            this.btnDescargarComprobantesSIIGO.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnDescargarComprobantesSIIGO.Appearance.Options.UseFont = true;
            this.btnDescargarComprobantesSIIGO.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.btnDescargarComprobantesSIIGO.Image = ((System.Drawing.Image)(resources.GetObject("btnDescargarComprobantesSIIGO.Image")));
            this.btnDescargarComprobantesSIIGO.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.btnDescargarComprobantesSIIGO.Location = new System.Drawing.Point(444, 194);
            this.btnDescargarComprobantesSIIGO.Name = "btnDescargarComprobantesSIIGO";
            this.btnDescargarComprobantesSIIGO.Size = new System.Drawing.Size(43, 25);
            this.btnDescargarComprobantesSIIGO.TabIndex = 208;
            this.btnDescargarComprobantesSIIGO.ToolTip = "Descargar comprobantes desde siigo";
            this.btnDescargarComprobantesSIIGO.Click += new System.EventHandler(this.btnDescargarComprobantesSIIGO_Click);
            // 
            // labelControl29
            // 
            this.labelControl29.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl29.Location = new System.Drawing.Point(22, 199);
            this.labelControl29.Margin = new System.Windows.Forms.Padding(4);
            this.labelControl29.Name = "labelControl29";
            this.labelControl29.Size = new System.Drawing.Size(137, 14);
            this.labelControl29.TabIndex = 207;
            this.labelControl29.Text = "Tipo comprobante SIIGO";
            // 
            // cmbTipoComprobanteSIIGO
            // 
            this.cmbTipoComprobanteSIIGO.Location = new System.Drawing.Point(164, 197);
            this.cmbTipoComprobanteSIIGO.Name = "cmbTipoComprobanteSIIGO";
            this.cmbTipoComprobanteSIIGO.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbTipoComprobanteSIIGO.Properties.ImmediatePopup = true;
            this.cmbTipoComprobanteSIIGO.Properties.PopupFilterMode = DevExpress.XtraEditors.PopupFilterMode.StartsWith;
            this.cmbTipoComprobanteSIIGO.Properties.PopupFormSize = new System.Drawing.Size(400, 0);
            this.cmbTipoComprobanteSIIGO.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            this.cmbTipoComprobanteSIIGO.Properties.View = this.gridView2;
            this.cmbTipoComprobanteSIIGO.Size = new System.Drawing.Size(277, 20);
            this.cmbTipoComprobanteSIIGO.TabIndex = 206;
            // 
            // gridView2
            // 
            this.gridView2.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.gridView2.Name = "gridView2";
            this.gridView2.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridView2.OptionsView.ShowGroupPanel = false;
            // 
            // labelControl28
            // 
            this.labelControl28.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl28.Location = new System.Drawing.Point(560, 10);
            this.labelControl28.Name = "labelControl28";
            this.labelControl28.Size = new System.Drawing.Size(40, 14);
            this.labelControl28.TabIndex = 205;
            this.labelControl28.Text = "FE.POS";
            // 
            // tgfepos
            // 
            this.tgfepos.Location = new System.Drawing.Point(606, 5);
            this.tgfepos.MenuManager = this.ribbon;
            this.tgfepos.Name = "tgfepos";
            this.tgfepos.Properties.OffText = "NO";
            this.tgfepos.Properties.OnText = "SI";
            this.tgfepos.Size = new System.Drawing.Size(85, 24);
            this.tgfepos.TabIndex = 204;
            // 
            // chkexcluyecomprobante
            // 
            this.chkexcluyecomprobante.Location = new System.Drawing.Point(658, 170);
            this.chkexcluyecomprobante.MenuManager = this.ribbon;
            this.chkexcluyecomprobante.Name = "chkexcluyecomprobante";
            this.chkexcluyecomprobante.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkexcluyecomprobante.Properties.Appearance.Options.UseFont = true;
            this.chkexcluyecomprobante.Properties.Caption = "Excluye comprobante";
            this.chkexcluyecomprobante.Size = new System.Drawing.Size(165, 19);
            this.chkexcluyecomprobante.TabIndex = 203;
            // 
            // txtDescuento
            // 
            this.txtDescuento.EditValue = "0";
            this.txtDescuento.Location = new System.Drawing.Point(597, 170);
            this.txtDescuento.Name = "txtDescuento";
            this.txtDescuento.Properties.Appearance.Options.UseTextOptions = true;
            this.txtDescuento.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtDescuento.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtDescuento.Properties.Mask.EditMask = "n0";
            this.txtDescuento.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.txtDescuento.Properties.MaxLength = 3;
            this.txtDescuento.Size = new System.Drawing.Size(53, 20);
            this.txtDescuento.TabIndex = 202;
            // 
            // labelControl27
            // 
            this.labelControl27.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl27.Location = new System.Drawing.Point(536, 172);
            this.labelControl27.Name = "labelControl27";
            this.labelControl27.Size = new System.Drawing.Size(55, 14);
            this.labelControl27.TabIndex = 201;
            this.labelControl27.Text = "DESC (%)";
            // 
            // txttipodocumentofact
            // 
            this.txttipodocumentofact.Location = new System.Drawing.Point(164, 173);
            this.txttipodocumentofact.Name = "txttipodocumentofact";
            this.txttipodocumentofact.Properties.MaxLength = 50;
            this.txttipodocumentofact.Size = new System.Drawing.Size(229, 20);
            this.txttipodocumentofact.TabIndex = 200;
            // 
            // labelControl26
            // 
            this.labelControl26.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl26.Location = new System.Drawing.Point(22, 176);
            this.labelControl26.Name = "labelControl26";
            this.labelControl26.Size = new System.Drawing.Size(133, 14);
            this.labelControl26.TabIndex = 199;
            this.labelControl26.Text = "Tipo documento factura";
            // 
            // labelControl25
            // 
            this.labelControl25.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl25.Location = new System.Drawing.Point(687, 84);
            this.labelControl25.Name = "labelControl25";
            this.labelControl25.Size = new System.Drawing.Size(24, 14);
            this.labelControl25.TabIndex = 162;
            this.labelControl25.Text = "Tipo";
            // 
            // rdgtipo
            // 
            this.rdgtipo.EditValue = "RS";
            this.rdgtipo.Location = new System.Drawing.Point(687, 103);
            this.rdgtipo.MenuManager = this.ribbon;
            this.rdgtipo.Name = "rdgtipo";
            this.rdgtipo.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem("AUT", "Autorizada "),
            new DevExpress.XtraEditors.Controls.RadioGroupItem("HAB", "Habilitada")});
            this.rdgtipo.Size = new System.Drawing.Size(94, 48);
            this.rdgtipo.TabIndex = 161;
            // 
            // labelControl24
            // 
            this.labelControl24.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl24.Location = new System.Drawing.Point(606, 61);
            this.labelControl24.Name = "labelControl24";
            this.labelControl24.Size = new System.Drawing.Size(54, 14);
            this.labelControl24.TabIndex = 56;
            this.labelControl24.Text = "Caja única";
            // 
            // tgcajaunica
            // 
            this.tgcajaunica.Location = new System.Drawing.Point(687, 58);
            this.tgcajaunica.MenuManager = this.ribbon;
            this.tgcajaunica.Name = "tgcajaunica";
            this.tgcajaunica.Properties.OffText = "NO";
            this.tgcajaunica.Properties.OnText = "SI";
            this.tgcajaunica.Size = new System.Drawing.Size(85, 24);
            this.tgcajaunica.TabIndex = 55;
            // 
            // labelControl22
            // 
            this.labelControl22.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl22.Location = new System.Drawing.Point(606, 37);
            this.labelControl22.Name = "labelControl22";
            this.labelControl22.Size = new System.Drawing.Size(70, 14);
            this.labelControl22.TabIndex = 54;
            this.labelControl22.Text = "Contingencia";
            // 
            // tgcontingencia
            // 
            this.tgcontingencia.Location = new System.Drawing.Point(687, 32);
            this.tgcontingencia.MenuManager = this.ribbon;
            this.tgcontingencia.Name = "tgcontingencia";
            this.tgcontingencia.Properties.OffText = "NO";
            this.tgcontingencia.Properties.OnText = "SI";
            this.tgcontingencia.Size = new System.Drawing.Size(85, 24);
            this.tgcontingencia.TabIndex = 53;
            // 
            // labelControl21
            // 
            this.labelControl21.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl21.Location = new System.Drawing.Point(22, 152);
            this.labelControl21.Name = "labelControl21";
            this.labelControl21.Size = new System.Drawing.Size(107, 14);
            this.labelControl21.TabIndex = 52;
            this.labelControl21.Text = "Fecha fin resolución";
            // 
            // dtmFechaFinResolucion
            // 
            this.dtmFechaFinResolucion.EditValue = null;
            this.dtmFechaFinResolucion.Location = new System.Drawing.Point(164, 148);
            this.dtmFechaFinResolucion.Name = "dtmFechaFinResolucion";
            this.dtmFechaFinResolucion.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dtmFechaFinResolucion.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.dtmFechaFinResolucion.Properties.DisplayFormat.FormatString = "dd/MM/yyyy";
            this.dtmFechaFinResolucion.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.dtmFechaFinResolucion.Properties.EditFormat.FormatString = "dd/MM/yyyy";
            this.dtmFechaFinResolucion.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.dtmFechaFinResolucion.Properties.Mask.EditMask = "dd/MM/yyyy";
            this.dtmFechaFinResolucion.Size = new System.Drawing.Size(138, 20);
            this.dtmFechaFinResolucion.TabIndex = 51;
            // 
            // labelControl23
            // 
            this.labelControl23.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl23.Location = new System.Drawing.Point(420, 11);
            this.labelControl23.Name = "labelControl23";
            this.labelControl23.Size = new System.Drawing.Size(21, 14);
            this.labelControl23.TabIndex = 50;
            this.labelControl23.Text = "F.E.";
            // 
            // tgtransmitefe
            // 
            this.tgtransmitefe.Location = new System.Drawing.Point(444, 6);
            this.tgtransmitefe.MenuManager = this.ribbon;
            this.tgtransmitefe.Name = "tgtransmitefe";
            this.tgtransmitefe.Properties.OffText = "NO";
            this.tgtransmitefe.Properties.OnText = "SI";
            this.tgtransmitefe.Size = new System.Drawing.Size(85, 24);
            this.tgtransmitefe.TabIndex = 11;
            // 
            // txtquerycontabilidad
            // 
            this.txtquerycontabilidad.Location = new System.Drawing.Point(720, 207);
            this.txtquerycontabilidad.Name = "txtquerycontabilidad";
            this.txtquerycontabilidad.Size = new System.Drawing.Size(92, 22);
            this.txtquerycontabilidad.TabIndex = 43;
            this.txtquerycontabilidad.Visible = false;
            // 
            // labelControl20
            // 
            this.labelControl20.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl20.Location = new System.Drawing.Point(619, 216);
            this.labelControl20.Name = "labelControl20";
            this.labelControl20.Size = new System.Drawing.Size(102, 14);
            this.labelControl20.TabIndex = 44;
            this.labelControl20.Text = "Query Contabilidad";
            this.labelControl20.Visible = false;
            // 
            // tgEstado
            // 
            this.tgEstado.Location = new System.Drawing.Point(284, 6);
            this.tgEstado.MenuManager = this.ribbon;
            this.tgEstado.Name = "tgEstado";
            this.tgEstado.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tgEstado.Properties.Appearance.Options.UseFont = true;
            this.tgEstado.Properties.OffText = "Inactivo";
            this.tgEstado.Properties.OnText = "Activo";
            this.tgEstado.Size = new System.Drawing.Size(122, 25);
            this.tgEstado.TabIndex = 10;
            // 
            // txtCantidadAlerta
            // 
            this.txtCantidadAlerta.EditValue = "0";
            this.txtCantidadAlerta.Location = new System.Drawing.Point(722, 235);
            this.txtCantidadAlerta.Name = "txtCantidadAlerta";
            this.txtCantidadAlerta.Properties.Appearance.Options.UseTextOptions = true;
            this.txtCantidadAlerta.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtCantidadAlerta.Properties.Mask.EditMask = "n0";
            this.txtCantidadAlerta.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.txtCantidadAlerta.Properties.MaxLength = 10;
            this.txtCantidadAlerta.Size = new System.Drawing.Size(138, 20);
            this.txtCantidadAlerta.TabIndex = 39;
            this.txtCantidadAlerta.Visible = false;
            // 
            // labelControl19
            // 
            this.labelControl19.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.labelControl19.Location = new System.Drawing.Point(628, 238);
            this.labelControl19.Name = "labelControl19";
            this.labelControl19.Size = new System.Drawing.Size(88, 13);
            this.labelControl19.TabIndex = 38;
            this.labelControl19.Text = "Cantidad Alerta";
            this.labelControl19.Visible = false;
            // 
            // cmbformulario
            // 
            this.cmbformulario.FormattingEnabled = true;
            this.cmbformulario.Location = new System.Drawing.Point(164, 57);
            this.cmbformulario.Name = "cmbformulario";
            this.cmbformulario.Size = new System.Drawing.Size(349, 21);
            this.cmbformulario.TabIndex = 2;
            // 
            // txtComprobante
            // 
            this.txtComprobante.Location = new System.Drawing.Point(391, 149);
            this.txtComprobante.Name = "txtComprobante";
            this.txtComprobante.Properties.MaxLength = 20;
            this.txtComprobante.Size = new System.Drawing.Size(138, 20);
            this.txtComprobante.TabIndex = 9;
            // 
            // labelControl18
            // 
            this.labelControl18.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl18.Location = new System.Drawing.Point(308, 152);
            this.labelControl18.Name = "labelControl18";
            this.labelControl18.Size = new System.Drawing.Size(74, 14);
            this.labelControl18.TabIndex = 37;
            this.labelControl18.Text = "Comprobante";
            // 
            // labelControl17
            // 
            this.labelControl17.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.labelControl17.Appearance.ForeColor = System.Drawing.Color.Red;
            this.labelControl17.Location = new System.Drawing.Point(308, 108);
            this.labelControl17.Name = "labelControl17";
            this.labelControl17.Size = new System.Drawing.Size(7, 13);
            this.labelControl17.TabIndex = 36;
            this.labelControl17.Text = "*";
            // 
            // labelControl16
            // 
            this.labelControl16.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.labelControl16.Appearance.ForeColor = System.Drawing.Color.Red;
            this.labelControl16.Location = new System.Drawing.Point(9, 84);
            this.labelControl16.Name = "labelControl16";
            this.labelControl16.Size = new System.Drawing.Size(7, 13);
            this.labelControl16.TabIndex = 35;
            this.labelControl16.Text = "*";
            // 
            // labelControl15
            // 
            this.labelControl15.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.labelControl15.Appearance.ForeColor = System.Drawing.Color.Red;
            this.labelControl15.Location = new System.Drawing.Point(307, 132);
            this.labelControl15.Name = "labelControl15";
            this.labelControl15.Size = new System.Drawing.Size(7, 13);
            this.labelControl15.TabIndex = 34;
            this.labelControl15.Text = "*";
            // 
            // labelControl14
            // 
            this.labelControl14.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.labelControl14.Appearance.ForeColor = System.Drawing.Color.Red;
            this.labelControl14.Location = new System.Drawing.Point(9, 107);
            this.labelControl14.Name = "labelControl14";
            this.labelControl14.Size = new System.Drawing.Size(7, 13);
            this.labelControl14.TabIndex = 33;
            this.labelControl14.Text = "*";
            // 
            // labelControl13
            // 
            this.labelControl13.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.labelControl13.Appearance.ForeColor = System.Drawing.Color.Red;
            this.labelControl13.Location = new System.Drawing.Point(9, 36);
            this.labelControl13.Name = "labelControl13";
            this.labelControl13.Size = new System.Drawing.Size(7, 13);
            this.labelControl13.TabIndex = 32;
            this.labelControl13.Text = "*";
            // 
            // labelControl5
            // 
            this.labelControl5.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.labelControl5.Appearance.ForeColor = System.Drawing.Color.Red;
            this.labelControl5.Location = new System.Drawing.Point(9, 60);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(7, 13);
            this.labelControl5.TabIndex = 31;
            this.labelControl5.Text = "*";
            // 
            // labelControl4
            // 
            this.labelControl4.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.labelControl4.Appearance.ForeColor = System.Drawing.Color.Red;
            this.labelControl4.Location = new System.Drawing.Point(9, 13);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(7, 13);
            this.labelControl4.TabIndex = 30;
            this.labelControl4.Text = "*";
            // 
            // txtObservaciones
            // 
            this.txtObservaciones.Location = new System.Drawing.Point(535, 100);
            this.txtObservaciones.Name = "txtObservaciones";
            this.txtObservaciones.Properties.MaxLength = 500;
            this.txtObservaciones.Size = new System.Drawing.Size(146, 67);
            this.txtObservaciones.TabIndex = 12;
            // 
            // labelControl12
            // 
            this.labelControl12.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl12.Location = new System.Drawing.Point(535, 84);
            this.labelControl12.Name = "labelControl12";
            this.labelControl12.Size = new System.Drawing.Size(78, 14);
            this.labelControl12.TabIndex = 28;
            this.labelControl12.Text = "Observaciones";
            // 
            // labelControl11
            // 
            this.labelControl11.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl11.Location = new System.Drawing.Point(22, 129);
            this.labelControl11.Name = "labelControl11";
            this.labelControl11.Size = new System.Drawing.Size(120, 14);
            this.labelControl11.TabIndex = 27;
            this.labelControl11.Text = "Fecha inicio resolución";
            // 
            // dtmFechaInicioResolucion
            // 
            this.dtmFechaInicioResolucion.EditValue = null;
            this.dtmFechaInicioResolucion.Location = new System.Drawing.Point(164, 125);
            this.dtmFechaInicioResolucion.Name = "dtmFechaInicioResolucion";
            this.dtmFechaInicioResolucion.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dtmFechaInicioResolucion.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.dtmFechaInicioResolucion.Properties.DisplayFormat.FormatString = "dd/MM/yyyy";
            this.dtmFechaInicioResolucion.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.dtmFechaInicioResolucion.Properties.EditFormat.FormatString = "dd/MM/yyyy";
            this.dtmFechaInicioResolucion.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.dtmFechaInicioResolucion.Properties.Mask.EditMask = "dd/MM/yyyy";
            this.dtmFechaInicioResolucion.Size = new System.Drawing.Size(138, 20);
            this.dtmFechaInicioResolucion.TabIndex = 7;
            // 
            // txtResolucion
            // 
            this.txtResolucion.Location = new System.Drawing.Point(391, 81);
            this.txtResolucion.Name = "txtResolucion";
            this.txtResolucion.Properties.MaxLength = 15;
            this.txtResolucion.Size = new System.Drawing.Size(138, 20);
            this.txtResolucion.TabIndex = 4;
            // 
            // labelControl10
            // 
            this.labelControl10.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl10.Location = new System.Drawing.Point(308, 84);
            this.labelControl10.Name = "labelControl10";
            this.labelControl10.Size = new System.Drawing.Size(57, 14);
            this.labelControl10.TabIndex = 25;
            this.labelControl10.Text = "Resolución";
            // 
            // txtActual
            // 
            this.txtActual.Location = new System.Drawing.Point(391, 128);
            this.txtActual.Name = "txtActual";
            this.txtActual.Properties.Appearance.Options.UseTextOptions = true;
            this.txtActual.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtActual.Properties.MaxLength = 10;
            this.txtActual.Size = new System.Drawing.Size(138, 20);
            this.txtActual.TabIndex = 8;
            this.txtActual.Leave += new System.EventHandler(this.txtActual_Leave);
            // 
            // labelControl9
            // 
            this.labelControl9.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl9.Location = new System.Drawing.Point(332, 131);
            this.labelControl9.Name = "labelControl9";
            this.labelControl9.Size = new System.Drawing.Size(34, 14);
            this.labelControl9.TabIndex = 23;
            this.labelControl9.Text = "Actual";
            // 
            // txtHasta
            // 
            this.txtHasta.Location = new System.Drawing.Point(391, 104);
            this.txtHasta.Name = "txtHasta";
            this.txtHasta.Properties.Appearance.Options.UseTextOptions = true;
            this.txtHasta.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtHasta.Properties.MaxLength = 10;
            this.txtHasta.Size = new System.Drawing.Size(138, 20);
            this.txtHasta.TabIndex = 6;
            this.txtHasta.Leave += new System.EventHandler(this.txtHasta_Leave);
            // 
            // labelControl8
            // 
            this.labelControl8.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl8.Location = new System.Drawing.Point(331, 107);
            this.labelControl8.Name = "labelControl8";
            this.labelControl8.Size = new System.Drawing.Size(30, 14);
            this.labelControl8.TabIndex = 21;
            this.labelControl8.Text = "Hasta";
            // 
            // txtDesde
            // 
            this.txtDesde.Location = new System.Drawing.Point(164, 103);
            this.txtDesde.Name = "txtDesde";
            this.txtDesde.Properties.Appearance.Options.UseTextOptions = true;
            this.txtDesde.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtDesde.Properties.MaxLength = 10;
            this.txtDesde.Size = new System.Drawing.Size(138, 20);
            this.txtDesde.TabIndex = 5;
            this.txtDesde.Leave += new System.EventHandler(this.txtDesde_Leave);
            // 
            // labelControl7
            // 
            this.labelControl7.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl7.Location = new System.Drawing.Point(22, 106);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Size = new System.Drawing.Size(34, 14);
            this.labelControl7.TabIndex = 19;
            this.labelControl7.Text = "Desde";
            // 
            // txtPrefijo
            // 
            this.txtPrefijo.Location = new System.Drawing.Point(164, 81);
            this.txtPrefijo.Name = "txtPrefijo";
            this.txtPrefijo.Properties.MaxLength = 5;
            this.txtPrefijo.Size = new System.Drawing.Size(138, 20);
            this.txtPrefijo.TabIndex = 3;
            // 
            // labelControl6
            // 
            this.labelControl6.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl6.Location = new System.Drawing.Point(22, 84);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(34, 14);
            this.labelControl6.TabIndex = 15;
            this.labelControl6.Text = "Prefijo";
            // 
            // labelControl3
            // 
            this.labelControl3.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl3.Location = new System.Drawing.Point(22, 59);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(55, 14);
            this.labelControl3.TabIndex = 8;
            this.labelControl3.Text = "Formulario";
            // 
            // txtDescripcion
            // 
            this.txtDescripcion.Location = new System.Drawing.Point(164, 33);
            this.txtDescripcion.Name = "txtDescripcion";
            this.txtDescripcion.Properties.MaxLength = 50;
            this.txtDescripcion.Size = new System.Drawing.Size(407, 20);
            this.txtDescripcion.TabIndex = 1;
            // 
            // labelControl2
            // 
            this.labelControl2.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl2.Location = new System.Drawing.Point(22, 36);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(61, 14);
            this.labelControl2.TabIndex = 2;
            this.labelControl2.Text = "Descripción";
            // 
            // txtIdConsecutivo
            // 
            this.txtIdConsecutivo.Location = new System.Drawing.Point(164, 10);
            this.txtIdConsecutivo.Name = "txtIdConsecutivo";
            this.txtIdConsecutivo.Properties.MaxLength = 10;
            this.txtIdConsecutivo.Size = new System.Drawing.Size(107, 20);
            this.txtIdConsecutivo.TabIndex = 0;
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl1.Location = new System.Drawing.Point(22, 13);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(43, 14);
            this.labelControl1.TabIndex = 0;
            this.labelControl1.Text = "Número";
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.CustomizationFormText = "layoutControlGroup1";
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem1,
            this.splitterItem1,
            this.layoutControlItem2});
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup1.Name = "Root";
            this.layoutControlGroup1.Size = new System.Drawing.Size(869, 534);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.groupControl1;
            this.layoutControlItem1.CustomizationFormText = "layoutControlItem1";
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(849, 257);
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextVisible = false;
            // 
            // splitterItem1
            // 
            this.splitterItem1.AllowHotTrack = true;
            this.splitterItem1.CustomizationFormText = "splitterItem1";
            this.splitterItem1.Location = new System.Drawing.Point(0, 257);
            this.splitterItem1.Name = "splitterItem1";
            this.splitterItem1.Size = new System.Drawing.Size(849, 5);
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.grdConsecutivo;
            this.layoutControlItem2.CustomizationFormText = "layoutControlItem2";
            this.layoutControlItem2.Location = new System.Drawing.Point(0, 262);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Size = new System.Drawing.Size(849, 252);
            this.layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem2.TextVisible = false;
            // 
            // drarolorMaestroConsecutivos
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(869, 636);
            this.Controls.Add(this.layoutControl1);
            this.Controls.Add(this.ribbon);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "drarolorMaestroConsecutivos";
            this.Ribbon = this.ribbon;
            this.Tag = "35";
            this.Text = "Maestro de Consecutivos";
            this.Load += new System.EventHandler(this.drarolorMaestroConsecutivos_Load);
            ((System.ComponentModel.ISupportInitialize)(this.ribbon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdConsecutivo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.vwDetalle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            this.groupControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtClaveTecnica.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbTipoComprobanteSIIGO.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tgfepos.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkexcluyecomprobante.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDescuento.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txttipodocumentofact.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rdgtipo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tgcajaunica.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tgcontingencia.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtmFechaFinResolucion.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtmFechaFinResolucion.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tgtransmitefe.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtquerycontabilidad.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tgEstado.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCantidadAlerta.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtComprobante.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtObservaciones.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtmFechaInicioResolucion.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtmFechaInicioResolucion.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtResolucion.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtActual.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtHasta.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDesde.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPrefijo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDescripcion.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtIdConsecutivo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitterItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraBars.Ribbon.RibbonControl ribbon;
        private DevExpress.XtraBars.BarButtonItem bbPrimero;
        private DevExpress.XtraBars.BarButtonItem bbAnterior;
        private DevExpress.XtraBars.BarButtonItem bbNuevo;
        private DevExpress.XtraBars.BarButtonItem bbGuardar;
        private DevExpress.XtraBars.BarButtonItem bbCancelar;
        private DevExpress.XtraBars.BarButtonItem bbEditar;
        private DevExpress.XtraBars.BarButtonItem bbSiguiente;
        private DevExpress.XtraBars.BarButtonItem bbUltimo;
        private DevExpress.XtraBars.BarButtonItem bbImprimir;
        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPage2;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rbpgEdicion;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rbpgNavegacion;
        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraEditors.GroupControl groupControl1;
        private DevExpress.XtraEditors.TextEdit txtPrefijo;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.TextEdit txtDescripcion;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.TextEdit txtIdConsecutivo;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraLayout.SplitterItem splitterItem1;
        private DevExpress.XtraGrid.GridControl grdConsecutivo;
        private DevExpress.XtraGrid.Views.Grid.GridView vwDetalle;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraEditors.TextEdit txtDesde;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        private DevExpress.XtraEditors.TextEdit txtResolucion;
        private DevExpress.XtraEditors.LabelControl labelControl10;
        private DevExpress.XtraEditors.TextEdit txtActual;
        private DevExpress.XtraEditors.LabelControl labelControl9;
        private DevExpress.XtraEditors.TextEdit txtHasta;
        private DevExpress.XtraEditors.LabelControl labelControl8;
        private DevExpress.XtraEditors.LabelControl labelControl11;
        private DevExpress.XtraEditors.DateEdit dtmFechaInicioResolucion;
        private DevExpress.XtraEditors.MemoEdit txtObservaciones;
        private DevExpress.XtraEditors.LabelControl labelControl12;
        private DevExpress.XtraBars.BarButtonItem bbAyuda;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rbpgAyuda;
        private DevExpress.XtraEditors.LabelControl labelControl17;
        private DevExpress.XtraEditors.LabelControl labelControl16;
        private DevExpress.XtraEditors.LabelControl labelControl15;
        private DevExpress.XtraEditors.LabelControl labelControl14;
        private DevExpress.XtraEditors.LabelControl labelControl13;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.TextEdit txtComprobante;
        private DevExpress.XtraEditors.LabelControl labelControl18;
        private DevExpress.XtraBars.BarButtonItem bbCerrar;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rbpgCerrar;
        private System.Windows.Forms.ComboBox cmbformulario;
        private DevExpress.XtraEditors.TextEdit txtCantidadAlerta;
        private DevExpress.XtraEditors.LabelControl labelControl19;
        private DevExpress.XtraEditors.ToggleSwitch tgEstado;
        private DevExpress.XtraBars.Alerter.AlertControl alertConsecutivo;
        private DevExpress.XtraEditors.MemoEdit txtquerycontabilidad;
        private DevExpress.XtraEditors.LabelControl labelControl20;
        private DevExpress.XtraEditors.LabelControl labelControl23;
        private DevExpress.XtraEditors.ToggleSwitch tgtransmitefe;
        private DevExpress.XtraEditors.LabelControl labelControl21;
        private DevExpress.XtraEditors.DateEdit dtmFechaFinResolucion;
        private DevExpress.XtraEditors.LabelControl labelControl22;
        private DevExpress.XtraEditors.ToggleSwitch tgcontingencia;
        private DevExpress.XtraEditors.LabelControl labelControl24;
        private DevExpress.XtraEditors.ToggleSwitch tgcajaunica;
        private DevExpress.XtraEditors.LabelControl labelControl25;
        private DevExpress.XtraEditors.RadioGroup rdgtipo;
        private DevExpress.XtraEditors.TextEdit txttipodocumentofact;
        private DevExpress.XtraEditors.LabelControl labelControl26;
        private DevExpress.XtraEditors.TextEdit txtDescuento;
        private DevExpress.XtraEditors.LabelControl labelControl27;
        private DevExpress.XtraEditors.CheckEdit chkexcluyecomprobante;
        private DevExpress.XtraEditors.LabelControl labelControl28;
        private DevExpress.XtraEditors.ToggleSwitch tgfepos;
        private DevExpress.XtraEditors.LabelControl labelControl29;
        private DevExpress.XtraEditors.GridLookUpEdit cmbTipoComprobanteSIIGO;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView2;
        private DevExpress.XtraEditors.SimpleButton btnDescargarComprobantesSIIGO;
        private DevExpress.XtraEditors.TextEdit txtClaveTecnica;
        private DevExpress.XtraEditors.LabelControl labelControl30;
    }
}
