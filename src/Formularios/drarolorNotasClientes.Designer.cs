namespace SELRAZO.Formularios {
    using System;
    
    
    /// <summary>
    ///Clase drarolorNotasClientes
    ///</summary>
    public partial class drarolorNotasClientes : DevExpress.XtraBars.Ribbon.RibbonForm {
        
        #region Windows Form Designer generated code
        
        /// <summary>
        /// Método necesario para admitir el Diseñador. No se puede modificar 
        /// el contenido del método con el editor de código.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(drarolorNotasClientes));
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
            this.bbAdicionarMaterial = new DevExpress.XtraBars.BarButtonItem();
            this.bbEditarMaterial = new DevExpress.XtraBars.BarButtonItem();
            this.bbQuitarMaterial = new DevExpress.XtraBars.BarButtonItem();
            this.bbImprimir = new DevExpress.XtraBars.BarButtonItem();
            this.bbAyuda = new DevExpress.XtraBars.BarButtonItem();
            this.bbCerrar = new DevExpress.XtraBars.BarButtonItem();
            this.bbBuscar = new DevExpress.XtraBars.BarButtonItem();
            this.popupGridBusqueda = new DevExpress.XtraBars.PopupControlContainer(this.components);
            this.grdbusqueda = new DevExpress.XtraGrid.GridControl();
            this.vwbusqueda = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.bbcargarplantilla = new DevExpress.XtraBars.BarButtonItem();
            this.bbcrearplantilla = new DevExpress.XtraBars.BarButtonItem();
            this.bbMenuPrincipal = new DevExpress.XtraBars.BarButtonItem();
            this.bbsaldosfactura = new DevExpress.XtraBars.BarButtonItem();
            this.bbImprimirTirilla = new DevExpress.XtraBars.BarButtonItem();
            this.ribbonPage2 = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.rbpgMenuPrincipal = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rbpgEdicion = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rbpgNavegacion = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rbpgBusqueda = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rbpgImpresion = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rbpgAyuda = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rbpgCerrar = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.grdDetalle = new DevExpress.XtraGrid.GridControl();
            this.vwDetalle = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.btndesbloquearconsecutivos = new DevExpress.XtraEditors.SimpleButton();
            this.rbnd = new System.Windows.Forms.RadioButton();
            this.rbnc = new System.Windows.Forms.RadioButton();
            this.popupControlContainer1 = new DevExpress.XtraBars.PopupControlContainer(this.components);
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.gridView2 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.groupControl6 = new DevExpress.XtraEditors.GroupControl();
            this.txtCodigoRetencionFlete = new DevExpress.XtraEditors.TextEdit();
            this.dropDBRetencionFletes = new DevExpress.XtraEditors.DropDownButton();
            this.popgridretencionfletes = new DevExpress.XtraBars.PopupControlContainer(this.components);
            this.grdretencionfletes = new DevExpress.XtraGrid.GridControl();
            this.vwretencionfletes = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.txtPorcentajeRetencionFlete = new DevExpress.XtraEditors.TextEdit();
            this.labelControl35 = new DevExpress.XtraEditors.LabelControl();
            this.txtDescripcionRetencionFlete = new DevExpress.XtraEditors.TextEdit();
            this.txtporcIVAFlete = new DevExpress.XtraEditors.TextEdit();
            this.labelControl38 = new DevExpress.XtraEditors.LabelControl();
            this.txtvalorflete = new DevExpress.XtraEditors.TextEdit();
            this.labelControl39 = new DevExpress.XtraEditors.LabelControl();
            this.popupGridRetencionServicios = new DevExpress.XtraBars.PopupControlContainer(this.components);
            this.grdRetencionServicios = new DevExpress.XtraGrid.GridControl();
            this.vwRetencionServicios = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.groupControl3 = new DevExpress.XtraEditors.GroupControl();
            this.txtCodigoRetencionServicios = new DevExpress.XtraEditors.TextEdit();
            this.txtDescripcionRetencionServicios = new DevExpress.XtraEditors.TextEdit();
            this.labelControl36 = new DevExpress.XtraEditors.LabelControl();
            this.txtPorcentajeRetencionServicios = new DevExpress.XtraEditors.TextEdit();
            this.dropDBRetencionServicios = new DevExpress.XtraEditors.DropDownButton();
            this.txtDescripcionRetencion = new DevExpress.XtraEditors.TextEdit();
            this.labelControl23 = new DevExpress.XtraEditors.LabelControl();
            this.txtPorcentajeRetencion = new DevExpress.XtraEditors.TextEdit();
            this.dropDBRetencion = new DevExpress.XtraEditors.DropDownButton();
            this.popupGridRetencion = new DevExpress.XtraBars.PopupControlContainer(this.components);
            this.grdRetencion = new DevExpress.XtraGrid.GridControl();
            this.vwRetencion = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.txtCodigoRetencion = new DevExpress.XtraEditors.TextEdit();
            this.txtsaldofactura = new DevExpress.XtraEditors.TextEdit();
            this.labelControl20 = new DevExpress.XtraEditors.LabelControl();
            this.tgaplicafactura = new DevExpress.XtraEditors.ToggleSwitch();
            this.cmbfactura = new DevExpress.XtraEditors.GridLookUpEdit();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.txtusuario = new DevExpress.XtraEditors.TextEdit();
            this.labelControl19 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl18 = new DevExpress.XtraEditors.LabelControl();
            this.dtmfecha = new DevExpress.XtraEditors.DateEdit();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl17 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl11 = new DevExpress.XtraEditors.LabelControl();
            this.groupControl7 = new DevExpress.XtraEditors.GroupControl();
            this.txtTotalIPC = new DevExpress.XtraEditors.TextEdit();
            this.labelControl30 = new DevExpress.XtraEditors.LabelControl();
            this.txtTotalPropina = new DevExpress.XtraEditors.TextEdit();
            this.txtPorcentajePropina = new DevExpress.XtraEditors.TextEdit();
            this.labelControl29 = new DevExpress.XtraEditors.LabelControl();
            this.txtTotalImpoconsumo = new DevExpress.XtraEditors.TextEdit();
            this.labelControl28 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl27 = new DevExpress.XtraEditors.LabelControl();
            this.txtporcretecree = new DevExpress.XtraEditors.TextEdit();
            this.chkcalcularetecree = new DevExpress.XtraEditors.CheckEdit();
            this.txtTotalReteCree = new DevExpress.XtraEditors.TextEdit();
            this.txtsubtotalservicios = new DevExpress.XtraEditors.TextEdit();
            this.labelControl26 = new DevExpress.XtraEditors.LabelControl();
            this.txtsubtotalproductos = new DevExpress.XtraEditors.TextEdit();
            this.labelControl25 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl9 = new DevExpress.XtraEditors.LabelControl();
            this.txtTotalRetencionFlete = new DevExpress.XtraEditors.TextEdit();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.txtTotalRetencionServicios = new DevExpress.XtraEditors.TextEdit();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.txtTotalOtrasRetenciones = new DevExpress.XtraEditors.TextEdit();
            this.chkcalculareteiva = new DevExpress.XtraEditors.CheckEdit();
            this.labelControl24 = new DevExpress.XtraEditors.LabelControl();
            this.txtTotalReteIVA = new DevExpress.XtraEditors.TextEdit();
            this.labelControl22 = new DevExpress.XtraEditors.LabelControl();
            this.txtTotalReteICA = new DevExpress.XtraEditors.TextEdit();
            this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
            this.txtTotalRetencion = new DevExpress.XtraEditors.TextEdit();
            this.labelControl21 = new DevExpress.XtraEditors.LabelControl();
            this.txtTotalDescuento = new DevExpress.XtraEditors.TextEdit();
            this.txtTotalFactura = new DevExpress.XtraEditors.TextEdit();
            this.labelControl14 = new DevExpress.XtraEditors.LabelControl();
            this.txtValorIVA = new DevExpress.XtraEditors.TextEdit();
            this.labelControl15 = new DevExpress.XtraEditors.LabelControl();
            this.txtTotalAntesDescuento = new DevExpress.XtraEditors.TextEdit();
            this.labelControl16 = new DevExpress.XtraEditors.LabelControl();
            this.btnActualizarCliente = new DevExpress.XtraEditors.SimpleButton();
            this.txtCuenta = new DevExpress.XtraEditors.TextEdit();
            this.labelControl10 = new DevExpress.XtraEditors.LabelControl();
            this.groupControl8 = new DevExpress.XtraEditors.GroupControl();
            this.cmbConsecutivo = new System.Windows.Forms.ComboBox();
            this.labelControl13 = new DevExpress.XtraEditors.LabelControl();
            this.txtNombreProveedorGrid = new DevExpress.XtraEditors.TextEdit();
            this.txtIdClientegrid = new DevExpress.XtraEditors.TextEdit();
            this.txtObservaciones = new DevExpress.XtraEditors.MemoEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl12 = new DevExpress.XtraEditors.LabelControl();
            this.dtmFechaVencimiento = new DevExpress.XtraEditors.DateEdit();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.dtmFechaCreacion = new DevExpress.XtraEditors.DateEdit();
            this.txtNombreCliente = new DevExpress.XtraEditors.TextEdit();
            this.txtIdCliente = new DevExpress.XtraEditors.TextEdit();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.chkAnulado = new DevExpress.XtraEditors.CheckEdit();
            this.txtNumero = new DevExpress.XtraEditors.TextEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.cmbIdBodega = new DevExpress.XtraEditors.GridLookUpEdit();
            this.gridLookUpEdit1View = new DevExpress.XtraGrid.Views.Grid.GridView();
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
            this.txtTotalICUI = new DevExpress.XtraEditors.TextEdit();
            this.labelControl31 = new DevExpress.XtraEditors.LabelControl();
            this.txtTotalIBUA = new DevExpress.XtraEditors.TextEdit();
            this.labelControl32 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.ribbon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupGridBusqueda)).BeginInit();
            this.popupGridBusqueda.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdbusqueda)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.vwbusqueda)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdDetalle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.vwDetalle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.popupControlContainer1)).BeginInit();
            this.popupControlContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl6)).BeginInit();
            this.groupControl6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtCodigoRetencionFlete.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popgridretencionfletes)).BeginInit();
            this.popgridretencionfletes.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdretencionfletes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.vwretencionfletes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPorcentajeRetencionFlete.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDescripcionRetencionFlete.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtporcIVAFlete.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtvalorflete.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupGridRetencionServicios)).BeginInit();
            this.popupGridRetencionServicios.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdRetencionServicios)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.vwRetencionServicios)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl3)).BeginInit();
            this.groupControl3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtCodigoRetencionServicios.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDescripcionRetencionServicios.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPorcentajeRetencionServicios.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDescripcionRetencion.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPorcentajeRetencion.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupGridRetencion)).BeginInit();
            this.popupGridRetencion.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdRetencion)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.vwRetencion)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCodigoRetencion.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtsaldofactura.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tgaplicafactura.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbfactura.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtusuario.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtmfecha.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtmfecha.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl7)).BeginInit();
            this.groupControl7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtTotalIPC.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTotalPropina.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPorcentajePropina.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTotalImpoconsumo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtporcretecree.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkcalcularetecree.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTotalReteCree.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtsubtotalservicios.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtsubtotalproductos.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTotalRetencionFlete.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTotalRetencionServicios.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTotalOtrasRetenciones.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkcalculareteiva.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTotalReteIVA.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTotalReteICA.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTotalRetencion.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTotalDescuento.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTotalFactura.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtValorIVA.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTotalAntesDescuento.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCuenta.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNombreProveedorGrid.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtIdClientegrid.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtObservaciones.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtmFechaVencimiento.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtmFechaVencimiento.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtmFechaCreacion.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtmFechaCreacion.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNombreCliente.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtIdCliente.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkAnulado.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNumero.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbIdBodega.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridLookUpEdit1View)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitterItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radialMenu1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTotalICUI.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTotalIBUA.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // ribbon
            // 
            this.ribbon.ApplicationButtonText = null;
            this.ribbon.AutoSizeItems = true;
            this.ribbon.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(236)))), ((int)(((byte)(239)))));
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
            this.bbAdicionarMaterial,
            this.bbEditarMaterial,
            this.bbQuitarMaterial,
            this.bbImprimir,
            this.bbAyuda,
            this.bbCerrar,
            this.bbBuscar,
            this.bbcargarplantilla,
            this.bbcrearplantilla,
            this.bbMenuPrincipal,
            this.bbsaldosfactura,
            this.bbImprimirTirilla});
            this.ribbon.Location = new System.Drawing.Point(0, 0);
            this.ribbon.MaxItemId = 37;
            this.ribbon.MdiMergeStyle = DevExpress.XtraBars.Ribbon.RibbonMdiMergeStyle.Never;
            this.ribbon.Name = "ribbon";
            this.ribbon.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] {
            this.ribbonPage2});
            this.ribbon.ShowApplicationButton = DevExpress.Utils.DefaultBoolean.False;
            this.ribbon.ShowCategoryInCaption = false;
            this.ribbon.ShowExpandCollapseButton = DevExpress.Utils.DefaultBoolean.False;
            this.ribbon.ShowFullScreenButton = DevExpress.Utils.DefaultBoolean.False;
            this.ribbon.ShowPageHeadersMode = DevExpress.XtraBars.Ribbon.ShowPageHeadersMode.Show;
            this.ribbon.ShowToolbarCustomizeItem = false;
            this.ribbon.Size = new System.Drawing.Size(1360, 102);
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
            // bbAdicionarMaterial
            // 
            this.bbAdicionarMaterial.Caption = "Adicionar Material";
            this.bbAdicionarMaterial.Id = 23;
            this.bbAdicionarMaterial.Name = "bbAdicionarMaterial";
            // 
            // bbEditarMaterial
            // 
            this.bbEditarMaterial.Caption = "Editar Material";
            this.bbEditarMaterial.Id = 24;
            this.bbEditarMaterial.Name = "bbEditarMaterial";
            // 
            // bbQuitarMaterial
            // 
            this.bbQuitarMaterial.Caption = "Quitar Material";
            this.bbQuitarMaterial.Id = 25;
            this.bbQuitarMaterial.Name = "bbQuitarMaterial";
            // 
            // bbImprimir
            // 
            this.bbImprimir.Caption = "Imprimir";
            this.bbImprimir.CategoryGuid = new System.Guid("6ffddb2b-9015-4d97-a4c1-91613e0ef537");
            this.bbImprimir.Glyph = ((System.Drawing.Image)(resources.GetObject("bbImprimir.Glyph")));
            this.bbImprimir.Id = 28;
            this.bbImprimir.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bbImprimir.LargeGlyph")));
            this.bbImprimir.Name = "bbImprimir";
            this.bbImprimir.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbImprimir_ItemClick);
            // 
            // bbAyuda
            // 
            this.bbAyuda.Caption = "Ayuda";
            this.bbAyuda.CategoryGuid = new System.Guid("6ffddb2b-9015-4d97-a4c1-91613e0ef537");
            this.bbAyuda.Glyph = ((System.Drawing.Image)(resources.GetObject("bbAyuda.Glyph")));
            this.bbAyuda.Id = 29;
            this.bbAyuda.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bbAyuda.LargeGlyph")));
            this.bbAyuda.Name = "bbAyuda";
            this.bbAyuda.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbAyuda_ItemClick);
            // 
            // bbCerrar
            // 
            this.bbCerrar.Caption = "Cerrar";
            this.bbCerrar.CategoryGuid = new System.Guid("6ffddb2b-9015-4d97-a4c1-91613e0ef537");
            this.bbCerrar.Glyph = ((System.Drawing.Image)(resources.GetObject("bbCerrar.Glyph")));
            this.bbCerrar.Id = 30;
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
            this.bbBuscar.Id = 31;
            this.bbBuscar.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bbBuscar.LargeGlyph")));
            this.bbBuscar.Name = "bbBuscar";
            // 
            // popupGridBusqueda
            // 
            this.popupGridBusqueda.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.popupGridBusqueda.Controls.Add(this.grdbusqueda);
            this.popupGridBusqueda.Location = new System.Drawing.Point(1239, 115);
            this.popupGridBusqueda.Name = "popupGridBusqueda";
            this.popupGridBusqueda.Ribbon = this.ribbon;
            this.popupGridBusqueda.Size = new System.Drawing.Size(714, 275);
            this.popupGridBusqueda.TabIndex = 151;
            this.popupGridBusqueda.Visible = false;
            // 
            // grdbusqueda
            // 
            this.grdbusqueda.Location = new System.Drawing.Point(0, 0);
            this.grdbusqueda.MainView = this.vwbusqueda;
            this.grdbusqueda.MenuManager = this.ribbon;
            this.grdbusqueda.Name = "grdbusqueda";
            this.grdbusqueda.Size = new System.Drawing.Size(714, 279);
            this.grdbusqueda.TabIndex = 50;
            this.grdbusqueda.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.vwbusqueda});
            // 
            // vwbusqueda
            // 
            this.vwbusqueda.Appearance.Row.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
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
            // bbcargarplantilla
            // 
            this.bbcargarplantilla.Caption = "Cargar Plantilla";
            this.bbcargarplantilla.Id = 32;
            this.bbcargarplantilla.Name = "bbcargarplantilla";
            this.bbcargarplantilla.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.bbcargarplantilla.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbcargarplantilla_ItemClick);
            // 
            // bbcrearplantilla
            // 
            this.bbcrearplantilla.Caption = "Crear Plantilla";
            this.bbcrearplantilla.Id = 33;
            this.bbcrearplantilla.Name = "bbcrearplantilla";
            this.bbcrearplantilla.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.bbcrearplantilla.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbcrearplantilla_ItemClick);
            // 
            // bbMenuPrincipal
            // 
            this.bbMenuPrincipal.Caption = "Menu Principal";
            this.bbMenuPrincipal.Glyph = ((System.Drawing.Image)(resources.GetObject("bbMenuPrincipal.Glyph")));
            this.bbMenuPrincipal.Id = 34;
            this.bbMenuPrincipal.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bbMenuPrincipal.LargeGlyph")));
            this.bbMenuPrincipal.Name = "bbMenuPrincipal";
            this.bbMenuPrincipal.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbMenuPrincipal_ItemClick);
            // 
            // bbsaldosfactura
            // 
            this.bbsaldosfactura.Caption = "Saldos Factura";
            this.bbsaldosfactura.Glyph = ((System.Drawing.Image)(resources.GetObject("bbsaldosfactura.Glyph")));
            this.bbsaldosfactura.Id = 35;
            this.bbsaldosfactura.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bbsaldosfactura.LargeGlyph")));
            this.bbsaldosfactura.Name = "bbsaldosfactura";
            this.bbsaldosfactura.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbsaldosfactura_ItemClick);
            // 
            // bbImprimirTirilla
            // 
            this.bbImprimirTirilla.Caption = "Imprimir tirilla";
            this.bbImprimirTirilla.Glyph = ((System.Drawing.Image)(resources.GetObject("bbImprimirTirilla.Glyph")));
            this.bbImprimirTirilla.Id = 36;
            this.bbImprimirTirilla.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bbImprimirTirilla.LargeGlyph")));
            this.bbImprimirTirilla.Name = "bbImprimirTirilla";
            this.bbImprimirTirilla.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbImprimirTirilla_ItemClick);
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
            // rbpgBusqueda
            // 
            this.rbpgBusqueda.ItemLinks.Add(this.bbBuscar);
            this.rbpgBusqueda.ItemLinks.Add(this.bbsaldosfactura);
            this.rbpgBusqueda.Name = "rbpgBusqueda";
            this.rbpgBusqueda.ShowCaptionButton = false;
            this.rbpgBusqueda.Text = "Busqueda";
            // 
            // rbpgImpresion
            // 
            this.rbpgImpresion.ItemLinks.Add(this.bbImprimir);
            this.rbpgImpresion.ItemLinks.Add(this.bbImprimirTirilla);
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
            this.layoutControl1.Controls.Add(this.grdDetalle);
            this.layoutControl1.Controls.Add(this.groupControl1);
            this.layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl1.Location = new System.Drawing.Point(0, 102);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(500, 297, 250, 350);
            this.layoutControl1.OptionsFocus.EnableAutoTabOrder = false;
            this.layoutControl1.Root = this.layoutControlGroup1;
            this.layoutControl1.Size = new System.Drawing.Size(1360, 597);
            this.layoutControl1.TabIndex = 2;
            this.layoutControl1.Text = "layoutControl1";
            // 
            // grdDetalle
            // 
            // 
            // grdDetalle.EmbeddedNavigator
            // 
            this.grdDetalle.EmbeddedNavigator.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.grdDetalle.Location = new System.Drawing.Point(12, 349);
            this.grdDetalle.MainView = this.vwDetalle;
            this.grdDetalle.MenuManager = this.ribbon;
            this.grdDetalle.Name = "grdDetalle";
            this.grdDetalle.Size = new System.Drawing.Size(1336, 236);
            this.grdDetalle.TabIndex = 40;
            this.grdDetalle.TabStop = false;
            this.grdDetalle.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.vwDetalle});
            this.grdDetalle.KeyDown += new System.Windows.Forms.KeyEventHandler(this.grdDetalle_KeyDown);
            // 
            // vwDetalle
            // 
            this.vwDetalle.GridControl = this.grdDetalle;
            this.vwDetalle.Name = "vwDetalle";
            this.vwDetalle.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.True;
            this.vwDetalle.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.True;
            this.vwDetalle.OptionsSelection.EnableAppearanceFocusedRow = false;
            this.vwDetalle.OptionsView.ColumnAutoWidth = false;
            this.vwDetalle.OptionsView.NewItemRowPosition = DevExpress.XtraGrid.Views.Grid.NewItemRowPosition.Bottom;
            this.vwDetalle.OptionsView.ShowGroupPanel = false;
            this.vwDetalle.CustomRowCellEdit += new DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventHandler(this.vwDetalle_CustomRowCellEdit);
            this.vwDetalle.ShowingEditor += new System.ComponentModel.CancelEventHandler(this.vwDetalle_ShowingEditor);
            this.vwDetalle.InitNewRow += new DevExpress.XtraGrid.Views.Grid.InitNewRowEventHandler(this.vwDetalle_InitNewRow);
            this.vwDetalle.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.vwDetalle_CellValueChanged);
            this.vwDetalle.CellValueChanging += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.vwDetalle_CellValueChanging);
            this.vwDetalle.ValidateRow += new DevExpress.XtraGrid.Views.Base.ValidateRowEventHandler(this.vwDetalle_ValidateRow);
            this.vwDetalle.KeyDown += new System.Windows.Forms.KeyEventHandler(this.vwDetalle_KeyDown);
            // 
            // groupControl1
            // 
            this.groupControl1.Controls.Add(this.btndesbloquearconsecutivos);
            this.groupControl1.Controls.Add(this.rbnd);
            this.groupControl1.Controls.Add(this.rbnc);
            this.groupControl1.Controls.Add(this.popupControlContainer1);
            this.groupControl1.Controls.Add(this.groupControl6);
            this.groupControl1.Controls.Add(this.popupGridRetencionServicios);
            this.groupControl1.Controls.Add(this.groupControl3);
            this.groupControl1.Controls.Add(this.txtsaldofactura);
            this.groupControl1.Controls.Add(this.labelControl20);
            this.groupControl1.Controls.Add(this.tgaplicafactura);
            this.groupControl1.Controls.Add(this.cmbfactura);
            this.groupControl1.Controls.Add(this.txtusuario);
            this.groupControl1.Controls.Add(this.labelControl19);
            this.groupControl1.Controls.Add(this.labelControl18);
            this.groupControl1.Controls.Add(this.dtmfecha);
            this.groupControl1.Controls.Add(this.labelControl7);
            this.groupControl1.Controls.Add(this.labelControl17);
            this.groupControl1.Controls.Add(this.labelControl11);
            this.groupControl1.Controls.Add(this.groupControl7);
            this.groupControl1.Controls.Add(this.popupGridRetencion);
            this.groupControl1.Controls.Add(this.popupGridBusqueda);
            this.groupControl1.Controls.Add(this.btnActualizarCliente);
            this.groupControl1.Controls.Add(this.txtCuenta);
            this.groupControl1.Controls.Add(this.labelControl10);
            this.groupControl1.Controls.Add(this.groupControl8);
            this.groupControl1.Controls.Add(this.cmbConsecutivo);
            this.groupControl1.Controls.Add(this.labelControl13);
            this.groupControl1.Controls.Add(this.txtNombreProveedorGrid);
            this.groupControl1.Controls.Add(this.txtIdClientegrid);
            this.groupControl1.Controls.Add(this.txtObservaciones);
            this.groupControl1.Controls.Add(this.labelControl2);
            this.groupControl1.Controls.Add(this.labelControl12);
            this.groupControl1.Controls.Add(this.dtmFechaVencimiento);
            this.groupControl1.Controls.Add(this.labelControl5);
            this.groupControl1.Controls.Add(this.dtmFechaCreacion);
            this.groupControl1.Controls.Add(this.txtNombreCliente);
            this.groupControl1.Controls.Add(this.txtIdCliente);
            this.groupControl1.Controls.Add(this.labelControl6);
            this.groupControl1.Controls.Add(this.chkAnulado);
            this.groupControl1.Controls.Add(this.txtNumero);
            this.groupControl1.Controls.Add(this.labelControl1);
            this.groupControl1.Controls.Add(this.cmbIdBodega);
            this.groupControl1.Location = new System.Drawing.Point(12, 12);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.ShowCaption = false;
            this.groupControl1.Size = new System.Drawing.Size(1336, 328);
            this.groupControl1.TabIndex = 33;
            this.groupControl1.Text = "groupControl1";
            // 
            // btndesbloquearconsecutivos
            // 
            this.btndesbloquearconsecutivos.Appearance.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.btndesbloquearconsecutivos.Appearance.ForeColor = System.Drawing.Color.White;
            this.btndesbloquearconsecutivos.Appearance.Options.UseFont = true;
            this.btndesbloquearconsecutivos.Appearance.Options.UseForeColor = true;
            this.btndesbloquearconsecutivos.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.btndesbloquearconsecutivos.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.btndesbloquearconsecutivos.Location = new System.Drawing.Point(475, 6);
            this.btndesbloquearconsecutivos.Name = "btndesbloquearconsecutivos";
            this.btndesbloquearconsecutivos.Size = new System.Drawing.Size(23, 21);
            this.btndesbloquearconsecutivos.TabIndex = 215;
            this.btndesbloquearconsecutivos.ToolTip = "Seleccionar consecutivos";
            this.btndesbloquearconsecutivos.Click += new System.EventHandler(this.btndesbloquearconsecutivos_Click);
            // 
            // rbnd
            // 
            this.rbnd.AutoSize = true;
            this.rbnd.Location = new System.Drawing.Point(308, 283);
            this.rbnd.Name = "rbnd";
            this.rbnd.Size = new System.Drawing.Size(82, 17);
            this.rbnd.TabIndex = 214;
            this.rbnd.TabStop = true;
            this.rbnd.Text = "Nota Débito";
            this.rbnd.UseVisualStyleBackColor = true;
            // 
            // rbnc
            // 
            this.rbnc.AutoSize = true;
            this.rbnc.Location = new System.Drawing.Point(184, 283);
            this.rbnc.Name = "rbnc";
            this.rbnc.Size = new System.Drawing.Size(86, 17);
            this.rbnc.TabIndex = 213;
            this.rbnc.TabStop = true;
            this.rbnc.Text = "Nota Crédito";
            this.rbnc.UseVisualStyleBackColor = true;
            this.rbnc.CheckedChanged += new System.EventHandler(this.rbnc_CheckedChanged);
            // 
            // popupControlContainer1
            // 
            this.popupControlContainer1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.popupControlContainer1.Controls.Add(this.gridControl1);
            this.popupControlContainer1.Location = new System.Drawing.Point(1328, 44);
            this.popupControlContainer1.Name = "popupControlContainer1";
            this.popupControlContainer1.Ribbon = this.ribbon;
            this.popupControlContainer1.Size = new System.Drawing.Size(516, 188);
            this.popupControlContainer1.TabIndex = 212;
            this.popupControlContainer1.Visible = false;
            // 
            // gridControl1
            // 
            this.gridControl1.Location = new System.Drawing.Point(-18, 0);
            this.gridControl1.MainView = this.gridView2;
            this.gridControl1.MenuManager = this.ribbon;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.Size = new System.Drawing.Size(534, 188);
            this.gridControl1.TabIndex = 0;
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView2});
            // 
            // gridView2
            // 
            this.gridView2.GridControl = this.gridControl1;
            this.gridView2.Name = "gridView2";
            this.gridView2.OptionsBehavior.Editable = false;
            this.gridView2.OptionsView.ShowGroupPanel = false;
            // 
            // groupControl6
            // 
            this.groupControl6.Controls.Add(this.txtCodigoRetencionFlete);
            this.groupControl6.Controls.Add(this.dropDBRetencionFletes);
            this.groupControl6.Controls.Add(this.txtPorcentajeRetencionFlete);
            this.groupControl6.Controls.Add(this.labelControl35);
            this.groupControl6.Controls.Add(this.txtDescripcionRetencionFlete);
            this.groupControl6.Controls.Add(this.txtporcIVAFlete);
            this.groupControl6.Controls.Add(this.labelControl38);
            this.groupControl6.Controls.Add(this.txtvalorflete);
            this.groupControl6.Controls.Add(this.labelControl39);
            this.groupControl6.Location = new System.Drawing.Point(107, 191);
            this.groupControl6.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.groupControl6.Name = "groupControl6";
            this.groupControl6.Size = new System.Drawing.Size(430, 84);
            this.groupControl6.TabIndex = 211;
            this.groupControl6.Text = "Fletes";
            // 
            // txtCodigoRetencionFlete
            // 
            this.txtCodigoRetencionFlete.Location = new System.Drawing.Point(348, 23);
            this.txtCodigoRetencionFlete.Name = "txtCodigoRetencionFlete";
            this.txtCodigoRetencionFlete.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtCodigoRetencionFlete.Properties.MaxLength = 10;
            this.txtCodigoRetencionFlete.Properties.ReadOnly = true;
            this.txtCodigoRetencionFlete.Size = new System.Drawing.Size(67, 20);
            this.txtCodigoRetencionFlete.TabIndex = 174;
            this.txtCodigoRetencionFlete.Visible = false;
            // 
            // dropDBRetencionFletes
            // 
            this.dropDBRetencionFletes.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.dropDBRetencionFletes.DropDownControl = this.popgridretencionfletes;
            this.dropDBRetencionFletes.Location = new System.Drawing.Point(79, 23);
            this.dropDBRetencionFletes.MenuManager = this.ribbon;
            this.dropDBRetencionFletes.Name = "dropDBRetencionFletes";
            this.dropDBRetencionFletes.Size = new System.Drawing.Size(18, 20);
            this.dropDBRetencionFletes.TabIndex = 9;
            // 
            // popgridretencionfletes
            // 
            this.popgridretencionfletes.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.popgridretencionfletes.Controls.Add(this.grdretencionfletes);
            this.popgridretencionfletes.Location = new System.Drawing.Point(54, 251);
            this.popgridretencionfletes.Name = "popgridretencionfletes";
            this.popgridretencionfletes.Ribbon = this.ribbon;
            this.popgridretencionfletes.Size = new System.Drawing.Size(516, 188);
            this.popgridretencionfletes.TabIndex = 166;
            this.popgridretencionfletes.Visible = false;
            // 
            // grdretencionfletes
            // 
            this.grdretencionfletes.Location = new System.Drawing.Point(0, 0);
            this.grdretencionfletes.MainView = this.vwretencionfletes;
            this.grdretencionfletes.MenuManager = this.ribbon;
            this.grdretencionfletes.Name = "grdretencionfletes";
            this.grdretencionfletes.Size = new System.Drawing.Size(516, 188);
            this.grdretencionfletes.TabIndex = 0;
            this.grdretencionfletes.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.vwretencionfletes});
            // 
            // vwretencionfletes
            // 
            this.vwretencionfletes.GridControl = this.grdretencionfletes;
            this.vwretencionfletes.Name = "vwretencionfletes";
            this.vwretencionfletes.OptionsBehavior.Editable = false;
            this.vwretencionfletes.OptionsView.ShowGroupPanel = false;
            this.vwretencionfletes.DoubleClick += new System.EventHandler(this.vwretencionfletes_DoubleClick);
            // 
            // txtPorcentajeRetencionFlete
            // 
            this.txtPorcentajeRetencionFlete.EditValue = "0";
            this.txtPorcentajeRetencionFlete.Location = new System.Drawing.Point(283, 23);
            this.txtPorcentajeRetencionFlete.Name = "txtPorcentajeRetencionFlete";
            this.txtPorcentajeRetencionFlete.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtPorcentajeRetencionFlete.Properties.Mask.EditMask = "n";
            this.txtPorcentajeRetencionFlete.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.txtPorcentajeRetencionFlete.Properties.MaxLength = 2;
            this.txtPorcentajeRetencionFlete.Size = new System.Drawing.Size(63, 20);
            this.txtPorcentajeRetencionFlete.TabIndex = 10;
            this.txtPorcentajeRetencionFlete.Tag = "122";
            // 
            // labelControl35
            // 
            this.labelControl35.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.labelControl35.Appearance.ForeColor = System.Drawing.Color.Black;
            this.labelControl35.Location = new System.Drawing.Point(15, 27);
            this.labelControl35.Name = "labelControl35";
            this.labelControl35.Size = new System.Drawing.Size(57, 13);
            this.labelControl35.TabIndex = 171;
            this.labelControl35.Text = "Retención";
            // 
            // txtDescripcionRetencionFlete
            // 
            this.txtDescripcionRetencionFlete.Location = new System.Drawing.Point(104, 23);
            this.txtDescripcionRetencionFlete.Name = "txtDescripcionRetencionFlete";
            this.txtDescripcionRetencionFlete.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtDescripcionRetencionFlete.Properties.MaxLength = 10;
            this.txtDescripcionRetencionFlete.Properties.ReadOnly = true;
            this.txtDescripcionRetencionFlete.Size = new System.Drawing.Size(177, 20);
            this.txtDescripcionRetencionFlete.TabIndex = 170;
            // 
            // txtporcIVAFlete
            // 
            this.txtporcIVAFlete.EditValue = "0";
            this.txtporcIVAFlete.Location = new System.Drawing.Point(369, 47);
            this.txtporcIVAFlete.Name = "txtporcIVAFlete";
            this.txtporcIVAFlete.Properties.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtporcIVAFlete.Properties.Appearance.Options.UseFont = true;
            this.txtporcIVAFlete.Properties.Appearance.Options.UseTextOptions = true;
            this.txtporcIVAFlete.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.txtporcIVAFlete.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtporcIVAFlete.Properties.Mask.EditMask = "n1";
            this.txtporcIVAFlete.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.txtporcIVAFlete.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.txtporcIVAFlete.Properties.MaxLength = 20;
            this.txtporcIVAFlete.Size = new System.Drawing.Size(49, 24);
            this.txtporcIVAFlete.TabIndex = 12;
            this.txtporcIVAFlete.Visible = false;
            // 
            // labelControl38
            // 
            this.labelControl38.Appearance.Font = new System.Drawing.Font("Tahoma", 10.8F);
            this.labelControl38.Appearance.ForeColor = System.Drawing.Color.DarkRed;
            this.labelControl38.LineColor = System.Drawing.Color.Orange;
            this.labelControl38.LineLocation = DevExpress.XtraEditors.LineLocation.Bottom;
            this.labelControl38.LineOrientation = DevExpress.XtraEditors.LabelLineOrientation.Vertical;
            this.labelControl38.LineVisible = true;
            this.labelControl38.Location = new System.Drawing.Point(273, 49);
            this.labelControl38.Name = "labelControl38";
            this.labelControl38.Size = new System.Drawing.Size(70, 20);
            this.labelControl38.TabIndex = 167;
            this.labelControl38.Text = "% IVA Flete";
            this.labelControl38.Visible = false;
            // 
            // txtvalorflete
            // 
            this.txtvalorflete.EditValue = "0";
            this.txtvalorflete.Location = new System.Drawing.Point(104, 47);
            this.txtvalorflete.Name = "txtvalorflete";
            this.txtvalorflete.Properties.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtvalorflete.Properties.Appearance.Options.UseFont = true;
            this.txtvalorflete.Properties.Appearance.Options.UseTextOptions = true;
            this.txtvalorflete.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.txtvalorflete.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtvalorflete.Properties.Mask.EditMask = "c2";
            this.txtvalorflete.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.txtvalorflete.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.txtvalorflete.Properties.MaxLength = 20;
            this.txtvalorflete.Properties.ReadOnly = true;
            this.txtvalorflete.Size = new System.Drawing.Size(162, 24);
            this.txtvalorflete.TabIndex = 11;
            // 
            // labelControl39
            // 
            this.labelControl39.Appearance.Font = new System.Drawing.Font("Tahoma", 10.8F);
            this.labelControl39.Appearance.ForeColor = System.Drawing.Color.DarkRed;
            this.labelControl39.LineColor = System.Drawing.Color.Orange;
            this.labelControl39.LineLocation = DevExpress.XtraEditors.LineLocation.Bottom;
            this.labelControl39.LineOrientation = DevExpress.XtraEditors.LabelLineOrientation.Vertical;
            this.labelControl39.LineVisible = true;
            this.labelControl39.Location = new System.Drawing.Point(19, 49);
            this.labelControl39.Name = "labelControl39";
            this.labelControl39.Size = new System.Drawing.Size(62, 20);
            this.labelControl39.TabIndex = 165;
            this.labelControl39.Text = "Valor Flete";
            // 
            // popupGridRetencionServicios
            // 
            this.popupGridRetencionServicios.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.popupGridRetencionServicios.Controls.Add(this.grdRetencionServicios);
            this.popupGridRetencionServicios.Location = new System.Drawing.Point(1212, 235);
            this.popupGridRetencionServicios.Name = "popupGridRetencionServicios";
            this.popupGridRetencionServicios.Ribbon = this.ribbon;
            this.popupGridRetencionServicios.Size = new System.Drawing.Size(516, 188);
            this.popupGridRetencionServicios.TabIndex = 210;
            this.popupGridRetencionServicios.Visible = false;
            // 
            // grdRetencionServicios
            // 
            this.grdRetencionServicios.Location = new System.Drawing.Point(0, 0);
            this.grdRetencionServicios.MainView = this.vwRetencionServicios;
            this.grdRetencionServicios.MenuManager = this.ribbon;
            this.grdRetencionServicios.Name = "grdRetencionServicios";
            this.grdRetencionServicios.Size = new System.Drawing.Size(516, 188);
            this.grdRetencionServicios.TabIndex = 0;
            this.grdRetencionServicios.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.vwRetencionServicios});
            // 
            // vwRetencionServicios
            // 
            this.vwRetencionServicios.GridControl = this.grdRetencionServicios;
            this.vwRetencionServicios.Name = "vwRetencionServicios";
            this.vwRetencionServicios.OptionsBehavior.Editable = false;
            this.vwRetencionServicios.OptionsView.ShowGroupPanel = false;
            this.vwRetencionServicios.DoubleClick += new System.EventHandler(this.vwRetencionServicios_DoubleClick);
            // 
            // groupControl3
            // 
            this.groupControl3.Controls.Add(this.txtCodigoRetencionServicios);
            this.groupControl3.Controls.Add(this.txtDescripcionRetencionServicios);
            this.groupControl3.Controls.Add(this.labelControl36);
            this.groupControl3.Controls.Add(this.txtPorcentajeRetencionServicios);
            this.groupControl3.Controls.Add(this.dropDBRetencionServicios);
            this.groupControl3.Controls.Add(this.txtDescripcionRetencion);
            this.groupControl3.Controls.Add(this.labelControl23);
            this.groupControl3.Controls.Add(this.txtPorcentajeRetencion);
            this.groupControl3.Controls.Add(this.dropDBRetencion);
            this.groupControl3.Controls.Add(this.txtCodigoRetencion);
            this.groupControl3.Location = new System.Drawing.Point(589, 26);
            this.groupControl3.Name = "groupControl3";
            this.groupControl3.ShowCaption = false;
            this.groupControl3.Size = new System.Drawing.Size(584, 53);
            this.groupControl3.TabIndex = 207;
            this.groupControl3.Text = "groupControl3";
            // 
            // txtCodigoRetencionServicios
            // 
            this.txtCodigoRetencionServicios.Location = new System.Drawing.Point(496, 28);
            this.txtCodigoRetencionServicios.Name = "txtCodigoRetencionServicios";
            this.txtCodigoRetencionServicios.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtCodigoRetencionServicios.Properties.MaxLength = 10;
            this.txtCodigoRetencionServicios.Properties.ReadOnly = true;
            this.txtCodigoRetencionServicios.Size = new System.Drawing.Size(78, 20);
            this.txtCodigoRetencionServicios.TabIndex = 159;
            this.txtCodigoRetencionServicios.Visible = false;
            // 
            // txtDescripcionRetencionServicios
            // 
            this.txtDescripcionRetencionServicios.Location = new System.Drawing.Point(207, 28);
            this.txtDescripcionRetencionServicios.Name = "txtDescripcionRetencionServicios";
            this.txtDescripcionRetencionServicios.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtDescripcionRetencionServicios.Properties.MaxLength = 10;
            this.txtDescripcionRetencionServicios.Properties.ReadOnly = true;
            this.txtDescripcionRetencionServicios.Size = new System.Drawing.Size(203, 20);
            this.txtDescripcionRetencionServicios.TabIndex = 153;
            // 
            // labelControl36
            // 
            this.labelControl36.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.labelControl36.Appearance.ForeColor = System.Drawing.Color.Black;
            this.labelControl36.Location = new System.Drawing.Point(6, 31);
            this.labelControl36.Name = "labelControl36";
            this.labelControl36.Size = new System.Drawing.Size(128, 13);
            this.labelControl36.TabIndex = 155;
            this.labelControl36.Text = "Retención de Servicios";
            // 
            // txtPorcentajeRetencionServicios
            // 
            this.txtPorcentajeRetencionServicios.EditValue = "0";
            this.txtPorcentajeRetencionServicios.Location = new System.Drawing.Point(417, 28);
            this.txtPorcentajeRetencionServicios.Name = "txtPorcentajeRetencionServicios";
            this.txtPorcentajeRetencionServicios.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtPorcentajeRetencionServicios.Properties.Mask.EditMask = "n";
            this.txtPorcentajeRetencionServicios.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.txtPorcentajeRetencionServicios.Properties.MaxLength = 2;
            this.txtPorcentajeRetencionServicios.Size = new System.Drawing.Size(73, 20);
            this.txtPorcentajeRetencionServicios.TabIndex = 156;
            this.txtPorcentajeRetencionServicios.Tag = "122";
            // 
            // dropDBRetencionServicios
            // 
            this.dropDBRetencionServicios.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.dropDBRetencionServicios.DropDownControl = this.popupGridRetencionServicios;
            this.dropDBRetencionServicios.Location = new System.Drawing.Point(177, 28);
            this.dropDBRetencionServicios.MenuManager = this.ribbon;
            this.dropDBRetencionServicios.Name = "dropDBRetencionServicios";
            this.dropDBRetencionServicios.Size = new System.Drawing.Size(18, 20);
            this.dropDBRetencionServicios.TabIndex = 158;
            // 
            // txtDescripcionRetencion
            // 
            this.txtDescripcionRetencion.Location = new System.Drawing.Point(206, 5);
            this.txtDescripcionRetencion.Name = "txtDescripcionRetencion";
            this.txtDescripcionRetencion.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtDescripcionRetencion.Properties.MaxLength = 10;
            this.txtDescripcionRetencion.Properties.ReadOnly = true;
            this.txtDescripcionRetencion.Size = new System.Drawing.Size(203, 20);
            this.txtDescripcionRetencion.TabIndex = 162;
            // 
            // labelControl23
            // 
            this.labelControl23.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.labelControl23.Appearance.ForeColor = System.Drawing.Color.Black;
            this.labelControl23.Location = new System.Drawing.Point(6, 8);
            this.labelControl23.Name = "labelControl23";
            this.labelControl23.Size = new System.Drawing.Size(117, 13);
            this.labelControl23.TabIndex = 163;
            this.labelControl23.Text = "Retención Productos";
            // 
            // txtPorcentajeRetencion
            // 
            this.txtPorcentajeRetencion.EditValue = "0";
            this.txtPorcentajeRetencion.Location = new System.Drawing.Point(416, 6);
            this.txtPorcentajeRetencion.Name = "txtPorcentajeRetencion";
            this.txtPorcentajeRetencion.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtPorcentajeRetencion.Properties.Mask.EditMask = "n";
            this.txtPorcentajeRetencion.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.txtPorcentajeRetencion.Properties.MaxLength = 2;
            this.txtPorcentajeRetencion.Size = new System.Drawing.Size(73, 20);
            this.txtPorcentajeRetencion.TabIndex = 161;
            this.txtPorcentajeRetencion.Tag = "122";
            // 
            // dropDBRetencion
            // 
            this.dropDBRetencion.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.dropDBRetencion.DropDownControl = this.popupGridRetencion;
            this.dropDBRetencion.Location = new System.Drawing.Point(177, 6);
            this.dropDBRetencion.MenuManager = this.ribbon;
            this.dropDBRetencion.Name = "dropDBRetencion";
            this.dropDBRetencion.Size = new System.Drawing.Size(18, 20);
            this.dropDBRetencion.TabIndex = 6;
            // 
            // popupGridRetencion
            // 
            this.popupGridRetencion.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.popupGridRetencion.Controls.Add(this.grdRetencion);
            this.popupGridRetencion.Location = new System.Drawing.Point(1294, 80);
            this.popupGridRetencion.Name = "popupGridRetencion";
            this.popupGridRetencion.Ribbon = this.ribbon;
            this.popupGridRetencion.Size = new System.Drawing.Size(516, 188);
            this.popupGridRetencion.TabIndex = 165;
            this.popupGridRetencion.Visible = false;
            // 
            // grdRetencion
            // 
            this.grdRetencion.Location = new System.Drawing.Point(0, 0);
            this.grdRetencion.MainView = this.vwRetencion;
            this.grdRetencion.MenuManager = this.ribbon;
            this.grdRetencion.Name = "grdRetencion";
            this.grdRetencion.Size = new System.Drawing.Size(516, 188);
            this.grdRetencion.TabIndex = 0;
            this.grdRetencion.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.vwRetencion});
            this.grdRetencion.DoubleClick += new System.EventHandler(this.grdRetencion_DoubleClick);
            // 
            // vwRetencion
            // 
            this.vwRetencion.GridControl = this.grdRetencion;
            this.vwRetencion.Name = "vwRetencion";
            this.vwRetencion.OptionsBehavior.Editable = false;
            this.vwRetencion.OptionsView.ShowGroupPanel = false;
            // 
            // txtCodigoRetencion
            // 
            this.txtCodigoRetencion.Location = new System.Drawing.Point(495, 6);
            this.txtCodigoRetencion.Name = "txtCodigoRetencion";
            this.txtCodigoRetencion.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtCodigoRetencion.Properties.MaxLength = 10;
            this.txtCodigoRetencion.Properties.ReadOnly = true;
            this.txtCodigoRetencion.Size = new System.Drawing.Size(78, 20);
            this.txtCodigoRetencion.TabIndex = 164;
            this.txtCodigoRetencion.Visible = false;
            // 
            // txtsaldofactura
            // 
            this.txtsaldofactura.EditValue = "0";
            this.txtsaldofactura.Location = new System.Drawing.Point(387, 75);
            this.txtsaldofactura.Name = "txtsaldofactura";
            this.txtsaldofactura.Properties.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtsaldofactura.Properties.Appearance.Options.UseFont = true;
            this.txtsaldofactura.Properties.Appearance.Options.UseTextOptions = true;
            this.txtsaldofactura.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.txtsaldofactura.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtsaldofactura.Properties.Mask.EditMask = "c0";
            this.txtsaldofactura.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.txtsaldofactura.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.txtsaldofactura.Properties.MaxLength = 10;
            this.txtsaldofactura.Properties.ReadOnly = true;
            this.txtsaldofactura.Size = new System.Drawing.Size(174, 24);
            this.txtsaldofactura.TabIndex = 179;
            // 
            // labelControl20
            // 
            this.labelControl20.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl20.LineColor = System.Drawing.Color.Orange;
            this.labelControl20.LineLocation = DevExpress.XtraEditors.LineLocation.Bottom;
            this.labelControl20.LineOrientation = DevExpress.XtraEditors.LabelLineOrientation.Vertical;
            this.labelControl20.LineVisible = true;
            this.labelControl20.Location = new System.Drawing.Point(18, 79);
            this.labelControl20.Name = "labelControl20";
            this.labelControl20.Size = new System.Drawing.Size(79, 16);
            this.labelControl20.TabIndex = 178;
            this.labelControl20.Text = "Aplica factura";
            // 
            // tgaplicafactura
            // 
            this.tgaplicafactura.Location = new System.Drawing.Point(107, 75);
            this.tgaplicafactura.MenuManager = this.ribbon;
            this.tgaplicafactura.Name = "tgaplicafactura";
            this.tgaplicafactura.Properties.OffText = "No";
            this.tgaplicafactura.Properties.OnText = "Si";
            this.tgaplicafactura.Size = new System.Drawing.Size(95, 24);
            this.tgaplicafactura.TabIndex = 177;
            this.tgaplicafactura.Toggled += new System.EventHandler(this.tgaplicafactura_Toggled);
            // 
            // cmbfactura
            // 
            this.cmbfactura.Location = new System.Drawing.Point(209, 77);
            this.cmbfactura.MenuManager = this.ribbon;
            this.cmbfactura.Name = "cmbfactura";
            this.cmbfactura.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbfactura.Properties.ImmediatePopup = true;
            this.cmbfactura.Properties.PopupFilterMode = DevExpress.XtraEditors.PopupFilterMode.Contains;
            this.cmbfactura.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            this.cmbfactura.Properties.View = this.gridView1;
            this.cmbfactura.Size = new System.Drawing.Size(172, 20);
            this.cmbfactura.TabIndex = 176;
            // 
            // gridView1
            // 
            this.gridView1.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.CellFocus;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            // 
            // txtusuario
            // 
            this.txtusuario.Enabled = false;
            this.txtusuario.Location = new System.Drawing.Point(456, 29);
            this.txtusuario.Name = "txtusuario";
            this.txtusuario.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtusuario.Properties.MaxLength = 10;
            this.txtusuario.Size = new System.Drawing.Size(125, 20);
            this.txtusuario.TabIndex = 174;
            // 
            // labelControl19
            // 
            this.labelControl19.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl19.Location = new System.Drawing.Point(376, 32);
            this.labelControl19.Name = "labelControl19";
            this.labelControl19.Size = new System.Drawing.Size(72, 13);
            this.labelControl19.TabIndex = 175;
            this.labelControl19.Text = "Usuario crea";
            // 
            // labelControl18
            // 
            this.labelControl18.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl18.Location = new System.Drawing.Point(747, 8);
            this.labelControl18.Name = "labelControl18";
            this.labelControl18.Size = new System.Drawing.Size(101, 13);
            this.labelControl18.TabIndex = 173;
            this.labelControl18.Text = "Fecha documento";
            // 
            // dtmfecha
            // 
            this.dtmfecha.EditValue = null;
            this.dtmfecha.Enabled = false;
            this.dtmfecha.Location = new System.Drawing.Point(854, 4);
            this.dtmfecha.Name = "dtmfecha";
            this.dtmfecha.Properties.Appearance.Options.UseTextOptions = true;
            this.dtmfecha.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.dtmfecha.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dtmfecha.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.dtmfecha.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.dtmfecha.Size = new System.Drawing.Size(115, 20);
            this.dtmfecha.TabIndex = 172;
            this.dtmfecha.EditValueChanged += new System.EventHandler(this.dtmfecha_EditValueChanged);
            this.dtmfecha.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.dtmfecha_EditValueChanging);
            // 
            // labelControl7
            // 
            this.labelControl7.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.labelControl7.Appearance.ForeColor = System.Drawing.Color.Red;
            this.labelControl7.Location = new System.Drawing.Point(7, 57);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Size = new System.Drawing.Size(7, 13);
            this.labelControl7.TabIndex = 170;
            this.labelControl7.Text = "*";
            // 
            // labelControl17
            // 
            this.labelControl17.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.labelControl17.Appearance.ForeColor = System.Drawing.Color.Red;
            this.labelControl17.Location = new System.Drawing.Point(7, 106);
            this.labelControl17.Name = "labelControl17";
            this.labelControl17.Size = new System.Drawing.Size(7, 13);
            this.labelControl17.TabIndex = 169;
            this.labelControl17.Text = "*";
            // 
            // labelControl11
            // 
            this.labelControl11.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.labelControl11.Location = new System.Drawing.Point(19, 104);
            this.labelControl11.Name = "labelControl11";
            this.labelControl11.Size = new System.Drawing.Size(51, 13);
            this.labelControl11.TabIndex = 168;
            this.labelControl11.Text = "C. Costos";
            // 
            // groupControl7
            // 
            this.groupControl7.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupControl7.Appearance.Options.UseFont = true;
            this.groupControl7.Controls.Add(this.txtTotalIBUA);
            this.groupControl7.Controls.Add(this.labelControl32);
            this.groupControl7.Controls.Add(this.txtTotalICUI);
            this.groupControl7.Controls.Add(this.labelControl31);
            this.groupControl7.Controls.Add(this.txtTotalIPC);
            this.groupControl7.Controls.Add(this.labelControl30);
            this.groupControl7.Controls.Add(this.txtTotalPropina);
            this.groupControl7.Controls.Add(this.txtPorcentajePropina);
            this.groupControl7.Controls.Add(this.labelControl29);
            this.groupControl7.Controls.Add(this.txtTotalImpoconsumo);
            this.groupControl7.Controls.Add(this.labelControl28);
            this.groupControl7.Controls.Add(this.labelControl27);
            this.groupControl7.Controls.Add(this.txtporcretecree);
            this.groupControl7.Controls.Add(this.chkcalcularetecree);
            this.groupControl7.Controls.Add(this.txtTotalReteCree);
            this.groupControl7.Controls.Add(this.txtsubtotalservicios);
            this.groupControl7.Controls.Add(this.labelControl26);
            this.groupControl7.Controls.Add(this.txtsubtotalproductos);
            this.groupControl7.Controls.Add(this.labelControl25);
            this.groupControl7.Controls.Add(this.labelControl9);
            this.groupControl7.Controls.Add(this.txtTotalRetencionFlete);
            this.groupControl7.Controls.Add(this.labelControl3);
            this.groupControl7.Controls.Add(this.txtTotalRetencionServicios);
            this.groupControl7.Controls.Add(this.labelControl4);
            this.groupControl7.Controls.Add(this.txtTotalOtrasRetenciones);
            this.groupControl7.Controls.Add(this.chkcalculareteiva);
            this.groupControl7.Controls.Add(this.popgridretencionfletes);
            this.groupControl7.Controls.Add(this.labelControl24);
            this.groupControl7.Controls.Add(this.txtTotalReteIVA);
            this.groupControl7.Controls.Add(this.labelControl22);
            this.groupControl7.Controls.Add(this.txtTotalReteICA);
            this.groupControl7.Controls.Add(this.labelControl8);
            this.groupControl7.Controls.Add(this.txtTotalRetencion);
            this.groupControl7.Controls.Add(this.labelControl21);
            this.groupControl7.Controls.Add(this.txtTotalDescuento);
            this.groupControl7.Controls.Add(this.txtTotalFactura);
            this.groupControl7.Controls.Add(this.labelControl14);
            this.groupControl7.Controls.Add(this.txtValorIVA);
            this.groupControl7.Controls.Add(this.labelControl15);
            this.groupControl7.Controls.Add(this.txtTotalAntesDescuento);
            this.groupControl7.Controls.Add(this.labelControl16);
            this.groupControl7.Location = new System.Drawing.Point(589, 81);
            this.groupControl7.Name = "groupControl7";
            this.groupControl7.ShowCaption = false;
            this.groupControl7.Size = new System.Drawing.Size(594, 242);
            this.groupControl7.TabIndex = 166;
            this.groupControl7.Text = "groupControl7";
            this.groupControl7.UseDisabledStatePainter = false;
            // 
            // txtTotalIPC
            // 
            this.txtTotalIPC.EditValue = "0";
            this.txtTotalIPC.Location = new System.Drawing.Point(143, 145);
            this.txtTotalIPC.Name = "txtTotalIPC";
            this.txtTotalIPC.Properties.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtTotalIPC.Properties.Appearance.Options.UseFont = true;
            this.txtTotalIPC.Properties.Appearance.Options.UseTextOptions = true;
            this.txtTotalIPC.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.txtTotalIPC.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtTotalIPC.Properties.Mask.EditMask = "c0";
            this.txtTotalIPC.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.txtTotalIPC.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.txtTotalIPC.Properties.MaxLength = 10;
            this.txtTotalIPC.Properties.ReadOnly = true;
            this.txtTotalIPC.Size = new System.Drawing.Size(156, 22);
            this.txtTotalIPC.TabIndex = 230;
            // 
            // labelControl30
            // 
            this.labelControl30.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl30.Appearance.ForeColor = System.Drawing.Color.DarkRed;
            this.labelControl30.LineColor = System.Drawing.Color.Orange;
            this.labelControl30.LineLocation = DevExpress.XtraEditors.LineLocation.Bottom;
            this.labelControl30.LineOrientation = DevExpress.XtraEditors.LabelLineOrientation.Vertical;
            this.labelControl30.LineVisible = true;
            this.labelControl30.Location = new System.Drawing.Point(9, 146);
            this.labelControl30.Name = "labelControl30";
            this.labelControl30.Size = new System.Drawing.Size(19, 19);
            this.labelControl30.TabIndex = 231;
            this.labelControl30.Text = "IPC";
            // 
            // txtTotalPropina
            // 
            this.txtTotalPropina.EditValue = "0";
            this.txtTotalPropina.Location = new System.Drawing.Point(143, 3);
            this.txtTotalPropina.Name = "txtTotalPropina";
            this.txtTotalPropina.Properties.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtTotalPropina.Properties.Appearance.ForeColor = System.Drawing.Color.Black;
            this.txtTotalPropina.Properties.Appearance.Options.UseFont = true;
            this.txtTotalPropina.Properties.Appearance.Options.UseForeColor = true;
            this.txtTotalPropina.Properties.Appearance.Options.UseTextOptions = true;
            this.txtTotalPropina.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.txtTotalPropina.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtTotalPropina.Properties.Mask.EditMask = "c0";
            this.txtTotalPropina.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.txtTotalPropina.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.txtTotalPropina.Properties.MaxLength = 14;
            this.txtTotalPropina.Properties.ReadOnly = true;
            this.txtTotalPropina.Size = new System.Drawing.Size(156, 22);
            this.txtTotalPropina.TabIndex = 229;
            // 
            // txtPorcentajePropina
            // 
            this.txtPorcentajePropina.EditValue = "0";
            this.txtPorcentajePropina.Location = new System.Drawing.Point(74, 3);
            this.txtPorcentajePropina.Name = "txtPorcentajePropina";
            this.txtPorcentajePropina.Properties.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtPorcentajePropina.Properties.Appearance.ForeColor = System.Drawing.Color.Black;
            this.txtPorcentajePropina.Properties.Appearance.Options.UseFont = true;
            this.txtPorcentajePropina.Properties.Appearance.Options.UseForeColor = true;
            this.txtPorcentajePropina.Properties.Appearance.Options.UseTextOptions = true;
            this.txtPorcentajePropina.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.txtPorcentajePropina.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtPorcentajePropina.Properties.Mask.EditMask = "n3";
            this.txtPorcentajePropina.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.txtPorcentajePropina.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.txtPorcentajePropina.Properties.MaxLength = 12;
            this.txtPorcentajePropina.Properties.ReadOnly = true;
            this.txtPorcentajePropina.Size = new System.Drawing.Size(62, 22);
            this.txtPorcentajePropina.TabIndex = 228;
            // 
            // labelControl29
            // 
            this.labelControl29.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl29.Appearance.ForeColor = System.Drawing.Color.DarkRed;
            this.labelControl29.LineColor = System.Drawing.Color.Orange;
            this.labelControl29.LineLocation = DevExpress.XtraEditors.LineLocation.Bottom;
            this.labelControl29.LineOrientation = DevExpress.XtraEditors.LabelLineOrientation.Vertical;
            this.labelControl29.LineVisible = true;
            this.labelControl29.Location = new System.Drawing.Point(9, 5);
            this.labelControl29.Name = "labelControl29";
            this.labelControl29.Size = new System.Drawing.Size(59, 19);
            this.labelControl29.TabIndex = 227;
            this.labelControl29.Text = "Propina %";
            // 
            // txtTotalImpoconsumo
            // 
            this.txtTotalImpoconsumo.EditValue = "0";
            this.txtTotalImpoconsumo.Location = new System.Drawing.Point(143, 122);
            this.txtTotalImpoconsumo.Name = "txtTotalImpoconsumo";
            this.txtTotalImpoconsumo.Properties.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtTotalImpoconsumo.Properties.Appearance.Options.UseFont = true;
            this.txtTotalImpoconsumo.Properties.Appearance.Options.UseTextOptions = true;
            this.txtTotalImpoconsumo.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.txtTotalImpoconsumo.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtTotalImpoconsumo.Properties.Mask.EditMask = "c0";
            this.txtTotalImpoconsumo.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.txtTotalImpoconsumo.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.txtTotalImpoconsumo.Properties.MaxLength = 10;
            this.txtTotalImpoconsumo.Properties.ReadOnly = true;
            this.txtTotalImpoconsumo.Size = new System.Drawing.Size(156, 22);
            this.txtTotalImpoconsumo.TabIndex = 207;
            // 
            // labelControl28
            // 
            this.labelControl28.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl28.Appearance.ForeColor = System.Drawing.Color.DarkRed;
            this.labelControl28.LineColor = System.Drawing.Color.Orange;
            this.labelControl28.LineLocation = DevExpress.XtraEditors.LineLocation.Bottom;
            this.labelControl28.LineOrientation = DevExpress.XtraEditors.LabelLineOrientation.Vertical;
            this.labelControl28.LineVisible = true;
            this.labelControl28.Location = new System.Drawing.Point(9, 123);
            this.labelControl28.Name = "labelControl28";
            this.labelControl28.Size = new System.Drawing.Size(80, 19);
            this.labelControl28.TabIndex = 208;
            this.labelControl28.Text = "Impoconsumo";
            // 
            // labelControl27
            // 
            this.labelControl27.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl27.Appearance.ForeColor = System.Drawing.Color.DarkRed;
            this.labelControl27.LineColor = System.Drawing.Color.Orange;
            this.labelControl27.LineLocation = DevExpress.XtraEditors.LineLocation.Bottom;
            this.labelControl27.LineOrientation = DevExpress.XtraEditors.LabelLineOrientation.Vertical;
            this.labelControl27.LineVisible = true;
            this.labelControl27.Location = new System.Drawing.Point(310, 175);
            this.labelControl27.Name = "labelControl27";
            this.labelControl27.Size = new System.Drawing.Size(53, 19);
            this.labelControl27.TabIndex = 206;
            this.labelControl27.Text = "ReteCree";
            this.labelControl27.Visible = false;
            // 
            // txtporcretecree
            // 
            this.txtporcretecree.EditValue = new decimal(new int[] {
            4,
            0,
            0,
            65536});
            this.txtporcretecree.Location = new System.Drawing.Point(417, 174);
            this.txtporcretecree.Name = "txtporcretecree";
            this.txtporcretecree.Properties.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtporcretecree.Properties.Appearance.ForeColor = System.Drawing.Color.Red;
            this.txtporcretecree.Properties.Appearance.Options.UseFont = true;
            this.txtporcretecree.Properties.Appearance.Options.UseForeColor = true;
            this.txtporcretecree.Properties.Appearance.Options.UseTextOptions = true;
            this.txtporcretecree.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.txtporcretecree.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtporcretecree.Properties.Mask.EditMask = "n2";
            this.txtporcretecree.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.txtporcretecree.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.txtporcretecree.Properties.MaxLength = 10;
            this.txtporcretecree.Size = new System.Drawing.Size(50, 22);
            this.txtporcretecree.TabIndex = 205;
            this.txtporcretecree.Visible = false;
            this.txtporcretecree.EditValueChanged += new System.EventHandler(this.txtporcretecree_EditValueChanged);
            // 
            // chkcalcularetecree
            // 
            this.chkcalcularetecree.Location = new System.Drawing.Point(384, 177);
            this.chkcalcularetecree.MenuManager = this.ribbon;
            this.chkcalcularetecree.Name = "chkcalcularetecree";
            this.chkcalcularetecree.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.8F);
            this.chkcalcularetecree.Properties.Appearance.Options.UseFont = true;
            this.chkcalcularetecree.Properties.Caption = "";
            this.chkcalcularetecree.Size = new System.Drawing.Size(21, 19);
            this.chkcalcularetecree.TabIndex = 204;
            this.chkcalcularetecree.Visible = false;
            this.chkcalcularetecree.CheckedChanged += new System.EventHandler(this.chkcalcularetecree_CheckedChanged);
            // 
            // txtTotalReteCree
            // 
            this.txtTotalReteCree.EditValue = "0";
            this.txtTotalReteCree.Location = new System.Drawing.Point(469, 174);
            this.txtTotalReteCree.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtTotalReteCree.Name = "txtTotalReteCree";
            this.txtTotalReteCree.Properties.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtTotalReteCree.Properties.Appearance.ForeColor = System.Drawing.Color.Red;
            this.txtTotalReteCree.Properties.Appearance.Options.UseFont = true;
            this.txtTotalReteCree.Properties.Appearance.Options.UseForeColor = true;
            this.txtTotalReteCree.Properties.Appearance.Options.UseTextOptions = true;
            this.txtTotalReteCree.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.txtTotalReteCree.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtTotalReteCree.Properties.Mask.EditMask = "c0";
            this.txtTotalReteCree.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.txtTotalReteCree.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.txtTotalReteCree.Properties.MaxLength = 10;
            this.txtTotalReteCree.Properties.ReadOnly = true;
            this.txtTotalReteCree.Size = new System.Drawing.Size(115, 22);
            this.txtTotalReteCree.TabIndex = 202;
            this.txtTotalReteCree.Visible = false;
            // 
            // txtsubtotalservicios
            // 
            this.txtsubtotalservicios.EditValue = "0";
            this.txtsubtotalservicios.Location = new System.Drawing.Point(143, 50);
            this.txtsubtotalservicios.Name = "txtsubtotalservicios";
            this.txtsubtotalservicios.Properties.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtsubtotalservicios.Properties.Appearance.Options.UseFont = true;
            this.txtsubtotalservicios.Properties.Appearance.Options.UseTextOptions = true;
            this.txtsubtotalservicios.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.txtsubtotalservicios.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtsubtotalservicios.Properties.Mask.EditMask = "c0";
            this.txtsubtotalservicios.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.txtsubtotalservicios.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.txtsubtotalservicios.Properties.MaxLength = 10;
            this.txtsubtotalservicios.Properties.ReadOnly = true;
            this.txtsubtotalservicios.Size = new System.Drawing.Size(156, 22);
            this.txtsubtotalservicios.TabIndex = 180;
            // 
            // labelControl26
            // 
            this.labelControl26.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl26.Appearance.ForeColor = System.Drawing.Color.DarkRed;
            this.labelControl26.LineColor = System.Drawing.Color.Orange;
            this.labelControl26.LineLocation = DevExpress.XtraEditors.LineLocation.Bottom;
            this.labelControl26.LineOrientation = DevExpress.XtraEditors.LabelLineOrientation.Vertical;
            this.labelControl26.LineVisible = true;
            this.labelControl26.Location = new System.Drawing.Point(9, 51);
            this.labelControl26.Name = "labelControl26";
            this.labelControl26.Size = new System.Drawing.Size(81, 19);
            this.labelControl26.TabIndex = 181;
            this.labelControl26.Text = "Subtotal Serv.";
            // 
            // txtsubtotalproductos
            // 
            this.txtsubtotalproductos.EditValue = "0";
            this.txtsubtotalproductos.Location = new System.Drawing.Point(143, 27);
            this.txtsubtotalproductos.Name = "txtsubtotalproductos";
            this.txtsubtotalproductos.Properties.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtsubtotalproductos.Properties.Appearance.Options.UseFont = true;
            this.txtsubtotalproductos.Properties.Appearance.Options.UseTextOptions = true;
            this.txtsubtotalproductos.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.txtsubtotalproductos.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtsubtotalproductos.Properties.Mask.EditMask = "c0";
            this.txtsubtotalproductos.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.txtsubtotalproductos.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.txtsubtotalproductos.Properties.MaxLength = 10;
            this.txtsubtotalproductos.Properties.ReadOnly = true;
            this.txtsubtotalproductos.Size = new System.Drawing.Size(156, 22);
            this.txtsubtotalproductos.TabIndex = 178;
            // 
            // labelControl25
            // 
            this.labelControl25.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl25.Appearance.ForeColor = System.Drawing.Color.DarkRed;
            this.labelControl25.LineColor = System.Drawing.Color.Orange;
            this.labelControl25.LineLocation = DevExpress.XtraEditors.LineLocation.Bottom;
            this.labelControl25.LineOrientation = DevExpress.XtraEditors.LabelLineOrientation.Vertical;
            this.labelControl25.LineVisible = true;
            this.labelControl25.Location = new System.Drawing.Point(9, 28);
            this.labelControl25.Name = "labelControl25";
            this.labelControl25.Size = new System.Drawing.Size(81, 19);
            this.labelControl25.TabIndex = 179;
            this.labelControl25.Text = "Subtotal Prod.";
            // 
            // labelControl9
            // 
            this.labelControl9.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl9.Appearance.ForeColor = System.Drawing.Color.DarkRed;
            this.labelControl9.LineColor = System.Drawing.Color.Orange;
            this.labelControl9.LineLocation = DevExpress.XtraEditors.LineLocation.Bottom;
            this.labelControl9.LineOrientation = DevExpress.XtraEditors.LabelLineOrientation.Vertical;
            this.labelControl9.LineVisible = true;
            this.labelControl9.Location = new System.Drawing.Point(310, 80);
            this.labelControl9.Name = "labelControl9";
            this.labelControl9.Size = new System.Drawing.Size(94, 19);
            this.labelControl9.TabIndex = 177;
            this.labelControl9.Text = "Retefuente Flete";
            // 
            // txtTotalRetencionFlete
            // 
            this.txtTotalRetencionFlete.EditValue = "0";
            this.txtTotalRetencionFlete.Location = new System.Drawing.Point(434, 78);
            this.txtTotalRetencionFlete.Name = "txtTotalRetencionFlete";
            this.txtTotalRetencionFlete.Properties.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtTotalRetencionFlete.Properties.Appearance.Options.UseFont = true;
            this.txtTotalRetencionFlete.Properties.Appearance.Options.UseTextOptions = true;
            this.txtTotalRetencionFlete.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.txtTotalRetencionFlete.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtTotalRetencionFlete.Properties.Mask.EditMask = "c0";
            this.txtTotalRetencionFlete.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.txtTotalRetencionFlete.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.txtTotalRetencionFlete.Properties.MaxLength = 10;
            this.txtTotalRetencionFlete.Properties.ReadOnly = true;
            this.txtTotalRetencionFlete.Size = new System.Drawing.Size(150, 22);
            this.txtTotalRetencionFlete.TabIndex = 176;
            // 
            // labelControl3
            // 
            this.labelControl3.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl3.Appearance.ForeColor = System.Drawing.Color.DarkRed;
            this.labelControl3.LineColor = System.Drawing.Color.Orange;
            this.labelControl3.LineLocation = DevExpress.XtraEditors.LineLocation.Bottom;
            this.labelControl3.LineOrientation = DevExpress.XtraEditors.LabelLineOrientation.Vertical;
            this.labelControl3.LineVisible = true;
            this.labelControl3.Location = new System.Drawing.Point(310, 56);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(96, 19);
            this.labelControl3.TabIndex = 175;
            this.labelControl3.Text = "Retefuente Serv.";
            // 
            // txtTotalRetencionServicios
            // 
            this.txtTotalRetencionServicios.EditValue = "0";
            this.txtTotalRetencionServicios.Location = new System.Drawing.Point(434, 54);
            this.txtTotalRetencionServicios.Name = "txtTotalRetencionServicios";
            this.txtTotalRetencionServicios.Properties.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtTotalRetencionServicios.Properties.Appearance.Options.UseFont = true;
            this.txtTotalRetencionServicios.Properties.Appearance.Options.UseTextOptions = true;
            this.txtTotalRetencionServicios.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.txtTotalRetencionServicios.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtTotalRetencionServicios.Properties.Mask.EditMask = "c0";
            this.txtTotalRetencionServicios.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.txtTotalRetencionServicios.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.txtTotalRetencionServicios.Properties.MaxLength = 10;
            this.txtTotalRetencionServicios.Properties.ReadOnly = true;
            this.txtTotalRetencionServicios.Size = new System.Drawing.Size(150, 22);
            this.txtTotalRetencionServicios.TabIndex = 174;
            // 
            // labelControl4
            // 
            this.labelControl4.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl4.Appearance.ForeColor = System.Drawing.Color.DarkRed;
            this.labelControl4.LineColor = System.Drawing.Color.Orange;
            this.labelControl4.LineLocation = DevExpress.XtraEditors.LineLocation.Bottom;
            this.labelControl4.LineOrientation = DevExpress.XtraEditors.LabelLineOrientation.Vertical;
            this.labelControl4.LineVisible = true;
            this.labelControl4.Location = new System.Drawing.Point(310, 152);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(101, 19);
            this.labelControl4.TabIndex = 173;
            this.labelControl4.Text = "Otras retenciones";
            // 
            // txtTotalOtrasRetenciones
            // 
            this.txtTotalOtrasRetenciones.EditValue = "0";
            this.txtTotalOtrasRetenciones.Location = new System.Drawing.Point(434, 150);
            this.txtTotalOtrasRetenciones.Name = "txtTotalOtrasRetenciones";
            this.txtTotalOtrasRetenciones.Properties.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtTotalOtrasRetenciones.Properties.Appearance.Options.UseFont = true;
            this.txtTotalOtrasRetenciones.Properties.Appearance.Options.UseTextOptions = true;
            this.txtTotalOtrasRetenciones.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.txtTotalOtrasRetenciones.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtTotalOtrasRetenciones.Properties.Mask.EditMask = "c0";
            this.txtTotalOtrasRetenciones.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.txtTotalOtrasRetenciones.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.txtTotalOtrasRetenciones.Properties.MaxLength = 10;
            this.txtTotalOtrasRetenciones.Size = new System.Drawing.Size(150, 22);
            this.txtTotalOtrasRetenciones.TabIndex = 7;
            this.txtTotalOtrasRetenciones.EditValueChanged += new System.EventHandler(this.txtTotalOtrasRetenciones_EditValueChanged);
            // 
            // chkcalculareteiva
            // 
            this.chkcalculareteiva.Enabled = false;
            this.chkcalculareteiva.Location = new System.Drawing.Point(401, 107);
            this.chkcalculareteiva.MenuManager = this.ribbon;
            this.chkcalculareteiva.Name = "chkcalculareteiva";
            this.chkcalculareteiva.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.8F);
            this.chkcalculareteiva.Properties.Appearance.Options.UseFont = true;
            this.chkcalculareteiva.Properties.Caption = "";
            this.chkcalculareteiva.Size = new System.Drawing.Size(21, 19);
            this.chkcalculareteiva.TabIndex = 171;
            this.chkcalculareteiva.CheckedChanged += new System.EventHandler(this.chkcalculareteiva_CheckedChanged);
            // 
            // labelControl24
            // 
            this.labelControl24.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl24.Appearance.ForeColor = System.Drawing.Color.DarkRed;
            this.labelControl24.LineColor = System.Drawing.Color.Orange;
            this.labelControl24.LineLocation = DevExpress.XtraEditors.LineLocation.Bottom;
            this.labelControl24.LineOrientation = DevExpress.XtraEditors.LabelLineOrientation.Vertical;
            this.labelControl24.LineVisible = true;
            this.labelControl24.Location = new System.Drawing.Point(310, 105);
            this.labelControl24.Name = "labelControl24";
            this.labelControl24.Size = new System.Drawing.Size(46, 19);
            this.labelControl24.TabIndex = 58;
            this.labelControl24.Text = "ReteIVA";
            // 
            // txtTotalReteIVA
            // 
            this.txtTotalReteIVA.EditValue = "0";
            this.txtTotalReteIVA.Location = new System.Drawing.Point(434, 102);
            this.txtTotalReteIVA.Name = "txtTotalReteIVA";
            this.txtTotalReteIVA.Properties.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtTotalReteIVA.Properties.Appearance.Options.UseFont = true;
            this.txtTotalReteIVA.Properties.Appearance.Options.UseTextOptions = true;
            this.txtTotalReteIVA.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.txtTotalReteIVA.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtTotalReteIVA.Properties.Mask.EditMask = "c0";
            this.txtTotalReteIVA.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.txtTotalReteIVA.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.txtTotalReteIVA.Properties.MaxLength = 10;
            this.txtTotalReteIVA.Properties.ReadOnly = true;
            this.txtTotalReteIVA.Size = new System.Drawing.Size(150, 22);
            this.txtTotalReteIVA.TabIndex = 26;
            // 
            // labelControl22
            // 
            this.labelControl22.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl22.Appearance.ForeColor = System.Drawing.Color.DarkRed;
            this.labelControl22.LineColor = System.Drawing.Color.Orange;
            this.labelControl22.LineLocation = DevExpress.XtraEditors.LineLocation.Bottom;
            this.labelControl22.LineOrientation = DevExpress.XtraEditors.LabelLineOrientation.Vertical;
            this.labelControl22.LineVisible = true;
            this.labelControl22.Location = new System.Drawing.Point(310, 128);
            this.labelControl22.Name = "labelControl22";
            this.labelControl22.Size = new System.Drawing.Size(46, 19);
            this.labelControl22.TabIndex = 56;
            this.labelControl22.Text = "ReteICA";
            // 
            // txtTotalReteICA
            // 
            this.txtTotalReteICA.EditValue = "0";
            this.txtTotalReteICA.Location = new System.Drawing.Point(434, 126);
            this.txtTotalReteICA.Name = "txtTotalReteICA";
            this.txtTotalReteICA.Properties.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtTotalReteICA.Properties.Appearance.Options.UseFont = true;
            this.txtTotalReteICA.Properties.Appearance.Options.UseTextOptions = true;
            this.txtTotalReteICA.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.txtTotalReteICA.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtTotalReteICA.Properties.Mask.EditMask = "c0";
            this.txtTotalReteICA.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.txtTotalReteICA.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.txtTotalReteICA.Properties.MaxLength = 10;
            this.txtTotalReteICA.Properties.ReadOnly = true;
            this.txtTotalReteICA.Size = new System.Drawing.Size(150, 22);
            this.txtTotalReteICA.TabIndex = 27;
            // 
            // labelControl8
            // 
            this.labelControl8.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl8.Appearance.ForeColor = System.Drawing.Color.DarkRed;
            this.labelControl8.LineColor = System.Drawing.Color.Orange;
            this.labelControl8.LineLocation = DevExpress.XtraEditors.LineLocation.Bottom;
            this.labelControl8.LineOrientation = DevExpress.XtraEditors.LabelLineOrientation.Vertical;
            this.labelControl8.LineVisible = true;
            this.labelControl8.Location = new System.Drawing.Point(310, 32);
            this.labelControl8.Name = "labelControl8";
            this.labelControl8.Size = new System.Drawing.Size(96, 19);
            this.labelControl8.TabIndex = 50;
            this.labelControl8.Text = "Retefuente Prod.";
            // 
            // txtTotalRetencion
            // 
            this.txtTotalRetencion.EditValue = "0";
            this.txtTotalRetencion.Location = new System.Drawing.Point(434, 30);
            this.txtTotalRetencion.Name = "txtTotalRetencion";
            this.txtTotalRetencion.Properties.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtTotalRetencion.Properties.Appearance.Options.UseFont = true;
            this.txtTotalRetencion.Properties.Appearance.Options.UseTextOptions = true;
            this.txtTotalRetencion.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.txtTotalRetencion.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtTotalRetencion.Properties.Mask.EditMask = "c0";
            this.txtTotalRetencion.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.txtTotalRetencion.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.txtTotalRetencion.Properties.MaxLength = 10;
            this.txtTotalRetencion.Properties.ReadOnly = true;
            this.txtTotalRetencion.Size = new System.Drawing.Size(150, 22);
            this.txtTotalRetencion.TabIndex = 24;
            // 
            // labelControl21
            // 
            this.labelControl21.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl21.Appearance.ForeColor = System.Drawing.Color.DarkRed;
            this.labelControl21.LineColor = System.Drawing.Color.Orange;
            this.labelControl21.LineLocation = DevExpress.XtraEditors.LineLocation.Bottom;
            this.labelControl21.LineOrientation = DevExpress.XtraEditors.LabelLineOrientation.Vertical;
            this.labelControl21.LineVisible = true;
            this.labelControl21.Location = new System.Drawing.Point(310, 5);
            this.labelControl21.Name = "labelControl21";
            this.labelControl21.Size = new System.Drawing.Size(59, 19);
            this.labelControl21.TabIndex = 48;
            this.labelControl21.Text = "Descuento";
            // 
            // txtTotalDescuento
            // 
            this.txtTotalDescuento.EditValue = "0";
            this.txtTotalDescuento.Location = new System.Drawing.Point(434, 5);
            this.txtTotalDescuento.Name = "txtTotalDescuento";
            this.txtTotalDescuento.Properties.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtTotalDescuento.Properties.Appearance.Options.UseFont = true;
            this.txtTotalDescuento.Properties.Appearance.Options.UseTextOptions = true;
            this.txtTotalDescuento.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.txtTotalDescuento.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtTotalDescuento.Properties.Mask.EditMask = "c0";
            this.txtTotalDescuento.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.txtTotalDescuento.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.txtTotalDescuento.Properties.MaxLength = 10;
            this.txtTotalDescuento.Properties.ReadOnly = true;
            this.txtTotalDescuento.Size = new System.Drawing.Size(150, 22);
            this.txtTotalDescuento.TabIndex = 23;
            // 
            // txtTotalFactura
            // 
            this.txtTotalFactura.EditValue = "0";
            this.txtTotalFactura.Location = new System.Drawing.Point(143, 216);
            this.txtTotalFactura.Name = "txtTotalFactura";
            this.txtTotalFactura.Properties.Appearance.BackColor = System.Drawing.Color.White;
            this.txtTotalFactura.Properties.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtTotalFactura.Properties.Appearance.ForeColor = System.Drawing.Color.Red;
            this.txtTotalFactura.Properties.Appearance.Options.UseBackColor = true;
            this.txtTotalFactura.Properties.Appearance.Options.UseFont = true;
            this.txtTotalFactura.Properties.Appearance.Options.UseForeColor = true;
            this.txtTotalFactura.Properties.Appearance.Options.UseTextOptions = true;
            this.txtTotalFactura.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.txtTotalFactura.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtTotalFactura.Properties.Mask.EditMask = "c0";
            this.txtTotalFactura.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.txtTotalFactura.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.txtTotalFactura.Properties.MaxLength = 20;
            this.txtTotalFactura.Properties.ReadOnly = true;
            this.txtTotalFactura.Size = new System.Drawing.Size(156, 22);
            this.txtTotalFactura.TabIndex = 22;
            // 
            // labelControl14
            // 
            this.labelControl14.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl14.Appearance.ForeColor = System.Drawing.Color.DarkRed;
            this.labelControl14.LineColor = System.Drawing.Color.Orange;
            this.labelControl14.LineLocation = DevExpress.XtraEditors.LineLocation.Bottom;
            this.labelControl14.LineOrientation = DevExpress.XtraEditors.LabelLineOrientation.Vertical;
            this.labelControl14.LineVisible = true;
            this.labelControl14.Location = new System.Drawing.Point(9, 218);
            this.labelControl14.Name = "labelControl14";
            this.labelControl14.Size = new System.Drawing.Size(97, 19);
            this.labelControl14.TabIndex = 43;
            this.labelControl14.Text = "Total Documento";
            // 
            // txtValorIVA
            // 
            this.txtValorIVA.EditValue = "0";
            this.txtValorIVA.Location = new System.Drawing.Point(143, 98);
            this.txtValorIVA.Name = "txtValorIVA";
            this.txtValorIVA.Properties.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtValorIVA.Properties.Appearance.Options.UseFont = true;
            this.txtValorIVA.Properties.Appearance.Options.UseTextOptions = true;
            this.txtValorIVA.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.txtValorIVA.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtValorIVA.Properties.Mask.EditMask = "c0";
            this.txtValorIVA.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.txtValorIVA.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.txtValorIVA.Properties.MaxLength = 10;
            this.txtValorIVA.Properties.ReadOnly = true;
            this.txtValorIVA.Size = new System.Drawing.Size(156, 22);
            this.txtValorIVA.TabIndex = 20;
            // 
            // labelControl15
            // 
            this.labelControl15.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl15.Appearance.ForeColor = System.Drawing.Color.DarkRed;
            this.labelControl15.LineColor = System.Drawing.Color.Orange;
            this.labelControl15.LineLocation = DevExpress.XtraEditors.LineLocation.Bottom;
            this.labelControl15.LineOrientation = DevExpress.XtraEditors.LabelLineOrientation.Vertical;
            this.labelControl15.LineVisible = true;
            this.labelControl15.Location = new System.Drawing.Point(9, 99);
            this.labelControl15.Name = "labelControl15";
            this.labelControl15.Size = new System.Drawing.Size(20, 19);
            this.labelControl15.TabIndex = 41;
            this.labelControl15.Text = "IVA";
            // 
            // txtTotalAntesDescuento
            // 
            this.txtTotalAntesDescuento.EditValue = "0";
            this.txtTotalAntesDescuento.Location = new System.Drawing.Point(143, 74);
            this.txtTotalAntesDescuento.Name = "txtTotalAntesDescuento";
            this.txtTotalAntesDescuento.Properties.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtTotalAntesDescuento.Properties.Appearance.Options.UseFont = true;
            this.txtTotalAntesDescuento.Properties.Appearance.Options.UseTextOptions = true;
            this.txtTotalAntesDescuento.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.txtTotalAntesDescuento.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtTotalAntesDescuento.Properties.Mask.EditMask = "c0";
            this.txtTotalAntesDescuento.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.txtTotalAntesDescuento.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.txtTotalAntesDescuento.Properties.MaxLength = 10;
            this.txtTotalAntesDescuento.Properties.ReadOnly = true;
            this.txtTotalAntesDescuento.Size = new System.Drawing.Size(156, 22);
            this.txtTotalAntesDescuento.TabIndex = 19;
            // 
            // labelControl16
            // 
            this.labelControl16.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl16.Appearance.ForeColor = System.Drawing.Color.DarkRed;
            this.labelControl16.LineColor = System.Drawing.Color.Orange;
            this.labelControl16.LineLocation = DevExpress.XtraEditors.LineLocation.Bottom;
            this.labelControl16.LineOrientation = DevExpress.XtraEditors.LabelLineOrientation.Vertical;
            this.labelControl16.LineVisible = true;
            this.labelControl16.Location = new System.Drawing.Point(9, 75);
            this.labelControl16.Name = "labelControl16";
            this.labelControl16.Size = new System.Drawing.Size(47, 19);
            this.labelControl16.TabIndex = 35;
            this.labelControl16.Text = "Subtotal";
            // 
            // btnActualizarCliente
            // 
            this.btnActualizarCliente.Appearance.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.btnActualizarCliente.Appearance.ForeColor = System.Drawing.Color.White;
            this.btnActualizarCliente.Appearance.Options.UseFont = true;
            this.btnActualizarCliente.Appearance.Options.UseForeColor = true;
            this.btnActualizarCliente.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.btnActualizarCliente.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.btnActualizarCliente.Location = new System.Drawing.Point(79, 51);
            this.btnActualizarCliente.Name = "btnActualizarCliente";
            this.btnActualizarCliente.Size = new System.Drawing.Size(22, 23);
            this.btnActualizarCliente.TabIndex = 148;
            this.btnActualizarCliente.ToolTip = "Actualizar Vendedor";
            this.btnActualizarCliente.Click += new System.EventHandler(this.btnActualizarCliente_Click);
            // 
            // txtCuenta
            // 
            this.txtCuenta.Location = new System.Drawing.Point(376, 350);
            this.txtCuenta.Name = "txtCuenta";
            this.txtCuenta.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtCuenta.Properties.MaxLength = 20;
            this.txtCuenta.Size = new System.Drawing.Size(152, 20);
            this.txtCuenta.TabIndex = 70;
            this.txtCuenta.Tag = "122";
            this.txtCuenta.Visible = false;
            // 
            // labelControl10
            // 
            this.labelControl10.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl10.LineColor = System.Drawing.Color.Orange;
            this.labelControl10.LineLocation = DevExpress.XtraEditors.LineLocation.Bottom;
            this.labelControl10.LineOrientation = DevExpress.XtraEditors.LabelLineOrientation.Vertical;
            this.labelControl10.LineVisible = true;
            this.labelControl10.Location = new System.Drawing.Point(319, 352);
            this.labelControl10.Name = "labelControl10";
            this.labelControl10.Size = new System.Drawing.Size(40, 16);
            this.labelControl10.TabIndex = 71;
            this.labelControl10.Text = "Cuenta";
            this.labelControl10.Visible = false;
            // 
            // groupControl8
            // 
            this.groupControl8.Location = new System.Drawing.Point(15, 31);
            this.groupControl8.Name = "groupControl8";
            this.groupControl8.ShowCaption = false;
            this.groupControl8.Size = new System.Drawing.Size(438, 1);
            this.groupControl8.TabIndex = 65;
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
            this.cmbConsecutivo.Location = new System.Drawing.Point(107, 5);
            this.cmbConsecutivo.Name = "cmbConsecutivo";
            this.cmbConsecutivo.Size = new System.Drawing.Size(362, 21);
            this.cmbConsecutivo.TabIndex = 63;
            this.cmbConsecutivo.SelectionChangeCommitted += new System.EventHandler(this.cmbConsecutivo_SelectionChangeCommitted);
            // 
            // labelControl13
            // 
            this.labelControl13.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl13.Appearance.ForeColor = System.Drawing.Color.Black;
            this.labelControl13.Location = new System.Drawing.Point(19, 8);
            this.labelControl13.Name = "labelControl13";
            this.labelControl13.Size = new System.Drawing.Size(70, 13);
            this.labelControl13.TabIndex = 64;
            this.labelControl13.Text = "Consecutivo";
            // 
            // txtNombreProveedorGrid
            // 
            this.txtNombreProveedorGrid.Location = new System.Drawing.Point(98, 350);
            this.txtNombreProveedorGrid.Name = "txtNombreProveedorGrid";
            this.txtNombreProveedorGrid.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtNombreProveedorGrid.Properties.MaxLength = 10;
            this.txtNombreProveedorGrid.Size = new System.Drawing.Size(104, 20);
            this.txtNombreProveedorGrid.TabIndex = 62;
            this.txtNombreProveedorGrid.Tag = "122";
            this.txtNombreProveedorGrid.Visible = false;
            // 
            // txtIdClientegrid
            // 
            this.txtIdClientegrid.Location = new System.Drawing.Point(206, 350);
            this.txtIdClientegrid.Name = "txtIdClientegrid";
            this.txtIdClientegrid.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtIdClientegrid.Properties.MaxLength = 10;
            this.txtIdClientegrid.Size = new System.Drawing.Size(104, 20);
            this.txtIdClientegrid.TabIndex = 61;
            this.txtIdClientegrid.Tag = "122";
            this.txtIdClientegrid.Visible = false;
            // 
            // txtObservaciones
            // 
            this.txtObservaciones.Location = new System.Drawing.Point(107, 128);
            this.txtObservaciones.Name = "txtObservaciones";
            this.txtObservaciones.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtObservaciones.Properties.Appearance.Options.UseFont = true;
            this.txtObservaciones.Properties.MaxLength = 500;
            this.txtObservaciones.Size = new System.Drawing.Size(454, 60);
            this.txtObservaciones.TabIndex = 3;
            // 
            // labelControl2
            // 
            this.labelControl2.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl2.Location = new System.Drawing.Point(15, 130);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(84, 13);
            this.labelControl2.TabIndex = 25;
            this.labelControl2.Text = "Observaciones";
            // 
            // labelControl12
            // 
            this.labelControl12.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl12.Location = new System.Drawing.Point(972, 7);
            this.labelControl12.Name = "labelControl12";
            this.labelControl12.Size = new System.Drawing.Size(107, 13);
            this.labelControl12.TabIndex = 41;
            this.labelControl12.Text = "Fecha vencimiento";
            // 
            // dtmFechaVencimiento
            // 
            this.dtmFechaVencimiento.EditValue = null;
            this.dtmFechaVencimiento.Location = new System.Drawing.Point(1085, 3);
            this.dtmFechaVencimiento.Name = "dtmFechaVencimiento";
            this.dtmFechaVencimiento.Properties.Appearance.Options.UseTextOptions = true;
            this.dtmFechaVencimiento.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.dtmFechaVencimiento.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dtmFechaVencimiento.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.dtmFechaVencimiento.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.dtmFechaVencimiento.Size = new System.Drawing.Size(125, 20);
            this.dtmFechaVencimiento.TabIndex = 5;
            // 
            // labelControl5
            // 
            this.labelControl5.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl5.Location = new System.Drawing.Point(508, 7);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(88, 13);
            this.labelControl5.TabIndex = 37;
            this.labelControl5.Text = "Fecha creación";
            // 
            // dtmFechaCreacion
            // 
            this.dtmFechaCreacion.EditValue = null;
            this.dtmFechaCreacion.Enabled = false;
            this.dtmFechaCreacion.Location = new System.Drawing.Point(602, 4);
            this.dtmFechaCreacion.Name = "dtmFechaCreacion";
            this.dtmFechaCreacion.Properties.Appearance.Options.UseTextOptions = true;
            this.dtmFechaCreacion.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.dtmFechaCreacion.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dtmFechaCreacion.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.dtmFechaCreacion.Properties.Mask.EditMask = "G";
            this.dtmFechaCreacion.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.dtmFechaCreacion.Size = new System.Drawing.Size(139, 20);
            this.dtmFechaCreacion.TabIndex = 4;
            // 
            // txtNombreCliente
            // 
            this.txtNombreCliente.Location = new System.Drawing.Point(263, 52);
            this.txtNombreCliente.Name = "txtNombreCliente";
            this.txtNombreCliente.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtNombreCliente.Properties.MaxLength = 10;
            this.txtNombreCliente.Properties.ReadOnly = true;
            this.txtNombreCliente.Size = new System.Drawing.Size(295, 20);
            this.txtNombreCliente.TabIndex = 35;
            // 
            // txtIdCliente
            // 
            this.txtIdCliente.Location = new System.Drawing.Point(107, 52);
            this.txtIdCliente.Name = "txtIdCliente";
            this.txtIdCliente.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtIdCliente.Properties.MaxLength = 20;
            this.txtIdCliente.Size = new System.Drawing.Size(154, 20);
            this.txtIdCliente.TabIndex = 1;
            this.txtIdCliente.EditValueChanged += new System.EventHandler(this.txtIdCliente_EditValueChanged);
            this.txtIdCliente.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtIdCliente_KeyDown);
            this.txtIdCliente.Leave += new System.EventHandler(this.txtIdCliente_Leave);
            // 
            // labelControl6
            // 
            this.labelControl6.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl6.LineColor = System.Drawing.Color.Orange;
            this.labelControl6.LineLocation = DevExpress.XtraEditors.LineLocation.Bottom;
            this.labelControl6.LineOrientation = DevExpress.XtraEditors.LabelLineOrientation.Vertical;
            this.labelControl6.LineVisible = true;
            this.labelControl6.Location = new System.Drawing.Point(17, 54);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(45, 16);
            this.labelControl6.TabIndex = 13;
            this.labelControl6.Text = "Clientes";
            // 
            // chkAnulado
            // 
            this.chkAnulado.Location = new System.Drawing.Point(273, 29);
            this.chkAnulado.MenuManager = this.ribbon;
            this.chkAnulado.Name = "chkAnulado";
            this.chkAnulado.Properties.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkAnulado.Properties.Appearance.Options.UseFont = true;
            this.chkAnulado.Properties.Caption = "Anulado";
            this.chkAnulado.Size = new System.Drawing.Size(81, 19);
            this.chkAnulado.TabIndex = 5;
            // 
            // txtNumero
            // 
            this.txtNumero.Location = new System.Drawing.Point(107, 29);
            this.txtNumero.Name = "txtNumero";
            this.txtNumero.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtNumero.Properties.MaxLength = 15;
            this.txtNumero.Properties.ReadOnly = true;
            this.txtNumero.Size = new System.Drawing.Size(154, 20);
            this.txtNumero.TabIndex = 0;
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl1.Location = new System.Drawing.Point(17, 33);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(43, 13);
            this.labelControl1.TabIndex = 0;
            this.labelControl1.Text = "Número";
            // 
            // cmbIdBodega
            // 
            this.cmbIdBodega.Location = new System.Drawing.Point(107, 103);
            this.cmbIdBodega.MenuManager = this.ribbon;
            this.cmbIdBodega.Name = "cmbIdBodega";
            this.cmbIdBodega.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbIdBodega.Properties.ImmediatePopup = true;
            this.cmbIdBodega.Properties.PopupFilterMode = DevExpress.XtraEditors.PopupFilterMode.Contains;
            this.cmbIdBodega.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            this.cmbIdBodega.Properties.View = this.gridLookUpEdit1View;
            this.cmbIdBodega.Size = new System.Drawing.Size(454, 20);
            this.cmbIdBodega.TabIndex = 2;
            // 
            // gridLookUpEdit1View
            // 
            this.gridLookUpEdit1View.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.CellFocus;
            this.gridLookUpEdit1View.Name = "gridLookUpEdit1View";
            this.gridLookUpEdit1View.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridLookUpEdit1View.OptionsView.ShowGroupPanel = false;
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
            this.layoutControlGroup1.Size = new System.Drawing.Size(1360, 597);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.groupControl1;
            this.layoutControlItem1.CustomizationFormText = "layoutControlItem1";
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(1340, 332);
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextVisible = false;
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.grdDetalle;
            this.layoutControlItem2.CustomizationFormText = "layoutControlItem2";
            this.layoutControlItem2.Location = new System.Drawing.Point(0, 337);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Size = new System.Drawing.Size(1340, 240);
            this.layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem2.TextVisible = false;
            // 
            // splitterItem1
            // 
            this.splitterItem1.AllowHotTrack = true;
            this.splitterItem1.CustomizationFormText = "splitterItem1";
            this.splitterItem1.Location = new System.Drawing.Point(0, 332);
            this.splitterItem1.Name = "splitterItem1";
            this.splitterItem1.Size = new System.Drawing.Size(1340, 5);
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
            this.barDockControlTop.Size = new System.Drawing.Size(1360, 0);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 699);
            this.barDockControlBottom.Size = new System.Drawing.Size(1360, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 0);
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 699);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(1360, 0);
            this.barDockControlRight.Size = new System.Drawing.Size(0, 699);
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
            // txtTotalICUI
            // 
            this.txtTotalICUI.EditValue = "0";
            this.txtTotalICUI.Location = new System.Drawing.Point(143, 168);
            this.txtTotalICUI.Name = "txtTotalICUI";
            this.txtTotalICUI.Properties.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtTotalICUI.Properties.Appearance.Options.UseFont = true;
            this.txtTotalICUI.Properties.Appearance.Options.UseTextOptions = true;
            this.txtTotalICUI.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.txtTotalICUI.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtTotalICUI.Properties.Mask.EditMask = "c0";
            this.txtTotalICUI.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.txtTotalICUI.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.txtTotalICUI.Properties.MaxLength = 10;
            this.txtTotalICUI.Properties.ReadOnly = true;
            this.txtTotalICUI.Size = new System.Drawing.Size(156, 22);
            this.txtTotalICUI.TabIndex = 232;
            // 
            // labelControl31
            // 
            this.labelControl31.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl31.Appearance.ForeColor = System.Drawing.Color.DarkRed;
            this.labelControl31.LineColor = System.Drawing.Color.Orange;
            this.labelControl31.LineLocation = DevExpress.XtraEditors.LineLocation.Bottom;
            this.labelControl31.LineOrientation = DevExpress.XtraEditors.LabelLineOrientation.Vertical;
            this.labelControl31.LineVisible = true;
            this.labelControl31.Location = new System.Drawing.Point(9, 169);
            this.labelControl31.Name = "labelControl31";
            this.labelControl31.Size = new System.Drawing.Size(25, 19);
            this.labelControl31.TabIndex = 233;
            this.labelControl31.Text = "ICUI";
            // 
            // txtTotalIBUA
            // 
            this.txtTotalIBUA.EditValue = "0";
            this.txtTotalIBUA.Location = new System.Drawing.Point(143, 191);
            this.txtTotalIBUA.Name = "txtTotalIBUA";
            this.txtTotalIBUA.Properties.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtTotalIBUA.Properties.Appearance.Options.UseFont = true;
            this.txtTotalIBUA.Properties.Appearance.Options.UseTextOptions = true;
            this.txtTotalIBUA.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.txtTotalIBUA.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtTotalIBUA.Properties.Mask.EditMask = "c0";
            this.txtTotalIBUA.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.txtTotalIBUA.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.txtTotalIBUA.Properties.MaxLength = 10;
            this.txtTotalIBUA.Properties.ReadOnly = true;
            this.txtTotalIBUA.Size = new System.Drawing.Size(156, 22);
            this.txtTotalIBUA.TabIndex = 234;
            // 
            // labelControl32
            // 
            this.labelControl32.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl32.Appearance.ForeColor = System.Drawing.Color.DarkRed;
            this.labelControl32.LineColor = System.Drawing.Color.Orange;
            this.labelControl32.LineLocation = DevExpress.XtraEditors.LineLocation.Bottom;
            this.labelControl32.LineOrientation = DevExpress.XtraEditors.LabelLineOrientation.Vertical;
            this.labelControl32.LineVisible = true;
            this.labelControl32.Location = new System.Drawing.Point(9, 192);
            this.labelControl32.Name = "labelControl32";
            this.labelControl32.Size = new System.Drawing.Size(27, 19);
            this.labelControl32.TabIndex = 235;
            this.labelControl32.Text = "IBUA";
            // 
            // drarolorNotasClientes
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1360, 699);
            this.Controls.Add(this.layoutControl1);
            this.Controls.Add(this.ribbon);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Name = "drarolorNotasClientes";
            this.Ribbon = this.ribbon;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Tag = "83";
            this.Text = "Notas Clientes";
            this.Load += new System.EventHandler(this.drarolorNotasClientes_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.drarolorCausacionGastos_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.ribbon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupGridBusqueda)).EndInit();
            this.popupGridBusqueda.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdbusqueda)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.vwbusqueda)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdDetalle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.vwDetalle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            this.groupControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.popupControlContainer1)).EndInit();
            this.popupControlContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl6)).EndInit();
            this.groupControl6.ResumeLayout(false);
            this.groupControl6.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtCodigoRetencionFlete.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popgridretencionfletes)).EndInit();
            this.popgridretencionfletes.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdretencionfletes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.vwretencionfletes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPorcentajeRetencionFlete.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDescripcionRetencionFlete.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtporcIVAFlete.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtvalorflete.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupGridRetencionServicios)).EndInit();
            this.popupGridRetencionServicios.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdRetencionServicios)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.vwRetencionServicios)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl3)).EndInit();
            this.groupControl3.ResumeLayout(false);
            this.groupControl3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtCodigoRetencionServicios.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDescripcionRetencionServicios.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPorcentajeRetencionServicios.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDescripcionRetencion.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPorcentajeRetencion.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupGridRetencion)).EndInit();
            this.popupGridRetencion.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdRetencion)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.vwRetencion)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCodigoRetencion.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtsaldofactura.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tgaplicafactura.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbfactura.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtusuario.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtmfecha.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtmfecha.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl7)).EndInit();
            this.groupControl7.ResumeLayout(false);
            this.groupControl7.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtTotalIPC.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTotalPropina.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPorcentajePropina.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTotalImpoconsumo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtporcretecree.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkcalcularetecree.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTotalReteCree.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtsubtotalservicios.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtsubtotalproductos.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTotalRetencionFlete.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTotalRetencionServicios.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTotalOtrasRetenciones.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkcalculareteiva.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTotalReteIVA.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTotalReteICA.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTotalRetencion.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTotalDescuento.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTotalFactura.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtValorIVA.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTotalAntesDescuento.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCuenta.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNombreProveedorGrid.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtIdClientegrid.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtObservaciones.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtmFechaVencimiento.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtmFechaVencimiento.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtmFechaCreacion.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtmFechaCreacion.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNombreCliente.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtIdCliente.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkAnulado.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNumero.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbIdBodega.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridLookUpEdit1View)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitterItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radialMenu1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTotalICUI.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTotalIBUA.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        
        #endregion
        }
        
        #region Windows Form Designer definitions
        
        #region Definiciones Ribbon Bar
        private DevExpress.XtraBars.Ribbon.RibbonControl ribbon;
        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPage2;
        private DevExpress.XtraBars.BarButtonItem bbPrimero;
        private DevExpress.XtraBars.BarButtonItem bbAnterior;
        private DevExpress.XtraBars.BarButtonItem bbNuevo;
        private DevExpress.XtraBars.BarButtonItem bbGuardar;
        private DevExpress.XtraBars.BarButtonItem bbAnular;
        private DevExpress.XtraBars.BarButtonItem bbSiguiente;
        private DevExpress.XtraBars.BarButtonItem bbUltimo;
        private DevExpress.XtraBars.BarButtonItem bbEditar;
        private DevExpress.XtraBars.BarButtonItem bbCancelar;
        private DevExpress.XtraBars.BarButtonItem bbAdicionarMaterial;
        private DevExpress.XtraBars.BarButtonItem bbEditarMaterial;
        private DevExpress.XtraBars.BarButtonItem bbQuitarMaterial;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rbpgEdicion;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rbpgNavegacion;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rbpgBusqueda;
        private DevExpress.XtraBars.BarButtonItem bbImprimir;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rbpgImpresion;
        private DevExpress.XtraBars.BarButtonItem bbAyuda;
        private DevExpress.XtraBars.BarButtonItem bbCerrar;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rbpgAyuda;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rbpgCerrar;
        private DevExpress.XtraBars.BarButtonItem bbBuscar;
        private DevExpress.XtraBars.PopupControlContainer popupGridBusqueda;
        private DevExpress.XtraGrid.GridControl grdbusqueda;
        private DevExpress.XtraGrid.Views.Grid.GridView vwbusqueda;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rbpgMenuPrincipal;
        private DevExpress.XtraBars.BarButtonItem bbcargarplantilla;
        private DevExpress.XtraBars.BarButtonItem bbcrearplantilla;
        private DevExpress.XtraBars.BarButtonItem bbMenuPrincipal;
        private DevExpress.XtraBars.BarButtonItem bbsaldosfactura;
        private DevExpress.XtraBars.BarButtonItem bbImprimirTirilla;
        private DevExpress.XtraEditors.ToggleSwitch tgaplicafactura;
        private DevExpress.XtraEditors.GridLookUpEdit cmbfactura;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.Bar bar2;
        #endregion
        
        #region Definiciones LayoutControl
        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraLayout.SplitterItem splitterItem1;
        #endregion
        
        #region Definiciones PopupMenu
        private DevExpress.XtraBars.Ribbon.RadialMenu radialMenu1;
        #endregion
        
        #region COMPONENTES
        private System.ComponentModel.IContainer components;
        #endregion
        #endregion

        #region Definiciones campos
        private DevExpress.XtraGrid.GridControl grdDetalle;
        private DevExpress.XtraGrid.Views.Grid.GridView vwDetalle;
        private DevExpress.XtraEditors.GroupControl groupControl1;
        private DevExpress.XtraEditors.TextEdit txtNumero;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.TextEdit txtIdCliente;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.CheckEdit chkAnulado;
        private DevExpress.XtraEditors.TextEdit txtNombreCliente;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.MemoEdit txtObservaciones;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl12;
        private DevExpress.XtraEditors.DateEdit dtmFechaVencimiento;
        private DevExpress.XtraEditors.DateEdit dtmFechaCreacion;
        private DevExpress.XtraEditors.TextEdit txtNombreProveedorGrid;
        private DevExpress.XtraEditors.TextEdit txtIdClientegrid;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        private DevExpress.XtraEditors.LabelControl labelControl17;
        private DevExpress.XtraEditors.LabelControl labelControl11;
        private DevExpress.XtraEditors.SimpleButton btnActualizarCliente;
        private DevExpress.XtraEditors.LabelControl labelControl13;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.TextEdit txtTotalRetencionServicios;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.TextEdit txtTotalOtrasRetenciones;
        private DevExpress.XtraEditors.LabelControl labelControl24;
        private DevExpress.XtraEditors.TextEdit txtTotalReteIVA;
        private DevExpress.XtraEditors.LabelControl labelControl22;
        private DevExpress.XtraEditors.TextEdit txtTotalReteICA;
        private DevExpress.XtraEditors.LabelControl labelControl8;
        private DevExpress.XtraEditors.TextEdit txtTotalRetencion;
        private DevExpress.XtraEditors.LabelControl labelControl21;
        private DevExpress.XtraEditors.TextEdit txtTotalDescuento;
        private DevExpress.XtraEditors.TextEdit txtTotalFactura;
        private DevExpress.XtraEditors.LabelControl labelControl14;
        private DevExpress.XtraEditors.TextEdit txtValorIVA;
        private DevExpress.XtraEditors.LabelControl labelControl15;
        private DevExpress.XtraEditors.TextEdit txtTotalAntesDescuento;
        private DevExpress.XtraEditors.LabelControl labelControl16;
        private DevExpress.XtraEditors.GroupControl groupControl7;
        private DevExpress.XtraEditors.TextEdit txtCuenta;
        private DevExpress.XtraEditors.LabelControl labelControl10;
        private DevExpress.XtraEditors.GroupControl groupControl8;
        private System.Windows.Forms.ComboBox cmbConsecutivo;
        private DevExpress.XtraEditors.TextEdit txtDescripcionRetencion;
        private DevExpress.XtraEditors.LabelControl labelControl23;
        private DevExpress.XtraEditors.TextEdit txtPorcentajeRetencion;
        private DevExpress.XtraEditors.DropDownButton dropDBRetencion;
        private DevExpress.XtraEditors.TextEdit txtCodigoRetencion;
        private DevExpress.XtraBars.PopupControlContainer popupGridRetencion;
        private DevExpress.XtraGrid.GridControl grdRetencion;
        private DevExpress.XtraGrid.Views.Grid.GridView vwRetencion;
        private DevExpress.XtraEditors.GroupControl groupControl3;
        private DevExpress.XtraEditors.TextEdit txtDescripcionRetencionServicios;
        private DevExpress.XtraEditors.LabelControl labelControl36;
        private DevExpress.XtraEditors.TextEdit txtPorcentajeRetencionServicios;
        private DevExpress.XtraEditors.DropDownButton dropDBRetencionServicios;
        private DevExpress.XtraEditors.TextEdit txtCodigoRetencionServicios;
        private DevExpress.XtraEditors.GridLookUpEdit cmbIdBodega;
        private DevExpress.XtraGrid.Views.Grid.GridView gridLookUpEdit1View;
        private DevExpress.XtraBars.PopupControlContainer popupGridRetencionServicios;
        private DevExpress.XtraGrid.GridControl grdRetencionServicios;
        private DevExpress.XtraGrid.Views.Grid.GridView vwRetencionServicios;
        private DevExpress.XtraEditors.TextEdit txtDescripcionRetencionFlete;
        private DevExpress.XtraEditors.TextEdit txtPorcentajeRetencionFlete;
        private DevExpress.XtraEditors.LabelControl labelControl35;
        private DevExpress.XtraEditors.DropDownButton dropDBRetencionFletes;
        private DevExpress.XtraEditors.GroupControl groupControl6;
        private DevExpress.XtraEditors.TextEdit txtCodigoRetencionFlete;
        private DevExpress.XtraBars.PopupControlContainer popgridretencionfletes;
        private DevExpress.XtraGrid.GridControl grdretencionfletes;
        private DevExpress.XtraGrid.Views.Grid.GridView vwretencionfletes;
        private DevExpress.XtraEditors.CheckEdit chkcalculareteiva;
        private DevExpress.XtraEditors.TextEdit txtTotalReteCree;
        private DevExpress.XtraEditors.TextEdit txtsubtotalservicios;
        private DevExpress.XtraEditors.LabelControl labelControl26;
        private DevExpress.XtraEditors.TextEdit txtsubtotalproductos;
        private DevExpress.XtraEditors.LabelControl labelControl25;
        private DevExpress.XtraEditors.LabelControl labelControl9;
        private DevExpress.XtraEditors.TextEdit txtTotalRetencionFlete;
        private DevExpress.XtraEditors.LabelControl labelControl19;
        private DevExpress.XtraEditors.LabelControl labelControl18;
        private DevExpress.XtraEditors.DateEdit dtmfecha;
        private DevExpress.XtraEditors.TextEdit txtusuario;
        private DevExpress.XtraEditors.TextEdit txtporcIVAFlete;
        private DevExpress.XtraEditors.LabelControl labelControl38;
        private DevExpress.XtraEditors.TextEdit txtvalorflete;
        private DevExpress.XtraEditors.LabelControl labelControl39;
        private DevExpress.XtraEditors.TextEdit txtsaldofactura;
        private DevExpress.XtraEditors.LabelControl labelControl20;
        private DevExpress.XtraEditors.TextEdit txtporcretecree;
        private DevExpress.XtraEditors.CheckEdit chkcalcularetecree;
        private DevExpress.XtraEditors.LabelControl labelControl27;
        private DevExpress.XtraEditors.TextEdit txtTotalImpoconsumo;
        private DevExpress.XtraEditors.LabelControl labelControl28;
        private DevExpress.XtraEditors.TextEdit txtPorcentajePropina;
        private DevExpress.XtraEditors.LabelControl labelControl29;
        private DevExpress.XtraEditors.TextEdit txtTotalPropina;
        private DevExpress.XtraEditors.TextEdit txtTotalIPC;
        private DevExpress.XtraEditors.LabelControl labelControl30;
        private DevExpress.XtraBars.PopupControlContainer popupControlContainer1;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView2;
        private System.Windows.Forms.RadioButton rbnd;
        private System.Windows.Forms.RadioButton rbnc;
        private DevExpress.XtraEditors.SimpleButton btndesbloquearconsecutivos;
        private DevExpress.XtraEditors.TextEdit txtTotalIBUA;
        private DevExpress.XtraEditors.LabelControl labelControl32;
        private DevExpress.XtraEditors.TextEdit txtTotalICUI;
        private DevExpress.XtraEditors.LabelControl labelControl31;
        #endregion

    }
}
