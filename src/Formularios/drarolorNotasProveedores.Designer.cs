namespace SELRAZO.Formularios
{
    partial class drarolorNotasProveedores
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(drarolorNotasProveedores));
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
            this.bbprogreso = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemProgressBar1 = new DevExpress.XtraEditors.Repository.RepositoryItemProgressBar();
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
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.txtTotalOtrasRetenciones = new DevExpress.XtraEditors.TextEdit();
            this.chkcalculareteiva = new DevExpress.XtraEditors.CheckEdit();
            this.popgridretencionfletes = new DevExpress.XtraBars.PopupControlContainer(this.components);
            this.grdretencionfletes = new DevExpress.XtraGrid.GridControl();
            this.vwretencionfletes = new DevExpress.XtraGrid.Views.Grid.GridView();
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
            this.popupGridRetencion = new DevExpress.XtraBars.PopupControlContainer(this.components);
            this.grdRetencion = new DevExpress.XtraGrid.GridControl();
            this.vwRetencion = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.txtCodigoRetencion = new DevExpress.XtraEditors.TextEdit();
            this.dropDBRetencion = new DevExpress.XtraEditors.DropDownButton();
            this.txtPorcentajeRetencion = new DevExpress.XtraEditors.TextEdit();
            this.labelControl23 = new DevExpress.XtraEditors.LabelControl();
            this.txtDescripcionRetencion = new DevExpress.XtraEditors.TextEdit();
            this.btnActualizarProveedor = new DevExpress.XtraEditors.SimpleButton();
            this.txtCuenta = new DevExpress.XtraEditors.TextEdit();
            this.labelControl10 = new DevExpress.XtraEditors.LabelControl();
            this.groupControl8 = new DevExpress.XtraEditors.GroupControl();
            this.cmbConsecutivo = new System.Windows.Forms.ComboBox();
            this.labelControl13 = new DevExpress.XtraEditors.LabelControl();
            this.txtNombreProveedorGrid = new DevExpress.XtraEditors.TextEdit();
            this.txtIdProveedorgrid = new DevExpress.XtraEditors.TextEdit();
            this.txtObservaciones = new DevExpress.XtraEditors.MemoEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl12 = new DevExpress.XtraEditors.LabelControl();
            this.dtmFechaVencimiento = new DevExpress.XtraEditors.DateEdit();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.dtmFechaCreacion = new DevExpress.XtraEditors.DateEdit();
            this.txtNombreProveedor = new DevExpress.XtraEditors.TextEdit();
            this.txtIdProveedor = new DevExpress.XtraEditors.TextEdit();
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
            ((System.ComponentModel.ISupportInitialize)(this.ribbon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupGridBusqueda)).BeginInit();
            this.popupGridBusqueda.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdbusqueda)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.vwbusqueda)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemProgressBar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdDetalle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.vwDetalle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtsaldofactura.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tgaplicafactura.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbfactura.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtusuario.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtmfecha.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtmfecha.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl7)).BeginInit();
            this.groupControl7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtTotalOtrasRetenciones.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkcalculareteiva.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popgridretencionfletes)).BeginInit();
            this.popgridretencionfletes.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdretencionfletes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.vwretencionfletes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTotalReteIVA.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTotalReteICA.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTotalRetencion.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTotalDescuento.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTotalFactura.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtValorIVA.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTotalAntesDescuento.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupGridRetencion)).BeginInit();
            this.popupGridRetencion.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdRetencion)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.vwRetencion)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCodigoRetencion.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPorcentajeRetencion.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDescripcionRetencion.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCuenta.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNombreProveedorGrid.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtIdProveedorgrid.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtObservaciones.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtmFechaVencimiento.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtmFechaVencimiento.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtmFechaCreacion.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtmFechaCreacion.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNombreProveedor.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtIdProveedor.Properties)).BeginInit();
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
            this.SuspendLayout();
            // 
            // ribbon
            // 
            this.ribbon.ApplicationButtonText = null;
            this.ribbon.AutoSizeItems = true;
            this.ribbon.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(236)))), ((int)(((byte)(239)))));
            this.ribbon.DrawGroupsBorder = false;
            // 
            // 
            // 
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
            this.bbprogreso});
            this.ribbon.Location = new System.Drawing.Point(0, 0);
            this.ribbon.MaxItemId = 37;
            this.ribbon.MdiMergeStyle = DevExpress.XtraBars.Ribbon.RibbonMdiMergeStyle.Never;
            this.ribbon.Name = "ribbon";
            this.ribbon.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] {
            this.ribbonPage2});
            this.ribbon.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemProgressBar1});
            this.ribbon.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonControlStyle.Office2010;
            this.ribbon.ShowApplicationButton = DevExpress.Utils.DefaultBoolean.False;
            this.ribbon.ShowCategoryInCaption = false;
            this.ribbon.ShowExpandCollapseButton = DevExpress.Utils.DefaultBoolean.False;
            this.ribbon.ShowFullScreenButton = DevExpress.Utils.DefaultBoolean.False;
            this.ribbon.ShowPageHeadersMode = DevExpress.XtraBars.Ribbon.ShowPageHeadersMode.Show;
            this.ribbon.ShowToolbarCustomizeItem = false;
            this.ribbon.Size = new System.Drawing.Size(1356, 102);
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
            this.bbAdicionarMaterial.LargeGlyph = global::SELRAZO.Properties.Resources.btnadicionarmaterial;
            this.bbAdicionarMaterial.Name = "bbAdicionarMaterial";
            // 
            // bbEditarMaterial
            // 
            this.bbEditarMaterial.Caption = "Editar Material";
            this.bbEditarMaterial.Id = 24;
            this.bbEditarMaterial.LargeGlyph = global::SELRAZO.Properties.Resources.btneditarmaterial;
            this.bbEditarMaterial.Name = "bbEditarMaterial";
            // 
            // bbQuitarMaterial
            // 
            this.bbQuitarMaterial.Caption = "Quitar Material";
            this.bbQuitarMaterial.Id = 25;
            this.bbQuitarMaterial.LargeGlyph = global::SELRAZO.Properties.Resources.btnquitarmaterial;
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
            this.popupGridBusqueda.Location = new System.Drawing.Point(1111, 171);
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
            // bbcargarplantilla
            // 
            this.bbcargarplantilla.Caption = "Cargar Plantilla";
            this.bbcargarplantilla.Glyph = ((System.Drawing.Image)(resources.GetObject("bbcargarplantilla.Glyph")));
            this.bbcargarplantilla.Id = 32;
            this.bbcargarplantilla.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bbcargarplantilla.LargeGlyph")));
            this.bbcargarplantilla.Name = "bbcargarplantilla";
            this.bbcargarplantilla.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.bbcargarplantilla.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbcargarplantilla_ItemClick);
            // 
            // bbcrearplantilla
            // 
            this.bbcrearplantilla.Caption = "Crear Plantilla";
            this.bbcrearplantilla.Glyph = ((System.Drawing.Image)(resources.GetObject("bbcrearplantilla.Glyph")));
            this.bbcrearplantilla.Id = 33;
            this.bbcrearplantilla.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bbcrearplantilla.LargeGlyph")));
            this.bbcrearplantilla.Name = "bbcrearplantilla";
            this.bbcrearplantilla.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.bbcrearplantilla.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbcrearplantilla_ItemClick);
            // 
            // bbMenuPrincipal
            // 
            this.bbMenuPrincipal.Caption = "Menú Principal";
            this.bbMenuPrincipal.Glyph = ((System.Drawing.Image)(resources.GetObject("bbMenuPrincipal.Glyph")));
            this.bbMenuPrincipal.Id = 34;
            this.bbMenuPrincipal.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bbMenuPrincipal.LargeGlyph")));
            this.bbMenuPrincipal.Name = "bbMenuPrincipal";
            this.bbMenuPrincipal.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbMenuPrincipal_ItemClick);
            // 
            // bbprogreso
            // 
            this.bbprogreso.Edit = this.repositoryItemProgressBar1;
            this.bbprogreso.EditWidth = 100;
            this.bbprogreso.Id = 36;
            this.bbprogreso.Name = "bbprogreso";
            this.bbprogreso.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // repositoryItemProgressBar1
            // 
            this.repositoryItemProgressBar1.Name = "repositoryItemProgressBar1";
            this.repositoryItemProgressBar1.ShowTitle = true;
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
            this.rbpgCerrar.ItemLinks.Add(this.bbprogreso, true);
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
            this.layoutControl1.Size = new System.Drawing.Size(1356, 516);
            this.layoutControl1.TabIndex = 2;
            this.layoutControl1.Text = "layoutControl1";
            // 
            // grdDetalle
            // 
            this.grdDetalle.EmbeddedNavigator.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.grdDetalle.Location = new System.Drawing.Point(12, 253);
            this.grdDetalle.MainView = this.vwDetalle;
            this.grdDetalle.MenuManager = this.ribbon;
            this.grdDetalle.Name = "grdDetalle";
            this.grdDetalle.Size = new System.Drawing.Size(1332, 251);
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
            this.vwDetalle.OptionsNavigation.EnterMoveNextColumn = true;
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
            this.groupControl1.Controls.Add(this.txtCodigoRetencion);
            this.groupControl1.Controls.Add(this.dropDBRetencion);
            this.groupControl1.Controls.Add(this.txtPorcentajeRetencion);
            this.groupControl1.Controls.Add(this.labelControl23);
            this.groupControl1.Controls.Add(this.txtDescripcionRetencion);
            this.groupControl1.Controls.Add(this.popupGridBusqueda);
            this.groupControl1.Controls.Add(this.btnActualizarProveedor);
            this.groupControl1.Controls.Add(this.txtCuenta);
            this.groupControl1.Controls.Add(this.labelControl10);
            this.groupControl1.Controls.Add(this.groupControl8);
            this.groupControl1.Controls.Add(this.cmbConsecutivo);
            this.groupControl1.Controls.Add(this.labelControl13);
            this.groupControl1.Controls.Add(this.txtNombreProveedorGrid);
            this.groupControl1.Controls.Add(this.txtIdProveedorgrid);
            this.groupControl1.Controls.Add(this.txtObservaciones);
            this.groupControl1.Controls.Add(this.labelControl2);
            this.groupControl1.Controls.Add(this.labelControl12);
            this.groupControl1.Controls.Add(this.dtmFechaVencimiento);
            this.groupControl1.Controls.Add(this.labelControl5);
            this.groupControl1.Controls.Add(this.dtmFechaCreacion);
            this.groupControl1.Controls.Add(this.txtNombreProveedor);
            this.groupControl1.Controls.Add(this.txtIdProveedor);
            this.groupControl1.Controls.Add(this.labelControl6);
            this.groupControl1.Controls.Add(this.chkAnulado);
            this.groupControl1.Controls.Add(this.txtNumero);
            this.groupControl1.Controls.Add(this.labelControl1);
            this.groupControl1.Controls.Add(this.cmbIdBodega);
            this.groupControl1.Location = new System.Drawing.Point(12, 12);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.ShowCaption = false;
            this.groupControl1.Size = new System.Drawing.Size(1332, 232);
            this.groupControl1.TabIndex = 33;
            this.groupControl1.Text = "groupControl1";
            // 
            // txtsaldofactura
            // 
            this.txtsaldofactura.EditValue = "0";
            this.txtsaldofactura.Location = new System.Drawing.Point(353, 85);
            this.txtsaldofactura.Name = "txtsaldofactura";
            this.txtsaldofactura.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtsaldofactura.Properties.Appearance.Options.UseFont = true;
            this.txtsaldofactura.Properties.Appearance.Options.UseTextOptions = true;
            this.txtsaldofactura.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtsaldofactura.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtsaldofactura.Properties.Mask.EditMask = "c0";
            this.txtsaldofactura.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.txtsaldofactura.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.txtsaldofactura.Properties.MaxLength = 10;
            this.txtsaldofactura.Properties.ReadOnly = true;
            this.txtsaldofactura.Size = new System.Drawing.Size(174, 22);
            this.txtsaldofactura.TabIndex = 179;
            // 
            // labelControl20
            // 
            this.labelControl20.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl20.LineColor = System.Drawing.Color.Orange;
            this.labelControl20.LineLocation = DevExpress.XtraEditors.LineLocation.Bottom;
            this.labelControl20.LineOrientation = DevExpress.XtraEditors.LabelLineOrientation.Horizontal;
            this.labelControl20.LineVisible = true;
            this.labelControl20.Location = new System.Drawing.Point(18, 90);
            this.labelControl20.Name = "labelControl20";
            this.labelControl20.Size = new System.Drawing.Size(73, 17);
            this.labelControl20.TabIndex = 178;
            this.labelControl20.Text = "Aplica factura";
            // 
            // tgaplicafactura
            // 
            this.tgaplicafactura.Location = new System.Drawing.Point(107, 86);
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
            this.cmbfactura.Location = new System.Drawing.Point(209, 88);
            this.cmbfactura.MenuManager = this.ribbon;
            this.cmbfactura.Name = "cmbfactura";
            this.cmbfactura.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbfactura.Properties.ImmediatePopup = true;
            this.cmbfactura.Properties.PopupFilterMode = DevExpress.XtraEditors.PopupFilterMode.StartsWith;
            this.cmbfactura.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            this.cmbfactura.Properties.View = this.gridView1;
            this.cmbfactura.Size = new System.Drawing.Size(138, 20);
            this.cmbfactura.TabIndex = 176;
            this.cmbfactura.EditValueChanged += new System.EventHandler(this.cmbfactura_EditValueChanged);
            // 
            // gridView1
            // 
            this.gridView1.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            // 
            // txtusuario
            // 
            this.txtusuario.Enabled = false;
            this.txtusuario.Location = new System.Drawing.Point(954, 7);
            this.txtusuario.Name = "txtusuario";
            this.txtusuario.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtusuario.Properties.MaxLength = 10;
            this.txtusuario.Size = new System.Drawing.Size(125, 20);
            this.txtusuario.TabIndex = 174;
            // 
            // labelControl19
            // 
            this.labelControl19.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl19.Location = new System.Drawing.Point(871, 10);
            this.labelControl19.Name = "labelControl19";
            this.labelControl19.Size = new System.Drawing.Size(66, 14);
            this.labelControl19.TabIndex = 175;
            this.labelControl19.Text = "Usuario crea";
            // 
            // labelControl18
            // 
            this.labelControl18.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl18.Location = new System.Drawing.Point(589, 35);
            this.labelControl18.Name = "labelControl18";
            this.labelControl18.Size = new System.Drawing.Size(99, 14);
            this.labelControl18.TabIndex = 173;
            this.labelControl18.Text = "Fecha documento";
            // 
            // dtmfecha
            // 
            this.dtmfecha.EditValue = null;
            this.dtmfecha.Enabled = false;
            this.dtmfecha.Location = new System.Drawing.Point(699, 32);
            this.dtmfecha.Name = "dtmfecha";
            this.dtmfecha.Properties.Appearance.Options.UseTextOptions = true;
            this.dtmfecha.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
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
            this.labelControl7.Location = new System.Drawing.Point(7, 68);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Size = new System.Drawing.Size(7, 13);
            this.labelControl7.TabIndex = 170;
            this.labelControl7.Text = "*";
            // 
            // labelControl17
            // 
            this.labelControl17.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.labelControl17.Appearance.ForeColor = System.Drawing.Color.Red;
            this.labelControl17.Location = new System.Drawing.Point(7, 117);
            this.labelControl17.Name = "labelControl17";
            this.labelControl17.Size = new System.Drawing.Size(7, 13);
            this.labelControl17.TabIndex = 169;
            this.labelControl17.Text = "*";
            // 
            // labelControl11
            // 
            this.labelControl11.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl11.Location = new System.Drawing.Point(19, 115);
            this.labelControl11.Name = "labelControl11";
            this.labelControl11.Size = new System.Drawing.Size(51, 14);
            this.labelControl11.TabIndex = 168;
            this.labelControl11.Text = "C. Costos";
            // 
            // groupControl7
            // 
            this.groupControl7.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.groupControl7.Appearance.Options.UseFont = true;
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
            this.groupControl7.Location = new System.Drawing.Point(589, 93);
            this.groupControl7.Name = "groupControl7";
            this.groupControl7.ShowCaption = false;
            this.groupControl7.Size = new System.Drawing.Size(617, 126);
            this.groupControl7.TabIndex = 166;
            this.groupControl7.Text = "groupControl7";
            this.groupControl7.UseDisabledStatePainter = false;
            // 
            // labelControl4
            // 
            this.labelControl4.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl4.Appearance.ForeColor = System.Drawing.Color.DarkRed;
            this.labelControl4.LineColor = System.Drawing.Color.Orange;
            this.labelControl4.LineLocation = DevExpress.XtraEditors.LineLocation.Bottom;
            this.labelControl4.LineOrientation = DevExpress.XtraEditors.LabelLineOrientation.Horizontal;
            this.labelControl4.LineVisible = true;
            this.labelControl4.Location = new System.Drawing.Point(319, 95);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(101, 19);
            this.labelControl4.TabIndex = 173;
            this.labelControl4.Text = "Otras retenciones";
            // 
            // txtTotalOtrasRetenciones
            // 
            this.txtTotalOtrasRetenciones.EditValue = "0";
            this.txtTotalOtrasRetenciones.Location = new System.Drawing.Point(434, 93);
            this.txtTotalOtrasRetenciones.Name = "txtTotalOtrasRetenciones";
            this.txtTotalOtrasRetenciones.Properties.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F);
            this.txtTotalOtrasRetenciones.Properties.Appearance.Options.UseFont = true;
            this.txtTotalOtrasRetenciones.Properties.Appearance.Options.UseTextOptions = true;
            this.txtTotalOtrasRetenciones.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtTotalOtrasRetenciones.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtTotalOtrasRetenciones.Properties.Mask.EditMask = "c0";
            this.txtTotalOtrasRetenciones.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.txtTotalOtrasRetenciones.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.txtTotalOtrasRetenciones.Properties.MaxLength = 10;
            this.txtTotalOtrasRetenciones.Size = new System.Drawing.Size(174, 24);
            this.txtTotalOtrasRetenciones.TabIndex = 7;
            this.txtTotalOtrasRetenciones.EditValueChanged += new System.EventHandler(this.txtTotalOtrasRetenciones_EditValueChanged);
            // 
            // chkcalculareteiva
            // 
            this.chkcalculareteiva.Enabled = false;
            this.chkcalculareteiva.Location = new System.Drawing.Point(401, 42);
            this.chkcalculareteiva.MenuManager = this.ribbon;
            this.chkcalculareteiva.Name = "chkcalculareteiva";
            this.chkcalculareteiva.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.8F);
            this.chkcalculareteiva.Properties.Appearance.Options.UseFont = true;
            this.chkcalculareteiva.Properties.Caption = "";
            this.chkcalculareteiva.Size = new System.Drawing.Size(21, 19);
            this.chkcalculareteiva.TabIndex = 171;
            this.chkcalculareteiva.CheckedChanged += new System.EventHandler(this.chkcalculareteiva_CheckedChanged);
            // 
            // popgridretencionfletes
            // 
            this.popgridretencionfletes.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.popgridretencionfletes.Controls.Add(this.grdretencionfletes);
            this.popgridretencionfletes.Location = new System.Drawing.Point(54, 232);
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
            // 
            // labelControl24
            // 
            this.labelControl24.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl24.Appearance.ForeColor = System.Drawing.Color.DarkRed;
            this.labelControl24.LineColor = System.Drawing.Color.Orange;
            this.labelControl24.LineLocation = DevExpress.XtraEditors.LineLocation.Bottom;
            this.labelControl24.LineOrientation = DevExpress.XtraEditors.LabelLineOrientation.Horizontal;
            this.labelControl24.LineVisible = true;
            this.labelControl24.Location = new System.Drawing.Point(319, 40);
            this.labelControl24.Name = "labelControl24";
            this.labelControl24.Size = new System.Drawing.Size(46, 19);
            this.labelControl24.TabIndex = 58;
            this.labelControl24.Text = "ReteIVA";
            // 
            // txtTotalReteIVA
            // 
            this.txtTotalReteIVA.EditValue = "0";
            this.txtTotalReteIVA.Location = new System.Drawing.Point(434, 37);
            this.txtTotalReteIVA.Name = "txtTotalReteIVA";
            this.txtTotalReteIVA.Properties.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F);
            this.txtTotalReteIVA.Properties.Appearance.Options.UseFont = true;
            this.txtTotalReteIVA.Properties.Appearance.Options.UseTextOptions = true;
            this.txtTotalReteIVA.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtTotalReteIVA.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtTotalReteIVA.Properties.Mask.EditMask = "c0";
            this.txtTotalReteIVA.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.txtTotalReteIVA.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.txtTotalReteIVA.Properties.MaxLength = 10;
            this.txtTotalReteIVA.Properties.ReadOnly = true;
            this.txtTotalReteIVA.Size = new System.Drawing.Size(174, 24);
            this.txtTotalReteIVA.TabIndex = 26;
            // 
            // labelControl22
            // 
            this.labelControl22.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl22.Appearance.ForeColor = System.Drawing.Color.DarkRed;
            this.labelControl22.LineColor = System.Drawing.Color.Orange;
            this.labelControl22.LineLocation = DevExpress.XtraEditors.LineLocation.Bottom;
            this.labelControl22.LineOrientation = DevExpress.XtraEditors.LabelLineOrientation.Horizontal;
            this.labelControl22.LineVisible = true;
            this.labelControl22.Location = new System.Drawing.Point(319, 67);
            this.labelControl22.Name = "labelControl22";
            this.labelControl22.Size = new System.Drawing.Size(46, 19);
            this.labelControl22.TabIndex = 56;
            this.labelControl22.Text = "ReteICA";
            // 
            // txtTotalReteICA
            // 
            this.txtTotalReteICA.EditValue = "0";
            this.txtTotalReteICA.Location = new System.Drawing.Point(434, 65);
            this.txtTotalReteICA.Name = "txtTotalReteICA";
            this.txtTotalReteICA.Properties.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F);
            this.txtTotalReteICA.Properties.Appearance.Options.UseFont = true;
            this.txtTotalReteICA.Properties.Appearance.Options.UseTextOptions = true;
            this.txtTotalReteICA.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtTotalReteICA.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtTotalReteICA.Properties.Mask.EditMask = "c0";
            this.txtTotalReteICA.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.txtTotalReteICA.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.txtTotalReteICA.Properties.MaxLength = 10;
            this.txtTotalReteICA.Properties.ReadOnly = true;
            this.txtTotalReteICA.Size = new System.Drawing.Size(174, 24);
            this.txtTotalReteICA.TabIndex = 27;
            // 
            // labelControl8
            // 
            this.labelControl8.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl8.Appearance.ForeColor = System.Drawing.Color.DarkRed;
            this.labelControl8.LineColor = System.Drawing.Color.Orange;
            this.labelControl8.LineLocation = DevExpress.XtraEditors.LineLocation.Bottom;
            this.labelControl8.LineOrientation = DevExpress.XtraEditors.LabelLineOrientation.Horizontal;
            this.labelControl8.LineVisible = true;
            this.labelControl8.Location = new System.Drawing.Point(319, 10);
            this.labelControl8.Name = "labelControl8";
            this.labelControl8.Size = new System.Drawing.Size(62, 19);
            this.labelControl8.TabIndex = 50;
            this.labelControl8.Text = "Retefuente";
            // 
            // txtTotalRetencion
            // 
            this.txtTotalRetencion.EditValue = "0";
            this.txtTotalRetencion.Location = new System.Drawing.Point(434, 8);
            this.txtTotalRetencion.Name = "txtTotalRetencion";
            this.txtTotalRetencion.Properties.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F);
            this.txtTotalRetencion.Properties.Appearance.Options.UseFont = true;
            this.txtTotalRetencion.Properties.Appearance.Options.UseTextOptions = true;
            this.txtTotalRetencion.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtTotalRetencion.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtTotalRetencion.Properties.Mask.EditMask = "c0";
            this.txtTotalRetencion.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.txtTotalRetencion.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.txtTotalRetencion.Properties.MaxLength = 10;
            this.txtTotalRetencion.Properties.ReadOnly = true;
            this.txtTotalRetencion.Size = new System.Drawing.Size(174, 24);
            this.txtTotalRetencion.TabIndex = 24;
            // 
            // labelControl21
            // 
            this.labelControl21.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl21.Appearance.ForeColor = System.Drawing.Color.DarkRed;
            this.labelControl21.LineColor = System.Drawing.Color.Orange;
            this.labelControl21.LineLocation = DevExpress.XtraEditors.LineLocation.Bottom;
            this.labelControl21.LineOrientation = DevExpress.XtraEditors.LabelLineOrientation.Horizontal;
            this.labelControl21.LineVisible = true;
            this.labelControl21.Location = new System.Drawing.Point(14, 67);
            this.labelControl21.Name = "labelControl21";
            this.labelControl21.Size = new System.Drawing.Size(93, 19);
            this.labelControl21.TabIndex = 48;
            this.labelControl21.Text = "Valor Descuento";
            this.labelControl21.Visible = false;
            // 
            // txtTotalDescuento
            // 
            this.txtTotalDescuento.EditValue = "0";
            this.txtTotalDescuento.Location = new System.Drawing.Point(129, 65);
            this.txtTotalDescuento.Name = "txtTotalDescuento";
            this.txtTotalDescuento.Properties.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F);
            this.txtTotalDescuento.Properties.Appearance.Options.UseFont = true;
            this.txtTotalDescuento.Properties.Appearance.Options.UseTextOptions = true;
            this.txtTotalDescuento.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtTotalDescuento.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtTotalDescuento.Properties.Mask.EditMask = "c0";
            this.txtTotalDescuento.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.txtTotalDescuento.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.txtTotalDescuento.Properties.MaxLength = 10;
            this.txtTotalDescuento.Properties.ReadOnly = true;
            this.txtTotalDescuento.Size = new System.Drawing.Size(174, 24);
            this.txtTotalDescuento.TabIndex = 23;
            this.txtTotalDescuento.Visible = false;
            // 
            // txtTotalFactura
            // 
            this.txtTotalFactura.EditValue = "0";
            this.txtTotalFactura.Location = new System.Drawing.Point(129, 93);
            this.txtTotalFactura.Name = "txtTotalFactura";
            this.txtTotalFactura.Properties.Appearance.BackColor = System.Drawing.Color.White;
            this.txtTotalFactura.Properties.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F);
            this.txtTotalFactura.Properties.Appearance.ForeColor = System.Drawing.Color.Red;
            this.txtTotalFactura.Properties.Appearance.Options.UseBackColor = true;
            this.txtTotalFactura.Properties.Appearance.Options.UseFont = true;
            this.txtTotalFactura.Properties.Appearance.Options.UseForeColor = true;
            this.txtTotalFactura.Properties.Appearance.Options.UseTextOptions = true;
            this.txtTotalFactura.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtTotalFactura.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtTotalFactura.Properties.Mask.EditMask = "c0";
            this.txtTotalFactura.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.txtTotalFactura.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.txtTotalFactura.Properties.MaxLength = 20;
            this.txtTotalFactura.Properties.ReadOnly = true;
            this.txtTotalFactura.Size = new System.Drawing.Size(174, 24);
            this.txtTotalFactura.TabIndex = 22;
            // 
            // labelControl14
            // 
            this.labelControl14.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl14.Appearance.ForeColor = System.Drawing.Color.DarkRed;
            this.labelControl14.LineColor = System.Drawing.Color.Orange;
            this.labelControl14.LineLocation = DevExpress.XtraEditors.LineLocation.Bottom;
            this.labelControl14.LineOrientation = DevExpress.XtraEditors.LabelLineOrientation.Horizontal;
            this.labelControl14.LineVisible = true;
            this.labelControl14.Location = new System.Drawing.Point(15, 96);
            this.labelControl14.Name = "labelControl14";
            this.labelControl14.Size = new System.Drawing.Size(97, 19);
            this.labelControl14.TabIndex = 43;
            this.labelControl14.Text = "Total Documento";
            // 
            // txtValorIVA
            // 
            this.txtValorIVA.EditValue = "0";
            this.txtValorIVA.Location = new System.Drawing.Point(129, 37);
            this.txtValorIVA.Name = "txtValorIVA";
            this.txtValorIVA.Properties.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F);
            this.txtValorIVA.Properties.Appearance.Options.UseFont = true;
            this.txtValorIVA.Properties.Appearance.Options.UseTextOptions = true;
            this.txtValorIVA.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtValorIVA.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtValorIVA.Properties.Mask.EditMask = "c0";
            this.txtValorIVA.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.txtValorIVA.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.txtValorIVA.Properties.MaxLength = 10;
            this.txtValorIVA.Properties.ReadOnly = true;
            this.txtValorIVA.Size = new System.Drawing.Size(174, 24);
            this.txtValorIVA.TabIndex = 20;
            // 
            // labelControl15
            // 
            this.labelControl15.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl15.Appearance.ForeColor = System.Drawing.Color.DarkRed;
            this.labelControl15.LineColor = System.Drawing.Color.Orange;
            this.labelControl15.LineLocation = DevExpress.XtraEditors.LineLocation.Bottom;
            this.labelControl15.LineOrientation = DevExpress.XtraEditors.LabelLineOrientation.Horizontal;
            this.labelControl15.LineVisible = true;
            this.labelControl15.Location = new System.Drawing.Point(15, 38);
            this.labelControl15.Name = "labelControl15";
            this.labelControl15.Size = new System.Drawing.Size(53, 19);
            this.labelControl15.TabIndex = 41;
            this.labelControl15.Text = "Total IVA";
            // 
            // txtTotalAntesDescuento
            // 
            this.txtTotalAntesDescuento.EditValue = "0";
            this.txtTotalAntesDescuento.Location = new System.Drawing.Point(129, 8);
            this.txtTotalAntesDescuento.Name = "txtTotalAntesDescuento";
            this.txtTotalAntesDescuento.Properties.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F);
            this.txtTotalAntesDescuento.Properties.Appearance.Options.UseFont = true;
            this.txtTotalAntesDescuento.Properties.Appearance.Options.UseTextOptions = true;
            this.txtTotalAntesDescuento.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtTotalAntesDescuento.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtTotalAntesDescuento.Properties.Mask.EditMask = "c0";
            this.txtTotalAntesDescuento.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.txtTotalAntesDescuento.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.txtTotalAntesDescuento.Properties.MaxLength = 10;
            this.txtTotalAntesDescuento.Properties.ReadOnly = true;
            this.txtTotalAntesDescuento.Size = new System.Drawing.Size(174, 24);
            this.txtTotalAntesDescuento.TabIndex = 19;
            // 
            // labelControl16
            // 
            this.labelControl16.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl16.Appearance.ForeColor = System.Drawing.Color.DarkRed;
            this.labelControl16.LineColor = System.Drawing.Color.Orange;
            this.labelControl16.LineLocation = DevExpress.XtraEditors.LineLocation.Bottom;
            this.labelControl16.LineOrientation = DevExpress.XtraEditors.LabelLineOrientation.Horizontal;
            this.labelControl16.LineVisible = true;
            this.labelControl16.Location = new System.Drawing.Point(15, 9);
            this.labelControl16.Name = "labelControl16";
            this.labelControl16.Size = new System.Drawing.Size(47, 19);
            this.labelControl16.TabIndex = 35;
            this.labelControl16.Text = "Subtotal";
            // 
            // popupGridRetencion
            // 
            this.popupGridRetencion.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.popupGridRetencion.Controls.Add(this.grdRetencion);
            this.popupGridRetencion.Location = new System.Drawing.Point(563, 283);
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
            this.txtCodigoRetencion.Location = new System.Drawing.Point(926, 66);
            this.txtCodigoRetencion.Name = "txtCodigoRetencion";
            this.txtCodigoRetencion.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtCodigoRetencion.Properties.MaxLength = 10;
            this.txtCodigoRetencion.Properties.ReadOnly = true;
            this.txtCodigoRetencion.Size = new System.Drawing.Size(67, 20);
            this.txtCodigoRetencion.TabIndex = 164;
            this.txtCodigoRetencion.Visible = false;
            // 
            // dropDBRetencion
            // 
            this.dropDBRetencion.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.dropDBRetencion.DropDownControl = this.popupGridRetencion;
            this.dropDBRetencion.Location = new System.Drawing.Point(653, 66);
            this.dropDBRetencion.MenuManager = this.ribbon;
            this.dropDBRetencion.Name = "dropDBRetencion";
            this.dropDBRetencion.Size = new System.Drawing.Size(18, 20);
            this.dropDBRetencion.TabIndex = 6;
            // 
            // txtPorcentajeRetencion
            // 
            this.txtPorcentajeRetencion.EditValue = "0";
            this.txtPorcentajeRetencion.Location = new System.Drawing.Point(859, 66);
            this.txtPorcentajeRetencion.Name = "txtPorcentajeRetencion";
            this.txtPorcentajeRetencion.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtPorcentajeRetencion.Properties.Mask.EditMask = "n";
            this.txtPorcentajeRetencion.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.txtPorcentajeRetencion.Properties.MaxLength = 2;
            this.txtPorcentajeRetencion.Size = new System.Drawing.Size(63, 20);
            this.txtPorcentajeRetencion.TabIndex = 161;
            this.txtPorcentajeRetencion.Tag = "122";
            // 
            // labelControl23
            // 
            this.labelControl23.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl23.Appearance.ForeColor = System.Drawing.Color.Black;
            this.labelControl23.Location = new System.Drawing.Point(589, 70);
            this.labelControl23.Name = "labelControl23";
            this.labelControl23.Size = new System.Drawing.Size(55, 14);
            this.labelControl23.TabIndex = 163;
            this.labelControl23.Text = "Retención";
            // 
            // txtDescripcionRetencion
            // 
            this.txtDescripcionRetencion.Location = new System.Drawing.Point(678, 66);
            this.txtDescripcionRetencion.Name = "txtDescripcionRetencion";
            this.txtDescripcionRetencion.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtDescripcionRetencion.Properties.MaxLength = 10;
            this.txtDescripcionRetencion.Properties.ReadOnly = true;
            this.txtDescripcionRetencion.Size = new System.Drawing.Size(177, 20);
            this.txtDescripcionRetencion.TabIndex = 162;
            // 
            // btnActualizarProveedor
            // 
            this.btnActualizarProveedor.Appearance.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.btnActualizarProveedor.Appearance.ForeColor = System.Drawing.Color.White;
            this.btnActualizarProveedor.Appearance.Options.UseFont = true;
            this.btnActualizarProveedor.Appearance.Options.UseForeColor = true;
            this.btnActualizarProveedor.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.btnActualizarProveedor.Image = ((System.Drawing.Image)(resources.GetObject("btnActualizarProveedor.Image")));
            this.btnActualizarProveedor.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.btnActualizarProveedor.Location = new System.Drawing.Point(81, 62);
            this.btnActualizarProveedor.Name = "btnActualizarProveedor";
            this.btnActualizarProveedor.Size = new System.Drawing.Size(22, 23);
            this.btnActualizarProveedor.TabIndex = 148;
            this.btnActualizarProveedor.ToolTip = "Actualizar Vendedor";
            this.btnActualizarProveedor.Click += new System.EventHandler(this.btnActualizarProveedor_Click);
            // 
            // txtCuenta
            // 
            this.txtCuenta.Location = new System.Drawing.Point(718, 247);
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
            this.labelControl10.LineOrientation = DevExpress.XtraEditors.LabelLineOrientation.Horizontal;
            this.labelControl10.LineVisible = true;
            this.labelControl10.Location = new System.Drawing.Point(628, 249);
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
            this.cmbConsecutivo.Size = new System.Drawing.Size(337, 21);
            this.cmbConsecutivo.TabIndex = 63;
            this.cmbConsecutivo.SelectionChangeCommitted += new System.EventHandler(this.cmbConsecutivo_SelectionChangeCommitted);
            // 
            // labelControl13
            // 
            this.labelControl13.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl13.Appearance.ForeColor = System.Drawing.Color.Black;
            this.labelControl13.Location = new System.Drawing.Point(19, 8);
            this.labelControl13.Name = "labelControl13";
            this.labelControl13.Size = new System.Drawing.Size(66, 14);
            this.labelControl13.TabIndex = 64;
            this.labelControl13.Text = "Consecutivo";
            // 
            // txtNombreProveedorGrid
            // 
            this.txtNombreProveedorGrid.Location = new System.Drawing.Point(6, 270);
            this.txtNombreProveedorGrid.Name = "txtNombreProveedorGrid";
            this.txtNombreProveedorGrid.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtNombreProveedorGrid.Properties.MaxLength = 10;
            this.txtNombreProveedorGrid.Size = new System.Drawing.Size(104, 20);
            this.txtNombreProveedorGrid.TabIndex = 62;
            this.txtNombreProveedorGrid.Tag = "122";
            this.txtNombreProveedorGrid.Visible = false;
            // 
            // txtIdProveedorgrid
            // 
            this.txtIdProveedorgrid.Location = new System.Drawing.Point(6, 247);
            this.txtIdProveedorgrid.Name = "txtIdProveedorgrid";
            this.txtIdProveedorgrid.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtIdProveedorgrid.Properties.MaxLength = 10;
            this.txtIdProveedorgrid.Size = new System.Drawing.Size(104, 20);
            this.txtIdProveedorgrid.TabIndex = 61;
            this.txtIdProveedorgrid.Tag = "122";
            this.txtIdProveedorgrid.Visible = false;
            // 
            // txtObservaciones
            // 
            this.txtObservaciones.Location = new System.Drawing.Point(107, 139);
            this.txtObservaciones.Name = "txtObservaciones";
            this.txtObservaciones.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtObservaciones.Properties.Appearance.Options.UseFont = true;
            this.txtObservaciones.Properties.MaxLength = 500;
            this.txtObservaciones.Size = new System.Drawing.Size(454, 80);
            this.txtObservaciones.TabIndex = 3;
            // 
            // labelControl2
            // 
            this.labelControl2.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl2.Location = new System.Drawing.Point(15, 141);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(78, 14);
            this.labelControl2.TabIndex = 25;
            this.labelControl2.Text = "Observaciones";
            // 
            // labelControl12
            // 
            this.labelControl12.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl12.Location = new System.Drawing.Point(841, 34);
            this.labelControl12.Name = "labelControl12";
            this.labelControl12.Size = new System.Drawing.Size(102, 14);
            this.labelControl12.TabIndex = 41;
            this.labelControl12.Text = "Fecha vencimiento";
            // 
            // dtmFechaVencimiento
            // 
            this.dtmFechaVencimiento.EditValue = null;
            this.dtmFechaVencimiento.Location = new System.Drawing.Point(954, 31);
            this.dtmFechaVencimiento.Name = "dtmFechaVencimiento";
            this.dtmFechaVencimiento.Properties.Appearance.Options.UseTextOptions = true;
            this.dtmFechaVencimiento.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.dtmFechaVencimiento.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dtmFechaVencimiento.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.dtmFechaVencimiento.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.dtmFechaVencimiento.Size = new System.Drawing.Size(115, 20);
            this.dtmFechaVencimiento.TabIndex = 5;
            // 
            // labelControl5
            // 
            this.labelControl5.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl5.Location = new System.Drawing.Point(589, 10);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(81, 14);
            this.labelControl5.TabIndex = 37;
            this.labelControl5.Text = "Fecha creación";
            // 
            // dtmFechaCreacion
            // 
            this.dtmFechaCreacion.EditValue = null;
            this.dtmFechaCreacion.Enabled = false;
            this.dtmFechaCreacion.Location = new System.Drawing.Point(699, 6);
            this.dtmFechaCreacion.Name = "dtmFechaCreacion";
            this.dtmFechaCreacion.Properties.Appearance.Options.UseTextOptions = true;
            this.dtmFechaCreacion.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.dtmFechaCreacion.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dtmFechaCreacion.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.dtmFechaCreacion.Properties.Mask.EditMask = "G";
            this.dtmFechaCreacion.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.dtmFechaCreacion.Size = new System.Drawing.Size(156, 20);
            this.dtmFechaCreacion.TabIndex = 4;
            // 
            // txtNombreProveedor
            // 
            this.txtNombreProveedor.Location = new System.Drawing.Point(266, 63);
            this.txtNombreProveedor.Name = "txtNombreProveedor";
            this.txtNombreProveedor.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtNombreProveedor.Properties.MaxLength = 10;
            this.txtNombreProveedor.Properties.ReadOnly = true;
            this.txtNombreProveedor.Size = new System.Drawing.Size(295, 20);
            this.txtNombreProveedor.TabIndex = 35;
            // 
            // txtIdProveedor
            // 
            this.txtIdProveedor.Location = new System.Drawing.Point(107, 63);
            this.txtIdProveedor.Name = "txtIdProveedor";
            this.txtIdProveedor.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtIdProveedor.Properties.MaxLength = 20;
            this.txtIdProveedor.Size = new System.Drawing.Size(154, 20);
            this.txtIdProveedor.TabIndex = 1;
            this.txtIdProveedor.EditValueChanged += new System.EventHandler(this.txtIdProveedor_EditValueChanged);
            this.txtIdProveedor.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtIdProveedor_KeyDown);
            this.txtIdProveedor.Leave += new System.EventHandler(this.txtIdProveedor_Leave);
            // 
            // labelControl6
            // 
            this.labelControl6.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl6.LineColor = System.Drawing.Color.Orange;
            this.labelControl6.LineLocation = DevExpress.XtraEditors.LineLocation.Bottom;
            this.labelControl6.LineOrientation = DevExpress.XtraEditors.LabelLineOrientation.Horizontal;
            this.labelControl6.LineVisible = true;
            this.labelControl6.Location = new System.Drawing.Point(17, 65);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(56, 17);
            this.labelControl6.TabIndex = 13;
            this.labelControl6.Text = "Proveedor";
            // 
            // chkAnulado
            // 
            this.chkAnulado.Location = new System.Drawing.Point(483, 5);
            this.chkAnulado.MenuManager = this.ribbon;
            this.chkAnulado.Name = "chkAnulado";
            this.chkAnulado.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkAnulado.Properties.Appearance.Options.UseFont = true;
            this.chkAnulado.Properties.Caption = "Anulado";
            this.chkAnulado.Size = new System.Drawing.Size(75, 19);
            this.chkAnulado.TabIndex = 5;
            // 
            // txtNumero
            // 
            this.txtNumero.Enabled = false;
            this.txtNumero.Location = new System.Drawing.Point(107, 40);
            this.txtNumero.Name = "txtNumero";
            this.txtNumero.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtNumero.Properties.MaxLength = 10;
            this.txtNumero.Size = new System.Drawing.Size(154, 20);
            this.txtNumero.TabIndex = 0;
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl1.Location = new System.Drawing.Point(17, 44);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(43, 14);
            this.labelControl1.TabIndex = 0;
            this.labelControl1.Text = "Número";
            // 
            // cmbIdBodega
            // 
            this.cmbIdBodega.Location = new System.Drawing.Point(107, 114);
            this.cmbIdBodega.MenuManager = this.ribbon;
            this.cmbIdBodega.Name = "cmbIdBodega";
            this.cmbIdBodega.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbIdBodega.Properties.ImmediatePopup = true;
            this.cmbIdBodega.Properties.PopupFilterMode = DevExpress.XtraEditors.PopupFilterMode.StartsWith;
            this.cmbIdBodega.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            this.cmbIdBodega.Properties.View = this.gridLookUpEdit1View;
            this.cmbIdBodega.Size = new System.Drawing.Size(454, 20);
            this.cmbIdBodega.TabIndex = 2;
            // 
            // gridLookUpEdit1View
            // 
            this.gridLookUpEdit1View.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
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
            this.layoutControlGroup1.Size = new System.Drawing.Size(1356, 516);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.groupControl1;
            this.layoutControlItem1.CustomizationFormText = "layoutControlItem1";
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(1336, 236);
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextVisible = false;
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.grdDetalle;
            this.layoutControlItem2.CustomizationFormText = "layoutControlItem2";
            this.layoutControlItem2.Location = new System.Drawing.Point(0, 241);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Size = new System.Drawing.Size(1336, 255);
            this.layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem2.TextVisible = false;
            // 
            // splitterItem1
            // 
            this.splitterItem1.AllowHotTrack = true;
            this.splitterItem1.CustomizationFormText = "splitterItem1";
            this.splitterItem1.Location = new System.Drawing.Point(0, 236);
            this.splitterItem1.Name = "splitterItem1";
            this.splitterItem1.Size = new System.Drawing.Size(1336, 5);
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
            this.barDockControlTop.Size = new System.Drawing.Size(1356, 0);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 618);
            this.barDockControlBottom.Size = new System.Drawing.Size(1356, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 0);
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 618);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(1356, 0);
            this.barDockControlRight.Size = new System.Drawing.Size(0, 618);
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
            // drarolorNotasProveedores
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1356, 618);
            this.Controls.Add(this.layoutControl1);
            this.Controls.Add(this.ribbon);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Name = "drarolorNotasProveedores";
            this.Ribbon = this.ribbon;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Tag = "84";
            this.Text = "Notas Proveedores";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.drarolorNotasProveedores_FormClosing);
            this.Load += new System.EventHandler(this.drarolorNotasCredito_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.drarolorCausacionGastos_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.ribbon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupGridBusqueda)).EndInit();
            this.popupGridBusqueda.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdbusqueda)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.vwbusqueda)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemProgressBar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdDetalle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.vwDetalle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            this.groupControl1.PerformLayout();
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
            ((System.ComponentModel.ISupportInitialize)(this.txtTotalOtrasRetenciones.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkcalculareteiva.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popgridretencionfletes)).EndInit();
            this.popgridretencionfletes.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdretencionfletes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.vwretencionfletes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTotalReteIVA.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTotalReteICA.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTotalRetencion.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTotalDescuento.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTotalFactura.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtValorIVA.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTotalAntesDescuento.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupGridRetencion)).EndInit();
            this.popupGridRetencion.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdRetencion)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.vwRetencion)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCodigoRetencion.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPorcentajeRetencion.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDescripcionRetencion.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCuenta.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNombreProveedorGrid.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtIdProveedorgrid.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtObservaciones.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtmFechaVencimiento.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtmFechaVencimiento.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtmFechaCreacion.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtmFechaCreacion.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNombreProveedor.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtIdProveedor.Properties)).EndInit();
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
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
