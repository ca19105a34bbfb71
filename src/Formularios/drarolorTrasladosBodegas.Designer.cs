namespace SELRAZO.Formularios
{
    partial class drarolorTrasladosBodegas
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(drarolorTrasladosBodegas));
            this.ribbon = new DevExpress.XtraBars.Ribbon.RibbonControl();
            this.bbPrimero = new DevExpress.XtraBars.BarButtonItem();
            this.bbAnterior = new DevExpress.XtraBars.BarButtonItem();
            this.bbNuevo = new DevExpress.XtraBars.BarButtonItem();
            this.bbGuardar = new DevExpress.XtraBars.BarButtonItem();
            this.bbAnular = new DevExpress.XtraBars.BarButtonItem();
            this.bbSiguiente = new DevExpress.XtraBars.BarButtonItem();
            this.bbUltimo = new DevExpress.XtraBars.BarButtonItem();
            this.bbEditar = new DevExpress.XtraBars.BarButtonItem();
            this.bbCancelar = new DevExpress.XtraBars.BarButtonItem();
            this.bbImprimir = new DevExpress.XtraBars.BarButtonItem();
            this.bbAyuda = new DevExpress.XtraBars.BarButtonItem();
            this.bbCerrar = new DevExpress.XtraBars.BarButtonItem();
            this.bbBuscar = new DevExpress.XtraBars.BarButtonItem();
            this.popupGridBusqueda = new DevExpress.XtraBars.PopupControlContainer(this.components);
            this.grdbusqueda = new DevExpress.XtraGrid.GridControl();
            this.vwbusqueda = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.bbMenuPrincipal = new DevExpress.XtraBars.BarButtonItem();
            this.ribbonPage2 = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.rbpgMenuPrincipal = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rbpgEdicion = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rbpgNavegacion = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rbpgBusqueda = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rbpgImpresion = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rbpgAyuda = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rbpgCerrar = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.grdMateriales = new DevExpress.XtraGrid.GridControl();
            this.vwMateriales = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.labelControl9 = new DevExpress.XtraEditors.LabelControl();
            this.dtmfecha = new DevExpress.XtraEditors.DateEdit();
            this.labelControl16 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl15 = new DevExpress.XtraEditors.LabelControl();
            this.groupControl8 = new DevExpress.XtraEditors.GroupControl();
            this.cmbConsecutivo = new System.Windows.Forms.ComboBox();
            this.labelControl12 = new DevExpress.XtraEditors.LabelControl();
            this.cmbCentroCosto = new System.Windows.Forms.ComboBox();
            this.labelControl14 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.cmbIdBodegaDestino = new System.Windows.Forms.ComboBox();
            this.txtCuentaDebito = new DevExpress.XtraEditors.TextEdit();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.txtCuentaCredito = new DevExpress.XtraEditors.TextEdit();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.chkAnulado = new DevExpress.XtraEditors.CheckEdit();
            this.txtObservaciones = new DevExpress.XtraEditors.MemoEdit();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.dtmFechaCreacion = new DevExpress.XtraEditors.DateEdit();
            this.cmbIdBodegaOrigen = new System.Windows.Forms.ComboBox();
            this.LabelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.txtNumero = new DevExpress.XtraEditors.TextEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.splitterItem1 = new DevExpress.XtraLayout.SplitterItem();
            this.radialMenu1 = new DevExpress.XtraBars.Ribbon.RadialMenu(this.components);
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.bar2 = new DevExpress.XtraBars.Bar();
            this.groupControl7 = new DevExpress.XtraEditors.GroupControl();
            this.txtTotalIBUA = new DevExpress.XtraEditors.TextEdit();
            this.labelControl26 = new DevExpress.XtraEditors.LabelControl();
            this.txtTotalICUI = new DevExpress.XtraEditors.TextEdit();
            this.labelControl25 = new DevExpress.XtraEditors.LabelControl();
            this.txtTotalIPC = new DevExpress.XtraEditors.TextEdit();
            this.labelControl24 = new DevExpress.XtraEditors.LabelControl();
            this.txtTotalImpoconsumo = new DevExpress.XtraEditors.TextEdit();
            this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
            this.txtTotalDocumento = new DevExpress.XtraEditors.TextEdit();
            this.lblTotal = new DevExpress.XtraEditors.LabelControl();
            this.txtValorIVA = new DevExpress.XtraEditors.TextEdit();
            this.labelControl11 = new DevExpress.XtraEditors.LabelControl();
            this.txtTotalAntesDescuento = new DevExpress.XtraEditors.TextEdit();
            this.labelControl13 = new DevExpress.XtraEditors.LabelControl();
            this.txtTotalUnidades = new DevExpress.XtraEditors.TextEdit();
            this.labelControl17 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.ribbon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupGridBusqueda)).BeginInit();
            this.popupGridBusqueda.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdbusqueda)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.vwbusqueda)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdMateriales)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.vwMateriales)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dtmfecha.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtmfecha.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCuentaDebito.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCuentaCredito.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkAnulado.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtObservaciones.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtmFechaCreacion.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtmFechaCreacion.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNumero.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitterItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radialMenu1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl7)).BeginInit();
            this.groupControl7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtTotalIBUA.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTotalICUI.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTotalIPC.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTotalImpoconsumo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTotalDocumento.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtValorIVA.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTotalAntesDescuento.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTotalUnidades.Properties)).BeginInit();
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
            this.bbAnular,
            this.bbSiguiente,
            this.bbUltimo,
            this.bbEditar,
            this.bbCancelar,
            this.bbImprimir,
            this.bbAyuda,
            this.bbCerrar,
            this.bbBuscar,
            this.bbMenuPrincipal});
            this.ribbon.Location = new System.Drawing.Point(0, 0);
            this.ribbon.MaxItemId = 32;
            this.ribbon.Name = "ribbon";
            this.ribbon.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] {
            this.ribbonPage2});
            this.ribbon.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonControlStyle.Office2010;
            this.ribbon.ShowApplicationButton = DevExpress.Utils.DefaultBoolean.False;
            this.ribbon.ShowCategoryInCaption = false;
            this.ribbon.ShowExpandCollapseButton = DevExpress.Utils.DefaultBoolean.False;
            this.ribbon.ShowPageHeadersMode = DevExpress.XtraBars.Ribbon.ShowPageHeadersMode.Hide;
            this.ribbon.ShowToolbarCustomizeItem = false;
            this.ribbon.Size = new System.Drawing.Size(1038, 102);
            this.ribbon.Toolbar.ShowCustomizeItem = false;
            this.ribbon.ToolbarLocation = DevExpress.XtraBars.Ribbon.RibbonQuickAccessToolbarLocation.Hidden;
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
            // bbAnular
            // 
            this.bbAnular.Caption = "Anular";
            this.bbAnular.Glyph = ((System.Drawing.Image)(resources.GetObject("bbAnular.Glyph")));
            this.bbAnular.Id = 17;
            this.bbAnular.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bbAnular.LargeGlyph")));
            this.bbAnular.Name = "bbAnular";
            this.bbAnular.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            this.bbAnular.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbAnular_ItemClick);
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
            // bbEditar
            // 
            this.bbEditar.Caption = "Editar";
            this.bbEditar.Glyph = ((System.Drawing.Image)(resources.GetObject("bbEditar.Glyph")));
            this.bbEditar.Id = 21;
            this.bbEditar.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bbEditar.LargeGlyph")));
            this.bbEditar.Name = "bbEditar";
            this.bbEditar.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbEditar_ItemClick);
            // 
            // bbCancelar
            // 
            this.bbCancelar.Caption = "Cancelar";
            this.bbCancelar.Glyph = ((System.Drawing.Image)(resources.GetObject("bbCancelar.Glyph")));
            this.bbCancelar.Id = 22;
            this.bbCancelar.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bbCancelar.LargeGlyph")));
            this.bbCancelar.Name = "bbCancelar";
            this.bbCancelar.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbCancelar_ItemClick);
            // 
            // bbImprimir
            // 
            this.bbImprimir.Caption = "Imprimir";
            this.bbImprimir.Glyph = ((System.Drawing.Image)(resources.GetObject("bbImprimir.Glyph")));
            this.bbImprimir.Id = 26;
            this.bbImprimir.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bbImprimir.LargeGlyph")));
            this.bbImprimir.Name = "bbImprimir";
            this.bbImprimir.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbImprimir_ItemClick);
            // 
            // bbAyuda
            // 
            this.bbAyuda.Caption = "Ayuda";
            this.bbAyuda.CategoryGuid = new System.Guid("6ffddb2b-9015-4d97-a4c1-91613e0ef537");
            this.bbAyuda.Glyph = ((System.Drawing.Image)(resources.GetObject("bbAyuda.Glyph")));
            this.bbAyuda.Id = 27;
            this.bbAyuda.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bbAyuda.LargeGlyph")));
            this.bbAyuda.Name = "bbAyuda";
            this.bbAyuda.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbAyuda_ItemClick);
            // 
            // bbCerrar
            // 
            this.bbCerrar.Caption = "Cerrar";
            this.bbCerrar.CategoryGuid = new System.Guid("6ffddb2b-9015-4d97-a4c1-91613e0ef537");
            this.bbCerrar.Glyph = ((System.Drawing.Image)(resources.GetObject("bbCerrar.Glyph")));
            this.bbCerrar.Id = 28;
            this.bbCerrar.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bbCerrar.LargeGlyph")));
            this.bbCerrar.Name = "bbCerrar";
            this.bbCerrar.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbCerrar_ItemClick);
            // 
            // bbBuscar
            // 
            this.bbBuscar.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
            this.bbBuscar.Caption = "Buscar";
            this.bbBuscar.CategoryGuid = new System.Guid("6ffddb2b-9015-4d97-a4c1-91613e0ef537");
            this.bbBuscar.DropDownControl = this.popupGridBusqueda;
            this.bbBuscar.Glyph = ((System.Drawing.Image)(resources.GetObject("bbBuscar.Glyph")));
            this.bbBuscar.Id = 29;
            this.bbBuscar.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bbBuscar.LargeGlyph")));
            this.bbBuscar.Name = "bbBuscar";
            // 
            // popupGridBusqueda
            // 
            this.popupGridBusqueda.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.popupGridBusqueda.Controls.Add(this.grdbusqueda);
            this.popupGridBusqueda.Location = new System.Drawing.Point(40, 251);
            this.popupGridBusqueda.Name = "popupGridBusqueda";
            this.popupGridBusqueda.Ribbon = this.ribbon;
            this.popupGridBusqueda.Size = new System.Drawing.Size(636, 169);
            this.popupGridBusqueda.TabIndex = 141;
            this.popupGridBusqueda.Visible = false;
            // 
            // grdbusqueda
            // 
            this.grdbusqueda.Location = new System.Drawing.Point(0, 0);
            this.grdbusqueda.MainView = this.vwbusqueda;
            this.grdbusqueda.MenuManager = this.ribbon;
            this.grdbusqueda.Name = "grdbusqueda";
            this.grdbusqueda.Size = new System.Drawing.Size(633, 169);
            this.grdbusqueda.TabIndex = 52;
            this.grdbusqueda.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.vwbusqueda});
            // 
            // vwbusqueda
            // 
            this.vwbusqueda.Appearance.Row.Font = new System.Drawing.Font("Tahoma", 12F);
            this.vwbusqueda.Appearance.Row.Options.UseFont = true;
            this.vwbusqueda.GridControl = this.grdbusqueda;
            this.vwbusqueda.Name = "vwbusqueda";
            this.vwbusqueda.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.vwbusqueda.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.vwbusqueda.OptionsBehavior.Editable = false;
            this.vwbusqueda.OptionsBehavior.KeepFocusedRowOnUpdate = false;
            this.vwbusqueda.OptionsBehavior.ReadOnly = true;
            this.vwbusqueda.OptionsNavigation.AutoFocusNewRow = true;
            this.vwbusqueda.OptionsSelection.EnableAppearanceFocusedRow = false;
            this.vwbusqueda.OptionsView.ShowAutoFilterRow = true;
            this.vwbusqueda.OptionsView.ShowGroupPanel = false;
            this.vwbusqueda.ColumnFilterChanged += new System.EventHandler(this.vwbusqueda_ColumnFilterChanged);
            this.vwbusqueda.DoubleClick += new System.EventHandler(this.vwbusqueda_DoubleClick);
            // 
            // bbMenuPrincipal
            // 
            this.bbMenuPrincipal.Caption = "Menu Principal";
            this.bbMenuPrincipal.Glyph = ((System.Drawing.Image)(resources.GetObject("bbMenuPrincipal.Glyph")));
            this.bbMenuPrincipal.Id = 31;
            this.bbMenuPrincipal.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bbMenuPrincipal.LargeGlyph")));
            this.bbMenuPrincipal.Name = "bbMenuPrincipal";
            this.bbMenuPrincipal.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbMenuPrincipal_ItemClick);
            // 
            // ribbonPage2
            // 
            this.ribbonPage2.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.rbpgMenuPrincipal,
            this.rbpgEdicion,
            this.rbpgNavegacion,
            this.rbpgBusqueda,
            this.rbpgImpresion,
            this.rbpgAyuda,
            this.rbpgCerrar});
            this.ribbonPage2.Name = "ribbonPage2";
            this.ribbonPage2.Text = "Menú";
            // 
            // rbpgMenuPrincipal
            // 
            this.rbpgMenuPrincipal.ItemLinks.Add(this.bbMenuPrincipal);
            this.rbpgMenuPrincipal.Name = "rbpgMenuPrincipal";
            this.rbpgMenuPrincipal.Text = "Menu Principal";
            // 
            // rbpgEdicion
            // 
            this.rbpgEdicion.ItemLinks.Add(this.bbNuevo);
            this.rbpgEdicion.ItemLinks.Add(this.bbGuardar);
            this.rbpgEdicion.ItemLinks.Add(this.bbEditar);
            this.rbpgEdicion.ItemLinks.Add(this.bbCancelar);
            this.rbpgEdicion.ItemLinks.Add(this.bbAnular);
            this.rbpgEdicion.Name = "rbpgEdicion";
            this.rbpgEdicion.Text = "Edición";
            // 
            // rbpgNavegacion
            // 
            this.rbpgNavegacion.ItemLinks.Add(this.bbPrimero);
            this.rbpgNavegacion.ItemLinks.Add(this.bbAnterior);
            this.rbpgNavegacion.ItemLinks.Add(this.bbSiguiente);
            this.rbpgNavegacion.ItemLinks.Add(this.bbUltimo);
            this.rbpgNavegacion.Name = "rbpgNavegacion";
            this.rbpgNavegacion.Text = "Navegación";
            // 
            // rbpgBusqueda
            // 
            this.rbpgBusqueda.ItemLinks.Add(this.bbBuscar);
            this.rbpgBusqueda.Name = "rbpgBusqueda";
            this.rbpgBusqueda.ShowCaptionButton = false;
            this.rbpgBusqueda.Text = "Busqueda";
            // 
            // rbpgImpresion
            // 
            this.rbpgImpresion.ItemLinks.Add(this.bbImprimir);
            this.rbpgImpresion.Name = "rbpgImpresion";
            this.rbpgImpresion.ShowCaptionButton = false;
            this.rbpgImpresion.Text = "Impresión";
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
            this.layoutControl1.Controls.Add(this.grdMateriales);
            this.layoutControl1.Controls.Add(this.groupControl1);
            this.layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl1.Location = new System.Drawing.Point(0, 102);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(452, 249, 250, 350);
            this.layoutControl1.OptionsFocus.EnableAutoTabOrder = false;
            this.layoutControl1.Root = this.layoutControlGroup1;
            this.layoutControl1.Size = new System.Drawing.Size(1038, 547);
            this.layoutControl1.TabIndex = 1;
            this.layoutControl1.Text = "layoutControl1";
            // 
            // grdMateriales
            // 
            this.grdMateriales.EmbeddedNavigator.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.grdMateriales.Location = new System.Drawing.Point(12, 255);
            this.grdMateriales.MainView = this.vwMateriales;
            this.grdMateriales.MenuManager = this.ribbon;
            this.grdMateriales.Name = "grdMateriales";
            this.grdMateriales.Size = new System.Drawing.Size(1014, 280);
            this.grdMateriales.TabIndex = 33;
            this.grdMateriales.UseDisabledStatePainter = false;
            this.grdMateriales.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.vwMateriales});
            this.grdMateriales.KeyDown += new System.Windows.Forms.KeyEventHandler(this.grdMateriales_KeyDown);
            // 
            // vwMateriales
            // 
            this.vwMateriales.ColumnPanelRowHeight = 40;
            this.vwMateriales.GridControl = this.grdMateriales;
            this.vwMateriales.Name = "vwMateriales";
            this.vwMateriales.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.True;
            this.vwMateriales.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.True;
            this.vwMateriales.OptionsView.NewItemRowPosition = DevExpress.XtraGrid.Views.Grid.NewItemRowPosition.Bottom;
            this.vwMateriales.OptionsView.ShowGroupPanel = false;
            this.vwMateriales.CustomRowCellEdit += new DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventHandler(this.vwMateriales_CustomRowCellEdit);
            this.vwMateriales.ShowingEditor += new System.ComponentModel.CancelEventHandler(this.vwMateriales_ShowingEditor);
            this.vwMateriales.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.vwMateriales_FocusedRowChanged);
            this.vwMateriales.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.vwMateriales_CellValueChanged);
            this.vwMateriales.CellValueChanging += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.vwMateriales_CellValueChanging);
            this.vwMateriales.ValidateRow += new DevExpress.XtraGrid.Views.Base.ValidateRowEventHandler(this.vwMateriales_ValidateRow);
            this.vwMateriales.KeyDown += new System.Windows.Forms.KeyEventHandler(this.vwMateriales_KeyDown);
            // 
            // groupControl1
            // 
            this.groupControl1.Controls.Add(this.groupControl7);
            this.groupControl1.Controls.Add(this.labelControl9);
            this.groupControl1.Controls.Add(this.dtmfecha);
            this.groupControl1.Controls.Add(this.labelControl16);
            this.groupControl1.Controls.Add(this.labelControl15);
            this.groupControl1.Controls.Add(this.groupControl8);
            this.groupControl1.Controls.Add(this.cmbConsecutivo);
            this.groupControl1.Controls.Add(this.labelControl12);
            this.groupControl1.Controls.Add(this.cmbCentroCosto);
            this.groupControl1.Controls.Add(this.labelControl14);
            this.groupControl1.Controls.Add(this.labelControl7);
            this.groupControl1.Controls.Add(this.cmbIdBodegaDestino);
            this.groupControl1.Controls.Add(this.txtCuentaDebito);
            this.groupControl1.Controls.Add(this.labelControl6);
            this.groupControl1.Controls.Add(this.txtCuentaCredito);
            this.groupControl1.Controls.Add(this.labelControl3);
            this.groupControl1.Controls.Add(this.chkAnulado);
            this.groupControl1.Controls.Add(this.txtObservaciones);
            this.groupControl1.Controls.Add(this.labelControl5);
            this.groupControl1.Controls.Add(this.dtmFechaCreacion);
            this.groupControl1.Controls.Add(this.cmbIdBodegaOrigen);
            this.groupControl1.Controls.Add(this.LabelControl4);
            this.groupControl1.Controls.Add(this.labelControl2);
            this.groupControl1.Controls.Add(this.txtNumero);
            this.groupControl1.Controls.Add(this.labelControl1);
            this.groupControl1.Controls.Add(this.popupGridBusqueda);
            this.groupControl1.Location = new System.Drawing.Point(12, 12);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.ShowCaption = false;
            this.groupControl1.Size = new System.Drawing.Size(1014, 234);
            this.groupControl1.TabIndex = 0;
            this.groupControl1.Text = "groupControl1";
            // 
            // labelControl9
            // 
            this.labelControl9.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl9.Appearance.ForeColor = System.Drawing.Color.Black;
            this.labelControl9.Location = new System.Drawing.Point(717, 8);
            this.labelControl9.Name = "labelControl9";
            this.labelControl9.Size = new System.Drawing.Size(102, 16);
            this.labelControl9.TabIndex = 142;
            this.labelControl9.Text = "Fecha Documento";
            // 
            // dtmfecha
            // 
            this.dtmfecha.EditValue = null;
            this.dtmfecha.Location = new System.Drawing.Point(825, 7);
            this.dtmfecha.Name = "dtmfecha";
            this.dtmfecha.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dtmfecha.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.dtmfecha.Size = new System.Drawing.Size(156, 20);
            this.dtmfecha.TabIndex = 143;
            // 
            // labelControl16
            // 
            this.labelControl16.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl16.Appearance.ForeColor = System.Drawing.Color.Red;
            this.labelControl16.LineColor = System.Drawing.Color.Orange;
            this.labelControl16.LineLocation = DevExpress.XtraEditors.LineLocation.Bottom;
            this.labelControl16.LineOrientation = DevExpress.XtraEditors.LabelLineOrientation.Horizontal;
            this.labelControl16.LineVisible = true;
            this.labelControl16.Location = new System.Drawing.Point(6, 82);
            this.labelControl16.Name = "labelControl16";
            this.labelControl16.Size = new System.Drawing.Size(5, 16);
            this.labelControl16.TabIndex = 74;
            this.labelControl16.Text = "*";
            // 
            // labelControl15
            // 
            this.labelControl15.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl15.Appearance.ForeColor = System.Drawing.Color.Red;
            this.labelControl15.LineColor = System.Drawing.Color.Orange;
            this.labelControl15.LineLocation = DevExpress.XtraEditors.LineLocation.Bottom;
            this.labelControl15.LineOrientation = DevExpress.XtraEditors.LabelLineOrientation.Horizontal;
            this.labelControl15.LineVisible = true;
            this.labelControl15.Location = new System.Drawing.Point(6, 58);
            this.labelControl15.Name = "labelControl15";
            this.labelControl15.Size = new System.Drawing.Size(5, 16);
            this.labelControl15.TabIndex = 73;
            this.labelControl15.Text = "*";
            // 
            // groupControl8
            // 
            this.groupControl8.Location = new System.Drawing.Point(10, 26);
            this.groupControl8.Name = "groupControl8";
            this.groupControl8.ShowCaption = false;
            this.groupControl8.Size = new System.Drawing.Size(446, 1);
            this.groupControl8.TabIndex = 71;
            this.groupControl8.Text = "groupControl5";
            // 
            // cmbConsecutivo
            // 
            this.cmbConsecutivo.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.cmbConsecutivo.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cmbConsecutivo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbConsecutivo.ForeColor = System.Drawing.Color.DarkRed;
            this.cmbConsecutivo.FormattingEnabled = true;
            this.cmbConsecutivo.ItemHeight = 13;
            this.cmbConsecutivo.Location = new System.Drawing.Point(115, 3);
            this.cmbConsecutivo.Name = "cmbConsecutivo";
            this.cmbConsecutivo.Size = new System.Drawing.Size(332, 21);
            this.cmbConsecutivo.TabIndex = 1;
            this.cmbConsecutivo.SelectionChangeCommitted += new System.EventHandler(this.cmbConsecutivo_SelectionChangeCommitted);
            // 
            // labelControl12
            // 
            this.labelControl12.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl12.Appearance.ForeColor = System.Drawing.Color.Black;
            this.labelControl12.Location = new System.Drawing.Point(16, 6);
            this.labelControl12.Name = "labelControl12";
            this.labelControl12.Size = new System.Drawing.Size(68, 16);
            this.labelControl12.TabIndex = 70;
            this.labelControl12.Text = "Consecutivo";
            // 
            // cmbCentroCosto
            // 
            this.cmbCentroCosto.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.cmbCentroCosto.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cmbCentroCosto.FormattingEnabled = true;
            this.cmbCentroCosto.Location = new System.Drawing.Point(115, 103);
            this.cmbCentroCosto.Name = "cmbCentroCosto";
            this.cmbCentroCosto.Size = new System.Drawing.Size(332, 21);
            this.cmbCentroCosto.TabIndex = 5;
            // 
            // labelControl14
            // 
            this.labelControl14.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl14.Appearance.ForeColor = System.Drawing.Color.Black;
            this.labelControl14.Location = new System.Drawing.Point(15, 106);
            this.labelControl14.Name = "labelControl14";
            this.labelControl14.Size = new System.Drawing.Size(74, 16);
            this.labelControl14.TabIndex = 16;
            this.labelControl14.Text = "Centro Costo";
            // 
            // labelControl7
            // 
            this.labelControl7.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl7.Appearance.ForeColor = System.Drawing.Color.Black;
            this.labelControl7.Location = new System.Drawing.Point(15, 81);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Size = new System.Drawing.Size(88, 16);
            this.labelControl7.TabIndex = 15;
            this.labelControl7.Text = "Bodega Destino";
            // 
            // cmbIdBodegaDestino
            // 
            this.cmbIdBodegaDestino.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.cmbIdBodegaDestino.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cmbIdBodegaDestino.FormattingEnabled = true;
            this.cmbIdBodegaDestino.Location = new System.Drawing.Point(115, 79);
            this.cmbIdBodegaDestino.Name = "cmbIdBodegaDestino";
            this.cmbIdBodegaDestino.Size = new System.Drawing.Size(332, 21);
            this.cmbIdBodegaDestino.TabIndex = 4;
            // 
            // txtCuentaDebito
            // 
            this.txtCuentaDebito.Location = new System.Drawing.Point(657, 307);
            this.txtCuentaDebito.Name = "txtCuentaDebito";
            this.txtCuentaDebito.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtCuentaDebito.Properties.MaxLength = 10;
            this.txtCuentaDebito.Size = new System.Drawing.Size(106, 20);
            this.txtCuentaDebito.TabIndex = 6;
            this.txtCuentaDebito.Visible = false;
            // 
            // labelControl6
            // 
            this.labelControl6.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl6.Location = new System.Drawing.Point(567, 263);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(81, 13);
            this.labelControl6.TabIndex = 13;
            this.labelControl6.Text = "Cuenta Débito";
            this.labelControl6.Visible = false;
            // 
            // txtCuentaCredito
            // 
            this.txtCuentaCredito.Location = new System.Drawing.Point(692, 352);
            this.txtCuentaCredito.Name = "txtCuentaCredito";
            this.txtCuentaCredito.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtCuentaCredito.Properties.MaxLength = 10;
            this.txtCuentaCredito.Size = new System.Drawing.Size(106, 20);
            this.txtCuentaCredito.TabIndex = 7;
            this.txtCuentaCredito.Visible = false;
            // 
            // labelControl3
            // 
            this.labelControl3.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl3.Location = new System.Drawing.Point(679, 333);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(84, 13);
            this.labelControl3.TabIndex = 11;
            this.labelControl3.Text = "Cuenta Crédito";
            this.labelControl3.Visible = false;
            // 
            // chkAnulado
            // 
            this.chkAnulado.Location = new System.Drawing.Point(364, 32);
            this.chkAnulado.MenuManager = this.ribbon;
            this.chkAnulado.Name = "chkAnulado";
            this.chkAnulado.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkAnulado.Properties.Appearance.ForeColor = System.Drawing.Color.Black;
            this.chkAnulado.Properties.Appearance.Options.UseFont = true;
            this.chkAnulado.Properties.Appearance.Options.UseForeColor = true;
            this.chkAnulado.Properties.Caption = "Anulado";
            this.chkAnulado.Size = new System.Drawing.Size(75, 20);
            this.chkAnulado.TabIndex = 9;
            // 
            // txtObservaciones
            // 
            this.txtObservaciones.Location = new System.Drawing.Point(115, 129);
            this.txtObservaciones.Name = "txtObservaciones";
            this.txtObservaciones.Properties.MaxLength = 500;
            this.txtObservaciones.Size = new System.Drawing.Size(332, 56);
            this.txtObservaciones.TabIndex = 8;
            // 
            // labelControl5
            // 
            this.labelControl5.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl5.Appearance.ForeColor = System.Drawing.Color.Black;
            this.labelControl5.Location = new System.Drawing.Point(461, 6);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(88, 16);
            this.labelControl5.TabIndex = 9;
            this.labelControl5.Text = "Fecha Creación";
            // 
            // dtmFechaCreacion
            // 
            this.dtmFechaCreacion.EditValue = null;
            this.dtmFechaCreacion.Enabled = false;
            this.dtmFechaCreacion.Location = new System.Drawing.Point(555, 5);
            this.dtmFechaCreacion.Name = "dtmFechaCreacion";
            this.dtmFechaCreacion.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dtmFechaCreacion.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.dtmFechaCreacion.Properties.Mask.EditMask = "G";
            this.dtmFechaCreacion.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.dtmFechaCreacion.Size = new System.Drawing.Size(156, 20);
            this.dtmFechaCreacion.TabIndex = 9;
            // 
            // cmbIdBodegaOrigen
            // 
            this.cmbIdBodegaOrigen.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.cmbIdBodegaOrigen.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cmbIdBodegaOrigen.FormattingEnabled = true;
            this.cmbIdBodegaOrigen.Location = new System.Drawing.Point(115, 55);
            this.cmbIdBodegaOrigen.Name = "cmbIdBodegaOrigen";
            this.cmbIdBodegaOrigen.Size = new System.Drawing.Size(332, 21);
            this.cmbIdBodegaOrigen.TabIndex = 3;
            // 
            // LabelControl4
            // 
            this.LabelControl4.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LabelControl4.Appearance.ForeColor = System.Drawing.Color.Black;
            this.LabelControl4.Location = new System.Drawing.Point(16, 58);
            this.LabelControl4.Name = "LabelControl4";
            this.LabelControl4.Size = new System.Drawing.Size(84, 16);
            this.LabelControl4.TabIndex = 6;
            this.LabelControl4.Text = "Bodega Origen";
            // 
            // labelControl2
            // 
            this.labelControl2.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl2.Appearance.ForeColor = System.Drawing.Color.Black;
            this.labelControl2.Location = new System.Drawing.Point(15, 131);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(83, 16);
            this.labelControl2.TabIndex = 2;
            this.labelControl2.Text = "Observaciones";
            // 
            // txtNumero
            // 
            this.txtNumero.Enabled = false;
            this.txtNumero.Location = new System.Drawing.Point(115, 32);
            this.txtNumero.Name = "txtNumero";
            this.txtNumero.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtNumero.Properties.MaxLength = 10;
            this.txtNumero.Size = new System.Drawing.Size(165, 20);
            this.txtNumero.TabIndex = 2;
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl1.Appearance.ForeColor = System.Drawing.Color.Black;
            this.labelControl1.Location = new System.Drawing.Point(16, 35);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(45, 16);
            this.labelControl1.TabIndex = 0;
            this.labelControl1.Text = "Número";
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.CustomizationFormText = "Root";
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem1,
            this.layoutControlItem2,
            this.splitterItem1});
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup1.Name = "Root";
            this.layoutControlGroup1.Size = new System.Drawing.Size(1038, 547);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.groupControl1;
            this.layoutControlItem1.CustomizationFormText = "layoutControlItem1";
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(1018, 238);
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextVisible = false;
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.grdMateriales;
            this.layoutControlItem2.CustomizationFormText = "layoutControlItem2";
            this.layoutControlItem2.Location = new System.Drawing.Point(0, 243);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Size = new System.Drawing.Size(1018, 284);
            this.layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem2.TextVisible = false;
            // 
            // splitterItem1
            // 
            this.splitterItem1.AllowHotTrack = true;
            this.splitterItem1.CustomizationFormText = "splitterItem1";
            this.splitterItem1.Location = new System.Drawing.Point(0, 238);
            this.splitterItem1.Name = "splitterItem1";
            this.splitterItem1.Size = new System.Drawing.Size(1018, 5);
            // 
            // radialMenu1
            // 
            this.radialMenu1.Name = "radialMenu1";
            this.radialMenu1.Ribbon = this.ribbon;
            // 
            // barManager1
            // 
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.MaxItemId = 0;
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Size = new System.Drawing.Size(1038, 0);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 649);
            this.barDockControlBottom.Size = new System.Drawing.Size(1038, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 0);
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 649);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(1038, 0);
            this.barDockControlRight.Size = new System.Drawing.Size(0, 649);
            // 
            // bar2
            // 
            this.bar2.BarName = "Main menu";
            this.bar2.DockCol = 0;
            this.bar2.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar2.OptionsBar.MultiLine = true;
            this.bar2.OptionsBar.UseWholeRow = true;
            this.bar2.Text = "Main menu";
            // 
            // groupControl7
            // 
            this.groupControl7.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupControl7.Appearance.Options.UseFont = true;
            this.groupControl7.Controls.Add(this.txtTotalIBUA);
            this.groupControl7.Controls.Add(this.labelControl26);
            this.groupControl7.Controls.Add(this.txtTotalICUI);
            this.groupControl7.Controls.Add(this.labelControl25);
            this.groupControl7.Controls.Add(this.txtTotalIPC);
            this.groupControl7.Controls.Add(this.labelControl24);
            this.groupControl7.Controls.Add(this.txtTotalImpoconsumo);
            this.groupControl7.Controls.Add(this.labelControl8);
            this.groupControl7.Controls.Add(this.txtTotalDocumento);
            this.groupControl7.Controls.Add(this.lblTotal);
            this.groupControl7.Controls.Add(this.txtValorIVA);
            this.groupControl7.Controls.Add(this.labelControl11);
            this.groupControl7.Controls.Add(this.txtTotalAntesDescuento);
            this.groupControl7.Controls.Add(this.labelControl13);
            this.groupControl7.Controls.Add(this.txtTotalUnidades);
            this.groupControl7.Controls.Add(this.labelControl17);
            this.groupControl7.Location = new System.Drawing.Point(461, 30);
            this.groupControl7.Name = "groupControl7";
            this.groupControl7.ShowCaption = false;
            this.groupControl7.Size = new System.Drawing.Size(298, 195);
            this.groupControl7.TabIndex = 144;
            this.groupControl7.Text = "groupControl7";
            // 
            // txtTotalIBUA
            // 
            this.txtTotalIBUA.EditValue = "0";
            this.txtTotalIBUA.Location = new System.Drawing.Point(129, 118);
            this.txtTotalIBUA.Name = "txtTotalIBUA";
            this.txtTotalIBUA.Properties.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtTotalIBUA.Properties.Appearance.Options.UseFont = true;
            this.txtTotalIBUA.Properties.Appearance.Options.UseTextOptions = true;
            this.txtTotalIBUA.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtTotalIBUA.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtTotalIBUA.Properties.Mask.EditMask = "c0";
            this.txtTotalIBUA.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.txtTotalIBUA.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.txtTotalIBUA.Properties.MaxLength = 10;
            this.txtTotalIBUA.Properties.ReadOnly = true;
            this.txtTotalIBUA.Size = new System.Drawing.Size(160, 22);
            this.txtTotalIBUA.TabIndex = 262;
            // 
            // labelControl26
            // 
            this.labelControl26.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl26.Appearance.ForeColor = System.Drawing.Color.DarkRed;
            this.labelControl26.LineColor = System.Drawing.Color.Orange;
            this.labelControl26.LineLocation = DevExpress.XtraEditors.LineLocation.Bottom;
            this.labelControl26.LineOrientation = DevExpress.XtraEditors.LabelLineOrientation.Horizontal;
            this.labelControl26.LineVisible = true;
            this.labelControl26.Location = new System.Drawing.Point(8, 118);
            this.labelControl26.Name = "labelControl26";
            this.labelControl26.Size = new System.Drawing.Size(60, 19);
            this.labelControl26.TabIndex = 261;
            this.labelControl26.Text = "Total IBUA";
            // 
            // txtTotalICUI
            // 
            this.txtTotalICUI.EditValue = "0";
            this.txtTotalICUI.Location = new System.Drawing.Point(129, 95);
            this.txtTotalICUI.Name = "txtTotalICUI";
            this.txtTotalICUI.Properties.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtTotalICUI.Properties.Appearance.Options.UseFont = true;
            this.txtTotalICUI.Properties.Appearance.Options.UseTextOptions = true;
            this.txtTotalICUI.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtTotalICUI.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtTotalICUI.Properties.Mask.EditMask = "c0";
            this.txtTotalICUI.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.txtTotalICUI.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.txtTotalICUI.Properties.MaxLength = 10;
            this.txtTotalICUI.Properties.ReadOnly = true;
            this.txtTotalICUI.Size = new System.Drawing.Size(160, 22);
            this.txtTotalICUI.TabIndex = 260;
            // 
            // labelControl25
            // 
            this.labelControl25.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl25.Appearance.ForeColor = System.Drawing.Color.DarkRed;
            this.labelControl25.LineColor = System.Drawing.Color.Orange;
            this.labelControl25.LineLocation = DevExpress.XtraEditors.LineLocation.Bottom;
            this.labelControl25.LineOrientation = DevExpress.XtraEditors.LabelLineOrientation.Horizontal;
            this.labelControl25.LineVisible = true;
            this.labelControl25.Location = new System.Drawing.Point(8, 97);
            this.labelControl25.Name = "labelControl25";
            this.labelControl25.Size = new System.Drawing.Size(58, 19);
            this.labelControl25.TabIndex = 259;
            this.labelControl25.Text = "Total ICUI";
            // 
            // txtTotalIPC
            // 
            this.txtTotalIPC.EditValue = "0";
            this.txtTotalIPC.Location = new System.Drawing.Point(129, 141);
            this.txtTotalIPC.Name = "txtTotalIPC";
            this.txtTotalIPC.Properties.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtTotalIPC.Properties.Appearance.Options.UseFont = true;
            this.txtTotalIPC.Properties.Appearance.Options.UseTextOptions = true;
            this.txtTotalIPC.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtTotalIPC.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtTotalIPC.Properties.Mask.EditMask = "c0";
            this.txtTotalIPC.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.txtTotalIPC.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.txtTotalIPC.Properties.MaxLength = 10;
            this.txtTotalIPC.Properties.ReadOnly = true;
            this.txtTotalIPC.Size = new System.Drawing.Size(160, 22);
            this.txtTotalIPC.TabIndex = 258;
            // 
            // labelControl24
            // 
            this.labelControl24.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl24.Appearance.ForeColor = System.Drawing.Color.DarkRed;
            this.labelControl24.LineColor = System.Drawing.Color.Orange;
            this.labelControl24.LineLocation = DevExpress.XtraEditors.LineLocation.Bottom;
            this.labelControl24.LineOrientation = DevExpress.XtraEditors.LabelLineOrientation.Horizontal;
            this.labelControl24.LineVisible = true;
            this.labelControl24.Location = new System.Drawing.Point(8, 143);
            this.labelControl24.Name = "labelControl24";
            this.labelControl24.Size = new System.Drawing.Size(52, 19);
            this.labelControl24.TabIndex = 257;
            this.labelControl24.Text = "Total IPC";
            // 
            // txtTotalImpoconsumo
            // 
            this.txtTotalImpoconsumo.EditValue = "0";
            this.txtTotalImpoconsumo.Location = new System.Drawing.Point(129, 72);
            this.txtTotalImpoconsumo.Name = "txtTotalImpoconsumo";
            this.txtTotalImpoconsumo.Properties.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtTotalImpoconsumo.Properties.Appearance.Options.UseFont = true;
            this.txtTotalImpoconsumo.Properties.Appearance.Options.UseTextOptions = true;
            this.txtTotalImpoconsumo.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtTotalImpoconsumo.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtTotalImpoconsumo.Properties.Mask.EditMask = "c0";
            this.txtTotalImpoconsumo.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.txtTotalImpoconsumo.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.txtTotalImpoconsumo.Properties.MaxLength = 10;
            this.txtTotalImpoconsumo.Properties.ReadOnly = true;
            this.txtTotalImpoconsumo.Size = new System.Drawing.Size(160, 22);
            this.txtTotalImpoconsumo.TabIndex = 256;
            // 
            // labelControl8
            // 
            this.labelControl8.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl8.Appearance.ForeColor = System.Drawing.Color.DarkRed;
            this.labelControl8.LineColor = System.Drawing.Color.Orange;
            this.labelControl8.LineLocation = DevExpress.XtraEditors.LineLocation.Bottom;
            this.labelControl8.LineOrientation = DevExpress.XtraEditors.LabelLineOrientation.Horizontal;
            this.labelControl8.LineVisible = true;
            this.labelControl8.Location = new System.Drawing.Point(8, 74);
            this.labelControl8.Name = "labelControl8";
            this.labelControl8.Size = new System.Drawing.Size(113, 19);
            this.labelControl8.TabIndex = 255;
            this.labelControl8.Text = "Total Impoconsumo";
            // 
            // txtTotalDocumento
            // 
            this.txtTotalDocumento.EditValue = "0";
            this.txtTotalDocumento.Location = new System.Drawing.Point(129, 164);
            this.txtTotalDocumento.Name = "txtTotalDocumento";
            this.txtTotalDocumento.Properties.Appearance.BackColor = System.Drawing.Color.White;
            this.txtTotalDocumento.Properties.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtTotalDocumento.Properties.Appearance.ForeColor = System.Drawing.Color.Black;
            this.txtTotalDocumento.Properties.Appearance.Options.UseBackColor = true;
            this.txtTotalDocumento.Properties.Appearance.Options.UseFont = true;
            this.txtTotalDocumento.Properties.Appearance.Options.UseForeColor = true;
            this.txtTotalDocumento.Properties.Appearance.Options.UseTextOptions = true;
            this.txtTotalDocumento.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtTotalDocumento.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtTotalDocumento.Properties.Mask.EditMask = "c0";
            this.txtTotalDocumento.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.txtTotalDocumento.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.txtTotalDocumento.Properties.MaxLength = 10;
            this.txtTotalDocumento.Properties.ReadOnly = true;
            this.txtTotalDocumento.Size = new System.Drawing.Size(160, 26);
            this.txtTotalDocumento.TabIndex = 254;
            // 
            // lblTotal
            // 
            this.lblTotal.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTotal.Appearance.ForeColor = System.Drawing.Color.DarkRed;
            this.lblTotal.LineColor = System.Drawing.Color.Orange;
            this.lblTotal.LineLocation = DevExpress.XtraEditors.LineLocation.Bottom;
            this.lblTotal.LineOrientation = DevExpress.XtraEditors.LabelLineOrientation.Horizontal;
            this.lblTotal.LineVisible = true;
            this.lblTotal.Location = new System.Drawing.Point(8, 168);
            this.lblTotal.Name = "lblTotal";
            this.lblTotal.Size = new System.Drawing.Size(97, 19);
            this.lblTotal.TabIndex = 252;
            this.lblTotal.Text = "Total Documento";
            // 
            // txtValorIVA
            // 
            this.txtValorIVA.EditValue = "0";
            this.txtValorIVA.Location = new System.Drawing.Point(129, 49);
            this.txtValorIVA.Name = "txtValorIVA";
            this.txtValorIVA.Properties.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtValorIVA.Properties.Appearance.Options.UseFont = true;
            this.txtValorIVA.Properties.Appearance.Options.UseTextOptions = true;
            this.txtValorIVA.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtValorIVA.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtValorIVA.Properties.Mask.EditMask = "c0";
            this.txtValorIVA.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.txtValorIVA.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.txtValorIVA.Properties.MaxLength = 10;
            this.txtValorIVA.Properties.ReadOnly = true;
            this.txtValorIVA.Size = new System.Drawing.Size(160, 22);
            this.txtValorIVA.TabIndex = 253;
            // 
            // labelControl11
            // 
            this.labelControl11.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl11.Appearance.ForeColor = System.Drawing.Color.DarkRed;
            this.labelControl11.LineColor = System.Drawing.Color.Orange;
            this.labelControl11.LineLocation = DevExpress.XtraEditors.LineLocation.Bottom;
            this.labelControl11.LineOrientation = DevExpress.XtraEditors.LabelLineOrientation.Horizontal;
            this.labelControl11.LineVisible = true;
            this.labelControl11.Location = new System.Drawing.Point(8, 51);
            this.labelControl11.Name = "labelControl11";
            this.labelControl11.Size = new System.Drawing.Size(53, 19);
            this.labelControl11.TabIndex = 251;
            this.labelControl11.Text = "Total IVA";
            // 
            // txtTotalAntesDescuento
            // 
            this.txtTotalAntesDescuento.EditValue = "0";
            this.txtTotalAntesDescuento.Location = new System.Drawing.Point(129, 26);
            this.txtTotalAntesDescuento.Name = "txtTotalAntesDescuento";
            this.txtTotalAntesDescuento.Properties.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtTotalAntesDescuento.Properties.Appearance.Options.UseFont = true;
            this.txtTotalAntesDescuento.Properties.Appearance.Options.UseTextOptions = true;
            this.txtTotalAntesDescuento.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtTotalAntesDescuento.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtTotalAntesDescuento.Properties.Mask.EditMask = "c0";
            this.txtTotalAntesDescuento.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.txtTotalAntesDescuento.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.txtTotalAntesDescuento.Properties.MaxLength = 10;
            this.txtTotalAntesDescuento.Properties.ReadOnly = true;
            this.txtTotalAntesDescuento.Size = new System.Drawing.Size(160, 22);
            this.txtTotalAntesDescuento.TabIndex = 250;
            // 
            // labelControl13
            // 
            this.labelControl13.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl13.Appearance.ForeColor = System.Drawing.Color.DarkRed;
            this.labelControl13.LineColor = System.Drawing.Color.Orange;
            this.labelControl13.LineLocation = DevExpress.XtraEditors.LineLocation.Bottom;
            this.labelControl13.LineOrientation = DevExpress.XtraEditors.LabelLineOrientation.Horizontal;
            this.labelControl13.LineVisible = true;
            this.labelControl13.Location = new System.Drawing.Point(8, 28);
            this.labelControl13.Name = "labelControl13";
            this.labelControl13.Size = new System.Drawing.Size(47, 19);
            this.labelControl13.TabIndex = 249;
            this.labelControl13.Text = "Subtotal";
            // 
            // txtTotalUnidades
            // 
            this.txtTotalUnidades.EditValue = "0";
            this.txtTotalUnidades.Location = new System.Drawing.Point(129, 3);
            this.txtTotalUnidades.Name = "txtTotalUnidades";
            this.txtTotalUnidades.Properties.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtTotalUnidades.Properties.Appearance.ForeColor = System.Drawing.Color.Black;
            this.txtTotalUnidades.Properties.Appearance.Options.UseFont = true;
            this.txtTotalUnidades.Properties.Appearance.Options.UseForeColor = true;
            this.txtTotalUnidades.Properties.Appearance.Options.UseTextOptions = true;
            this.txtTotalUnidades.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtTotalUnidades.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtTotalUnidades.Properties.Mask.EditMask = "c2";
            this.txtTotalUnidades.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.txtTotalUnidades.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.txtTotalUnidades.Properties.MaxLength = 10;
            this.txtTotalUnidades.Properties.ReadOnly = true;
            this.txtTotalUnidades.Size = new System.Drawing.Size(160, 22);
            this.txtTotalUnidades.TabIndex = 248;
            // 
            // labelControl17
            // 
            this.labelControl17.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl17.Appearance.ForeColor = System.Drawing.Color.DarkRed;
            this.labelControl17.Location = new System.Drawing.Point(8, 6);
            this.labelControl17.Name = "labelControl17";
            this.labelControl17.Size = new System.Drawing.Size(84, 16);
            this.labelControl17.TabIndex = 247;
            this.labelControl17.Text = "Total unidades";
            // 
            // drarolorTrasladosBodegas
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1038, 649);
            this.Controls.Add(this.layoutControl1);
            this.Controls.Add(this.ribbon);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Name = "drarolorTrasladosBodegas";
            this.Ribbon = this.ribbon;
            this.Tag = "65";
            this.Text = "Traslados de Inventarios entre Bodegas";
            this.Load += new System.EventHandler(this.drarolorTrasladosBodegas_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.drarolorTrasladosBodegas_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.ribbon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupGridBusqueda)).EndInit();
            this.popupGridBusqueda.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdbusqueda)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.vwbusqueda)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdMateriales)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.vwMateriales)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            this.groupControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dtmfecha.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtmfecha.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCuentaDebito.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCuentaCredito.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkAnulado.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtObservaciones.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtmFechaCreacion.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtmFechaCreacion.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNumero.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitterItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radialMenu1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl7)).EndInit();
            this.groupControl7.ResumeLayout(false);
            this.groupControl7.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtTotalIBUA.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTotalICUI.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTotalIPC.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTotalImpoconsumo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTotalDocumento.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtValorIVA.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTotalAntesDescuento.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTotalUnidades.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private DevExpress.XtraBars.Ribbon.RibbonControl ribbon;
        private DevExpress.XtraBars.BarButtonItem bbPrimero;
        private DevExpress.XtraBars.BarButtonItem bbAnterior;
        private DevExpress.XtraBars.BarButtonItem bbNuevo;
        private DevExpress.XtraBars.BarButtonItem bbGuardar;
        private DevExpress.XtraBars.BarButtonItem bbAnular;
        private DevExpress.XtraBars.BarButtonItem bbSiguiente;
        private DevExpress.XtraBars.BarButtonItem bbUltimo;
        private DevExpress.XtraBars.BarButtonItem bbEditar;
        private DevExpress.XtraBars.BarButtonItem bbCancelar;
        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPage2;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rbpgEdicion;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rbpgNavegacion;
        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraGrid.GridControl grdMateriales;
        private DevExpress.XtraGrid.Views.Grid.GridView vwMateriales;
        private DevExpress.XtraEditors.GroupControl groupControl1;
        public DevExpress.XtraEditors.TextEdit txtCuentaDebito;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        public DevExpress.XtraEditors.TextEdit txtCuentaCredito;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.CheckEdit chkAnulado;
        private DevExpress.XtraEditors.MemoEdit txtObservaciones;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.DateEdit dtmFechaCreacion;
        private System.Windows.Forms.ComboBox cmbIdBodegaOrigen;
        private DevExpress.XtraEditors.LabelControl LabelControl4;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        public DevExpress.XtraEditors.TextEdit txtNumero;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraLayout.SplitterItem splitterItem1;
        private System.Windows.Forms.ComboBox cmbIdBodegaDestino;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        private DevExpress.XtraBars.BarButtonItem bbImprimir;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rbpgImpresion;
        private System.Windows.Forms.ComboBox cmbCentroCosto;
        private DevExpress.XtraEditors.LabelControl labelControl14;
        private DevExpress.XtraEditors.GroupControl groupControl8;
        public System.Windows.Forms.ComboBox cmbConsecutivo;
        private DevExpress.XtraEditors.LabelControl labelControl12;
        private DevExpress.XtraBars.BarButtonItem bbAyuda;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rbpgAyuda;
        private DevExpress.XtraEditors.LabelControl labelControl16;
        private DevExpress.XtraEditors.LabelControl labelControl15;
        private DevExpress.XtraBars.BarButtonItem bbCerrar;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rbpgCerrar;
        private DevExpress.XtraBars.PopupControlContainer popupGridBusqueda;
        private DevExpress.XtraGrid.GridControl grdbusqueda;
        private DevExpress.XtraGrid.Views.Grid.GridView vwbusqueda;
        private DevExpress.XtraBars.BarButtonItem bbBuscar;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rbpgBusqueda;
        private DevExpress.XtraEditors.LabelControl labelControl9;
        private DevExpress.XtraEditors.DateEdit dtmfecha;
        private DevExpress.XtraBars.BarButtonItem bbMenuPrincipal;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rbpgMenuPrincipal;
        private DevExpress.XtraBars.Ribbon.RadialMenu radialMenu1;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.Bar bar2;
        private DevExpress.XtraEditors.GroupControl groupControl7;
        public DevExpress.XtraEditors.TextEdit txtTotalIBUA;
        private DevExpress.XtraEditors.LabelControl labelControl26;
        public DevExpress.XtraEditors.TextEdit txtTotalICUI;
        private DevExpress.XtraEditors.LabelControl labelControl25;
        public DevExpress.XtraEditors.TextEdit txtTotalIPC;
        private DevExpress.XtraEditors.LabelControl labelControl24;
        public DevExpress.XtraEditors.TextEdit txtTotalImpoconsumo;
        private DevExpress.XtraEditors.LabelControl labelControl8;
        public DevExpress.XtraEditors.TextEdit txtTotalDocumento;
        private DevExpress.XtraEditors.LabelControl lblTotal;
        public DevExpress.XtraEditors.TextEdit txtValorIVA;
        private DevExpress.XtraEditors.LabelControl labelControl11;
        public DevExpress.XtraEditors.TextEdit txtTotalAntesDescuento;
        private DevExpress.XtraEditors.LabelControl labelControl13;
        public DevExpress.XtraEditors.TextEdit txtTotalUnidades;
        private DevExpress.XtraEditors.LabelControl labelControl17;
    }
}
