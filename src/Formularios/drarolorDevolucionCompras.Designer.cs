namespace SELRAZO.Formularios
{
    partial class drarolorDevolucionCompras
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
            layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            groupControl1 = new DevExpress.XtraEditors.GroupControl();
            txtNombreProveedor = new DevExpress.XtraEditors.TextEdit();
            txtIdProveedor = new DevExpress.XtraEditors.TextEdit();
            labelControl6 = new DevExpress.XtraEditors.LabelControl();
            chkAnulado = new DevExpress.XtraEditors.CheckEdit();
            cmbIdBodega = new System.Windows.Forms.ComboBox();
            LabelControl4 = new DevExpress.XtraEditors.LabelControl();
            txtNumero = new DevExpress.XtraEditors.TextEdit();
            labelControl1 = new DevExpress.XtraEditors.LabelControl();
            layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            grdFacturacion = new DevExpress.XtraGrid.GridControl();
            vwDetalleFacturacion = new DevExpress.XtraGrid.Views.Grid.GridView();
            cmbConsecutivo = new System.Windows.Forms.ComboBox();
            labelControl31 = new DevExpress.XtraEditors.LabelControl();
            groupControl5 = new DevExpress.XtraEditors.GroupControl();
            txtObservaciones = new DevExpress.XtraEditors.MemoEdit();
            labelControl13 = new DevExpress.XtraEditors.LabelControl();
            tabbedControlGroup1 = new DevExpress.XtraLayout.TabbedControlGroup();
            layoutControlGroup4 = new DevExpress.XtraLayout.LayoutControlGroup();
            layoutControlGroup3 = new DevExpress.XtraLayout.LayoutControlGroup();
            splitterItem1 = new DevExpress.XtraLayout.SplitterItem();
            bbAyuda = new DevExpress.XtraBars.BarButtonItem();
            rbpgAyuda = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            bbCerrar = new DevExpress.XtraBars.BarButtonItem();
            rbpgCerrar = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            grdDevoluciones = new DevExpress.XtraGrid.GridControl();
            layoutControlItem6 = new DevExpress.XtraLayout.LayoutControlItem();
            labelControl2 = new DevExpress.XtraEditors.LabelControl();
            labelControl14 = new DevExpress.XtraEditors.LabelControl();
            dtmFechaCreacion = new DevExpress.XtraEditors.DateEdit();
            labelControl5 = new DevExpress.XtraEditors.LabelControl();
            dtmFecha = new DevExpress.XtraEditors.DateEdit();
            labelControl37 = new DevExpress.XtraEditors.LabelControl();
            labelControl36 = new DevExpress.XtraEditors.LabelControl();
            txtNumeroCompra = new DevExpress.XtraEditors.TextEdit();
            layoutControlItem7 = new DevExpress.XtraLayout.LayoutControlItem();
            groupControl7 = new DevExpress.XtraEditors.GroupControl();
            txtTotalCompra = new DevExpress.XtraEditors.TextEdit();
            labelControl11 = new DevExpress.XtraEditors.LabelControl();
            txtValorIVACompra = new DevExpress.XtraEditors.TextEdit();
            labelControl10 = new DevExpress.XtraEditors.LabelControl();
            txtTotalAntesDescuentoFac = new DevExpress.XtraEditors.TextEdit();
            labelControl7 = new DevExpress.XtraEditors.LabelControl();
            labelControl23 = new DevExpress.XtraEditors.LabelControl();
            groupControl3 = new DevExpress.XtraEditors.GroupControl();
            labelControl25 = new DevExpress.XtraEditors.LabelControl();
            txtTotalDevolucion = new DevExpress.XtraEditors.TextEdit();
            labelControl26 = new DevExpress.XtraEditors.LabelControl();
            txtValorIVADev = new DevExpress.XtraEditors.TextEdit();
            labelControl27 = new DevExpress.XtraEditors.LabelControl();
            txtTotalAntesDescuentoDev = new DevExpress.XtraEditors.TextEdit();
            labelControl30 = new DevExpress.XtraEditors.LabelControl();
            groupControl4 = new DevExpress.XtraEditors.GroupControl();
            btnConfirmar = new DevExpress.XtraEditors.SimpleButton();
            layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
            splitterItem2 = new DevExpress.XtraLayout.SplitterItem();
            bbImprimir = new DevExpress.XtraBars.BarButtonItem();
            rbpgImprimir = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            vwDetalleDevoluciones = new DevExpress.XtraGrid.Views.Grid.GridView();
            txtNumeroFactura = new DevExpress.XtraEditors.TextEdit();
            labelControl3 = new DevExpress.XtraEditors.LabelControl();
            labelControl12 = new DevExpress.XtraEditors.LabelControl();
            txtTotalDescuentoCompra = new DevExpress.XtraEditors.TextEdit();
            txtTotalDescuentoDevolucion = new DevExpress.XtraEditors.TextEdit();
            labelControl21 = new DevExpress.XtraEditors.LabelControl();
            txtTotalUnidadDevol = new DevExpress.XtraEditors.TextEdit();
            labelControl16 = new DevExpress.XtraEditors.LabelControl();
            txtTotalUnidadCompra = new DevExpress.XtraEditors.TextEdit();
            labelControl15 = new DevExpress.XtraEditors.LabelControl();
            bbBuscar = new DevExpress.XtraBars.BarButtonItem();
            rbpgBusqueda = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            popupGridBusqueda = new DevExpress.XtraBars.PopupControlContainer(components);
            grdbusqueda = new DevExpress.XtraGrid.GridControl();
            vwbusqueda = new DevExpress.XtraGrid.Views.Grid.GridView();
            txtretefuentefac = new DevExpress.XtraEditors.TextEdit();
            labelControl8 = new DevExpress.XtraEditors.LabelControl();
            txtretefuentedev = new DevExpress.XtraEditors.TextEdit();
            labelControl9 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(ribbon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(groupControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(grdFacturacion)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(vwDetalleFacturacion)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(groupControl5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(tabbedControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlGroup4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlGroup3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(splitterItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(grdDevoluciones)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(groupControl7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(groupControl3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(groupControl4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(splitterItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(vwDetalleDevoluciones)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(popupGridBusqueda)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(grdbusqueda)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(vwbusqueda)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtNombreProveedor.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtIdProveedor.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(chkAnulado.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtNumero.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtObservaciones.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dtmFechaCreacion.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dtmFecha.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtNumeroCompra.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtTotalCompra.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtValorIVACompra.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtTotalAntesDescuentoFac.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtTotalDevolucion.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtValorIVADev.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtTotalAntesDescuentoDev.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtNumeroFactura.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtTotalDescuentoCompra.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtTotalDescuentoDevolucion.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtTotalUnidadDevol.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtTotalUnidadCompra.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtretefuentefac.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtretefuentedev.Properties)).BeginInit();
            SuspendLayout();
            // ribbon
            ribbon.ExpandCollapseItem.Id = 0;
            ribbon.Items.AddRange(new DevExpress.XtraBars.BarItem[] { ribbon.ExpandCollapseItem, bbPrimero, bbAnterior, bbNuevo, bbGuardar, bbAnular, bbSiguiente, bbUltimo, bbEditar, bbCancelar, bbAdicionarMaterial, bbEditarMaterial, bbQuitarMaterial, bbAyuda, bbCerrar, bbImprimir, bbBuscar });
            ribbon.Location = new System.Drawing.Point(0, 0);
            ribbon.MaxItemId = 17;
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
            // bbAyuda
            bbAyuda.Caption = "Ayuda";
            bbAyuda.Id = 13;
            bbAyuda.Name = "bbAyuda";
            bbAyuda.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            bbAyuda.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(bbAyuda_ItemClick);
            // bbCerrar
            bbCerrar.Caption = "Cerrar";
            bbCerrar.Id = 14;
            bbCerrar.Name = "bbCerrar";
            bbCerrar.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            bbCerrar.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(bbCerrar_ItemClick);
            // bbImprimir
            bbImprimir.Caption = "Imprimir";
            bbImprimir.Id = 15;
            bbImprimir.Name = "bbImprimir";
            bbImprimir.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            bbImprimir.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(bbImprimir_ItemClick);
            // bbBuscar
            bbBuscar.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
            bbBuscar.DropDownControl = popupGridBusqueda;
            bbBuscar.Caption = "Buscar";
            bbBuscar.Id = 16;
            bbBuscar.Name = "bbBuscar";
            bbBuscar.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            // ribbonPage2
            ribbonPage2.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] { rbpgEdicion, rbpgNavegacion, rbpgBusqueda, rbpgImprimir, rbpgAyuda, rbpgCerrar });
            ribbonPage2.Name = "ribbonPage2";
            ribbonPage2.Text = "Menú";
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
            rbpgImprimir.ItemLinks.Add(bbImprimir);
            rbpgImprimir.Name = "rbpgImprimir";
            rbpgImprimir.ShowCaptionButton = false;
            rbpgImprimir.Text = "Imprimir";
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
            labelControl5.Text = "Fecha";
            // dtmFecha
            dtmFecha.Location = new System.Drawing.Point(105, 36);
            dtmFecha.Name = "dtmFecha";
            dtmFecha.EditValue = null;
            dtmFecha.Size = new System.Drawing.Size(130, 20);
            // LabelControl4
            LabelControl4.Location = new System.Drawing.Point(247, 39);
            LabelControl4.Name = "LabelControl4";
            LabelControl4.Text = "Bodega";
            // cmbIdBodega
            cmbIdBodega.Location = new System.Drawing.Point(342, 36);
            cmbIdBodega.Name = "cmbIdBodega";
            cmbIdBodega.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbIdBodega.FormattingEnabled = true;
            cmbIdBodega.Size = new System.Drawing.Size(200, 21);
            // labelControl6
            labelControl6.Location = new System.Drawing.Point(10, 65);
            labelControl6.Name = "labelControl6";
            labelControl6.Text = "Proveedor";
            // txtIdProveedor
            txtIdProveedor.Location = new System.Drawing.Point(105, 62);
            txtIdProveedor.Name = "txtIdProveedor";
            txtIdProveedor.Size = new System.Drawing.Size(130, 20);
            txtIdProveedor.KeyDown += new System.Windows.Forms.KeyEventHandler(txtIdProveedor_KeyDown);
            // txtNombreProveedor
            txtNombreProveedor.Properties.ReadOnly = true;
            txtNombreProveedor.Location = new System.Drawing.Point(247, 62);
            txtNombreProveedor.Name = "txtNombreProveedor";
            txtNombreProveedor.Size = new System.Drawing.Size(300, 20);
            // labelControl36
            labelControl36.Location = new System.Drawing.Point(10, 91);
            labelControl36.Name = "labelControl36";
            labelControl36.Text = "Compra";
            // txtNumeroCompra
            txtNumeroCompra.Location = new System.Drawing.Point(105, 88);
            txtNumeroCompra.Name = "txtNumeroCompra";
            txtNumeroCompra.Size = new System.Drawing.Size(130, 20);
            txtNumeroCompra.KeyDown += new System.Windows.Forms.KeyEventHandler(txtNumeroCompra_KeyDown);
            // labelControl37
            labelControl37.Location = new System.Drawing.Point(247, 91);
            labelControl37.Name = "labelControl37";
            labelControl37.Text = "Factura";
            // txtNumeroFactura
            txtNumeroFactura.Properties.ReadOnly = true;
            txtNumeroFactura.Location = new System.Drawing.Point(342, 88);
            txtNumeroFactura.Name = "txtNumeroFactura";
            txtNumeroFactura.Size = new System.Drawing.Size(130, 20);
            // labelControl13
            labelControl13.Location = new System.Drawing.Point(10, 117);
            labelControl13.Name = "labelControl13";
            labelControl13.Text = "Observaciones";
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
            groupControl1.Controls.Add(dtmFecha);
            groupControl1.Controls.Add(LabelControl4);
            groupControl1.Controls.Add(cmbIdBodega);
            groupControl1.Controls.Add(labelControl6);
            groupControl1.Controls.Add(txtIdProveedor);
            groupControl1.Controls.Add(txtNombreProveedor);
            groupControl1.Controls.Add(labelControl36);
            groupControl1.Controls.Add(txtNumeroCompra);
            groupControl1.Controls.Add(labelControl37);
            groupControl1.Controls.Add(txtNumeroFactura);
            groupControl1.Controls.Add(labelControl13);
            groupControl1.Controls.Add(txtObservaciones);
            groupControl1.Controls.Add(groupControl5);
            groupControl1.Dock = System.Windows.Forms.DockStyle.Top;
            groupControl1.Name = "groupControl1";
            groupControl1.ShowCaption = false;
            groupControl1.Text = "Devolución";
            groupControl1.Size = new System.Drawing.Size(1100, 170);
            // grdFacturacion
            grdFacturacion.Dock = System.Windows.Forms.DockStyle.Left;
            grdFacturacion.MainView = vwDetalleFacturacion;
            grdFacturacion.MenuManager = ribbon;
            grdFacturacion.Name = "grdFacturacion";
            grdFacturacion.Size = new System.Drawing.Size(520, 250);
            grdFacturacion.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { vwDetalleFacturacion });
            grdFacturacion.KeyDown += new System.Windows.Forms.KeyEventHandler(grdFacturacion_KeyDown);
            // vwDetalleFacturacion
            vwDetalleFacturacion.GridControl = grdFacturacion;
            vwDetalleFacturacion.Name = "vwDetalleFacturacion";
            vwDetalleFacturacion.OptionsBehavior.Editable = false;
            vwDetalleFacturacion.OptionsBehavior.ReadOnly = true;
            vwDetalleFacturacion.OptionsView.ShowGroupPanel = false;
            vwDetalleFacturacion.OptionsSelection.MultiSelect = true;
            // btnConfirmar
            btnConfirmar.Location = new System.Drawing.Point(8, 100);
            btnConfirmar.Name = "btnConfirmar";
            btnConfirmar.Text = ">>";
            btnConfirmar.Size = new System.Drawing.Size(40, 23);
            btnConfirmar.Click += new System.EventHandler(btnConfirmar_Click);
            // groupControl4
            groupControl4.Controls.Add(btnConfirmar);
            groupControl4.Dock = System.Windows.Forms.DockStyle.Left;
            groupControl4.Name = "groupControl4";
            groupControl4.ShowCaption = false;
            groupControl4.Text = "";
            groupControl4.Size = new System.Drawing.Size(60, 250);
            // grdDevoluciones
            grdDevoluciones.Dock = System.Windows.Forms.DockStyle.Fill;
            grdDevoluciones.MainView = vwDetalleDevoluciones;
            grdDevoluciones.MenuManager = ribbon;
            grdDevoluciones.Name = "grdDevoluciones";
            grdDevoluciones.Size = new System.Drawing.Size(488, 250);
            grdDevoluciones.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { vwDetalleDevoluciones });
            grdDevoluciones.DoubleClick += new System.EventHandler(grdDevoluciones_DoubleClick);
            grdDevoluciones.KeyDown += new System.Windows.Forms.KeyEventHandler(grdDevoluciones_KeyDown);
            // vwDetalleDevoluciones
            vwDetalleDevoluciones.GridControl = grdDevoluciones;
            vwDetalleDevoluciones.Name = "vwDetalleDevoluciones";
            vwDetalleDevoluciones.OptionsView.ShowGroupPanel = false;
            vwDetalleDevoluciones.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(vwDetalleDevoluciones_CellValueChanged);
            // labelControl15
            labelControl15.Location = new System.Drawing.Point(10, 29);
            labelControl15.Name = "labelControl15";
            labelControl15.Text = "Unidades";
            // txtTotalUnidadCompra
            txtTotalUnidadCompra.EditValue = "0";
            txtTotalUnidadCompra.Properties.Mask.EditMask = "c2";
            txtTotalUnidadCompra.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            txtTotalUnidadCompra.Properties.Mask.UseMaskAsDisplayFormat = true;
            txtTotalUnidadCompra.Properties.ReadOnly = true;
            txtTotalUnidadCompra.Location = new System.Drawing.Point(105, 26);
            txtTotalUnidadCompra.Name = "txtTotalUnidadCompra";
            txtTotalUnidadCompra.Size = new System.Drawing.Size(110, 20);
            // labelControl7
            labelControl7.Location = new System.Drawing.Point(227, 29);
            labelControl7.Name = "labelControl7";
            labelControl7.Text = "Subtotal";
            // txtTotalAntesDescuentoFac
            txtTotalAntesDescuentoFac.EditValue = "0";
            txtTotalAntesDescuentoFac.Properties.Mask.EditMask = "c2";
            txtTotalAntesDescuentoFac.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            txtTotalAntesDescuentoFac.Properties.Mask.UseMaskAsDisplayFormat = true;
            txtTotalAntesDescuentoFac.Properties.ReadOnly = true;
            txtTotalAntesDescuentoFac.Location = new System.Drawing.Point(322, 26);
            txtTotalAntesDescuentoFac.Name = "txtTotalAntesDescuentoFac";
            txtTotalAntesDescuentoFac.Size = new System.Drawing.Size(120, 20);
            // labelControl3
            labelControl3.Location = new System.Drawing.Point(10, 55);
            labelControl3.Name = "labelControl3";
            labelControl3.Text = "Descuento";
            // txtTotalDescuentoCompra
            txtTotalDescuentoCompra.EditValue = "0";
            txtTotalDescuentoCompra.Properties.Mask.EditMask = "c2";
            txtTotalDescuentoCompra.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            txtTotalDescuentoCompra.Properties.Mask.UseMaskAsDisplayFormat = true;
            txtTotalDescuentoCompra.Properties.ReadOnly = true;
            txtTotalDescuentoCompra.Location = new System.Drawing.Point(105, 52);
            txtTotalDescuentoCompra.Name = "txtTotalDescuentoCompra";
            txtTotalDescuentoCompra.Size = new System.Drawing.Size(110, 20);
            // labelControl10
            labelControl10.Location = new System.Drawing.Point(227, 55);
            labelControl10.Name = "labelControl10";
            labelControl10.Text = "IVA";
            // txtValorIVACompra
            txtValorIVACompra.EditValue = "0";
            txtValorIVACompra.Properties.Mask.EditMask = "c2";
            txtValorIVACompra.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            txtValorIVACompra.Properties.Mask.UseMaskAsDisplayFormat = true;
            txtValorIVACompra.Properties.ReadOnly = true;
            txtValorIVACompra.Location = new System.Drawing.Point(322, 52);
            txtValorIVACompra.Name = "txtValorIVACompra";
            txtValorIVACompra.Size = new System.Drawing.Size(120, 20);
            // labelControl8
            labelControl8.Location = new System.Drawing.Point(10, 81);
            labelControl8.Name = "labelControl8";
            labelControl8.Text = "Retefuente";
            // txtretefuentefac
            txtretefuentefac.EditValue = "0";
            txtretefuentefac.Properties.Mask.EditMask = "c2";
            txtretefuentefac.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            txtretefuentefac.Properties.Mask.UseMaskAsDisplayFormat = true;
            txtretefuentefac.Properties.ReadOnly = true;
            txtretefuentefac.Location = new System.Drawing.Point(105, 78);
            txtretefuentefac.Name = "txtretefuentefac";
            txtretefuentefac.Size = new System.Drawing.Size(110, 20);
            // labelControl11
            labelControl11.Location = new System.Drawing.Point(227, 81);
            labelControl11.Name = "labelControl11";
            labelControl11.Text = "Total";
            // txtTotalCompra
            txtTotalCompra.EditValue = "0";
            txtTotalCompra.Properties.Mask.EditMask = "c2";
            txtTotalCompra.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            txtTotalCompra.Properties.Mask.UseMaskAsDisplayFormat = true;
            txtTotalCompra.Properties.ReadOnly = true;
            txtTotalCompra.Location = new System.Drawing.Point(322, 78);
            txtTotalCompra.Name = "txtTotalCompra";
            txtTotalCompra.Size = new System.Drawing.Size(120, 20);
            // groupControl7
            groupControl7.Controls.Add(labelControl15);
            groupControl7.Controls.Add(txtTotalUnidadCompra);
            groupControl7.Controls.Add(labelControl7);
            groupControl7.Controls.Add(txtTotalAntesDescuentoFac);
            groupControl7.Controls.Add(labelControl3);
            groupControl7.Controls.Add(txtTotalDescuentoCompra);
            groupControl7.Controls.Add(labelControl10);
            groupControl7.Controls.Add(txtValorIVACompra);
            groupControl7.Controls.Add(labelControl8);
            groupControl7.Controls.Add(txtretefuentefac);
            groupControl7.Controls.Add(labelControl11);
            groupControl7.Controls.Add(txtTotalCompra);
            groupControl7.Dock = System.Windows.Forms.DockStyle.Bottom;
            groupControl7.Name = "groupControl7";
            groupControl7.Text = "Totales Compra";
            groupControl7.Size = new System.Drawing.Size(1100, 110);
            // labelControl16
            labelControl16.Location = new System.Drawing.Point(10, 29);
            labelControl16.Name = "labelControl16";
            labelControl16.Text = "Unidades";
            // txtTotalUnidadDevol
            txtTotalUnidadDevol.EditValue = "0";
            txtTotalUnidadDevol.Properties.Mask.EditMask = "c2";
            txtTotalUnidadDevol.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            txtTotalUnidadDevol.Properties.Mask.UseMaskAsDisplayFormat = true;
            txtTotalUnidadDevol.Properties.ReadOnly = true;
            txtTotalUnidadDevol.Location = new System.Drawing.Point(105, 26);
            txtTotalUnidadDevol.Name = "txtTotalUnidadDevol";
            txtTotalUnidadDevol.Size = new System.Drawing.Size(110, 20);
            // labelControl27
            labelControl27.Location = new System.Drawing.Point(227, 29);
            labelControl27.Name = "labelControl27";
            labelControl27.Text = "Subtotal";
            // txtTotalAntesDescuentoDev
            txtTotalAntesDescuentoDev.EditValue = "0";
            txtTotalAntesDescuentoDev.Properties.Mask.EditMask = "c2";
            txtTotalAntesDescuentoDev.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            txtTotalAntesDescuentoDev.Properties.Mask.UseMaskAsDisplayFormat = true;
            txtTotalAntesDescuentoDev.Properties.ReadOnly = true;
            txtTotalAntesDescuentoDev.Location = new System.Drawing.Point(322, 26);
            txtTotalAntesDescuentoDev.Name = "txtTotalAntesDescuentoDev";
            txtTotalAntesDescuentoDev.Size = new System.Drawing.Size(120, 20);
            // labelControl21
            labelControl21.Location = new System.Drawing.Point(10, 55);
            labelControl21.Name = "labelControl21";
            labelControl21.Text = "Descuento";
            // txtTotalDescuentoDevolucion
            txtTotalDescuentoDevolucion.EditValue = "0";
            txtTotalDescuentoDevolucion.Properties.Mask.EditMask = "c2";
            txtTotalDescuentoDevolucion.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            txtTotalDescuentoDevolucion.Properties.Mask.UseMaskAsDisplayFormat = true;
            txtTotalDescuentoDevolucion.Properties.ReadOnly = true;
            txtTotalDescuentoDevolucion.Location = new System.Drawing.Point(105, 52);
            txtTotalDescuentoDevolucion.Name = "txtTotalDescuentoDevolucion";
            txtTotalDescuentoDevolucion.Size = new System.Drawing.Size(110, 20);
            // labelControl26
            labelControl26.Location = new System.Drawing.Point(227, 55);
            labelControl26.Name = "labelControl26";
            labelControl26.Text = "IVA";
            // txtValorIVADev
            txtValorIVADev.EditValue = "0";
            txtValorIVADev.Properties.Mask.EditMask = "c2";
            txtValorIVADev.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            txtValorIVADev.Properties.Mask.UseMaskAsDisplayFormat = true;
            txtValorIVADev.Properties.ReadOnly = true;
            txtValorIVADev.Location = new System.Drawing.Point(322, 52);
            txtValorIVADev.Name = "txtValorIVADev";
            txtValorIVADev.Size = new System.Drawing.Size(120, 20);
            // labelControl9
            labelControl9.Location = new System.Drawing.Point(10, 81);
            labelControl9.Name = "labelControl9";
            labelControl9.Text = "Retefuente";
            // txtretefuentedev
            txtretefuentedev.EditValue = "0";
            txtretefuentedev.Properties.Mask.EditMask = "c2";
            txtretefuentedev.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            txtretefuentedev.Properties.Mask.UseMaskAsDisplayFormat = true;
            txtretefuentedev.Properties.ReadOnly = true;
            txtretefuentedev.Location = new System.Drawing.Point(105, 78);
            txtretefuentedev.Name = "txtretefuentedev";
            txtretefuentedev.Size = new System.Drawing.Size(110, 20);
            // labelControl25
            labelControl25.Location = new System.Drawing.Point(227, 81);
            labelControl25.Name = "labelControl25";
            labelControl25.Text = "Total";
            // txtTotalDevolucion
            txtTotalDevolucion.EditValue = "0";
            txtTotalDevolucion.Properties.Mask.EditMask = "c2";
            txtTotalDevolucion.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            txtTotalDevolucion.Properties.Mask.UseMaskAsDisplayFormat = true;
            txtTotalDevolucion.Properties.ReadOnly = true;
            txtTotalDevolucion.Location = new System.Drawing.Point(322, 78);
            txtTotalDevolucion.Name = "txtTotalDevolucion";
            txtTotalDevolucion.Size = new System.Drawing.Size(120, 20);
            // groupControl3
            groupControl3.Controls.Add(labelControl16);
            groupControl3.Controls.Add(txtTotalUnidadDevol);
            groupControl3.Controls.Add(labelControl27);
            groupControl3.Controls.Add(txtTotalAntesDescuentoDev);
            groupControl3.Controls.Add(labelControl21);
            groupControl3.Controls.Add(txtTotalDescuentoDevolucion);
            groupControl3.Controls.Add(labelControl26);
            groupControl3.Controls.Add(txtValorIVADev);
            groupControl3.Controls.Add(labelControl9);
            groupControl3.Controls.Add(txtretefuentedev);
            groupControl3.Controls.Add(labelControl25);
            groupControl3.Controls.Add(txtTotalDevolucion);
            groupControl3.Dock = System.Windows.Forms.DockStyle.Bottom;
            groupControl3.Name = "groupControl3";
            groupControl3.Text = "Totales Devolución";
            groupControl3.Size = new System.Drawing.Size(1100, 110);
            // layoutControl1
            layoutControl1.Controls.Add(grdDevoluciones);
            layoutControl1.Controls.Add(groupControl4);
            layoutControl1.Controls.Add(grdFacturacion);
            layoutControl1.Controls.Add(groupControl7);
            layoutControl1.Controls.Add(groupControl3);
            layoutControl1.Controls.Add(groupControl1);
            layoutControl1.Controls.Add(popupGridBusqueda);
            layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            layoutControl1.Location = new System.Drawing.Point(0, 102);
            layoutControl1.Name = "layoutControl1";
            layoutControl1.Root = layoutControlGroup1;
            layoutControl1.Size = new System.Drawing.Size(1100, 598);
            layoutControl1.Text = "layoutControl1";
            // layoutControlGroup1
            layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            layoutControlGroup1.GroupBordersVisible = false;
            layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { layoutControlItem6, layoutControlItem4, layoutControlItem2, layoutControlItem7, layoutControlItem1 });
            layoutControlGroup1.Name = "Root";
            layoutControlGroup1.TextVisible = false;
            // layoutControlItem6
            layoutControlItem6.Control = grdDevoluciones;
            layoutControlItem6.Name = "layoutControlItem6";
            layoutControlItem6.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItem6.TextVisible = false;
            // layoutControlItem4
            layoutControlItem4.Control = groupControl4;
            layoutControlItem4.Name = "layoutControlItem4";
            layoutControlItem4.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItem4.TextVisible = false;
            // layoutControlItem2
            layoutControlItem2.Control = grdFacturacion;
            layoutControlItem2.Name = "layoutControlItem2";
            layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItem2.TextVisible = false;
            // layoutControlItem7
            layoutControlItem7.Control = groupControl3;
            layoutControlItem7.Name = "layoutControlItem7";
            layoutControlItem7.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItem7.TextVisible = false;
            // layoutControlItem1
            layoutControlItem1.Control = groupControl1;
            layoutControlItem1.Name = "layoutControlItem1";
            layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItem1.TextVisible = false;
            // tabbedControlGroup1
            tabbedControlGroup1.Name = "tabbedControlGroup1";
            // layoutControlGroup4
            layoutControlGroup4.Name = "layoutControlGroup4";
            // layoutControlGroup3
            layoutControlGroup3.Name = "layoutControlGroup3";
            // splitterItem1
            splitterItem1.Name = "splitterItem1";
            // splitterItem2
            splitterItem2.Name = "splitterItem2";
            // labelControl31
            labelControl31.Name = "labelControl31";
            labelControl31.Visible = false;
            // labelControl14
            labelControl14.Name = "labelControl14";
            labelControl14.Visible = false;
            // labelControl23
            labelControl23.Name = "labelControl23";
            labelControl23.Visible = false;
            // labelControl30
            labelControl30.Name = "labelControl30";
            labelControl30.Visible = false;
            // labelControl12
            labelControl12.Name = "labelControl12";
            labelControl12.Visible = false;
            // drarolorDevolucionCompras
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(1100, 670);
            Controls.Add(layoutControl1);
            Controls.Add(ribbon);
            Name = "drarolorDevolucionCompras";
            Ribbon = ribbon;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = "Devolución de Compras de Mercancía";
            Load += new System.EventHandler(drarolorDevolucionCompras_Load);
            ((System.ComponentModel.ISupportInitialize)(txtretefuentedev.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(txtretefuentefac.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(txtTotalUnidadCompra.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(txtTotalUnidadDevol.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(txtTotalDescuentoDevolucion.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(txtTotalDescuentoCompra.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(txtNumeroFactura.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(txtTotalAntesDescuentoDev.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(txtValorIVADev.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(txtTotalDevolucion.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(txtTotalAntesDescuentoFac.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(txtValorIVACompra.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(txtTotalCompra.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(txtNumeroCompra.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dtmFecha.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dtmFechaCreacion.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(txtObservaciones.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(txtNumero.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(chkAnulado.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(txtIdProveedor.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(txtNombreProveedor.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(vwbusqueda)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(grdbusqueda)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(popupGridBusqueda)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(vwDetalleDevoluciones)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(splitterItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(groupControl4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(groupControl3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(groupControl7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(grdDevoluciones)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(splitterItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlGroup3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlGroup4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(tabbedControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(groupControl5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(vwDetalleFacturacion)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(grdFacturacion)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(groupControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(ribbon)).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
