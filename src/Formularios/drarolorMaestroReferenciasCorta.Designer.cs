namespace SELRAZO.Formularios
{
    partial class drarolorMaestroReferenciasCorta 
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(drarolorMaestroReferenciasCorta));
            this.ribbon = new DevExpress.XtraBars.Ribbon.RibbonControl();
            this.bbPrimero = new DevExpress.XtraBars.BarButtonItem();
            this.bbAnterior = new DevExpress.XtraBars.BarButtonItem();
            this.bbNuevo = new DevExpress.XtraBars.BarButtonItem();
            this.bbGuardar = new DevExpress.XtraBars.BarButtonItem();
            this.bbCancelar = new DevExpress.XtraBars.BarButtonItem();
            this.bbEditar = new DevExpress.XtraBars.BarButtonItem();
            this.bbEliminar = new DevExpress.XtraBars.BarButtonItem();
            this.bbSiguiente = new DevExpress.XtraBars.BarButtonItem();
            this.bbUltimo = new DevExpress.XtraBars.BarButtonItem();
            this.bbProveedores = new DevExpress.XtraBars.BarButtonItem();
            this.bbImportarReferencias = new DevExpress.XtraBars.BarButtonItem();
            this.bbAyuda = new DevExpress.XtraBars.BarButtonItem();
            this.bbCerrar = new DevExpress.XtraBars.BarButtonItem();
            this.bbBuscar = new DevExpress.XtraBars.BarButtonItem();
            this.popupGridBusqueda = new DevExpress.XtraBars.PopupControlContainer(this.components);
            this.grdReferencias = new DevExpress.XtraGrid.GridControl();
            this.vwReferencias = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.bbPresentaciones = new DevExpress.XtraBars.BarButtonItem();
            this.bbMenuPrincipal = new DevExpress.XtraBars.BarButtonItem();
            this.bbSubirOrdenProductos = new DevExpress.XtraBars.BarButtonItem();
            this.bbImportarRecetas = new DevExpress.XtraBars.BarButtonItem();
            this.bbInformeRecetas = new DevExpress.XtraBars.BarButtonItem();
            this.bbActualizarImpresoras = new DevExpress.XtraBars.BarButtonItem();
            this.bbReplicarEnEmpresas = new DevExpress.XtraBars.BarButtonItem();
            this.bbExportar = new DevExpress.XtraBars.BarButtonItem();
            this.bblistaprecios = new DevExpress.XtraBars.BarButtonItem();
            this.bblotes = new DevExpress.XtraBars.BarButtonItem();
            this.bbActualizarPrecios = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItem1 = new DevExpress.XtraBars.BarSubItem();
            this.bbBarCode = new DevExpress.XtraBars.BarButtonItem();
            this.popupGridBarCode = new DevExpress.XtraBars.PopupControlContainer(this.components);
            this.grdBarCode = new DevExpress.XtraGrid.GridControl();
            this.vwBarCode = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridView2 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.bbExportarBarCode = new DevExpress.XtraBars.BarButtonItem();
            this.bbImportarBarcode = new DevExpress.XtraBars.BarButtonItem();
            this.bbexportardiseñoetiqueta = new DevExpress.XtraBars.BarButtonItem();
            this.bbImprimirEtiquetaProductoPlantillaBarTender = new DevExpress.XtraBars.BarButtonItem();
            this.bbImprimirEtiquetas = new DevExpress.XtraBars.BarButtonItem();
            this.ribbonPage2 = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.rbpgMenuPrincipal = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rbpgEdicion = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rbpgNavegacion = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rbpgBusqueda = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rbpgImpresion = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rbpgAyuda = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rbpgCerrar = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPage1 = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.ribbonPageGroup1 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup2 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.barButtonItem5 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem6 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem7 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem8 = new DevExpress.XtraBars.BarButtonItem();
            this.ribbonPageGroup6 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.barButtonItem10 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem2 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem3 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem4 = new DevExpress.XtraBars.BarButtonItem();
            this.printPreviewStaticItem3 = new DevExpress.XtraPrinting.Preview.PrintPreviewStaticItem();
            this.barStaticItem2 = new DevExpress.XtraBars.BarStaticItem();
            this.barButtonItem11 = new DevExpress.XtraBars.BarButtonItem();
            this.printPreviewStaticItem4 = new DevExpress.XtraPrinting.Preview.PrintPreviewStaticItem();
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.labelControl74 = new DevExpress.XtraEditors.LabelControl();
            this.cmbSubcategorias = new System.Windows.Forms.ComboBox();
            this.labelControl72 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl71 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl70 = new DevExpress.XtraEditors.LabelControl();
            this.txtReferenciaProveedor = new DevExpress.XtraEditors.TextEdit();
            this.labelControl69 = new DevExpress.XtraEditors.LabelControl();
            this.rdgTarifaIBUA = new DevExpress.XtraEditors.RadioGroup();
            this.txtCantidadML_IBUA = new DevExpress.XtraEditors.TextEdit();
            this.labelControl73 = new DevExpress.XtraEditors.LabelControl();
            this.txtIBUA = new DevExpress.XtraEditors.TextEdit();
            this.labelControl67 = new DevExpress.XtraEditors.LabelControl();
            this.txtICUI = new DevExpress.XtraEditors.TextEdit();
            this.labelControl68 = new DevExpress.XtraEditors.LabelControl();
            this.txtIPC = new DevExpress.XtraEditors.TextEdit();
            this.labelControl66 = new DevExpress.XtraEditors.LabelControl();
            this.txtFacturaCompra = new DevExpress.XtraEditors.TextEdit();
            this.labelControl65 = new DevExpress.XtraEditors.LabelControl();
            this.txtManifiesto = new DevExpress.XtraEditors.TextEdit();
            this.labelControl64 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl60 = new DevExpress.XtraEditors.LabelControl();
            this.cmbBodegaEntrada = new System.Windows.Forms.ComboBox();
            this.labelControl63 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl62 = new DevExpress.XtraEditors.LabelControl();
            this.cmbConsecutivo = new System.Windows.Forms.ComboBox();
            this.labelControl61 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl59 = new DevExpress.XtraEditors.LabelControl();
            this.txtCantidadInventario = new DevExpress.XtraEditors.TextEdit();
            this.rdgClasificacionimpuesto = new DevExpress.XtraEditors.RadioGroup();
            this.lblFechaVencimientoInv = new DevExpress.XtraEditors.LabelControl();
            this.chkmanejavencimiento = new DevExpress.XtraEditors.CheckEdit();
            this.groupBoxMetodoLote = new System.Windows.Forms.GroupBox();
            this.rdgmetodolote = new DevExpress.XtraEditors.RadioGroup();
            this.chkmanejalotes = new DevExpress.XtraEditors.CheckEdit();
            this.lblbodega = new DevExpress.XtraEditors.LabelControl();
            this.dtmfechavencimiento = new DevExpress.XtraEditors.DateEdit();
            this.txtcostoreal = new DevExpress.XtraEditors.TextEdit();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.txtColorBoton = new DevExpress.XtraEditors.TextEdit();
            this.labelControl52 = new DevExpress.XtraEditors.LabelControl();
            this.colorEditBoton = new DevExpress.XtraEditors.ColorEdit();
            this.labelControl36 = new DevExpress.XtraEditors.LabelControl();
            this.colorEditLetra = new DevExpress.XtraEditors.ColorEdit();
            this.txtColorletra = new DevExpress.XtraEditors.TextEdit();
            this.txtregistroinvima = new DevExpress.XtraEditors.TextEdit();
            this.labelControl56 = new DevExpress.XtraEditors.LabelControl();
            this.txtDescuento = new DevExpress.XtraEditors.TextEdit();
            this.labelControl18 = new DevExpress.XtraEditors.LabelControl();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.chkprioridadimpresorasalon = new DevExpress.XtraEditors.CheckEdit();
            this.txtImpresora7 = new DevExpress.XtraEditors.TextEdit();
            this.txtImpresora6 = new DevExpress.XtraEditors.TextEdit();
            this.labelControl58 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl57 = new DevExpress.XtraEditors.LabelControl();
            this.txtImpresora5 = new DevExpress.XtraEditors.TextEdit();
            this.labelControl54 = new DevExpress.XtraEditors.LabelControl();
            this.txtImpresora4 = new DevExpress.XtraEditors.TextEdit();
            this.labelControl38 = new DevExpress.XtraEditors.LabelControl();
            this.txtImpresora3 = new DevExpress.XtraEditors.TextEdit();
            this.labelControl35 = new DevExpress.XtraEditors.LabelControl();
            this.cmbImpresoras = new DevExpress.XtraEditors.GridLookUpEdit();
            this.gridView3 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.labelControl53 = new DevExpress.XtraEditors.LabelControl();
            this.txtImpresora2 = new DevExpress.XtraEditors.TextEdit();
            this.txtImpresora1 = new DevExpress.XtraEditors.TextEdit();
            this.labelControl55 = new DevExpress.XtraEditors.LabelControl();
            this.cmbIdBodega = new System.Windows.Forms.ComboBox();
            this.txtNumeroMinimoToques = new DevExpress.XtraEditors.TextEdit();
            this.lblnumtoqueminimo = new DevExpress.XtraEditors.LabelControl();
            this.chkSolicitaPeluquero = new DevExpress.XtraEditors.CheckEdit();
            this.chkModificaPrecio = new DevExpress.XtraEditors.CheckEdit();
            this.txtNumeroMaximoToques = new DevExpress.XtraEditors.TextEdit();
            this.lblnumtoquemaximo = new DevExpress.XtraEditors.LabelControl();
            this.chkAgotado = new DevExpress.XtraEditors.CheckEdit();
            this.groupControl7 = new DevExpress.XtraEditors.GroupControl();
            this.rdgListaPrecioHoraFeliz = new DevExpress.XtraEditors.RadioGroup();
            this.labelControl51 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl50 = new DevExpress.XtraEditors.LabelControl();
            this.dtmfin = new DevExpress.XtraEditors.TimeEdit();
            this.dtminicio = new DevExpress.XtraEditors.TimeEdit();
            this.chkDomingo = new DevExpress.XtraEditors.CheckEdit();
            this.chkSabado = new DevExpress.XtraEditors.CheckEdit();
            this.chkViernes = new DevExpress.XtraEditors.CheckEdit();
            this.chkJueves = new DevExpress.XtraEditors.CheckEdit();
            this.chkMiercoles = new DevExpress.XtraEditors.CheckEdit();
            this.chkMartes = new DevExpress.XtraEditors.CheckEdit();
            this.chkLunes = new DevExpress.XtraEditors.CheckEdit();
            this.cmbIdGrupoCaracteristicas = new DevExpress.XtraEditors.GridLookUpEdit();
            this.gridLookUpEdit1View = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.lblGrupoComentarios = new DevExpress.XtraEditors.LabelControl();
            this.chkmetalcontrolado = new DevExpress.XtraEditors.CheckEdit();
            this.chkmanejaseriales = new DevExpress.XtraEditors.CheckEdit();
            this.txtModelos = new DevExpress.XtraEditors.MemoEdit();
            this.labelControl49 = new DevExpress.XtraEditors.LabelControl();
            this.txtCostoEstandar = new DevExpress.XtraEditors.TextEdit();
            this.labelControl14 = new DevExpress.XtraEditors.LabelControl();
            this.groupControl6 = new DevExpress.XtraEditors.GroupControl();
            this.rdgTipoCosto = new DevExpress.XtraEditors.RadioGroup();
            this.btnAplicarTodas = new DevExpress.XtraEditors.SimpleButton();
            this.btnAplicar = new DevExpress.XtraEditors.SimpleButton();
            this.txtUltimoCosto = new DevExpress.XtraEditors.TextEdit();
            this.txtCostoPonderado = new DevExpress.XtraEditors.TextEdit();
            this.labelControl48 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl47 = new DevExpress.XtraEditors.LabelControl();
            this.txtPorRentabilidad = new DevExpress.XtraEditors.TextEdit();
            this.labelControl43 = new DevExpress.XtraEditors.LabelControl();
            this.txtPorcPrecioV1 = new DevExpress.XtraEditors.TextEdit();
            this.cmbIdUnidadProduccion = new System.Windows.Forms.ComboBox();
            this.txtPorcPrecioV4 = new DevExpress.XtraEditors.TextEdit();
            this.labelControl41 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl33 = new DevExpress.XtraEditors.LabelControl();
            this.txtPorcPrecioV3 = new DevExpress.XtraEditors.TextEdit();
            this.btnActualizarLinea = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl44 = new DevExpress.XtraEditors.LabelControl();
            this.cmbIdLinea = new System.Windows.Forms.ComboBox();
            this.txtPorcPrecioV2 = new DevExpress.XtraEditors.TextEdit();
            this.labelControl42 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl45 = new DevExpress.XtraEditors.LabelControl();
            this.txtImpoconsumo = new DevExpress.XtraEditors.TextEdit();
            this.labelControl46 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl40 = new DevExpress.XtraEditors.LabelControl();
            this.cmbSubgrupos = new System.Windows.Forms.ComboBox();
            this.labelControl39 = new DevExpress.XtraEditors.LabelControl();
            this.txtComisión = new DevExpress.XtraEditors.TextEdit();
            this.labelControl37 = new DevExpress.XtraEditors.LabelControl();
            this.chkCompuesto = new DevExpress.XtraEditors.CheckEdit();
            this.txtIVA = new DevExpress.XtraEditors.TextEdit();
            this.labelControl13 = new DevExpress.XtraEditors.LabelControl();
            this.chkPrecioVentaDorales = new DevExpress.XtraEditors.CheckEdit();
            this.btnActualizarGrupo = new DevExpress.XtraEditors.SimpleButton();
            this.txtHomologacion = new DevExpress.XtraEditors.MemoEdit();
            this.cmbConceptoContable = new System.Windows.Forms.ComboBox();
            this.labelControl32 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl31 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl30 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl29 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl28 = new DevExpress.XtraEditors.LabelControl();
            this.txtHasta4 = new DevExpress.XtraEditors.TextEdit();
            this.labelControl25 = new DevExpress.XtraEditors.LabelControl();
            this.txtDesde4 = new DevExpress.XtraEditors.TextEdit();
            this.labelControl26 = new DevExpress.XtraEditors.LabelControl();
            this.txtHasta3 = new DevExpress.XtraEditors.TextEdit();
            this.labelControl23 = new DevExpress.XtraEditors.LabelControl();
            this.txtDesde3 = new DevExpress.XtraEditors.TextEdit();
            this.labelControl24 = new DevExpress.XtraEditors.LabelControl();
            this.txtHasta2 = new DevExpress.XtraEditors.TextEdit();
            this.labelControl21 = new DevExpress.XtraEditors.LabelControl();
            this.txtDesde2 = new DevExpress.XtraEditors.TextEdit();
            this.labelControl22 = new DevExpress.XtraEditors.LabelControl();
            this.txtHasta1 = new DevExpress.XtraEditors.TextEdit();
            this.labelControl20 = new DevExpress.XtraEditors.LabelControl();
            this.txtDesde1 = new DevExpress.XtraEditors.TextEdit();
            this.labelControl19 = new DevExpress.XtraEditors.LabelControl();
            this.chkTipo = new DevExpress.XtraEditors.CheckEdit();
            this.txtPrecioVenta4 = new DevExpress.XtraEditors.TextEdit();
            this.labelControl17 = new DevExpress.XtraEditors.LabelControl();
            this.txtPrecioVenta3 = new DevExpress.XtraEditors.TextEdit();
            this.labelControl16 = new DevExpress.XtraEditors.LabelControl();
            this.txtPrecioVenta2 = new DevExpress.XtraEditors.TextEdit();
            this.labelControl15 = new DevExpress.XtraEditors.LabelControl();
            this.txtPrecioInicial = new DevExpress.XtraEditors.TextEdit();
            this.labelControl12 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl11 = new DevExpress.XtraEditors.LabelControl();
            this.txtUbicacion = new DevExpress.XtraEditors.TextEdit();
            this.labelControl10 = new DevExpress.XtraEditors.LabelControl();
            this.txtPrecioVenta1 = new DevExpress.XtraEditors.TextEdit();
            this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
            this.txtStockMaximo = new DevExpress.XtraEditors.TextEdit();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.txtStockMinimo = new DevExpress.XtraEditors.TextEdit();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.cmbIdUnidad = new System.Windows.Forms.ComboBox();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.cmbIdCentroCosto = new System.Windows.Forms.ComboBox();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.cmbIdGrupo = new System.Windows.Forms.ComboBox();
            this.LabelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.chkEstado = new DevExpress.XtraEditors.CheckEdit();
            this.txtDescripcion = new DevExpress.XtraEditors.TextEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.txtIdReferencia = new DevExpress.XtraEditors.TextEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.tabbedControlGroup1 = new DevExpress.XtraLayout.TabbedControlGroup();
            this.lyGeneral = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.lyCompuestos = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            this.groupControl2 = new DevExpress.XtraEditors.GroupControl();
            this.labelControl34 = new DevExpress.XtraEditors.LabelControl();
            this.txtCantidadRef = new DevExpress.XtraEditors.TextEdit();
            this.chkManejaInventario = new DevExpress.XtraEditors.CheckEdit();
            this.txtDescripcionRefCompuesto = new DevExpress.XtraEditors.TextEdit();
            this.btnEliminar = new DevExpress.XtraEditors.SimpleButton();
            this.btnAgregar = new DevExpress.XtraEditors.SimpleButton();
            this.txtID = new DevExpress.XtraEditors.TextEdit();
            this.txtIdRefCompuesto = new DevExpress.XtraEditors.TextEdit();
            this.labelControl27 = new DevExpress.XtraEditors.LabelControl();
            this.layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
            this.grdCompuestos = new DevExpress.XtraGrid.GridControl();
            this.vwCompuestos = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.splitterItem2 = new DevExpress.XtraLayout.SplitterItem();
            this.layoutControlGroup2 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.groupControl4 = new DevExpress.XtraEditors.GroupControl();
            this.btnLimpiarImagen = new DevExpress.XtraEditors.SimpleButton();
            this.btnBuscarImagenLista = new DevExpress.XtraEditors.SimpleButton();
            this.picReferencia = new System.Windows.Forms.PictureBox();
            this.btnSeleccionImagen = new DevExpress.XtraEditors.SimpleButton();
            this.txtRutaImagen = new DevExpress.XtraEditors.TextEdit();
            this.labelControl9 = new DevExpress.XtraEditors.LabelControl();
            this.layoutControlArticulos = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem6 = new DevExpress.XtraLayout.LayoutControlItem();
            this.groupControl3 = new DevExpress.XtraEditors.GroupControl();
            this.grdComponentes = new DevExpress.XtraGrid.GridControl();
            this.vwComponentes = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridView6 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.splashScreenManager1 = new DevExpress.XtraSplashScreen.SplashScreenManager(this, typeof(global::SELRAZO.WaitForm1), true, true);
            this.radialMenu1 = new DevExpress.XtraBars.Ribbon.RadialMenu(this.components);
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.bar2 = new DevExpress.XtraBars.Bar();
            this.txtDesperdicio = new DevExpress.XtraEditors.TextEdit();
            this.labelControl75 = new DevExpress.XtraEditors.LabelControl();
            this.cmbIdUnidadCompuestos = new System.Windows.Forms.ComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.ribbon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupGridBusqueda)).BeginInit();
            this.popupGridBusqueda.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdReferencias)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.vwReferencias)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupGridBarCode)).BeginInit();
            this.popupGridBarCode.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdBarCode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.vwBarCode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtReferenciaProveedor.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rdgTarifaIBUA.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCantidadML_IBUA.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtIBUA.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtICUI.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtIPC.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFacturaCompra.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtManifiesto.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCantidadInventario.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rdgClasificacionimpuesto.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkmanejavencimiento.Properties)).BeginInit();
            this.groupBoxMetodoLote.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rdgmetodolote.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkmanejalotes.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtmfechavencimiento.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtmfechavencimiento.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtcostoreal.Properties)).BeginInit();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtColorBoton.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.colorEditBoton.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.colorEditLetra.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtColorletra.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtregistroinvima.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDescuento.Properties)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkprioridadimpresorasalon.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtImpresora7.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtImpresora6.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtImpresora5.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtImpresora4.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtImpresora3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbImpresoras.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtImpresora2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtImpresora1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNumeroMinimoToques.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkSolicitaPeluquero.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkModificaPrecio.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNumeroMaximoToques.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkAgotado.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl7)).BeginInit();
            this.groupControl7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rdgListaPrecioHoraFeliz.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtmfin.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtminicio.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkDomingo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkSabado.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkViernes.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkJueves.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkMiercoles.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkMartes.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkLunes.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbIdGrupoCaracteristicas.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridLookUpEdit1View)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkmetalcontrolado.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkmanejaseriales.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtModelos.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCostoEstandar.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl6)).BeginInit();
            this.groupControl6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rdgTipoCosto.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUltimoCosto.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCostoPonderado.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPorRentabilidad.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPorcPrecioV1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPorcPrecioV4.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPorcPrecioV3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPorcPrecioV2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtImpoconsumo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtComisión.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCompuesto.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtIVA.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkPrecioVentaDorales.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtHomologacion.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtHasta4.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDesde4.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtHasta3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDesde3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtHasta2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDesde2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtHasta1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDesde1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkTipo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPrecioVenta4.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPrecioVenta3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPrecioVenta2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPrecioInicial.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUbicacion.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPrecioVenta1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtStockMaximo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtStockMinimo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEstado.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDescripcion.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtIdReferencia.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabbedControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lyGeneral)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lyCompuestos)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).BeginInit();
            this.groupControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtCantidadRef.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkManejaInventario.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDescripcionRefCompuesto.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtID.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtIdRefCompuesto.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdCompuestos)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.vwCompuestos)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitterItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl4)).BeginInit();
            this.groupControl4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picReferencia)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtRutaImagen.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlArticulos)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl3)).BeginInit();
            this.groupControl3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdComponentes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.vwComponentes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radialMenu1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDesperdicio.Properties)).BeginInit();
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
            this.bbEliminar,
            this.bbSiguiente,
            this.bbUltimo,
            this.bbProveedores,
            this.bbImportarReferencias,
            this.bbAyuda,
            this.bbCerrar,
            this.bbBuscar,
            this.bbPresentaciones,
            this.bbMenuPrincipal,
            this.bbSubirOrdenProductos,
            this.bbImportarRecetas,
            this.bbInformeRecetas,
            this.bbActualizarImpresoras,
            this.bbReplicarEnEmpresas,
            this.bbExportar,
            this.bblistaprecios,
            this.bblotes,
            this.bbActualizarPrecios,
            this.barSubItem1,
            this.bbExportarBarCode,
            this.bbImportarBarcode,
            this.bbBarCode,
            this.bbImprimirEtiquetas,
            this.bbexportardiseñoetiqueta,
            this.bbImprimirEtiquetaProductoPlantillaBarTender});
            this.ribbon.Location = new System.Drawing.Point(0, 0);
            this.ribbon.MaxItemId = 125;
            this.ribbon.MdiMergeStyle = DevExpress.XtraBars.Ribbon.RibbonMdiMergeStyle.OnlyWhenMaximized;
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
            this.ribbon.Size = new System.Drawing.Size(906, 102);
            this.ribbon.Toolbar.ShowCustomizeItem = false;
            this.ribbon.ToolbarLocation = DevExpress.XtraBars.Ribbon.RibbonQuickAccessToolbarLocation.Hidden;
            this.ribbon.TransparentEditors = true;
            this.ribbon.Click += new System.EventHandler(this.ribbon_Click);
            // 
            // bbPrimero
            // 
            this.bbPrimero.Caption = "Primer Registro";
            this.bbPrimero.Glyph = ((System.Drawing.Image)(resources.GetObject("bbPrimero.Glyph")));
            this.bbPrimero.Id = 13;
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
            // bbEliminar
            // 
            this.bbEliminar.Caption = "Eliminar";
            this.bbEliminar.Id = 124;
            this.bbEliminar.Name = "bbEliminar";
            this.bbEliminar.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            this.bbEliminar.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbEliminar_ItemClick);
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
            // bbProveedores
            // 
            this.bbProveedores.Caption = "Proveedores";
            this.bbProveedores.Id = 78;
            this.bbProveedores.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bbProveedores.LargeGlyph")));
            this.bbProveedores.Name = "bbProveedores";
            this.bbProveedores.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbProveedores_ItemClick);
            // 
            // bbImportarReferencias
            // 
            this.bbImportarReferencias.Caption = "Importar Productos";
            this.bbImportarReferencias.Glyph = ((System.Drawing.Image)(resources.GetObject("bbImportarReferencias.Glyph")));
            this.bbImportarReferencias.Id = 79;
            this.bbImportarReferencias.Name = "bbImportarReferencias";
            this.bbImportarReferencias.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.bbImportarReferencias.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbImportarReferencias_ItemClick);
            // 
            // bbAyuda
            // 
            this.bbAyuda.Caption = "Ayuda";
            this.bbAyuda.CategoryGuid = new System.Guid("6ffddb2b-9015-4d97-a4c1-91613e0ef537");
            this.bbAyuda.Glyph = ((System.Drawing.Image)(resources.GetObject("bbAyuda.Glyph")));
            this.bbAyuda.GlyphDisabled = ((System.Drawing.Image)(resources.GetObject("bbAyuda.GlyphDisabled")));
            this.bbAyuda.Id = 81;
            this.bbAyuda.LargeGlyphDisabled = ((System.Drawing.Image)(resources.GetObject("bbAyuda.LargeGlyphDisabled")));
            this.bbAyuda.Name = "bbAyuda";
            this.bbAyuda.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbAyuda_ItemClick);
            // 
            // bbCerrar
            // 
            this.bbCerrar.Caption = "Cerrar";
            this.bbCerrar.CategoryGuid = new System.Guid("6ffddb2b-9015-4d97-a4c1-91613e0ef537");
            this.bbCerrar.Glyph = ((System.Drawing.Image)(resources.GetObject("bbCerrar.Glyph")));
            this.bbCerrar.Id = 83;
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
            this.bbBuscar.Id = 84;
            this.bbBuscar.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bbBuscar.LargeGlyph")));
            this.bbBuscar.Name = "bbBuscar";
            // 
            // popupGridBusqueda
            // 
            this.popupGridBusqueda.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.popupGridBusqueda.Controls.Add(this.grdReferencias);
            this.popupGridBusqueda.Location = new System.Drawing.Point(14, 431);
            this.popupGridBusqueda.Name = "popupGridBusqueda";
            this.popupGridBusqueda.Ribbon = this.ribbon;
            this.popupGridBusqueda.Size = new System.Drawing.Size(766, 308);
            this.popupGridBusqueda.TabIndex = 148;
            this.popupGridBusqueda.Visible = false;
            // 
            // grdReferencias
            // 
            this.grdReferencias.Location = new System.Drawing.Point(0, 0);
            this.grdReferencias.MainView = this.vwReferencias;
            this.grdReferencias.MenuManager = this.ribbon;
            this.grdReferencias.Name = "grdReferencias";
            this.grdReferencias.Size = new System.Drawing.Size(766, 308);
            this.grdReferencias.TabIndex = 8;
            this.grdReferencias.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.vwReferencias,
            this.gridView1});
            this.grdReferencias.DoubleClick += new System.EventHandler(this.grdReferencias_DoubleClick);
            this.grdReferencias.KeyDown += new System.Windows.Forms.KeyEventHandler(this.grdReferencias_KeyDown);
            // 
            // vwReferencias
            // 
            this.vwReferencias.ActiveFilterEnabled = false;
            this.vwReferencias.GridControl = this.grdReferencias;
            this.vwReferencias.Name = "vwReferencias";
            this.vwReferencias.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.vwReferencias.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.vwReferencias.OptionsBehavior.Editable = false;
            this.vwReferencias.OptionsView.ShowAutoFilterRow = true;
            this.vwReferencias.OptionsView.ShowGroupPanel = false;
            this.vwReferencias.ColumnFilterChanged += new System.EventHandler(this.vwReferencias_ColumnFilterChanged);
            this.vwReferencias.KeyDown += new System.Windows.Forms.KeyEventHandler(this.vwReferencias_KeyDown);
            // 
            // gridView1
            // 
            this.gridView1.GridControl = this.grdReferencias;
            this.gridView1.Name = "gridView1";
            // 
            // bbPresentaciones
            // 
            this.bbPresentaciones.Caption = "Presentaciones";
            this.bbPresentaciones.CategoryGuid = new System.Guid("6ffddb2b-9015-4d97-a4c1-91613e0ef537");
            this.bbPresentaciones.Glyph = ((System.Drawing.Image)(resources.GetObject("bbPresentaciones.Glyph")));
            this.bbPresentaciones.Id = 87;
            this.bbPresentaciones.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bbPresentaciones.LargeGlyph")));
            this.bbPresentaciones.Name = "bbPresentaciones";
            this.bbPresentaciones.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbPresentaciones_ItemClick);
            // 
            // bbMenuPrincipal
            // 
            this.bbMenuPrincipal.Caption = "Menu Principal";
            this.bbMenuPrincipal.Glyph = ((System.Drawing.Image)(resources.GetObject("bbMenuPrincipal.Glyph")));
            this.bbMenuPrincipal.Id = 88;
            this.bbMenuPrincipal.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bbMenuPrincipal.LargeGlyph")));
            this.bbMenuPrincipal.Name = "bbMenuPrincipal";
            this.bbMenuPrincipal.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbMenuPrincipal_ItemClick);
            // 
            // bbSubirOrdenProductos
            // 
            this.bbSubirOrdenProductos.Caption = "Subir Orden P.";
            this.bbSubirOrdenProductos.Glyph = ((System.Drawing.Image)(resources.GetObject("bbSubirOrdenProductos.Glyph")));
            this.bbSubirOrdenProductos.Id = 90;
            this.bbSubirOrdenProductos.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bbSubirOrdenProductos.LargeGlyph")));
            this.bbSubirOrdenProductos.Name = "bbSubirOrdenProductos";
            this.bbSubirOrdenProductos.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbSubirOrdenProductos_ItemClick);
            // 
            // bbImportarRecetas
            // 
            this.bbImportarRecetas.Caption = "Importar Recetas";
            this.bbImportarRecetas.Glyph = ((System.Drawing.Image)(resources.GetObject("bbImportarRecetas.Glyph")));
            this.bbImportarRecetas.Id = 91;
            this.bbImportarRecetas.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bbImportarRecetas.LargeGlyph")));
            this.bbImportarRecetas.Name = "bbImportarRecetas";
            this.bbImportarRecetas.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbImportarRecetas_ItemClick);
            // 
            // bbInformeRecetas
            // 
            this.bbInformeRecetas.Caption = "Informe recetas";
            this.bbInformeRecetas.Glyph = ((System.Drawing.Image)(resources.GetObject("bbInformeRecetas.Glyph")));
            this.bbInformeRecetas.Id = 92;
            this.bbInformeRecetas.Name = "bbInformeRecetas";
            this.bbInformeRecetas.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.bbInformeRecetas.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbInformeRecetas_ItemClick);
            // 
            // bbActualizarImpresoras
            // 
            this.bbActualizarImpresoras.Caption = "Act.Impresoras";
            this.bbActualizarImpresoras.Glyph = ((System.Drawing.Image)(resources.GetObject("bbActualizarImpresoras.Glyph")));
            this.bbActualizarImpresoras.Id = 93;
            this.bbActualizarImpresoras.Name = "bbActualizarImpresoras";
            this.bbActualizarImpresoras.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.bbActualizarImpresoras.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbActualizarImpresoras_ItemClick);
            // 
            // bbReplicarEnEmpresas
            // 
            this.bbReplicarEnEmpresas.Caption = "Replicar empresas";
            this.bbReplicarEnEmpresas.Glyph = ((System.Drawing.Image)(resources.GetObject("bbReplicarEnEmpresas.Glyph")));
            this.bbReplicarEnEmpresas.Id = 94;
            this.bbReplicarEnEmpresas.Name = "bbReplicarEnEmpresas";
            this.bbReplicarEnEmpresas.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.bbReplicarEnEmpresas.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbReplicarEnEmpresas_ItemClick);
            // 
            // bbExportar
            // 
            this.bbExportar.Caption = "Exportar";
            this.bbExportar.Glyph = ((System.Drawing.Image)(resources.GetObject("bbExportar.Glyph")));
            this.bbExportar.Id = 99;
            this.bbExportar.Name = "bbExportar";
            this.bbExportar.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbExportar_ItemClick);
            // 
            // bblistaprecios
            // 
            this.bblistaprecios.Caption = "Lista precios";
            this.bblistaprecios.Glyph = ((System.Drawing.Image)(resources.GetObject("bblistaprecios.Glyph")));
            this.bblistaprecios.Id = 113;
            this.bblistaprecios.Name = "bblistaprecios";
            this.bblistaprecios.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.bblistaprecios.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bblistaprecios_ItemClick);
            // 
            // bblotes
            // 
            this.bblotes.Caption = "Lotes";
            this.bblotes.Glyph = ((System.Drawing.Image)(resources.GetObject("bblotes.Glyph")));
            this.bblotes.Id = 114;
            this.bblotes.Name = "bblotes";
            this.bblotes.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.bblotes.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bblotes_ItemClick);
            // 
            // bbActualizarPrecios
            // 
            this.bbActualizarPrecios.Caption = "Importar";
            this.bbActualizarPrecios.Glyph = ((System.Drawing.Image)(resources.GetObject("bbActualizarPrecios.Glyph")));
            this.bbActualizarPrecios.Id = 115;
            this.bbActualizarPrecios.Name = "bbActualizarPrecios";
            this.bbActualizarPrecios.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbActualizarPrecios_ItemClick);
            // 
            // barSubItem1
            // 
            this.barSubItem1.Caption = "Barcode";
            this.barSubItem1.Id = 116;
            this.barSubItem1.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("barSubItem1.LargeGlyph")));
            this.barSubItem1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.bbBarCode),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbExportarBarCode),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbImportarBarcode),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbexportardiseñoetiqueta),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbImprimirEtiquetaProductoPlantillaBarTender)});
            this.barSubItem1.Name = "barSubItem1";
            // 
            // bbBarCode
            // 
            this.bbBarCode.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
            this.bbBarCode.Caption = "Barcode";
            this.bbBarCode.DropDownControl = this.popupGridBarCode;
            this.bbBarCode.Glyph = ((System.Drawing.Image)(resources.GetObject("bbBarCode.Glyph")));
            this.bbBarCode.Id = 120;
            this.bbBarCode.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bbBarCode.LargeGlyph")));
            this.bbBarCode.Name = "bbBarCode";
            // 
            // popupGridBarCode
            // 
            this.popupGridBarCode.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.popupGridBarCode.Controls.Add(this.grdBarCode);
            this.popupGridBarCode.Location = new System.Drawing.Point(929, 29);
            this.popupGridBarCode.Name = "popupGridBarCode";
            this.popupGridBarCode.Ribbon = this.ribbon;
            this.popupGridBarCode.Size = new System.Drawing.Size(265, 235);
            this.popupGridBarCode.TabIndex = 154;
            this.popupGridBarCode.Visible = false;
            // 
            // grdBarCode
            // 
            this.grdBarCode.Location = new System.Drawing.Point(0, 0);
            this.grdBarCode.MainView = this.vwBarCode;
            this.grdBarCode.Name = "grdBarCode";
            this.grdBarCode.Size = new System.Drawing.Size(265, 235);
            this.grdBarCode.TabIndex = 14;
            this.grdBarCode.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.vwBarCode,
            this.gridView2});
            // 
            // vwBarCode
            // 
            this.vwBarCode.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.vwBarCode.GridControl = this.grdBarCode;
            this.vwBarCode.Name = "vwBarCode";
            this.vwBarCode.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.True;
            this.vwBarCode.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.True;
            this.vwBarCode.OptionsSelection.EnableAppearanceFocusedRow = false;
            this.vwBarCode.OptionsView.EnableAppearanceEvenRow = true;
            this.vwBarCode.OptionsView.EnableAppearanceOddRow = true;
            this.vwBarCode.OptionsView.NewItemRowPosition = DevExpress.XtraGrid.Views.Grid.NewItemRowPosition.Bottom;
            this.vwBarCode.OptionsView.ShowGroupPanel = false;
            this.vwBarCode.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.vwBarCode_CellValueChanged);
            this.vwBarCode.ValidateRow += new DevExpress.XtraGrid.Views.Base.ValidateRowEventHandler(this.vwBarCode_ValidateRow);
            this.vwBarCode.KeyDown += new System.Windows.Forms.KeyEventHandler(this.vwBarCode_KeyDown);
            // 
            // gridView2
            // 
            this.gridView2.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.gridView2.GridControl = this.grdBarCode;
            this.gridView2.Name = "gridView2";
            this.gridView2.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridView2.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridView2.OptionsBehavior.AllowIncrementalSearch = true;
            this.InitializeComponentPart2();
            this.InitializeComponentPart3();
            this.InitializeComponentPart4();
            this.InitializeComponentPart5();
            this.InitializeComponentPart6();
        }

        #endregion

        private DevExpress.XtraBars.Ribbon.RibbonControl ribbon;
        private DevExpress.XtraBars.BarButtonItem bbPrimero;
        private DevExpress.XtraBars.BarButtonItem bbAnterior;
        private DevExpress.XtraBars.BarButtonItem bbNuevo;
        private DevExpress.XtraBars.BarButtonItem bbGuardar;
        private DevExpress.XtraBars.BarButtonItem bbCancelar;
        private DevExpress.XtraBars.BarButtonItem bbEditar;
        private DevExpress.XtraBars.BarButtonItem bbEliminar;
        private DevExpress.XtraBars.BarButtonItem bbSiguiente;
        private DevExpress.XtraBars.BarButtonItem bbUltimo;
        private DevExpress.XtraBars.BarButtonItem bbProveedores;
        private DevExpress.XtraBars.BarButtonItem bbImportarReferencias;
        private DevExpress.XtraBars.BarButtonItem bbAyuda;
        private DevExpress.XtraBars.BarButtonItem bbCerrar;
        private DevExpress.XtraBars.BarButtonItem bbBuscar;
        private DevExpress.XtraBars.PopupControlContainer popupGridBusqueda;
        private DevExpress.XtraGrid.GridControl grdReferencias;
        private DevExpress.XtraGrid.Views.Grid.GridView vwReferencias;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraBars.BarButtonItem bbPresentaciones;
        private DevExpress.XtraBars.BarButtonItem bbMenuPrincipal;
        private DevExpress.XtraBars.BarButtonItem bbSubirOrdenProductos;
        private DevExpress.XtraBars.BarButtonItem bbImportarRecetas;
        private DevExpress.XtraBars.BarButtonItem bbInformeRecetas;
        private DevExpress.XtraBars.BarButtonItem bbActualizarImpresoras;
        private DevExpress.XtraBars.BarButtonItem bbReplicarEnEmpresas;
        private DevExpress.XtraBars.BarButtonItem bbExportar;
        private DevExpress.XtraBars.BarButtonItem bblistaprecios;
        private DevExpress.XtraBars.BarButtonItem bblotes;
        private DevExpress.XtraBars.BarButtonItem bbActualizarPrecios;
        private DevExpress.XtraBars.BarSubItem barSubItem1;
        private DevExpress.XtraBars.BarButtonItem bbBarCode;
        private DevExpress.XtraBars.PopupControlContainer popupGridBarCode;
        private DevExpress.XtraGrid.GridControl grdBarCode;
        private DevExpress.XtraGrid.Views.Grid.GridView vwBarCode;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView2;
        private DevExpress.XtraBars.BarButtonItem bbExportarBarCode;
        private DevExpress.XtraBars.BarButtonItem bbImportarBarcode;
        private DevExpress.XtraBars.BarButtonItem bbexportardiseñoetiqueta;
        private DevExpress.XtraBars.BarButtonItem bbImprimirEtiquetaProductoPlantillaBarTender;
        private DevExpress.XtraBars.BarButtonItem bbImprimirEtiquetas;
        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPage2;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rbpgMenuPrincipal;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rbpgEdicion;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rbpgNavegacion;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rbpgBusqueda;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rbpgImpresion;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rbpgAyuda;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rbpgCerrar;
        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPage1;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup1;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup2;
        private DevExpress.XtraBars.BarButtonItem barButtonItem5;
        private DevExpress.XtraBars.BarButtonItem barButtonItem6;
        private DevExpress.XtraBars.BarButtonItem barButtonItem7;
        private DevExpress.XtraBars.BarButtonItem barButtonItem8;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup6;
        private DevExpress.XtraBars.BarButtonItem barButtonItem10;
        private DevExpress.XtraBars.BarButtonItem barButtonItem1;
        private DevExpress.XtraBars.BarButtonItem barButtonItem2;
        private DevExpress.XtraBars.BarButtonItem barButtonItem3;
        private DevExpress.XtraBars.BarButtonItem barButtonItem4;
        private DevExpress.XtraPrinting.Preview.PrintPreviewStaticItem printPreviewStaticItem3;
        private DevExpress.XtraBars.BarStaticItem barStaticItem2;
        private DevExpress.XtraBars.BarButtonItem barButtonItem11;
        private DevExpress.XtraPrinting.Preview.PrintPreviewStaticItem printPreviewStaticItem4;
        private DevExpress.XtraEditors.GroupControl groupControl1;
        private DevExpress.XtraEditors.LabelControl labelControl74;
        private System.Windows.Forms.ComboBox cmbSubcategorias;
        private DevExpress.XtraEditors.LabelControl labelControl72;
        private DevExpress.XtraEditors.LabelControl labelControl71;
        private DevExpress.XtraEditors.LabelControl labelControl70;
        private DevExpress.XtraEditors.TextEdit txtReferenciaProveedor;
        private DevExpress.XtraEditors.LabelControl labelControl69;
        private DevExpress.XtraEditors.RadioGroup rdgTarifaIBUA;
        private DevExpress.XtraEditors.TextEdit txtCantidadML_IBUA;
        private DevExpress.XtraEditors.LabelControl labelControl73;
        private DevExpress.XtraEditors.TextEdit txtIBUA;
        private DevExpress.XtraEditors.LabelControl labelControl67;
        private DevExpress.XtraEditors.TextEdit txtICUI;
        private DevExpress.XtraEditors.LabelControl labelControl68;
        private DevExpress.XtraEditors.TextEdit txtIPC;
        private DevExpress.XtraEditors.LabelControl labelControl66;
        private DevExpress.XtraEditors.TextEdit txtFacturaCompra;
        private DevExpress.XtraEditors.LabelControl labelControl65;
        private DevExpress.XtraEditors.TextEdit txtManifiesto;
        private DevExpress.XtraEditors.LabelControl labelControl64;
        private DevExpress.XtraEditors.LabelControl labelControl60;
        private System.Windows.Forms.ComboBox cmbBodegaEntrada;
        private DevExpress.XtraEditors.LabelControl labelControl63;
        private DevExpress.XtraEditors.LabelControl labelControl62;
        private System.Windows.Forms.ComboBox cmbConsecutivo;
        private DevExpress.XtraEditors.LabelControl labelControl61;
        private DevExpress.XtraEditors.LabelControl labelControl59;
        private DevExpress.XtraEditors.TextEdit txtCantidadInventario;
        private DevExpress.XtraEditors.RadioGroup rdgClasificacionimpuesto;
        private DevExpress.XtraEditors.LabelControl lblFechaVencimientoInv;
        private DevExpress.XtraEditors.CheckEdit chkmanejavencimiento;
        private System.Windows.Forms.GroupBox groupBoxMetodoLote;
        private DevExpress.XtraEditors.RadioGroup rdgmetodolote;
        private DevExpress.XtraEditors.CheckEdit chkmanejalotes;
        private DevExpress.XtraEditors.LabelControl lblbodega;
        private DevExpress.XtraEditors.DateEdit dtmfechavencimiento;
        private DevExpress.XtraEditors.TextEdit txtcostoreal;
        private System.Windows.Forms.GroupBox groupBox2;
        private DevExpress.XtraEditors.TextEdit txtColorBoton;
        private DevExpress.XtraEditors.LabelControl labelControl52;
        private DevExpress.XtraEditors.ColorEdit colorEditBoton;
        private DevExpress.XtraEditors.LabelControl labelControl36;
        private DevExpress.XtraEditors.ColorEdit colorEditLetra;
        private DevExpress.XtraEditors.TextEdit txtColorletra;
        private DevExpress.XtraEditors.TextEdit txtregistroinvima;
        private DevExpress.XtraEditors.LabelControl labelControl56;
        private DevExpress.XtraEditors.TextEdit txtDescuento;
        private DevExpress.XtraEditors.LabelControl labelControl18;
        private System.Windows.Forms.GroupBox groupBox1;
        private DevExpress.XtraEditors.CheckEdit chkprioridadimpresorasalon;
        private DevExpress.XtraEditors.TextEdit txtImpresora7;
        private DevExpress.XtraEditors.TextEdit txtImpresora6;
        private DevExpress.XtraEditors.LabelControl labelControl58;
        private DevExpress.XtraEditors.LabelControl labelControl57;
        private DevExpress.XtraEditors.TextEdit txtImpresora5;
        private DevExpress.XtraEditors.LabelControl labelControl54;
        private DevExpress.XtraEditors.TextEdit txtImpresora4;
        private DevExpress.XtraEditors.LabelControl labelControl38;
        private DevExpress.XtraEditors.TextEdit txtImpresora3;
        private DevExpress.XtraEditors.LabelControl labelControl35;
        private DevExpress.XtraEditors.GridLookUpEdit cmbImpresoras;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView3;
        private DevExpress.XtraEditors.LabelControl labelControl53;
        private DevExpress.XtraEditors.TextEdit txtImpresora2;
        private DevExpress.XtraEditors.TextEdit txtImpresora1;
        private DevExpress.XtraEditors.LabelControl labelControl55;
        private System.Windows.Forms.ComboBox cmbIdBodega;
        private DevExpress.XtraEditors.TextEdit txtNumeroMinimoToques;
        private DevExpress.XtraEditors.LabelControl lblnumtoqueminimo;
        private DevExpress.XtraEditors.CheckEdit chkSolicitaPeluquero;
        private DevExpress.XtraEditors.CheckEdit chkModificaPrecio;
        private DevExpress.XtraEditors.TextEdit txtNumeroMaximoToques;
        private DevExpress.XtraEditors.LabelControl lblnumtoquemaximo;
        private DevExpress.XtraEditors.CheckEdit chkAgotado;
        private DevExpress.XtraEditors.GroupControl groupControl7;
        private DevExpress.XtraEditors.RadioGroup rdgListaPrecioHoraFeliz;
        private DevExpress.XtraEditors.LabelControl labelControl51;
        private DevExpress.XtraEditors.LabelControl labelControl50;
        private DevExpress.XtraEditors.TimeEdit dtmfin;
        private DevExpress.XtraEditors.TimeEdit dtminicio;
        private DevExpress.XtraEditors.CheckEdit chkDomingo;
        private DevExpress.XtraEditors.CheckEdit chkSabado;
        private DevExpress.XtraEditors.CheckEdit chkViernes;
        private DevExpress.XtraEditors.CheckEdit chkJueves;
        private DevExpress.XtraEditors.CheckEdit chkMiercoles;
        private DevExpress.XtraEditors.CheckEdit chkMartes;
        private DevExpress.XtraEditors.CheckEdit chkLunes;
        private DevExpress.XtraEditors.GridLookUpEdit cmbIdGrupoCaracteristicas;
        private DevExpress.XtraGrid.Views.Grid.GridView gridLookUpEdit1View;
        private DevExpress.XtraEditors.LabelControl lblGrupoComentarios;
        private DevExpress.XtraEditors.CheckEdit chkmetalcontrolado;
        private DevExpress.XtraEditors.CheckEdit chkmanejaseriales;
        private DevExpress.XtraEditors.MemoEdit txtModelos;
        private DevExpress.XtraEditors.LabelControl labelControl49;
        private DevExpress.XtraEditors.TextEdit txtCostoEstandar;
        private DevExpress.XtraEditors.LabelControl labelControl14;
        private DevExpress.XtraEditors.GroupControl groupControl6;
        private DevExpress.XtraEditors.RadioGroup rdgTipoCosto;
        private DevExpress.XtraEditors.SimpleButton btnAplicarTodas;
        private DevExpress.XtraEditors.SimpleButton btnAplicar;
        private DevExpress.XtraEditors.TextEdit txtUltimoCosto;
        private DevExpress.XtraEditors.TextEdit txtCostoPonderado;
        private DevExpress.XtraEditors.LabelControl labelControl48;
        private DevExpress.XtraEditors.LabelControl labelControl47;
        private DevExpress.XtraEditors.TextEdit txtPorRentabilidad;
        private DevExpress.XtraEditors.LabelControl labelControl43;
        private DevExpress.XtraEditors.TextEdit txtPorcPrecioV1;
        private System.Windows.Forms.ComboBox cmbIdUnidadProduccion;
        private DevExpress.XtraEditors.TextEdit txtPorcPrecioV4;
        private DevExpress.XtraEditors.LabelControl labelControl41;
        private DevExpress.XtraEditors.LabelControl labelControl33;
        private DevExpress.XtraEditors.TextEdit txtPorcPrecioV3;
        private DevExpress.XtraEditors.SimpleButton btnActualizarLinea;
        private DevExpress.XtraEditors.LabelControl labelControl44;
        private System.Windows.Forms.ComboBox cmbIdLinea;
        private DevExpress.XtraEditors.TextEdit txtPorcPrecioV2;
        private DevExpress.XtraEditors.LabelControl labelControl42;
        private DevExpress.XtraEditors.LabelControl labelControl45;
        private DevExpress.XtraEditors.TextEdit txtImpoconsumo;
        private DevExpress.XtraEditors.LabelControl labelControl46;
        private DevExpress.XtraEditors.LabelControl labelControl40;
        private System.Windows.Forms.ComboBox cmbSubgrupos;
        private DevExpress.XtraEditors.LabelControl labelControl39;
        private DevExpress.XtraEditors.TextEdit txtComisión;
        private DevExpress.XtraEditors.LabelControl labelControl37;
        private DevExpress.XtraEditors.CheckEdit chkCompuesto;
        private DevExpress.XtraEditors.TextEdit txtIVA;
        private DevExpress.XtraEditors.LabelControl labelControl13;
        private DevExpress.XtraEditors.CheckEdit chkPrecioVentaDorales;
        private DevExpress.XtraEditors.SimpleButton btnActualizarGrupo;
        private DevExpress.XtraEditors.MemoEdit txtHomologacion;
        private System.Windows.Forms.ComboBox cmbConceptoContable;
        private DevExpress.XtraEditors.LabelControl labelControl32;
        private DevExpress.XtraEditors.LabelControl labelControl31;
        private DevExpress.XtraEditors.LabelControl labelControl30;
        private DevExpress.XtraEditors.LabelControl labelControl29;
        private DevExpress.XtraEditors.LabelControl labelControl28;
        private DevExpress.XtraEditors.TextEdit txtHasta4;
        private DevExpress.XtraEditors.LabelControl labelControl25;
        private DevExpress.XtraEditors.TextEdit txtDesde4;
        private DevExpress.XtraEditors.LabelControl labelControl26;
        private DevExpress.XtraEditors.TextEdit txtHasta3;
        private DevExpress.XtraEditors.LabelControl labelControl23;
        private DevExpress.XtraEditors.TextEdit txtDesde3;
        private DevExpress.XtraEditors.LabelControl labelControl24;
        private DevExpress.XtraEditors.TextEdit txtHasta2;
        private DevExpress.XtraEditors.LabelControl labelControl21;
        private DevExpress.XtraEditors.TextEdit txtDesde2;
        private DevExpress.XtraEditors.LabelControl labelControl22;
        private DevExpress.XtraEditors.TextEdit txtHasta1;
        private DevExpress.XtraEditors.LabelControl labelControl20;
        private DevExpress.XtraEditors.TextEdit txtDesde1;
        private DevExpress.XtraEditors.LabelControl labelControl19;
        private DevExpress.XtraEditors.CheckEdit chkTipo;
        private DevExpress.XtraEditors.TextEdit txtPrecioVenta4;
        private DevExpress.XtraEditors.LabelControl labelControl17;
        private DevExpress.XtraEditors.TextEdit txtPrecioVenta3;
        private DevExpress.XtraEditors.LabelControl labelControl16;
        private DevExpress.XtraEditors.TextEdit txtPrecioVenta2;
        private DevExpress.XtraEditors.LabelControl labelControl15;
        private DevExpress.XtraEditors.TextEdit txtPrecioInicial;
        private DevExpress.XtraEditors.LabelControl labelControl12;
        private DevExpress.XtraEditors.LabelControl labelControl11;
        private DevExpress.XtraEditors.TextEdit txtUbicacion;
        private DevExpress.XtraEditors.LabelControl labelControl10;
        private DevExpress.XtraEditors.TextEdit txtPrecioVenta1;
        private DevExpress.XtraEditors.LabelControl labelControl8;
        private DevExpress.XtraEditors.TextEdit txtStockMaximo;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.TextEdit txtStockMinimo;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        private System.Windows.Forms.ComboBox cmbIdUnidad;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private System.Windows.Forms.ComboBox cmbIdCentroCosto;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private System.Windows.Forms.ComboBox cmbIdGrupo;
        private DevExpress.XtraEditors.LabelControl LabelControl4;
        private DevExpress.XtraEditors.CheckEdit chkEstado;
        private DevExpress.XtraEditors.TextEdit txtDescripcion;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.TextEdit txtIdReferencia;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.TabbedControlGroup tabbedControlGroup1;
        private DevExpress.XtraLayout.LayoutControlGroup lyGeneral;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraLayout.LayoutControlGroup lyCompuestos;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
        private DevExpress.XtraEditors.GroupControl groupControl2;
        private DevExpress.XtraEditors.LabelControl labelControl34;
        private DevExpress.XtraEditors.TextEdit txtCantidadRef;
        private DevExpress.XtraEditors.CheckEdit chkManejaInventario;
        private DevExpress.XtraEditors.TextEdit txtDescripcionRefCompuesto;
        private DevExpress.XtraEditors.SimpleButton btnEliminar;
        private DevExpress.XtraEditors.SimpleButton btnAgregar;
        private DevExpress.XtraEditors.TextEdit txtID;
        private DevExpress.XtraEditors.TextEdit txtIdRefCompuesto;
        private DevExpress.XtraEditors.LabelControl labelControl27;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
        private DevExpress.XtraGrid.GridControl grdCompuestos;
        private DevExpress.XtraGrid.Views.Grid.GridView vwCompuestos;
        private DevExpress.XtraLayout.SplitterItem splitterItem2;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup2;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraEditors.GroupControl groupControl4;
        private DevExpress.XtraEditors.SimpleButton btnLimpiarImagen;
        private DevExpress.XtraEditors.SimpleButton btnBuscarImagenLista;
        private System.Windows.Forms.PictureBox picReferencia;
        private DevExpress.XtraEditors.SimpleButton btnSeleccionImagen;
        private DevExpress.XtraEditors.TextEdit txtRutaImagen;
        private DevExpress.XtraEditors.LabelControl labelControl9;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlArticulos;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem6;
        private DevExpress.XtraEditors.GroupControl groupControl3;
        private DevExpress.XtraGrid.GridControl grdComponentes;
        private DevExpress.XtraGrid.Views.Grid.GridView vwComponentes;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView6;
        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraSplashScreen.SplashScreenManager splashScreenManager1;
        private DevExpress.XtraBars.Ribbon.RadialMenu radialMenu1;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.Bar bar2;
        private DevExpress.XtraEditors.TextEdit txtDesperdicio;
        private DevExpress.XtraEditors.LabelControl labelControl75;
        private System.Windows.Forms.ComboBox cmbIdUnidadCompuestos;
    }
}
