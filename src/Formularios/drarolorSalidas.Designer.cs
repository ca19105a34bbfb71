namespace SELRAZO.Formularios
{
    partial class drarolorSalidas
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
            txtCuentaDebito = new DevExpress.XtraEditors.TextEdit();
            txtCuentaCredito = new DevExpress.XtraEditors.TextEdit();
            chkAnulado = new DevExpress.XtraEditors.CheckEdit();
            LabelControl4 = new DevExpress.XtraEditors.LabelControl();
            txtNumero = new DevExpress.XtraEditors.TextEdit();
            labelControl1 = new DevExpress.XtraEditors.LabelControl();
            layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            grdMateriales = new DevExpress.XtraGrid.GridControl();
            vwMateriales = new DevExpress.XtraGrid.Views.Grid.GridView();
            layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            cmbIdBodega = new System.Windows.Forms.ComboBox();
            txtRecibe = new DevExpress.XtraEditors.TextEdit();
            labelControl10 = new DevExpress.XtraEditors.LabelControl();
            splitterItem2 = new DevExpress.XtraLayout.SplitterItem();
            rbpgImpresion = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            cmbCentroCosto = new System.Windows.Forms.ComboBox();
            labelControl14 = new DevExpress.XtraEditors.LabelControl();
            txtObservaciones = new DevExpress.XtraEditors.MemoEdit();
            labelControl5 = new DevExpress.XtraEditors.LabelControl();
            dtmFecha = new DevExpress.XtraEditors.DateEdit();
            labelControl2 = new DevExpress.XtraEditors.LabelControl();
            groupControl8 = new DevExpress.XtraEditors.GroupControl();
            cmbConsecutivo = new System.Windows.Forms.ComboBox();
            labelControl12 = new DevExpress.XtraEditors.LabelControl();
            bbImprimir = new DevExpress.XtraBars.BarButtonItem();
            bbAyuda = new DevExpress.XtraBars.BarButtonItem();
            rbpgAyuda = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            labelControl15 = new DevExpress.XtraEditors.LabelControl();
            bbCerrar = new DevExpress.XtraBars.BarButtonItem();
            rbpgCerrar = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            alertControlNotificaciones = new DevExpress.XtraBars.Alerter.AlertControl(components);
            groupControl7 = new DevExpress.XtraEditors.GroupControl();
            bbBuscar = new DevExpress.XtraBars.BarButtonItem();
            rbpgBusqueda = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            groupControl2 = new DevExpress.XtraEditors.GroupControl();
            labelControl7 = new DevExpress.XtraEditors.LabelControl();
            dtmFechaCreacion = new DevExpress.XtraEditors.DateEdit();
            popupLote = new DevExpress.XtraBars.PopupMenu(components);
            barManager1 = new DevExpress.XtraBars.BarManager(components);
            barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            bblotes = new DevExpress.XtraBars.BarButtonItem();
            bbImprimirTirilla = new DevExpress.XtraBars.BarButtonItem();
            btnTrasladar = new DevExpress.XtraBars.BarButtonItem();
            labelControl3 = new DevExpress.XtraEditors.LabelControl();
            txtNumTraslado = new DevExpress.XtraEditors.TextEdit();
            popupGridBusqueda = new DevExpress.XtraBars.PopupControlContainer(components);
            grdbusqueda = new DevExpress.XtraGrid.GridControl();
            vwbusqueda = new DevExpress.XtraGrid.Views.Grid.GridView();
            gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            txtTotalIBUA = new DevExpress.XtraEditors.TextEdit();
            labelControl26 = new DevExpress.XtraEditors.LabelControl();
            txtTotalICUI = new DevExpress.XtraEditors.TextEdit();
            labelControl25 = new DevExpress.XtraEditors.LabelControl();
            txtTotalIPC = new DevExpress.XtraEditors.TextEdit();
            labelControl24 = new DevExpress.XtraEditors.LabelControl();
            txtTotalImpoconsumo = new DevExpress.XtraEditors.TextEdit();
            labelControl9 = new DevExpress.XtraEditors.LabelControl();
            txtTotalDocumento = new DevExpress.XtraEditors.TextEdit();
            lblTotal = new DevExpress.XtraEditors.LabelControl();
            txtValorIVA = new DevExpress.XtraEditors.TextEdit();
            labelControl8 = new DevExpress.XtraEditors.LabelControl();
            txtTotalAntesDescuento = new DevExpress.XtraEditors.TextEdit();
            labelControl11 = new DevExpress.XtraEditors.LabelControl();
            txtTotalUnidades = new DevExpress.XtraEditors.TextEdit();
            labelControl13 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(ribbon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(groupControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(grdMateriales)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(vwMateriales)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(splitterItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(groupControl8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(groupControl7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(groupControl2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(popupLote)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(popupGridBusqueda)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(grdbusqueda)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(vwbusqueda)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtCuentaDebito.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtCuentaCredito.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(chkAnulado.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtNumero.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtRecibe.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtObservaciones.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dtmFecha.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dtmFechaCreacion.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtNumTraslado.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtTotalIBUA.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtTotalICUI.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtTotalIPC.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtTotalImpoconsumo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtTotalDocumento.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtValorIVA.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtTotalAntesDescuento.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtTotalUnidades.Properties)).BeginInit();
            SuspendLayout();
            // ribbon
            ribbon.ExpandCollapseItem.Id = 0;
            ribbon.Items.AddRange(new DevExpress.XtraBars.BarItem[] { ribbon.ExpandCollapseItem, bbPrimero, bbAnterior, bbNuevo, bbGuardar, bbAnular, bbSiguiente, bbUltimo, bbEditar, bbCancelar, bbAdicionarMaterial, bbEditarMaterial, bbQuitarMaterial, bbImprimir, bbAyuda, bbCerrar, bbBuscar, bblotes, bbImprimirTirilla, btnTrasladar });
            ribbon.Location = new System.Drawing.Point(0, 0);
            ribbon.MaxItemId = 20;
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
            // bblotes
            bblotes.Caption = "Crear lotes";
            bblotes.Id = 17;
            bblotes.Name = "bblotes";
            bblotes.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            bblotes.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(bblotes_ItemClick);
            // bbImprimirTirilla
            bbImprimirTirilla.Caption = "Imprimir Tirilla";
            bbImprimirTirilla.Id = 18;
            bbImprimirTirilla.Name = "bbImprimirTirilla";
            bbImprimirTirilla.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            bbImprimirTirilla.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(bbImprimirTirilla_ItemClick);
            // btnTrasladar
            btnTrasladar.Caption = "Trasladar";
            btnTrasladar.Id = 19;
            btnTrasladar.Name = "btnTrasladar";
            btnTrasladar.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            btnTrasladar.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(btnTrasladar_ItemClick);
            // ribbonPage2
            ribbonPage2.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] { rbpgEdicion, rbpgNavegacion, rbpgBusqueda, rbpgImpresion, rbpgAyuda, rbpgCerrar });
            ribbonPage2.Name = "ribbonPage2";
            ribbonPage2.Text = "Menú";
            // rbpgEdicion
            rbpgEdicion.ItemLinks.Add(bbNuevo);
            rbpgEdicion.ItemLinks.Add(bbGuardar);
            rbpgEdicion.ItemLinks.Add(bbEditar);
            rbpgEdicion.ItemLinks.Add(bbCancelar);
            rbpgEdicion.ItemLinks.Add(bbAnular);
            rbpgEdicion.ItemLinks.Add(btnTrasladar);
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
            rbpgImpresion.ItemLinks.Add(bbImprimirTirilla);
            rbpgImpresion.Name = "rbpgImpresion";
            rbpgImpresion.ShowCaptionButton = false;
            rbpgImpresion.Text = "Imprimir";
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
            barManager1.DockControls.Add(barDockControlTop);
            barManager1.DockControls.Add(barDockControlBottom);
            barManager1.DockControls.Add(barDockControlLeft);
            barManager1.DockControls.Add(barDockControlRight);
            barManager1.Form = this;
            barManager1.MaxItemId = 0;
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
            // vwbusqueda
            vwbusqueda.GridControl = grdbusqueda;
            vwbusqueda.Name = "vwbusqueda";
            vwbusqueda.OptionsBehavior.Editable = false;
            vwbusqueda.OptionsBehavior.ReadOnly = true;
            vwbusqueda.OptionsView.ShowAutoFilterRow = true;
            vwbusqueda.OptionsView.ShowGroupPanel = false;
            vwbusqueda.ColumnFilterChanged += new System.EventHandler(vwbusqueda_ColumnFilterChanged);
            vwbusqueda.DoubleClick += new System.EventHandler(vwbusqueda_DoubleClick);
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
            // labelControl14
            labelControl14.Location = new System.Drawing.Point(8, 29);
            labelControl14.Name = "labelControl14";
            labelControl14.Text = "Creación";
            // dtmFechaCreacion
            dtmFechaCreacion.Location = new System.Drawing.Point(103, 26);
            dtmFechaCreacion.Name = "dtmFechaCreacion";
            dtmFechaCreacion.EditValue = null;
            dtmFechaCreacion.Size = new System.Drawing.Size(120, 20);
            // labelControl5
            labelControl5.Location = new System.Drawing.Point(8, 55);
            labelControl5.Name = "labelControl5";
            labelControl5.Text = "Fecha";
            // dtmFecha
            dtmFecha.Location = new System.Drawing.Point(103, 52);
            dtmFecha.Name = "dtmFecha";
            dtmFecha.EditValue = null;
            dtmFecha.Size = new System.Drawing.Size(120, 20);
            // groupControl2
            groupControl2.Controls.Add(labelControl14);
            groupControl2.Controls.Add(dtmFechaCreacion);
            groupControl2.Controls.Add(labelControl5);
            groupControl2.Controls.Add(dtmFecha);
            groupControl2.Location = new System.Drawing.Point(760, 74);
            groupControl2.Name = "groupControl2";
            groupControl2.Size = new System.Drawing.Size(240, 84);
            groupControl2.Text = "Fechas";
            // labelControl1
            labelControl1.Location = new System.Drawing.Point(10, 13);
            labelControl1.Name = "labelControl1";
            labelControl1.Text = "Número";
            // txtNumero
            txtNumero.Properties.ReadOnly = true;
            txtNumero.Location = new System.Drawing.Point(105, 10);
            txtNumero.Name = "txtNumero";
            txtNumero.Size = new System.Drawing.Size(130, 20);
            // chkAnulado
            chkAnulado.Properties.ReadOnly = true;
            chkAnulado.Location = new System.Drawing.Point(247, 10);
            chkAnulado.Name = "chkAnulado";
            chkAnulado.Properties.Caption = "Anulado";
            chkAnulado.Size = new System.Drawing.Size(90, 20);
            // labelControl15
            labelControl15.Location = new System.Drawing.Point(349, 13);
            labelControl15.Name = "labelControl15";
            labelControl15.Text = "Traslado";
            // txtNumTraslado
            txtNumTraslado.Properties.ReadOnly = true;
            txtNumTraslado.Location = new System.Drawing.Point(444, 10);
            txtNumTraslado.Name = "txtNumTraslado";
            txtNumTraslado.Size = new System.Drawing.Size(130, 20);
            // LabelControl4
            LabelControl4.Location = new System.Drawing.Point(10, 39);
            LabelControl4.Name = "LabelControl4";
            LabelControl4.Text = "Bodega";
            // cmbIdBodega
            cmbIdBodega.Location = new System.Drawing.Point(105, 36);
            cmbIdBodega.Name = "cmbIdBodega";
            cmbIdBodega.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbIdBodega.FormattingEnabled = true;
            cmbIdBodega.Size = new System.Drawing.Size(200, 21);
            // labelControl12
            labelControl12.Location = new System.Drawing.Point(317, 39);
            labelControl12.Name = "labelControl12";
            labelControl12.Text = "Centro costo";
            // cmbCentroCosto
            cmbCentroCosto.Location = new System.Drawing.Point(412, 36);
            cmbCentroCosto.Name = "cmbCentroCosto";
            cmbCentroCosto.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbCentroCosto.FormattingEnabled = true;
            cmbCentroCosto.Size = new System.Drawing.Size(200, 21);
            // labelControl2
            labelControl2.Location = new System.Drawing.Point(10, 65);
            labelControl2.Name = "labelControl2";
            labelControl2.Text = "Recibe";
            // txtRecibe
            txtRecibe.Location = new System.Drawing.Point(105, 62);
            txtRecibe.Name = "txtRecibe";
            txtRecibe.Size = new System.Drawing.Size(200, 20);
            // labelControl7
            labelControl7.Location = new System.Drawing.Point(10, 91);
            labelControl7.Name = "labelControl7";
            labelControl7.Text = "Cuenta débito";
            // txtCuentaDebito
            txtCuentaDebito.Location = new System.Drawing.Point(105, 88);
            txtCuentaDebito.Name = "txtCuentaDebito";
            txtCuentaDebito.Size = new System.Drawing.Size(130, 20);
            // labelControl3
            labelControl3.Location = new System.Drawing.Point(247, 91);
            labelControl3.Name = "labelControl3";
            labelControl3.Text = "Cuenta crédito";
            // txtCuentaCredito
            txtCuentaCredito.Location = new System.Drawing.Point(342, 88);
            txtCuentaCredito.Name = "txtCuentaCredito";
            txtCuentaCredito.Size = new System.Drawing.Size(130, 20);
            // labelControl10
            labelControl10.Location = new System.Drawing.Point(10, 117);
            labelControl10.Name = "labelControl10";
            labelControl10.Text = "Observaciones";
            // txtObservaciones
            txtObservaciones.Location = new System.Drawing.Point(105, 114);
            txtObservaciones.Name = "txtObservaciones";
            txtObservaciones.Size = new System.Drawing.Size(500, 44);
            // groupControl1
            groupControl1.Controls.Add(labelControl1);
            groupControl1.Controls.Add(txtNumero);
            groupControl1.Controls.Add(chkAnulado);
            groupControl1.Controls.Add(labelControl15);
            groupControl1.Controls.Add(txtNumTraslado);
            groupControl1.Controls.Add(LabelControl4);
            groupControl1.Controls.Add(cmbIdBodega);
            groupControl1.Controls.Add(labelControl12);
            groupControl1.Controls.Add(cmbCentroCosto);
            groupControl1.Controls.Add(labelControl2);
            groupControl1.Controls.Add(txtRecibe);
            groupControl1.Controls.Add(labelControl7);
            groupControl1.Controls.Add(txtCuentaDebito);
            groupControl1.Controls.Add(labelControl3);
            groupControl1.Controls.Add(txtCuentaCredito);
            groupControl1.Controls.Add(labelControl10);
            groupControl1.Controls.Add(txtObservaciones);
            groupControl1.Controls.Add(groupControl8);
            groupControl1.Controls.Add(groupControl2);
            groupControl1.Dock = System.Windows.Forms.DockStyle.Top;
            groupControl1.Name = "groupControl1";
            groupControl1.ShowCaption = false;
            groupControl1.Text = "Salida";
            groupControl1.Size = new System.Drawing.Size(1100, 170);
            // grdMateriales
            grdMateriales.Dock = System.Windows.Forms.DockStyle.Fill;
            grdMateriales.MainView = vwMateriales;
            grdMateriales.MenuManager = ribbon;
            grdMateriales.Name = "grdMateriales";
            grdMateriales.Size = new System.Drawing.Size(1100, 270);
            grdMateriales.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { vwMateriales });
            grdMateriales.DoubleClick += new System.EventHandler(grdMateriales_DoubleClick);
            grdMateriales.KeyDown += new System.Windows.Forms.KeyEventHandler(grdMateriales_KeyDown);
            // vwMateriales
            vwMateriales.GridControl = grdMateriales;
            vwMateriales.Name = "vwMateriales";
            vwMateriales.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.True;
            vwMateriales.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.True;
            vwMateriales.OptionsView.NewItemRowPosition = DevExpress.XtraGrid.Views.Grid.NewItemRowPosition.Bottom;
            vwMateriales.OptionsView.ShowGroupPanel = false;
            vwMateriales.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(vwMateriales_CellValueChanged);
            vwMateriales.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(vwMateriales_FocusedRowChanged);
            vwMateriales.KeyDown += new System.Windows.Forms.KeyEventHandler(vwMateriales_KeyDown);
            vwMateriales.ValidateRow += new DevExpress.XtraGrid.Views.Base.ValidateRowEventHandler(vwMateriales_ValidateRow);
            vwMateriales.ShowingEditor += new System.ComponentModel.CancelEventHandler(vwMateriales_ShowingEditor);
            vwMateriales.CellValueChanging += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(vwMateriales_CellValueChanging);
            vwMateriales.CustomRowCellEdit += new DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventHandler(vwMateriales_CustomRowCellEdit);
            vwMateriales.PopupMenuShowing += new DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventHandler(vwMateriales_PopupMenuShowing);
            vwMateriales.InitNewRow += new DevExpress.XtraGrid.Views.Grid.InitNewRowEventHandler(vwMateriales_InitNewRow);
            // labelControl8
            labelControl8.Location = new System.Drawing.Point(10, 29);
            labelControl8.Name = "labelControl8";
            labelControl8.Text = "Unidades";
            // txtTotalUnidades
            txtTotalUnidades.EditValue = "0";
            txtTotalUnidades.Properties.Mask.EditMask = "c2";
            txtTotalUnidades.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            txtTotalUnidades.Properties.Mask.UseMaskAsDisplayFormat = true;
            txtTotalUnidades.Properties.ReadOnly = true;
            txtTotalUnidades.Location = new System.Drawing.Point(105, 26);
            txtTotalUnidades.Name = "txtTotalUnidades";
            txtTotalUnidades.Size = new System.Drawing.Size(110, 20);
            // labelControl11
            labelControl11.Location = new System.Drawing.Point(227, 29);
            labelControl11.Name = "labelControl11";
            labelControl11.Text = "Subtotal";
            // txtTotalAntesDescuento
            txtTotalAntesDescuento.EditValue = "0";
            txtTotalAntesDescuento.Properties.Mask.EditMask = "c2";
            txtTotalAntesDescuento.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            txtTotalAntesDescuento.Properties.Mask.UseMaskAsDisplayFormat = true;
            txtTotalAntesDescuento.Properties.ReadOnly = true;
            txtTotalAntesDescuento.Location = new System.Drawing.Point(322, 26);
            txtTotalAntesDescuento.Name = "txtTotalAntesDescuento";
            txtTotalAntesDescuento.Size = new System.Drawing.Size(120, 20);
            // labelControl13
            labelControl13.Location = new System.Drawing.Point(454, 29);
            labelControl13.Name = "labelControl13";
            labelControl13.Text = "IVA";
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
            labelControl9.Text = "Impoconsumo";
            // txtTotalImpoconsumo
            txtTotalImpoconsumo.EditValue = "0";
            txtTotalImpoconsumo.Properties.Mask.EditMask = "c2";
            txtTotalImpoconsumo.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            txtTotalImpoconsumo.Properties.Mask.UseMaskAsDisplayFormat = true;
            txtTotalImpoconsumo.Properties.ReadOnly = true;
            txtTotalImpoconsumo.Location = new System.Drawing.Point(766, 26);
            txtTotalImpoconsumo.Name = "txtTotalImpoconsumo";
            txtTotalImpoconsumo.Size = new System.Drawing.Size(110, 20);
            // labelControl24
            labelControl24.Location = new System.Drawing.Point(10, 55);
            labelControl24.Name = "labelControl24";
            labelControl24.Text = "Total IPC";
            // txtTotalIPC
            txtTotalIPC.EditValue = "0";
            txtTotalIPC.Properties.Mask.EditMask = "c2";
            txtTotalIPC.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            txtTotalIPC.Properties.Mask.UseMaskAsDisplayFormat = true;
            txtTotalIPC.Properties.ReadOnly = true;
            txtTotalIPC.Location = new System.Drawing.Point(105, 52);
            txtTotalIPC.Name = "txtTotalIPC";
            txtTotalIPC.Size = new System.Drawing.Size(110, 20);
            // labelControl25
            labelControl25.Location = new System.Drawing.Point(227, 55);
            labelControl25.Name = "labelControl25";
            labelControl25.Text = "Total ICUI";
            // txtTotalICUI
            txtTotalICUI.EditValue = "0";
            txtTotalICUI.Properties.Mask.EditMask = "c2";
            txtTotalICUI.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            txtTotalICUI.Properties.Mask.UseMaskAsDisplayFormat = true;
            txtTotalICUI.Properties.ReadOnly = true;
            txtTotalICUI.Location = new System.Drawing.Point(322, 52);
            txtTotalICUI.Name = "txtTotalICUI";
            txtTotalICUI.Size = new System.Drawing.Size(120, 20);
            // labelControl26
            labelControl26.Location = new System.Drawing.Point(454, 55);
            labelControl26.Name = "labelControl26";
            labelControl26.Text = "Total IBUA";
            // txtTotalIBUA
            txtTotalIBUA.EditValue = "0";
            txtTotalIBUA.Properties.Mask.EditMask = "c2";
            txtTotalIBUA.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            txtTotalIBUA.Properties.Mask.UseMaskAsDisplayFormat = true;
            txtTotalIBUA.Properties.ReadOnly = true;
            txtTotalIBUA.Location = new System.Drawing.Point(549, 52);
            txtTotalIBUA.Name = "txtTotalIBUA";
            txtTotalIBUA.Size = new System.Drawing.Size(110, 20);
            // lblTotal
            lblTotal.Location = new System.Drawing.Point(671, 55);
            lblTotal.Name = "lblTotal";
            lblTotal.Text = "Total";
            // txtTotalDocumento
            txtTotalDocumento.EditValue = "0";
            txtTotalDocumento.Properties.Mask.EditMask = "c2";
            txtTotalDocumento.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            txtTotalDocumento.Properties.Mask.UseMaskAsDisplayFormat = true;
            txtTotalDocumento.Properties.ReadOnly = true;
            txtTotalDocumento.Location = new System.Drawing.Point(766, 52);
            txtTotalDocumento.Name = "txtTotalDocumento";
            txtTotalDocumento.Size = new System.Drawing.Size(140, 20);
            // groupControl7
            groupControl7.Controls.Add(labelControl8);
            groupControl7.Controls.Add(txtTotalUnidades);
            groupControl7.Controls.Add(labelControl11);
            groupControl7.Controls.Add(txtTotalAntesDescuento);
            groupControl7.Controls.Add(labelControl13);
            groupControl7.Controls.Add(txtValorIVA);
            groupControl7.Controls.Add(labelControl9);
            groupControl7.Controls.Add(txtTotalImpoconsumo);
            groupControl7.Controls.Add(labelControl24);
            groupControl7.Controls.Add(txtTotalIPC);
            groupControl7.Controls.Add(labelControl25);
            groupControl7.Controls.Add(txtTotalICUI);
            groupControl7.Controls.Add(labelControl26);
            groupControl7.Controls.Add(txtTotalIBUA);
            groupControl7.Controls.Add(lblTotal);
            groupControl7.Controls.Add(txtTotalDocumento);
            groupControl7.Dock = System.Windows.Forms.DockStyle.Bottom;
            groupControl7.Name = "groupControl7";
            groupControl7.Text = "Totales";
            groupControl7.Size = new System.Drawing.Size(1100, 90);
            // layoutControl1
            layoutControl1.Controls.Add(grdMateriales);
            layoutControl1.Controls.Add(groupControl7);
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
            layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { layoutControlItem2, layoutControlItem1 });
            layoutControlGroup1.Name = "Root";
            layoutControlGroup1.TextVisible = false;
            // layoutControlItem2
            layoutControlItem2.Control = grdMateriales;
            layoutControlItem2.Name = "layoutControlItem2";
            layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItem2.TextVisible = false;
            // layoutControlItem1
            layoutControlItem1.Control = groupControl1;
            layoutControlItem1.Name = "layoutControlItem1";
            layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItem1.TextVisible = false;
            // splitterItem2
            splitterItem2.Name = "splitterItem2";
            // gridView1
            gridView1.Name = "gridView1";
            // drarolorSalidas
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
            Name = "drarolorSalidas";
            Ribbon = ribbon;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = "Salidas de Inventario";
            KeyDown += new System.Windows.Forms.KeyEventHandler(drarolorSalidas_KeyDown);
            Load += new System.EventHandler(drarolorSalidas_Load);
            ((System.ComponentModel.ISupportInitialize)(txtTotalUnidades.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(txtTotalAntesDescuento.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(txtValorIVA.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(txtTotalDocumento.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(txtTotalImpoconsumo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(txtTotalIPC.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(txtTotalICUI.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(txtTotalIBUA.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(txtNumTraslado.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dtmFechaCreacion.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dtmFecha.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(txtObservaciones.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(txtRecibe.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(txtNumero.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(chkAnulado.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(txtCuentaCredito.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(txtCuentaDebito.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(vwbusqueda)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(grdbusqueda)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(popupGridBusqueda)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(popupLote)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(groupControl2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(groupControl7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(groupControl8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(splitterItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(vwMateriales)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(grdMateriales)).EndInit();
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
