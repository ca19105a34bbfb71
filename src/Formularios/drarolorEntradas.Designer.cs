namespace SELRAZO.Formularios
{
    using System;
    using System.Windows.Forms;
    using System.Drawing;
    using System.ComponentModel;

    public partial class drarolorEntradas
    {
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(drarolorEntradas));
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
            bbImprimir = new DevExpress.XtraBars.BarButtonItem();
            bbAyuda = new DevExpress.XtraBars.BarButtonItem();
            bbCerrar = new DevExpress.XtraBars.BarButtonItem();
            bbBuscar = new DevExpress.XtraBars.BarButtonItem();
            popupGridBusqueda = new DevExpress.XtraBars.PopupControlContainer(components);
            grdbusqueda = new DevExpress.XtraGrid.GridControl();
            vwbusqueda = new DevExpress.XtraGrid.Views.Grid.GridView();
            bbRemision = new DevExpress.XtraBars.BarButtonItem();
            bblotes = new DevExpress.XtraBars.BarButtonItem();
            bbImprimirTirilla = new DevExpress.XtraBars.BarButtonItem();
            ribbonPage2 = new DevExpress.XtraBars.Ribbon.RibbonPage();
            rbpgEdicion = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            rbpgNavegacion = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            rbpgBusqueda = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            rbpgImprimir = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            rbpgAyuda = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            rbpgCerrar = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            grdMateriales = new DevExpress.XtraGrid.GridControl();
            vwMateriales = new DevExpress.XtraGrid.Views.Grid.GridView();
            groupControl1 = new DevExpress.XtraEditors.GroupControl();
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
            labelControl10 = new DevExpress.XtraEditors.LabelControl();
            txtTotalAntesDescuento = new DevExpress.XtraEditors.TextEdit();
            labelControl6 = new DevExpress.XtraEditors.LabelControl();
            txtTotalUnidades = new DevExpress.XtraEditors.TextEdit();
            txtNombreCliente = new DevExpress.XtraEditors.TextEdit();
            txtIdCliente = new DevExpress.XtraEditors.TextEdit();
            groupControl2 = new DevExpress.XtraEditors.GroupControl();
            dtmFecha = new DevExpress.XtraEditors.DateEdit();
            labelControl7 = new DevExpress.XtraEditors.LabelControl();
            labelControl5 = new DevExpress.XtraEditors.LabelControl();
            dtmFechaCreacion = new DevExpress.XtraEditors.DateEdit();
            labelControl15 = new DevExpress.XtraEditors.LabelControl();
            labelControl14 = new DevExpress.XtraEditors.LabelControl();
            groupControl8 = new DevExpress.XtraEditors.GroupControl();
            cmbConsecutivo = new System.Windows.Forms.ComboBox();
            labelControl13 = new DevExpress.XtraEditors.LabelControl();
            cmbIdProyecto = new System.Windows.Forms.ComboBox();
            labelControl11 = new DevExpress.XtraEditors.LabelControl();
            txtCuentaDebito = new DevExpress.XtraEditors.TextEdit();
            txtCuentaCredito = new DevExpress.XtraEditors.TextEdit();
            chkAnulado = new DevExpress.XtraEditors.CheckEdit();
            txtObservaciones = new DevExpress.XtraEditors.MemoEdit();
            cmbIdBodega = new System.Windows.Forms.ComboBox();
            LabelControl4 = new DevExpress.XtraEditors.LabelControl();
            labelControl2 = new DevExpress.XtraEditors.LabelControl();
            txtNumero = new DevExpress.XtraEditors.TextEdit();
            labelControl1 = new DevExpress.XtraEditors.LabelControl();
            layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            splitterItem1 = new DevExpress.XtraLayout.SplitterItem();
            popupLote = new DevExpress.XtraBars.PopupMenu(components);
            barManager1 = new DevExpress.XtraBars.BarManager(components);
            barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            ((System.ComponentModel.ISupportInitialize)(ribbon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(popupGridBusqueda)).BeginInit();
            popupGridBusqueda.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(grdbusqueda)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(vwbusqueda)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControl1)).BeginInit();
            layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(grdMateriales)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(vwMateriales)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(groupControl1)).BeginInit();
            groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(txtTotalIBUA.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtTotalICUI.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtTotalIPC.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtTotalImpoconsumo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtTotalDocumento.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtValorIVA.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtTotalAntesDescuento.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtTotalUnidades.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtNombreCliente.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtIdCliente.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(groupControl2)).BeginInit();
            groupControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(dtmFecha.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dtmFecha.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dtmFechaCreacion.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dtmFechaCreacion.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(groupControl8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtCuentaDebito.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtCuentaCredito.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(chkAnulado.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtObservaciones.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtNumero.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(splitterItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(popupLote)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(barManager1)).BeginInit();
            SuspendLayout();
            // 
            // ribbon
            // 
            ribbon.ApplicationButtonText = null;
            ribbon.AutoSizeItems = true;
            ribbon.DrawGroupsBorder = false;
            ribbon.ExpandCollapseItem.Id = 0;
            ribbon.Items.AddRange(new DevExpress.XtraBars.BarItem[] { ribbon.ExpandCollapseItem, bbPrimero, bbAnterior, bbNuevo, bbGuardar, bbAnular, bbSiguiente, bbUltimo, bbEditar, bbCancelar, bbAdicionarMaterial, bbEditarMaterial, bbQuitarMaterial, bbImprimir, bbAyuda, bbCerrar, bbBuscar, bbRemision, bblotes, bbImprimirTirilla });
            ribbon.Location = new System.Drawing.Point(0, 0);
            ribbon.MaxItemId = 33;
            ribbon.Name = "ribbon";
            ribbon.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] { ribbonPage2 });
            ribbon.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonControlStyle.Office2010;
            ribbon.ShowApplicationButton = DevExpress.Utils.DefaultBoolean.False;
            ribbon.ShowCategoryInCaption = false;
            ribbon.ShowExpandCollapseButton = DevExpress.Utils.DefaultBoolean.False;
            ribbon.ShowFullScreenButton = DevExpress.Utils.DefaultBoolean.False;
            ribbon.ShowPageHeadersMode = DevExpress.XtraBars.Ribbon.ShowPageHeadersMode.Show;
            ribbon.ShowToolbarCustomizeItem = false;
            ribbon.Size = new System.Drawing.Size(1038, 102);
            ribbon.Toolbar.ShowCustomizeItem = false;
            ribbon.ToolbarLocation = DevExpress.XtraBars.Ribbon.RibbonQuickAccessToolbarLocation.Hidden;
            // 
            // bbPrimero
            // 
            bbPrimero.Caption = "Primer Registro";
            bbPrimero.Glyph = ((System.Drawing.Image)(resources.GetObject("bbPrimero.Glyph")));
            bbPrimero.Id = 13;
            bbPrimero.ItemAppearance.Normal.Options.UseImage = true;
            bbPrimero.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bbPrimero.LargeGlyph")));
            bbPrimero.Name = "bbPrimero";
            bbPrimero.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            bbPrimero.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(bbPrimero_ItemClick);
            // 
            // bbAnterior
            // 
            bbAnterior.Caption = "Registro Anterior";
            bbAnterior.Description = "Registro Anterior";
            bbAnterior.Glyph = ((System.Drawing.Image)(resources.GetObject("bbAnterior.Glyph")));
            bbAnterior.Id = 14;
            bbAnterior.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bbAnterior.LargeGlyph")));
            bbAnterior.Name = "bbAnterior";
            bbAnterior.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            bbAnterior.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(bbAnterior_ItemClick);
            // 
            // bbNuevo
            // 
            bbNuevo.Caption = "Nuevo";
            bbNuevo.Glyph = ((System.Drawing.Image)(resources.GetObject("bbNuevo.Glyph")));
            bbNuevo.Id = 15;
            bbNuevo.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bbNuevo.LargeGlyph")));
            bbNuevo.Name = "bbNuevo";
            bbNuevo.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            bbNuevo.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(bbNuevo_ItemClick);
            // 
            // bbGuardar
            // 
            bbGuardar.Caption = "Guardar";
            bbGuardar.Glyph = ((System.Drawing.Image)(resources.GetObject("bbGuardar.Glyph")));
            bbGuardar.Id = 16;
            bbGuardar.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bbGuardar.LargeGlyph")));
            bbGuardar.Name = "bbGuardar";
            bbGuardar.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            bbGuardar.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(bbGuardar_ItemClick);
            // 
            // bbAnular
            // 
            bbAnular.Caption = "Anular";
            bbAnular.Glyph = ((System.Drawing.Image)(resources.GetObject("bbAnular.Glyph")));
            bbAnular.Id = 17;
            bbAnular.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bbAnular.LargeGlyph")));
            bbAnular.Name = "bbAnular";
            bbAnular.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            bbAnular.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            bbAnular.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(bbAnular_ItemClick);
            // 
            // bbSiguiente
            // 
            bbSiguiente.Caption = "Registro Siguiente";
            bbSiguiente.Glyph = ((System.Drawing.Image)(resources.GetObject("bbSiguiente.Glyph")));
            bbSiguiente.Id = 19;
            bbSiguiente.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bbSiguiente.LargeGlyph")));
            bbSiguiente.Name = "bbSiguiente";
            bbSiguiente.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(bbSiguiente_ItemClick);
            // 
            // bbUltimo
            // 
            bbUltimo.Caption = "Ultimo Registro";
            bbUltimo.Glyph = ((System.Drawing.Image)(resources.GetObject("bbUltimo.Glyph")));
            bbUltimo.Id = 20;
            bbUltimo.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bbUltimo.LargeGlyph")));
            bbUltimo.Name = "bbUltimo";
            bbUltimo.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(bbUltimo_ItemClick);
            // 
            // bbEditar
            // 
            bbEditar.Caption = "Editar";
            bbEditar.Glyph = ((System.Drawing.Image)(resources.GetObject("bbEditar.Glyph")));
            bbEditar.Id = 21;
            bbEditar.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bbEditar.LargeGlyph")));
            bbEditar.Name = "bbEditar";
            bbEditar.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(bbEditar_ItemClick);
            // 
            // bbCancelar
            // 
            bbCancelar.Caption = "Cancelar";
            bbCancelar.Glyph = ((System.Drawing.Image)(resources.GetObject("bbCancelar.Glyph")));
            bbCancelar.Id = 22;
            bbCancelar.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bbCancelar.LargeGlyph")));
            bbCancelar.Name = "bbCancelar";
            bbCancelar.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(bbCancelar_ItemClick);
            // 
            // bbAdicionarMaterial
            // 
            bbAdicionarMaterial.Caption = "Adicionar Material";
            bbAdicionarMaterial.Id = 23;
            bbAdicionarMaterial.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bbAdicionarMaterial.LargeGlyph")));
            bbAdicionarMaterial.Name = "bbAdicionarMaterial";
            // 
            // bbEditarMaterial
            // 
            bbEditarMaterial.Caption = "Editar Material";
            bbEditarMaterial.Id = 24;
            bbEditarMaterial.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bbEditarMaterial.LargeGlyph")));
            bbEditarMaterial.Name = "bbEditarMaterial";
            // 
            // bbQuitarMaterial
            // 
            bbQuitarMaterial.Caption = "Quitar Material";
            bbQuitarMaterial.Id = 25;
            bbQuitarMaterial.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bbQuitarMaterial.LargeGlyph")));
            bbQuitarMaterial.Name = "bbQuitarMaterial";
            // 
            // bbImprimir
            // 
            bbImprimir.Caption = "Imprimir";
            bbImprimir.Glyph = ((System.Drawing.Image)(resources.GetObject("bbImprimir.Glyph")));
            bbImprimir.Id = 26;
            bbImprimir.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bbImprimir.LargeGlyph")));
            bbImprimir.Name = "bbImprimir";
            bbImprimir.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(bbImprimir_ItemClick);
            // 
            // bbAyuda
            // 
            bbAyuda.Caption = "Ayuda";
            bbAyuda.CategoryGuid = new System.Guid("6ffddb2b-9015-4d97-a4c1-91613e0ef537");
            bbAyuda.Glyph = ((System.Drawing.Image)(resources.GetObject("bbAyuda.Glyph")));
            bbAyuda.Id = 27;
            bbAyuda.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bbAyuda.LargeGlyph")));
            bbAyuda.Name = "bbAyuda";
            bbAyuda.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(bbAyuda_ItemClick);
            // 
            // bbCerrar
            // 
            bbCerrar.Caption = "Cerrar";
            bbCerrar.CategoryGuid = new System.Guid("6ffddb2b-9015-4d97-a4c1-91613e0ef537");
            bbCerrar.Glyph = ((System.Drawing.Image)(resources.GetObject("bbCerrar.Glyph")));
            bbCerrar.Id = 28;
            bbCerrar.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bbCerrar.LargeGlyph")));
            bbCerrar.Name = "bbCerrar";
            bbCerrar.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(bbCerrar_ItemClick);
            // 
            // bbBuscar
            // 
            bbBuscar.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
            bbBuscar.Caption = "Buscar";
            bbBuscar.CategoryGuid = new System.Guid("6ffddb2b-9015-4d97-a4c1-91613e0ef537");
            bbBuscar.DropDownControl = popupGridBusqueda;
            bbBuscar.Glyph = ((System.Drawing.Image)(resources.GetObject("bbBuscar.Glyph")));
            bbBuscar.Id = 29;
            bbBuscar.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bbBuscar.LargeGlyph")));
            bbBuscar.Name = "bbBuscar";
            // 
            // popupGridBusqueda
            // 
            popupGridBusqueda.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            popupGridBusqueda.Controls.Add(grdbusqueda);
            popupGridBusqueda.Location = new System.Drawing.Point(226, 275);
            popupGridBusqueda.Name = "popupGridBusqueda";
            popupGridBusqueda.Ribbon = ribbon;
            popupGridBusqueda.Size = new System.Drawing.Size(531, 311);
            popupGridBusqueda.TabIndex = 151;
            popupGridBusqueda.Visible = false;
            // 
            // grdbusqueda
            // 
            grdbusqueda.Location = new System.Drawing.Point(0, 0);
            grdbusqueda.MainView = vwbusqueda;
            grdbusqueda.MenuManager = ribbon;
            grdbusqueda.Name = "grdbusqueda";
            grdbusqueda.Size = new System.Drawing.Size(531, 311);
            grdbusqueda.TabIndex = 34;
            grdbusqueda.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { vwbusqueda });
            grdbusqueda.DoubleClick += new System.EventHandler(grdbusqueda_DoubleClick);
            // 
            // vwbusqueda
            // 
            vwbusqueda.GridControl = grdbusqueda;
            vwbusqueda.Name = "vwbusqueda";
            vwbusqueda.OptionsBehavior.Editable = false;
            vwbusqueda.OptionsBehavior.ReadOnly = true;
            vwbusqueda.OptionsView.ShowAutoFilterRow = true;
            vwbusqueda.OptionsView.ShowGroupPanel = false;
            vwbusqueda.ColumnFilterChanged += new System.EventHandler(vwbusqueda_ColumnFilterChanged);
            // 
            // bbRemision
            // 
            bbRemision.Caption = "Saldos Remisión";
            bbRemision.Glyph = ((System.Drawing.Image)(resources.GetObject("bbRemision.Glyph")));
            bbRemision.Id = 30;
            bbRemision.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bbRemision.LargeGlyph")));
            bbRemision.Name = "bbRemision";
            bbRemision.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(bbRemision_ItemClick);
            // 
            // bblotes
            // 
            bblotes.Caption = "Crear lotes";
            bblotes.Glyph = ((System.Drawing.Image)(resources.GetObject("bblotes.Glyph")));
            bblotes.Id = 31;
            bblotes.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bblotes.LargeGlyph")));
            bblotes.Name = "bblotes";
            bblotes.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(bblotes_ItemClick);
            // 
            // bbImprimirTirilla
            // 
            bbImprimirTirilla.Caption = "Imprimir Tirilla";
            bbImprimirTirilla.Glyph = ((System.Drawing.Image)(resources.GetObject("bbImprimirTirilla.Glyph")));
            bbImprimirTirilla.Id = 32;
            bbImprimirTirilla.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bbImprimirTirilla.LargeGlyph")));
            bbImprimirTirilla.Name = "bbImprimirTirilla";
            bbImprimirTirilla.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(bbImprimirTirilla_ItemClick);
            // 
            // ribbonPage2
            // 
            ribbonPage2.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] { rbpgEdicion, rbpgNavegacion, rbpgBusqueda, rbpgImprimir, rbpgAyuda, rbpgCerrar });
            ribbonPage2.Name = "ribbonPage2";
            ribbonPage2.Text = "Menú";
            // 
            // rbpgEdicion
            // 
            rbpgEdicion.ItemLinks.Add(bbNuevo);
            rbpgEdicion.ItemLinks.Add(bbGuardar);
            rbpgEdicion.ItemLinks.Add(bbEditar);
            rbpgEdicion.ItemLinks.Add(bbCancelar);
            rbpgEdicion.ItemLinks.Add(bbAnular);
            rbpgEdicion.Name = "rbpgEdicion";
            rbpgEdicion.ShowCaptionButton = false;
            rbpgEdicion.Text = "Edición";
            // 
            // rbpgNavegacion
            // 
            rbpgNavegacion.ItemLinks.Add(bbPrimero);
            rbpgNavegacion.ItemLinks.Add(bbAnterior);
            rbpgNavegacion.ItemLinks.Add(bbSiguiente);
            rbpgNavegacion.ItemLinks.Add(bbUltimo);
            rbpgNavegacion.Name = "rbpgNavegacion";
            rbpgNavegacion.ShowCaptionButton = false;
            rbpgNavegacion.Text = "Navegación";
            // 
            // rbpgBusqueda
            // 
            rbpgBusqueda.ItemLinks.Add(bbBuscar);
            rbpgBusqueda.Name = "rbpgBusqueda";
            rbpgBusqueda.ShowCaptionButton = false;
            rbpgBusqueda.Text = "Busqueda";
            // 
            // rbpgImprimir
            // 
            rbpgImprimir.ItemLinks.Add(bbImprimir);
            rbpgImprimir.ItemLinks.Add(bbImprimirTirilla);
            rbpgImprimir.Name = "rbpgImprimir";
            rbpgImprimir.ShowCaptionButton = false;
            rbpgImprimir.Text = "Imprimir";
            // 
            // rbpgAyuda
            // 
            rbpgAyuda.ItemLinks.Add(bbAyuda);
            rbpgAyuda.Name = "rbpgAyuda";
            rbpgAyuda.ShowCaptionButton = false;
            rbpgAyuda.Text = "Ayuda";
            // 
            // rbpgCerrar
            // 
            rbpgCerrar.ItemLinks.Add(bbCerrar);
            rbpgCerrar.Name = "rbpgCerrar";
            rbpgCerrar.ShowCaptionButton = false;
            rbpgCerrar.Text = "Cerrar";
            // 
            // layoutControl1
            // 
            layoutControl1.Controls.Add(grdMateriales);
            layoutControl1.Controls.Add(groupControl1);
            layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            layoutControl1.Location = new System.Drawing.Point(0, 102);
            layoutControl1.Name = "layoutControl1";
            layoutControl1.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(440, 262, 250, 350);
            layoutControl1.OptionsFocus.EnableAutoTabOrder = false;
            layoutControl1.Root = layoutControlGroup1;
            layoutControl1.Size = new System.Drawing.Size(1038, 476);
            layoutControl1.TabIndex = 1;
            layoutControl1.Text = "layoutControl1";
            // 
            // grdMateriales
            // 
            grdMateriales.Location = new System.Drawing.Point(12, 250);
            grdMateriales.MainView = vwMateriales;
            grdMateriales.MenuManager = ribbon;
            grdMateriales.Name = "grdMateriales";
            grdMateriales.Size = new System.Drawing.Size(1014, 214);
            grdMateriales.TabIndex = 32;
            grdMateriales.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { vwMateriales });
            grdMateriales.KeyDown += new System.Windows.Forms.KeyEventHandler(grdMateriales_KeyDown);
            // 
            // vwMateriales
            // 
            vwMateriales.ColumnPanelRowHeight = 40;
            vwMateriales.GridControl = grdMateriales;
            vwMateriales.Name = "vwMateriales";
            vwMateriales.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.True;
            vwMateriales.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.True;
            vwMateriales.OptionsView.NewItemRowPosition = DevExpress.XtraGrid.Views.Grid.NewItemRowPosition.Bottom;
            vwMateriales.OptionsView.ShowGroupPanel = false;
            vwMateriales.CustomRowCellEdit += new DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventHandler(vwMateriales_CustomRowCellEdit);
            vwMateriales.PopupMenuShowing += new DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventHandler(vwMateriales_PopupMenuShowing);
            vwMateriales.ShowingEditor += new System.ComponentModel.CancelEventHandler(vwMateriales_ShowingEditor);
            vwMateriales.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(vwMateriales_FocusedRowChanged);
            vwMateriales.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(vwMateriales_CellValueChanged);
            vwMateriales.CellValueChanging += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(vwMateriales_CellValueChanging);
            vwMateriales.ValidateRow += new DevExpress.XtraGrid.Views.Base.ValidateRowEventHandler(vwMateriales_ValidateRow);
            vwMateriales.KeyDown += new System.Windows.Forms.KeyEventHandler(vwMateriales_KeyDown);
            // 
            // groupControl1
            // 
            groupControl1.Controls.Add(txtTotalIBUA);
            groupControl1.Controls.Add(labelControl26);
            groupControl1.Controls.Add(txtTotalICUI);
            groupControl1.Controls.Add(labelControl25);
            groupControl1.Controls.Add(txtTotalIPC);
            groupControl1.Controls.Add(labelControl24);
            groupControl1.Controls.Add(txtTotalImpoconsumo);
            groupControl1.Controls.Add(labelControl9);
            groupControl1.Controls.Add(txtTotalDocumento);
            groupControl1.Controls.Add(lblTotal);
            groupControl1.Controls.Add(txtValorIVA);
            groupControl1.Controls.Add(labelControl10);
            groupControl1.Controls.Add(txtTotalAntesDescuento);
            groupControl1.Controls.Add(labelControl6);
            groupControl1.Controls.Add(txtTotalUnidades);
            groupControl1.Controls.Add(txtNombreCliente);
            groupControl1.Controls.Add(txtIdCliente);
            groupControl1.Controls.Add(groupControl2);
            groupControl1.Controls.Add(popupGridBusqueda);
            groupControl1.Controls.Add(labelControl15);
            groupControl1.Controls.Add(labelControl14);
            groupControl1.Controls.Add(groupControl8);
            groupControl1.Controls.Add(cmbConsecutivo);
            groupControl1.Controls.Add(labelControl13);
            groupControl1.Controls.Add(cmbIdProyecto);
            groupControl1.Controls.Add(labelControl11);
            groupControl1.Controls.Add(txtCuentaDebito);
            groupControl1.Controls.Add(txtCuentaCredito);
            groupControl1.Controls.Add(chkAnulado);
            groupControl1.Controls.Add(txtObservaciones);
            groupControl1.Controls.Add(cmbIdBodega);
            groupControl1.Controls.Add(LabelControl4);
            groupControl1.Controls.Add(labelControl2);
            groupControl1.Controls.Add(txtNumero);
            groupControl1.Controls.Add(labelControl1);
            groupControl1.Location = new System.Drawing.Point(12, 12);
            groupControl1.Name = "groupControl1";
            groupControl1.ShowCaption = false;
            groupControl1.Size = new System.Drawing.Size(1014, 229);
            groupControl1.TabIndex = 31;
            groupControl1.Text = "groupControl1";
            // 
            // txtTotalIBUA
            // 
            txtTotalIBUA.EditValue = "0";
            txtTotalIBUA.Location = new System.Drawing.Point(554, 149);
            txtTotalIBUA.Name = "txtTotalIBUA";
            txtTotalIBUA.Properties.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            txtTotalIBUA.Properties.Appearance.Options.UseFont = true;
            txtTotalIBUA.Properties.Appearance.Options.UseTextOptions = true;
            txtTotalIBUA.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            txtTotalIBUA.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            txtTotalIBUA.Properties.Mask.EditMask = "c0";
            txtTotalIBUA.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            txtTotalIBUA.Properties.Mask.UseMaskAsDisplayFormat = true;
            txtTotalIBUA.Properties.MaxLength = 10;
            txtTotalIBUA.Properties.ReadOnly = true;
            txtTotalIBUA.Size = new System.Drawing.Size(160, 22);
            txtTotalIBUA.TabIndex = 246;
            // 
            // labelControl26
            // 
            labelControl26.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            labelControl26.Appearance.ForeColor = System.Drawing.Color.DarkRed;
            labelControl26.LineColor = System.Drawing.Color.Orange;
            labelControl26.LineLocation = DevExpress.XtraEditors.LineLocation.Bottom;
            labelControl26.LineOrientation = DevExpress.XtraEditors.LabelLineOrientation.Horizontal;
            labelControl26.LineVisible = true;
            labelControl26.Location = new System.Drawing.Point(433, 149);
            labelControl26.Name = "labelControl26";
            labelControl26.Size = new System.Drawing.Size(60, 19);
            labelControl26.TabIndex = 245;
            labelControl26.Text = "Total IBUA";
            // 
            // txtTotalICUI
            // 
            txtTotalICUI.EditValue = "0";
            txtTotalICUI.Location = new System.Drawing.Point(554, 126);
            txtTotalICUI.Name = "txtTotalICUI";
            txtTotalICUI.Properties.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            txtTotalICUI.Properties.Appearance.Options.UseFont = true;
            txtTotalICUI.Properties.Appearance.Options.UseTextOptions = true;
            txtTotalICUI.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            txtTotalICUI.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            txtTotalICUI.Properties.Mask.EditMask = "c0";
            txtTotalICUI.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            txtTotalICUI.Properties.Mask.UseMaskAsDisplayFormat = true;
            txtTotalICUI.Properties.MaxLength = 10;
            txtTotalICUI.Properties.ReadOnly = true;
            txtTotalICUI.Size = new System.Drawing.Size(160, 22);
            txtTotalICUI.TabIndex = 244;
            // 
            // labelControl25
            // 
            labelControl25.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            labelControl25.Appearance.ForeColor = System.Drawing.Color.DarkRed;
            labelControl25.LineColor = System.Drawing.Color.Orange;
            labelControl25.LineLocation = DevExpress.XtraEditors.LineLocation.Bottom;
            labelControl25.LineOrientation = DevExpress.XtraEditors.LabelLineOrientation.Horizontal;
            labelControl25.LineVisible = true;
            labelControl25.Location = new System.Drawing.Point(433, 128);
            labelControl25.Name = "labelControl25";
            labelControl25.Size = new System.Drawing.Size(58, 19);
            labelControl25.TabIndex = 243;
            labelControl25.Text = "Total ICUI";
            // 
            // txtTotalIPC
            // 
            txtTotalIPC.EditValue = "0";
            txtTotalIPC.Location = new System.Drawing.Point(554, 172);
            txtTotalIPC.Name = "txtTotalIPC";
            txtTotalIPC.Properties.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            txtTotalIPC.Properties.Appearance.Options.UseFont = true;
            txtTotalIPC.Properties.Appearance.Options.UseTextOptions = true;
            txtTotalIPC.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            txtTotalIPC.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            txtTotalIPC.Properties.Mask.EditMask = "c0";
            txtTotalIPC.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            txtTotalIPC.Properties.Mask.UseMaskAsDisplayFormat = true;
            txtTotalIPC.Properties.MaxLength = 10;
            txtTotalIPC.Properties.ReadOnly = true;
            txtTotalIPC.Size = new System.Drawing.Size(160, 22);
            txtTotalIPC.TabIndex = 242;
            // 
            // labelControl24
            // 
            labelControl24.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            labelControl24.Appearance.ForeColor = System.Drawing.Color.DarkRed;
            labelControl24.LineColor = System.Drawing.Color.Orange;
            labelControl24.LineLocation = DevExpress.XtraEditors.LineLocation.Bottom;
            labelControl24.LineOrientation = DevExpress.XtraEditors.LabelLineOrientation.Horizontal;
            labelControl24.LineVisible = true;
            labelControl24.Location = new System.Drawing.Point(433, 174);
            labelControl24.Name = "labelControl24";
            labelControl24.Size = new System.Drawing.Size(52, 19);
            labelControl24.TabIndex = 241;
            labelControl24.Text = "Total IPC";
            // 
            // txtTotalImpoconsumo
            // 
            txtTotalImpoconsumo.EditValue = "0";
            txtTotalImpoconsumo.Location = new System.Drawing.Point(554, 103);
            txtTotalImpoconsumo.Name = "txtTotalImpoconsumo";
            txtTotalImpoconsumo.Properties.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            txtTotalImpoconsumo.Properties.Appearance.Options.UseFont = true;
            txtTotalImpoconsumo.Properties.Appearance.Options.UseTextOptions = true;
            txtTotalImpoconsumo.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            txtTotalImpoconsumo.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            txtTotalImpoconsumo.Properties.Mask.EditMask = "c0";
            txtTotalImpoconsumo.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            txtTotalImpoconsumo.Properties.Mask.UseMaskAsDisplayFormat = true;
            txtTotalImpoconsumo.Properties.MaxLength = 10;
            txtTotalImpoconsumo.Properties.ReadOnly = true;
            txtTotalImpoconsumo.Size = new System.Drawing.Size(160, 22);
            txtTotalImpoconsumo.TabIndex = 240;
            // 
            // labelControl9
            // 
            labelControl9.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            labelControl9.Appearance.ForeColor = System.Drawing.Color.DarkRed;
            labelControl9.LineColor = System.Drawing.Color.Orange;
            labelControl9.LineLocation = DevExpress.XtraEditors.LineLocation.Bottom;
            labelControl9.LineOrientation = DevExpress.XtraEditors.LabelLineOrientation.Horizontal;
            labelControl9.LineVisible = true;
            labelControl9.Location = new System.Drawing.Point(433, 105);
            labelControl9.Name = "labelControl9";
            labelControl9.Size = new System.Drawing.Size(113, 19);
            labelControl9.TabIndex = 239;
            labelControl9.Text = "Total Impoconsumo";
            // 
            // txtTotalDocumento
            // 
            txtTotalDocumento.EditValue = "0";
            txtTotalDocumento.Location = new System.Drawing.Point(554, 195);
            txtTotalDocumento.Name = "txtTotalDocumento";
            txtTotalDocumento.Properties.Appearance.BackColor = System.Drawing.Color.White;
            txtTotalDocumento.Properties.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            txtTotalDocumento.Properties.Appearance.ForeColor = System.Drawing.Color.Black;
            txtTotalDocumento.Properties.Appearance.Options.UseBackColor = true;
            txtTotalDocumento.Properties.Appearance.Options.UseFont = true;
            txtTotalDocumento.Properties.Appearance.Options.UseForeColor = true;
            txtTotalDocumento.Properties.Appearance.Options.UseTextOptions = true;
            txtTotalDocumento.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            txtTotalDocumento.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            txtTotalDocumento.Properties.Mask.EditMask = "c0";
            txtTotalDocumento.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            txtTotalDocumento.Properties.Mask.UseMaskAsDisplayFormat = true;
            txtTotalDocumento.Properties.MaxLength = 10;
            txtTotalDocumento.Properties.ReadOnly = true;
            txtTotalDocumento.Size = new System.Drawing.Size(160, 26);
            txtTotalDocumento.TabIndex = 238;
            // 
            // lblTotal
            // 
            lblTotal.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            lblTotal.Appearance.ForeColor = System.Drawing.Color.DarkRed;
            lblTotal.LineColor = System.Drawing.Color.Orange;
            lblTotal.LineLocation = DevExpress.XtraEditors.LineLocation.Bottom;
            lblTotal.LineOrientation = DevExpress.XtraEditors.LabelLineOrientation.Horizontal;
            lblTotal.LineVisible = true;
            lblTotal.Location = new System.Drawing.Point(433, 199);
            lblTotal.Name = "lblTotal";
            lblTotal.Size = new System.Drawing.Size(97, 19);
            lblTotal.TabIndex = 236;
            lblTotal.Text = "Total Documento";
            // 
            // txtValorIVA
            // 
            txtValorIVA.EditValue = "0";
            txtValorIVA.Location = new System.Drawing.Point(554, 80);
            txtValorIVA.Name = "txtValorIVA";
            txtValorIVA.Properties.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            txtValorIVA.Properties.Appearance.Options.UseFont = true;
            txtValorIVA.Properties.Appearance.Options.UseTextOptions = true;
            txtValorIVA.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            txtValorIVA.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            txtValorIVA.Properties.Mask.EditMask = "c0";
            txtValorIVA.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            txtValorIVA.Properties.Mask.UseMaskAsDisplayFormat = true;
            txtValorIVA.Properties.MaxLength = 10;
            txtValorIVA.Properties.ReadOnly = true;
            txtValorIVA.Size = new System.Drawing.Size(160, 22);
            txtValorIVA.TabIndex = 237;
            // 
            // labelControl10
            // 
            labelControl10.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            labelControl10.Appearance.ForeColor = System.Drawing.Color.DarkRed;
            labelControl10.LineColor = System.Drawing.Color.Orange;
            labelControl10.LineLocation = DevExpress.XtraEditors.LineLocation.Bottom;
            labelControl10.LineOrientation = DevExpress.XtraEditors.LabelLineOrientation.Horizontal;
            labelControl10.LineVisible = true;
            labelControl10.Location = new System.Drawing.Point(433, 82);
            labelControl10.Name = "labelControl10";
            labelControl10.Size = new System.Drawing.Size(53, 19);
            labelControl10.TabIndex = 235;
            labelControl10.Text = "Total IVA";
            // 
            // txtTotalAntesDescuento
            // 
            txtTotalAntesDescuento.EditValue = "0";
            txtTotalAntesDescuento.Location = new System.Drawing.Point(554, 57);
            txtTotalAntesDescuento.Name = "txtTotalAntesDescuento";
            txtTotalAntesDescuento.Properties.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            txtTotalAntesDescuento.Properties.Appearance.Options.UseFont = true;
            txtTotalAntesDescuento.Properties.Appearance.Options.UseTextOptions = true;
            txtTotalAntesDescuento.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            txtTotalAntesDescuento.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            txtTotalAntesDescuento.Properties.Mask.EditMask = "c0";
            txtTotalAntesDescuento.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            txtTotalAntesDescuento.Properties.Mask.UseMaskAsDisplayFormat = true;
            txtTotalAntesDescuento.Properties.MaxLength = 10;
            txtTotalAntesDescuento.Properties.ReadOnly = true;
            txtTotalAntesDescuento.Size = new System.Drawing.Size(160, 22);
            txtTotalAntesDescuento.TabIndex = 234;
            // 
            // labelControl6
            // 
            labelControl6.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            labelControl6.Appearance.ForeColor = System.Drawing.Color.DarkRed;
            labelControl6.LineColor = System.Drawing.Color.Orange;
            labelControl6.LineLocation = DevExpress.XtraEditors.LineLocation.Bottom;
            labelControl6.LineOrientation = DevExpress.XtraEditors.LabelLineOrientation.Horizontal;
            labelControl6.LineVisible = true;
            labelControl6.Location = new System.Drawing.Point(433, 59);
            labelControl6.Name = "labelControl6";
            labelControl6.Size = new System.Drawing.Size(47, 19);
            labelControl6.TabIndex = 233;
            labelControl6.Text = "Subtotal";
            // 
            // txtTotalUnidades
            // 
            txtTotalUnidades.EditValue = "0";
            txtTotalUnidades.Location = new System.Drawing.Point(554, 34);
            txtTotalUnidades.Name = "txtTotalUnidades";
            txtTotalUnidades.Properties.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            txtTotalUnidades.Properties.Appearance.ForeColor = System.Drawing.Color.Black;
            txtTotalUnidades.Properties.Appearance.Options.UseFont = true;
            txtTotalUnidades.Properties.Appearance.Options.UseForeColor = true;
            txtTotalUnidades.Properties.Appearance.Options.UseTextOptions = true;
            txtTotalUnidades.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            txtTotalUnidades.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            txtTotalUnidades.Properties.Mask.EditMask = "c2";
            txtTotalUnidades.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            txtTotalUnidades.Properties.Mask.UseMaskAsDisplayFormat = true;
            txtTotalUnidades.Properties.MaxLength = 10;
            txtTotalUnidades.Properties.ReadOnly = true;
            txtTotalUnidades.Size = new System.Drawing.Size(160, 22);
            txtTotalUnidades.TabIndex = 164;
            // 
            // txtNombreCliente
            // 
            txtNombreCliente.Location = new System.Drawing.Point(730, 199);
            txtNombreCliente.Name = "txtNombreCliente";
            txtNombreCliente.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            txtNombreCliente.Properties.MaxLength = 10;
            txtNombreCliente.Properties.ReadOnly = true;
            txtNombreCliente.Size = new System.Drawing.Size(197, 20);
            txtNombreCliente.TabIndex = 162;
            txtNombreCliente.Visible = false;
            // 
            // txtIdCliente
            // 
            txtIdCliente.Location = new System.Drawing.Point(786, 181);
            txtIdCliente.Name = "txtIdCliente";
            txtIdCliente.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            txtIdCliente.Properties.MaxLength = 20;
            txtIdCliente.Size = new System.Drawing.Size(104, 20);
            txtIdCliente.TabIndex = 161;
            txtIdCliente.Tag = "122";
            txtIdCliente.Visible = false;
            txtIdCliente.KeyDown += new System.Windows.Forms.KeyEventHandler(txtIdCliente_KeyDown);
            // 
            // groupControl2
            // 
            groupControl2.Controls.Add(dtmFecha);
            groupControl2.Controls.Add(labelControl7);
            groupControl2.Controls.Add(labelControl5);
            groupControl2.Controls.Add(dtmFechaCreacion);
            groupControl2.Location = new System.Drawing.Point(435, 2);
            groupControl2.Name = "groupControl2";
            groupControl2.ShowCaption = false;
            groupControl2.Size = new System.Drawing.Size(411, 29);
            groupControl2.TabIndex = 160;
            groupControl2.Text = "groupControl2";
            // 
            // dtmFecha
            // 
            dtmFecha.EditValue = null;
            dtmFecha.Enabled = false;
            dtmFecha.Location = new System.Drawing.Point(43, 5);
            dtmFecha.Name = "dtmFecha";
            dtmFecha.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            dtmFecha.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            dtmFecha.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            dtmFecha.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
            dtmFecha.Size = new System.Drawing.Size(134, 20);
            dtmFecha.TabIndex = 53;
            // 
            // labelControl7
            // 
            labelControl7.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            labelControl7.Location = new System.Drawing.Point(182, 8);
            labelControl7.Name = "labelControl7";
            labelControl7.Size = new System.Drawing.Size(82, 14);
            labelControl7.TabIndex = 158;
            labelControl7.Text = "Fecha Creación";
            // 
            // labelControl5
            // 
            labelControl5.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            labelControl5.Location = new System.Drawing.Point(5, 6);
            labelControl5.Name = "labelControl5";
            labelControl5.Size = new System.Drawing.Size(32, 14);
            labelControl5.TabIndex = 55;
            labelControl5.Text = "Fecha";
            // 
            // dtmFechaCreacion
            // 
            dtmFechaCreacion.EditValue = null;
            dtmFechaCreacion.Enabled = false;
            dtmFechaCreacion.Location = new System.Drawing.Point(272, 5);
            dtmFechaCreacion.Name = "dtmFechaCreacion";
            dtmFechaCreacion.Properties.Appearance.Options.UseTextOptions = true;
            dtmFechaCreacion.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            dtmFechaCreacion.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            dtmFechaCreacion.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            dtmFechaCreacion.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            dtmFechaCreacion.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
            dtmFechaCreacion.Size = new System.Drawing.Size(134, 20);
            dtmFechaCreacion.TabIndex = 157;
            // 
            // labelControl15
            // 
            labelControl15.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            labelControl15.Appearance.ForeColor = System.Drawing.Color.Red;
            labelControl15.LineColor = System.Drawing.Color.Orange;
            labelControl15.LineLocation = DevExpress.XtraEditors.LineLocation.Bottom;
            labelControl15.LineOrientation = DevExpress.XtraEditors.LabelLineOrientation.Horizontal;
            labelControl15.LineVisible = true;
            labelControl15.Location = new System.Drawing.Point(7, 52);
            labelControl15.Name = "labelControl15";
            labelControl15.Size = new System.Drawing.Size(5, 16);
            labelControl15.TabIndex = 71;
            labelControl15.Text = "*";
            // 
            // labelControl14
            // 
            labelControl14.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            labelControl14.Appearance.ForeColor = System.Drawing.Color.DarkRed;
            labelControl14.Location = new System.Drawing.Point(433, 37);
            labelControl14.Name = "labelControl14";
            labelControl14.Size = new System.Drawing.Size(84, 16);
            labelControl14.TabIndex = 69;
            labelControl14.Text = "Total unidades";
            // 
            // groupControl8
            // 
            groupControl8.Location = new System.Drawing.Point(7, 27);
            groupControl8.Name = "groupControl8";
            groupControl8.ShowCaption = false;
            groupControl8.Size = new System.Drawing.Size(422, 1);
            groupControl8.TabIndex = 68;
            groupControl8.Text = "groupControl5";
            // 
            // cmbConsecutivo
            // 
            cmbConsecutivo.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            cmbConsecutivo.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            cmbConsecutivo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            cmbConsecutivo.ForeColor = System.Drawing.Color.DarkRed;
            cmbConsecutivo.FormattingEnabled = true;
            cmbConsecutivo.ItemHeight = 13;
            cmbConsecutivo.Location = new System.Drawing.Point(127, 3);
            cmbConsecutivo.Name = "cmbConsecutivo";
            cmbConsecutivo.Size = new System.Drawing.Size(269, 21);
            cmbConsecutivo.TabIndex = 66;
            cmbConsecutivo.SelectionChangeCommitted += new System.EventHandler(cmbConsecutivo_SelectionChangeCommitted);
            // 
            // labelControl13
            // 
            labelControl13.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            labelControl13.Appearance.ForeColor = System.Drawing.Color.Black;
            labelControl13.Location = new System.Drawing.Point(18, 6);
            labelControl13.Name = "labelControl13";
            labelControl13.Size = new System.Drawing.Size(66, 14);
            labelControl13.TabIndex = 67;
            labelControl13.Text = "Consecutivo";
            // 
            // cmbIdProyecto
            // 
            cmbIdProyecto.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            cmbIdProyecto.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            cmbIdProyecto.FormattingEnabled = true;
            cmbIdProyecto.Location = new System.Drawing.Point(127, 71);
            cmbIdProyecto.Name = "cmbIdProyecto";
            cmbIdProyecto.Size = new System.Drawing.Size(269, 21);
            cmbIdProyecto.TabIndex = 2;
            // 
            // labelControl11
            // 
            labelControl11.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            labelControl11.Location = new System.Drawing.Point(18, 74);
            labelControl11.Name = "labelControl11";
            labelControl11.Size = new System.Drawing.Size(95, 14);
            labelControl11.TabIndex = 65;
            labelControl11.Text = "Centro de Costos";
            // 
            // txtCuentaDebito
            // 
            txtCuentaDebito.Location = new System.Drawing.Point(751, 197);
            txtCuentaDebito.Name = "txtCuentaDebito";
            txtCuentaDebito.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            txtCuentaDebito.Properties.MaxLength = 10;
            txtCuentaDebito.Size = new System.Drawing.Size(165, 20);
            txtCuentaDebito.TabIndex = 3;
            txtCuentaDebito.Visible = false;
            // 
            // txtCuentaCredito
            // 
            txtCuentaCredito.Location = new System.Drawing.Point(751, 181);
            txtCuentaCredito.Name = "txtCuentaCredito";
            txtCuentaCredito.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            txtCuentaCredito.Properties.MaxLength = 10;
            txtCuentaCredito.Size = new System.Drawing.Size(165, 20);
            txtCuentaCredito.TabIndex = 4;
            txtCuentaCredito.Visible = false;
            // 
            // chkAnulado
            // 
            chkAnulado.Enabled = false;
            chkAnulado.Location = new System.Drawing.Point(321, 26);
            chkAnulado.MenuManager = ribbon;
            chkAnulado.Name = "chkAnulado";
            chkAnulado.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            chkAnulado.Properties.Appearance.Options.UseFont = true;
            chkAnulado.Properties.Caption = "Anulado";
            chkAnulado.Size = new System.Drawing.Size(75, 19);
            chkAnulado.TabIndex = 5;
            // 
            // txtObservaciones
            // 
            txtObservaciones.EditValue = "";
            txtObservaciones.Location = new System.Drawing.Point(127, 96);
            txtObservaciones.Name = "txtObservaciones";
            txtObservaciones.Properties.Appearance.Options.UseTextOptions = true;
            txtObservaciones.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            txtObservaciones.Properties.MaxLength = 500;
            txtObservaciones.Size = new System.Drawing.Size(269, 54);
            txtObservaciones.TabIndex = 5;
            // 
            // cmbIdBodega
            // 
            cmbIdBodega.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            cmbIdBodega.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            cmbIdBodega.FormattingEnabled = true;
            cmbIdBodega.Location = new System.Drawing.Point(127, 48);
            cmbIdBodega.Name = "cmbIdBodega";
            cmbIdBodega.Size = new System.Drawing.Size(269, 21);
            cmbIdBodega.TabIndex = 1;
            // 
            // LabelControl4
            // 
            LabelControl4.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            LabelControl4.Location = new System.Drawing.Point(18, 51);
            LabelControl4.Name = "LabelControl4";
            LabelControl4.Size = new System.Drawing.Size(41, 14);
            LabelControl4.TabIndex = 6;
            LabelControl4.Text = "Bodega";
            // 
            // labelControl2
            // 
            labelControl2.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            labelControl2.Location = new System.Drawing.Point(18, 99);
            labelControl2.Name = "labelControl2";
            labelControl2.Size = new System.Drawing.Size(78, 14);
            labelControl2.TabIndex = 2;
            labelControl2.Text = "Observaciones";
            // 
            // txtNumero
            // 
            txtNumero.Enabled = false;
            txtNumero.Location = new System.Drawing.Point(127, 26);
            txtNumero.Name = "txtNumero";
            txtNumero.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            txtNumero.Properties.MaxLength = 10;
            txtNumero.Size = new System.Drawing.Size(165, 20);
            txtNumero.TabIndex = 0;
            // 
            // labelControl1
            // 
            labelControl1.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            labelControl1.Location = new System.Drawing.Point(18, 29);
            labelControl1.Name = "labelControl1";
            labelControl1.Size = new System.Drawing.Size(43, 14);
            labelControl1.TabIndex = 0;
            labelControl1.Text = "Número";
            // 
            // layoutControlGroup1
            // 
            layoutControlGroup1.CustomizationFormText = "layoutControlGroup1";
            layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            layoutControlGroup1.GroupBordersVisible = false;
            layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { layoutControlItem1, layoutControlItem2, splitterItem1 });
            layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            layoutControlGroup1.Name = "Root";
            layoutControlGroup1.Size = new System.Drawing.Size(1038, 476);
            layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            layoutControlItem1.Control = groupControl1;
            layoutControlItem1.CustomizationFormText = "layoutControlItem1";
            layoutControlItem1.Location = new System.Drawing.Point(0, 0);
            layoutControlItem1.Name = "layoutControlItem1";
            layoutControlItem1.Size = new System.Drawing.Size(1018, 233);
            layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItem1.TextVisible = false;
            // 
            // layoutControlItem2
            // 
            layoutControlItem2.Control = grdMateriales;
            layoutControlItem2.CustomizationFormText = "layoutControlItem2";
            layoutControlItem2.Location = new System.Drawing.Point(0, 238);
            layoutControlItem2.Name = "layoutControlItem2";
            layoutControlItem2.Size = new System.Drawing.Size(1018, 218);
            layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItem2.TextVisible = false;
            // 
            // splitterItem1
            // 
            splitterItem1.AllowHotTrack = true;
            splitterItem1.CustomizationFormText = "splitterItem1";
            splitterItem1.Location = new System.Drawing.Point(0, 233);
            splitterItem1.Name = "splitterItem1";
            splitterItem1.Size = new System.Drawing.Size(1018, 5);
            // 
            // popupLote
            // 
            popupLote.ItemLinks.Add(bblotes);
            popupLote.Name = "popupLote";
            popupLote.Ribbon = ribbon;
            // 
            // barManager1
            // 
            barManager1.DockControls.Add(barDockControlTop);
            barManager1.DockControls.Add(barDockControlBottom);
            barManager1.DockControls.Add(barDockControlLeft);
            barManager1.DockControls.Add(barDockControlRight);
            barManager1.Form = this;
            barManager1.MaxItemId = 0;
            // 
            // barDockControlTop
            // 
            barDockControlTop.CausesValidation = false;
            barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            barDockControlTop.Location = new System.Drawing.Point(0, 0);
            barDockControlTop.Size = new System.Drawing.Size(1038, 0);
            // 
            // barDockControlBottom
            // 
            barDockControlBottom.CausesValidation = false;
            barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            barDockControlBottom.Location = new System.Drawing.Point(0, 578);
            barDockControlBottom.Size = new System.Drawing.Size(1038, 0);
            // 
            // barDockControlLeft
            // 
            barDockControlLeft.CausesValidation = false;
            barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            barDockControlLeft.Location = new System.Drawing.Point(0, 0);
            barDockControlLeft.Size = new System.Drawing.Size(0, 578);
            // 
            // barDockControlRight
            // 
            barDockControlRight.CausesValidation = false;
            barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            barDockControlRight.Location = new System.Drawing.Point(1038, 0);
            barDockControlRight.Size = new System.Drawing.Size(0, 578);
            // 
            // drarolorEntradas
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(1038, 578);
            Controls.Add(layoutControl1);
            Controls.Add(ribbon);
            Controls.Add(barDockControlLeft);
            Controls.Add(barDockControlRight);
            Controls.Add(barDockControlBottom);
            Controls.Add(barDockControlTop);
            Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            KeyPreview = true;
            Name = "drarolorEntradas";
            Ribbon = ribbon;
            Tag = "18";
            Text = "Entradas de Inventario";
            Load += new System.EventHandler(drarolorEntradas_Load);
            KeyDown += new System.Windows.Forms.KeyEventHandler(drarolorEntradas_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(ribbon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(popupGridBusqueda)).EndInit();
            popupGridBusqueda.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(grdbusqueda)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(vwbusqueda)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControl1)).EndInit();
            layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(grdMateriales)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(vwMateriales)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(groupControl1)).EndInit();
            groupControl1.ResumeLayout(false);
            groupControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(txtTotalIBUA.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(txtTotalICUI.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(txtTotalIPC.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(txtTotalImpoconsumo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(txtTotalDocumento.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(txtValorIVA.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(txtTotalAntesDescuento.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(txtTotalUnidades.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(txtNombreCliente.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(txtIdCliente.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(groupControl2)).EndInit();
            groupControl2.ResumeLayout(false);
            groupControl2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(dtmFecha.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dtmFecha.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dtmFechaCreacion.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dtmFechaCreacion.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(groupControl8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(txtCuentaDebito.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(txtCuentaCredito.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(chkAnulado.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(txtObservaciones.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(txtNumero.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(splitterItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(popupLote)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(barManager1)).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
