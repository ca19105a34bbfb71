namespace SELRAZO.Formularios
{
    partial class drarolorCausacionGastos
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
            groupControl1 = new DevExpress.XtraEditors.GroupControl();
            labelControl5 = new DevExpress.XtraEditors.LabelControl();
            dtmFechaCreacion = new DevExpress.XtraEditors.DateEdit();
            txtNombreProveedor = new DevExpress.XtraEditors.TextEdit();
            txtIdProveedor = new DevExpress.XtraEditors.TextEdit();
            labelControl6 = new DevExpress.XtraEditors.LabelControl();
            chkAnulado = new DevExpress.XtraEditors.CheckEdit();
            txtNumero = new DevExpress.XtraEditors.TextEdit();
            labelControl1 = new DevExpress.XtraEditors.LabelControl();
            layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            grdDetalle = new DevExpress.XtraGrid.GridControl();
            vwDetalle = new DevExpress.XtraGrid.Views.Grid.GridView();
            layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            splitterItem1 = new DevExpress.XtraLayout.SplitterItem();
            txtObservaciones = new DevExpress.XtraEditors.MemoEdit();
            labelControl2 = new DevExpress.XtraEditors.LabelControl();
            rbpgImpresion = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            grdbusqueda = new DevExpress.XtraGrid.GridControl();
            vwbusqueda = new DevExpress.XtraGrid.Views.Grid.GridView();
            labelControl12 = new DevExpress.XtraEditors.LabelControl();
            dtmFechaVencimiento = new DevExpress.XtraEditors.DateEdit();
            txtFactura = new DevExpress.XtraEditors.TextEdit();
            labelControl3 = new DevExpress.XtraEditors.LabelControl();
            txtNombreProveedorGrid = new DevExpress.XtraEditors.TextEdit();
            txtIdProveedorgrid = new DevExpress.XtraEditors.TextEdit();
            groupControl8 = new DevExpress.XtraEditors.GroupControl();
            cmbConsecutivo = new System.Windows.Forms.ComboBox();
            labelControl13 = new DevExpress.XtraEditors.LabelControl();
            rbpgAyuda = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            bbImprimir = new DevExpress.XtraBars.BarButtonItem();
            bbAyuda = new DevExpress.XtraBars.BarButtonItem();
            txtCuenta = new DevExpress.XtraEditors.TextEdit();
            labelControl10 = new DevExpress.XtraEditors.LabelControl();
            bbCerrar = new DevExpress.XtraBars.BarButtonItem();
            rbpgCerrar = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            btnActualizarProveedor = new DevExpress.XtraEditors.SimpleButton();
            bbBuscar = new DevExpress.XtraBars.BarButtonItem();
            rbpgBusqueda = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            popupGridBusqueda = new DevExpress.XtraBars.PopupControlContainer(components);
            txtCodigoRetencion = new DevExpress.XtraEditors.TextEdit();
            dropDBRetencion = new DevExpress.XtraEditors.DropDownButton();
            txtPorcentajeRetencion = new DevExpress.XtraEditors.TextEdit();
            labelControl23 = new DevExpress.XtraEditors.LabelControl();
            txtDescripcionRetencion = new DevExpress.XtraEditors.TextEdit();
            popupGridRetencion = new DevExpress.XtraBars.PopupControlContainer(components);
            grdRetencion = new DevExpress.XtraGrid.GridControl();
            vwRetencion = new DevExpress.XtraGrid.Views.Grid.GridView();
            groupControl7 = new DevExpress.XtraEditors.GroupControl();
            chkcalculareteiva = new DevExpress.XtraEditors.CheckEdit();
            popgridretencionfletes = new DevExpress.XtraBars.PopupControlContainer(components);
            grdretencionfletes = new DevExpress.XtraGrid.GridControl();
            vwretencionfletes = new DevExpress.XtraGrid.Views.Grid.GridView();
            labelControl24 = new DevExpress.XtraEditors.LabelControl();
            txtTotalReteIVA = new DevExpress.XtraEditors.TextEdit();
            labelControl22 = new DevExpress.XtraEditors.LabelControl();
            txtTotalReteICA = new DevExpress.XtraEditors.TextEdit();
            labelControl8 = new DevExpress.XtraEditors.LabelControl();
            txtTotalRetencion = new DevExpress.XtraEditors.TextEdit();
            labelControl21 = new DevExpress.XtraEditors.LabelControl();
            txtTotalDescuento = new DevExpress.XtraEditors.TextEdit();
            txtTotalFactura = new DevExpress.XtraEditors.TextEdit();
            labelControl14 = new DevExpress.XtraEditors.LabelControl();
            txtValorIVA = new DevExpress.XtraEditors.TextEdit();
            labelControl15 = new DevExpress.XtraEditors.LabelControl();
            txtTotalAntesDescuento = new DevExpress.XtraEditors.TextEdit();
            labelControl16 = new DevExpress.XtraEditors.LabelControl();
            bbcargarplantilla = new DevExpress.XtraBars.BarButtonItem();
            bbcrearplantilla = new DevExpress.XtraBars.BarButtonItem();
            rbpgplantillas = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            labelControl4 = new DevExpress.XtraEditors.LabelControl();
            txtTotalOtrasRetenciones = new DevExpress.XtraEditors.TextEdit();
            labelControl9 = new DevExpress.XtraEditors.LabelControl();
            labelControl7 = new DevExpress.XtraEditors.LabelControl();
            labelControl11 = new DevExpress.XtraEditors.LabelControl();
            cmbCentroCosto = new DevExpress.XtraEditors.GridLookUpEdit();
            gridLookUpEdit1View = new DevExpress.XtraGrid.Views.Grid.GridView();
            labelControl18 = new DevExpress.XtraEditors.LabelControl();
            dtmfecha = new DevExpress.XtraEditors.DateEdit();
            txtusuario = new DevExpress.XtraEditors.TextEdit();
            labelControl19 = new DevExpress.XtraEditors.LabelControl();
            bbMenuPrincipal = new DevExpress.XtraBars.BarButtonItem();
            rbpgMenuPrincipal = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            radialMenu1 = new DevExpress.XtraBars.Ribbon.RadialMenu(components);
            barManager1 = new DevExpress.XtraBars.BarManager(components);
            barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            bar2 = new DevExpress.XtraBars.Bar();
            bbexportarcontabilidad = new DevExpress.XtraBars.BarButtonItem();
            popupexportarmega = new DevExpress.XtraBars.PopupControlContainer(components);
            dtmfechafin = new DevExpress.XtraEditors.DateEdit();
            labelControl25 = new DevExpress.XtraEditors.LabelControl();
            dtmfechainicio = new DevExpress.XtraEditors.DateEdit();
            btnaceptarexportarmega = new DevExpress.XtraEditors.SimpleButton();
            labelControl17 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(ribbon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(groupControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(grdDetalle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(vwDetalle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(splitterItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(grdbusqueda)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(vwbusqueda)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(groupControl8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(popupGridBusqueda)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(popupGridRetencion)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(grdRetencion)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(vwRetencion)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(groupControl7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(popgridretencionfletes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(grdretencionfletes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(vwretencionfletes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(gridLookUpEdit1View)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(radialMenu1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(popupexportarmega)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dtmFechaCreacion.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtNombreProveedor.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtIdProveedor.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(chkAnulado.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtNumero.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtObservaciones.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dtmFechaVencimiento.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtFactura.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtNombreProveedorGrid.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtIdProveedorgrid.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtCuenta.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtCodigoRetencion.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtPorcentajeRetencion.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtDescripcionRetencion.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(chkcalculareteiva.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtTotalReteIVA.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtTotalReteICA.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtTotalRetencion.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtTotalDescuento.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtTotalFactura.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtValorIVA.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtTotalAntesDescuento.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtTotalOtrasRetenciones.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(cmbCentroCosto.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dtmfecha.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtusuario.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dtmfechafin.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dtmfechainicio.Properties)).BeginInit();
            SuspendLayout();
            // ribbon
            ribbon.ExpandCollapseItem.Id = 0;
            ribbon.Items.AddRange(new DevExpress.XtraBars.BarItem[] { ribbon.ExpandCollapseItem, bbPrimero, bbAnterior, bbNuevo, bbGuardar, bbAnular, bbSiguiente, bbUltimo, bbEditar, bbCancelar, bbAdicionarMaterial, bbEditarMaterial, bbQuitarMaterial, bbImprimir, bbAyuda, bbCerrar, bbBuscar, bbcargarplantilla, bbcrearplantilla, bbMenuPrincipal, bbexportarcontabilidad });
            ribbon.Location = new System.Drawing.Point(0, 0);
            ribbon.MaxItemId = 21;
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
            // bbAnterior
            bbAnterior.Caption = "Registro Anterior";
            bbAnterior.Id = 2;
            bbAnterior.Name = "bbAnterior";
            bbAnterior.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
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
            // bbSiguiente
            bbSiguiente.Caption = "Registro Siguiente";
            bbSiguiente.Id = 6;
            bbSiguiente.Name = "bbSiguiente";
            bbSiguiente.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            // bbUltimo
            bbUltimo.Caption = "Último Registro";
            bbUltimo.Id = 7;
            bbUltimo.Name = "bbUltimo";
            bbUltimo.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            // bbEditar
            bbEditar.Caption = "Editar";
            bbEditar.Id = 8;
            bbEditar.Name = "bbEditar";
            bbEditar.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            // bbCancelar
            bbCancelar.Caption = "Cancelar";
            bbCancelar.Id = 9;
            bbCancelar.Name = "bbCancelar";
            bbCancelar.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            // bbAdicionarMaterial
            bbAdicionarMaterial.Caption = "Adicionar";
            bbAdicionarMaterial.Id = 10;
            bbAdicionarMaterial.Name = "bbAdicionarMaterial";
            bbAdicionarMaterial.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            // bbEditarMaterial
            bbEditarMaterial.Caption = "Editar Línea";
            bbEditarMaterial.Id = 11;
            bbEditarMaterial.Name = "bbEditarMaterial";
            bbEditarMaterial.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            // bbQuitarMaterial
            bbQuitarMaterial.Caption = "Quitar";
            bbQuitarMaterial.Id = 12;
            bbQuitarMaterial.Name = "bbQuitarMaterial";
            bbQuitarMaterial.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            // bbImprimir
            bbImprimir.Caption = "Imprimir";
            bbImprimir.Id = 13;
            bbImprimir.Name = "bbImprimir";
            bbImprimir.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            bbImprimir.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(bbImprimir_ItemClick);
            // bbAyuda
            bbAyuda.Caption = "Ayuda";
            bbAyuda.Id = 14;
            bbAyuda.Name = "bbAyuda";
            bbAyuda.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            bbAyuda.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(bbAyuda_ItemClick);
            // bbCerrar
            bbCerrar.Caption = "Cerrar";
            bbCerrar.Id = 15;
            bbCerrar.Name = "bbCerrar";
            bbCerrar.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            bbCerrar.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(bbCerrar_ItemClick);
            // bbBuscar
            bbBuscar.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
            bbBuscar.DropDownControl = popupGridBusqueda;
            bbBuscar.Caption = "Buscar";
            bbBuscar.Id = 16;
            bbBuscar.Name = "bbBuscar";
            bbBuscar.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            // bbcargarplantilla
            bbcargarplantilla.Caption = "Cargar Plantilla";
            bbcargarplantilla.Id = 17;
            bbcargarplantilla.Name = "bbcargarplantilla";
            bbcargarplantilla.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            bbcargarplantilla.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(bbcargarplantilla_ItemClick);
            // bbcrearplantilla
            bbcrearplantilla.Caption = "Crear Plantilla";
            bbcrearplantilla.Id = 18;
            bbcrearplantilla.Name = "bbcrearplantilla";
            bbcrearplantilla.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            bbcrearplantilla.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(bbcrearplantilla_ItemClick);
            // bbMenuPrincipal
            bbMenuPrincipal.Caption = "Menú Principal";
            bbMenuPrincipal.Id = 19;
            bbMenuPrincipal.Name = "bbMenuPrincipal";
            bbMenuPrincipal.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            bbMenuPrincipal.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(bbMenuPrincipal_ItemClick);
            // bbexportarcontabilidad
            bbexportarcontabilidad.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
            bbexportarcontabilidad.DropDownControl = popupexportarmega;
            bbexportarcontabilidad.Caption = "Exportar Contabilidad";
            bbexportarcontabilidad.Id = 20;
            bbexportarcontabilidad.Name = "bbexportarcontabilidad";
            bbexportarcontabilidad.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            // ribbonPage2
            ribbonPage2.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] { rbpgMenuPrincipal, rbpgEdicion, rbpgNavegacion, rbpgBusqueda, rbpgImpresion, rbpgplantillas, rbpgAyuda, rbpgCerrar });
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
            // rbpgImpresion
            rbpgImpresion.ItemLinks.Add(bbImprimir);
            rbpgImpresion.ItemLinks.Add(bbexportarcontabilidad);
            rbpgImpresion.Name = "rbpgImpresion";
            rbpgImpresion.ShowCaptionButton = false;
            rbpgImpresion.Text = "Imprimir";
            // rbpgplantillas
            rbpgplantillas.ItemLinks.Add(bbcrearplantilla);
            rbpgplantillas.ItemLinks.Add(bbcargarplantilla);
            rbpgplantillas.Name = "rbpgplantillas";
            rbpgplantillas.ShowCaptionButton = false;
            rbpgplantillas.Text = "Plantillas";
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
            // vwbusqueda
            vwbusqueda.GridControl = grdbusqueda;
            vwbusqueda.Name = "vwbusqueda";
            vwbusqueda.OptionsBehavior.Editable = false;
            vwbusqueda.OptionsBehavior.ReadOnly = true;
            vwbusqueda.OptionsView.ShowAutoFilterRow = true;
            vwbusqueda.OptionsView.ShowGroupPanel = false;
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
            // popgridretencionfletes
            popgridretencionfletes.Controls.Add(grdretencionfletes);
            popgridretencionfletes.Name = "popgridretencionfletes";
            popgridretencionfletes.Ribbon = ribbon;
            popgridretencionfletes.Size = new System.Drawing.Size(520, 260);
            popgridretencionfletes.Visible = false;
            // grdretencionfletes
            grdretencionfletes.Dock = System.Windows.Forms.DockStyle.Fill;
            grdretencionfletes.MainView = vwretencionfletes;
            grdretencionfletes.MenuManager = ribbon;
            grdretencionfletes.Name = "grdretencionfletes";
            grdretencionfletes.Size = new System.Drawing.Size(520, 260);
            grdretencionfletes.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { vwretencionfletes });
            // vwretencionfletes
            vwretencionfletes.GridControl = grdretencionfletes;
            vwretencionfletes.Name = "vwretencionfletes";
            vwretencionfletes.OptionsBehavior.Editable = false;
            vwretencionfletes.OptionsBehavior.ReadOnly = true;
            vwretencionfletes.OptionsView.ShowGroupPanel = false;
            // labelControl25
            labelControl25.Location = new System.Drawing.Point(10, 15);
            labelControl25.Name = "labelControl25";
            labelControl25.Text = "Fecha inicial";
            // dtmfechainicio
            dtmfechainicio.Location = new System.Drawing.Point(105, 12);
            dtmfechainicio.Name = "dtmfechainicio";
            dtmfechainicio.EditValue = null;
            dtmfechainicio.Size = new System.Drawing.Size(120, 20);
            // labelControl17
            labelControl17.Location = new System.Drawing.Point(10, 41);
            labelControl17.Name = "labelControl17";
            labelControl17.Text = "Fecha final";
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
            popupexportarmega.Controls.Add(labelControl25);
            popupexportarmega.Controls.Add(dtmfechainicio);
            popupexportarmega.Controls.Add(labelControl17);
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
            // groupControl8
            groupControl8.Controls.Add(cmbConsecutivo);
            groupControl8.Location = new System.Drawing.Point(760, 8);
            groupControl8.Name = "groupControl8";
            groupControl8.Size = new System.Drawing.Size(220, 60);
            groupControl8.Text = "Consecutivo";
            // labelControl1
            labelControl1.Location = new System.Drawing.Point(10, 13);
            labelControl1.Name = "labelControl1";
            labelControl1.Text = "Número";
            // txtNumero
            txtNumero.Properties.ReadOnly = true;
            txtNumero.Location = new System.Drawing.Point(105, 10);
            txtNumero.Name = "txtNumero";
            txtNumero.Size = new System.Drawing.Size(130, 20);
            // labelControl5
            labelControl5.Location = new System.Drawing.Point(247, 13);
            labelControl5.Name = "labelControl5";
            labelControl5.Text = "Creación";
            // dtmFechaCreacion
            dtmFechaCreacion.Properties.ReadOnly = true;
            dtmFechaCreacion.Location = new System.Drawing.Point(342, 10);
            dtmFechaCreacion.Name = "dtmFechaCreacion";
            dtmFechaCreacion.EditValue = null;
            dtmFechaCreacion.Size = new System.Drawing.Size(130, 20);
            // chkAnulado
            chkAnulado.Location = new System.Drawing.Point(484, 10);
            chkAnulado.Name = "chkAnulado";
            chkAnulado.Properties.Caption = "Anulado";
            chkAnulado.Size = new System.Drawing.Size(90, 20);
            // labelControl19
            labelControl19.Location = new System.Drawing.Point(586, 13);
            labelControl19.Name = "labelControl19";
            labelControl19.Text = "Usuario";
            // txtusuario
            txtusuario.Properties.ReadOnly = true;
            txtusuario.Location = new System.Drawing.Point(681, 10);
            txtusuario.Name = "txtusuario";
            txtusuario.Size = new System.Drawing.Size(90, 20);
            // labelControl3
            labelControl3.Location = new System.Drawing.Point(10, 39);
            labelControl3.Name = "labelControl3";
            labelControl3.Text = "Factura";
            // txtFactura
            txtFactura.Location = new System.Drawing.Point(105, 36);
            txtFactura.Name = "txtFactura";
            txtFactura.Size = new System.Drawing.Size(130, 20);
            txtFactura.EditValueChanged += new System.EventHandler(txtFactura_EditValueChanged);
            // labelControl18
            labelControl18.Location = new System.Drawing.Point(247, 39);
            labelControl18.Name = "labelControl18";
            labelControl18.Text = "Fecha";
            // dtmfecha
            dtmfecha.Location = new System.Drawing.Point(342, 36);
            dtmfecha.Name = "dtmfecha";
            dtmfecha.EditValue = null;
            dtmfecha.Size = new System.Drawing.Size(130, 20);
            dtmfecha.EditValueChanged += new System.EventHandler(dtmfecha_EditValueChanged);
            // labelControl12
            labelControl12.Location = new System.Drawing.Point(484, 39);
            labelControl12.Name = "labelControl12";
            labelControl12.Text = "Vence";
            // dtmFechaVencimiento
            dtmFechaVencimiento.Location = new System.Drawing.Point(579, 36);
            dtmFechaVencimiento.Name = "dtmFechaVencimiento";
            dtmFechaVencimiento.EditValue = null;
            dtmFechaVencimiento.Size = new System.Drawing.Size(130, 20);
            // labelControl6
            labelControl6.Location = new System.Drawing.Point(10, 65);
            labelControl6.Name = "labelControl6";
            labelControl6.Text = "Proveedor";
            // txtIdProveedor
            txtIdProveedor.Location = new System.Drawing.Point(105, 62);
            txtIdProveedor.Name = "txtIdProveedor";
            txtIdProveedor.Size = new System.Drawing.Size(130, 20);
            txtIdProveedor.Leave += new System.EventHandler(txtIdProveedor_Leave);
            txtIdProveedor.EditValueChanged += new System.EventHandler(txtIdProveedor_EditValueChanged);
            // txtNombreProveedor
            txtNombreProveedor.Location = new System.Drawing.Point(247, 62);
            txtNombreProveedor.Name = "txtNombreProveedor";
            txtNombreProveedor.Size = new System.Drawing.Size(300, 20);
            // btnActualizarProveedor
            btnActualizarProveedor.Location = new System.Drawing.Point(559, 62);
            btnActualizarProveedor.Name = "btnActualizarProveedor";
            btnActualizarProveedor.Text = "Actualizar";
            btnActualizarProveedor.Size = new System.Drawing.Size(90, 23);
            btnActualizarProveedor.Click += new System.EventHandler(btnActualizarProveedor_Click);
            // labelControl10
            labelControl10.Location = new System.Drawing.Point(10, 91);
            labelControl10.Name = "labelControl10";
            labelControl10.Text = "Cuenta";
            // txtCuenta
            txtCuenta.Location = new System.Drawing.Point(105, 88);
            txtCuenta.Name = "txtCuenta";
            txtCuenta.Size = new System.Drawing.Size(130, 20);
            // labelControl11
            labelControl11.Location = new System.Drawing.Point(247, 91);
            labelControl11.Name = "labelControl11";
            labelControl11.Text = "Centro costo";
            // cmbCentroCosto
            cmbCentroCosto.Properties.View = gridLookUpEdit1View;
            cmbCentroCosto.Location = new System.Drawing.Point(342, 88);
            cmbCentroCosto.Name = "cmbCentroCosto";
            cmbCentroCosto.Size = new System.Drawing.Size(200, 20);
            // txtIdProveedorgrid
            txtIdProveedorgrid.Properties.ReadOnly = true;
            txtIdProveedorgrid.Location = new System.Drawing.Point(554, 88);
            txtIdProveedorgrid.Name = "txtIdProveedorgrid";
            txtIdProveedorgrid.Size = new System.Drawing.Size(80, 20);
            // txtNombreProveedorGrid
            txtNombreProveedorGrid.Properties.ReadOnly = true;
            txtNombreProveedorGrid.Location = new System.Drawing.Point(646, 88);
            txtNombreProveedorGrid.Name = "txtNombreProveedorGrid";
            txtNombreProveedorGrid.Size = new System.Drawing.Size(160, 20);
            // labelControl2
            labelControl2.Location = new System.Drawing.Point(10, 117);
            labelControl2.Name = "labelControl2";
            labelControl2.Text = "Observaciones";
            // txtObservaciones
            txtObservaciones.Location = new System.Drawing.Point(105, 114);
            txtObservaciones.Name = "txtObservaciones";
            txtObservaciones.Size = new System.Drawing.Size(610, 44);
            // groupControl1
            groupControl1.Controls.Add(labelControl1);
            groupControl1.Controls.Add(txtNumero);
            groupControl1.Controls.Add(labelControl5);
            groupControl1.Controls.Add(dtmFechaCreacion);
            groupControl1.Controls.Add(chkAnulado);
            groupControl1.Controls.Add(labelControl19);
            groupControl1.Controls.Add(txtusuario);
            groupControl1.Controls.Add(labelControl3);
            groupControl1.Controls.Add(txtFactura);
            groupControl1.Controls.Add(labelControl18);
            groupControl1.Controls.Add(dtmfecha);
            groupControl1.Controls.Add(labelControl12);
            groupControl1.Controls.Add(dtmFechaVencimiento);
            groupControl1.Controls.Add(labelControl6);
            groupControl1.Controls.Add(txtIdProveedor);
            groupControl1.Controls.Add(txtNombreProveedor);
            groupControl1.Controls.Add(btnActualizarProveedor);
            groupControl1.Controls.Add(labelControl10);
            groupControl1.Controls.Add(txtCuenta);
            groupControl1.Controls.Add(labelControl11);
            groupControl1.Controls.Add(cmbCentroCosto);
            groupControl1.Controls.Add(txtIdProveedorgrid);
            groupControl1.Controls.Add(txtNombreProveedorGrid);
            groupControl1.Controls.Add(labelControl2);
            groupControl1.Controls.Add(txtObservaciones);
            groupControl1.Controls.Add(groupControl8);
            groupControl1.Dock = System.Windows.Forms.DockStyle.Top;
            groupControl1.Name = "groupControl1";
            groupControl1.ShowCaption = false;
            groupControl1.Text = "Causación";
            groupControl1.Size = new System.Drawing.Size(1100, 160);
            // gridLookUpEdit1View
            gridLookUpEdit1View.Name = "gridLookUpEdit1View";
            gridLookUpEdit1View.OptionsView.ShowGroupPanel = false;
            // grdDetalle
            grdDetalle.Dock = System.Windows.Forms.DockStyle.Fill;
            grdDetalle.MainView = vwDetalle;
            grdDetalle.MenuManager = ribbon;
            grdDetalle.Name = "grdDetalle";
            grdDetalle.Size = new System.Drawing.Size(1100, 250);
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
            vwDetalle.CustomRowCellEdit += new DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventHandler(vwDetalle_CustomRowCellEdit);
            vwDetalle.CellValueChanging += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(vwDetalle_CellValueChanging);
            vwDetalle.ShowingEditor += new System.ComponentModel.CancelEventHandler(vwDetalle_ShowingEditor);
            // labelControl16
            labelControl16.Location = new System.Drawing.Point(10, 29);
            labelControl16.Name = "labelControl16";
            labelControl16.Text = "Subtotal";
            // txtTotalAntesDescuento
            txtTotalAntesDescuento.EditValue = "0";
            txtTotalAntesDescuento.Properties.Mask.EditMask = "c2";
            txtTotalAntesDescuento.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            txtTotalAntesDescuento.Properties.Mask.UseMaskAsDisplayFormat = true;
            txtTotalAntesDescuento.Properties.ReadOnly = true;
            txtTotalAntesDescuento.Location = new System.Drawing.Point(105, 26);
            txtTotalAntesDescuento.Name = "txtTotalAntesDescuento";
            txtTotalAntesDescuento.Size = new System.Drawing.Size(120, 20);
            // labelControl21
            labelControl21.Location = new System.Drawing.Point(237, 29);
            labelControl21.Name = "labelControl21";
            labelControl21.Text = "Descuento";
            // txtTotalDescuento
            txtTotalDescuento.EditValue = "0";
            txtTotalDescuento.Properties.Mask.EditMask = "c2";
            txtTotalDescuento.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            txtTotalDescuento.Properties.Mask.UseMaskAsDisplayFormat = true;
            txtTotalDescuento.Properties.ReadOnly = true;
            txtTotalDescuento.Location = new System.Drawing.Point(332, 26);
            txtTotalDescuento.Name = "txtTotalDescuento";
            txtTotalDescuento.Size = new System.Drawing.Size(110, 20);
            // labelControl15
            labelControl15.Location = new System.Drawing.Point(454, 29);
            labelControl15.Name = "labelControl15";
            labelControl15.Text = "IVA";
            // txtValorIVA
            txtValorIVA.EditValue = "0";
            txtValorIVA.Properties.Mask.EditMask = "c2";
            txtValorIVA.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            txtValorIVA.Properties.Mask.UseMaskAsDisplayFormat = true;
            txtValorIVA.Properties.ReadOnly = true;
            txtValorIVA.Location = new System.Drawing.Point(549, 26);
            txtValorIVA.Name = "txtValorIVA";
            txtValorIVA.Size = new System.Drawing.Size(110, 20);
            // labelControl9
            labelControl9.Location = new System.Drawing.Point(671, 29);
            labelControl9.Name = "labelControl9";
            labelControl9.Text = "Otras ret.";
            // txtTotalOtrasRetenciones
            txtTotalOtrasRetenciones.EditValue = "0";
            txtTotalOtrasRetenciones.Properties.Mask.EditMask = "n2";
            txtTotalOtrasRetenciones.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            txtTotalOtrasRetenciones.Properties.Mask.UseMaskAsDisplayFormat = true;
            txtTotalOtrasRetenciones.Location = new System.Drawing.Point(766, 26);
            txtTotalOtrasRetenciones.Name = "txtTotalOtrasRetenciones";
            txtTotalOtrasRetenciones.Size = new System.Drawing.Size(110, 20);
            txtTotalOtrasRetenciones.EditValueChanged += new System.EventHandler(txtTotalOtrasRetenciones_EditValueChanged);
            // dropDBRetencion
            dropDBRetencion.DropDownControl = popupGridRetencion;
            dropDBRetencion.Location = new System.Drawing.Point(10, 52);
            dropDBRetencion.Name = "dropDBRetencion";
            dropDBRetencion.Text = "Retención";
            dropDBRetencion.Size = new System.Drawing.Size(95, 23);
            // txtCodigoRetencion
            txtCodigoRetencion.Properties.ReadOnly = true;
            txtCodigoRetencion.Location = new System.Drawing.Point(117, 52);
            txtCodigoRetencion.Name = "txtCodigoRetencion";
            txtCodigoRetencion.Size = new System.Drawing.Size(60, 20);
            // txtDescripcionRetencion
            txtDescripcionRetencion.Properties.ReadOnly = true;
            txtDescripcionRetencion.Location = new System.Drawing.Point(189, 52);
            txtDescripcionRetencion.Name = "txtDescripcionRetencion";
            txtDescripcionRetencion.Size = new System.Drawing.Size(190, 20);
            // txtPorcentajeRetencion
            txtPorcentajeRetencion.EditValue = "0";
            txtPorcentajeRetencion.Properties.Mask.EditMask = "c2";
            txtPorcentajeRetencion.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            txtPorcentajeRetencion.Properties.Mask.UseMaskAsDisplayFormat = true;
            txtPorcentajeRetencion.Properties.ReadOnly = true;
            txtPorcentajeRetencion.Location = new System.Drawing.Point(391, 52);
            txtPorcentajeRetencion.Name = "txtPorcentajeRetencion";
            txtPorcentajeRetencion.Size = new System.Drawing.Size(60, 20);
            // labelControl8
            labelControl8.Location = new System.Drawing.Point(463, 55);
            labelControl8.Name = "labelControl8";
            labelControl8.Text = "Retefuente";
            // txtTotalRetencion
            txtTotalRetencion.EditValue = "0";
            txtTotalRetencion.Properties.Mask.EditMask = "c2";
            txtTotalRetencion.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            txtTotalRetencion.Properties.Mask.UseMaskAsDisplayFormat = true;
            txtTotalRetencion.Properties.ReadOnly = true;
            txtTotalRetencion.Location = new System.Drawing.Point(558, 52);
            txtTotalRetencion.Name = "txtTotalRetencion";
            txtTotalRetencion.Size = new System.Drawing.Size(110, 20);
            // chkcalculareteiva
            chkcalculareteiva.Location = new System.Drawing.Point(10, 78);
            chkcalculareteiva.Name = "chkcalculareteiva";
            chkcalculareteiva.Properties.Caption = "Calcula ReteIVA";
            chkcalculareteiva.Size = new System.Drawing.Size(120, 20);
            chkcalculareteiva.CheckedChanged += new System.EventHandler(chkcalculareteiva_CheckedChanged);
            // labelControl24
            labelControl24.Location = new System.Drawing.Point(142, 81);
            labelControl24.Name = "labelControl24";
            labelControl24.Text = "ReteIVA";
            // txtTotalReteIVA
            txtTotalReteIVA.EditValue = "0";
            txtTotalReteIVA.Properties.Mask.EditMask = "c2";
            txtTotalReteIVA.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            txtTotalReteIVA.Properties.Mask.UseMaskAsDisplayFormat = true;
            txtTotalReteIVA.Properties.ReadOnly = true;
            txtTotalReteIVA.Location = new System.Drawing.Point(237, 78);
            txtTotalReteIVA.Name = "txtTotalReteIVA";
            txtTotalReteIVA.Size = new System.Drawing.Size(110, 20);
            // labelControl22
            labelControl22.Location = new System.Drawing.Point(359, 81);
            labelControl22.Name = "labelControl22";
            labelControl22.Text = "ReteICA";
            // txtTotalReteICA
            txtTotalReteICA.EditValue = "0";
            txtTotalReteICA.Properties.Mask.EditMask = "c2";
            txtTotalReteICA.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            txtTotalReteICA.Properties.Mask.UseMaskAsDisplayFormat = true;
            txtTotalReteICA.Properties.ReadOnly = true;
            txtTotalReteICA.Location = new System.Drawing.Point(454, 78);
            txtTotalReteICA.Name = "txtTotalReteICA";
            txtTotalReteICA.Size = new System.Drawing.Size(110, 20);
            // labelControl14
            labelControl14.Location = new System.Drawing.Point(576, 81);
            labelControl14.Name = "labelControl14";
            labelControl14.Text = "Total";
            // txtTotalFactura
            txtTotalFactura.EditValue = "0";
            txtTotalFactura.Properties.Mask.EditMask = "c2";
            txtTotalFactura.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            txtTotalFactura.Properties.Mask.UseMaskAsDisplayFormat = true;
            txtTotalFactura.Properties.ReadOnly = true;
            txtTotalFactura.Location = new System.Drawing.Point(671, 78);
            txtTotalFactura.Name = "txtTotalFactura";
            txtTotalFactura.Size = new System.Drawing.Size(140, 20);
            // groupControl7
            groupControl7.Controls.Add(labelControl16);
            groupControl7.Controls.Add(txtTotalAntesDescuento);
            groupControl7.Controls.Add(labelControl21);
            groupControl7.Controls.Add(txtTotalDescuento);
            groupControl7.Controls.Add(labelControl15);
            groupControl7.Controls.Add(txtValorIVA);
            groupControl7.Controls.Add(labelControl9);
            groupControl7.Controls.Add(txtTotalOtrasRetenciones);
            groupControl7.Controls.Add(dropDBRetencion);
            groupControl7.Controls.Add(txtCodigoRetencion);
            groupControl7.Controls.Add(txtDescripcionRetencion);
            groupControl7.Controls.Add(txtPorcentajeRetencion);
            groupControl7.Controls.Add(labelControl8);
            groupControl7.Controls.Add(txtTotalRetencion);
            groupControl7.Controls.Add(chkcalculareteiva);
            groupControl7.Controls.Add(labelControl24);
            groupControl7.Controls.Add(txtTotalReteIVA);
            groupControl7.Controls.Add(labelControl22);
            groupControl7.Controls.Add(txtTotalReteICA);
            groupControl7.Controls.Add(labelControl14);
            groupControl7.Controls.Add(txtTotalFactura);
            groupControl7.Dock = System.Windows.Forms.DockStyle.Bottom;
            groupControl7.Name = "groupControl7";
            groupControl7.Text = "Totales";
            groupControl7.Size = new System.Drawing.Size(1100, 110);
            // layoutControl1
            layoutControl1.Controls.Add(grdDetalle);
            layoutControl1.Controls.Add(groupControl7);
            layoutControl1.Controls.Add(groupControl1);
            layoutControl1.Controls.Add(popupGridBusqueda);
            layoutControl1.Controls.Add(popupGridRetencion);
            layoutControl1.Controls.Add(popgridretencionfletes);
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
            layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { layoutControlItem2, layoutControlItem1 });
            layoutControlGroup1.Name = "Root";
            layoutControlGroup1.TextVisible = false;
            // layoutControlItem2
            layoutControlItem2.Control = grdDetalle;
            layoutControlItem2.Name = "layoutControlItem2";
            layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItem2.TextVisible = false;
            // layoutControlItem1
            layoutControlItem1.Control = groupControl1;
            layoutControlItem1.Name = "layoutControlItem1";
            layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItem1.TextVisible = false;
            // splitterItem1
            splitterItem1.Name = "splitterItem1";
            // labelControl13
            labelControl13.Name = "labelControl13";
            labelControl13.Visible = false;
            // labelControl23
            labelControl23.Name = "labelControl23";
            labelControl23.Visible = false;
            // labelControl4
            labelControl4.Name = "labelControl4";
            labelControl4.Visible = false;
            // labelControl7
            labelControl7.Name = "labelControl7";
            labelControl7.Visible = false;
            // drarolorCausacionGastos
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(1100, 660);
            Controls.Add(layoutControl1);
            Controls.Add(ribbon);
            Controls.Add(barDockControlLeft);
            Controls.Add(barDockControlRight);
            Controls.Add(barDockControlBottom);
            Controls.Add(barDockControlTop);
            KeyPreview = true;
            Name = "drarolorCausacionGastos";
            Ribbon = ribbon;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = "Causación de Gastos";
            KeyDown += new System.Windows.Forms.KeyEventHandler(drarolorCausacionGastos_KeyDown);
            Load += new System.EventHandler(drarolorCausacionGastos_Load);
            ((System.ComponentModel.ISupportInitialize)(dtmfechainicio.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dtmfechafin.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(txtusuario.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dtmfecha.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(cmbCentroCosto.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(txtTotalOtrasRetenciones.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(txtTotalAntesDescuento.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(txtValorIVA.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(txtTotalFactura.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(txtTotalDescuento.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(txtTotalRetencion.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(txtTotalReteICA.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(txtTotalReteIVA.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(chkcalculareteiva.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(txtDescripcionRetencion.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(txtPorcentajeRetencion.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(txtCodigoRetencion.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(txtCuenta.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(txtIdProveedorgrid.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(txtNombreProveedorGrid.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(txtFactura.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dtmFechaVencimiento.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(txtObservaciones.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(txtNumero.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(chkAnulado.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(txtIdProveedor.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(txtNombreProveedor.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dtmFechaCreacion.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(popupexportarmega)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(radialMenu1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(gridLookUpEdit1View)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(vwretencionfletes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(grdretencionfletes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(popgridretencionfletes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(groupControl7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(vwRetencion)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(grdRetencion)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(popupGridRetencion)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(popupGridBusqueda)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(groupControl8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(vwbusqueda)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(grdbusqueda)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(splitterItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(vwDetalle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(grdDetalle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(groupControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(ribbon)).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
