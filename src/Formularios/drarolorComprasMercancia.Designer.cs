namespace SELRAZO.Formularios
{
    partial class drarolorComprasMercancia
    {
        /// <summary>
        /// Creates the screen's controls, lays them out and joins their events to the handlers.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            ribbon = new DevExpress.XtraBars.Ribbon.RibbonControl();
            bbPrimero = new DevExpress.XtraBars.BarButtonItem();
            bbAnterior = new DevExpress.XtraBars.BarButtonItem();
            bbNuevo = new DevExpress.XtraBars.BarButtonItem();
            bbGuardar = new DevExpress.XtraBars.BarButtonItem();
            bbAnular = new DevExpress.XtraBars.BarButtonItem();
            bbSiguiente = new DevExpress.XtraBars.BarButtonItem();
            bbUltimo = new DevExpress.XtraBars.BarButtonItem();
            bbEditar = new DevExpress.XtraBars.BarButtonItem();
            bbCancelar = new DevExpress.XtraBars.BarButtonItem();
            bbAdicionarMaterial = new DevExpress.XtraBars.BarButtonItem();
            bbEditarMaterial = new DevExpress.XtraBars.BarButtonItem();
            bbQuitarMaterial = new DevExpress.XtraBars.BarButtonItem();
            ribbonPage2 = new DevExpress.XtraBars.Ribbon.RibbonPage();
            rbpgEdicion = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            rbpgNavegacion = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            layoutControlGroup2 = new DevExpress.XtraLayout.LayoutControlGroup();
            layoutControlGroup3 = new DevExpress.XtraLayout.LayoutControlGroup();
            layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            vwDetalle = new DevExpress.XtraGrid.Views.Grid.GridView();
            groupControl1 = new DevExpress.XtraEditors.GroupControl();
            layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem5 = new DevExpress.XtraLayout.LayoutControlItem();
            chkAnulado = new DevExpress.XtraEditors.CheckEdit();
            txtObservaciones = new DevExpress.XtraEditors.MemoEdit();
            dtmFechaCreacion = new DevExpress.XtraEditors.DateEdit();
            LabelControl4 = new DevExpress.XtraEditors.LabelControl();
            labelControl2 = new DevExpress.XtraEditors.LabelControl();
            txtNumero = new DevExpress.XtraEditors.TextEdit();
            labelControl1 = new DevExpress.XtraEditors.LabelControl();
            txtFactura = new DevExpress.XtraEditors.TextEdit();
            labelControl5 = new DevExpress.XtraEditors.LabelControl();
            splitterItem1 = new DevExpress.XtraLayout.SplitterItem();
            labelControl6 = new DevExpress.XtraEditors.LabelControl();
            cmbIdBodega = new System.Windows.Forms.ComboBox();
            labelControl8 = new DevExpress.XtraEditors.LabelControl();
            labelControl9 = new DevExpress.XtraEditors.LabelControl();
            dtmFechaVencimiento = new DevExpress.XtraEditors.DateEdit();
            grdDetalle = new DevExpress.XtraGrid.GridControl();
            bbimprimir = new DevExpress.XtraBars.BarButtonItem();
            rbpgImprimir = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            bbSaldos = new DevExpress.XtraBars.BarButtonItem();
            rbpgAccesosDirectos = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            bbexportardetalle = new DevExpress.XtraBars.BarButtonItem();
            labelControl12 = new DevExpress.XtraEditors.LabelControl();
            dtmfecha = new DevExpress.XtraEditors.DateEdit();
            cmbCentroCostos = new System.Windows.Forms.ComboBox();
            labelControl3 = new DevExpress.XtraEditors.LabelControl();
            groupControl7 = new DevExpress.XtraEditors.GroupControl();
            txtTotalFactura = new DevExpress.XtraEditors.TextEdit();
            labelControl11 = new DevExpress.XtraEditors.LabelControl();
            txtValorIVA = new DevExpress.XtraEditors.TextEdit();
            labelControl10 = new DevExpress.XtraEditors.LabelControl();
            txtTotalAntesDescuento = new DevExpress.XtraEditors.TextEdit();
            labelControl14 = new DevExpress.XtraEditors.LabelControl();
            groupControl5 = new DevExpress.XtraEditors.GroupControl();
            cmbConsecutivo = new System.Windows.Forms.ComboBox();
            labelControl15 = new DevExpress.XtraEditors.LabelControl();
            rbpgAyuda = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            bbAyuda = new DevExpress.XtraBars.BarButtonItem();
            labelControl18 = new DevExpress.XtraEditors.LabelControl();
            labelControl17 = new DevExpress.XtraEditors.LabelControl();
            labelControl16 = new DevExpress.XtraEditors.LabelControl();
            bbCerrar = new DevExpress.XtraBars.BarButtonItem();
            rbpgCerrar = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            btnActualizarProveedor = new DevExpress.XtraEditors.SimpleButton();
            txtTotalUnidad = new DevExpress.XtraEditors.TextEdit();
            labelControl20 = new DevExpress.XtraEditors.LabelControl();
            txtNombreProveedor = new DevExpress.XtraEditors.TextEdit();
            txtIdProveedor = new DevExpress.XtraEditors.TextEdit();
            txtTotalDescuento = new DevExpress.XtraEditors.TextEdit();
            labelControl21 = new DevExpress.XtraEditors.LabelControl();
            bbBuscar = new DevExpress.XtraBars.BarButtonItem();
            popupGridBusqueda = new DevExpress.XtraBars.PopupControlContainer(components);
            grdbusqueda = new DevExpress.XtraGrid.GridControl();
            vwbusqueda = new DevExpress.XtraGrid.Views.Grid.GridView();
            rbpgBusqueda = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            txtDescripcionRetencion = new DevExpress.XtraEditors.TextEdit();
            txtPorcentajeRetencion = new DevExpress.XtraEditors.TextEdit();
            labelControl23 = new DevExpress.XtraEditors.LabelControl();
            popupGridRetencion = new DevExpress.XtraBars.PopupControlContainer(components);
            grdRetencion = new DevExpress.XtraGrid.GridControl();
            vwRetencion = new DevExpress.XtraGrid.Views.Grid.GridView();
            labelControl7 = new DevExpress.XtraEditors.LabelControl();
            txtTotalRetencion = new DevExpress.XtraEditors.TextEdit();
            dropDBRetencion = new DevExpress.XtraEditors.DropDownButton();
            txtCodigoRetencion = new DevExpress.XtraEditors.TextEdit();
            txtvalordescuentoglobal = new DevExpress.XtraEditors.TextEdit();
            txtporcdescuentoglobal = new DevExpress.XtraEditors.TextEdit();
            labelControl13 = new DevExpress.XtraEditors.LabelControl();
            labelControl22 = new DevExpress.XtraEditors.LabelControl();
            txtTotalReteICA = new DevExpress.XtraEditors.TextEdit();
            labelControl24 = new DevExpress.XtraEditors.LabelControl();
            txtTotalReteIVA = new DevExpress.XtraEditors.TextEdit();
            chkcalculareteiva = new DevExpress.XtraEditors.CheckEdit();
            popdocumentosimportacion = new DevExpress.XtraBars.PopupControlContainer(components);
            grddocumentosimportacion = new DevExpress.XtraGrid.GridControl();
            vwdocumentosimportacion = new DevExpress.XtraGrid.Views.Grid.GridView();
            bbdocumentosimportacion = new DevExpress.XtraBars.BarButtonItem();
            bbdocumentoequivalente = new DevExpress.XtraBars.BarButtonItem();
            bbdeclaracionproduccion = new DevExpress.XtraBars.BarButtonItem();
            bbMenuPrincipal = new DevExpress.XtraBars.BarButtonItem();
            rbpgMenuPrincipal = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            radialMenu1 = new DevExpress.XtraBars.Ribbon.RadialMenu(components);
            barManager1 = new DevExpress.XtraBars.BarManager(components);
            barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            bar2 = new DevExpress.XtraBars.Bar();
            bbdocumentos = new DevExpress.XtraBars.BarButtonItem();
            popdocumentos = new DevExpress.XtraBars.PopupControlContainer(components);
            grddocumentosadjuntos = new DevExpress.XtraGrid.GridControl();
            vwdocumentosadjuntos = new DevExpress.XtraGrid.Views.Grid.GridView();
            labelControl29 = new DevExpress.XtraEditors.LabelControl();
            txttotalflete = new DevExpress.XtraEditors.TextEdit();
            chkcalculareteica = new DevExpress.XtraEditors.CheckEdit();
            bbexportarcontabilidad = new DevExpress.XtraBars.BarButtonItem();
            popupexportarmega = new DevExpress.XtraBars.PopupControlContainer(components);
            dtmfechafin = new DevExpress.XtraEditors.DateEdit();
            labelControl30 = new DevExpress.XtraEditors.LabelControl();
            dtmfechainicio = new DevExpress.XtraEditors.DateEdit();
            btnaceptarexportarmega = new DevExpress.XtraEditors.SimpleButton();
            labelControl31 = new DevExpress.XtraEditors.LabelControl();
            bblotes = new DevExpress.XtraBars.BarButtonItem();
            popupLote = new DevExpress.XtraBars.PopupMenu(components);
            bbImprimirTirilla = new DevExpress.XtraBars.BarButtonItem();
            txtTotalIPC = new DevExpress.XtraEditors.TextEdit();
            labelControl19 = new DevExpress.XtraEditors.LabelControl();
            txtTotalICUI = new DevExpress.XtraEditors.TextEdit();
            labelControl26 = new DevExpress.XtraEditors.LabelControl();
            txtTotalIBUA = new DevExpress.XtraEditors.TextEdit();
            labelControl25 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(ribbon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlGroup2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlGroup3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(vwDetalle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(groupControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(splitterItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(grdDetalle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(groupControl7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(groupControl5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(popupGridBusqueda)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(grdbusqueda)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(vwbusqueda)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(popupGridRetencion)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(grdRetencion)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(vwRetencion)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(popdocumentosimportacion)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(grddocumentosimportacion)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(vwdocumentosimportacion)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(radialMenu1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(popdocumentos)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(grddocumentosadjuntos)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(vwdocumentosadjuntos)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(popupexportarmega)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(popupLote)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(chkAnulado.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtObservaciones.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dtmFechaCreacion.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtNumero.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtFactura.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dtmFechaVencimiento.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dtmfecha.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtTotalFactura.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtValorIVA.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtTotalAntesDescuento.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtTotalUnidad.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtNombreProveedor.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtIdProveedor.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtTotalDescuento.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtDescripcionRetencion.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtPorcentajeRetencion.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtTotalRetencion.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtCodigoRetencion.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtvalordescuentoglobal.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtporcdescuentoglobal.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtTotalReteICA.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtTotalReteIVA.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(chkcalculareteiva.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txttotalflete.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(chkcalculareteica.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dtmfechafin.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dtmfechainicio.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtTotalIPC.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtTotalICUI.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtTotalIBUA.Properties)).BeginInit();
            SuspendLayout();
            // ribbon
            ribbon.ExpandCollapseItem.Id = 0;
            ribbon.Items.AddRange(new DevExpress.XtraBars.BarItem[] { ribbon.ExpandCollapseItem, bbPrimero, bbAnterior, bbNuevo, bbGuardar, bbAnular, bbSiguiente, bbUltimo, bbEditar, bbCancelar, bbAdicionarMaterial, bbEditarMaterial, bbQuitarMaterial, bbimprimir, bbSaldos, bbexportardetalle, bbAyuda, bbCerrar, bbBuscar, bbdocumentosimportacion, bbdocumentoequivalente, bbdeclaracionproduccion, bbMenuPrincipal, bbdocumentos, bbexportarcontabilidad, bblotes, bbImprimirTirilla });
            ribbon.Location = new System.Drawing.Point(0, 0);
            ribbon.MaxItemId = 27;
            ribbon.Name = "ribbon";
            ribbon.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] { ribbonPage2 });
            ribbon.ShowApplicationButton = DevExpress.Utils.DefaultBoolean.False;
            ribbon.ShowPageHeadersMode = DevExpress.XtraBars.Ribbon.ShowPageHeadersMode.Show;
            ribbon.Size = new System.Drawing.Size(1100, 102);
            ribbon.ToolbarLocation = DevExpress.XtraBars.Ribbon.RibbonQuickAccessToolbarLocation.Hidden;
            // bbPrimero
            bbPrimero.Caption = "Primer Registro";
            bbPrimero.Id = 1;
            bbPrimero.Name = "bbPrimero";
            bbPrimero.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            bbPrimero.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(bbPrimero_ItemClick);
            // bbAnterior
            bbAnterior.Caption = "Registro Anterior";
            bbAnterior.Id = 2;
            bbAnterior.Name = "bbAnterior";
            bbAnterior.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            bbAnterior.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(bbAnterior_ItemClick);
            // bbNuevo
            bbNuevo.Caption = "Nuevo";
            bbNuevo.Id = 3;
            bbNuevo.Name = "bbNuevo";
            bbNuevo.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            bbNuevo.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(bbNuevo_ItemClick);
            // bbGuardar
            bbGuardar.Caption = "Guardar";
            bbGuardar.Id = 4;
            bbGuardar.Name = "bbGuardar";
            bbGuardar.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            bbGuardar.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(bbGuardar_ItemClick);
            // bbAnular
            bbAnular.Caption = "Anular";
            bbAnular.Id = 5;
            bbAnular.Name = "bbAnular";
            bbAnular.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            bbAnular.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(bbAnular_ItemClick);
            // bbSiguiente
            bbSiguiente.Caption = "Registro Siguiente";
            bbSiguiente.Id = 6;
            bbSiguiente.Name = "bbSiguiente";
            bbSiguiente.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            bbSiguiente.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(bbSiguiente_ItemClick);
            // bbUltimo
            bbUltimo.Caption = "Último Registro";
            bbUltimo.Id = 7;
            bbUltimo.Name = "bbUltimo";
            bbUltimo.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            bbUltimo.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(bbUltimo_ItemClick);
            // bbEditar
            bbEditar.Caption = "Editar";
            bbEditar.Id = 8;
            bbEditar.Name = "bbEditar";
            bbEditar.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            bbEditar.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(bbEditar_ItemClick);
            // bbCancelar
            bbCancelar.Caption = "Cancelar";
            bbCancelar.Id = 9;
            bbCancelar.Name = "bbCancelar";
            bbCancelar.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            bbCancelar.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(bbCancelar_ItemClick);
            // bbAdicionarMaterial
            bbAdicionarMaterial.Caption = "Adicionar Material";
            bbAdicionarMaterial.Id = 10;
            bbAdicionarMaterial.Name = "bbAdicionarMaterial";
            bbAdicionarMaterial.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            // bbEditarMaterial
            bbEditarMaterial.Caption = "Editar Material";
            bbEditarMaterial.Id = 11;
            bbEditarMaterial.Name = "bbEditarMaterial";
            bbEditarMaterial.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            // bbQuitarMaterial
            bbQuitarMaterial.Caption = "Quitar Material";
            bbQuitarMaterial.Id = 12;
            bbQuitarMaterial.Name = "bbQuitarMaterial";
            bbQuitarMaterial.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            // bbimprimir
            bbimprimir.Caption = "Imprimir";
            bbimprimir.Id = 13;
            bbimprimir.Name = "bbimprimir";
            bbimprimir.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            bbimprimir.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(bbimprimir_ItemClick);
            // bbSaldos
            bbSaldos.Caption = "Saldos";
            bbSaldos.Id = 14;
            bbSaldos.Name = "bbSaldos";
            bbSaldos.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            bbSaldos.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(bbSaldos_ItemClick);
            // bbexportardetalle
            bbexportardetalle.Caption = "Exportar Detalle";
            bbexportardetalle.Id = 15;
            bbexportardetalle.Name = "bbexportardetalle";
            bbexportardetalle.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            bbexportardetalle.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(bbexportardetalle_ItemClick);
            // bbAyuda
            bbAyuda.Caption = "Ayuda";
            bbAyuda.Id = 16;
            bbAyuda.Name = "bbAyuda";
            bbAyuda.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            bbAyuda.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(bbAyuda_ItemClick);
            // bbCerrar
            bbCerrar.Caption = "Cerrar";
            bbCerrar.Id = 17;
            bbCerrar.Name = "bbCerrar";
            bbCerrar.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            bbCerrar.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(bbCerrar_ItemClick);
            // bbBuscar
            bbBuscar.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
            bbBuscar.DropDownControl = popupGridBusqueda;
            bbBuscar.Caption = "Buscar";
            bbBuscar.Id = 18;
            bbBuscar.Name = "bbBuscar";
            bbBuscar.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            // bbdocumentosimportacion
            bbdocumentosimportacion.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
            bbdocumentosimportacion.DropDownControl = popdocumentosimportacion;
            bbdocumentosimportacion.Caption = "Documentos Importación";
            bbdocumentosimportacion.Id = 19;
            bbdocumentosimportacion.Name = "bbdocumentosimportacion";
            bbdocumentosimportacion.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            bbdocumentosimportacion.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(bbdocumentosimportacion_ItemClick);
            // bbdocumentoequivalente
            bbdocumentoequivalente.Caption = "Documento Equivalente";
            bbdocumentoequivalente.Id = 20;
            bbdocumentoequivalente.Name = "bbdocumentoequivalente";
            bbdocumentoequivalente.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            bbdocumentoequivalente.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(bbdocumentoequivalente_ItemClick);
            // bbdeclaracionproduccion
            bbdeclaracionproduccion.Caption = "Declaración Producción";
            bbdeclaracionproduccion.Id = 21;
            bbdeclaracionproduccion.Name = "bbdeclaracionproduccion";
            bbdeclaracionproduccion.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            bbdeclaracionproduccion.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(bbdeclaracionproduccion_ItemClick);
            // bbMenuPrincipal
            bbMenuPrincipal.Caption = "Menú Principal";
            bbMenuPrincipal.Id = 22;
            bbMenuPrincipal.Name = "bbMenuPrincipal";
            bbMenuPrincipal.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            bbMenuPrincipal.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(bbMenuPrincipal_ItemClick);
            // bbdocumentos
            bbdocumentos.Caption = "Documentos Adjuntos";
            bbdocumentos.Id = 23;
            bbdocumentos.Name = "bbdocumentos";
            bbdocumentos.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            bbdocumentos.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(bbdocumentos_ItemClick);
            // bbexportarcontabilidad
            bbexportarcontabilidad.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
            bbexportarcontabilidad.DropDownControl = popupexportarmega;
            bbexportarcontabilidad.Caption = "Exportar Contabilidad";
            bbexportarcontabilidad.Id = 24;
            bbexportarcontabilidad.Name = "bbexportarcontabilidad";
            bbexportarcontabilidad.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            // bblotes
            bblotes.Caption = "Crear lotes";
            bblotes.Id = 25;
            bblotes.Name = "bblotes";
            bblotes.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            bblotes.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(bblotes_ItemClick);
            // bbImprimirTirilla
            bbImprimirTirilla.Caption = "Imprimir Tirilla";
            bbImprimirTirilla.Id = 26;
            bbImprimirTirilla.Name = "bbImprimirTirilla";
            bbImprimirTirilla.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            bbImprimirTirilla.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(bbImprimirTirilla_ItemClick);
            // ribbonPage2
            ribbonPage2.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] { rbpgMenuPrincipal, rbpgEdicion, rbpgNavegacion, rbpgBusqueda, rbpgImprimir, rbpgAccesosDirectos, rbpgAyuda, rbpgCerrar });
            ribbonPage2.Name = "ribbonPage2";
            ribbonPage2.Text = "Menú";
            // rbpgMenuPrincipal
            rbpgMenuPrincipal.ItemLinks.Add(bbMenuPrincipal);
            rbpgMenuPrincipal.Name = "rbpgMenuPrincipal";
            rbpgMenuPrincipal.ShowCaptionButton = false;
            rbpgMenuPrincipal.Text = "Menú";
            // rbpgEdicion
            rbpgEdicion.ItemLinks.Add(bbNuevo);
            rbpgEdicion.ItemLinks.Add(bbGuardar);
            rbpgEdicion.ItemLinks.Add(bbEditar);
            rbpgEdicion.ItemLinks.Add(bbCancelar);
            rbpgEdicion.ItemLinks.Add(bbAnular);
            rbpgEdicion.Name = "rbpgEdicion";
            rbpgEdicion.ShowCaptionButton = false;
            rbpgEdicion.Text = "Edición";
            // rbpgNavegacion
            rbpgNavegacion.ItemLinks.Add(bbPrimero);
            rbpgNavegacion.ItemLinks.Add(bbAnterior);
            rbpgNavegacion.ItemLinks.Add(bbSiguiente);
            rbpgNavegacion.ItemLinks.Add(bbUltimo);
            rbpgNavegacion.Name = "rbpgNavegacion";
            rbpgNavegacion.ShowCaptionButton = false;
            rbpgNavegacion.Text = "Navegación";
            // rbpgBusqueda
            rbpgBusqueda.ItemLinks.Add(bbBuscar);
            rbpgBusqueda.Name = "rbpgBusqueda";
            rbpgBusqueda.ShowCaptionButton = false;
            rbpgBusqueda.Text = "Búsqueda";
            // rbpgImprimir
            rbpgImprimir.ItemLinks.Add(bbimprimir);
            rbpgImprimir.ItemLinks.Add(bbImprimirTirilla);
            rbpgImprimir.ItemLinks.Add(bbdocumentoequivalente);
            rbpgImprimir.ItemLinks.Add(bbdeclaracionproduccion);
            rbpgImprimir.ItemLinks.Add(bbexportardetalle);
            rbpgImprimir.Name = "rbpgImprimir";
            rbpgImprimir.ShowCaptionButton = false;
            rbpgImprimir.Text = "Imprimir";
            // rbpgAccesosDirectos
            rbpgAccesosDirectos.ItemLinks.Add(bbSaldos);
            rbpgAccesosDirectos.ItemLinks.Add(bbdocumentosimportacion);
            rbpgAccesosDirectos.ItemLinks.Add(bbdocumentos);
            rbpgAccesosDirectos.ItemLinks.Add(bbexportarcontabilidad);
            rbpgAccesosDirectos.Name = "rbpgAccesosDirectos";
            rbpgAccesosDirectos.ShowCaptionButton = false;
            rbpgAccesosDirectos.Text = "Accesos Directos";
            // rbpgAyuda
            rbpgAyuda.ItemLinks.Add(bbAyuda);
            rbpgAyuda.Name = "rbpgAyuda";
            rbpgAyuda.ShowCaptionButton = false;
            rbpgAyuda.Text = "Ayuda";
            // rbpgCerrar
            rbpgCerrar.ItemLinks.Add(bbCerrar);
            rbpgCerrar.Name = "rbpgCerrar";
            rbpgCerrar.ShowCaptionButton = false;
            rbpgCerrar.Text = "Cerrar";
            // barManager1
            barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] { bar2 });
            barManager1.DockControls.Add(barDockControlTop);
            barManager1.DockControls.Add(barDockControlBottom);
            barManager1.DockControls.Add(barDockControlLeft);
            barManager1.DockControls.Add(barDockControlRight);
            barManager1.Form = this;
            barManager1.MaxItemId = 0;
            // bar2
            bar2.BarName = "Herramientas";
            bar2.DockCol = 0;
            bar2.DockRow = 0;
            bar2.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            bar2.Text = "Herramientas";
            // barDockControlTop
            barDockControlTop.CausesValidation = false;
            barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            barDockControlTop.Manager = barManager1;
            barDockControlTop.Name = "barDockControlTop";
            barDockControlTop.Size = new System.Drawing.Size(0, 0);
            // barDockControlBottom
            barDockControlBottom.CausesValidation = false;
            barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            barDockControlBottom.Manager = barManager1;
            barDockControlBottom.Name = "barDockControlBottom";
            barDockControlBottom.Size = new System.Drawing.Size(0, 0);
            // barDockControlLeft
            barDockControlLeft.CausesValidation = false;
            barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            barDockControlLeft.Manager = barManager1;
            barDockControlLeft.Name = "barDockControlLeft";
            barDockControlLeft.Size = new System.Drawing.Size(0, 0);
            // barDockControlRight
            barDockControlRight.CausesValidation = false;
            barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            barDockControlRight.Manager = barManager1;
            barDockControlRight.Name = "barDockControlRight";
            barDockControlRight.Size = new System.Drawing.Size(0, 0);
            // radialMenu1
            radialMenu1.Manager = barManager1;
            radialMenu1.Name = "radialMenu1";
            // popupLote
            popupLote.ItemLinks.Add(bblotes);
            popupLote.Name = "popupLote";
            popupLote.Ribbon = ribbon;
            // popupGridBusqueda
            popupGridBusqueda.Controls.Add(grdbusqueda);
            popupGridBusqueda.Name = "popupGridBusqueda";
            popupGridBusqueda.Ribbon = ribbon;
            popupGridBusqueda.Size = new System.Drawing.Size(640, 320);
            popupGridBusqueda.Visible = false;
            // grdbusqueda
            grdbusqueda.Dock = System.Windows.Forms.DockStyle.Fill;
            grdbusqueda.MainView = vwbusqueda;
            grdbusqueda.MenuManager = ribbon;
            grdbusqueda.Name = "grdbusqueda";
            grdbusqueda.Size = new System.Drawing.Size(640, 320);
            grdbusqueda.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { vwbusqueda });
            grdbusqueda.DoubleClick += new System.EventHandler(grdbusqueda_DoubleClick);
            // vwbusqueda
            vwbusqueda.GridControl = grdbusqueda;
            vwbusqueda.Name = "vwbusqueda";
            vwbusqueda.OptionsBehavior.Editable = false;
            vwbusqueda.OptionsBehavior.ReadOnly = true;
            vwbusqueda.OptionsView.ShowAutoFilterRow = true;
            vwbusqueda.OptionsView.ShowGroupPanel = false;
            vwbusqueda.ColumnFilterChanged += new System.EventHandler(vwbusqueda_ColumnFilterChanged);
            // popupGridRetencion
            popupGridRetencion.Controls.Add(grdRetencion);
            popupGridRetencion.Name = "popupGridRetencion";
            popupGridRetencion.Ribbon = ribbon;
            popupGridRetencion.Size = new System.Drawing.Size(520, 260);
            popupGridRetencion.Visible = false;
            // grdRetencion
            grdRetencion.Dock = System.Windows.Forms.DockStyle.Fill;
            grdRetencion.MainView = vwRetencion;
            grdRetencion.MenuManager = ribbon;
            grdRetencion.Name = "grdRetencion";
            grdRetencion.Size = new System.Drawing.Size(520, 260);
            grdRetencion.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { vwRetencion });
            grdRetencion.DoubleClick += new System.EventHandler(grdRetencion_DoubleClick);
            // vwRetencion
            vwRetencion.GridControl = grdRetencion;
            vwRetencion.Name = "vwRetencion";
            vwRetencion.OptionsBehavior.Editable = false;
            vwRetencion.OptionsBehavior.ReadOnly = true;
            vwRetencion.OptionsView.ShowAutoFilterRow = true;
            vwRetencion.OptionsView.ShowGroupPanel = false;
            // popdocumentosimportacion
            popdocumentosimportacion.Controls.Add(grddocumentosimportacion);
            popdocumentosimportacion.Name = "popdocumentosimportacion";
            popdocumentosimportacion.Ribbon = ribbon;
            popdocumentosimportacion.Size = new System.Drawing.Size(560, 260);
            popdocumentosimportacion.Visible = false;
            // grddocumentosimportacion
            grddocumentosimportacion.Dock = System.Windows.Forms.DockStyle.Fill;
            grddocumentosimportacion.MainView = vwdocumentosimportacion;
            grddocumentosimportacion.MenuManager = ribbon;
            grddocumentosimportacion.Name = "grddocumentosimportacion";
            grddocumentosimportacion.Size = new System.Drawing.Size(560, 260);
            grddocumentosimportacion.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { vwdocumentosimportacion });
            // vwdocumentosimportacion
            vwdocumentosimportacion.GridControl = grddocumentosimportacion;
            vwdocumentosimportacion.Name = "vwdocumentosimportacion";
            vwdocumentosimportacion.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.True;
            vwdocumentosimportacion.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.True;
            vwdocumentosimportacion.OptionsView.NewItemRowPosition = DevExpress.XtraGrid.Views.Grid.NewItemRowPosition.Bottom;
            vwdocumentosimportacion.OptionsView.ShowGroupPanel = false;
            // popdocumentos
            popdocumentos.Controls.Add(grddocumentosadjuntos);
            popdocumentos.Name = "popdocumentos";
            popdocumentos.Ribbon = ribbon;
            popdocumentos.Size = new System.Drawing.Size(560, 260);
            popdocumentos.Visible = false;
            // grddocumentosadjuntos
            grddocumentosadjuntos.Dock = System.Windows.Forms.DockStyle.Fill;
            grddocumentosadjuntos.MainView = vwdocumentosadjuntos;
            grddocumentosadjuntos.MenuManager = ribbon;
            grddocumentosadjuntos.Name = "grddocumentosadjuntos";
            grddocumentosadjuntos.Size = new System.Drawing.Size(560, 260);
            grddocumentosadjuntos.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { vwdocumentosadjuntos });
            // vwdocumentosadjuntos
            vwdocumentosadjuntos.GridControl = grddocumentosadjuntos;
            vwdocumentosadjuntos.Name = "vwdocumentosadjuntos";
            vwdocumentosadjuntos.OptionsView.ShowGroupPanel = false;
            // labelControl30
            labelControl30.Location = new System.Drawing.Point(10, 15);
            labelControl30.Name = "labelControl30";
            labelControl30.Text = "Fecha inicial";
            // dtmfechainicio
            dtmfechainicio.Location = new System.Drawing.Point(105, 12);
            dtmfechainicio.Name = "dtmfechainicio";
            dtmfechainicio.EditValue = null;
            dtmfechainicio.Size = new System.Drawing.Size(120, 20);
            // labelControl31
            labelControl31.Location = new System.Drawing.Point(10, 41);
            labelControl31.Name = "labelControl31";
            labelControl31.Text = "Fecha final";
            // dtmfechafin
            dtmfechafin.Location = new System.Drawing.Point(105, 38);
            dtmfechafin.Name = "dtmfechafin";
            dtmfechafin.EditValue = null;
            dtmfechafin.Size = new System.Drawing.Size(120, 20);
            // btnaceptarexportarmega
            btnaceptarexportarmega.Location = new System.Drawing.Point(10, 64);
            btnaceptarexportarmega.Name = "btnaceptarexportarmega";
            btnaceptarexportarmega.Text = "Aceptar";
            btnaceptarexportarmega.Size = new System.Drawing.Size(100, 23);
            btnaceptarexportarmega.Click += new System.EventHandler(btnaceptarexportarmega_Click);
            // popupexportarmega
            popupexportarmega.Controls.Add(labelControl30);
            popupexportarmega.Controls.Add(dtmfechainicio);
            popupexportarmega.Controls.Add(labelControl31);
            popupexportarmega.Controls.Add(dtmfechafin);
            popupexportarmega.Controls.Add(btnaceptarexportarmega);
            popupexportarmega.Location = new System.Drawing.Point(0, 0);
            popupexportarmega.Name = "popupexportarmega";
            popupexportarmega.Size = new System.Drawing.Size(260, 100);
            popupexportarmega.Text = "Exportar contabilidad";
            popupexportarmega.Ribbon = ribbon;
            popupexportarmega.Visible = false;
            // cmbConsecutivo
            cmbConsecutivo.Location = new System.Drawing.Point(8, 26);
            cmbConsecutivo.Name = "cmbConsecutivo";
            cmbConsecutivo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbConsecutivo.FormattingEnabled = true;
            cmbConsecutivo.Size = new System.Drawing.Size(200, 21);
            cmbConsecutivo.SelectionChangeCommitted += new System.EventHandler(cmbConsecutivo_SelectionChangeCommitted);
            // groupControl5
            groupControl5.Controls.Add(cmbConsecutivo);
            groupControl5.Location = new System.Drawing.Point(760, 8);
            groupControl5.Name = "groupControl5";
            groupControl5.Size = new System.Drawing.Size(220, 60);
            groupControl5.Text = "Consecutivo";
            // labelControl1
            labelControl1.Location = new System.Drawing.Point(10, 13);
            labelControl1.Name = "labelControl1";
            labelControl1.Text = "Número";
            // txtNumero
            txtNumero.Properties.ReadOnly = true;
            txtNumero.Location = new System.Drawing.Point(105, 10);
            txtNumero.Name = "txtNumero";
            txtNumero.Size = new System.Drawing.Size(130, 20);
            // labelControl2
            labelControl2.Location = new System.Drawing.Point(247, 13);
            labelControl2.Name = "labelControl2";
            labelControl2.Text = "Creación";
            // dtmFechaCreacion
            dtmFechaCreacion.Properties.ReadOnly = true;
            dtmFechaCreacion.Location = new System.Drawing.Point(342, 10);
            dtmFechaCreacion.Name = "dtmFechaCreacion";
            dtmFechaCreacion.EditValue = null;
            dtmFechaCreacion.Size = new System.Drawing.Size(130, 20);
            // chkAnulado
            chkAnulado.Properties.ReadOnly = true;
            chkAnulado.Location = new System.Drawing.Point(484, 10);
            chkAnulado.Name = "chkAnulado";
            chkAnulado.Properties.Caption = "Anulado";
            chkAnulado.Size = new System.Drawing.Size(90, 20);
            // labelControl5
            labelControl5.Location = new System.Drawing.Point(10, 39);
            labelControl5.Name = "labelControl5";
            labelControl5.Text = "Factura";
            // txtFactura
            txtFactura.Location = new System.Drawing.Point(105, 36);
            txtFactura.Name = "txtFactura";
            txtFactura.Size = new System.Drawing.Size(130, 20);
            // labelControl12
            labelControl12.Location = new System.Drawing.Point(247, 39);
            labelControl12.Name = "labelControl12";
            labelControl12.Text = "Fecha";
            // dtmfecha
            dtmfecha.Location = new System.Drawing.Point(342, 36);
            dtmfecha.Name = "dtmfecha";
            dtmfecha.EditValue = null;
            dtmfecha.Size = new System.Drawing.Size(130, 20);
            // labelControl9
            labelControl9.Location = new System.Drawing.Point(484, 39);
            labelControl9.Name = "labelControl9";
            labelControl9.Text = "Vence";
            // dtmFechaVencimiento
            dtmFechaVencimiento.Location = new System.Drawing.Point(579, 36);
            dtmFechaVencimiento.Name = "dtmFechaVencimiento";
            dtmFechaVencimiento.EditValue = null;
            dtmFechaVencimiento.Size = new System.Drawing.Size(130, 20);
            // labelControl20
            labelControl20.Location = new System.Drawing.Point(10, 65);
            labelControl20.Name = "labelControl20";
            labelControl20.Text = "Proveedor";
            // txtIdProveedor
            txtIdProveedor.Location = new System.Drawing.Point(105, 62);
            txtIdProveedor.Name = "txtIdProveedor";
            txtIdProveedor.Size = new System.Drawing.Size(130, 20);
            txtIdProveedor.KeyDown += new System.Windows.Forms.KeyEventHandler(txtIdProveedor_KeyDown);
            txtIdProveedor.Leave += new System.EventHandler(txtIdProveedor_Leave);
            // txtNombreProveedor
            txtNombreProveedor.Properties.ReadOnly = true;
            txtNombreProveedor.Location = new System.Drawing.Point(247, 62);
            txtNombreProveedor.Name = "txtNombreProveedor";
            txtNombreProveedor.Size = new System.Drawing.Size(300, 20);
            // btnActualizarProveedor
            btnActualizarProveedor.Location = new System.Drawing.Point(559, 62);
            btnActualizarProveedor.Name = "btnActualizarProveedor";
            btnActualizarProveedor.Text = "Actualizar";
            btnActualizarProveedor.Size = new System.Drawing.Size(90, 23);
            btnActualizarProveedor.Click += new System.EventHandler(btnActualizarProveedor_Click);
            // labelControl6
            labelControl6.Location = new System.Drawing.Point(10, 91);
            labelControl6.Name = "labelControl6";
            labelControl6.Text = "Bodega";
            // cmbIdBodega
            cmbIdBodega.Location = new System.Drawing.Point(105, 88);
            cmbIdBodega.Name = "cmbIdBodega";
            cmbIdBodega.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbIdBodega.FormattingEnabled = true;
            cmbIdBodega.Size = new System.Drawing.Size(200, 21);
            // labelControl3
            labelControl3.Location = new System.Drawing.Point(317, 91);
            labelControl3.Name = "labelControl3";
            labelControl3.Text = "Centro costo";
            // cmbCentroCostos
            cmbCentroCostos.Location = new System.Drawing.Point(412, 88);
            cmbCentroCostos.Name = "cmbCentroCostos";
            cmbCentroCostos.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbCentroCostos.FormattingEnabled = true;
            cmbCentroCostos.Size = new System.Drawing.Size(200, 21);
            // LabelControl4
            LabelControl4.Location = new System.Drawing.Point(10, 117);
            LabelControl4.Name = "LabelControl4";
            LabelControl4.Text = "Observaciones";
            // txtObservaciones
            txtObservaciones.Location = new System.Drawing.Point(105, 114);
            txtObservaciones.Name = "txtObservaciones";
            txtObservaciones.Size = new System.Drawing.Size(610, 44);
            // groupControl1
            groupControl1.Controls.Add(labelControl1);
            groupControl1.Controls.Add(txtNumero);
            groupControl1.Controls.Add(labelControl2);
            groupControl1.Controls.Add(dtmFechaCreacion);
            groupControl1.Controls.Add(chkAnulado);
            groupControl1.Controls.Add(labelControl5);
            groupControl1.Controls.Add(txtFactura);
            groupControl1.Controls.Add(labelControl12);
            groupControl1.Controls.Add(dtmfecha);
            groupControl1.Controls.Add(labelControl9);
            groupControl1.Controls.Add(dtmFechaVencimiento);
            groupControl1.Controls.Add(labelControl20);
            groupControl1.Controls.Add(txtIdProveedor);
            groupControl1.Controls.Add(txtNombreProveedor);
            groupControl1.Controls.Add(btnActualizarProveedor);
            groupControl1.Controls.Add(labelControl6);
            groupControl1.Controls.Add(cmbIdBodega);
            groupControl1.Controls.Add(labelControl3);
            groupControl1.Controls.Add(cmbCentroCostos);
            groupControl1.Controls.Add(LabelControl4);
            groupControl1.Controls.Add(txtObservaciones);
            groupControl1.Controls.Add(groupControl5);
            groupControl1.Dock = System.Windows.Forms.DockStyle.Top;
            groupControl1.Name = "groupControl1";
            groupControl1.ShowCaption = false;
            groupControl1.Text = "Compra";
            groupControl1.Size = new System.Drawing.Size(1100, 160);
            // labelControl21
            labelControl21.Location = new System.Drawing.Point(10, 29);
            labelControl21.Name = "labelControl21";
            labelControl21.Text = "Unidades";
            // txtTotalUnidad
            txtTotalUnidad.EditValue = "0";
            txtTotalUnidad.Properties.Mask.EditMask = "c2";
            txtTotalUnidad.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            txtTotalUnidad.Properties.Mask.UseMaskAsDisplayFormat = true;
            txtTotalUnidad.Properties.ReadOnly = true;
            txtTotalUnidad.Location = new System.Drawing.Point(105, 26);
            txtTotalUnidad.Name = "txtTotalUnidad";
            txtTotalUnidad.Size = new System.Drawing.Size(110, 20);
            // labelControl10
            labelControl10.Location = new System.Drawing.Point(227, 29);
            labelControl10.Name = "labelControl10";
            labelControl10.Text = "Subtotal";
            // txtTotalAntesDescuento
            txtTotalAntesDescuento.EditValue = "0";
            txtTotalAntesDescuento.Properties.Mask.EditMask = "c2";
            txtTotalAntesDescuento.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            txtTotalAntesDescuento.Properties.Mask.UseMaskAsDisplayFormat = true;
            txtTotalAntesDescuento.Properties.ReadOnly = true;
            txtTotalAntesDescuento.Location = new System.Drawing.Point(322, 26);
            txtTotalAntesDescuento.Name = "txtTotalAntesDescuento";
            txtTotalAntesDescuento.Size = new System.Drawing.Size(120, 20);
            // labelControl14
            labelControl14.Location = new System.Drawing.Point(454, 29);
            labelControl14.Name = "labelControl14";
            labelControl14.Text = "Descuento";
            // txtTotalDescuento
            txtTotalDescuento.EditValue = "0";
            txtTotalDescuento.Properties.Mask.EditMask = "c2";
            txtTotalDescuento.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            txtTotalDescuento.Properties.Mask.UseMaskAsDisplayFormat = true;
            txtTotalDescuento.Properties.ReadOnly = true;
            txtTotalDescuento.Location = new System.Drawing.Point(549, 26);
            txtTotalDescuento.Name = "txtTotalDescuento";
            txtTotalDescuento.Size = new System.Drawing.Size(110, 20);
            // labelControl11
            labelControl11.Location = new System.Drawing.Point(671, 29);
            labelControl11.Name = "labelControl11";
            labelControl11.Text = "IVA";
            // txtValorIVA
            txtValorIVA.EditValue = "0";
            txtValorIVA.Properties.Mask.EditMask = "c2";
            txtValorIVA.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            txtValorIVA.Properties.Mask.UseMaskAsDisplayFormat = true;
            txtValorIVA.Properties.ReadOnly = true;
            txtValorIVA.Location = new System.Drawing.Point(766, 26);
            txtValorIVA.Name = "txtValorIVA";
            txtValorIVA.Size = new System.Drawing.Size(110, 20);
            // labelControl13
            labelControl13.Location = new System.Drawing.Point(10, 55);
            labelControl13.Name = "labelControl13";
            labelControl13.Text = "Desc. global %";
            // txtporcdescuentoglobal
            txtporcdescuentoglobal.EditValue = "0";
            txtporcdescuentoglobal.Properties.Mask.EditMask = "n2";
            txtporcdescuentoglobal.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            txtporcdescuentoglobal.Properties.Mask.UseMaskAsDisplayFormat = true;
            txtporcdescuentoglobal.Location = new System.Drawing.Point(105, 52);
            txtporcdescuentoglobal.Name = "txtporcdescuentoglobal";
            txtporcdescuentoglobal.Size = new System.Drawing.Size(110, 20);
            txtporcdescuentoglobal.EditValueChanged += new System.EventHandler(txtporcdescuentoglobal_EditValueChanged);
            txtporcdescuentoglobal.KeyDown += new System.Windows.Forms.KeyEventHandler(txtporcdescuentoglobal_KeyDown);
            // labelControl22
            labelControl22.Location = new System.Drawing.Point(227, 55);
            labelControl22.Name = "labelControl22";
            labelControl22.Text = "Desc. global $";
            // txtvalordescuentoglobal
            txtvalordescuentoglobal.EditValue = "0";
            txtvalordescuentoglobal.Properties.Mask.EditMask = "n2";
            txtvalordescuentoglobal.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            txtvalordescuentoglobal.Properties.Mask.UseMaskAsDisplayFormat = true;
            txtvalordescuentoglobal.Location = new System.Drawing.Point(322, 52);
            txtvalordescuentoglobal.Name = "txtvalordescuentoglobal";
            txtvalordescuentoglobal.Size = new System.Drawing.Size(120, 20);
            txtvalordescuentoglobal.Leave += new System.EventHandler(txtvalordescuentoglobal_Leave);
            txtvalordescuentoglobal.KeyDown += new System.Windows.Forms.KeyEventHandler(txtvalordescuentoglobal_KeyDown);
            // labelControl29
            labelControl29.Location = new System.Drawing.Point(454, 55);
            labelControl29.Name = "labelControl29";
            labelControl29.Text = "Flete";
            // txttotalflete
            txttotalflete.EditValue = "0";
            txttotalflete.Properties.Mask.EditMask = "n2";
            txttotalflete.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            txttotalflete.Properties.Mask.UseMaskAsDisplayFormat = true;
            txttotalflete.Location = new System.Drawing.Point(549, 52);
            txttotalflete.Name = "txttotalflete";
            txttotalflete.Size = new System.Drawing.Size(110, 20);
            txttotalflete.Leave += new System.EventHandler(txttotalflete_Leave);
            // labelControl19
            labelControl19.Location = new System.Drawing.Point(671, 55);
            labelControl19.Name = "labelControl19";
            labelControl19.Text = "IPC";
            // txtTotalIPC
            txtTotalIPC.EditValue = "0";
            txtTotalIPC.Properties.Mask.EditMask = "c2";
            txtTotalIPC.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            txtTotalIPC.Properties.Mask.UseMaskAsDisplayFormat = true;
            txtTotalIPC.Properties.ReadOnly = true;
            txtTotalIPC.Location = new System.Drawing.Point(766, 52);
            txtTotalIPC.Name = "txtTotalIPC";
            txtTotalIPC.Size = new System.Drawing.Size(110, 20);
            // dropDBRetencion
            dropDBRetencion.Location = new System.Drawing.Point(10, 78);
            dropDBRetencion.Name = "dropDBRetencion";
            dropDBRetencion.Text = "Retención";
            dropDBRetencion.Size = new System.Drawing.Size(95, 23);
            // txtCodigoRetencion
            txtCodigoRetencion.Properties.ReadOnly = true;
            txtCodigoRetencion.Location = new System.Drawing.Point(117, 78);
            txtCodigoRetencion.Name = "txtCodigoRetencion";
            txtCodigoRetencion.Size = new System.Drawing.Size(60, 20);
            // txtDescripcionRetencion
            txtDescripcionRetencion.Properties.ReadOnly = true;
            txtDescripcionRetencion.Location = new System.Drawing.Point(189, 78);
            txtDescripcionRetencion.Name = "txtDescripcionRetencion";
            txtDescripcionRetencion.Size = new System.Drawing.Size(190, 20);
            // txtPorcentajeRetencion
            txtPorcentajeRetencion.EditValue = "0";
            txtPorcentajeRetencion.Properties.Mask.EditMask = "c2";
            txtPorcentajeRetencion.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            txtPorcentajeRetencion.Properties.Mask.UseMaskAsDisplayFormat = true;
            txtPorcentajeRetencion.Properties.ReadOnly = true;
            txtPorcentajeRetencion.Location = new System.Drawing.Point(391, 78);
            txtPorcentajeRetencion.Name = "txtPorcentajeRetencion";
            txtPorcentajeRetencion.Size = new System.Drawing.Size(60, 20);
            // labelControl7
            labelControl7.Location = new System.Drawing.Point(463, 81);
            labelControl7.Name = "labelControl7";
            labelControl7.Text = "Retefuente";
            // txtTotalRetencion
            txtTotalRetencion.EditValue = "0";
            txtTotalRetencion.Properties.Mask.EditMask = "c2";
            txtTotalRetencion.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            txtTotalRetencion.Properties.Mask.UseMaskAsDisplayFormat = true;
            txtTotalRetencion.Properties.ReadOnly = true;
            txtTotalRetencion.Location = new System.Drawing.Point(558, 78);
            txtTotalRetencion.Name = "txtTotalRetencion";
            txtTotalRetencion.Size = new System.Drawing.Size(110, 20);
            // labelControl26
            labelControl26.Location = new System.Drawing.Point(680, 81);
            labelControl26.Name = "labelControl26";
            labelControl26.Text = "ICUI";
            // txtTotalICUI
            txtTotalICUI.EditValue = "0";
            txtTotalICUI.Properties.Mask.EditMask = "c2";
            txtTotalICUI.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            txtTotalICUI.Properties.Mask.UseMaskAsDisplayFormat = true;
            txtTotalICUI.Properties.ReadOnly = true;
            txtTotalICUI.Location = new System.Drawing.Point(775, 78);
            txtTotalICUI.Name = "txtTotalICUI";
            txtTotalICUI.Size = new System.Drawing.Size(110, 20);
            // chkcalculareteiva
            chkcalculareteiva.Location = new System.Drawing.Point(10, 104);
            chkcalculareteiva.Name = "chkcalculareteiva";
            chkcalculareteiva.Properties.Caption = "Calcula ReteIVA";
            chkcalculareteiva.Size = new System.Drawing.Size(120, 20);
            chkcalculareteiva.CheckedChanged += new System.EventHandler(chkcalculareteiva_CheckedChanged);
            // labelControl24
            labelControl24.Location = new System.Drawing.Point(142, 107);
            labelControl24.Name = "labelControl24";
            labelControl24.Text = "ReteIVA";
            // txtTotalReteIVA
            txtTotalReteIVA.EditValue = "0";
            txtTotalReteIVA.Properties.Mask.EditMask = "c2";
            txtTotalReteIVA.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            txtTotalReteIVA.Properties.Mask.UseMaskAsDisplayFormat = true;
            txtTotalReteIVA.Properties.ReadOnly = true;
            txtTotalReteIVA.Location = new System.Drawing.Point(237, 104);
            txtTotalReteIVA.Name = "txtTotalReteIVA";
            txtTotalReteIVA.Size = new System.Drawing.Size(110, 20);
            // chkcalculareteica
            chkcalculareteica.Location = new System.Drawing.Point(359, 104);
            chkcalculareteica.Name = "chkcalculareteica";
            chkcalculareteica.Properties.Caption = "Calcula ReteICA";
            chkcalculareteica.Size = new System.Drawing.Size(120, 20);
            chkcalculareteica.CheckedChanged += new System.EventHandler(chkcalculareteica_CheckedChanged);
            // labelControl23
            labelControl23.Location = new System.Drawing.Point(491, 107);
            labelControl23.Name = "labelControl23";
            labelControl23.Text = "ReteICA";
            // txtTotalReteICA
            txtTotalReteICA.EditValue = "0";
            txtTotalReteICA.Properties.Mask.EditMask = "c2";
            txtTotalReteICA.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            txtTotalReteICA.Properties.Mask.UseMaskAsDisplayFormat = true;
            txtTotalReteICA.Properties.ReadOnly = true;
            txtTotalReteICA.Location = new System.Drawing.Point(586, 104);
            txtTotalReteICA.Name = "txtTotalReteICA";
            txtTotalReteICA.Size = new System.Drawing.Size(110, 20);
            // labelControl25
            labelControl25.Location = new System.Drawing.Point(708, 107);
            labelControl25.Name = "labelControl25";
            labelControl25.Text = "IBUA";
            // txtTotalIBUA
            txtTotalIBUA.EditValue = "0";
            txtTotalIBUA.Properties.Mask.EditMask = "c2";
            txtTotalIBUA.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            txtTotalIBUA.Properties.Mask.UseMaskAsDisplayFormat = true;
            txtTotalIBUA.Properties.ReadOnly = true;
            txtTotalIBUA.Location = new System.Drawing.Point(803, 104);
            txtTotalIBUA.Name = "txtTotalIBUA";
            txtTotalIBUA.Size = new System.Drawing.Size(110, 20);
            // labelControl8
            labelControl8.Location = new System.Drawing.Point(10, 133);
            labelControl8.Name = "labelControl8";
            labelControl8.Text = "Total";
            // txtTotalFactura
            txtTotalFactura.EditValue = "0";
            txtTotalFactura.Properties.Mask.EditMask = "c2";
            txtTotalFactura.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            txtTotalFactura.Properties.Mask.UseMaskAsDisplayFormat = true;
            txtTotalFactura.Properties.ReadOnly = true;
            txtTotalFactura.Location = new System.Drawing.Point(105, 130);
            txtTotalFactura.Name = "txtTotalFactura";
            txtTotalFactura.Size = new System.Drawing.Size(140, 20);
            // dropDBRetencion
            dropDBRetencion.DropDownControl = popupGridRetencion;
            // groupControl7
            groupControl7.Controls.Add(labelControl21);
            groupControl7.Controls.Add(txtTotalUnidad);
            groupControl7.Controls.Add(labelControl10);
            groupControl7.Controls.Add(txtTotalAntesDescuento);
            groupControl7.Controls.Add(labelControl14);
            groupControl7.Controls.Add(txtTotalDescuento);
            groupControl7.Controls.Add(labelControl11);
            groupControl7.Controls.Add(txtValorIVA);
            groupControl7.Controls.Add(labelControl13);
            groupControl7.Controls.Add(txtporcdescuentoglobal);
            groupControl7.Controls.Add(labelControl22);
            groupControl7.Controls.Add(txtvalordescuentoglobal);
            groupControl7.Controls.Add(labelControl29);
            groupControl7.Controls.Add(txttotalflete);
            groupControl7.Controls.Add(labelControl19);
            groupControl7.Controls.Add(txtTotalIPC);
            groupControl7.Controls.Add(dropDBRetencion);
            groupControl7.Controls.Add(txtCodigoRetencion);
            groupControl7.Controls.Add(txtDescripcionRetencion);
            groupControl7.Controls.Add(txtPorcentajeRetencion);
            groupControl7.Controls.Add(labelControl7);
            groupControl7.Controls.Add(txtTotalRetencion);
            groupControl7.Controls.Add(labelControl26);
            groupControl7.Controls.Add(txtTotalICUI);
            groupControl7.Controls.Add(chkcalculareteiva);
            groupControl7.Controls.Add(labelControl24);
            groupControl7.Controls.Add(txtTotalReteIVA);
            groupControl7.Controls.Add(chkcalculareteica);
            groupControl7.Controls.Add(labelControl23);
            groupControl7.Controls.Add(txtTotalReteICA);
            groupControl7.Controls.Add(labelControl25);
            groupControl7.Controls.Add(txtTotalIBUA);
            groupControl7.Controls.Add(labelControl8);
            groupControl7.Controls.Add(txtTotalFactura);
            groupControl7.Dock = System.Windows.Forms.DockStyle.Bottom;
            groupControl7.Name = "groupControl7";
            groupControl7.Text = "Totales";
            groupControl7.Size = new System.Drawing.Size(1100, 165);
            // grdDetalle
            grdDetalle.Dock = System.Windows.Forms.DockStyle.Fill;
            grdDetalle.MainView = vwDetalle;
            grdDetalle.MenuManager = ribbon;
            grdDetalle.Name = "grdDetalle";
            grdDetalle.Size = new System.Drawing.Size(1100, 245);
            grdDetalle.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { vwDetalle });
            grdDetalle.KeyDown += new System.Windows.Forms.KeyEventHandler(grdDetalle_KeyDown);
            // vwDetalle
            vwDetalle.GridControl = grdDetalle;
            vwDetalle.Name = "vwDetalle";
            vwDetalle.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.True;
            vwDetalle.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.True;
            vwDetalle.OptionsView.NewItemRowPosition = DevExpress.XtraGrid.Views.Grid.NewItemRowPosition.Bottom;
            vwDetalle.OptionsView.ShowGroupPanel = false;
            vwDetalle.ValidateRow += new DevExpress.XtraGrid.Views.Base.ValidateRowEventHandler(vwDetalle_ValidateRow);
            vwDetalle.InitNewRow += new DevExpress.XtraGrid.Views.Grid.InitNewRowEventHandler(vwDetalle_InitNewRow);
            vwDetalle.KeyDown += new System.Windows.Forms.KeyEventHandler(vwDetalle_KeyDown);
            vwDetalle.CellValueChanging += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(vwDetalle_CellValueChanging);
            vwDetalle.CustomRowCellEdit += new DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventHandler(vwDetalle_CustomRowCellEdit);
            vwDetalle.PopupMenuShowing += new DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventHandler(vwDetalle_PopupMenuShowing);
            vwDetalle.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(vwMateriales_CellValueChanged);
            // layoutControl1
            layoutControl1.Controls.Add(grdDetalle);
            layoutControl1.Controls.Add(groupControl7);
            layoutControl1.Controls.Add(groupControl1);
            layoutControl1.Controls.Add(popupGridBusqueda);
            layoutControl1.Controls.Add(popupGridRetencion);
            layoutControl1.Controls.Add(popdocumentosimportacion);
            layoutControl1.Controls.Add(popdocumentos);
            layoutControl1.Controls.Add(popupexportarmega);
            layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            layoutControl1.Location = new System.Drawing.Point(0, 102);
            layoutControl1.Name = "layoutControl1";
            layoutControl1.Root = layoutControlGroup1;
            layoutControl1.Size = new System.Drawing.Size(1100, 598);
            layoutControl1.Text = "layoutControl1";
            // layoutControlGroup1
            layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            layoutControlGroup1.GroupBordersVisible = false;
            layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { layoutControlItem2, layoutControlItem3, layoutControlItem1 });
            layoutControlGroup1.Name = "Root";
            layoutControlGroup1.TextVisible = false;
            // layoutControlItem2
            layoutControlItem2.Control = grdDetalle;
            layoutControlItem2.Name = "layoutControlItem2";
            layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItem2.TextVisible = false;
            // layoutControlItem3
            layoutControlItem3.Control = groupControl7;
            layoutControlItem3.Name = "layoutControlItem3";
            layoutControlItem3.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItem3.TextVisible = false;
            // layoutControlItem1
            layoutControlItem1.Control = groupControl1;
            layoutControlItem1.Name = "layoutControlItem1";
            layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItem1.TextVisible = false;
            // layoutControlGroup2
            layoutControlGroup2.Name = "layoutControlGroup2";
            // layoutControlGroup3
            layoutControlGroup3.Name = "layoutControlGroup3";
            // layoutControlItem4
            layoutControlItem4.Name = "layoutControlItem4";
            // layoutControlItem5
            layoutControlItem5.Name = "layoutControlItem5";
            // splitterItem1
            splitterItem1.Name = "splitterItem1";
            // labelControl15
            labelControl15.Name = "labelControl15";
            labelControl15.Visible = false;
            // labelControl18
            labelControl18.Name = "labelControl18";
            labelControl18.Visible = false;
            // labelControl17
            labelControl17.Name = "labelControl17";
            labelControl17.Visible = false;
            // labelControl16
            labelControl16.Name = "labelControl16";
            labelControl16.Visible = false;
            // drarolorComprasMercancia
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(1100, 700);
            Controls.Add(layoutControl1);
            Controls.Add(ribbon);
            Controls.Add(barDockControlLeft);
            Controls.Add(barDockControlRight);
            Controls.Add(barDockControlBottom);
            Controls.Add(barDockControlTop);
            KeyPreview = true;
            Name = "drarolorComprasMercancia";
            Ribbon = ribbon;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = "Compras de Mercancía";
            KeyDown += new System.Windows.Forms.KeyEventHandler(drarolorComprasMercancia_KeyDown);
            Load += new System.EventHandler(drarolorComprasMercancia_Load);
            ((System.ComponentModel.ISupportInitialize)(txtTotalIBUA.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(txtTotalICUI.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(txtTotalIPC.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dtmfechainicio.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dtmfechafin.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(chkcalculareteica.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(txttotalflete.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(chkcalculareteiva.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(txtTotalReteIVA.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(txtTotalReteICA.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(txtporcdescuentoglobal.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(txtvalordescuentoglobal.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(txtCodigoRetencion.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(txtTotalRetencion.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(txtPorcentajeRetencion.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(txtDescripcionRetencion.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(txtTotalDescuento.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(txtIdProveedor.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(txtNombreProveedor.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(txtTotalUnidad.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(txtTotalAntesDescuento.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(txtValorIVA.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(txtTotalFactura.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dtmfecha.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dtmFechaVencimiento.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(txtFactura.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(txtNumero.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dtmFechaCreacion.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(txtObservaciones.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(chkAnulado.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(popupLote)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(popupexportarmega)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(vwdocumentosadjuntos)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(grddocumentosadjuntos)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(popdocumentos)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(radialMenu1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(vwdocumentosimportacion)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(grddocumentosimportacion)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(popdocumentosimportacion)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(vwRetencion)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(grdRetencion)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(popupGridRetencion)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(vwbusqueda)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(grdbusqueda)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(popupGridBusqueda)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(groupControl5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(groupControl7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(grdDetalle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(splitterItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(groupControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(vwDetalle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlGroup3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlGroup2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(ribbon)).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
