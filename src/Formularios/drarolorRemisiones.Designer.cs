namespace SELRAZO.Formularios
{
    partial class drarolorRemisiones
    {
        /// <summary>
        /// Limpiar los recursos que se estén utilizando.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido del método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ribbon = new DevExpress.XtraBars.Ribbon.RibbonControl();
            this.bbNuevo = new DevExpress.XtraBars.BarButtonItem();
            this.bbGuardar = new DevExpress.XtraBars.BarButtonItem();
            this.bbEditar = new DevExpress.XtraBars.BarButtonItem();
            this.bbCancelar = new DevExpress.XtraBars.BarButtonItem();
            this.bbAnular = new DevExpress.XtraBars.BarButtonItem();
            this.bbPrimero = new DevExpress.XtraBars.BarButtonItem();
            this.bbAnterior = new DevExpress.XtraBars.BarButtonItem();
            this.bbSiguiente = new DevExpress.XtraBars.BarButtonItem();
            this.bbUltimo = new DevExpress.XtraBars.BarButtonItem();
            this.bbBuscar = new DevExpress.XtraBars.BarButtonItem();
            this.bbSaldos = new DevExpress.XtraBars.BarButtonItem();
            this.bbImprimir = new DevExpress.XtraBars.BarButtonItem();
            this.bbAyuda = new DevExpress.XtraBars.BarButtonItem();
            this.bbCerrar = new DevExpress.XtraBars.BarButtonItem();
            this.popupGrigBusqueda = new DevExpress.XtraBars.PopupControlContainer(this.components);
            this.grdbusqueda = new DevExpress.XtraGrid.GridControl();
            this.vwbusqueda = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.ribbonPage2 = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.rbpgEdicion = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rbpgNavegacion = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rbpgBusqueda = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rbpgSaldos = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rpgImpresion = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rbpgAyuda = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rbpgCerrar = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.splitterItem1 = new DevExpress.XtraLayout.SplitterItem();
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.labelControl13 = new DevExpress.XtraEditors.LabelControl();
            this.cmbConsecutivo = new System.Windows.Forms.ComboBox();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.txtNumero = new DevExpress.XtraEditors.TextEdit();
            this.labelControl14 = new DevExpress.XtraEditors.LabelControl();
            this.dtmFechaCreacion = new DevExpress.XtraEditors.DateEdit();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.dtmFecha = new DevExpress.XtraEditors.DateEdit();
            this.labelControl12 = new DevExpress.XtraEditors.LabelControl();
            this.dtmFechaVencimiento = new DevExpress.XtraEditors.DateEdit();
            this.LabelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.cmbIdBodega = new System.Windows.Forms.ComboBox();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.txtIdCliente = new DevExpress.XtraEditors.TextEdit();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.cmbIdVendedor = new System.Windows.Forms.ComboBox();
            this.labelControl15 = new DevExpress.XtraEditors.LabelControl();
            this.cmbCentroCosto = new System.Windows.Forms.ComboBox();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.cmbSede = new System.Windows.Forms.ComboBox();
            this.chkAnulado = new DevExpress.XtraEditors.CheckEdit();
            this.txtNombreCliente = new DevExpress.XtraEditors.TextEdit();
            this.groupControl5 = new DevExpress.XtraEditors.GroupControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.txtObservaciones = new DevExpress.XtraEditors.MemoEdit();
            this.groupControl7 = new DevExpress.XtraEditors.GroupControl();
            this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
            this.txtTotalAntesDescuento = new DevExpress.XtraEditors.TextEdit();
            this.labelControl23 = new DevExpress.XtraEditors.LabelControl();
            this.txtTotalDescuento = new DevExpress.XtraEditors.TextEdit();
            this.labelControl10 = new DevExpress.XtraEditors.LabelControl();
            this.txtValorIVA = new DevExpress.XtraEditors.TextEdit();
            this.labelControl9 = new DevExpress.XtraEditors.LabelControl();
            this.txtTotalImpoconsumo = new DevExpress.XtraEditors.TextEdit();
            this.labelControl11 = new DevExpress.XtraEditors.LabelControl();
            this.txtTotalFactura = new DevExpress.XtraEditors.TextEdit();
            this.labelControl22 = new DevExpress.XtraEditors.LabelControl();
            this.txtTotalUnidad = new DevExpress.XtraEditors.TextEdit();
            this.grdDetalle = new DevExpress.XtraGrid.GridControl();
            this.vwDetalle = new DevExpress.XtraGrid.Views.Grid.GridView();
            ((System.ComponentModel.ISupportInitialize)(this.ribbon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupGrigBusqueda)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdbusqueda)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.vwbusqueda)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdDetalle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.vwDetalle)).BeginInit();
            this.popupGrigBusqueda.SuspendLayout();
            this.layoutControl1.SuspendLayout();
            this.groupControl1.SuspendLayout();
            this.groupControl5.SuspendLayout();
            this.groupControl7.SuspendLayout();
            this.SuspendLayout();
            // 
            // ribbon
            // 
            this.ribbon.ExpandCollapseItem.Id = 0;
            this.ribbon.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.ribbon.ExpandCollapseItem,
            this.bbNuevo,
            this.bbGuardar,
            this.bbEditar,
            this.bbCancelar,
            this.bbAnular,
            this.bbPrimero,
            this.bbAnterior,
            this.bbSiguiente,
            this.bbUltimo,
            this.bbBuscar,
            this.bbSaldos,
            this.bbImprimir,
            this.bbAyuda,
            this.bbCerrar});
            this.ribbon.Location = new System.Drawing.Point(0, 0);
            this.ribbon.MaxItemId = 15;
            this.ribbon.Name = "ribbon";
            this.ribbon.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] {
            this.ribbonPage2});
            this.ribbon.ShowApplicationButton = DevExpress.Utils.DefaultBoolean.False;
            this.ribbon.Size = new System.Drawing.Size(1184, 102);
            this.ribbon.ToolbarLocation = DevExpress.XtraBars.Ribbon.RibbonQuickAccessToolbarLocation.Hidden;
            // 
            // bbNuevo
            // 
            this.bbNuevo.Caption = "Nuevo";
            this.bbNuevo.Id = 1;
            this.bbNuevo.Name = "bbNuevo";
            this.bbNuevo.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            this.bbNuevo.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbNuevo_ItemClick);
            // 
            // bbGuardar
            // 
            this.bbGuardar.Caption = "Guardar";
            this.bbGuardar.Id = 2;
            this.bbGuardar.Name = "bbGuardar";
            this.bbGuardar.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            this.bbGuardar.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbGuardar_ItemClick);
            // 
            // bbEditar
            // 
            this.bbEditar.Caption = "Editar";
            this.bbEditar.Id = 3;
            this.bbEditar.Name = "bbEditar";
            this.bbEditar.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            this.bbEditar.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbEditar_ItemClick);
            // 
            // bbCancelar
            // 
            this.bbCancelar.Caption = "Cancelar";
            this.bbCancelar.Id = 4;
            this.bbCancelar.Name = "bbCancelar";
            this.bbCancelar.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            this.bbCancelar.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbCancelar_ItemClick);
            // 
            // bbAnular
            // 
            this.bbAnular.Caption = "Anular";
            this.bbAnular.Id = 5;
            this.bbAnular.Name = "bbAnular";
            this.bbAnular.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            this.bbAnular.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbAnular_ItemClick);
            // 
            // bbPrimero
            // 
            this.bbPrimero.Caption = "Primer Registro";
            this.bbPrimero.Id = 6;
            this.bbPrimero.Name = "bbPrimero";
            this.bbPrimero.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbPrimero_ItemClick);
            // 
            // bbAnterior
            // 
            this.bbAnterior.Caption = "Registro Anterior";
            this.bbAnterior.Id = 7;
            this.bbAnterior.Name = "bbAnterior";
            this.bbAnterior.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbAnterior_ItemClick);
            // 
            // bbSiguiente
            // 
            this.bbSiguiente.Caption = "Registro Siguiente";
            this.bbSiguiente.Id = 8;
            this.bbSiguiente.Name = "bbSiguiente";
            this.bbSiguiente.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbSiguiente_ItemClick);
            // 
            // bbUltimo
            // 
            this.bbUltimo.Caption = "Ultimo Registro";
            this.bbUltimo.Id = 9;
            this.bbUltimo.Name = "bbUltimo";
            this.bbUltimo.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbUltimo_ItemClick);
            // 
            // bbBuscar
            // 
            this.bbBuscar.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
            this.bbBuscar.Caption = "Buscar";
            this.bbBuscar.DropDownControl = this.popupGrigBusqueda;
            this.bbBuscar.Id = 10;
            this.bbBuscar.Name = "bbBuscar";
            this.bbBuscar.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            // 
            // bbSaldos
            // 
            this.bbSaldos.Caption = "Saldos Pedidos";
            this.bbSaldos.Id = 11;
            this.bbSaldos.Name = "bbSaldos";
            this.bbSaldos.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            this.bbSaldos.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbSaldos_ItemClick);
            // 
            // bbImprimir
            // 
            this.bbImprimir.Caption = "Imprimir";
            this.bbImprimir.Id = 12;
            this.bbImprimir.Name = "bbImprimir";
            this.bbImprimir.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            this.bbImprimir.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbImprimir_ItemClick);
            // 
            // bbAyuda
            // 
            this.bbAyuda.Caption = "Ayuda";
            this.bbAyuda.Id = 13;
            this.bbAyuda.Name = "bbAyuda";
            this.bbAyuda.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            this.bbAyuda.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbAyuda_ItemClick);
            // 
            // bbCerrar
            // 
            this.bbCerrar.Caption = "Cerrar";
            this.bbCerrar.Id = 14;
            this.bbCerrar.Name = "bbCerrar";
            this.bbCerrar.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            this.bbCerrar.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbCerrar_ItemClick);
            // 
            // popupGrigBusqueda
            // 
            this.popupGrigBusqueda.Controls.Add(this.grdbusqueda);
            this.popupGrigBusqueda.Location = new System.Drawing.Point(400, 110);
            this.popupGrigBusqueda.Name = "popupGrigBusqueda";
            this.popupGrigBusqueda.Ribbon = this.ribbon;
            this.popupGrigBusqueda.Size = new System.Drawing.Size(714, 275);
            this.popupGrigBusqueda.TabIndex = 5;
            this.popupGrigBusqueda.Visible = false;
            // 
            // grdbusqueda
            // 
            this.grdbusqueda.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdbusqueda.Location = new System.Drawing.Point(0, 0);
            this.grdbusqueda.MainView = this.vwbusqueda;
            this.grdbusqueda.Name = "grdbusqueda";
            this.grdbusqueda.Size = new System.Drawing.Size(714, 275);
            this.grdbusqueda.TabIndex = 0;
            this.grdbusqueda.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.vwbusqueda});
            // 
            // vwbusqueda
            // 
            this.vwbusqueda.GridControl = this.grdbusqueda;
            this.vwbusqueda.Name = "vwbusqueda";
            this.vwbusqueda.OptionsBehavior.Editable = false;
            this.vwbusqueda.OptionsView.ShowGroupPanel = false;
            // 
            // ribbonPage2
            // 
            this.ribbonPage2.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.rbpgEdicion,
            this.rbpgNavegacion,
            this.rbpgBusqueda,
            this.rbpgSaldos,
            this.rpgImpresion,
            this.rbpgAyuda,
            this.rbpgCerrar});
            this.ribbonPage2.Name = "ribbonPage2";
            this.ribbonPage2.Text = "Remisiones";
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
            this.rbpgBusqueda.Text = "Búsqueda";
            // 
            // rbpgSaldos
            // 
            this.rbpgSaldos.ItemLinks.Add(this.bbSaldos);
            this.rbpgSaldos.Name = "rbpgSaldos";
            this.rbpgSaldos.Text = "Saldos";
            // 
            // rpgImpresion
            // 
            this.rpgImpresion.ItemLinks.Add(this.bbImprimir);
            this.rpgImpresion.Name = "rpgImpresion";
            this.rpgImpresion.Text = "Impresión";
            // 
            // rbpgAyuda
            // 
            this.rbpgAyuda.ItemLinks.Add(this.bbAyuda);
            this.rbpgAyuda.Name = "rbpgAyuda";
            this.rbpgAyuda.Text = "Ayuda";
            // 
            // rbpgCerrar
            // 
            this.rbpgCerrar.ItemLinks.Add(this.bbCerrar);
            this.rbpgCerrar.Name = "rbpgCerrar";
            this.rbpgCerrar.Text = "Cerrar";
            // 
            // layoutControl1
            // 
            this.layoutControl1.Controls.Add(this.grdDetalle);
            this.layoutControl1.Controls.Add(this.groupControl1);
            this.layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl1.Location = new System.Drawing.Point(0, 102);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.Root = this.layoutControlGroup1;
            this.layoutControl1.Size = new System.Drawing.Size(1184, 609);
            this.layoutControl1.TabIndex = 1;
            this.layoutControl1.Text = "layoutControl1";
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem1,
            this.layoutControlItem2,
            this.splitterItem1});
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.groupControl1;
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.TextVisible = false;
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.grdDetalle;
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.TextVisible = false;
            // 
            // splitterItem1
            // 
            this.splitterItem1.Name = "splitterItem1";
            // 
            // groupControl1
            // 
            this.groupControl1.Controls.Add(this.labelControl13);
            this.groupControl1.Controls.Add(this.cmbConsecutivo);
            this.groupControl1.Controls.Add(this.labelControl1);
            this.groupControl1.Controls.Add(this.txtNumero);
            this.groupControl1.Controls.Add(this.chkAnulado);
            this.groupControl1.Controls.Add(this.labelControl14);
            this.groupControl1.Controls.Add(this.dtmFechaCreacion);
            this.groupControl1.Controls.Add(this.labelControl5);
            this.groupControl1.Controls.Add(this.dtmFecha);
            this.groupControl1.Controls.Add(this.labelControl12);
            this.groupControl1.Controls.Add(this.dtmFechaVencimiento);
            this.groupControl1.Controls.Add(this.LabelControl4);
            this.groupControl1.Controls.Add(this.cmbIdBodega);
            this.groupControl1.Controls.Add(this.labelControl6);
            this.groupControl1.Controls.Add(this.txtIdCliente);
            this.groupControl1.Controls.Add(this.txtNombreCliente);
            this.groupControl1.Controls.Add(this.labelControl3);
            this.groupControl1.Controls.Add(this.cmbIdVendedor);
            this.groupControl1.Controls.Add(this.labelControl15);
            this.groupControl1.Controls.Add(this.cmbCentroCosto);
            this.groupControl1.Controls.Add(this.labelControl7);
            this.groupControl1.Controls.Add(this.cmbSede);
            this.groupControl1.Controls.Add(this.groupControl5);
            this.groupControl1.Controls.Add(this.groupControl7);
            this.groupControl1.Location = new System.Drawing.Point(12, 12);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Size = new System.Drawing.Size(1160, 262);
            this.groupControl1.TabIndex = 0;
            this.groupControl1.Text = "Datos de la remisión";
            // 
            // labelControl13
            // 
            this.labelControl13.Location = new System.Drawing.Point(12, 32);
            this.labelControl13.Name = "labelControl13";
            this.labelControl13.Size = new System.Drawing.Size(80, 13);
            this.labelControl13.Text = "Consecutivo";
            // 
            // cmbConsecutivo
            // 
            this.cmbConsecutivo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbConsecutivo.Location = new System.Drawing.Point(100, 29);
            this.cmbConsecutivo.Name = "cmbConsecutivo";
            this.cmbConsecutivo.Size = new System.Drawing.Size(180, 21);
            this.cmbConsecutivo.TabIndex = 0;
            this.cmbConsecutivo.SelectionChangeCommitted += new System.EventHandler(this.cmbConsecutivo_SelectionChangeCommitted);
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(300, 32);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(80, 13);
            this.labelControl1.Text = "Número";
            // 
            // txtNumero
            // 
            this.txtNumero.Location = new System.Drawing.Point(388, 29);
            this.txtNumero.Name = "txtNumero";
            this.txtNumero.Size = new System.Drawing.Size(120, 20);
            this.txtNumero.TabIndex = 1;
            // 
            // chkAnulado
            // 
            this.chkAnulado.Location = new System.Drawing.Point(520, 29);
            this.chkAnulado.Name = "chkAnulado";
            this.chkAnulado.Properties.Caption = "Anulado";
            this.chkAnulado.Size = new System.Drawing.Size(80, 19);
            this.chkAnulado.TabIndex = 2;
            // 
            // labelControl14
            // 
            this.labelControl14.Location = new System.Drawing.Point(680, 32);
            this.labelControl14.Name = "labelControl14";
            this.labelControl14.Size = new System.Drawing.Size(80, 13);
            this.labelControl14.Text = "Fecha Creación";
            // 
            // dtmFechaCreacion
            // 
            this.dtmFechaCreacion.Location = new System.Drawing.Point(768, 29);
            this.dtmFechaCreacion.Name = "dtmFechaCreacion";
            this.dtmFechaCreacion.Size = new System.Drawing.Size(140, 20);
            this.dtmFechaCreacion.TabIndex = 3;
            this.dtmFechaCreacion.Enabled = false;
            // 
            // labelControl5
            // 
            this.labelControl5.Location = new System.Drawing.Point(12, 62);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(80, 13);
            this.labelControl5.Text = "Fecha";
            // 
            // dtmFecha
            // 
            this.dtmFecha.Location = new System.Drawing.Point(100, 59);
            this.dtmFecha.Name = "dtmFecha";
            this.dtmFecha.Size = new System.Drawing.Size(180, 20);
            this.dtmFecha.TabIndex = 4;
            // 
            // labelControl12
            // 
            this.labelControl12.Location = new System.Drawing.Point(300, 62);
            this.labelControl12.Name = "labelControl12";
            this.labelControl12.Size = new System.Drawing.Size(80, 13);
            this.labelControl12.Text = "Vence";
            // 
            // dtmFechaVencimiento
            // 
            this.dtmFechaVencimiento.Location = new System.Drawing.Point(388, 59);
            this.dtmFechaVencimiento.Name = "dtmFechaVencimiento";
            this.dtmFechaVencimiento.Size = new System.Drawing.Size(120, 20);
            this.dtmFechaVencimiento.TabIndex = 5;
            // 
            // LabelControl4
            // 
            this.LabelControl4.Location = new System.Drawing.Point(530, 62);
            this.LabelControl4.Name = "LabelControl4";
            this.LabelControl4.Size = new System.Drawing.Size(80, 13);
            this.LabelControl4.Text = "Bodega";
            // 
            // cmbIdBodega
            // 
            this.cmbIdBodega.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbIdBodega.Location = new System.Drawing.Point(618, 59);
            this.cmbIdBodega.Name = "cmbIdBodega";
            this.cmbIdBodega.Size = new System.Drawing.Size(200, 21);
            this.cmbIdBodega.TabIndex = 6;
            // 
            // labelControl6
            // 
            this.labelControl6.Location = new System.Drawing.Point(12, 92);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(80, 13);
            this.labelControl6.Text = "Cliente";
            // 
            // txtIdCliente
            // 
            this.txtIdCliente.Location = new System.Drawing.Point(100, 89);
            this.txtIdCliente.Name = "txtIdCliente";
            this.txtIdCliente.Size = new System.Drawing.Size(180, 20);
            this.txtIdCliente.TabIndex = 7;
            this.txtIdCliente.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtIdCliente_KeyDown);
            // 
            // txtNombreCliente
            // 
            this.txtNombreCliente.Location = new System.Drawing.Point(290, 89);
            this.txtNombreCliente.Name = "txtNombreCliente";
            this.txtNombreCliente.Properties.ReadOnly = true;
            this.txtNombreCliente.Size = new System.Drawing.Size(400, 20);
            this.txtNombreCliente.TabIndex = 8;
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(12, 122);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(80, 13);
            this.labelControl3.Text = "Vendedor";
            // 
            // cmbIdVendedor
            // 
            this.cmbIdVendedor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbIdVendedor.Location = new System.Drawing.Point(100, 119);
            this.cmbIdVendedor.Name = "cmbIdVendedor";
            this.cmbIdVendedor.Size = new System.Drawing.Size(180, 21);
            this.cmbIdVendedor.TabIndex = 9;
            // 
            // labelControl15
            // 
            this.labelControl15.Location = new System.Drawing.Point(300, 122);
            this.labelControl15.Name = "labelControl15";
            this.labelControl15.Size = new System.Drawing.Size(80, 13);
            this.labelControl15.Text = "Centro Costo";
            // 
            // cmbCentroCosto
            // 
            this.cmbCentroCosto.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCentroCosto.Location = new System.Drawing.Point(388, 119);
            this.cmbCentroCosto.Name = "cmbCentroCosto";
            this.cmbCentroCosto.Size = new System.Drawing.Size(250, 21);
            this.cmbCentroCosto.TabIndex = 10;
            // 
            // labelControl7
            // 
            this.labelControl7.Location = new System.Drawing.Point(12, 152);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Size = new System.Drawing.Size(80, 13);
            this.labelControl7.Text = "Sede";
            // 
            // cmbSede
            // 
            this.cmbSede.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSede.Location = new System.Drawing.Point(100, 149);
            this.cmbSede.Name = "cmbSede";
            this.cmbSede.Size = new System.Drawing.Size(180, 21);
            this.cmbSede.TabIndex = 11;
            // 
            // groupControl5
            // 
            this.groupControl5.Controls.Add(this.labelControl2);
            this.groupControl5.Controls.Add(this.txtObservaciones);
            this.groupControl5.Location = new System.Drawing.Point(12, 184);
            this.groupControl5.Name = "groupControl5";
            this.groupControl5.Size = new System.Drawing.Size(728, 70);
            this.groupControl5.TabIndex = 20;
            this.groupControl5.Text = "Observaciones";
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(5, 25);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(0, 13);
            // 
            // txtObservaciones
            // 
            this.txtObservaciones.Location = new System.Drawing.Point(5, 22);
            this.txtObservaciones.Name = "txtObservaciones";
            this.txtObservaciones.Size = new System.Drawing.Size(716, 44);
            this.txtObservaciones.TabIndex = 0;
            // 
            // groupControl7
            // 
            this.groupControl7.Controls.Add(this.labelControl8);
            this.groupControl7.Controls.Add(this.txtTotalAntesDescuento);
            this.groupControl7.Controls.Add(this.labelControl23);
            this.groupControl7.Controls.Add(this.txtTotalDescuento);
            this.groupControl7.Controls.Add(this.labelControl10);
            this.groupControl7.Controls.Add(this.txtValorIVA);
            this.groupControl7.Controls.Add(this.labelControl9);
            this.groupControl7.Controls.Add(this.txtTotalImpoconsumo);
            this.groupControl7.Controls.Add(this.labelControl11);
            this.groupControl7.Controls.Add(this.txtTotalFactura);
            this.groupControl7.Controls.Add(this.labelControl22);
            this.groupControl7.Controls.Add(this.txtTotalUnidad);
            this.groupControl7.Location = new System.Drawing.Point(930, 24);
            this.groupControl7.Name = "groupControl7";
            this.groupControl7.Size = new System.Drawing.Size(220, 200);
            this.groupControl7.TabIndex = 21;
            this.groupControl7.Text = "Totales";
            // 
            // labelControl8
            // 
            this.labelControl8.Location = new System.Drawing.Point(8, 30);
            this.labelControl8.Name = "labelControl8";
            this.labelControl8.Size = new System.Drawing.Size(70, 13);
            this.labelControl8.Text = "Subtotal";
            // 
            // txtTotalAntesDescuento
            // 
            this.txtTotalAntesDescuento.Location = new System.Drawing.Point(90, 27);
            this.txtTotalAntesDescuento.Name = "txtTotalAntesDescuento";
            this.txtTotalAntesDescuento.Properties.ReadOnly = true;
            this.txtTotalAntesDescuento.Size = new System.Drawing.Size(120, 20);
            this.txtTotalAntesDescuento.TabIndex = 0;
            // 
            // labelControl23
            // 
            this.labelControl23.Location = new System.Drawing.Point(8, 58);
            this.labelControl23.Name = "labelControl23";
            this.labelControl23.Size = new System.Drawing.Size(70, 13);
            this.labelControl23.Text = "Descuento";
            // 
            // txtTotalDescuento
            // 
            this.txtTotalDescuento.Location = new System.Drawing.Point(90, 55);
            this.txtTotalDescuento.Name = "txtTotalDescuento";
            this.txtTotalDescuento.Properties.ReadOnly = true;
            this.txtTotalDescuento.Size = new System.Drawing.Size(120, 20);
            this.txtTotalDescuento.TabIndex = 1;
            // 
            // labelControl10
            // 
            this.labelControl10.Location = new System.Drawing.Point(8, 86);
            this.labelControl10.Name = "labelControl10";
            this.labelControl10.Size = new System.Drawing.Size(70, 13);
            this.labelControl10.Text = "IVA";
            // 
            // txtValorIVA
            // 
            this.txtValorIVA.Location = new System.Drawing.Point(90, 83);
            this.txtValorIVA.Name = "txtValorIVA";
            this.txtValorIVA.Properties.ReadOnly = true;
            this.txtValorIVA.Size = new System.Drawing.Size(120, 20);
            this.txtValorIVA.TabIndex = 2;
            // 
            // labelControl9
            // 
            this.labelControl9.Location = new System.Drawing.Point(8, 114);
            this.labelControl9.Name = "labelControl9";
            this.labelControl9.Size = new System.Drawing.Size(70, 13);
            this.labelControl9.Text = "Impoconsumo";
            // 
            // txtTotalImpoconsumo
            // 
            this.txtTotalImpoconsumo.Location = new System.Drawing.Point(90, 111);
            this.txtTotalImpoconsumo.Name = "txtTotalImpoconsumo";
            this.txtTotalImpoconsumo.Properties.ReadOnly = true;
            this.txtTotalImpoconsumo.Size = new System.Drawing.Size(120, 20);
            this.txtTotalImpoconsumo.TabIndex = 3;
            // 
            // labelControl11
            // 
            this.labelControl11.Location = new System.Drawing.Point(8, 142);
            this.labelControl11.Name = "labelControl11";
            this.labelControl11.Size = new System.Drawing.Size(70, 13);
            this.labelControl11.Text = "Total";
            // 
            // txtTotalFactura
            // 
            this.txtTotalFactura.Location = new System.Drawing.Point(90, 139);
            this.txtTotalFactura.Name = "txtTotalFactura";
            this.txtTotalFactura.Properties.ReadOnly = true;
            this.txtTotalFactura.Size = new System.Drawing.Size(120, 20);
            this.txtTotalFactura.TabIndex = 4;
            // 
            // labelControl22
            // 
            this.labelControl22.Location = new System.Drawing.Point(8, 170);
            this.labelControl22.Name = "labelControl22";
            this.labelControl22.Size = new System.Drawing.Size(70, 13);
            this.labelControl22.Text = "Unidades";
            // 
            // txtTotalUnidad
            // 
            this.txtTotalUnidad.Location = new System.Drawing.Point(90, 167);
            this.txtTotalUnidad.Name = "txtTotalUnidad";
            this.txtTotalUnidad.Properties.ReadOnly = true;
            this.txtTotalUnidad.Size = new System.Drawing.Size(120, 20);
            this.txtTotalUnidad.TabIndex = 5;
            // 
            // grdDetalle
            // 
            this.grdDetalle.Location = new System.Drawing.Point(12, 282);
            this.grdDetalle.MainView = this.vwDetalle;
            this.grdDetalle.Name = "grdDetalle";
            this.grdDetalle.Size = new System.Drawing.Size(1160, 315);
            this.grdDetalle.TabIndex = 1;
            this.grdDetalle.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.vwDetalle});
            // 
            // vwDetalle
            // 
            this.vwDetalle.GridControl = this.grdDetalle;
            this.vwDetalle.Name = "vwDetalle";
            this.vwDetalle.OptionsView.NewItemRowPosition = DevExpress.XtraGrid.Views.Grid.NewItemRowPosition.Bottom;
            this.vwDetalle.OptionsView.ShowGroupPanel = false;
            this.vwDetalle.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.vwDetalle_CellValueChanged);
            this.vwDetalle.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.vwDetalle_FocusedRowChanged);
            this.vwDetalle.InitNewRow += new DevExpress.XtraGrid.Views.Grid.InitNewRowEventHandler(this.vwDetalle_InitNewRow);
            this.vwDetalle.ShowingEditor += new System.ComponentModel.CancelEventHandler(this.vwDetalle_ShowingEditor);
            // 
            // drarolorRemisiones
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1184, 711);
            this.Controls.Add(this.popupGrigBusqueda);
            this.Controls.Add(this.layoutControl1);
            this.Controls.Add(this.ribbon);
            this.KeyPreview = true;
            this.Name = "drarolorRemisiones";
            this.Ribbon = this.ribbon;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Tag = "82";
            this.Text = "Remisiones";
            this.Load += new System.EventHandler(this.drarolorRemisiones_Load);
            ((System.ComponentModel.ISupportInitialize)(this.ribbon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupGrigBusqueda)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdbusqueda)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.vwbusqueda)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdDetalle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.vwDetalle)).EndInit();
            this.popupGrigBusqueda.ResumeLayout(false);
            this.groupControl1.ResumeLayout(false);
            this.groupControl5.ResumeLayout(false);
            this.groupControl7.ResumeLayout(false);
            this.layoutControl1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
