namespace SELRAZO.Formularios
{
    public partial class drarolorFacturacion : DevExpress.XtraBars.Ribbon.RibbonForm
{
                    private void InitializeComponent()
                        {
                            this.components = new System.ComponentModel.Container();
                            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(drarolorFacturacion));
                            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
                            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
                            this.txtNotaCredito = new DevExpress.XtraEditors.TextEdit();
                            this.labelControl27 = new DevExpress.XtraEditors.LabelControl();
                            this.chkRepetir = new DevExpress.XtraEditors.CheckEdit();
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
                            this.bbImprimir = new DevExpress.XtraBars.BarButtonItem();
                            this.bbRemisiones = new DevExpress.XtraBars.BarButtonItem();
                            this.bbAyuda = new DevExpress.XtraBars.BarButtonItem();
                            this.bbCerrar = new DevExpress.XtraBars.BarButtonItem();
                            this.bbBuscar = new DevExpress.XtraBars.BarButtonItem();
                            this.popupGridBusqueda = new DevExpress.XtraBars.PopupControlContainer(this.components);
                            this.grdbusqueda = new DevExpress.XtraGrid.GridControl();
                            this.vwbusqueda = new DevExpress.XtraGrid.Views.Grid.GridView();
                            this.bbCorreo = new DevExpress.XtraBars.BarButtonItem();
                            this.bbImportarFacturas = new DevExpress.XtraBars.BarButtonItem();
                            this.bbImprimirManifiesto = new DevExpress.XtraBars.BarButtonItem();
                            this.bbExportarFacturas1 = new DevExpress.XtraBars.BarButtonItem();
                            this.bbExportarFacturas2 = new DevExpress.XtraBars.BarButtonItem();
                            this.bbExportarFormasPago = new DevExpress.XtraBars.BarButtonItem();
                            this.barButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
                            this.bbRepetirFacturas = new DevExpress.XtraBars.BarButtonItem();
                            this.bbFacturasWeb = new DevExpress.XtraBars.BarButtonItem();
                            this.ribbonPage1 = new DevExpress.XtraBars.Ribbon.RibbonPage();
                            this.rbpgEdicion = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
                            this.rbpgNavegacion = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
                            this.rbpgBusqueda = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
                            this.rbpgSaldos = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
                            this.rbpgImpresion = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
                            this.rbpgCorreo = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
                            this.rbpgAyuda = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
                            this.rbpgCerrar = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
                            this.txtVale = new DevExpress.XtraEditors.TextEdit();
                            this.labelControl15 = new DevExpress.XtraEditors.LabelControl();
                            this.lblReemplazo = new DevExpress.XtraEditors.LabelControl();
                            this.txtNumeroReemPlazar = new DevExpress.XtraEditors.TextEdit();
                            this.txtPlaca = new DevExpress.XtraEditors.TextEdit();
                            this.lblPlaca = new DevExpress.XtraEditors.LabelControl();
                            this.popupGridRetencion = new DevExpress.XtraBars.PopupControlContainer(this.components);
                            this.grdRetencion = new DevExpress.XtraGrid.GridControl();
                            this.vwRetencion = new DevExpress.XtraGrid.Views.Grid.GridView();
                            this.txtCodigoRetencion = new DevExpress.XtraEditors.TextEdit();
                            this.dropDBRetencion = new DevExpress.XtraEditors.DropDownButton();
                            this.txtPorcentajeRetencion = new DevExpress.XtraEditors.TextEdit();
                            this.labelControl23 = new DevExpress.XtraEditors.LabelControl();
                            this.txtDescripcionRetencion = new DevExpress.XtraEditors.TextEdit();
                            this.cmbSede = new System.Windows.Forms.ComboBox();
                            this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
                            this.txtCotizacion = new DevExpress.XtraEditors.TextEdit();
                            this.labelControl20 = new DevExpress.XtraEditors.LabelControl();
                            this.txtCortesia = new DevExpress.XtraEditors.TextEdit();
                            this.labelControl43 = new DevExpress.XtraEditors.LabelControl();
                            this.btnActualizarVendedor = new DevExpress.XtraEditors.SimpleButton();
                            this.btnCargarCliente = new DevExpress.XtraEditors.SimpleButton();
                            this.labelControl46 = new DevExpress.XtraEditors.LabelControl();
                            this.labelControl45 = new DevExpress.XtraEditors.LabelControl();
                            this.labelControl44 = new DevExpress.XtraEditors.LabelControl();
                            this.cmbCentroCosto = new System.Windows.Forms.ComboBox();
                            this.labelControl42 = new DevExpress.XtraEditors.LabelControl();
                            this.groupControl7 = new DevExpress.XtraEditors.GroupControl();
                            this.txtTotalIBUA = new DevExpress.XtraEditors.TextEdit();
                            this.labelControl26 = new DevExpress.XtraEditors.LabelControl();
                            this.txtTotalICUI = new DevExpress.XtraEditors.TextEdit();
                            this.labelControl25 = new DevExpress.XtraEditors.LabelControl();
                            this.txtTotalIPC = new DevExpress.XtraEditors.TextEdit();
                            this.labelControl24 = new DevExpress.XtraEditors.LabelControl();
                            this.txtTotalPropina = new DevExpress.XtraEditors.TextEdit();
                            this.txtPorcentajePropina = new DevExpress.XtraEditors.TextEdit();
                            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
                            this.txtTotalRetencion = new DevExpress.XtraEditors.TextEdit();
                            this.txtTotalImpoconsumo = new DevExpress.XtraEditors.TextEdit();
                            this.labelControl17 = new DevExpress.XtraEditors.LabelControl();
                            this.labelControl9 = new DevExpress.XtraEditors.LabelControl();
                            this.chkcalculareteica = new DevExpress.XtraEditors.CheckEdit();
                            this.groupControl31 = new DevExpress.XtraEditors.GroupControl();
                            this.labelControl29 = new DevExpress.XtraEditors.LabelControl();
                            this.txtTotalAnticipo = new DevExpress.XtraEditors.TextEdit();
                            this.txtTotalReteICA = new DevExpress.XtraEditors.TextEdit();
                            this.txtFlete = new DevExpress.XtraEditors.TextEdit();
                            this.txtTotalDescuento = new DevExpress.XtraEditors.TextEdit();
                            this.labelControl22 = new DevExpress.XtraEditors.LabelControl();
                            this.labelControl21 = new DevExpress.XtraEditors.LabelControl();
                            this.txtTotalFactura = new DevExpress.XtraEditors.TextEdit();
                            this.txtDescuentoEnValor = new DevExpress.XtraEditors.TextEdit();
                            this.labelControl19 = new DevExpress.XtraEditors.LabelControl();
                            this.labelControl11 = new DevExpress.XtraEditors.LabelControl();
                            this.txtPorcDescuento = new DevExpress.XtraEditors.TextEdit();
                            this.txtValorIVA = new DevExpress.XtraEditors.TextEdit();
                            this.chkcalculareteiva = new DevExpress.XtraEditors.CheckEdit();
                            this.labelControl10 = new DevExpress.XtraEditors.LabelControl();
                            this.labelControl16 = new DevExpress.XtraEditors.LabelControl();
                            this.txtTotalAntesDescuento = new DevExpress.XtraEditors.TextEdit();
                            this.txtTotalReteIVA = new DevExpress.XtraEditors.TextEdit();
                            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
                            this.labelControl18 = new DevExpress.XtraEditors.LabelControl();
                            this.chkespera = new DevExpress.XtraEditors.CheckEdit();
                            this.txtObservaciones = new DevExpress.XtraEditors.MemoEdit();
                            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
                            this.cmbIdVendedor = new System.Windows.Forms.ComboBox();
                            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
                            this.txtNombreCliente = new DevExpress.XtraEditors.TextEdit();
                            this.txtIdCliente = new DevExpress.XtraEditors.TextEdit();
                            this.lblCliente = new DevExpress.XtraEditors.LabelControl();
                            this.labelControl14 = new DevExpress.XtraEditors.LabelControl();
                            this.dtmFechaCreacion = new DevExpress.XtraEditors.DateEdit();
                            this.labelControl12 = new DevExpress.XtraEditors.LabelControl();
                            this.dtmFechaVencimiento = new DevExpress.XtraEditors.DateEdit();
                            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
                            this.dtmFecha = new DevExpress.XtraEditors.DateEdit();
                            this.chkAnulado = new DevExpress.XtraEditors.CheckEdit();
                            this.groupControl8 = new DevExpress.XtraEditors.GroupControl();
                            this.cmbConsecutivo = new System.Windows.Forms.ComboBox();
                            this.labelControl13 = new DevExpress.XtraEditors.LabelControl();
                            this.cmbIdBodega = new System.Windows.Forms.ComboBox();
                            this.LabelControl4 = new DevExpress.XtraEditors.LabelControl();
                            this.txtNumero = new DevExpress.XtraEditors.TextEdit();
                            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
                            this.groupControl4 = new DevExpress.XtraEditors.GroupControl();
                            this.grdDetalle = new DevExpress.XtraGrid.GridControl();
                            this.vwDetalle = new DevExpress.XtraGrid.Views.Grid.GridView();
                            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
                            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
                            this.splitterItem2 = new DevExpress.XtraLayout.SplitterItem();
                            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
                            this.alertControlNotificaciones = new DevExpress.XtraBars.Alerter.AlertControl(this.components);
                            this.alertConsecutivo = new DevExpress.XtraBars.Alerter.AlertControl(this.components);
                            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
                            this.layoutControl1.SuspendLayout();
                            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
                            this.groupControl1.SuspendLayout();
                            ((System.ComponentModel.ISupportInitialize)(this.txtNotaCredito.Properties)).BeginInit();
                            ((System.ComponentModel.ISupportInitialize)(this.chkRepetir.Properties)).BeginInit();
                            ((System.ComponentModel.ISupportInitialize)(this.ribbon)).BeginInit();
                            ((System.ComponentModel.ISupportInitialize)(this.popupGridBusqueda)).BeginInit();
                            this.popupGridBusqueda.SuspendLayout();
                            ((System.ComponentModel.ISupportInitialize)(this.grdbusqueda)).BeginInit();
                            ((System.ComponentModel.ISupportInitialize)(this.vwbusqueda)).BeginInit();
                            ((System.ComponentModel.ISupportInitialize)(this.txtVale.Properties)).BeginInit();
                            ((System.ComponentModel.ISupportInitialize)(this.txtNumeroReemPlazar.Properties)).BeginInit();
                            ((System.ComponentModel.ISupportInitialize)(this.txtPlaca.Properties)).BeginInit();
                            ((System.ComponentModel.ISupportInitialize)(this.popupGridRetencion)).BeginInit();
                            this.popupGridRetencion.SuspendLayout();
                            ((System.ComponentModel.ISupportInitialize)(this.grdRetencion)).BeginInit();
                            ((System.ComponentModel.ISupportInitialize)(this.vwRetencion)).BeginInit();
                            ((System.ComponentModel.ISupportInitialize)(this.txtCodigoRetencion.Properties)).BeginInit();
                            ((System.ComponentModel.ISupportInitialize)(this.txtPorcentajeRetencion.Properties)).BeginInit();
                            ((System.ComponentModel.ISupportInitialize)(this.txtDescripcionRetencion.Properties)).BeginInit();
                            ((System.ComponentModel.ISupportInitialize)(this.txtCotizacion.Properties)).BeginInit();
                            ((System.ComponentModel.ISupportInitialize)(this.txtCortesia.Properties)).BeginInit();
                            ((System.ComponentModel.ISupportInitialize)(this.groupControl7)).BeginInit();
                            this.groupControl7.SuspendLayout();
                            ((System.ComponentModel.ISupportInitialize)(this.txtTotalIBUA.Properties)).BeginInit();
                            ((System.ComponentModel.ISupportInitialize)(this.txtTotalICUI.Properties)).BeginInit();
                            ((System.ComponentModel.ISupportInitialize)(this.txtTotalIPC.Properties)).BeginInit();
                            ((System.ComponentModel.ISupportInitialize)(this.txtTotalPropina.Properties)).BeginInit();
                            ((System.ComponentModel.ISupportInitialize)(this.txtPorcentajePropina.Properties)).BeginInit();
                            ((System.ComponentModel.ISupportInitialize)(this.txtTotalRetencion.Properties)).BeginInit();
                            ((System.ComponentModel.ISupportInitialize)(this.txtTotalImpoconsumo.Properties)).BeginInit();
                            ((System.ComponentModel.ISupportInitialize)(this.chkcalculareteica.Properties)).BeginInit();
                            ((System.ComponentModel.ISupportInitialize)(this.groupControl31)).BeginInit();
                            this.groupControl31.SuspendLayout();
                            ((System.ComponentModel.ISupportInitialize)(this.txtTotalAnticipo.Properties)).BeginInit();
                            ((System.ComponentModel.ISupportInitialize)(this.txtTotalReteICA.Properties)).BeginInit();
                            ((System.ComponentModel.ISupportInitialize)(this.txtFlete.Properties)).BeginInit();
                            ((System.ComponentModel.ISupportInitialize)(this.txtTotalDescuento.Properties)).BeginInit();
                            ((System.ComponentModel.ISupportInitialize)(this.txtTotalFactura.Properties)).BeginInit();
                            ((System.ComponentModel.ISupportInitialize)(this.txtDescuentoEnValor.Properties)).BeginInit();
                            ((System.ComponentModel.ISupportInitialize)(this.txtPorcDescuento.Properties)).BeginInit();
                            ((System.ComponentModel.ISupportInitialize)(this.txtValorIVA.Properties)).BeginInit();
                            ((System.ComponentModel.ISupportInitialize)(this.chkcalculareteiva.Properties)).BeginInit();
                            ((System.ComponentModel.ISupportInitialize)(this.txtTotalAntesDescuento.Properties)).BeginInit();
                            ((System.ComponentModel.ISupportInitialize)(this.txtTotalReteIVA.Properties)).BeginInit();
                            ((System.ComponentModel.ISupportInitialize)(this.chkespera.Properties)).BeginInit();
                            ((System.ComponentModel.ISupportInitialize)(this.txtObservaciones.Properties)).BeginInit();
                            ((System.ComponentModel.ISupportInitialize)(this.txtNombreCliente.Properties)).BeginInit();
                            ((System.ComponentModel.ISupportInitialize)(this.txtIdCliente.Properties)).BeginInit();
                            ((System.ComponentModel.ISupportInitialize)(this.dtmFechaCreacion.Properties.CalendarTimeProperties)).BeginInit();
                            ((System.ComponentModel.ISupportInitialize)(this.dtmFechaCreacion.Properties)).BeginInit();
                            ((System.ComponentModel.ISupportInitialize)(this.dtmFechaVencimiento.Properties.CalendarTimeProperties)).BeginInit();
                            ((System.ComponentModel.ISupportInitialize)(this.dtmFechaVencimiento.Properties)).BeginInit();
                            ((System.ComponentModel.ISupportInitialize)(this.dtmFecha.Properties.CalendarTimeProperties)).BeginInit();
                            ((System.ComponentModel.ISupportInitialize)(this.dtmFecha.Properties)).BeginInit();
                            ((System.ComponentModel.ISupportInitialize)(this.chkAnulado.Properties)).BeginInit();
                            ((System.ComponentModel.ISupportInitialize)(this.groupControl8)).BeginInit();
                            ((System.ComponentModel.ISupportInitialize)(this.txtNumero.Properties)).BeginInit();
                            ((System.ComponentModel.ISupportInitialize)(this.groupControl4)).BeginInit();
                            this.groupControl4.SuspendLayout();
                            ((System.ComponentModel.ISupportInitialize)(this.grdDetalle)).BeginInit();
                            ((System.ComponentModel.ISupportInitialize)(this.vwDetalle)).BeginInit();
                            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
                            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
                            ((System.ComponentModel.ISupportInitialize)(this.splitterItem2)).BeginInit();
                            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
                            this.SuspendLayout();
                            // 
                            // layoutControl1
                            // 
                            this.layoutControl1.Controls.Add(this.groupControl1);
                            this.layoutControl1.Controls.Add(this.groupControl4);
                            this.layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
                            this.layoutControl1.Location = new System.Drawing.Point(0, 102);
                            this.layoutControl1.Name = "layoutControl1";
                            this.layoutControl1.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(21, 214, 250, 350);
                            this.layoutControl1.OptionsFocus.EnableAutoTabOrder = false;
                            this.layoutControl1.Root = this.layoutControlGroup1;
                            this.layoutControl1.Size = new System.Drawing.Size(1313, 593);
                            this.layoutControl1.TabIndex = 1;
                            this.layoutControl1.Text = "layoutControl1";
                            // 
                            // groupControl1
                            // 
                            this.groupControl1.Controls.Add(this.txtNotaCredito);
                            this.groupControl1.Controls.Add(this.labelControl27);
                            this.groupControl1.Controls.Add(this.chkRepetir);
                            this.groupControl1.Controls.Add(this.txtVale);
                            this.groupControl1.Controls.Add(this.labelControl15);
                            this.groupControl1.Controls.Add(this.lblReemplazo);
                            this.groupControl1.Controls.Add(this.txtNumeroReemPlazar);
                            this.groupControl1.Controls.Add(this.txtPlaca);
                            this.groupControl1.Controls.Add(this.lblPlaca);
                            this.groupControl1.Controls.Add(this.popupGridRetencion);
                            this.groupControl1.Controls.Add(this.txtCodigoRetencion);
                            this.groupControl1.Controls.Add(this.dropDBRetencion);
                            this.groupControl1.Controls.Add(this.txtPorcentajeRetencion);
                            this.groupControl1.Controls.Add(this.labelControl23);
                            this.groupControl1.Controls.Add(this.txtDescripcionRetencion);
                            this.groupControl1.Controls.Add(this.cmbSede);
                            this.groupControl1.Controls.Add(this.labelControl8);
                            this.groupControl1.Controls.Add(this.popupGridBusqueda);
                            this.groupControl1.Controls.Add(this.txtCotizacion);
                            this.groupControl1.Controls.Add(this.labelControl20);
                            this.groupControl1.Controls.Add(this.txtCortesia);
                            this.groupControl1.Controls.Add(this.labelControl43);
                            this.groupControl1.Controls.Add(this.btnActualizarVendedor);
                            this.groupControl1.Controls.Add(this.btnCargarCliente);
                            this.groupControl1.Controls.Add(this.labelControl46);
                            this.groupControl1.Controls.Add(this.labelControl45);
                            this.groupControl1.Controls.Add(this.labelControl44);
                            this.groupControl1.Controls.Add(this.cmbCentroCosto);
                            this.groupControl1.Controls.Add(this.labelControl42);
                            this.groupControl1.Controls.Add(this.groupControl7);
                            this.groupControl1.Controls.Add(this.chkespera);
                            this.groupControl1.Controls.Add(this.txtObservaciones);
                            this.groupControl1.Controls.Add(this.labelControl2);
                            this.groupControl1.Controls.Add(this.cmbIdVendedor);
                            this.groupControl1.Controls.Add(this.labelControl3);
                            this.groupControl1.Controls.Add(this.txtNombreCliente);
                            this.groupControl1.Controls.Add(this.txtIdCliente);
                            this.groupControl1.Controls.Add(this.lblCliente);
                            this.groupControl1.Controls.Add(this.labelControl14);
                            this.groupControl1.Controls.Add(this.dtmFechaCreacion);
                            this.groupControl1.Controls.Add(this.labelControl12);
                            this.groupControl1.Controls.Add(this.dtmFechaVencimiento);
                            this.groupControl1.Controls.Add(this.labelControl5);
                            this.groupControl1.Controls.Add(this.dtmFecha);
                            this.groupControl1.Controls.Add(this.chkAnulado);
                            this.groupControl1.Controls.Add(this.groupControl8);
                            this.groupControl1.Controls.Add(this.cmbConsecutivo);
                            this.groupControl1.Controls.Add(this.labelControl13);
                            this.groupControl1.Controls.Add(this.cmbIdBodega);
                            this.groupControl1.Controls.Add(this.LabelControl4);
                            this.groupControl1.Controls.Add(this.txtNumero);
                            this.groupControl1.Controls.Add(this.labelControl1);
                            this.groupControl1.Location = new System.Drawing.Point(12, 12);
                            this.groupControl1.Name = "groupControl1";
                            this.groupControl1.ShowCaption = false;
                            this.groupControl1.Size = new System.Drawing.Size(1289, 266);
                            this.groupControl1.TabIndex = 32;
                            this.groupControl1.Text = "groupControl1";
                            // 
                            // txtNotaCredito
                            // 
                            this.txtNotaCredito.Location = new System.Drawing.Point(1167, 2);
                            this.txtNotaCredito.Name = "txtNotaCredito";
                            this.txtNotaCredito.Properties.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                            this.txtNotaCredito.Properties.Appearance.ForeColor = System.Drawing.Color.Black;
                            this.txtNotaCredito.Properties.Appearance.Options.UseFont = true;
                            this.txtNotaCredito.Properties.Appearance.Options.UseForeColor = true;
                            this.txtNotaCredito.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
                            this.txtNotaCredito.Properties.MaxLength = 10;
                            this.txtNotaCredito.Size = new System.Drawing.Size(108, 20);
                            this.txtNotaCredito.TabIndex = 191;
                            // 
                            // labelControl27
                            // 
                            this.labelControl27.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                            this.labelControl27.Appearance.ForeColor = System.Drawing.Color.Black;
                            this.labelControl27.Location = new System.Drawing.Point(1093, 5);
                            this.labelControl27.Name = "labelControl27";
                            this.labelControl27.Size = new System.Drawing.Size(69, 14);
                            this.labelControl27.TabIndex = 190;
                            this.labelControl27.Text = "Nota Crédito";
                            // 
                            // chkRepetir
                            // 
                            this.chkRepetir.Enabled = false;
                            this.chkRepetir.Location = new System.Drawing.Point(465, 26);
                            this.chkRepetir.MenuManager = this.ribbon;
                            this.chkRepetir.Name = "chkRepetir";
                            this.chkRepetir.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                            this.chkRepetir.Properties.Appearance.Options.UseFont = true;
                            this.chkRepetir.Properties.Caption = "Repetir";
                            this.chkRepetir.Size = new System.Drawing.Size(72, 19);
                            this.chkRepetir.TabIndex = 189;
                            // 
                            // ribbon
                            // 
                            this.ribbon.ApplicationButtonText = null;
                            this.ribbon.AutoSizeItems = true;
                            this.ribbon.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(236)))), ((int)(((byte)(239)))));
                            this.ribbon.DrawGroupsBorder = false;
                            this.ribbon.ExpandCollapseItem.Id = 0;
                            this.ribbon.Font = new System.Drawing.Font("Tahoma", 8.25F);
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
                            this.bbImprimir,
                            this.bbRemisiones,
                            this.bbAyuda,
                            this.bbCerrar,
                            this.bbBuscar,
                            this.bbCorreo,
                            this.bbImportarFacturas,
                            this.bbImprimirManifiesto,
                            this.bbExportarFacturas1,
                            this.bbExportarFacturas2,
                            this.bbExportarFormasPago,
                            this.barButtonItem1,
                            this.bbRepetirFacturas,
                            this.bbFacturasWeb});
                            this.ribbon.Location = new System.Drawing.Point(0, 0);
                            this.ribbon.MaxItemId = 49;
                            this.ribbon.MdiMergeStyle = DevExpress.XtraBars.Ribbon.RibbonMdiMergeStyle.Always;
                            this.ribbon.Name = "ribbon";
                            this.ribbon.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] {
                            this.ribbonPage1});
                            this.ribbon.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonControlStyle.Office2010;
                            this.ribbon.ShowApplicationButton = DevExpress.Utils.DefaultBoolean.False;
                            this.ribbon.ShowCategoryInCaption = false;
                            this.ribbon.ShowExpandCollapseButton = DevExpress.Utils.DefaultBoolean.False;
                            this.ribbon.ShowFullScreenButton = DevExpress.Utils.DefaultBoolean.False;
                            this.ribbon.ShowPageHeadersMode = DevExpress.XtraBars.Ribbon.ShowPageHeadersMode.Show;
                            this.ribbon.ShowToolbarCustomizeItem = false;
                            this.ribbon.Size = new System.Drawing.Size(1313, 102);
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
                            this.bbUltimo.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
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
                            // bbImprimir
                            // 
                            this.bbImprimir.Caption = "Imprimir";
                            this.bbImprimir.CategoryGuid = new System.Guid("6ffddb2b-9015-4d97-a4c1-91613e0ef537");
                            this.bbImprimir.Glyph = ((System.Drawing.Image)(resources.GetObject("bbImprimir.Glyph")));
                            this.bbImprimir.Id = 26;
                            this.bbImprimir.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bbImprimir.LargeGlyph")));
                            this.bbImprimir.Name = "bbImprimir";
                            this.bbImprimir.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbImprimir_ItemClick);
                            // 
                            // bbRemisiones
                            // 
                            this.bbRemisiones.Caption = "Saldos Cliente";
                            this.bbRemisiones.CategoryGuid = new System.Guid("6ffddb2b-9015-4d97-a4c1-91613e0ef537");
                            this.bbRemisiones.Glyph = ((System.Drawing.Image)(resources.GetObject("bbRemisiones.Glyph")));
                            this.bbRemisiones.Id = 27;
                            this.bbRemisiones.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bbRemisiones.LargeGlyph")));
                            this.bbRemisiones.Name = "bbRemisiones";
                            this.bbRemisiones.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbRemisiones_ItemClick);
                            // 
                            // bbAyuda
                            // 
                            this.bbAyuda.Caption = "Ayuda";
                            this.bbAyuda.CategoryGuid = new System.Guid("6ffddb2b-9015-4d97-a4c1-91613e0ef537");
                            this.bbAyuda.Glyph = ((System.Drawing.Image)(resources.GetObject("bbAyuda.Glyph")));
                            this.bbAyuda.Id = 30;
                            this.bbAyuda.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bbAyuda.LargeGlyph")));
                            this.bbAyuda.Name = "bbAyuda";
                            this.bbAyuda.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbAyuda_ItemClick);
                            // 
                            // bbCerrar
                            // 
                            this.bbCerrar.Caption = "Cerrar";
                            this.bbCerrar.CategoryGuid = new System.Guid("6ffddb2b-9015-4d97-a4c1-91613e0ef537");
                            this.bbCerrar.Glyph = ((System.Drawing.Image)(resources.GetObject("bbCerrar.Glyph")));
                            this.bbCerrar.Id = 31;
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
                            this.bbBuscar.Id = 33;
                            this.bbBuscar.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bbBuscar.LargeGlyph")));
                            this.bbBuscar.Name = "bbBuscar";
                            // 
                            // popupGridBusqueda
                            // 
                            this.popupGridBusqueda.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
                            this.popupGridBusqueda.Controls.Add(this.grdbusqueda);
                            this.popupGridBusqueda.Location = new System.Drawing.Point(173, 339);
                            this.popupGridBusqueda.Name = "popupGridBusqueda";
                            this.popupGridBusqueda.Ribbon = this.ribbon;
                            this.popupGridBusqueda.Size = new System.Drawing.Size(634, 253);
                            this.popupGridBusqueda.TabIndex = 150;
                            this.popupGridBusqueda.Visible = false;
                            // 
                            // grdbusqueda
                            // 
                            this.grdbusqueda.Location = new System.Drawing.Point(0, 0);
                            this.grdbusqueda.MainView = this.vwbusqueda;
                            this.grdbusqueda.MenuManager = this.ribbon;
                            this.grdbusqueda.Name = "grdbusqueda";
                            this.grdbusqueda.Size = new System.Drawing.Size(634, 253);
                            this.grdbusqueda.TabIndex = 48;
                            this.grdbusqueda.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
                            this.vwbusqueda});
                            // 
                            // vwbusqueda
                            // 
                            this.vwbusqueda.Appearance.Row.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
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
                            this.vwbusqueda.OptionsView.ColumnAutoWidth = false;
                            this.vwbusqueda.OptionsView.ShowAutoFilterRow = true;
                            this.vwbusqueda.OptionsView.ShowGroupPanel = false;
                            this.vwbusqueda.ColumnFilterChanged += new System.EventHandler(this.vwbusqueda_ColumnFilterChanged);
                            this.vwbusqueda.DoubleClick += new System.EventHandler(this.vwbusqueda_DoubleClick);
                            // 
                            // bbCorreo
                            // 
                            this.bbCorreo.Caption = "Enviar Correo";
                            this.bbCorreo.CategoryGuid = new System.Guid("6ffddb2b-9015-4d97-a4c1-91613e0ef537");
                            this.bbCorreo.Glyph = ((System.Drawing.Image)(resources.GetObject("bbCorreo.Glyph")));
                            this.bbCorreo.Id = 34;
                            this.bbCorreo.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bbCorreo.LargeGlyph")));
                            this.bbCorreo.Name = "bbCorreo";
                            this.bbCorreo.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbCorreo_ItemClick);
                            // 
                            // bbImportarFacturas
                            // 
                            this.bbImportarFacturas.Caption = "Importar facturas";
                            this.bbImportarFacturas.Glyph = ((System.Drawing.Image)(resources.GetObject("bbImportarFacturas.Glyph")));
                            this.bbImportarFacturas.Id = 40;
                            this.bbImportarFacturas.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bbImportarFacturas.LargeGlyph")));
                            this.bbImportarFacturas.Name = "bbImportarFacturas";
                            this.bbImportarFacturas.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbImportarFacturas_ItemClick);
                            // 
                            // bbImprimirManifiesto
                            // 
                            this.bbImprimirManifiesto.Caption = "Imprimir manifiesto";
                            this.bbImprimirManifiesto.Glyph = ((System.Drawing.Image)(resources.GetObject("bbImprimirManifiesto.Glyph")));
                            this.bbImprimirManifiesto.Id = 41;
                            this.bbImprimirManifiesto.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bbImprimirManifiesto.LargeGlyph")));
                            this.bbImprimirManifiesto.Name = "bbImprimirManifiesto";
                            this.bbImprimirManifiesto.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbImprimirManifiesto_ItemClick);
                            // 
                            // bbExportarFacturas1
                            // 
                            this.bbExportarFacturas1.Caption = "Facturas1";
                            this.bbExportarFacturas1.Id = 42;
                            this.bbExportarFacturas1.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bbExportarFacturas1.LargeGlyph")));
                            this.bbExportarFacturas1.Name = "bbExportarFacturas1";
                            // 
                            // bbExportarFacturas2
                            // 
                            this.bbExportarFacturas2.Caption = "Facturas2";
                            this.bbExportarFacturas2.Id = 43;
                            this.bbExportarFacturas2.Name = "bbExportarFacturas2";
                            // 
                            // bbExportarFormasPago
                            // 
                            this.bbExportarFormasPago.Caption = "barButtonItem3";
                            this.bbExportarFormasPago.Id = 44;
                            this.bbExportarFormasPago.Name = "bbExportarFormasPago";
                            // 
                            // barButtonItem1
                            // 
                            this.barButtonItem1.Caption = "barButtonItem1";
                            this.barButtonItem1.Id = 46;
                            this.barButtonItem1.Name = "barButtonItem1";
                            // 
                            // bbRepetirFacturas
                            // 
                            this.bbRepetirFacturas.Caption = "Repetir Facturas";
                            this.bbRepetirFacturas.Glyph = ((System.Drawing.Image)(resources.GetObject("bbRepetirFacturas.Glyph")));
                            this.bbRepetirFacturas.Id = 47;
                            this.bbRepetirFacturas.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bbRepetirFacturas.LargeGlyph")));
                            this.bbRepetirFacturas.Name = "bbRepetirFacturas";
                            this.bbRepetirFacturas.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                            this.bbRepetirFacturas.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbRepetirFacturas_ItemClick);
                            // 
                            // bbFacturasWeb
                            // 
                            this.bbFacturasWeb.Caption = "Facturas Web";
                            this.bbFacturasWeb.Glyph = ((System.Drawing.Image)(resources.GetObject("bbFacturasWeb.Glyph")));
                            this.bbFacturasWeb.Id = 48;
                            this.bbFacturasWeb.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bbFacturasWeb.LargeGlyph")));
                            this.bbFacturasWeb.Name = "bbFacturasWeb";
                            this.bbFacturasWeb.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                            this.bbFacturasWeb.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbFacturasWeb_ItemClick);
                            // 
                            // ribbonPage1
                            // 
                            this.ribbonPage1.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
                            this.rbpgEdicion,
                            this.rbpgNavegacion,
                            this.rbpgBusqueda,
                            this.rbpgSaldos,
                            this.rbpgImpresion,
                            this.rbpgCorreo,
                            this.rbpgAyuda,
                            this.rbpgCerrar});
                            this.ribbonPage1.Name = "ribbonPage1";
                            this.ribbonPage1.Text = "Menu";
                            // 
                            // rbpgEdicion
                            // 
                            this.rbpgEdicion.ItemLinks.Add(this.bbNuevo);
                            this.rbpgEdicion.ItemLinks.Add(this.bbGuardar);
                            this.rbpgEdicion.ItemLinks.Add(this.bbEditar);
                            this.rbpgEdicion.ItemLinks.Add(this.bbCancelar);
                            this.rbpgEdicion.ItemLinks.Add(this.bbAnular);
                            this.rbpgEdicion.Name = "rbpgEdicion";
                            this.rbpgEdicion.Text = "Edicion";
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
                            this.rbpgBusqueda.Text = "Busqueda";
                            // 
                            // rbpgSaldos
                            // 
                            this.rbpgSaldos.ItemLinks.Add(this.bbRemisiones);
                            this.rbpgSaldos.ItemLinks.Add(this.bbImportarFacturas);
                            this.rbpgSaldos.ItemLinks.Add(this.bbRepetirFacturas);
                            this.rbpgSaldos.ItemLinks.Add(this.bbFacturasWeb);
                            this.rbpgSaldos.Name = "rbpgSaldos";
                            this.rbpgSaldos.Text = "Saldos";
                            // 
                            // rbpgImpresion
                            // 
                            this.rbpgImpresion.ItemLinks.Add(this.bbImprimir);
                            this.rbpgImpresion.ItemLinks.Add(this.bbImprimirManifiesto);
                            this.rbpgImpresion.Name = "rbpgImpresion";
                            this.rbpgImpresion.Text = "Impresion";
                            // 
                            // rbpgCorreo
                            // 
                            this.rbpgCorreo.ItemLinks.Add(this.bbCorreo);
                            this.rbpgCorreo.Name = "rbpgCorreo";
                            this.rbpgCorreo.Text = "Correo";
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
                            // txtVale
                            // 
                            this.txtVale.Location = new System.Drawing.Point(980, 2);
                            this.txtVale.Name = "txtVale";
                            this.txtVale.Properties.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                            this.txtVale.Properties.Appearance.ForeColor = System.Drawing.Color.Black;
                            this.txtVale.Properties.Appearance.Options.UseFont = true;
                            this.txtVale.Properties.Appearance.Options.UseForeColor = true;
                            this.txtVale.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
                            this.txtVale.Properties.MaxLength = 10;
                            this.txtVale.Size = new System.Drawing.Size(108, 20);
                            this.txtVale.TabIndex = 188;
                            // 
                            // labelControl15
                            // 
                            this.labelControl15.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                            this.labelControl15.Appearance.ForeColor = System.Drawing.Color.Black;
                            this.labelControl15.Location = new System.Drawing.Point(920, 5);
                            this.labelControl15.Name = "labelControl15";
                            this.labelControl15.Size = new System.Drawing.Size(23, 14);
                            this.labelControl15.TabIndex = 187;
                            this.labelControl15.Text = "Vale";
                            // 
                            // lblReemplazo
                            // 
                            this.lblReemplazo.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                            this.lblReemplazo.Appearance.ForeColor = System.Drawing.Color.Black;
                            this.lblReemplazo.Location = new System.Drawing.Point(236, 34);
                            this.lblReemplazo.Name = "lblReemplazo";
                            this.lblReemplazo.Size = new System.Drawing.Size(88, 14);
                            this.lblReemplazo.TabIndex = 186;
                            this.lblReemplazo.Text = "Num. reemplazo";
                            this.lblReemplazo.Visible = false;
                            // 
                            // txtNumeroReemPlazar
                            // 
                            this.txtNumeroReemPlazar.Location = new System.Drawing.Point(331, 30);
                            this.txtNumeroReemPlazar.Name = "txtNumeroReemPlazar";
                            this.txtNumeroReemPlazar.Properties.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                            this.txtNumeroReemPlazar.Properties.Appearance.ForeColor = System.Drawing.Color.DarkRed;
                            this.txtNumeroReemPlazar.Properties.Appearance.Options.UseFont = true;
                            this.txtNumeroReemPlazar.Properties.Appearance.Options.UseForeColor = true;
                            this.txtNumeroReemPlazar.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
                            this.txtNumeroReemPlazar.Properties.MaxLength = 10;
                            this.txtNumeroReemPlazar.Size = new System.Drawing.Size(119, 20);
                            this.txtNumeroReemPlazar.TabIndex = 185;
                            this.txtNumeroReemPlazar.Visible = false;
                            // 
                            // txtPlaca
                            // 
                            this.txtPlaca.Enabled = false;
                            this.txtPlaca.Location = new System.Drawing.Point(1038, 53);
                            this.txtPlaca.Name = "txtPlaca";
                            this.txtPlaca.Properties.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                            this.txtPlaca.Properties.Appearance.ForeColor = System.Drawing.Color.Black;
                            this.txtPlaca.Properties.Appearance.Options.UseFont = true;
                            this.txtPlaca.Properties.Appearance.Options.UseForeColor = true;
                            this.txtPlaca.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
                            this.txtPlaca.Properties.MaxLength = 10;
                            this.txtPlaca.Size = new System.Drawing.Size(108, 20);
                            this.txtPlaca.TabIndex = 184;
                            this.txtPlaca.Visible = false;
                            // 
                            // lblPlaca
                            // 
                            this.lblPlaca.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                            this.lblPlaca.Appearance.ForeColor = System.Drawing.Color.Black;
                            this.lblPlaca.Location = new System.Drawing.Point(1104, 36);
                            this.lblPlaca.Name = "lblPlaca";
                            this.lblPlaca.Size = new System.Drawing.Size(27, 14);
                            this.lblPlaca.TabIndex = 183;
                            this.lblPlaca.Text = "Placa";
                            this.lblPlaca.Visible = false;
                            // 
                            // popupGridRetencion
                            // 
                            this.popupGridRetencion.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
                            this.popupGridRetencion.Controls.Add(this.grdRetencion);
                            this.popupGridRetencion.Location = new System.Drawing.Point(177, 350);
                            this.popupGridRetencion.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
                            this.popupGridRetencion.Name = "popupGridRetencion";
                            this.popupGridRetencion.Ribbon = this.ribbon;
                            this.popupGridRetencion.Size = new System.Drawing.Size(702, 284);
                            this.popupGridRetencion.TabIndex = 181;
                            this.popupGridRetencion.Visible = false;
                            // 
                            // grdRetencion
                            // 
                            this.grdRetencion.EmbeddedNavigator.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
                            this.grdRetencion.Location = new System.Drawing.Point(0, 0);
                            this.grdRetencion.MainView = this.vwRetencion;
                            this.grdRetencion.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
                            this.grdRetencion.MenuManager = this.ribbon;
                            this.grdRetencion.Name = "grdRetencion";
                            this.grdRetencion.Size = new System.Drawing.Size(702, 284);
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
                            this.txtCodigoRetencion.Location = new System.Drawing.Point(901, 46);
                            this.txtCodigoRetencion.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
                            this.txtCodigoRetencion.Name = "txtCodigoRetencion";
                            this.txtCodigoRetencion.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
                            this.txtCodigoRetencion.Properties.MaxLength = 10;
                            this.txtCodigoRetencion.Properties.ReadOnly = true;
                            this.txtCodigoRetencion.Size = new System.Drawing.Size(91, 20);
                            this.txtCodigoRetencion.TabIndex = 180;
                            this.txtCodigoRetencion.Visible = false;
                            // 
                            // dropDBRetencion
                            // 
                            this.dropDBRetencion.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
                            this.dropDBRetencion.DropDownControl = this.popupGridRetencion;
                            this.dropDBRetencion.Location = new System.Drawing.Point(548, 42);
                            this.dropDBRetencion.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
                            this.dropDBRetencion.MenuManager = this.ribbon;
                            this.dropDBRetencion.Name = "dropDBRetencion";
                            this.dropDBRetencion.Size = new System.Drawing.Size(18, 24);
                            this.dropDBRetencion.TabIndex = 176;
                            // 
                            // txtPorcentajeRetencion
                            // 
                            this.txtPorcentajeRetencion.EditValue = "0";
                            this.txtPorcentajeRetencion.Location = new System.Drawing.Point(815, 46);
                            this.txtPorcentajeRetencion.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
                            this.txtPorcentajeRetencion.Name = "txtPorcentajeRetencion";
                            this.txtPorcentajeRetencion.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                            this.txtPorcentajeRetencion.Properties.Appearance.Options.UseFont = true;
                            this.txtPorcentajeRetencion.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
                            this.txtPorcentajeRetencion.Properties.Mask.EditMask = "n";
                            this.txtPorcentajeRetencion.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
                            this.txtPorcentajeRetencion.Properties.MaxLength = 2;
                            this.txtPorcentajeRetencion.Size = new System.Drawing.Size(85, 20);
                            this.txtPorcentajeRetencion.TabIndex = 177;
                            this.txtPorcentajeRetencion.Tag = "122";
                            // 
                            // labelControl23
                            // 
                            this.labelControl23.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                            this.labelControl23.Appearance.ForeColor = System.Drawing.Color.Black;
                            this.labelControl23.Location = new System.Drawing.Point(478, 49);
                            this.labelControl23.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
                            this.labelControl23.Name = "labelControl23";
                            this.labelControl23.Size = new System.Drawing.Size(55, 14);
                            this.labelControl23.TabIndex = 179;
                            this.labelControl23.Text = "Retención";
                            // 
                            // txtDescripcionRetencion
                            // 
                            this.txtDescripcionRetencion.Location = new System.Drawing.Point(574, 46);
                            this.txtDescripcionRetencion.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
                            this.txtDescripcionRetencion.Name = "txtDescripcionRetencion";
                            this.txtDescripcionRetencion.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
                            this.txtDescripcionRetencion.Properties.MaxLength = 10;
                            this.txtDescripcionRetencion.Properties.ReadOnly = true;
                            this.txtDescripcionRetencion.Size = new System.Drawing.Size(240, 20);
                            this.txtDescripcionRetencion.TabIndex = 178;
                            // 
                            // cmbSede
                            // 
                            this.cmbSede.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
                            this.cmbSede.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
                            this.cmbSede.DropDownHeight = 100;
                            this.cmbSede.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
                            this.cmbSede.DropDownWidth = 200;
                            this.cmbSede.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                            this.cmbSede.FormattingEnabled = true;
                            this.cmbSede.IntegralHeight = false;
                            this.cmbSede.ItemHeight = 13;
                            this.cmbSede.Location = new System.Drawing.Point(115, 98);
                            this.cmbSede.Name = "cmbSede";
                            this.cmbSede.Size = new System.Drawing.Size(337, 21);
                            this.cmbSede.TabIndex = 4;
                            // 
                            // labelControl8
                            // 
                            this.labelControl8.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                            this.labelControl8.Appearance.ForeColor = System.Drawing.Color.Black;
                            this.labelControl8.LineColor = System.Drawing.Color.Orange;
                            this.labelControl8.LineLocation = DevExpress.XtraEditors.LineLocation.Right;
                            this.labelControl8.LineOrientation = DevExpress.XtraEditors.LabelLineOrientation.Vertical;
                            this.labelControl8.LineVisible = true;
                            this.labelControl8.Location = new System.Drawing.Point(16, 99);
                            this.labelControl8.Name = "labelControl8";
                            this.labelControl8.Size = new System.Drawing.Size(28, 17);
                            this.labelControl8.TabIndex = 151;
                            this.labelControl8.Text = "Sede";
                            // 
                            // txtCotizacion
                            // 
                            this.txtCotizacion.Enabled = false;
                            this.txtCotizacion.Location = new System.Drawing.Point(980, 24);
                            this.txtCotizacion.Name = "txtCotizacion";
                            this.txtCotizacion.Properties.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                            this.txtCotizacion.Properties.Appearance.ForeColor = System.Drawing.Color.Black;
                            this.txtCotizacion.Properties.Appearance.Options.UseFont = true;
                            this.txtCotizacion.Properties.Appearance.Options.UseForeColor = true;
                            this.txtCotizacion.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
                            this.txtCotizacion.Properties.MaxLength = 10;
                            this.txtCotizacion.Size = new System.Drawing.Size(108, 20);
                            this.txtCotizacion.TabIndex = 13;
                            this.txtCotizacion.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtCotizacion_KeyDown);
                            this.txtCotizacion.Leave += new System.EventHandler(this.txtCotizacion_Leave);
                            // 
                            // labelControl20
                            // 
                            this.labelControl20.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                            this.labelControl20.Appearance.ForeColor = System.Drawing.Color.Black;
                            this.labelControl20.Location = new System.Drawing.Point(921, 26);
                            this.labelControl20.Name = "labelControl20";
                            this.labelControl20.Size = new System.Drawing.Size(54, 14);
                            this.labelControl20.TabIndex = 146;
                            this.labelControl20.Text = "Cotización";
                            // 
                            // txtCortesia
                            // 
                            this.txtCortesia.EditValue = "0";
                            this.txtCortesia.Location = new System.Drawing.Point(213, 235);
                            this.txtCortesia.Name = "txtCortesia";
                            this.txtCortesia.Properties.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                            this.txtCortesia.Properties.Appearance.ForeColor = System.Drawing.SystemColors.HotTrack;
                            this.txtCortesia.Properties.Appearance.Options.UseFont = true;
                            this.txtCortesia.Properties.Appearance.Options.UseForeColor = true;
                            this.txtCortesia.Properties.Appearance.Options.UseTextOptions = true;
                            this.txtCortesia.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
                            this.txtCortesia.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
                            this.txtCortesia.Properties.Mask.EditMask = "c0";
                            this.txtCortesia.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
                            this.txtCortesia.Properties.Mask.UseMaskAsDisplayFormat = true;
                            this.txtCortesia.Properties.MaxLength = 10;
                            this.txtCortesia.Size = new System.Drawing.Size(178, 22);
                            this.txtCortesia.TabIndex = 46;
                            this.txtCortesia.Visible = false;
                            this.txtCortesia.EditValueChanged += new System.EventHandler(this.txtCortesia_EditValueChanged);
                            // 
                            // labelControl43
                            // 
                            this.labelControl43.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                            this.labelControl43.Appearance.ForeColor = System.Drawing.Color.DarkRed;
                            this.labelControl43.LineColor = System.Drawing.Color.Orange;
                            this.labelControl43.LineLocation = DevExpress.XtraEditors.LineLocation.Right;
                            this.labelControl43.LineOrientation = DevExpress.XtraEditors.LabelLineOrientation.Vertical;
                            this.labelControl43.LineVisible = true;
                            this.labelControl43.Location = new System.Drawing.Point(140, 237);
                            this.labelControl43.Name = "labelControl43";
                            this.labelControl43.Size = new System.Drawing.Size(47, 19);
                            this.labelControl43.TabIndex = 45;
                            this.labelControl43.Text = "Cortesía";
                            this.labelControl43.Visible = false;
                            // 
                            // btnActualizarVendedor
                            // 
                            this.btnActualizarVendedor.Appearance.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
                            this.btnActualizarVendedor.Appearance.ForeColor = System.Drawing.Color.White;
                            this.btnActualizarVendedor.Appearance.Options.UseFont = true;
                            this.btnActualizarVendedor.Appearance.Options.UseForeColor = true;
                            this.btnActualizarVendedor.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
                            this.btnActualizarVendedor.Image = ((System.Drawing.Image)(resources.GetObject("btnActualizarVendedor.Image")));
                            this.btnActualizarVendedor.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
                            this.btnActualizarVendedor.Location = new System.Drawing.Point(85, 123);
                            this.btnActualizarVendedor.Name = "btnActualizarVendedor";
                            this.btnActualizarVendedor.Size = new System.Drawing.Size(24, 21);
                            this.btnActualizarVendedor.TabIndex = 145;
                            this.btnActualizarVendedor.ToolTip = "Actualizar Vendedor";
                            this.btnActualizarVendedor.Click += new System.EventHandler(this.btnActualizarVendedor_Click);
                            // 
                            // btnCargarCliente
                            // 
                            this.btnCargarCliente.Appearance.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
                            this.btnCargarCliente.Appearance.ForeColor = System.Drawing.Color.White;
                            this.btnCargarCliente.Appearance.Options.UseFont = true;
                            this.btnCargarCliente.Appearance.Options.UseForeColor = true;
                            this.btnCargarCliente.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
                            this.btnCargarCliente.Image = ((System.Drawing.Image)(resources.GetObject("btnCargarCliente.Image")));
                            this.btnCargarCliente.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
                            this.btnCargarCliente.Location = new System.Drawing.Point(85, 74);
                            this.btnCargarCliente.Name = "btnCargarCliente";
                            this.btnCargarCliente.Size = new System.Drawing.Size(25, 21);
                            this.btnCargarCliente.TabIndex = 144;
                            this.btnCargarCliente.ToolTip = "Actualizar Cliente";
                            this.btnCargarCliente.Click += new System.EventHandler(this.btnCargarCliente_Click);
                            // 
                            // labelControl46
                            // 
                            this.labelControl46.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                            this.labelControl46.Appearance.ForeColor = System.Drawing.Color.Red;
                            this.labelControl46.LineColor = System.Drawing.Color.Orange;
                            this.labelControl46.LineLocation = DevExpress.XtraEditors.LineLocation.Right;
                            this.labelControl46.LineOrientation = DevExpress.XtraEditors.LabelLineOrientation.Vertical;
                            this.labelControl46.LineVisible = true;
                            this.labelControl46.Location = new System.Drawing.Point(5, 124);
                            this.labelControl46.Name = "labelControl46";
                            this.labelControl46.Size = new System.Drawing.Size(5, 16);
                            this.labelControl46.TabIndex = 143;
                            this.labelControl46.Text = "*";
                            // 
                            // labelControl45
                            // 
                            this.labelControl45.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                            this.labelControl45.Appearance.ForeColor = System.Drawing.Color.Red;
                            this.labelControl45.LineColor = System.Drawing.Color.Orange;
                            this.labelControl45.LineLocation = DevExpress.XtraEditors.LineLocation.Right;
                            this.labelControl45.LineOrientation = DevExpress.XtraEditors.LabelLineOrientation.Vertical;
                            this.labelControl45.LineVisible = true;
                            this.labelControl45.Location = new System.Drawing.Point(5, 79);
                            this.labelControl45.Name = "labelControl45";
                            this.labelControl45.Size = new System.Drawing.Size(5, 16);
                            this.labelControl45.TabIndex = 142;
                            this.labelControl45.Text = "*";
                            // 
                            // labelControl44
                            // 
                            this.labelControl44.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                            this.labelControl44.Appearance.ForeColor = System.Drawing.Color.Red;
                            this.labelControl44.LineColor = System.Drawing.Color.Orange;
                            this.labelControl44.LineLocation = DevExpress.XtraEditors.LineLocation.Right;
                            this.labelControl44.LineOrientation = DevExpress.XtraEditors.LabelLineOrientation.Vertical;
                            this.labelControl44.LineVisible = true;
                            this.labelControl44.Location = new System.Drawing.Point(5, 54);
                            this.labelControl44.Name = "labelControl44";
                            this.labelControl44.Size = new System.Drawing.Size(5, 16);
                            this.labelControl44.TabIndex = 141;
                            this.labelControl44.Text = "*";
                            // 
                            // cmbCentroCosto
                            // 
                            this.cmbCentroCosto.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
                            this.cmbCentroCosto.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
                            this.cmbCentroCosto.DropDownHeight = 1000;
                            this.cmbCentroCosto.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
                            this.cmbCentroCosto.DropDownWidth = 500;
                            this.cmbCentroCosto.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                            this.cmbCentroCosto.FormattingEnabled = true;
                            this.cmbCentroCosto.IntegralHeight = false;
                            this.cmbCentroCosto.ItemHeight = 13;
                            this.cmbCentroCosto.Location = new System.Drawing.Point(115, 145);
                            this.cmbCentroCosto.Name = "cmbCentroCosto";
                            this.cmbCentroCosto.Size = new System.Drawing.Size(337, 21);
                            this.cmbCentroCosto.TabIndex = 6;
                            // 
                            // labelControl42
                            // 
                            this.labelControl42.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                            this.labelControl42.Appearance.ForeColor = System.Drawing.Color.Black;
                            this.labelControl42.LineColor = System.Drawing.Color.Orange;
                            this.labelControl42.LineLocation = DevExpress.XtraEditors.LineLocation.Right;
                            this.labelControl42.LineOrientation = DevExpress.XtraEditors.LabelLineOrientation.Vertical;
                            this.labelControl42.LineVisible = true;
                            this.labelControl42.Location = new System.Drawing.Point(14, 147);
                            this.labelControl42.Name = "labelControl42";
                            this.labelControl42.Size = new System.Drawing.Size(72, 17);
                            this.labelControl42.TabIndex = 139;
                            this.labelControl42.Text = "Centro Costo";
                            // 
                            // groupControl7
                            // 
                            this.groupControl7.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                            this.groupControl7.Appearance.Options.UseFont = true;
                            this.groupControl7.Controls.Add(this.txtTotalIBUA);
                            this.groupControl7.Controls.Add(this.labelControl26);
                            this.groupControl7.Controls.Add(this.txtTotalICUI);
                            this.groupControl7.Controls.Add(this.labelControl25);
                            this.groupControl7.Controls.Add(this.txtTotalIPC);
                            this.groupControl7.Controls.Add(this.labelControl24);
                            this.groupControl7.Controls.Add(this.txtTotalPropina);
                            this.groupControl7.Controls.Add(this.txtPorcentajePropina);
                            this.groupControl7.Controls.Add(this.labelControl6);
                            this.groupControl7.Controls.Add(this.txtTotalRetencion);
                            this.groupControl7.Controls.Add(this.txtTotalImpoconsumo);
                            this.groupControl7.Controls.Add(this.labelControl17);
                            this.groupControl7.Controls.Add(this.labelControl9);
                            this.groupControl7.Controls.Add(this.chkcalculareteica);
                            this.groupControl7.Controls.Add(this.groupControl31);
                            this.groupControl7.Controls.Add(this.txtTotalReteICA);
                            this.groupControl7.Controls.Add(this.txtFlete);
                            this.groupControl7.Controls.Add(this.txtTotalDescuento);
                            this.groupControl7.Controls.Add(this.labelControl22);
                            this.groupControl7.Controls.Add(this.labelControl21);
                            this.groupControl7.Controls.Add(this.txtTotalFactura);
                            this.groupControl7.Controls.Add(this.txtDescuentoEnValor);
                            this.groupControl7.Controls.Add(this.labelControl19);
                            this.groupControl7.Controls.Add(this.labelControl11);
                            this.groupControl7.Controls.Add(this.txtPorcDescuento);
                            this.groupControl7.Controls.Add(this.txtValorIVA);
                            this.groupControl7.Controls.Add(this.chkcalculareteiva);
                            this.groupControl7.Controls.Add(this.labelControl10);
                            this.groupControl7.Controls.Add(this.labelControl16);
                            this.groupControl7.Controls.Add(this.txtTotalAntesDescuento);
                            this.groupControl7.Controls.Add(this.txtTotalReteIVA);
                            this.groupControl7.Controls.Add(this.labelControl7);
                            this.groupControl7.Controls.Add(this.labelControl18);
                            this.groupControl7.Location = new System.Drawing.Point(475, 68);
                            this.groupControl7.Name = "groupControl7";
                            this.groupControl7.ShowCaption = false;
                            this.groupControl7.Size = new System.Drawing.Size(674, 195);
                            this.groupControl7.TabIndex = 138;
                            this.groupControl7.Text = "groupControl7";
                            // 
                            // txtTotalIBUA
                            // 
                            this.txtTotalIBUA.EditValue = "0";
                            this.txtTotalIBUA.Location = new System.Drawing.Point(152, 119);
                            this.txtTotalIBUA.Name = "txtTotalIBUA";
                            this.txtTotalIBUA.Properties.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                            this.txtTotalIBUA.Properties.Appearance.Options.UseFont = true;
                            this.txtTotalIBUA.Properties.Appearance.Options.UseTextOptions = true;
                            this.txtTotalIBUA.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
                            this.txtTotalIBUA.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
                            this.txtTotalIBUA.Properties.Mask.EditMask = "c0";
                            this.txtTotalIBUA.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
                            this.txtTotalIBUA.Properties.Mask.UseMaskAsDisplayFormat = true;
                            this.txtTotalIBUA.Properties.MaxLength = 10;
                            this.txtTotalIBUA.Properties.ReadOnly = true;
                            this.txtTotalIBUA.Size = new System.Drawing.Size(178, 22);
                            this.txtTotalIBUA.TabIndex = 232;
                            // 
                            // labelControl26
                            // 
                            this.labelControl26.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                            this.labelControl26.Appearance.ForeColor = System.Drawing.Color.DarkRed;
                            this.labelControl26.LineColor = System.Drawing.Color.Orange;
                            this.labelControl26.LineLocation = DevExpress.XtraEditors.LineLocation.Right;
                            this.labelControl26.LineOrientation = DevExpress.XtraEditors.LabelLineOrientation.Vertical;
                            this.labelControl26.LineVisible = true;
                            this.labelControl26.Location = new System.Drawing.Point(8, 121);
                            this.labelControl26.Name = "labelControl26";
                            this.labelControl26.Size = new System.Drawing.Size(60, 19);
                            this.labelControl26.TabIndex = 231;
                            this.labelControl26.Text = "Total IBUA";
                            // 
                            // txtTotalICUI
                            // 
                            this.txtTotalICUI.EditValue = "0";
                            this.txtTotalICUI.Location = new System.Drawing.Point(152, 96);
                            this.txtTotalICUI.Name = "txtTotalICUI";
                            this.txtTotalICUI.Properties.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                            this.txtTotalICUI.Properties.Appearance.Options.UseFont = true;
                            this.txtTotalICUI.Properties.Appearance.Options.UseTextOptions = true;
                            this.txtTotalICUI.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
                            this.txtTotalICUI.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
                            this.txtTotalICUI.Properties.Mask.EditMask = "c0";
                            this.txtTotalICUI.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
                            this.txtTotalICUI.Properties.Mask.UseMaskAsDisplayFormat = true;
                            this.txtTotalICUI.Properties.MaxLength = 10;
                            this.txtTotalICUI.Properties.ReadOnly = true;
                            this.txtTotalICUI.Size = new System.Drawing.Size(178, 22);
                            this.txtTotalICUI.TabIndex = 230;
                            // 
                            // labelControl25
                            // 
                            this.labelControl25.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                            this.labelControl25.Appearance.ForeColor = System.Drawing.Color.DarkRed;
                            this.labelControl25.LineColor = System.Drawing.Color.Orange;
                            this.labelControl25.LineLocation = DevExpress.XtraEditors.LineLocation.Right;
                            this.labelControl25.LineOrientation = DevExpress.XtraEditors.LabelLineOrientation.Vertical;
                            this.labelControl25.LineVisible = true;
                            this.labelControl25.Location = new System.Drawing.Point(8, 98);
                            this.labelControl25.Name = "labelControl25";
                            this.labelControl25.Size = new System.Drawing.Size(58, 19);
                            this.labelControl25.TabIndex = 229;
                            this.labelControl25.Text = "Total ICUI";
                            // 
                            // txtTotalIPC
                            // 
                            this.txtTotalIPC.EditValue = "0";
                            this.txtTotalIPC.Location = new System.Drawing.Point(152, 142);
                            this.txtTotalIPC.Name = "txtTotalIPC";
                            this.txtTotalIPC.Properties.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                            this.txtTotalIPC.Properties.Appearance.Options.UseFont = true;
                            this.txtTotalIPC.Properties.Appearance.Options.UseTextOptions = true;
                            this.txtTotalIPC.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
                            this.txtTotalIPC.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
                            this.txtTotalIPC.Properties.Mask.EditMask = "c0";
                            this.txtTotalIPC.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
                            this.txtTotalIPC.Properties.Mask.UseMaskAsDisplayFormat = true;
                            this.txtTotalIPC.Properties.MaxLength = 10;
                            this.txtTotalIPC.Properties.ReadOnly = true;
                            this.txtTotalIPC.Size = new System.Drawing.Size(178, 22);
                            this.txtTotalIPC.TabIndex = 228;
                            // 
                            // labelControl24
                            // 
                            this.labelControl24.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                            this.labelControl24.Appearance.ForeColor = System.Drawing.Color.DarkRed;
                            this.labelControl24.LineColor = System.Drawing.Color.Orange;
                            this.labelControl24.LineLocation = DevExpress.XtraEditors.LineLocation.Right;
                            this.labelControl24.LineOrientation = DevExpress.XtraEditors.LabelLineOrientation.Vertical;
                            this.labelControl24.LineVisible = true;
                            this.labelControl24.Location = new System.Drawing.Point(8, 144);
                            this.labelControl24.Name = "labelControl24";
                            this.labelControl24.Size = new System.Drawing.Size(52, 19);
                            this.labelControl24.TabIndex = 227;
                            this.labelControl24.Text = "Total IPC";
                            // 
                            // txtTotalPropina
                            // 
                            this.txtTotalPropina.EditValue = "0";
                            this.txtTotalPropina.Location = new System.Drawing.Point(152, 4);
                            this.txtTotalPropina.Name = "txtTotalPropina";
                            this.txtTotalPropina.Properties.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                            this.txtTotalPropina.Properties.Appearance.ForeColor = System.Drawing.Color.Black;
                            this.txtTotalPropina.Properties.Appearance.Options.UseFont = true;
                            this.txtTotalPropina.Properties.Appearance.Options.UseForeColor = true;
                            this.txtTotalPropina.Properties.Appearance.Options.UseTextOptions = true;
                            this.txtTotalPropina.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
                            this.txtTotalPropina.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
                            this.txtTotalPropina.Properties.Mask.EditMask = "c0";
                            this.txtTotalPropina.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
                            this.txtTotalPropina.Properties.Mask.UseMaskAsDisplayFormat = true;
                            this.txtTotalPropina.Properties.MaxLength = 14;
                            this.txtTotalPropina.Properties.ReadOnly = true;
                            this.txtTotalPropina.Size = new System.Drawing.Size(178, 22);
                            this.txtTotalPropina.TabIndex = 226;
                            // 
                            // txtPorcentajePropina
                            // 
                            this.txtPorcentajePropina.EditValue = "0";
                            this.txtPorcentajePropina.Location = new System.Drawing.Point(87, 4);
                            this.txtPorcentajePropina.Name = "txtPorcentajePropina";
                            this.txtPorcentajePropina.Properties.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                            this.txtPorcentajePropina.Properties.Appearance.ForeColor = System.Drawing.Color.Black;
                            this.txtPorcentajePropina.Properties.Appearance.Options.UseFont = true;
                            this.txtPorcentajePropina.Properties.Appearance.Options.UseForeColor = true;
                            this.txtPorcentajePropina.Properties.Appearance.Options.UseTextOptions = true;
                            this.txtPorcentajePropina.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
                            this.txtPorcentajePropina.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
                            this.txtPorcentajePropina.Properties.Mask.EditMask = "n3";
                            this.txtPorcentajePropina.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
                            this.txtPorcentajePropina.Properties.Mask.UseMaskAsDisplayFormat = true;
                            this.txtPorcentajePropina.Properties.MaxLength = 12;
                            this.txtPorcentajePropina.Properties.ReadOnly = true;
                            this.txtPorcentajePropina.Size = new System.Drawing.Size(62, 22);
                            this.txtPorcentajePropina.TabIndex = 225;
                            // 
                            // labelControl6
                            // 
                            this.labelControl6.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                            this.labelControl6.Appearance.ForeColor = System.Drawing.Color.DarkRed;
                            this.labelControl6.LineColor = System.Drawing.Color.Orange;
                            this.labelControl6.LineLocation = DevExpress.XtraEditors.LineLocation.Right;
                            this.labelControl6.LineOrientation = DevExpress.XtraEditors.LabelLineOrientation.Vertical;
                            this.labelControl6.LineVisible = true;
                            this.labelControl6.Location = new System.Drawing.Point(9, 6);
                            this.labelControl6.Name = "labelControl6";
                            this.labelControl6.Size = new System.Drawing.Size(59, 19);
                            this.labelControl6.TabIndex = 224;
                            this.labelControl6.Text = "Propina %";
                            // 
                            // txtTotalRetencion
                            // 
                            this.txtTotalRetencion.EditValue = "0";
                            this.txtTotalRetencion.Location = new System.Drawing.Point(473, 106);
                            this.txtTotalRetencion.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
                            this.txtTotalRetencion.Name = "txtTotalRetencion";
                            this.txtTotalRetencion.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                            this.txtTotalRetencion.Properties.Appearance.ForeColor = System.Drawing.Color.Red;
                            this.txtTotalRetencion.Properties.Appearance.Options.UseFont = true;
                            this.txtTotalRetencion.Properties.Appearance.Options.UseForeColor = true;
                            this.txtTotalRetencion.Properties.Appearance.Options.UseTextOptions = true;
                            this.txtTotalRetencion.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
                            this.txtTotalRetencion.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
                            this.txtTotalRetencion.Properties.Mask.EditMask = "c0";
                            this.txtTotalRetencion.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
                            this.txtTotalRetencion.Properties.Mask.UseMaskAsDisplayFormat = true;
                            this.txtTotalRetencion.Properties.MaxLength = 10;
                            this.txtTotalRetencion.Properties.ReadOnly = true;
                            this.txtTotalRetencion.Size = new System.Drawing.Size(193, 22);
                            this.txtTotalRetencion.TabIndex = 158;
                            // 
                            // txtTotalImpoconsumo
                            // 
                            this.txtTotalImpoconsumo.EditValue = "0";
                            this.txtTotalImpoconsumo.Location = new System.Drawing.Point(152, 73);
                            this.txtTotalImpoconsumo.Name = "txtTotalImpoconsumo";
                            this.txtTotalImpoconsumo.Properties.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                            this.txtTotalImpoconsumo.Properties.Appearance.Options.UseFont = true;
                            this.txtTotalImpoconsumo.Properties.Appearance.Options.UseTextOptions = true;
                            this.txtTotalImpoconsumo.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
                            this.txtTotalImpoconsumo.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
                            this.txtTotalImpoconsumo.Properties.Mask.EditMask = "c0";
                            this.txtTotalImpoconsumo.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
                            this.txtTotalImpoconsumo.Properties.Mask.UseMaskAsDisplayFormat = true;
                            this.txtTotalImpoconsumo.Properties.MaxLength = 10;
                            this.txtTotalImpoconsumo.Properties.ReadOnly = true;
                            this.txtTotalImpoconsumo.Size = new System.Drawing.Size(178, 22);
                            this.txtTotalImpoconsumo.TabIndex = 151;
                            // 
                            // labelControl17
                            // 
                            this.labelControl17.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                            this.labelControl17.Appearance.ForeColor = System.Drawing.Color.DarkRed;
                            this.labelControl17.LineColor = System.Drawing.Color.Orange;
                            this.labelControl17.LineLocation = DevExpress.XtraEditors.LineLocation.Right;
                            this.labelControl17.LineOrientation = DevExpress.XtraEditors.LabelLineOrientation.Vertical;
                            this.labelControl17.LineVisible = true;
                            this.labelControl17.Location = new System.Drawing.Point(349, 109);
                            this.labelControl17.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
                            this.labelControl17.Name = "labelControl17";
                            this.labelControl17.Size = new System.Drawing.Size(62, 19);
                            this.labelControl17.TabIndex = 159;
                            this.labelControl17.Text = "Retefuente";
                            // 
                            // labelControl9
                            // 
                            this.labelControl9.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                            this.labelControl9.Appearance.ForeColor = System.Drawing.Color.DarkRed;
                            this.labelControl9.LineColor = System.Drawing.Color.Orange;
                            this.labelControl9.LineLocation = DevExpress.XtraEditors.LineLocation.Right;
                            this.labelControl9.LineOrientation = DevExpress.XtraEditors.LabelLineOrientation.Vertical;
                            this.labelControl9.LineVisible = true;
                            this.labelControl9.Location = new System.Drawing.Point(8, 75);
                            this.labelControl9.Name = "labelControl9";
                            this.labelControl9.Size = new System.Drawing.Size(113, 19);
                            this.labelControl9.TabIndex = 150;
                            this.labelControl9.Text = "Total Impoconsumo";
                            // 
                            // chkcalculareteica
                            // 
                            this.chkcalculareteica.Enabled = false;
                            this.chkcalculareteica.Location = new System.Drawing.Point(443, 155);
                            this.chkcalculareteica.MenuManager = this.ribbon;
                            this.chkcalculareteica.Name = "chkcalculareteica";
                            this.chkcalculareteica.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                            this.chkcalculareteica.Properties.Appearance.Options.UseFont = true;
                            this.chkcalculareteica.Properties.Caption = "";
                            this.chkcalculareteica.Size = new System.Drawing.Size(21, 19);
                            this.chkcalculareteica.TabIndex = 175;
                            this.chkcalculareteica.CheckedChanged += new System.EventHandler(this.chkcalculareteica_CheckedChanged);
                            // 
                            // groupControl31
                            // 
                            this.groupControl31.Controls.Add(this.labelControl29);
                            this.groupControl31.Controls.Add(this.txtTotalAnticipo);
                            this.groupControl31.Location = new System.Drawing.Point(343, 2);
                            this.groupControl31.Name = "groupControl31";
                            this.groupControl31.ShowCaption = false;
                            this.groupControl31.Size = new System.Drawing.Size(326, 30);
                            this.groupControl31.TabIndex = 223;
                            this.groupControl31.Text = "groupControl31";
                            // 
                            // labelControl29
                            // 
                            this.labelControl29.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                            this.labelControl29.Appearance.ForeColor = System.Drawing.Color.DarkRed;
                            this.labelControl29.LineColor = System.Drawing.Color.Orange;
                            this.labelControl29.LineLocation = DevExpress.XtraEditors.LineLocation.Right;
                            this.labelControl29.LineOrientation = DevExpress.XtraEditors.LabelLineOrientation.Vertical;
                            this.labelControl29.LineVisible = true;
                            this.labelControl29.Location = new System.Drawing.Point(5, 6);
                            this.labelControl29.Name = "labelControl29";
                            this.labelControl29.Size = new System.Drawing.Size(78, 19);
                            this.labelControl29.TabIndex = 165;
                            this.labelControl29.Text = "Total Anticipo";
                            // 
                            // txtTotalAnticipo
                            // 
                            this.txtTotalAnticipo.EditValue = "0";
                            this.txtTotalAnticipo.Location = new System.Drawing.Point(129, 4);
                            this.txtTotalAnticipo.Name = "txtTotalAnticipo";
                            this.txtTotalAnticipo.Properties.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                            this.txtTotalAnticipo.Properties.Appearance.ForeColor = System.Drawing.Color.Red;
                            this.txtTotalAnticipo.Properties.Appearance.Options.UseFont = true;
                            this.txtTotalAnticipo.Properties.Appearance.Options.UseForeColor = true;
                            this.txtTotalAnticipo.Properties.Appearance.Options.UseTextOptions = true;
                            this.txtTotalAnticipo.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
                            this.txtTotalAnticipo.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
                            this.txtTotalAnticipo.Properties.Mask.EditMask = "c0";
                            this.txtTotalAnticipo.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
                            this.txtTotalAnticipo.Properties.Mask.UseMaskAsDisplayFormat = true;
                            this.txtTotalAnticipo.Properties.MaxLength = 10;
                            this.txtTotalAnticipo.Properties.ReadOnly = true;
                            this.txtTotalAnticipo.Size = new System.Drawing.Size(193, 22);
                            this.txtTotalAnticipo.TabIndex = 164;
                            // 
                            // txtTotalReteICA
                            // 
                            this.txtTotalReteICA.EditValue = "0";
                            this.txtTotalReteICA.Location = new System.Drawing.Point(473, 152);
                            this.txtTotalReteICA.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
                            this.txtTotalReteICA.Name = "txtTotalReteICA";
                            this.txtTotalReteICA.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                            this.txtTotalReteICA.Properties.Appearance.ForeColor = System.Drawing.Color.Red;
                            this.txtTotalReteICA.Properties.Appearance.Options.UseFont = true;
                            this.txtTotalReteICA.Properties.Appearance.Options.UseForeColor = true;
                            this.txtTotalReteICA.Properties.Appearance.Options.UseTextOptions = true;
                            this.txtTotalReteICA.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
                            this.txtTotalReteICA.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
                            this.txtTotalReteICA.Properties.Mask.EditMask = "c0";
                            this.txtTotalReteICA.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
                            this.txtTotalReteICA.Properties.Mask.UseMaskAsDisplayFormat = true;
                            this.txtTotalReteICA.Properties.MaxLength = 10;
                            this.txtTotalReteICA.Properties.ReadOnly = true;
                            this.txtTotalReteICA.Size = new System.Drawing.Size(193, 22);
                            this.txtTotalReteICA.TabIndex = 173;
                            // 
                            // txtFlete
                            // 
                            this.txtFlete.EditValue = "0";
                            this.txtFlete.Location = new System.Drawing.Point(473, 35);
                            this.txtFlete.Name = "txtFlete";
                            this.txtFlete.Properties.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                            this.txtFlete.Properties.Appearance.ForeColor = System.Drawing.SystemColors.HotTrack;
                            this.txtFlete.Properties.Appearance.Options.UseFont = true;
                            this.txtFlete.Properties.Appearance.Options.UseForeColor = true;
                            this.txtFlete.Properties.Appearance.Options.UseTextOptions = true;
                            this.txtFlete.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
                            this.txtFlete.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
                            this.txtFlete.Properties.Mask.EditMask = "c0";
                            this.txtFlete.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
                            this.txtFlete.Properties.Mask.UseMaskAsDisplayFormat = true;
                            this.txtFlete.Properties.MaxLength = 10;
                            this.txtFlete.Size = new System.Drawing.Size(192, 22);
                            this.txtFlete.TabIndex = 42;
                            this.txtFlete.EditValueChanged += new System.EventHandler(this.txtFlete_EditValueChanged);
                            // 
                            // txtTotalDescuento
                            // 
                            this.txtTotalDescuento.EditValue = "0";
                            this.txtTotalDescuento.Location = new System.Drawing.Point(473, 83);
                            this.txtTotalDescuento.Name = "txtTotalDescuento";
                            this.txtTotalDescuento.Properties.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                            this.txtTotalDescuento.Properties.Appearance.ForeColor = System.Drawing.Color.Red;
                            this.txtTotalDescuento.Properties.Appearance.Options.UseFont = true;
                            this.txtTotalDescuento.Properties.Appearance.Options.UseForeColor = true;
                            this.txtTotalDescuento.Properties.Appearance.Options.UseTextOptions = true;
                            this.txtTotalDescuento.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
                            this.txtTotalDescuento.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
                            this.txtTotalDescuento.Properties.Mask.EditMask = "c0";
                            this.txtTotalDescuento.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
                            this.txtTotalDescuento.Properties.Mask.UseMaskAsDisplayFormat = true;
                            this.txtTotalDescuento.Properties.MaxLength = 10;
                            this.txtTotalDescuento.Properties.ReadOnly = true;
                            this.txtTotalDescuento.Size = new System.Drawing.Size(193, 22);
                            this.txtTotalDescuento.TabIndex = 41;
                            // 
                            // labelControl22
                            // 
                            this.labelControl22.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                            this.labelControl22.Appearance.ForeColor = System.Drawing.Color.DarkRed;
                            this.labelControl22.LineColor = System.Drawing.Color.Orange;
                            this.labelControl22.LineLocation = DevExpress.XtraEditors.LineLocation.Right;
                            this.labelControl22.LineOrientation = DevExpress.XtraEditors.LabelLineOrientation.Vertical;
                            this.labelControl22.LineVisible = true;
                            this.labelControl22.Location = new System.Drawing.Point(349, 38);
                            this.labelControl22.Name = "labelControl22";
                            this.labelControl22.Size = new System.Drawing.Size(28, 19);
                            this.labelControl22.TabIndex = 149;
                            this.labelControl22.Text = "Flete";
                            // 
                            // labelControl21
                            // 
                            this.labelControl21.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                            this.labelControl21.Appearance.ForeColor = System.Drawing.Color.DarkRed;
                            this.labelControl21.LineColor = System.Drawing.Color.Orange;
                            this.labelControl21.LineLocation = DevExpress.XtraEditors.LineLocation.Right;
                            this.labelControl21.LineOrientation = DevExpress.XtraEditors.LabelLineOrientation.Vertical;
                            this.labelControl21.LineVisible = true;
                            this.labelControl21.Location = new System.Drawing.Point(349, 86);
                            this.labelControl21.Name = "labelControl21";
                            this.labelControl21.Size = new System.Drawing.Size(93, 19);
                            this.labelControl21.TabIndex = 47;
                            this.labelControl21.Text = "Valor Descuento";
                            // 
                            // txtTotalFactura
                            // 
                            this.txtTotalFactura.EditValue = "0";
                            this.txtTotalFactura.Location = new System.Drawing.Point(152, 165);
                            this.txtTotalFactura.Name = "txtTotalFactura";
                            this.txtTotalFactura.Properties.Appearance.BackColor = System.Drawing.Color.White;
                            this.txtTotalFactura.Properties.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                            this.txtTotalFactura.Properties.Appearance.ForeColor = System.Drawing.Color.Green;
                            this.txtTotalFactura.Properties.Appearance.Options.UseBackColor = true;
                            this.txtTotalFactura.Properties.Appearance.Options.UseFont = true;
                            this.txtTotalFactura.Properties.Appearance.Options.UseForeColor = true;
                            this.txtTotalFactura.Properties.Appearance.Options.UseTextOptions = true;
                            this.txtTotalFactura.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
                            this.txtTotalFactura.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
                            this.txtTotalFactura.Properties.Mask.EditMask = "c0";
                            this.txtTotalFactura.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
                            this.txtTotalFactura.Properties.Mask.UseMaskAsDisplayFormat = true;
                            this.txtTotalFactura.Properties.MaxLength = 10;
                            this.txtTotalFactura.Properties.ReadOnly = true;
                            this.txtTotalFactura.Size = new System.Drawing.Size(178, 22);
                            this.txtTotalFactura.TabIndex = 44;
                            // 
                            // txtDescuentoEnValor
                            // 
                            this.txtDescuentoEnValor.EditValue = "0";
                            this.txtDescuentoEnValor.Location = new System.Drawing.Point(563, 60);
                            this.txtDescuentoEnValor.Name = "txtDescuentoEnValor";
                            this.txtDescuentoEnValor.Properties.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                            this.txtDescuentoEnValor.Properties.Appearance.ForeColor = System.Drawing.Color.Red;
                            this.txtDescuentoEnValor.Properties.Appearance.Options.UseFont = true;
                            this.txtDescuentoEnValor.Properties.Appearance.Options.UseForeColor = true;
                            this.txtDescuentoEnValor.Properties.Appearance.Options.UseTextOptions = true;
                            this.txtDescuentoEnValor.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
                            this.txtDescuentoEnValor.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
                            this.txtDescuentoEnValor.Properties.Mask.EditMask = "c0";
                            this.txtDescuentoEnValor.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
                            this.txtDescuentoEnValor.Properties.Mask.UseMaskAsDisplayFormat = true;
                            this.txtDescuentoEnValor.Properties.MaxLength = 14;
                            this.txtDescuentoEnValor.Size = new System.Drawing.Size(102, 22);
                            this.txtDescuentoEnValor.TabIndex = 109;
                            this.txtDescuentoEnValor.Leave += new System.EventHandler(this.txtDescuentoEnValor_Leave);
                            // 
                            // labelControl19
                            // 
                            this.labelControl19.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                            this.labelControl19.Appearance.ForeColor = System.Drawing.Color.DarkRed;
                            this.labelControl19.LineColor = System.Drawing.Color.Orange;
                            this.labelControl19.LineLocation = DevExpress.XtraEditors.LineLocation.Right;
                            this.labelControl19.LineOrientation = DevExpress.XtraEditors.LabelLineOrientation.Vertical;
                            this.labelControl19.LineVisible = true;
                            this.labelControl19.Location = new System.Drawing.Point(349, 154);
                            this.labelControl19.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
                            this.labelControl19.Name = "labelControl19";
                            this.labelControl19.Size = new System.Drawing.Size(46, 19);
                            this.labelControl19.TabIndex = 174;
                            this.labelControl19.Text = "ReteICA";
                            // 
                            // labelControl11
                            // 
                            this.labelControl11.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                            this.labelControl11.Appearance.ForeColor = System.Drawing.Color.DarkRed;
                            this.labelControl11.LineColor = System.Drawing.Color.Orange;
                            this.labelControl11.LineLocation = DevExpress.XtraEditors.LineLocation.Right;
                            this.labelControl11.LineOrientation = DevExpress.XtraEditors.LabelLineOrientation.Vertical;
                            this.labelControl11.LineVisible = true;
                            this.labelControl11.Location = new System.Drawing.Point(8, 168);
                            this.labelControl11.Name = "labelControl11";
                            this.labelControl11.Size = new System.Drawing.Size(97, 19);
                            this.labelControl11.TabIndex = 43;
                            this.labelControl11.Text = "Total Documento";
                            // 
                            // txtPorcDescuento
                            // 
                            this.txtPorcDescuento.EditValue = "0";
                            this.txtPorcDescuento.Location = new System.Drawing.Point(473, 60);
                            this.txtPorcDescuento.Name = "txtPorcDescuento";
                            this.txtPorcDescuento.Properties.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                            this.txtPorcDescuento.Properties.Appearance.ForeColor = System.Drawing.Color.Red;
                            this.txtPorcDescuento.Properties.Appearance.Options.UseFont = true;
                            this.txtPorcDescuento.Properties.Appearance.Options.UseForeColor = true;
                            this.txtPorcDescuento.Properties.Appearance.Options.UseTextOptions = true;
                            this.txtPorcDescuento.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
                            this.txtPorcDescuento.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
                            this.txtPorcDescuento.Properties.Mask.EditMask = "c5";
                            this.txtPorcDescuento.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
                            this.txtPorcDescuento.Properties.Mask.UseMaskAsDisplayFormat = true;
                            this.txtPorcDescuento.Properties.MaxLength = 9;
                            this.txtPorcDescuento.Size = new System.Drawing.Size(89, 22);
                            this.txtPorcDescuento.TabIndex = 108;
                            this.txtPorcDescuento.Leave += new System.EventHandler(this.txtPorcDescuento_Leave);
                            // 
                            // txtValorIVA
                            // 
                            this.txtValorIVA.EditValue = "0";
                            this.txtValorIVA.Location = new System.Drawing.Point(152, 50);
                            this.txtValorIVA.Name = "txtValorIVA";
                            this.txtValorIVA.Properties.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                            this.txtValorIVA.Properties.Appearance.Options.UseFont = true;
                            this.txtValorIVA.Properties.Appearance.Options.UseTextOptions = true;
                            this.txtValorIVA.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
                            this.txtValorIVA.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
                            this.txtValorIVA.Properties.Mask.EditMask = "c0";
                            this.txtValorIVA.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
                            this.txtValorIVA.Properties.Mask.UseMaskAsDisplayFormat = true;
                            this.txtValorIVA.Properties.MaxLength = 10;
                            this.txtValorIVA.Properties.ReadOnly = true;
                            this.txtValorIVA.Size = new System.Drawing.Size(178, 22);
                            this.txtValorIVA.TabIndex = 43;
                            // 
                            // chkcalculareteiva
                            // 
                            this.chkcalculareteiva.Enabled = false;
                            this.chkcalculareteiva.Location = new System.Drawing.Point(443, 131);
                            this.chkcalculareteiva.MenuManager = this.ribbon;
                            this.chkcalculareteiva.Name = "chkcalculareteiva";
                            this.chkcalculareteiva.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                            this.chkcalculareteiva.Properties.Appearance.Options.UseFont = true;
                            this.chkcalculareteiva.Properties.Caption = "";
                            this.chkcalculareteiva.Size = new System.Drawing.Size(21, 19);
                            this.chkcalculareteiva.TabIndex = 172;
                            this.chkcalculareteiva.CheckedChanged += new System.EventHandler(this.chkcalculareteiva_CheckedChanged);
                            // 
                            // labelControl10
                            // 
                            this.labelControl10.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                            this.labelControl10.Appearance.ForeColor = System.Drawing.Color.DarkRed;
                            this.labelControl10.LineColor = System.Drawing.Color.Orange;
                            this.labelControl10.LineLocation = DevExpress.XtraEditors.LineLocation.Right;
                            this.labelControl10.LineOrientation = DevExpress.XtraEditors.LabelLineOrientation.Vertical;
                            this.labelControl10.LineVisible = true;
                            this.labelControl10.Location = new System.Drawing.Point(7, 52);
                            this.labelControl10.Name = "labelControl10";
                            this.labelControl10.Size = new System.Drawing.Size(53, 19);
                            this.labelControl10.TabIndex = 41;
                            this.labelControl10.Text = "Total IVA";
                            // 
                            // labelControl16
                            // 
                            this.labelControl16.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                            this.labelControl16.Appearance.ForeColor = System.Drawing.Color.DarkRed;
                            this.labelControl16.LineColor = System.Drawing.Color.Orange;
                            this.labelControl16.LineLocation = DevExpress.XtraEditors.LineLocation.Right;
                            this.labelControl16.LineOrientation = DevExpress.XtraEditors.LabelLineOrientation.Vertical;
                            this.labelControl16.LineVisible = true;
                            this.labelControl16.Location = new System.Drawing.Point(349, 62);
                            this.labelControl16.Name = "labelControl16";
                            this.labelControl16.Size = new System.Drawing.Size(93, 19);
                            this.labelControl16.TabIndex = 47;
                            this.labelControl16.Text = "Descuento en %";
                            // 
                            // txtTotalAntesDescuento
                            // 
                            this.txtTotalAntesDescuento.EditValue = "0";
                            this.txtTotalAntesDescuento.Location = new System.Drawing.Point(152, 27);
                            this.txtTotalAntesDescuento.Name = "txtTotalAntesDescuento";
                            this.txtTotalAntesDescuento.Properties.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                            this.txtTotalAntesDescuento.Properties.Appearance.Options.UseFont = true;
                            this.txtTotalAntesDescuento.Properties.Appearance.Options.UseTextOptions = true;
                            this.txtTotalAntesDescuento.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
                            this.txtTotalAntesDescuento.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
                            this.txtTotalAntesDescuento.Properties.Mask.EditMask = "c0";
                            this.txtTotalAntesDescuento.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
                            this.txtTotalAntesDescuento.Properties.Mask.UseMaskAsDisplayFormat = true;
                            this.txtTotalAntesDescuento.Properties.MaxLength = 10;
                            this.txtTotalAntesDescuento.Properties.ReadOnly = true;
                            this.txtTotalAntesDescuento.Size = new System.Drawing.Size(178, 22);
                            this.txtTotalAntesDescuento.TabIndex = 40;
                            // 
                            // txtTotalReteIVA
                            // 
                            this.txtTotalReteIVA.EditValue = "0";
                            this.txtTotalReteIVA.Location = new System.Drawing.Point(473, 129);
                            this.txtTotalReteIVA.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
                            this.txtTotalReteIVA.Name = "txtTotalReteIVA";
                            this.txtTotalReteIVA.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                            this.txtTotalReteIVA.Properties.Appearance.ForeColor = System.Drawing.Color.Red;
                            this.txtTotalReteIVA.Properties.Appearance.Options.UseFont = true;
                            this.txtTotalReteIVA.Properties.Appearance.Options.UseForeColor = true;
                            this.txtTotalReteIVA.Properties.Appearance.Options.UseTextOptions = true;
                            this.txtTotalReteIVA.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
                            this.txtTotalReteIVA.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
                            this.txtTotalReteIVA.Properties.Mask.EditMask = "c0";
                            this.txtTotalReteIVA.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
                            this.txtTotalReteIVA.Properties.Mask.UseMaskAsDisplayFormat = true;
                            this.txtTotalReteIVA.Properties.MaxLength = 10;
                            this.txtTotalReteIVA.Properties.ReadOnly = true;
                            this.txtTotalReteIVA.Size = new System.Drawing.Size(193, 22);
                            this.txtTotalReteIVA.TabIndex = 160;
                            // 
                            // labelControl7
                            // 
                            this.labelControl7.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                            this.labelControl7.Appearance.ForeColor = System.Drawing.Color.DarkRed;
                            this.labelControl7.LineColor = System.Drawing.Color.Orange;
                            this.labelControl7.LineLocation = DevExpress.XtraEditors.LineLocation.Right;
                            this.labelControl7.LineOrientation = DevExpress.XtraEditors.LabelLineOrientation.Vertical;
                            this.labelControl7.LineVisible = true;
                            this.labelControl7.Location = new System.Drawing.Point(9, 29);
                            this.labelControl7.Name = "labelControl7";
                            this.labelControl7.Size = new System.Drawing.Size(47, 19);
                            this.labelControl7.TabIndex = 35;
                            this.labelControl7.Text = "Subtotal";
                            // 
                            // labelControl18
                            // 
                            this.labelControl18.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                            this.labelControl18.Appearance.ForeColor = System.Drawing.Color.DarkRed;
                            this.labelControl18.LineColor = System.Drawing.Color.Orange;
                            this.labelControl18.LineLocation = DevExpress.XtraEditors.LineLocation.Right;
                            this.labelControl18.LineOrientation = DevExpress.XtraEditors.LabelLineOrientation.Vertical;
                            this.labelControl18.LineVisible = true;
                            this.labelControl18.Location = new System.Drawing.Point(349, 131);
                            this.labelControl18.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
                            this.labelControl18.Name = "labelControl18";
                            this.labelControl18.Size = new System.Drawing.Size(46, 19);
                            this.labelControl18.TabIndex = 161;
                            this.labelControl18.Text = "ReteIVA";
                            // 
                            // chkespera
                            // 
                            this.chkespera.Location = new System.Drawing.Point(56, 256);
                            this.chkespera.MenuManager = this.ribbon;
                            this.chkespera.Name = "chkespera";
                            this.chkespera.Properties.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                            this.chkespera.Properties.Appearance.Options.UseFont = true;
                            this.chkespera.Properties.Caption = "Espera";
                            this.chkespera.Size = new System.Drawing.Size(65, 19);
                            this.chkespera.TabIndex = 8;
                            this.chkespera.Visible = false;
                            // 
                            // txtObservaciones
                            // 
                            this.txtObservaciones.Location = new System.Drawing.Point(115, 169);
                            this.txtObservaciones.Name = "txtObservaciones";
                            this.txtObservaciones.Properties.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                            this.txtObservaciones.Properties.Appearance.Options.UseFont = true;
                            this.txtObservaciones.Properties.MaxLength = 500;
                            this.txtObservaciones.Size = new System.Drawing.Size(337, 62);
                            this.txtObservaciones.TabIndex = 7;
                            // 
                            // labelControl2
                            // 
                            this.labelControl2.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                            this.labelControl2.Appearance.ForeColor = System.Drawing.Color.Black;
                            this.labelControl2.LineColor = System.Drawing.Color.Orange;
                            this.labelControl2.LineLocation = DevExpress.XtraEditors.LineLocation.Right;
                            this.labelControl2.LineOrientation = DevExpress.XtraEditors.LabelLineOrientation.Vertical;
                            this.labelControl2.LineVisible = true;
                            this.labelControl2.Location = new System.Drawing.Point(14, 175);
                            this.labelControl2.Name = "labelControl2";
                            this.labelControl2.Size = new System.Drawing.Size(78, 17);
                            this.labelControl2.TabIndex = 122;
                            this.labelControl2.Text = "Observaciones";
                            // 
                            // cmbIdVendedor
                            // 
                            this.cmbIdVendedor.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
                            this.cmbIdVendedor.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
                            this.cmbIdVendedor.DropDownHeight = 1000;
                            this.cmbIdVendedor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
                            this.cmbIdVendedor.DropDownWidth = 500;
                            this.cmbIdVendedor.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                            this.cmbIdVendedor.FormattingEnabled = true;
                            this.cmbIdVendedor.IntegralHeight = false;
                            this.cmbIdVendedor.ItemHeight = 13;
                            this.cmbIdVendedor.Location = new System.Drawing.Point(115, 122);
                            this.cmbIdVendedor.Name = "cmbIdVendedor";
                            this.cmbIdVendedor.Size = new System.Drawing.Size(337, 21);
                            this.cmbIdVendedor.TabIndex = 5;
                            // 
                            // labelControl3
                            // 
                            this.labelControl3.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                            this.labelControl3.Appearance.ForeColor = System.Drawing.Color.Black;
                            this.labelControl3.LineColor = System.Drawing.Color.Orange;
                            this.labelControl3.LineLocation = DevExpress.XtraEditors.LineLocation.Right;
                            this.labelControl3.LineOrientation = DevExpress.XtraEditors.LabelLineOrientation.Vertical;
                            this.labelControl3.LineVisible = true;
                            this.labelControl3.Location = new System.Drawing.Point(16, 124);
                            this.labelControl3.Name = "labelControl3";
                            this.labelControl3.Size = new System.Drawing.Size(54, 17);
                            this.labelControl3.TabIndex = 120;
                            this.labelControl3.Text = "Vendedor";
                            // 
                            // txtNombreCliente
                            // 
                            this.txtNombreCliente.Location = new System.Drawing.Point(236, 75);
                            this.txtNombreCliente.Name = "txtNombreCliente";
                            this.txtNombreCliente.Properties.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                            this.txtNombreCliente.Properties.Appearance.Options.UseFont = true;
                            this.txtNombreCliente.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
                            this.txtNombreCliente.Properties.MaxLength = 10;
                            this.txtNombreCliente.Properties.ReadOnly = true;
                            this.txtNombreCliente.Size = new System.Drawing.Size(215, 20);
                            this.txtNombreCliente.TabIndex = 118;
                            // 
                            // txtIdCliente
                            // 
                            this.txtIdCliente.EnterMoveNextControl = true;
                            this.txtIdCliente.Location = new System.Drawing.Point(115, 75);
                            this.txtIdCliente.Name = "txtIdCliente";
                            this.txtIdCliente.Properties.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                            this.txtIdCliente.Properties.Appearance.Options.UseFont = true;
                            this.txtIdCliente.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
                            this.txtIdCliente.Properties.MaxLength = 50;
                            this.txtIdCliente.Size = new System.Drawing.Size(118, 20);
                            this.txtIdCliente.TabIndex = 3;
                            this.txtIdCliente.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtIdCliente_KeyDown);
                            // 
                            // lblCliente
                            // 
                            this.lblCliente.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                            this.lblCliente.Appearance.ForeColor = System.Drawing.Color.Black;
                            this.lblCliente.LineColor = System.Drawing.Color.Orange;
                            this.lblCliente.LineLocation = DevExpress.XtraEditors.LineLocation.Right;
                            this.lblCliente.LineOrientation = DevExpress.XtraEditors.LabelLineOrientation.Vertical;
                            this.lblCliente.LineVisible = true;
                            this.lblCliente.Location = new System.Drawing.Point(16, 77);
                            this.lblCliente.Name = "lblCliente";
                            this.lblCliente.Size = new System.Drawing.Size(37, 17);
                            this.lblCliente.TabIndex = 116;
                            this.lblCliente.Text = "Cliente";
                            // 
                            // labelControl14
                            // 
                            this.labelControl14.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                            this.labelControl14.Appearance.ForeColor = System.Drawing.Color.Black;
                            this.labelControl14.Location = new System.Drawing.Point(789, 4);
                            this.labelControl14.Name = "labelControl14";
                            this.labelControl14.Size = new System.Drawing.Size(82, 14);
                            this.labelControl14.TabIndex = 69;
                            this.labelControl14.Text = "Fecha Creación";
                            // 
                            // dtmFechaCreacion
                            // 
                            this.dtmFechaCreacion.EditValue = null;
                            this.dtmFechaCreacion.Enabled = false;
                            this.dtmFechaCreacion.Location = new System.Drawing.Point(789, 19);
                            this.dtmFechaCreacion.Name = "dtmFechaCreacion";
                            this.dtmFechaCreacion.Properties.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                            this.dtmFechaCreacion.Properties.Appearance.Options.UseFont = true;
                            this.dtmFechaCreacion.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
                            this.dtmFechaCreacion.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                            new DevExpress.XtraEditors.Controls.EditorButton()});
                            this.dtmFechaCreacion.Size = new System.Drawing.Size(121, 20);
                            this.dtmFechaCreacion.TabIndex = 12;
                            // 
                            // labelControl12
                            // 
                            this.labelControl12.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                            this.labelControl12.Appearance.ForeColor = System.Drawing.Color.Black;
                            this.labelControl12.Location = new System.Drawing.Point(668, 4);
                            this.labelControl12.Name = "labelControl12";
                            this.labelControl12.Size = new System.Drawing.Size(104, 14);
                            this.labelControl12.TabIndex = 67;
                            this.labelControl12.Text = "Fecha Vencimiento";
                            // 
                            // dtmFechaVencimiento
                            // 
                            this.dtmFechaVencimiento.EditValue = null;
                            this.dtmFechaVencimiento.Location = new System.Drawing.Point(665, 19);
                            this.dtmFechaVencimiento.Name = "dtmFechaVencimiento";
                            this.dtmFechaVencimiento.Properties.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                            this.dtmFechaVencimiento.Properties.Appearance.Options.UseFont = true;
                            this.dtmFechaVencimiento.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
                            this.dtmFechaVencimiento.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                            new DevExpress.XtraEditors.Controls.EditorButton()});
                            this.dtmFechaVencimiento.Size = new System.Drawing.Size(119, 20);
                            this.dtmFechaVencimiento.TabIndex = 11;
                            // 
                            // labelControl5
                            // 
                            this.labelControl5.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                            this.labelControl5.Appearance.ForeColor = System.Drawing.Color.Black;
                            this.labelControl5.Location = new System.Drawing.Point(550, 4);
                            this.labelControl5.Name = "labelControl5";
                            this.labelControl5.Size = new System.Drawing.Size(100, 14);
                            this.labelControl5.TabIndex = 65;
                            this.labelControl5.Text = "Fecha Documento";
                            // 
                            // dtmFecha
                            // 
                            this.dtmFecha.EditValue = null;
                            this.dtmFecha.Enabled = false;
                            this.dtmFecha.Location = new System.Drawing.Point(548, 19);
                            this.dtmFecha.Name = "dtmFecha";
                            this.dtmFecha.Properties.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                            this.dtmFecha.Properties.Appearance.Options.UseFont = true;
                            this.dtmFecha.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
                            this.dtmFecha.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                            new DevExpress.XtraEditors.Controls.EditorButton()});
                            this.dtmFecha.Size = new System.Drawing.Size(112, 20);
                            this.dtmFecha.TabIndex = 10;
                            // 
                            // chkAnulado
                            // 
                            this.chkAnulado.Enabled = false;
                            this.chkAnulado.Location = new System.Drawing.Point(465, 4);
                            this.chkAnulado.MenuManager = this.ribbon;
                            this.chkAnulado.Name = "chkAnulado";
                            this.chkAnulado.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                            this.chkAnulado.Properties.Appearance.Options.UseFont = true;
                            this.chkAnulado.Properties.Caption = "Anulado";
                            this.chkAnulado.Size = new System.Drawing.Size(72, 19);
                            this.chkAnulado.TabIndex = 9;
                            // 
                            // groupControl8
                            // 
                            this.groupControl8.Location = new System.Drawing.Point(22, 27);
                            this.groupControl8.Name = "groupControl8";
                            this.groupControl8.ShowCaption = false;
                            this.groupControl8.Size = new System.Drawing.Size(430, 1);
                            this.groupControl8.TabIndex = 43;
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
                            this.cmbConsecutivo.Location = new System.Drawing.Point(115, 4);
                            this.cmbConsecutivo.Name = "cmbConsecutivo";
                            this.cmbConsecutivo.Size = new System.Drawing.Size(335, 21);
                            this.cmbConsecutivo.TabIndex = 0;
                            this.cmbConsecutivo.SelectionChangeCommitted += new System.EventHandler(this.cmbConsecutivo_SelectionChangeCommitted);
                            // 
                            // labelControl13
                            // 
                            this.labelControl13.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                            this.labelControl13.Appearance.ForeColor = System.Drawing.Color.Black;
                            this.labelControl13.Location = new System.Drawing.Point(16, 5);
                            this.labelControl13.Name = "labelControl13";
                            this.labelControl13.Size = new System.Drawing.Size(66, 14);
                            this.labelControl13.TabIndex = 42;
                            this.labelControl13.Text = "Consecutivo";
                            // 
                            // cmbIdBodega
                            // 
                            this.cmbIdBodega.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
                            this.cmbIdBodega.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
                            this.cmbIdBodega.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
                            this.cmbIdBodega.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                            this.cmbIdBodega.FormattingEnabled = true;
                            this.cmbIdBodega.ItemHeight = 13;
                            this.cmbIdBodega.Location = new System.Drawing.Point(115, 52);
                            this.cmbIdBodega.Name = "cmbIdBodega";
                            this.cmbIdBodega.Size = new System.Drawing.Size(337, 21);
                            this.cmbIdBodega.TabIndex = 2;
                            // 
                            // LabelControl4
                            // 
                            this.LabelControl4.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                            this.LabelControl4.Appearance.ForeColor = System.Drawing.Color.Black;
                            this.LabelControl4.Location = new System.Drawing.Point(16, 54);
                            this.LabelControl4.Name = "LabelControl4";
                            this.LabelControl4.Size = new System.Drawing.Size(41, 14);
                            this.LabelControl4.TabIndex = 6;
                            this.LabelControl4.Text = "Bodega";
                            // 
                            // txtNumero
                            // 
                            this.txtNumero.Enabled = false;
                            this.txtNumero.Location = new System.Drawing.Point(115, 30);
                            this.txtNumero.Name = "txtNumero";
                            this.txtNumero.Properties.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                            this.txtNumero.Properties.Appearance.ForeColor = System.Drawing.Color.DarkRed;
                            this.txtNumero.Properties.Appearance.Options.UseFont = true;
                            this.txtNumero.Properties.Appearance.Options.UseForeColor = true;
                            this.txtNumero.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
                            this.txtNumero.Properties.MaxLength = 10;
                            this.txtNumero.Size = new System.Drawing.Size(118, 20);
                            this.txtNumero.TabIndex = 1;
                            // 
                            // labelControl1
                            // 
                            this.labelControl1.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                            this.labelControl1.Appearance.ForeColor = System.Drawing.Color.Black;
                            this.labelControl1.Location = new System.Drawing.Point(16, 31);
                            this.labelControl1.Name = "labelControl1";
                            this.labelControl1.Size = new System.Drawing.Size(43, 14);
                            this.labelControl1.TabIndex = 0;
                            this.labelControl1.Text = "Número";
                            // 
                            // groupControl4
                            // 
                            this.groupControl4.Controls.Add(this.grdDetalle);
                            this.groupControl4.Location = new System.Drawing.Point(12, 282);
                            this.groupControl4.Name = "groupControl4";
                            this.groupControl4.ShowCaption = false;
                            this.groupControl4.Size = new System.Drawing.Size(1289, 294);
                            this.groupControl4.TabIndex = 36;
                            this.groupControl4.Text = "groupControl4";
                            // 
                            // grdDetalle
                            // 
                            this.grdDetalle.Dock = System.Windows.Forms.DockStyle.Fill;
                            this.grdDetalle.Location = new System.Drawing.Point(2, 2);
                            this.grdDetalle.MainView = this.vwDetalle;
                            this.grdDetalle.MenuManager = this.ribbon;
                            this.grdDetalle.Name = "grdDetalle";
                            this.grdDetalle.Size = new System.Drawing.Size(1285, 290);
                            this.grdDetalle.TabIndex = 34;
                            this.grdDetalle.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
                            this.vwDetalle});
                            this.grdDetalle.DoubleClick += new System.EventHandler(this.grdDetalle_DoubleClick);
                            this.grdDetalle.KeyDown += new System.Windows.Forms.KeyEventHandler(this.grdDetalle_KeyDown);
                            // 
                            // vwDetalle
                            // 
                            this.vwDetalle.Appearance.Row.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                            this.vwDetalle.Appearance.Row.Options.UseFont = true;
                            this.vwDetalle.ColumnPanelRowHeight = 40;
                            this.vwDetalle.GridControl = this.grdDetalle;
                            this.vwDetalle.Name = "vwDetalle";
                            this.vwDetalle.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.True;
                            this.vwDetalle.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.True;
                            this.vwDetalle.OptionsBehavior.KeepFocusedRowOnUpdate = false;
                            this.vwDetalle.OptionsBehavior.ReadOnly = true;
                            this.vwDetalle.OptionsNavigation.AutoFocusNewRow = true;
                            this.vwDetalle.OptionsNavigation.EnterMoveNextColumn = true;
                            this.vwDetalle.OptionsSelection.EnableAppearanceFocusedRow = false;
                            this.vwDetalle.OptionsView.NewItemRowPosition = DevExpress.XtraGrid.Views.Grid.NewItemRowPosition.Bottom;
                            this.vwDetalle.OptionsView.ShowGroupPanel = false;
                            this.vwDetalle.RowCellStyle += new DevExpress.XtraGrid.Views.Grid.RowCellStyleEventHandler(this.vwDetalle_RowCellStyle);
                            this.vwDetalle.CustomRowCellEdit += new DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventHandler(this.vwDetalle_CustomRowCellEdit);
                            this.vwDetalle.ShowingEditor += new System.ComponentModel.CancelEventHandler(this.vwDetalle_ShowingEditor);
                            this.vwDetalle.InitNewRow += new DevExpress.XtraGrid.Views.Grid.InitNewRowEventHandler(this.vwDetalle_InitNewRow);
                            this.vwDetalle.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.vwDetalle_CellValueChanged);
                            this.vwDetalle.CellValueChanging += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.vwDetalle_CellValueChanging);
                            this.vwDetalle.ValidateRow += new DevExpress.XtraGrid.Views.Base.ValidateRowEventHandler(this.vwDetalle_ValidateRow);
                            this.vwDetalle.InvalidRowException += new DevExpress.XtraGrid.Views.Base.InvalidRowExceptionEventHandler(this.vwDetalle_InvalidRowException);
                            this.vwDetalle.CustomRowFilter += new DevExpress.XtraGrid.Views.Base.RowFilterEventHandler(this.vwDetalle_CustomRowFilter);
                            this.vwDetalle.KeyDown += new System.Windows.Forms.KeyEventHandler(this.vwDetalle_KeyDown);
                            // 
                            // layoutControlGroup1
                            // 
                            this.layoutControlGroup1.CustomizationFormText = "layoutControlGroup1";
                            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
                            this.layoutControlGroup1.GroupBordersVisible = false;
                            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
                            this.layoutControlItem1,
                            this.splitterItem2,
                            this.layoutControlItem2});
                            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
                            this.layoutControlGroup1.Name = "Root";
                            this.layoutControlGroup1.Size = new System.Drawing.Size(1313, 593);
                            this.layoutControlGroup1.TextVisible = false;
                            // 
                            // layoutControlItem1
                            // 
                            this.layoutControlItem1.Control = this.groupControl1;
                            this.layoutControlItem1.CustomizationFormText = "layoutControlItem1";
                            this.layoutControlItem1.Location = new System.Drawing.Point(0, 0);
                            this.layoutControlItem1.Name = "layoutControlItem1";
                            this.layoutControlItem1.Size = new System.Drawing.Size(1293, 270);
                            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
                            this.layoutControlItem1.TextVisible = false;
                            // 
                            // splitterItem2
                            // 
                            this.splitterItem2.AllowHotTrack = true;
                            this.splitterItem2.CustomizationFormText = "splitterItem2";
                            this.splitterItem2.Location = new System.Drawing.Point(0, 568);
                            this.splitterItem2.Name = "splitterItem2";
                            this.splitterItem2.Size = new System.Drawing.Size(1293, 5);
                            // 
                            // layoutControlItem2
                            // 
                            this.layoutControlItem2.Control = this.groupControl4;
                            this.layoutControlItem2.CustomizationFormText = "layoutControlItem2";
                            this.layoutControlItem2.Location = new System.Drawing.Point(0, 270);
                            this.layoutControlItem2.Name = "layoutControlItem2";
                            this.layoutControlItem2.Size = new System.Drawing.Size(1293, 298);
                            this.layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
                            this.layoutControlItem2.TextVisible = false;
                            // 
                            // alertControlNotificaciones
                            // 
                            this.alertControlNotificaciones.AppearanceHotTrackedText.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                            this.alertControlNotificaciones.AppearanceHotTrackedText.Options.UseFont = true;
                            // 
                            // alertConsecutivo
                            // 
                            this.alertConsecutivo.AppearanceHotTrackedText.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                            this.alertConsecutivo.AppearanceHotTrackedText.Options.UseFont = true;
                            // 
                            // drarolorFacturacion
                            // 
                            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
                            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
                            this.ClientSize = new System.Drawing.Size(1313, 695);
                            this.Controls.Add(this.layoutControl1);
                            this.Controls.Add(this.ribbon);
                            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
                            this.KeyPreview = true;
                            this.Name = "drarolorFacturacion";
                            this.Ribbon = this.ribbon;
                            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
                            this.Tag = "24";
                            this.Text = "Facturación";
                            this.Load += new System.EventHandler(this.drarolorFacturacion_Load);
                            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.drarolorFacturacion_KeyDown);
                            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
                            this.layoutControl1.ResumeLayout(false);
                            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
                            this.groupControl1.ResumeLayout(false);
                            this.groupControl1.PerformLayout();
                            ((System.ComponentModel.ISupportInitialize)(this.txtNotaCredito.Properties)).EndInit();
                            ((System.ComponentModel.ISupportInitialize)(this.chkRepetir.Properties)).EndInit();
                            ((System.ComponentModel.ISupportInitialize)(this.ribbon)).EndInit();
                            ((System.ComponentModel.ISupportInitialize)(this.popupGridBusqueda)).EndInit();
                            this.popupGridBusqueda.ResumeLayout(false);
                            ((System.ComponentModel.ISupportInitialize)(this.grdbusqueda)).EndInit();
                            ((System.ComponentModel.ISupportInitialize)(this.vwbusqueda)).EndInit();
                            ((System.ComponentModel.ISupportInitialize)(this.txtVale.Properties)).EndInit();
                            ((System.ComponentModel.ISupportInitialize)(this.txtNumeroReemPlazar.Properties)).EndInit();
                            ((System.ComponentModel.ISupportInitialize)(this.txtPlaca.Properties)).EndInit();
                            ((System.ComponentModel.ISupportInitialize)(this.popupGridRetencion)).EndInit();
                            this.popupGridRetencion.ResumeLayout(false);
                            ((System.ComponentModel.ISupportInitialize)(this.grdRetencion)).EndInit();
                            ((System.ComponentModel.ISupportInitialize)(this.vwRetencion)).EndInit();
                            ((System.ComponentModel.ISupportInitialize)(this.txtCodigoRetencion.Properties)).EndInit();
                            ((System.ComponentModel.ISupportInitialize)(this.txtPorcentajeRetencion.Properties)).EndInit();
                            ((System.ComponentModel.ISupportInitialize)(this.txtDescripcionRetencion.Properties)).EndInit();
                            ((System.ComponentModel.ISupportInitialize)(this.txtCotizacion.Properties)).EndInit();
                            ((System.ComponentModel.ISupportInitialize)(this.txtCortesia.Properties)).EndInit();
                            ((System.ComponentModel.ISupportInitialize)(this.groupControl7)).EndInit();
                            this.groupControl7.ResumeLayout(false);
                            this.groupControl7.PerformLayout();
                            ((System.ComponentModel.ISupportInitialize)(this.txtTotalIBUA.Properties)).EndInit();
                            ((System.ComponentModel.ISupportInitialize)(this.txtTotalICUI.Properties)).EndInit();
                            ((System.ComponentModel.ISupportInitialize)(this.txtTotalIPC.Properties)).EndInit();
                            ((System.ComponentModel.ISupportInitialize)(this.txtTotalPropina.Properties)).EndInit();
                            ((System.ComponentModel.ISupportInitialize)(this.txtPorcentajePropina.Properties)).EndInit();
                            ((System.ComponentModel.ISupportInitialize)(this.txtTotalRetencion.Properties)).EndInit();
                            ((System.ComponentModel.ISupportInitialize)(this.txtTotalImpoconsumo.Properties)).EndInit();
                            ((System.ComponentModel.ISupportInitialize)(this.chkcalculareteica.Properties)).EndInit();
                            ((System.ComponentModel.ISupportInitialize)(this.groupControl31)).EndInit();
                            this.groupControl31.ResumeLayout(false);
                            this.groupControl31.PerformLayout();
                            ((System.ComponentModel.ISupportInitialize)(this.txtTotalAnticipo.Properties)).EndInit();
                            ((System.ComponentModel.ISupportInitialize)(this.txtTotalReteICA.Properties)).EndInit();
                            ((System.ComponentModel.ISupportInitialize)(this.txtFlete.Properties)).EndInit();
                            ((System.ComponentModel.ISupportInitialize)(this.txtTotalDescuento.Properties)).EndInit();
                            ((System.ComponentModel.ISupportInitialize)(this.txtTotalFactura.Properties)).EndInit();
                            ((System.ComponentModel.ISupportInitialize)(this.txtDescuentoEnValor.Properties)).EndInit();
                            ((System.ComponentModel.ISupportInitialize)(this.txtPorcDescuento.Properties)).EndInit();
                            ((System.ComponentModel.ISupportInitialize)(this.txtValorIVA.Properties)).EndInit();
                            ((System.ComponentModel.ISupportInitialize)(this.chkcalculareteiva.Properties)).EndInit();
                            ((System.ComponentModel.ISupportInitialize)(this.txtTotalAntesDescuento.Properties)).EndInit();
                            ((System.ComponentModel.ISupportInitialize)(this.txtTotalReteIVA.Properties)).EndInit();
                            ((System.ComponentModel.ISupportInitialize)(this.chkespera.Properties)).EndInit();
                            ((System.ComponentModel.ISupportInitialize)(this.txtObservaciones.Properties)).EndInit();
                            ((System.ComponentModel.ISupportInitialize)(this.txtNombreCliente.Properties)).EndInit();
                            ((System.ComponentModel.ISupportInitialize)(this.txtIdCliente.Properties)).EndInit();
                            ((System.ComponentModel.ISupportInitialize)(this.dtmFechaCreacion.Properties.CalendarTimeProperties)).EndInit();
                            ((System.ComponentModel.ISupportInitialize)(this.dtmFechaCreacion.Properties)).EndInit();
                            ((System.ComponentModel.ISupportInitialize)(this.dtmFechaVencimiento.Properties.CalendarTimeProperties)).EndInit();
                            ((System.ComponentModel.ISupportInitialize)(this.dtmFechaVencimiento.Properties)).EndInit();
                            ((System.ComponentModel.ISupportInitialize)(this.dtmFecha.Properties.CalendarTimeProperties)).EndInit();
                            ((System.ComponentModel.ISupportInitialize)(this.dtmFecha.Properties)).EndInit();
                            ((System.ComponentModel.ISupportInitialize)(this.chkAnulado.Properties)).EndInit();
                            ((System.ComponentModel.ISupportInitialize)(this.groupControl8)).EndInit();
                            ((System.ComponentModel.ISupportInitialize)(this.txtNumero.Properties)).EndInit();
                            ((System.ComponentModel.ISupportInitialize)(this.groupControl4)).EndInit();
                            this.groupControl4.ResumeLayout(false);
                            ((System.ComponentModel.ISupportInitialize)(this.grdDetalle)).EndInit();
                            ((System.ComponentModel.ISupportInitialize)(this.vwDetalle)).EndInit();
                            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
                            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
                            ((System.ComponentModel.ISupportInitialize)(this.splitterItem2)).EndInit();
                            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
                            this.ResumeLayout(false);
                            this.PerformLayout();

                        }
                    }
    }
