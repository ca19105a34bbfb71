namespace SELRAZO.Formularios
{
    partial class drarolorEgresos
    {
        private DevExpress.XtraBars.Ribbon.RibbonControl ribbon;
        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPage1;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rbpgMenuPrincipal;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rbpgEdicion;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rbpgBusqueda;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rbpgImprimir;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rbpgPlantillas;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rbpgAyuda;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rbpgCerrar;
        private DevExpress.XtraBars.BarButtonItem bbMenuPrincial;
        private DevExpress.XtraBars.BarButtonItem bbNuevo;
        private DevExpress.XtraBars.BarButtonItem bbGuardar;
        private DevExpress.XtraBars.BarButtonItem bbCancelar;
        private DevExpress.XtraBars.BarButtonItem bbBuscar;
        private DevExpress.XtraBars.BarButtonItem bbImprimir;
        private DevExpress.XtraBars.BarButtonItem bbEnviarCorreo;
        private DevExpress.XtraBars.BarButtonItem bbCrearPlantilla;
        private DevExpress.XtraBars.BarButtonItem bbCargarPlantilla;
        private DevExpress.XtraBars.BarButtonItem bbAyuda;
        private DevExpress.XtraBars.BarButtonItem bbCerrar;
        private DevExpress.XtraBars.BarEditItem bbprogreso;
        private DevExpress.XtraEditors.Repository.RepositoryItemProgressBar repositoryItemProgressBar1;
        private DevExpress.XtraBars.Ribbon.RadialMenu radialMenu1;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.PopupControlContainer popupGridBusqueda;
        private DevExpress.XtraGrid.GridControl grdbusqueda;
        private DevExpress.XtraGrid.Views.Grid.GridView vwbusqueda;
        private DevExpress.XtraEditors.GroupControl groupControl1;
        private DevExpress.XtraEditors.GroupControl groupControl5;
        private System.Windows.Forms.ComboBox cmbConsecutivo;
        private DevExpress.XtraEditors.SimpleButton btndesbloquearconsecutivos;
        private DevExpress.XtraEditors.TextEdit txtNumero;
        private DevExpress.XtraEditors.DateEdit dtmfecha;
        private DevExpress.XtraEditors.ToggleSwitch tgAnulado;
        private DevExpress.XtraEditors.TextEdit txtIdProveedor;
        private DevExpress.XtraEditors.TextEdit txtNombreProveedor;
        private DevExpress.XtraEditors.SimpleButton btnActualizarProveedor;
        private DevExpress.XtraEditors.LookUpEdit cmbIdBanco;
        private DevExpress.XtraEditors.TextEdit txtCuenta;
        private DevExpress.XtraEditors.TextEdit txtnrocheque;
        private DevExpress.XtraEditors.RadioGroup rdgSello;
        private System.Windows.Forms.ComboBox cmbidbancodestino;
        private DevExpress.XtraEditors.TextEdit txtcuentadestino;
        private DevExpress.XtraEditors.MemoEdit txtObservaciones;
        private DevExpress.XtraEditors.SimpleButton btnFacturasMasViejas;
        private System.Windows.Forms.ComboBox cmbnombrebdgyg;
        private DevExpress.XtraGrid.GridControl grdDetalle;
        private DevExpress.XtraGrid.Views.Grid.GridView vwDetalle;
        private DevExpress.XtraEditors.GroupControl groupControl2;
        private DevExpress.XtraEditors.TextEdit txtTotalDebitos;
        private DevExpress.XtraEditors.TextEdit txtTotalCreditos;
        private DevExpress.XtraEditors.TextEdit txtValor;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        private DevExpress.XtraEditors.LabelControl labelControl8;
        private DevExpress.XtraEditors.LabelControl labelControl9;
        private DevExpress.XtraEditors.LabelControl labelControl10;
        private DevExpress.XtraEditors.LabelControl labelControl11;
        private DevExpress.XtraEditors.LabelControl labelControl12;
        private DevExpress.XtraEditors.LabelControl labelControl13;
        private DevExpress.XtraEditors.LabelControl labelControl14;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Creates the screen's controls, lays them out and joins their events to the handlers.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            ribbon = new DevExpress.XtraBars.Ribbon.RibbonControl();
            ribbonPage1 = new DevExpress.XtraBars.Ribbon.RibbonPage();
            rbpgMenuPrincipal = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            rbpgEdicion = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            rbpgBusqueda = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            rbpgImprimir = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            rbpgPlantillas = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            rbpgAyuda = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            rbpgCerrar = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            bbMenuPrincial = new DevExpress.XtraBars.BarButtonItem();
            bbNuevo = new DevExpress.XtraBars.BarButtonItem();
            bbGuardar = new DevExpress.XtraBars.BarButtonItem();
            bbCancelar = new DevExpress.XtraBars.BarButtonItem();
            bbBuscar = new DevExpress.XtraBars.BarButtonItem();
            bbImprimir = new DevExpress.XtraBars.BarButtonItem();
            bbEnviarCorreo = new DevExpress.XtraBars.BarButtonItem();
            bbCrearPlantilla = new DevExpress.XtraBars.BarButtonItem();
            bbCargarPlantilla = new DevExpress.XtraBars.BarButtonItem();
            bbAyuda = new DevExpress.XtraBars.BarButtonItem();
            bbCerrar = new DevExpress.XtraBars.BarButtonItem();
            bbprogreso = new DevExpress.XtraBars.BarEditItem();
            repositoryItemProgressBar1 = new DevExpress.XtraEditors.Repository.RepositoryItemProgressBar();
            radialMenu1 = new DevExpress.XtraBars.Ribbon.RadialMenu(components);
            barManager1 = new DevExpress.XtraBars.BarManager(components);
            barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            popupGridBusqueda = new DevExpress.XtraBars.PopupControlContainer(components);
            grdbusqueda = new DevExpress.XtraGrid.GridControl();
            vwbusqueda = new DevExpress.XtraGrid.Views.Grid.GridView();
            groupControl1 = new DevExpress.XtraEditors.GroupControl();
            groupControl5 = new DevExpress.XtraEditors.GroupControl();
            cmbConsecutivo = new System.Windows.Forms.ComboBox();
            btndesbloquearconsecutivos = new DevExpress.XtraEditors.SimpleButton();
            txtNumero = new DevExpress.XtraEditors.TextEdit();
            dtmfecha = new DevExpress.XtraEditors.DateEdit();
            tgAnulado = new DevExpress.XtraEditors.ToggleSwitch();
            txtIdProveedor = new DevExpress.XtraEditors.TextEdit();
            txtNombreProveedor = new DevExpress.XtraEditors.TextEdit();
            btnActualizarProveedor = new DevExpress.XtraEditors.SimpleButton();
            cmbIdBanco = new DevExpress.XtraEditors.LookUpEdit();
            txtCuenta = new DevExpress.XtraEditors.TextEdit();
            txtnrocheque = new DevExpress.XtraEditors.TextEdit();
            rdgSello = new DevExpress.XtraEditors.RadioGroup();
            cmbidbancodestino = new System.Windows.Forms.ComboBox();
            txtcuentadestino = new DevExpress.XtraEditors.TextEdit();
            txtObservaciones = new DevExpress.XtraEditors.MemoEdit();
            btnFacturasMasViejas = new DevExpress.XtraEditors.SimpleButton();
            cmbnombrebdgyg = new System.Windows.Forms.ComboBox();
            grdDetalle = new DevExpress.XtraGrid.GridControl();
            vwDetalle = new DevExpress.XtraGrid.Views.Grid.GridView();
            groupControl2 = new DevExpress.XtraEditors.GroupControl();
            txtTotalDebitos = new DevExpress.XtraEditors.TextEdit();
            txtTotalCreditos = new DevExpress.XtraEditors.TextEdit();
            txtValor = new DevExpress.XtraEditors.TextEdit();
            labelControl1 = new DevExpress.XtraEditors.LabelControl();
            labelControl2 = new DevExpress.XtraEditors.LabelControl();
            labelControl3 = new DevExpress.XtraEditors.LabelControl();
            labelControl4 = new DevExpress.XtraEditors.LabelControl();
            labelControl5 = new DevExpress.XtraEditors.LabelControl();
            labelControl6 = new DevExpress.XtraEditors.LabelControl();
            labelControl7 = new DevExpress.XtraEditors.LabelControl();
            labelControl8 = new DevExpress.XtraEditors.LabelControl();
            labelControl9 = new DevExpress.XtraEditors.LabelControl();
            labelControl10 = new DevExpress.XtraEditors.LabelControl();
            labelControl11 = new DevExpress.XtraEditors.LabelControl();
            labelControl12 = new DevExpress.XtraEditors.LabelControl();
            labelControl13 = new DevExpress.XtraEditors.LabelControl();
            labelControl14 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(ribbon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(repositoryItemProgressBar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(radialMenu1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(popupGridBusqueda)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(grdbusqueda)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(vwbusqueda)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(groupControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(groupControl5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(grdDetalle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(vwDetalle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(groupControl2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtNumero.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dtmfecha.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(tgAnulado.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtIdProveedor.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtNombreProveedor.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(cmbIdBanco.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtCuenta.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtnrocheque.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(rdgSello.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtcuentadestino.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtObservaciones.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtTotalDebitos.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtTotalCreditos.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtValor.Properties)).BeginInit();
            SuspendLayout();
            // ribbon
            ribbon.ExpandCollapseItem.Id = 0;
            ribbon.Items.AddRange(new DevExpress.XtraBars.BarItem[] { ribbon.ExpandCollapseItem, bbMenuPrincial, bbNuevo, bbGuardar, bbCancelar, bbBuscar, bbImprimir, bbEnviarCorreo, bbCrearPlantilla, bbCargarPlantilla, bbAyuda, bbCerrar, bbprogreso });
            ribbon.Location = new System.Drawing.Point(0, 0);
            ribbon.MaxItemId = 13;
            ribbon.Name = "ribbon";
            ribbon.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] { ribbonPage1 });
            ribbon.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] { repositoryItemProgressBar1 });
            ribbon.ShowApplicationButton = DevExpress.Utils.DefaultBoolean.False;
            ribbon.ShowPageHeadersMode = DevExpress.XtraBars.Ribbon.ShowPageHeadersMode.Show;
            ribbon.Size = new System.Drawing.Size(1100, 102);
            ribbon.ToolbarLocation = DevExpress.XtraBars.Ribbon.RibbonQuickAccessToolbarLocation.Hidden;
            // bbMenuPrincial
            bbMenuPrincial.Caption = "Menú Principal";
            bbMenuPrincial.Id = 1;
            bbMenuPrincial.Name = "bbMenuPrincial";
            bbMenuPrincial.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            bbMenuPrincial.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(bbMenuPrincial_ItemClick);
            // bbNuevo
            bbNuevo.Caption = "Nuevo";
            bbNuevo.Id = 2;
            bbNuevo.Name = "bbNuevo";
            bbNuevo.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            bbNuevo.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(bbNuevo_ItemClick);
            // bbGuardar
            bbGuardar.Caption = "Guardar";
            bbGuardar.Id = 3;
            bbGuardar.Name = "bbGuardar";
            bbGuardar.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            bbGuardar.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(bbGuardar_ItemClick);
            // bbCancelar
            bbCancelar.Caption = "Cancelar";
            bbCancelar.Id = 4;
            bbCancelar.Name = "bbCancelar";
            bbCancelar.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            bbCancelar.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(bbCancelar_ItemClick);
            // bbBuscar
            bbBuscar.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
            bbBuscar.DropDownControl = popupGridBusqueda;
            bbBuscar.Caption = "Buscar";
            bbBuscar.Id = 5;
            bbBuscar.Name = "bbBuscar";
            bbBuscar.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            // bbImprimir
            bbImprimir.Caption = "Imprimir";
            bbImprimir.Id = 6;
            bbImprimir.Name = "bbImprimir";
            bbImprimir.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            bbImprimir.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(bbImprimir_ItemClick);
            // bbEnviarCorreo
            bbEnviarCorreo.Caption = "Enviar Correo";
            bbEnviarCorreo.Id = 7;
            bbEnviarCorreo.Name = "bbEnviarCorreo";
            bbEnviarCorreo.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            bbEnviarCorreo.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(bbEnviarCorreo_ItemClick);
            // bbCrearPlantilla
            bbCrearPlantilla.Caption = "Crear Plantilla";
            bbCrearPlantilla.Id = 8;
            bbCrearPlantilla.Name = "bbCrearPlantilla";
            bbCrearPlantilla.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            bbCrearPlantilla.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(bbCrearPlantilla_ItemClick);
            // bbCargarPlantilla
            bbCargarPlantilla.Caption = "Cargar Plantilla";
            bbCargarPlantilla.Id = 9;
            bbCargarPlantilla.Name = "bbCargarPlantilla";
            bbCargarPlantilla.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            bbCargarPlantilla.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(bbCargarPlantilla_ItemClick);
            // bbAyuda
            bbAyuda.Caption = "Ayuda";
            bbAyuda.Id = 10;
            bbAyuda.Name = "bbAyuda";
            bbAyuda.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            bbAyuda.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(bbAyuda_ItemClick);
            // bbCerrar
            bbCerrar.Caption = "Cerrar";
            bbCerrar.Id = 11;
            bbCerrar.Name = "bbCerrar";
            bbCerrar.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            bbCerrar.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(bbCerrar_ItemClick);
            // bbprogreso
            bbprogreso.Edit = repositoryItemProgressBar1;
            bbprogreso.EditWidth = 100;
            bbprogreso.Id = 12;
            bbprogreso.Name = "bbprogreso";
            bbprogreso.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // repositoryItemProgressBar1
            repositoryItemProgressBar1.Name = "repositoryItemProgressBar1";
            repositoryItemProgressBar1.ShowTitle = true;
            // ribbonPage1
            ribbonPage1.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] { rbpgMenuPrincipal, rbpgEdicion, rbpgBusqueda, rbpgImprimir, rbpgPlantillas, rbpgAyuda, rbpgCerrar });
            ribbonPage1.Name = "ribbonPage1";
            ribbonPage1.Text = "Menú";
            // rbpgMenuPrincipal
            rbpgMenuPrincipal.ItemLinks.Add(bbMenuPrincial);
            rbpgMenuPrincipal.Name = "rbpgMenuPrincipal";
            rbpgMenuPrincipal.ShowCaptionButton = false;
            rbpgMenuPrincipal.Text = "Menú";
            // rbpgEdicion
            rbpgEdicion.ItemLinks.Add(bbNuevo);
            rbpgEdicion.ItemLinks.Add(bbGuardar);
            rbpgEdicion.ItemLinks.Add(bbCancelar);
            rbpgEdicion.ItemLinks.Add(bbprogreso);
            rbpgEdicion.Name = "rbpgEdicion";
            rbpgEdicion.ShowCaptionButton = false;
            rbpgEdicion.Text = "Edición";
            // rbpgBusqueda
            rbpgBusqueda.ItemLinks.Add(bbBuscar);
            rbpgBusqueda.Name = "rbpgBusqueda";
            rbpgBusqueda.ShowCaptionButton = false;
            rbpgBusqueda.Text = "Búsqueda";
            // rbpgImprimir
            rbpgImprimir.ItemLinks.Add(bbImprimir);
            rbpgImprimir.ItemLinks.Add(bbEnviarCorreo);
            rbpgImprimir.Name = "rbpgImprimir";
            rbpgImprimir.ShowCaptionButton = false;
            rbpgImprimir.Text = "Imprimir";
            // rbpgPlantillas
            rbpgPlantillas.ItemLinks.Add(bbCrearPlantilla);
            rbpgPlantillas.ItemLinks.Add(bbCargarPlantilla);
            rbpgPlantillas.Name = "rbpgPlantillas";
            rbpgPlantillas.ShowCaptionButton = false;
            rbpgPlantillas.Text = "Plantillas";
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
            grdbusqueda.DoubleClick += new System.EventHandler(grdbusqueda_DoubleClick_1);
            // vwbusqueda
            vwbusqueda.GridControl = grdbusqueda;
            vwbusqueda.Name = "vwbusqueda";
            vwbusqueda.OptionsBehavior.Editable = false;
            vwbusqueda.OptionsBehavior.ReadOnly = true;
            vwbusqueda.OptionsView.ShowAutoFilterRow = true;
            vwbusqueda.OptionsView.ShowGroupPanel = false;
            vwbusqueda.CustomRowCellEdit += new DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventHandler(vwbusqueda_CustomRowCellEdit);
            vwbusqueda.ColumnFilterChanged += new System.EventHandler(vwbusqueda_ColumnFilterChanged);
            // cmbConsecutivo
            cmbConsecutivo.Location = new System.Drawing.Point(8, 26);
            cmbConsecutivo.Name = "cmbConsecutivo";
            cmbConsecutivo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbConsecutivo.FormattingEnabled = true;
            cmbConsecutivo.Size = new System.Drawing.Size(170, 21);
            cmbConsecutivo.SelectionChangeCommitted += new System.EventHandler(cmbConsecutivo_SelectionChangeCommitted);
            // btndesbloquearconsecutivos
            btndesbloquearconsecutivos.Location = new System.Drawing.Point(190, 26);
            btndesbloquearconsecutivos.Name = "btndesbloquearconsecutivos";
            btndesbloquearconsecutivos.Text = "...";
            btndesbloquearconsecutivos.Size = new System.Drawing.Size(30, 23);
            btndesbloquearconsecutivos.Click += new System.EventHandler(btndesbloquearconsecutivos_Click);
            // groupControl5
            groupControl5.Controls.Add(cmbConsecutivo);
            groupControl5.Controls.Add(btndesbloquearconsecutivos);
            groupControl5.Location = new System.Drawing.Point(800, 8);
            groupControl5.Name = "groupControl5";
            groupControl5.Size = new System.Drawing.Size(240, 60);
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
            labelControl2.Text = "Fecha";
            // dtmfecha
            dtmfecha.Location = new System.Drawing.Point(342, 10);
            dtmfecha.Name = "dtmfecha";
            dtmfecha.EditValue = null;
            dtmfecha.Size = new System.Drawing.Size(130, 20);
            // labelControl3
            labelControl3.Location = new System.Drawing.Point(484, 13);
            labelControl3.Name = "labelControl3";
            labelControl3.Text = "Anulado";
            // tgAnulado
            tgAnulado.Properties.OffText = "NO";
            tgAnulado.Properties.OnText = "SI";
            tgAnulado.Properties.ReadOnly = true;
            tgAnulado.Location = new System.Drawing.Point(579, 10);
            tgAnulado.Name = "tgAnulado";
            tgAnulado.Size = new System.Drawing.Size(100, 20);
            // labelControl4
            labelControl4.Location = new System.Drawing.Point(10, 39);
            labelControl4.Name = "labelControl4";
            labelControl4.Text = "Proveedor";
            // txtIdProveedor
            txtIdProveedor.Location = new System.Drawing.Point(105, 36);
            txtIdProveedor.Name = "txtIdProveedor";
            txtIdProveedor.Size = new System.Drawing.Size(130, 20);
            txtIdProveedor.KeyDown += new System.Windows.Forms.KeyEventHandler(txtIdProveedor_KeyDown);
            txtIdProveedor.Leave += new System.EventHandler(txtIdProveedor_Leave);
            // txtNombreProveedor
            txtNombreProveedor.Properties.ReadOnly = true;
            txtNombreProveedor.Location = new System.Drawing.Point(247, 36);
            txtNombreProveedor.Name = "txtNombreProveedor";
            txtNombreProveedor.Size = new System.Drawing.Size(300, 20);
            // btnActualizarProveedor
            btnActualizarProveedor.Location = new System.Drawing.Point(559, 36);
            btnActualizarProveedor.Name = "btnActualizarProveedor";
            btnActualizarProveedor.Text = "Actualizar";
            btnActualizarProveedor.Size = new System.Drawing.Size(90, 23);
            btnActualizarProveedor.Click += new System.EventHandler(btnActualizarProveedor_Click);
            // labelControl5
            labelControl5.Location = new System.Drawing.Point(10, 65);
            labelControl5.Name = "labelControl5";
            labelControl5.Text = "Banco";
            // cmbIdBanco
            cmbIdBanco.Location = new System.Drawing.Point(105, 62);
            cmbIdBanco.Name = "cmbIdBanco";
            cmbIdBanco.Size = new System.Drawing.Size(200, 20);
            cmbIdBanco.EditValueChanged += new System.EventHandler(cmbIdBanco_EditValueChanged);
            // labelControl6
            labelControl6.Location = new System.Drawing.Point(317, 65);
            labelControl6.Name = "labelControl6";
            labelControl6.Text = "Cuenta";
            // txtCuenta
            txtCuenta.Properties.ReadOnly = true;
            txtCuenta.Location = new System.Drawing.Point(412, 62);
            txtCuenta.Name = "txtCuenta";
            txtCuenta.Size = new System.Drawing.Size(130, 20);
            // labelControl7
            labelControl7.Location = new System.Drawing.Point(554, 65);
            labelControl7.Name = "labelControl7";
            labelControl7.Text = "Cheque";
            // txtnrocheque
            txtnrocheque.Location = new System.Drawing.Point(649, 62);
            txtnrocheque.Name = "txtnrocheque";
            txtnrocheque.Size = new System.Drawing.Size(110, 20);
            // labelControl8
            labelControl8.Location = new System.Drawing.Point(10, 91);
            labelControl8.Name = "labelControl8";
            labelControl8.Text = "Banco destino";
            // cmbidbancodestino
            cmbidbancodestino.Location = new System.Drawing.Point(105, 88);
            cmbidbancodestino.Name = "cmbidbancodestino";
            cmbidbancodestino.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbidbancodestino.FormattingEnabled = true;
            cmbidbancodestino.Size = new System.Drawing.Size(200, 21);
            cmbidbancodestino.SelectionChangeCommitted += new System.EventHandler(cmbidbancodestino_SelectionChangeCommitted);
            // labelControl9
            labelControl9.Location = new System.Drawing.Point(317, 91);
            labelControl9.Name = "labelControl9";
            labelControl9.Text = "Cuenta destino";
            // txtcuentadestino
            txtcuentadestino.Properties.ReadOnly = true;
            txtcuentadestino.Location = new System.Drawing.Point(412, 88);
            txtcuentadestino.Name = "txtcuentadestino";
            txtcuentadestino.Size = new System.Drawing.Size(130, 20);
            // labelControl10
            labelControl10.Location = new System.Drawing.Point(554, 91);
            labelControl10.Name = "labelControl10";
            labelControl10.Text = "Sello";
            // rdgSello
            rdgSello.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] { new DevExpress.XtraEditors.Controls.RadioGroupItem(0, "No"), new DevExpress.XtraEditors.Controls.RadioGroupItem(1, "Sí") });
            rdgSello.EditValue = 0;
            rdgSello.Location = new System.Drawing.Point(649, 88);
            rdgSello.Name = "rdgSello";
            rdgSello.Size = new System.Drawing.Size(160, 24);
            // labelControl11
            labelControl11.Location = new System.Drawing.Point(10, 117);
            labelControl11.Name = "labelControl11";
            labelControl11.Text = "Observaciones";
            // txtObservaciones
            txtObservaciones.Location = new System.Drawing.Point(105, 114);
            txtObservaciones.Name = "txtObservaciones";
            txtObservaciones.Size = new System.Drawing.Size(610, 44);
            // btnFacturasMasViejas
            btnFacturasMasViejas.Location = new System.Drawing.Point(727, 114);
            btnFacturasMasViejas.Name = "btnFacturasMasViejas";
            btnFacturasMasViejas.Text = "Repartir en facturas";
            btnFacturasMasViejas.Size = new System.Drawing.Size(140, 23);
            btnFacturasMasViejas.Click += new System.EventHandler(btnFacturasMasViejas_Click);
            // groupControl1
            groupControl1.Controls.Add(labelControl1);
            groupControl1.Controls.Add(txtNumero);
            groupControl1.Controls.Add(labelControl2);
            groupControl1.Controls.Add(dtmfecha);
            groupControl1.Controls.Add(labelControl3);
            groupControl1.Controls.Add(tgAnulado);
            groupControl1.Controls.Add(labelControl4);
            groupControl1.Controls.Add(txtIdProveedor);
            groupControl1.Controls.Add(txtNombreProveedor);
            groupControl1.Controls.Add(btnActualizarProveedor);
            groupControl1.Controls.Add(labelControl5);
            groupControl1.Controls.Add(cmbIdBanco);
            groupControl1.Controls.Add(labelControl6);
            groupControl1.Controls.Add(txtCuenta);
            groupControl1.Controls.Add(labelControl7);
            groupControl1.Controls.Add(txtnrocheque);
            groupControl1.Controls.Add(labelControl8);
            groupControl1.Controls.Add(cmbidbancodestino);
            groupControl1.Controls.Add(labelControl9);
            groupControl1.Controls.Add(txtcuentadestino);
            groupControl1.Controls.Add(labelControl10);
            groupControl1.Controls.Add(rdgSello);
            groupControl1.Controls.Add(labelControl11);
            groupControl1.Controls.Add(txtObservaciones);
            groupControl1.Controls.Add(btnFacturasMasViejas);
            groupControl1.Controls.Add(groupControl5);
            groupControl1.Dock = System.Windows.Forms.DockStyle.Top;
            groupControl1.Name = "groupControl1";
            groupControl1.ShowCaption = false;
            groupControl1.Text = "Egreso";
            groupControl1.Size = new System.Drawing.Size(1100, 170);
            // labelControl12
            labelControl12.Location = new System.Drawing.Point(10, 29);
            labelControl12.Name = "labelControl12";
            labelControl12.Text = "Débitos";
            // txtTotalDebitos
            txtTotalDebitos.EditValue = "0";
            txtTotalDebitos.Properties.Mask.EditMask = "c2";
            txtTotalDebitos.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            txtTotalDebitos.Properties.Mask.UseMaskAsDisplayFormat = true;
            txtTotalDebitos.Properties.ReadOnly = true;
            txtTotalDebitos.Location = new System.Drawing.Point(105, 26);
            txtTotalDebitos.Name = "txtTotalDebitos";
            txtTotalDebitos.Size = new System.Drawing.Size(130, 20);
            // labelControl13
            labelControl13.Location = new System.Drawing.Point(247, 29);
            labelControl13.Name = "labelControl13";
            labelControl13.Text = "Créditos";
            // txtTotalCreditos
            txtTotalCreditos.EditValue = "0";
            txtTotalCreditos.Properties.Mask.EditMask = "c2";
            txtTotalCreditos.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            txtTotalCreditos.Properties.Mask.UseMaskAsDisplayFormat = true;
            txtTotalCreditos.Properties.ReadOnly = true;
            txtTotalCreditos.Location = new System.Drawing.Point(342, 26);
            txtTotalCreditos.Name = "txtTotalCreditos";
            txtTotalCreditos.Size = new System.Drawing.Size(130, 20);
            // labelControl14
            labelControl14.Location = new System.Drawing.Point(484, 29);
            labelControl14.Name = "labelControl14";
            labelControl14.Text = "Valor egreso";
            // txtValor
            txtValor.EditValue = "0";
            txtValor.Properties.Mask.EditMask = "c2";
            txtValor.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            txtValor.Properties.Mask.UseMaskAsDisplayFormat = true;
            txtValor.Properties.ReadOnly = true;
            txtValor.Location = new System.Drawing.Point(579, 26);
            txtValor.Name = "txtValor";
            txtValor.Size = new System.Drawing.Size(150, 20);
            // groupControl2
            groupControl2.Controls.Add(labelControl12);
            groupControl2.Controls.Add(txtTotalDebitos);
            groupControl2.Controls.Add(labelControl13);
            groupControl2.Controls.Add(txtTotalCreditos);
            groupControl2.Controls.Add(labelControl14);
            groupControl2.Controls.Add(txtValor);
            groupControl2.Dock = System.Windows.Forms.DockStyle.Bottom;
            groupControl2.Name = "groupControl2";
            groupControl2.Text = "Totales";
            groupControl2.Size = new System.Drawing.Size(1100, 60);
            // grdDetalle
            grdDetalle.Dock = System.Windows.Forms.DockStyle.Fill;
            grdDetalle.MainView = vwDetalle;
            grdDetalle.MenuManager = ribbon;
            grdDetalle.Name = "grdDetalle";
            grdDetalle.Size = new System.Drawing.Size(1100, 300);
            grdDetalle.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { vwDetalle });
            grdDetalle.KeyDown += new System.Windows.Forms.KeyEventHandler(grdDetalle_KeyDown);
            // vwDetalle
            vwDetalle.GridControl = grdDetalle;
            vwDetalle.Name = "vwDetalle";
            vwDetalle.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.True;
            vwDetalle.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.True;
            vwDetalle.OptionsView.NewItemRowPosition = DevExpress.XtraGrid.Views.Grid.NewItemRowPosition.Bottom;
            vwDetalle.OptionsView.ShowGroupPanel = false;
            vwDetalle.CellValueChanging += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(vwDetalle_CellValueChanging);
            vwDetalle.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(vwDetalle_CellValueChanged);
            vwDetalle.InvalidValueException += new DevExpress.XtraEditors.Controls.InvalidValueExceptionEventHandler(vwDetalle_InvalidValueException);
            vwDetalle.ValidateRow += new DevExpress.XtraGrid.Views.Base.ValidateRowEventHandler(vwDetalle_ValidateRow);
            vwDetalle.InvalidRowException += new DevExpress.XtraGrid.Views.Base.InvalidRowExceptionEventHandler(vwDetalle_InvalidRowException);
            vwDetalle.InitNewRow += new DevExpress.XtraGrid.Views.Grid.InitNewRowEventHandler(vwDetalle_InitNewRow);
            vwDetalle.CustomRowCellEdit += new DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventHandler(vwDetalle_CustomRowCellEdit);
            // cmbnombrebdgyg
            cmbnombrebdgyg.Name = "cmbnombrebdgyg";
            // drarolorEgresos
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(1100, 640);
            Controls.Add(grdDetalle);
            Controls.Add(groupControl2);
            Controls.Add(groupControl1);
            Controls.Add(popupGridBusqueda);
            Controls.Add(ribbon);
            Controls.Add(barDockControlLeft);
            Controls.Add(barDockControlRight);
            Controls.Add(barDockControlBottom);
            Controls.Add(barDockControlTop);
            Name = "drarolorEgresos";
            Ribbon = ribbon;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = "Egresos";
            FormClosing += new System.Windows.Forms.FormClosingEventHandler(drarolorEgresos_FormClosing);
            Load += new System.EventHandler(drarolorEgresos_Load);
            ((System.ComponentModel.ISupportInitialize)(txtValor.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(txtTotalCreditos.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(txtTotalDebitos.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(txtObservaciones.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(txtcuentadestino.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(rdgSello.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(txtnrocheque.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(txtCuenta.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(cmbIdBanco.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(txtNombreProveedor.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(txtIdProveedor.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(tgAnulado.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dtmfecha.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(txtNumero.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(groupControl2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(vwDetalle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(grdDetalle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(groupControl5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(groupControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(vwbusqueda)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(grdbusqueda)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(popupGridBusqueda)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(radialMenu1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(repositoryItemProgressBar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(ribbon)).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
