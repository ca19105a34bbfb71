/*
 * Records cash receipts that apply a customer's payment to their pending invoices, and lets the
 * user browse, edit, void and print receipts within one numbering series. Load binds the combos
 * and empty grids. If a customer id came in through the constructor, the form goes straight into
 * new-receipt mode; otherwise nothing works until a series is picked in cmbConsecutivo. Payments
 * reach the detail table bound to grdDetalle in three ways: a lump sum in txtabono spread over
 * pending invoices, per-invoice amounts typed in the Abona column of grdFacturas, or one invoice
 * at a time through txtFactura and txtAbonaFactura. Each path ends in Totalizar, which derives the
 * receipt total and the remaining balance. GuardarRecibo persists, reloads, locks and prints,
 * while BloquearControles and BloqueaMenu switch the shared controls between browse and edit
 * modes.
 */
#region

using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraEditors.Controls;
using SELRAZO.Properties;
using BarcodeLib;
using System.Drawing.Printing;
using System.Drawing;
using System.Collections.Generic;
using SELRAZO.ReglasNegocio;

#endregion

namespace SELRAZO.Formularios
{
    public class drarolorRecibosPos : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        #region Declaraciones

        /// <summary>
        /// Lookup editor for the Factura column of the detail grid. CargarCliente rebuilds it from
        /// the customer's pending invoices, and CargarRecibo rebuilds it from
        /// SeleccionarFacturasCliente. Each rebuild hooks cmbFacturasCliente_EditValueChanged onto
        /// the new instance and replaces the previous editor on the column.
        /// </summary>
        private SELRAZO.ReglasNegocio.AccRepositoryItemLookUpEdit cmbFacturasCliente;
        private DevExpress.XtraBars.Ribbon.RibbonControl ribbon;
        private DevExpress.XtraBars.BarButtonItem bbPrimero;
        private DevExpress.XtraBars.BarButtonItem bbAnterior;
        private DevExpress.XtraBars.BarButtonItem bbNuevo;
        private DevExpress.XtraBars.BarButtonItem bbGuardar;
        private DevExpress.XtraBars.BarButtonItem bbAnular;
        private DevExpress.XtraBars.BarButtonItem bbSiguiente;
        private DevExpress.XtraBars.BarButtonItem bbUltimo;
        private DevExpress.XtraBars.BarButtonItem bbEditar;
        private DevExpress.XtraBars.BarButtonItem bbCancelar;
        private DevExpress.XtraBars.BarButtonItem bbAdicionarMaterial;
        private DevExpress.XtraBars.BarButtonItem bbEditarMaterial;
        private DevExpress.XtraBars.BarButtonItem bbQuitarMaterial;
        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPage2;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rbpgEdicion;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rbpgNavegacion;
        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraEditors.GroupControl groupControl1;
        private LabelControl labelControl5;
        private DateEdit dtmFecha;
        public TextEdit txtNombreCliente;
        public System.Windows.Forms.ComboBox cmbCentroCosto;
        public TextEdit txtIdCliente;
        private LabelControl labelControl6;
        private CheckEdit chkAnulado;
        public TextEdit txtNumero;
        private LabelControl labelControl1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraGrid.GridControl grdDetalle;
        private DevExpress.XtraGrid.Views.Grid.GridView vwDetalle;
        private DevExpress.XtraBars.BarButtonItem bbImprimir;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rbpgImpresion;

        private DevExpress.XtraGrid.GridControl grdbusqueda;
        private DevExpress.XtraGrid.Views.Grid.GridView vwbusqueda;
        public System.Windows.Forms.ComboBox cmbConsecutivo;
        private LabelControl labelControl13;
        private GroupControl groupControl3;
        public TextEdit txtTotalFactura;
        private LabelControl labelControl11;
        private MemoEdit txtObservaciones;
        private LabelControl labelControl2;
        private DevExpress.XtraBars.BarButtonItem bbAyuda;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rbpgAyuda;
        private LabelControl labelControl4;
        private DevExpress.XtraBars.BarButtonItem bbCerrar;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rbpgCerrar;
        private SimpleButton btnCargarCliente;
        private DevExpress.XtraBars.BarButtonItem bbBuscar;
        private DevExpress.XtraBars.PopupControlContainer popupControlContainer1;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rbpgBusqueda;

        /// <summary>
        /// Cash register id received from a constructor and passed to clsRecibos.Guardar on every
        /// save; it stays empty when the parameterless constructor is used.
        /// </summary>
        private string IdCaja = "";
        /// <summary>
        /// User id passed to clsRecibos.Guardar; permission checks and printer lookup read
        /// drarolorLogin.IdUsuario instead of this field.
        /// </summary>
        private string IdUsuario = "";
        /// <summary>
        /// Id of the numbering series in use, copied from cmbConsecutivo's SelectedValue. The
        /// navigation buttons and the search filter pass it through int.Parse, so it must hold a
        /// numeric id before they run; BloqueaMenu(false) only enables them after a series is
        /// chosen.
        /// </summary>
        private string IdConsecutivo = "";

        #endregion

        #region Constructores y Destructores

        /// <summary>
        /// Tag is the form key sent to clsSeguridad.ValidarPermisos and to drarolorCapacitacion;
        /// InitializeComponent assigns the same value, and the constructor repeats it.
        /// </summary>
        public drarolorRecibosPos()
        {
            this.InitializeComponent();
            this.Tag = "59";
        }

        /// <summary>
        /// Same as the parameterless form, but keeps the cash register and user ids for
        /// GuardarRecibo.
        /// </summary>
        public drarolorRecibosPos(string paraIdCaja, string paraIdUsuario)
        {
            this.InitializeComponent();
            this.Tag = "59";
            this.IdCaja = paraIdCaja;
            this.IdUsuario = paraIdUsuario;
        }

        /// <summary>
        /// Pre-filling txtIdCliente before Load runs makes Load take its new-receipt branch: it
        /// loads the customer, locks the first series and puts focus on the lump-sum amount.
        /// </summary>
        public drarolorRecibosPos(string paraIdCaja, string paraIdUsuario, string paraNit)
        {
            this.InitializeComponent();
            this.Tag = "59";
            this.IdCaja = paraIdCaja;
            this.IdUsuario = paraIdUsuario;
            this.txtIdCliente.Text = paraNit;
        }

        #endregion

        #region Codigo generado por el disenador

        private GroupControl grpinfocliente;
        public TextEdit txtabono;
        private LabelControl labelControl8;
        public TextEdit txtdebe;
        private LabelControl labelControl7;
        private LabelControl labelControl14;
        private DateEdit dtmFechaCreacion;
        public TextEdit txtSaldoPendiente;
        private LabelControl labelControl9;
        private DevExpress.XtraGrid.GridControl grdFacturas;
        private DevExpress.XtraGrid.Views.Grid.GridView vwFacturas;
        private GroupControl groupControl6;
        private DevExpress.XtraEditors.SplitContainerControl splitContainerControl1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
        private DevExpress.XtraLayout.SplitterItem splitterItem2;
        private GroupControl groupControl2;
        private GroupControl groupControl4;
        private GroupControl groupControl5;
        public TextEdit txtFactura;
        private LabelControl labelControl3;
        public TextEdit txtAbonaFactura;
        private LabelControl labelControl10;
        public TextEdit txtDebeFactura;
        private LabelControl labelControl12;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// While true, txtabono_KeyPress swallows every typed character in the lump-sum box; it
        /// starts false.
        /// </summary>
        private bool CancelarEvento = false;


        /// <summary>
        /// The components container owns popupControlContainer1, so disposing it here releases the
        /// search popup along with the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the ribbon (edit, navigation, search, print, help and close groups), the search
        /// popup holding grdbusqueda under the Buscar button, the header group with customer and
        /// balance boxes, and a split panel with the pending-invoice grid on the left and the
        /// receipt detail grid on the right. It also wires every event handler this form uses.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(drarolorRecibosPos));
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
            this.popupControlContainer1 = new DevExpress.XtraBars.PopupControlContainer(this.components);
            this.grdbusqueda = new DevExpress.XtraGrid.GridControl();
            this.vwbusqueda = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.ribbonPage2 = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.rbpgEdicion = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rbpgNavegacion = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rbpgBusqueda = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rbpgImpresion = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rbpgAyuda = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rbpgCerrar = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.groupControl6 = new DevExpress.XtraEditors.GroupControl();
            this.splitContainerControl1 = new DevExpress.XtraEditors.SplitContainerControl();
            this.groupControl2 = new DevExpress.XtraEditors.GroupControl();
            this.grdFacturas = new DevExpress.XtraGrid.GridControl();
            this.vwFacturas = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.groupControl4 = new DevExpress.XtraEditors.GroupControl();
            this.grdDetalle = new DevExpress.XtraGrid.GridControl();
            this.vwDetalle = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.groupControl5 = new DevExpress.XtraEditors.GroupControl();
            this.txtFactura = new DevExpress.XtraEditors.TextEdit();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.txtAbonaFactura = new DevExpress.XtraEditors.TextEdit();
            this.labelControl10 = new DevExpress.XtraEditors.LabelControl();
            this.txtDebeFactura = new DevExpress.XtraEditors.TextEdit();
            this.labelControl12 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl14 = new DevExpress.XtraEditors.LabelControl();
            this.dtmFechaCreacion = new DevExpress.XtraEditors.DateEdit();
            this.grpinfocliente = new DevExpress.XtraEditors.GroupControl();
            this.txtSaldoPendiente = new DevExpress.XtraEditors.TextEdit();
            this.labelControl9 = new DevExpress.XtraEditors.LabelControl();
            this.txtabono = new DevExpress.XtraEditors.TextEdit();
            this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
            this.txtdebe = new DevExpress.XtraEditors.TextEdit();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.btnCargarCliente = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.groupControl3 = new DevExpress.XtraEditors.GroupControl();
            this.txtTotalFactura = new DevExpress.XtraEditors.TextEdit();
            this.labelControl11 = new DevExpress.XtraEditors.LabelControl();
            this.txtObservaciones = new DevExpress.XtraEditors.MemoEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.cmbConsecutivo = new System.Windows.Forms.ComboBox();
            this.labelControl13 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.dtmFecha = new DevExpress.XtraEditors.DateEdit();
            this.txtNombreCliente = new DevExpress.XtraEditors.TextEdit();
            this.cmbCentroCosto = new System.Windows.Forms.ComboBox();
            this.txtIdCliente = new DevExpress.XtraEditors.TextEdit();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.chkAnulado = new DevExpress.XtraEditors.CheckEdit();
            this.txtNumero = new DevExpress.XtraEditors.TextEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
            this.splitterItem2 = new DevExpress.XtraLayout.SplitterItem();
            ((System.ComponentModel.ISupportInitialize)(this.ribbon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupControlContainer1)).BeginInit();
            this.popupControlContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdbusqueda)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.vwbusqueda)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl6)).BeginInit();
            this.groupControl6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).BeginInit();
            this.splitContainerControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).BeginInit();
            this.groupControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdFacturas)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.vwFacturas)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl4)).BeginInit();
            this.groupControl4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdDetalle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.vwDetalle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl5)).BeginInit();
            this.groupControl5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtFactura.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAbonaFactura.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDebeFactura.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtmFechaCreacion.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtmFechaCreacion.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpinfocliente)).BeginInit();
            this.grpinfocliente.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtSaldoPendiente.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtabono.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtdebe.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl3)).BeginInit();
            this.groupControl3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtTotalFactura.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtObservaciones.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtmFecha.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtmFecha.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNombreCliente.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtIdCliente.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkAnulado.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNumero.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitterItem2)).BeginInit();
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
            this.bbBuscar});
            this.ribbon.Location = new System.Drawing.Point(0, 0);
            this.ribbon.MaxItemId = 30;
            this.ribbon.MdiMergeStyle = DevExpress.XtraBars.Ribbon.RibbonMdiMergeStyle.Always;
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
            this.ribbon.Size = new System.Drawing.Size(982, 102);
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
            this.bbImprimir.Glyph = ((System.Drawing.Image)(resources.GetObject("bbImprimir.Glyph")));
            this.bbImprimir.Id = 26;
            this.bbImprimir.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bbImprimir.LargeGlyph")));
            this.bbImprimir.Name = "bbImprimir";
            this.bbImprimir.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbImprimir_ItemClick);
            // 
            // bbAyuda
            // 
            this.bbAyuda.Caption = "Ayuda";
            this.bbAyuda.CategoryGuid = new System.Guid("6ffddb2b-9015-4d97-a4c1-91613e0ef537");
            this.bbAyuda.Glyph = ((System.Drawing.Image)(resources.GetObject("bbAyuda.Glyph")));
            this.bbAyuda.Id = 27;
            this.bbAyuda.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bbAyuda.LargeGlyph")));
            this.bbAyuda.Name = "bbAyuda";
            this.bbAyuda.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbAyuda_ItemClick);
            // 
            // bbCerrar
            // 
            this.bbCerrar.Caption = "Cerrar";
            this.bbCerrar.CategoryGuid = new System.Guid("6ffddb2b-9015-4d97-a4c1-91613e0ef537");
            this.bbCerrar.Glyph = ((System.Drawing.Image)(resources.GetObject("bbCerrar.Glyph")));
            this.bbCerrar.Id = 28;
            this.bbCerrar.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bbCerrar.LargeGlyph")));
            this.bbCerrar.Name = "bbCerrar";
            this.bbCerrar.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbCerrar_ItemClick);
            // 
            // bbBuscar
            // 
            this.bbBuscar.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.bbBuscar.Caption = "Buscar";
            this.bbBuscar.CategoryGuid = new System.Guid("6ffddb2b-9015-4d97-a4c1-91613e0ef537");
            this.bbBuscar.DropDownControl = this.popupControlContainer1;
            this.bbBuscar.Glyph = ((System.Drawing.Image)(resources.GetObject("bbBuscar.Glyph")));
            this.bbBuscar.Id = 29;
            this.bbBuscar.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bbBuscar.LargeGlyph")));
            this.bbBuscar.Name = "bbBuscar";
            // 
            // popupControlContainer1
            // 
            this.popupControlContainer1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.popupControlContainer1.Controls.Add(this.grdbusqueda);
            this.popupControlContainer1.Location = new System.Drawing.Point(812, 41);
            this.popupControlContainer1.Name = "popupControlContainer1";
            this.popupControlContainer1.Ribbon = this.ribbon;
            this.popupControlContainer1.Size = new System.Drawing.Size(591, 336);
            this.popupControlContainer1.TabIndex = 116;
            this.popupControlContainer1.Visible = false;
            // 
            // grdbusqueda
            // 
            this.grdbusqueda.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdbusqueda.Location = new System.Drawing.Point(0, 0);
            this.grdbusqueda.MainView = this.vwbusqueda;
            this.grdbusqueda.MenuManager = this.ribbon;
            this.grdbusqueda.Name = "grdbusqueda";
            this.grdbusqueda.Size = new System.Drawing.Size(591, 336);
            this.grdbusqueda.TabIndex = 49;
            this.grdbusqueda.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.vwbusqueda});
            // 
            // vwbusqueda
            // 
            this.vwbusqueda.Appearance.Row.Font = new System.Drawing.Font("Tahoma", 9.75F);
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
            // ribbonPage2
            // 
            this.ribbonPage2.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.rbpgEdicion,
            this.rbpgNavegacion,
            this.rbpgBusqueda,
            this.rbpgImpresion,
            this.rbpgAyuda,
            this.rbpgCerrar});
            this.ribbonPage2.Name = "ribbonPage2";
            this.ribbonPage2.Text = "Menú";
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
            this.rbpgBusqueda.AllowTextClipping = false;
            this.rbpgBusqueda.ItemLinks.Add(this.bbBuscar);
            this.rbpgBusqueda.Name = "rbpgBusqueda";
            this.rbpgBusqueda.ShowCaptionButton = false;
            this.rbpgBusqueda.Text = "Busqueda";
            // 
            // rbpgImpresion
            // 
            this.rbpgImpresion.AllowTextClipping = false;
            this.rbpgImpresion.ItemLinks.Add(this.bbImprimir);
            this.rbpgImpresion.Name = "rbpgImpresion";
            this.rbpgImpresion.ShowCaptionButton = false;
            this.rbpgImpresion.Text = "Impresión";
            // 
            // rbpgAyuda
            // 
            this.rbpgAyuda.AllowTextClipping = false;
            this.rbpgAyuda.ItemLinks.Add(this.bbAyuda);
            this.rbpgAyuda.Name = "rbpgAyuda";
            this.rbpgAyuda.ShowCaptionButton = false;
            this.rbpgAyuda.Text = "Ayuda";
            // 
            // rbpgCerrar
            // 
            this.rbpgCerrar.AllowTextClipping = false;
            this.rbpgCerrar.ItemLinks.Add(this.bbCerrar);
            this.rbpgCerrar.Name = "rbpgCerrar";
            this.rbpgCerrar.ShowCaptionButton = false;
            this.rbpgCerrar.Text = "Cerrar";
            // 
            // layoutControl1
            // 
            this.layoutControl1.Controls.Add(this.groupControl6);
            this.layoutControl1.Controls.Add(this.groupControl1);
            this.layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl1.Location = new System.Drawing.Point(0, 102);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(250, 268, 250, 350);
            this.layoutControl1.OptionsFocus.EnableAutoTabOrder = false;
            this.layoutControl1.Root = this.layoutControlGroup1;
            this.layoutControl1.Size = new System.Drawing.Size(982, 480);
            this.layoutControl1.TabIndex = 2;
            this.layoutControl1.Text = "layoutControl1";
            // 
            // groupControl6
            // 
            this.groupControl6.Controls.Add(this.splitContainerControl1);
            this.groupControl6.Location = new System.Drawing.Point(12, 235);
            this.groupControl6.Name = "groupControl6";
            this.groupControl6.ShowCaption = false;
            this.groupControl6.Size = new System.Drawing.Size(958, 233);
            this.groupControl6.TabIndex = 36;
            this.groupControl6.Text = "groupControl6";
            // 
            // splitContainerControl1
            // 
            this.splitContainerControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerControl1.Location = new System.Drawing.Point(2, 2);
            this.splitContainerControl1.Name = "splitContainerControl1";
            // 
            // splitContainerControl1.Panel1
            // 
            this.splitContainerControl1.Panel1.Controls.Add(this.groupControl2);
            this.splitContainerControl1.Panel1.Text = "Panel1";
            // 
            // splitContainerControl1.Panel2
            // 
            this.splitContainerControl1.Panel2.Controls.Add(this.groupControl4);
            this.splitContainerControl1.Panel2.Text = "Panel2";
            this.splitContainerControl1.Size = new System.Drawing.Size(954, 229);
            this.splitContainerControl1.SplitterPosition = 462;
            this.splitContainerControl1.TabIndex = 0;
            this.splitContainerControl1.Text = "splitContainerControl1";
            // 
            // groupControl2
            // 
            this.groupControl2.Controls.Add(this.grdFacturas);
            this.groupControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupControl2.Location = new System.Drawing.Point(0, 0);
            this.groupControl2.LookAndFeel.UseDefaultLookAndFeel = false;
            this.groupControl2.Name = "groupControl2";
            this.groupControl2.Size = new System.Drawing.Size(462, 229);
            this.groupControl2.TabIndex = 0;
            this.groupControl2.Text = "Facturas pendientes por cancelar";
            // 
            // grdFacturas
            // 
            this.grdFacturas.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdFacturas.Location = new System.Drawing.Point(2, 20);
            this.grdFacturas.MainView = this.vwFacturas;
            this.grdFacturas.MenuManager = this.ribbon;
            this.grdFacturas.Name = "grdFacturas";
            this.grdFacturas.Size = new System.Drawing.Size(458, 207);
            this.grdFacturas.TabIndex = 0;
            this.grdFacturas.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.vwFacturas});
            // 
            // vwFacturas
            // 
            this.vwFacturas.GridControl = this.grdFacturas;
            this.vwFacturas.Name = "vwFacturas";
            this.vwFacturas.OptionsView.ShowFooter = true;
            this.vwFacturas.OptionsView.ShowGroupPanel = false;
            this.vwFacturas.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.vwFacturas_CellValueChanged);
            this.vwFacturas.ValidateRow += new DevExpress.XtraGrid.Views.Base.ValidateRowEventHandler(this.vwFacturas_ValidateRow);
            this.vwFacturas.KeyDown += new System.Windows.Forms.KeyEventHandler(this.vwFacturas_KeyDown);
            // 
            // groupControl4
            // 
            this.groupControl4.Controls.Add(this.grdDetalle);
            this.groupControl4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupControl4.Location = new System.Drawing.Point(0, 0);
            this.groupControl4.LookAndFeel.UseDefaultLookAndFeel = false;
            this.groupControl4.Name = "groupControl4";
            this.groupControl4.Size = new System.Drawing.Size(487, 229);
            this.groupControl4.TabIndex = 0;
            this.groupControl4.Text = "Facturas abonadas";
            // 
            // grdDetalle
            // 
            this.grdDetalle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdDetalle.Location = new System.Drawing.Point(2, 20);
            this.grdDetalle.LookAndFeel.UseDefaultLookAndFeel = false;
            this.grdDetalle.MainView = this.vwDetalle;
            this.grdDetalle.MenuManager = this.ribbon;
            this.grdDetalle.Name = "grdDetalle";
            this.grdDetalle.Size = new System.Drawing.Size(483, 207);
            this.grdDetalle.TabIndex = 40;
            this.grdDetalle.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.vwDetalle});
            this.grdDetalle.KeyDown += new System.Windows.Forms.KeyEventHandler(this.grdDetalle_KeyDown);
            // 
            // vwDetalle
            // 
            this.vwDetalle.GridControl = this.grdDetalle;
            this.vwDetalle.Name = "vwDetalle";
            this.vwDetalle.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.vwDetalle.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.vwDetalle.OptionsSelection.EnableAppearanceFocusedRow = false;
            this.vwDetalle.OptionsView.ShowGroupPanel = false;
            this.vwDetalle.ShowingEditor += new System.ComponentModel.CancelEventHandler(this.vwDetalle_ShowingEditor);
            this.vwDetalle.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.vwDetalle_FocusedRowChanged);
            this.vwDetalle.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.vwDetalle_CellValueChanged);
            this.vwDetalle.ValidateRow += new DevExpress.XtraGrid.Views.Base.ValidateRowEventHandler(this.vwDetalle_ValidateRow);
            this.vwDetalle.KeyDown += new System.Windows.Forms.KeyEventHandler(this.vwDetalle_KeyDown);
            this.vwDetalle.ValidatingEditor += new DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventHandler(this.vwDetalle_ValidatingEditor);
            this.vwDetalle.InvalidValueException += new DevExpress.XtraEditors.Controls.InvalidValueExceptionEventHandler(this.vwDetalle_InvalidValueException);
            // 
            // groupControl1
            // 
            this.groupControl1.Controls.Add(this.groupControl5);
            this.groupControl1.Controls.Add(this.labelControl14);
            this.groupControl1.Controls.Add(this.dtmFechaCreacion);
            this.groupControl1.Controls.Add(this.grpinfocliente);
            this.groupControl1.Controls.Add(this.btnCargarCliente);
            this.groupControl1.Controls.Add(this.labelControl4);
            this.groupControl1.Controls.Add(this.groupControl3);
            this.groupControl1.Controls.Add(this.txtObservaciones);
            this.groupControl1.Controls.Add(this.labelControl2);
            this.groupControl1.Controls.Add(this.cmbConsecutivo);
            this.groupControl1.Controls.Add(this.labelControl13);
            this.groupControl1.Controls.Add(this.labelControl5);
            this.groupControl1.Controls.Add(this.dtmFecha);
            this.groupControl1.Controls.Add(this.txtNombreCliente);
            this.groupControl1.Controls.Add(this.cmbCentroCosto);
            this.groupControl1.Controls.Add(this.txtIdCliente);
            this.groupControl1.Controls.Add(this.labelControl6);
            this.groupControl1.Controls.Add(this.chkAnulado);
            this.groupControl1.Controls.Add(this.txtNumero);
            this.groupControl1.Controls.Add(this.labelControl1);
            this.groupControl1.Controls.Add(this.popupControlContainer1);
            this.groupControl1.Location = new System.Drawing.Point(12, 12);
            this.groupControl1.LookAndFeel.UseDefaultLookAndFeel = false;
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.ShowCaption = false;
            this.groupControl1.Size = new System.Drawing.Size(958, 214);
            this.groupControl1.TabIndex = 33;
            this.groupControl1.Text = "groupControl1";
            // 
            // groupControl5
            // 
            this.groupControl5.Controls.Add(this.txtFactura);
            this.groupControl5.Controls.Add(this.labelControl3);
            this.groupControl5.Controls.Add(this.txtAbonaFactura);
            this.groupControl5.Controls.Add(this.labelControl10);
            this.groupControl5.Controls.Add(this.txtDebeFactura);
            this.groupControl5.Controls.Add(this.labelControl12);
            this.groupControl5.Location = new System.Drawing.Point(404, 73);
            this.groupControl5.Name = "groupControl5";
            this.groupControl5.Size = new System.Drawing.Size(388, 91);
            this.groupControl5.TabIndex = 125;
            this.groupControl5.TabStop = true;
            this.groupControl5.Text = "Información saldo factura";
            // 
            // txtFactura
            // 
            this.txtFactura.Location = new System.Drawing.Point(72, 31);
            this.txtFactura.Name = "txtFactura";
            this.txtFactura.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 11.25F);
            this.txtFactura.Properties.Appearance.Options.UseFont = true;
            this.txtFactura.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtFactura.Properties.MaxLength = 10;
            this.txtFactura.Size = new System.Drawing.Size(126, 24);
            this.txtFactura.TabIndex = 40;
            this.txtFactura.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtFactura_KeyDown);
            // 
            // labelControl3
            // 
            this.labelControl3.Appearance.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Bold);
            this.labelControl3.Appearance.ForeColor = System.Drawing.Color.Black;
            this.labelControl3.LineColor = System.Drawing.Color.Orange;
            this.labelControl3.LineLocation = DevExpress.XtraEditors.LineLocation.Right;
            this.labelControl3.LineOrientation = DevExpress.XtraEditors.LabelLineOrientation.Horizontal;
            this.labelControl3.LineVisible = true;
            this.labelControl3.Location = new System.Drawing.Point(5, 29);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(57, 21);
            this.labelControl3.TabIndex = 39;
            this.labelControl3.Text = "Factura";
            // 
            // txtAbonaFactura
            // 
            this.txtAbonaFactura.EditValue = "0";
            this.txtAbonaFactura.Location = new System.Drawing.Point(252, 30);
            this.txtAbonaFactura.Name = "txtAbonaFactura";
            this.txtAbonaFactura.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Bold);
            this.txtAbonaFactura.Properties.Appearance.ForeColor = System.Drawing.Color.Green;
            this.txtAbonaFactura.Properties.Appearance.Options.UseFont = true;
            this.txtAbonaFactura.Properties.Appearance.Options.UseForeColor = true;
            this.txtAbonaFactura.Properties.Appearance.Options.UseTextOptions = true;
            this.txtAbonaFactura.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtAbonaFactura.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtAbonaFactura.Properties.Mask.EditMask = "c0";
            this.txtAbonaFactura.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.txtAbonaFactura.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.txtAbonaFactura.Properties.MaxLength = 50;
            this.txtAbonaFactura.Size = new System.Drawing.Size(125, 24);
            this.txtAbonaFactura.TabIndex = 38;
            this.txtAbonaFactura.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtAbonaFactura_KeyDown);
            // 
            // labelControl10
            // 
            this.labelControl10.Appearance.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Bold);
            this.labelControl10.Appearance.ForeColor = System.Drawing.Color.DarkRed;
            this.labelControl10.LineColor = System.Drawing.Color.Orange;
            this.labelControl10.LineLocation = DevExpress.XtraEditors.LineLocation.Right;
            this.labelControl10.LineOrientation = DevExpress.XtraEditors.LabelLineOrientation.Horizontal;
            this.labelControl10.LineVisible = true;
            this.labelControl10.Location = new System.Drawing.Point(204, 33);
            this.labelControl10.Name = "labelControl10";
            this.labelControl10.Size = new System.Drawing.Size(46, 21);
            this.labelControl10.TabIndex = 37;
            this.labelControl10.Text = "Abona";
            // 
            // txtDebeFactura
            // 
            this.txtDebeFactura.EditValue = "0";
            this.txtDebeFactura.Location = new System.Drawing.Point(72, 57);
            this.txtDebeFactura.Name = "txtDebeFactura";
            this.txtDebeFactura.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Bold);
            this.txtDebeFactura.Properties.Appearance.ForeColor = System.Drawing.Color.Red;
            this.txtDebeFactura.Properties.Appearance.Options.UseFont = true;
            this.txtDebeFactura.Properties.Appearance.Options.UseForeColor = true;
            this.txtDebeFactura.Properties.Appearance.Options.UseTextOptions = true;
            this.txtDebeFactura.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtDebeFactura.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtDebeFactura.Properties.Mask.EditMask = "c2";
            this.txtDebeFactura.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.txtDebeFactura.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.txtDebeFactura.Properties.MaxLength = 50;
            this.txtDebeFactura.Properties.ReadOnly = true;
            this.txtDebeFactura.Size = new System.Drawing.Size(126, 24);
            this.txtDebeFactura.TabIndex = 36;
            // 
            // labelControl12
            // 
            this.labelControl12.Appearance.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Bold);
            this.labelControl12.Appearance.ForeColor = System.Drawing.Color.DarkRed;
            this.labelControl12.LineColor = System.Drawing.Color.Orange;
            this.labelControl12.LineLocation = DevExpress.XtraEditors.LineLocation.Right;
            this.labelControl12.LineOrientation = DevExpress.XtraEditors.LabelLineOrientation.Horizontal;
            this.labelControl12.LineVisible = true;
            this.labelControl12.Location = new System.Drawing.Point(5, 57);
            this.labelControl12.Name = "labelControl12";
            this.labelControl12.Size = new System.Drawing.Size(38, 21);
            this.labelControl12.TabIndex = 35;
            this.labelControl12.Text = "Debe";
            // 
            // labelControl14
            // 
            this.labelControl14.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.labelControl14.Appearance.ForeColor = System.Drawing.Color.Black;
            this.labelControl14.Location = new System.Drawing.Point(567, 6);
            this.labelControl14.Name = "labelControl14";
            this.labelControl14.Size = new System.Drawing.Size(89, 13);
            this.labelControl14.TabIndex = 124;
            this.labelControl14.Text = "Fecha Creación";
            // 
            // dtmFechaCreacion
            // 
            this.dtmFechaCreacion.EditValue = null;
            this.dtmFechaCreacion.Enabled = false;
            this.dtmFechaCreacion.Location = new System.Drawing.Point(662, 2);
            this.dtmFechaCreacion.Name = "dtmFechaCreacion";
            this.dtmFechaCreacion.Properties.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.dtmFechaCreacion.Properties.Appearance.Options.UseFont = true;
            this.dtmFechaCreacion.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dtmFechaCreacion.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.dtmFechaCreacion.Size = new System.Drawing.Size(111, 20);
            this.dtmFechaCreacion.TabIndex = 123;
            // 
            // grpinfocliente
            // 
            this.grpinfocliente.Controls.Add(this.txtSaldoPendiente);
            this.grpinfocliente.Controls.Add(this.labelControl9);
            this.grpinfocliente.Controls.Add(this.txtabono);
            this.grpinfocliente.Controls.Add(this.labelControl8);
            this.grpinfocliente.Controls.Add(this.txtdebe);
            this.grpinfocliente.Controls.Add(this.labelControl7);
            this.grpinfocliente.Location = new System.Drawing.Point(5, 73);
            this.grpinfocliente.Name = "grpinfocliente";
            this.grpinfocliente.Size = new System.Drawing.Size(393, 91);
            this.grpinfocliente.TabIndex = 117;
            this.grpinfocliente.TabStop = true;
            this.grpinfocliente.Text = "Información saldo del cliente";
            // 
            // txtSaldoPendiente
            // 
            this.txtSaldoPendiente.EditValue = "0";
            this.txtSaldoPendiente.Location = new System.Drawing.Point(133, 54);
            this.txtSaldoPendiente.Name = "txtSaldoPendiente";
            this.txtSaldoPendiente.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Bold);
            this.txtSaldoPendiente.Properties.Appearance.ForeColor = System.Drawing.Color.Red;
            this.txtSaldoPendiente.Properties.Appearance.Options.UseFont = true;
            this.txtSaldoPendiente.Properties.Appearance.Options.UseForeColor = true;
            this.txtSaldoPendiente.Properties.Appearance.Options.UseTextOptions = true;
            this.txtSaldoPendiente.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtSaldoPendiente.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtSaldoPendiente.Properties.Mask.EditMask = "c2";
            this.txtSaldoPendiente.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.txtSaldoPendiente.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.txtSaldoPendiente.Properties.MaxLength = 50;
            this.txtSaldoPendiente.Properties.ReadOnly = true;
            this.txtSaldoPendiente.Size = new System.Drawing.Size(160, 24);
            this.txtSaldoPendiente.TabIndex = 40;
            // 
            // labelControl9
            // 
            this.labelControl9.Appearance.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Bold);
            this.labelControl9.Appearance.ForeColor = System.Drawing.Color.DarkRed;
            this.labelControl9.LineColor = System.Drawing.Color.Orange;
            this.labelControl9.LineLocation = DevExpress.XtraEditors.LineLocation.Right;
            this.labelControl9.LineOrientation = DevExpress.XtraEditors.LabelLineOrientation.Horizontal;
            this.labelControl9.LineVisible = true;
            this.labelControl9.Location = new System.Drawing.Point(6, 56);
            this.labelControl9.Name = "labelControl9";
            this.labelControl9.Size = new System.Drawing.Size(121, 21);
            this.labelControl9.TabIndex = 39;
            this.labelControl9.Text = "Saldo Pendiente";
            // 
            // txtabono
            // 
            this.txtabono.EditValue = "0";
            this.txtabono.Location = new System.Drawing.Point(258, 28);
            this.txtabono.Name = "txtabono";
            this.txtabono.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Bold);
            this.txtabono.Properties.Appearance.ForeColor = System.Drawing.Color.Green;
            this.txtabono.Properties.Appearance.Options.UseFont = true;
            this.txtabono.Properties.Appearance.Options.UseForeColor = true;
            this.txtabono.Properties.Appearance.Options.UseTextOptions = true;
            this.txtabono.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtabono.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtabono.Properties.Mask.EditMask = "c0";
            this.txtabono.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.txtabono.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.txtabono.Properties.MaxLength = 50;
            this.txtabono.Size = new System.Drawing.Size(124, 24);
            this.txtabono.TabIndex = 38;
            this.txtabono.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtabono_KeyDown);
            this.txtabono.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtabono_KeyPress);
            // 
            // labelControl8
            // 
            this.labelControl8.Appearance.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Bold);
            this.labelControl8.Appearance.ForeColor = System.Drawing.Color.DarkRed;
            this.labelControl8.LineColor = System.Drawing.Color.Orange;
            this.labelControl8.LineLocation = DevExpress.XtraEditors.LineLocation.Right;
            this.labelControl8.LineOrientation = DevExpress.XtraEditors.LabelLineOrientation.Horizontal;
            this.labelControl8.LineVisible = true;
            this.labelControl8.Location = new System.Drawing.Point(203, 29);
            this.labelControl8.Name = "labelControl8";
            this.labelControl8.Size = new System.Drawing.Size(46, 21);
            this.labelControl8.TabIndex = 37;
            this.labelControl8.Text = "Abona";
            // 
            // txtdebe
            // 
            this.txtdebe.EditValue = "0";
            this.txtdebe.Location = new System.Drawing.Point(60, 28);
            this.txtdebe.Name = "txtdebe";
            this.txtdebe.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Bold);
            this.txtdebe.Properties.Appearance.ForeColor = System.Drawing.Color.Red;
            this.txtdebe.Properties.Appearance.Options.UseFont = true;
            this.txtdebe.Properties.Appearance.Options.UseForeColor = true;
            this.txtdebe.Properties.Appearance.Options.UseTextOptions = true;
            this.txtdebe.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtdebe.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtdebe.Properties.Mask.EditMask = "c2";
            this.txtdebe.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.txtdebe.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.txtdebe.Properties.MaxLength = 50;
            this.txtdebe.Properties.ReadOnly = true;
            this.txtdebe.Size = new System.Drawing.Size(137, 24);
            this.txtdebe.TabIndex = 36;
            // 
            // labelControl7
            // 
            this.labelControl7.Appearance.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Bold);
            this.labelControl7.Appearance.ForeColor = System.Drawing.Color.DarkRed;
            this.labelControl7.LineColor = System.Drawing.Color.Orange;
            this.labelControl7.LineLocation = DevExpress.XtraEditors.LineLocation.Right;
            this.labelControl7.LineOrientation = DevExpress.XtraEditors.LabelLineOrientation.Horizontal;
            this.labelControl7.LineVisible = true;
            this.labelControl7.Location = new System.Drawing.Point(9, 29);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Size = new System.Drawing.Size(38, 21);
            this.labelControl7.TabIndex = 35;
            this.labelControl7.Text = "Debe";
            // 
            // btnCargarCliente
            // 
            this.btnCargarCliente.Appearance.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.btnCargarCliente.Appearance.ForeColor = System.Drawing.Color.White;
            this.btnCargarCliente.Appearance.Options.UseFont = true;
            this.btnCargarCliente.Appearance.Options.UseForeColor = true;
            this.btnCargarCliente.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.btnCargarCliente.Image = ((System.Drawing.Image)(resources.GetObject("btnCargarCliente.Image")));
            this.btnCargarCliente.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
            this.btnCargarCliente.Location = new System.Drawing.Point(65, 49);
            this.btnCargarCliente.Name = "btnCargarCliente";
            this.btnCargarCliente.Size = new System.Drawing.Size(25, 21);
            this.btnCargarCliente.TabIndex = 115;
            this.btnCargarCliente.ToolTip = "Actualizar Cliente";
            this.btnCargarCliente.Click += new System.EventHandler(this.btnCargarCliente_Click);
            // 
            // labelControl4
            // 
            this.labelControl4.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.labelControl4.Appearance.ForeColor = System.Drawing.Color.Red;
            this.labelControl4.LineColor = System.Drawing.Color.Orange;
            this.labelControl4.LineLocation = DevExpress.XtraEditors.LineLocation.Right;
            this.labelControl4.LineOrientation = DevExpress.XtraEditors.LabelLineOrientation.Horizontal;
            this.labelControl4.LineVisible = true;
            this.labelControl4.Location = new System.Drawing.Point(2, 53);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(5, 16);
            this.labelControl4.TabIndex = 63;
            this.labelControl4.Text = "*";
            // 
            // groupControl3
            // 
            this.groupControl3.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.groupControl3.Controls.Add(this.txtTotalFactura);
            this.groupControl3.Controls.Add(this.labelControl11);
            this.groupControl3.Location = new System.Drawing.Point(295, 167);
            this.groupControl3.Name = "groupControl3";
            this.groupControl3.ShowCaption = false;
            this.groupControl3.Size = new System.Drawing.Size(307, 43);
            this.groupControl3.TabIndex = 62;
            this.groupControl3.Text = "groupControl3";
            // 
            // txtTotalFactura
            // 
            this.txtTotalFactura.EditValue = "0";
            this.txtTotalFactura.Location = new System.Drawing.Point(134, 9);
            this.txtTotalFactura.Name = "txtTotalFactura";
            this.txtTotalFactura.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.txtTotalFactura.Properties.Appearance.ForeColor = System.Drawing.Color.Green;
            this.txtTotalFactura.Properties.Appearance.Options.UseFont = true;
            this.txtTotalFactura.Properties.Appearance.Options.UseForeColor = true;
            this.txtTotalFactura.Properties.Appearance.Options.UseTextOptions = true;
            this.txtTotalFactura.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtTotalFactura.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtTotalFactura.Properties.Mask.EditMask = "c2";
            this.txtTotalFactura.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.txtTotalFactura.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.txtTotalFactura.Properties.MaxLength = 10;
            this.txtTotalFactura.Properties.ReadOnly = true;
            this.txtTotalFactura.Size = new System.Drawing.Size(165, 26);
            this.txtTotalFactura.TabIndex = 34;
            // 
            // labelControl11
            // 
            this.labelControl11.Appearance.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Bold);
            this.labelControl11.Appearance.ForeColor = System.Drawing.Color.Black;
            this.labelControl11.LineColor = System.Drawing.Color.Orange;
            this.labelControl11.LineLocation = DevExpress.XtraEditors.LineLocation.Right;
            this.labelControl11.LineOrientation = DevExpress.XtraEditors.LabelLineOrientation.Horizontal;
            this.labelControl11.LineVisible = true;
            this.labelControl11.Location = new System.Drawing.Point(3, 12);
            this.labelControl11.Name = "labelControl11";
            this.labelControl11.Size = new System.Drawing.Size(125, 21);
            this.labelControl11.TabIndex = 33;
            this.labelControl11.Text = "Total Documento";
            // 
            // txtObservaciones
            // 
            this.txtObservaciones.Location = new System.Drawing.Point(536, 26);
            this.txtObservaciones.Name = "txtObservaciones";
            this.txtObservaciones.Properties.MaxLength = 500;
            this.txtObservaciones.Size = new System.Drawing.Size(345, 43);
            this.txtObservaciones.TabIndex = 61;
            // 
            // labelControl2
            // 
            this.labelControl2.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.labelControl2.Location = new System.Drawing.Point(447, 26);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(83, 13);
            this.labelControl2.TabIndex = 60;
            this.labelControl2.Text = "Observaciones";
            // 
            // cmbConsecutivo
            // 
            this.cmbConsecutivo.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.cmbConsecutivo.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cmbConsecutivo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.cmbConsecutivo.ForeColor = System.Drawing.Color.DarkRed;
            this.cmbConsecutivo.FormattingEnabled = true;
            this.cmbConsecutivo.ItemHeight = 13;
            this.cmbConsecutivo.Location = new System.Drawing.Point(98, 5);
            this.cmbConsecutivo.Name = "cmbConsecutivo";
            this.cmbConsecutivo.Size = new System.Drawing.Size(208, 21);
            this.cmbConsecutivo.TabIndex = 57;
            this.cmbConsecutivo.SelectionChangeCommitted += new System.EventHandler(this.cmbConsecutivo_SelectionChangeCommitted);
            // 
            // labelControl13
            // 
            this.labelControl13.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.labelControl13.Appearance.ForeColor = System.Drawing.Color.Black;
            this.labelControl13.Location = new System.Drawing.Point(11, 6);
            this.labelControl13.Name = "labelControl13";
            this.labelControl13.Size = new System.Drawing.Size(70, 13);
            this.labelControl13.TabIndex = 58;
            this.labelControl13.Text = "Consecutivo";
            // 
            // labelControl5
            // 
            this.labelControl5.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.labelControl5.Location = new System.Drawing.Point(396, 6);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(35, 13);
            this.labelControl5.TabIndex = 37;
            this.labelControl5.Text = "Fecha";
            // 
            // dtmFecha
            // 
            this.dtmFecha.EditValue = null;
            this.dtmFecha.Enabled = false;
            this.dtmFecha.Location = new System.Drawing.Point(437, 2);
            this.dtmFecha.Name = "dtmFecha";
            this.dtmFecha.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dtmFecha.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.dtmFecha.Size = new System.Drawing.Size(126, 20);
            this.dtmFecha.TabIndex = 4;
            // 
            // txtNombreCliente
            // 
            this.txtNombreCliente.Location = new System.Drawing.Point(206, 50);
            this.txtNombreCliente.Name = "txtNombreCliente";
            this.txtNombreCliente.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtNombreCliente.Properties.MaxLength = 10;
            this.txtNombreCliente.Properties.ReadOnly = true;
            this.txtNombreCliente.Size = new System.Drawing.Size(235, 20);
            this.txtNombreCliente.TabIndex = 35;
            // 
            // cmbCentroCosto
            // 
            this.cmbCentroCosto.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.cmbCentroCosto.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cmbCentroCosto.FormattingEnabled = true;
            this.cmbCentroCosto.Location = new System.Drawing.Point(14, 220);
            this.cmbCentroCosto.Name = "cmbCentroCosto";
            this.cmbCentroCosto.Size = new System.Drawing.Size(343, 21);
            this.cmbCentroCosto.TabIndex = 3;
            this.cmbCentroCosto.Visible = false;
            // 
            // txtIdCliente
            // 
            this.txtIdCliente.Location = new System.Drawing.Point(98, 50);
            this.txtIdCliente.Name = "txtIdCliente";
            this.txtIdCliente.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtIdCliente.Properties.MaxLength = 15;
            this.txtIdCliente.Size = new System.Drawing.Size(104, 20);
            this.txtIdCliente.TabIndex = 2;
            this.txtIdCliente.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtIdCliente_KeyDown);
            // 
            // labelControl6
            // 
            this.labelControl6.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.labelControl6.LineColor = System.Drawing.Color.Orange;
            this.labelControl6.LineLocation = DevExpress.XtraEditors.LineLocation.Right;
            this.labelControl6.LineOrientation = DevExpress.XtraEditors.LabelLineOrientation.Horizontal;
            this.labelControl6.LineVisible = true;
            this.labelControl6.Location = new System.Drawing.Point(12, 52);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(39, 16);
            this.labelControl6.TabIndex = 13;
            this.labelControl6.Text = "Cliente";
            // 
            // chkAnulado
            // 
            this.chkAnulado.Location = new System.Drawing.Point(312, 4);
            this.chkAnulado.MenuManager = this.ribbon;
            this.chkAnulado.Name = "chkAnulado";
            this.chkAnulado.Properties.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.chkAnulado.Properties.Appearance.Options.UseFont = true;
            this.chkAnulado.Properties.Caption = "Anulado";
            this.chkAnulado.Size = new System.Drawing.Size(75, 19);
            this.chkAnulado.TabIndex = 5;
            // 
            // txtNumero
            // 
            this.txtNumero.Enabled = false;
            this.txtNumero.Location = new System.Drawing.Point(98, 28);
            this.txtNumero.Name = "txtNumero";
            this.txtNumero.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtNumero.Properties.MaxLength = 10;
            this.txtNumero.Size = new System.Drawing.Size(104, 20);
            this.txtNumero.TabIndex = 0;
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.labelControl1.Location = new System.Drawing.Point(12, 32);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(43, 13);
            this.labelControl1.TabIndex = 0;
            this.labelControl1.Text = "Número";
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.CustomizationFormText = "Root";
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem1,
            this.layoutControlItem4,
            this.splitterItem2});
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup1.Name = "Root";
            this.layoutControlGroup1.Size = new System.Drawing.Size(982, 480);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.groupControl1;
            this.layoutControlItem1.CustomizationFormText = "layoutControlItem1";
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(962, 218);
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextVisible = false;
            // 
            // layoutControlItem4
            // 
            this.layoutControlItem4.Control = this.groupControl6;
            this.layoutControlItem4.CustomizationFormText = "layoutControlItem4";
            this.layoutControlItem4.Location = new System.Drawing.Point(0, 223);
            this.layoutControlItem4.Name = "layoutControlItem4";
            this.layoutControlItem4.Size = new System.Drawing.Size(962, 237);
            this.layoutControlItem4.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem4.TextVisible = false;
            // 
            // splitterItem2
            // 
            this.splitterItem2.AllowHotTrack = true;
            this.splitterItem2.CustomizationFormText = "splitterItem2";
            this.splitterItem2.Location = new System.Drawing.Point(0, 218);
            this.splitterItem2.Name = "splitterItem2";
            this.splitterItem2.Size = new System.Drawing.Size(962, 5);
            // 
            // drarolorRecibosPos
            // 
            this.Appearance.BackColor = System.Drawing.Color.White;
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(982, 582);
            this.Controls.Add(this.layoutControl1);
            this.Controls.Add(this.ribbon);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Name = "drarolorRecibosPos";
            this.Ribbon = this.ribbon;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Tag = "59";
            this.Text = "Recibos de Caja";
            this.Load += new System.EventHandler(this.drarolorRecibosPos_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.drarolorRecibosPos_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.ribbon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupControlContainer1)).EndInit();
            this.popupControlContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdbusqueda)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.vwbusqueda)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupControl6)).EndInit();
            this.groupControl6.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).EndInit();
            this.splitContainerControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).EndInit();
            this.groupControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdFacturas)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.vwFacturas)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl4)).EndInit();
            this.groupControl4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdDetalle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.vwDetalle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            this.groupControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl5)).EndInit();
            this.groupControl5.ResumeLayout(false);
            this.groupControl5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtFactura.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAbonaFactura.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDebeFactura.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtmFechaCreacion.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtmFechaCreacion.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpinfocliente)).EndInit();
            this.grpinfocliente.ResumeLayout(false);
            this.grpinfocliente.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtSaldoPendiente.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtabono.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtdebe.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl3)).EndInit();
            this.groupControl3.ResumeLayout(false);
            this.groupControl3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtTotalFactura.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtObservaciones.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtmFecha.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtmFecha.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNombreCliente.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtIdCliente.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkAnulado.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNumero.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitterItem2)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        /// <summary>
        /// Both grids are bound before their columns are configured, because the configuration code
        /// looks columns up by name and needs the bound tables' schemas in place.
        /// </summary>
        private void drarolorRecibosPos_Load(object sender, EventArgs e)
        {
            try
            {
                // The cost center combo is hidden in the designer but still bound; its
                // SelectedValue, or an empty string when nothing is selected, travels to
                // clsRecibos.Guardar.
                this.cmbCentroCosto.DataSource = SELRAZO.ReglasNegocio.clsCentroCostos.SeleccionarCentroCostoActivos();
                this.cmbCentroCosto.ValueMember = "IdCentroCosto";
                this.cmbCentroCosto.DisplayMember = "CentroCosto";
                this.cmbCentroCosto.SelectedIndex = -1;

                // Only series returned for the "R" form type are offered; SelectedIndex -1 forces
                // an explicit choice, which fires cmbConsecutivo_SelectionChangeCommitted.
                this.cmbConsecutivo.DataSource = SELRAZO.ReglasNegocio.clsConsecutivos.SeleccionarConsecutivosFormulario("R");
                this.cmbConsecutivo.ValueMember = "IdConsecutivo";
                this.cmbConsecutivo.DisplayMember = "Consecutivo";
                this.cmbConsecutivo.SelectedIndex = -1;
                this.chkAnulado.Enabled = false;

                // A placeholder receipt number is used so the grid gets the detail table's columns
                // before ConfiguraAnchoColumnasGrid sets their editors and widths.
                this.grdDetalle.DataSource = SELRAZO.ReglasNegocio.clsRecibos.SeleccionarDetalle("**NINGUNO**");
                this.ConfiguraAnchoColumnasGrid();

                // One currency editor with a two-decimal mask is shared by the Saldo and Abona
                // columns of the invoices grid.
                RepositoryItemTextEdit repositoryItemTextEdit2 = new RepositoryItemTextEdit();
                repositoryItemTextEdit2.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
                repositoryItemTextEdit2.Mask.EditMask = "c2";
                repositoryItemTextEdit2.Mask.UseMaskAsDisplayFormat = true;

                // The invoices grid is bound with a placeholder customer for the same reason; the
                // column setup below needs Factura, Fecha, Saldo, Dias_Vencida and Abona to exist.
                this.grdFacturas.DataSource = SELRAZO.ReglasNegocio.clsClientes.SaldoFacturas("****NINGUNO****");
                vwFacturas.Columns["Factura"].Width = 100;
                vwFacturas.Columns["Fecha"].Width = 90;
                vwFacturas.Columns["Saldo"].Width = 110;
                vwFacturas.Columns["Dias_Vencida"].Width = 110;
                vwFacturas.Columns["Abona"].Width = 110;
                vwFacturas.Columns["Saldo"].ColumnEdit = repositoryItemTextEdit2;
                vwFacturas.Columns["Abona"].ColumnEdit = repositoryItemTextEdit2;
                // Every column except Abona is locked, so the only value a user types in this grid
                // is the amount to apply to each invoice.
                vwFacturas.Columns["Factura"].OptionsColumn.AllowEdit = false;
                vwFacturas.Columns["Dias_Vencida"].OptionsColumn.AllowEdit = false;
                vwFacturas.Columns["Fecha"].OptionsColumn.AllowEdit = false;
                vwFacturas.Columns["Saldo"].OptionsColumn.AllowEdit = false;
                // A customer id supplied by the third constructor skips series selection: edit
                // mode on, customer loaded, first series picked and locked, and today's date set.
                if (this.txtIdCliente.Text != "")
                {
                    this.BloquearControles(false);
                    this.BloqueaMenu(true);
                    this.CargarCliente();
                    this.cmbConsecutivo.SelectedIndex = 0;
                    this.cmbConsecutivo.Enabled = false;
                    // IdConsecutivo has to be set here, because selecting the series in code does
                    // not raise SelectionChangeCommitted, and the save and search calls read the
                    // field.
                    this.IdConsecutivo = this.cmbConsecutivo.SelectedValue.ToString();
                    this.dtmFecha.DateTime = DateTime.Now;
                    // Focus ends on txtabono, so Enter can distribute a lump-sum payment at once.
                    this.grpinfocliente.Focus();
                    this.grpinfocliente.TabIndex = 0;
                    this.txtabono.Focus();
                    this.txtabono.TabIndex = 0;
                    this.grdbusqueda.DataSource = SELRAZO.ReglasNegocio.clsRecibos.SeleccionarFiltrado(this.IdConsecutivo);
                    this.ConfiguraAnchoColumnasGridBusqueda();
                }
                else
                {
                    // Without a customer, everything stays disabled except help, close and the
                    // series combo until the user commits a series choice.
                    this.BloquearControles(true);
                    this.bbGuardar.Enabled = false;
                    this.bbCancelar.Enabled = false;
                    this.bbNuevo.Enabled = false;
                    this.bbEditar.Enabled = false;
                    this.bbAnular.Enabled = false;
                    this.bbImprimir.Enabled = false;
                    this.bbPrimero.Enabled = false;
                    this.bbAnterior.Enabled = false;
                    this.bbSiguiente.Enabled = false;
                    this.bbUltimo.Enabled = false;
                    this.bbBuscar.Enabled = false;
                    this.bbAyuda.Enabled = true;
                    this.bbCerrar.Enabled = true;
                    this.cmbConsecutivo.Enabled = true;
                    this.grdbusqueda.Enabled = false;
                    this.grdDetalle.Hide();
                }
            }
            catch (Exception ex)
            {
                frmErrores frmErrores = new frmErrores(ex);
                frmErrores.ShowDialog(this);
                frmErrores.Dispose();
            }
        }

        /// <summary>
        /// true puts the form in browse mode and false in edit mode. Only customer, date, lump-sum,
        /// notes and single-invoice inputs change; the detail grid stays read-only in both modes,
        /// so detail rows come only from the payment routines.
        /// </summary>
        public void BloquearControles(bool bloquea)
        {
            try
            {
                if (bloquea)
                {
                    this.cmbCentroCosto.Enabled = false;
                    this.txtNombreCliente.Enabled = false;
                    this.txtIdCliente.Enabled = false;
                    this.dtmFecha.Enabled = false;
                    this.txtabono.Enabled = false;
                    this.txtObservaciones.Enabled = false;
                    groupControl5.Enabled = false;
                    // Anulado is disabled in both branches; it becomes checked only through
                    // bbAnular_ItemClick or by loading a voided receipt.
                    this.chkAnulado.Enabled = false;
                    this.bbAdicionarMaterial.Enabled = false;
                    this.bbEditarMaterial.Enabled = false;
                    this.bbQuitarMaterial.Enabled = false;
                    this.vwDetalle.OptionsBehavior.ReadOnly = true;
                }
                else
                {
                    this.cmbCentroCosto.Enabled = true;
                    this.txtNombreCliente.Enabled = true;
                    this.txtIdCliente.Enabled = true;
                    this.txtObservaciones.Enabled = true;
                    this.txtabono.Enabled = true;
                    this.dtmFecha.Enabled = true;
                    this.chkAnulado.Enabled = false;
                    groupControl5.Enabled = true;
                    this.bbAdicionarMaterial.Enabled = true;
                    this.bbEditarMaterial.Enabled = true;
                    this.bbQuitarMaterial.Enabled = true;
                    this.vwDetalle.OptionsBehavior.ReadOnly = true;
                }
            }
            catch (Exception ex)
            {
                frmErrores frmErrores = new frmErrores(ex);
                frmErrores.ShowDialog(this);
                frmErrores.Dispose();
            }
        }

        /// <summary>
        /// true means a receipt is being edited, so only Save and Cancel work. false means
        /// browsing, so Save and Cancel are off and everything else is on. bbGuardar_ItemClick and
        /// the F10 key read bbGuardar.Enabled afterwards to learn whether the save reached
        /// BloqueaMenu(false).
        /// </summary>
        public void BloqueaMenu(bool bloquea)
        {
            try
            {
                if (bloquea)
                {
                    this.bbGuardar.Enabled = true;
                    this.bbCancelar.Enabled = true;
                    this.bbNuevo.Enabled = false;
                    this.bbEditar.Enabled = false;
                    this.bbAnular.Enabled = false;
                    this.bbImprimir.Enabled = false;
                    this.bbPrimero.Enabled = false;
                    this.bbAnterior.Enabled = false;
                    this.bbSiguiente.Enabled = false;
                    this.bbUltimo.Enabled = false;
                    this.bbBuscar.Enabled = false;
                }
                else
                {
                    this.bbGuardar.Enabled = false;
                    this.bbCancelar.Enabled = false;
                    this.bbNuevo.Enabled = true;
                    this.bbEditar.Enabled = true;
                    this.bbAnular.Enabled = true;
                    this.bbImprimir.Enabled = true;
                    this.bbPrimero.Enabled = true;
                    this.bbAnterior.Enabled = true;
                    this.bbSiguiente.Enabled = true;
                    this.bbUltimo.Enabled = true;
                    this.bbBuscar.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                frmErrores frmErrores = new frmErrores(ex);
                frmErrores.ShowDialog(this);
                frmErrores.Dispose();
            }
        }

        /// <summary>
        /// Gives the detail grid its editors, widths, hidden columns and currency format. The grid
        /// must already be bound to a table with these column names.
        /// </summary>
        private void ConfiguraAnchoColumnasGrid()
        {
            try
            {
                // Any open cell editor is closed before column editors are swapped.
                this.vwDetalle.HideEditor();
                // Naturaleza lookup is built in memory with two codes: "D" displays as Débito and
                // "C" as Crédito. Totalizar adds rows marked "C" and subtracts all others.
                DataTable dtbNaturaleza = new DataTable();
                dtbNaturaleza.Columns.Add("IdNaturaleza", typeof(string));
                dtbNaturaleza.Columns.Add("Naturaleza", typeof(string));
                dtbNaturaleza.Rows.Add("D", "Débito");
                dtbNaturaleza.Rows.Add("C", "Crédito");

                List<string> listNaturaleza = new List<string>();

                AccRepositoryItemLookUpEdit naturaleza = new AccRepositoryItemLookUpEdit(dtbNaturaleza, "IdNaturaleza", listNaturaleza);
                naturaleza.ValueMember = "IdNaturaleza";
                naturaleza.DisplayMember = "Naturaleza";

                this.vwDetalle.Columns["Naturaleza"].ColumnEdit = naturaleza;

                List<string> listConceptosContables = new List<string>();

                // Accounting concepts come from the active list in clsConceptosContables and
                // display their Descripcion while storing IdConceptoContable.
                AccRepositoryItemLookUpEdit conceptoscontables = new AccRepositoryItemLookUpEdit(SELRAZO.ReglasNegocio.clsConceptosContables.SeleccionarActivos(), "IdConceptoContable", listConceptosContables);
                conceptoscontables.ValueMember = "IdConceptoContable";
                conceptoscontables.DisplayMember = "Descripcion";

                this.vwDetalle.Columns["IdConceptoContable"].ColumnEdit = conceptoscontables;

                this.vwDetalle.Columns["Factura"].Width = 120;
                this.vwDetalle.Columns["Descripcion"].Width = 200;
                this.vwDetalle.Columns["Naturaleza"].Width = 120;
                this.vwDetalle.Columns["IdConceptoContable"].Width = 150;
                this.vwDetalle.Columns["IdConceptoContable"].Caption = "Concepto Contable";
                this.vwDetalle.Columns["Valor"].Width = 120;

                // Naturaleza and IdConceptoContable are hidden even though lookups are attached;
                // the code fills them, so users see only invoice, description and amount.
                this.vwDetalle.Columns["ID"].Visible = false;
                this.vwDetalle.Columns["Numero"].Visible = false;
                this.vwDetalle.Columns["IdConceptoContable"].Visible = false;
                this.vwDetalle.Columns["Naturaleza"].Visible = false;
                this.vwDetalle.Columns["Anulado"].Visible = false;
                this.vwDetalle.Columns["Documento"].Visible = false;
                this.vwDetalle.Columns["base"].Visible = false;
                this.vwDetalle.Columns["porcentaje"].Visible = false;

                // Valor is shown as currency with two decimals; the stored value stays numeric for
                // Totalizar.
                this.vwDetalle.Columns["Valor"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                this.vwDetalle.Columns["Valor"].DisplayFormat.FormatString = "c2";


            }
            catch (Exception ex)
            {
                frmErrores frmErrores = new frmErrores(ex);
                frmErrores.BringToFront();
                frmErrores.ShowDialog(this);
                frmErrores.Dispose();
            }
        }

        /// <summary>
        /// Column widths for the search popup. These columns must exist in the SeleccionarFiltrado
        /// result, and there is no error handler here.
        /// </summary>
        private void ConfiguraAnchoColumnasGridBusqueda()
        {
            this.vwbusqueda.Columns["Numero"].Width = 150;
            this.vwbusqueda.Columns["Nit"].Width = 100;
            this.vwbusqueda.Columns["Nombres"].Width = 170;
            this.vwbusqueda.Columns["Observaciones"].Width = 120;
            this.vwbusqueda.Columns["FechaCreacion"].Width = 90;
            this.vwbusqueda.Columns["IdCentroCosto"].Width = 100;

        }

        /// <summary>
        /// Amount boxes reset to "0" rather than empty, because Totalizar and the Enter handlers
        /// call decimal.Parse on their values. Grids are not touched; callers rebind them.
        /// </summary>
        private void LimpiarControles()
        {
            this.txtNumero.Text = "";
            this.txtObservaciones.Text = "";
            this.txtIdCliente.Text = "";
            this.txtNombreCliente.Text = "";
            this.txtabono.Text = "0";
            this.txtdebe.Text = "0";
            this.txtSaldoPendiente.Text = "0";
            this.txtFactura.Text = "";
            this.txtDebeFactura.Text = "0";
            this.txtAbonaFactura.Text = "0";

            this.cmbCentroCosto.SelectedIndex = -1;
            this.dtmFecha.Text = DateTime.Now.ToString();
            this.chkAnulado.Checked = false;
        }   
     
        /// <summary>
        /// Returns true only when the customer exists and is active, after which the name, total
        /// debt, pending-invoice grid and Factura lookup all describe that customer. Every failure
        /// path returns false, and exceptions are shown and also return false.
        /// </summary>
        private Boolean CargarCliente()
        {
            try
            {
                DataTable dtbCliente = SELRAZO.ReglasNegocio.clsClientes.Seleccionar(this.txtIdCliente.Text);
                // Unknown id: "No" clears the box and returns false. "Yes" opens the customer
                // master modally and calls this method again; if the customer is still missing,
                // the same question repeats.
                if (dtbCliente.Rows.Count == 0)
                {
                    this.txtNombreCliente.Text = "";
                    if (MessageBox.Show(string.Format("El documento {0} no existe, ¿desea crear el cliente?", this.txtIdCliente.Text.Trim()), this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    {
                        this.txtIdCliente.Text = "";
                        this.txtIdCliente.Focus();
                        return false;
                    }
                    else
                    {
                        drarolorMaestroClientes cliente = new drarolorMaestroClientes(this.txtIdCliente.Text);
                        cliente.ShowDialog();
                        // The recursive call loads the debt and invoice list and its result is
                        // returned.
                        return this.CargarCliente();
                    }
                }
                else
                {
                    // Estado is read as text and converted, so a value other than "True" or
                    // "False" raises an exception, which ends in the catch and returns false.
                    if (!Convert.ToBoolean(dtbCliente.Rows[0]["Estado"].ToString()))
                    {
                        MessageBox.Show(string.Format("El cliente {0} se encuentra inactivo!", dtbCliente.Rows[0]["Nombres"].ToString()), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        this.txtIdCliente.Focus();
                        this.txtIdCliente.SelectAll();
                        return false;
                    }
                    this.txtNombreCliente.Text = dtbCliente.Rows[0]["Nombres"].ToString();
                }
                
                List<string> listClientes = new List<string>();
                // The lookup only lists the customer's pending invoices, and choosing one through
                // it triggers cmbFacturasCliente_EditValueChanged.
                cmbFacturasCliente = new AccRepositoryItemLookUpEdit(SELRAZO.ReglasNegocio.clsRecibos.SeleccionarFacturasPendientesCliente(this.txtIdCliente.Text), "Factura", listClientes);
                cmbFacturasCliente.ValueMember = "Factura";
                cmbFacturasCliente.DisplayMember = "Factura";
                cmbFacturasCliente.EditValueChanged += new EventHandler(cmbFacturasCliente_EditValueChanged);

                this.vwDetalle.Columns["Factura"].ColumnEdit = cmbFacturasCliente;

                // txtdebe receives the customer's total balance. Totalizar subtracts the receipt
                // total from it, and txtabono_KeyDown uses it as the ceiling for a lump-sum
                // payment.
                this.txtdebe.EditValue = SELRAZO.ReglasNegocio.clsClientes.Saldo(this.txtIdCliente.Text);

      
                 // Per-invoice balances come from SaldoFacturas, and the user types amounts into
                 // the Abona column.
                 this.grdFacturas.DataSource = SELRAZO.ReglasNegocio.clsClientes.SaldoFacturas(this.txtIdCliente.Text);
                               

                return true;
            }
            catch (Exception ex)
            {
                frmErrores frmErrores = new frmErrores(ex);
                frmErrores.BringToFront();
                frmErrores.ShowDialog(this);
                frmErrores.Dispose();
                return false;
            }            
        }

        /// <summary>
        /// Runs when an invoice is picked in the detail grid's Factura lookup. It writes the
        /// invoice's balance into the focused detail row as a positive amount and sets its nature
        /// from the sign.
        /// </summary>
        private void cmbFacturasCliente_EditValueChanged(object sender, EventArgs e)
        {
            LookUpEdit cmbFacturasCliente = (LookUpEdit)sender;
            // A cleared selection leaves the row unchanged.
            if (cmbFacturasCliente.EditValue == null)
                return;

            // The balance comes back as an object and is parsed through its text. Example: -50000
            // gives Valor 50000 and Naturaleza "D", so Totalizar subtracts it; 80000 gives Valor
            // 80000 with "C", which is added.
            decimal saldo = decimal.Parse(SELRAZO.ReglasNegocio.clsRecibos.SeleccionarSaldoFactura(this.txtIdCliente.Text, cmbFacturasCliente.EditValue.ToString()).ToString());
            DataRow drFactura = this.vwDetalle.GetDataRow(this.vwDetalle.FocusedRowHandle);
            drFactura["Valor"] = Math.Abs(saldo);

            if (saldo < 0)
                drFactura["Naturaleza"] = "D";
            else
                drFactura["Naturaleza"] = "C";
        }

        /// <summary>
        /// Fills the focused detail row from a product reference: description, quantity 1, sale
        /// price, IVA and discount. The row's table must contain IdReferencia, Cantidad, IVA and
        /// Descuento.
        /// </summary>
        private void CargarInfoFactura()
        {
            try
            {
                // The pending editor is posted first, so the reference the user just typed is in
                // the row.
                this.vwDetalle.PostEditor();
                DataRow dr = this.vwDetalle.GetDataRow(this.vwDetalle.FocusedRowHandle);
                if (dr == null)
                    return;

                DataTable listado = SELRAZO.ReglasNegocio.clsReferencias.SeleccionarFacturacion(dr["IdReferencia"].ToString());

                // An unknown reference only shows a message; the row keeps its previous values.
                if (listado.Rows.Count == 0)
                {
                    MessageBox.Show("La referencia ingresada no existe, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                dr["Descripcion"] = listado.Rows[0]["Referencia"].ToString();
                dr["Cantidad"] = 1;
                dr["Valor"] = listado.Rows[0]["PrecioVenta"].ToString();
                dr["IVA"] = listado.Rows[0]["IVA"].ToString();
                dr["Descuento"] = listado.Rows[0]["Descuento"].ToString();                
            }
            catch (Exception ex)
            {
                frmErrores frmErrores = new frmErrores(ex);
                frmErrores.ShowDialog(this);
                frmErrores.Dispose();
            }
        
        }

        #region Eventos generados por el diseñador
        #region LLamadas a métodos

        /// 
        /// Limpia aspectos visibles de pantalla (LIMPIAR) 
        /// 
        private void bbNuevo_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Starts a new receipt once the permission checks pass, then clears the header and
            // rebinds both grids empty.
            try
            {
                // Permissions are looked up by this form's Tag and the logged-in user; no row at
                // all refuses outright.
                DataTable dtbPermisos = SELRAZO.ReglasNegocio.clsSeguridad.ValidarPermisos(this.Tag.ToString(), drarolorLogin.IdUsuario);
                if (dtbPermisos.Rows.Count == 0)
                {
                    MessageBox.Show("El administrador no le ha otorgado permisos para crear documentos.", "Permiso Inválido", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                // Group "1" skips the per-action check. Other groups need the Nuevo column to be
                // anything other than "False" or empty.
                if (dtbPermisos.Rows[0]["IdGrupo"].ToString() != "1")
                {
                    switch (dtbPermisos.Rows[0]["Nuevo"].ToString())
                    {
                        case "False":
                        case "":
                        MessageBox.Show("El administrador no le ha otorgado permisos para crear documentos.", "Permiso Inválido", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        // When the user lacks the right, someone else may log in. The action
                        // continues only if those credentials are valid and belong to group "1";
                        // closing the login with a blank user or password silently aborts.
                        drarolorLogin2 login = new drarolorLogin2();
                        login.ShowDialog();
                        if (login.IdUsuario.Trim() == "")
                            return;
                        if (login.ClaveUsuario.Trim() == "")
                            return;

                        DataTable dtbSeguridad = SELRAZO.ReglasNegocio.clsSeguridad.ValidarUsuario(login.IdUsuario.Trim(), login.ClaveUsuario.Trim());
                        if (dtbSeguridad.Rows.Count == 0)
                        {
                            MessageBox.Show("Usuario o contraseña incorrectas, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            return;
                        }

                        if (dtbSeguridad.Rows[0]["Grupo"].ToString() != "1")
                        {
                            MessageBox.Show("El Usuario no tiene suficientes permisos para este proceso, debe ser un usuario administrador, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            return;
                        }
                        // Any Nuevo value other than "False" or "" falls through the switch and
                        // continues.
                        break;
                    }
                }
                // Edit mode comes first and clearing second, so LimpiarControles also resets
                // fields that were just enabled.
                this.BloquearControles(false);
                this.BloqueaMenu(true);
                this.LimpiarControles();
                this.txtIdCliente.Enabled = true;
                this.txtIdCliente.Focus();

                // Both grids go back to the placeholder bindings, which drops the previous
                // receipt's rows and the previous customer's invoices.
                this.grdDetalle.DataSource = SELRAZO.ReglasNegocio.clsRecibos.SeleccionarDetalle("**NINGUNO**");
                this.grdFacturas.DataSource = SELRAZO.ReglasNegocio.clsClientes.SaldoFacturas("****NINGUNO****");
            }
            catch (Exception ex)
            {
                frmErrores frmErrores = new frmErrores(ex);
                frmErrores.BringToFront();
                frmErrores.ShowDialog(this);
                frmErrores.Dispose();
            }
        }

        /// <summary>
        /// The pending edit is committed and the total refreshed before saving, because
        /// GuardarRecibo reads the bound table and Totalizar decides whether the payment dialog
        /// opens. The form closes only when the save succeeded and the menu left editing mode.
        /// </summary>
        private void bbGuardar_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.vwDetalle.PostEditor();
            this.vwDetalle.UpdateCurrentRow();
            // Totalizar's return value is ignored here; its effect is refreshing txtTotalFactura
            // and txtSaldoPendiente before GuardarRecibo recomputes the total itself.
            this.Totalizar();
            this.GuardarRecibo();
            if (!this.bbGuardar.Enabled)
                this.Close();
        }

        /// <summary>
        /// Validates, picks the payment path, persists through clsRecibos.Guardar, and on success
        /// reloads, locks, returns to browse mode and prints. Any early return leaves the form in
        /// edit mode with Save still enabled.
        /// </summary>
        private void GuardarRecibo()
        {
            // Reads the detail table bound to the grid, so rows built by hacerabonosfacturas,
            // hacerabonosfacturas2 or txtAbonaFactura_KeyDown are what gets saved.
            DataTable dtbDetalle = (DataTable)this.grdDetalle.DataSource;

            try
            {
                // The customer id is checked against the database, not just for non-empty text.
                if(!SELRAZO.ReglasNegocio.clsClientes.ExisteCliente(this.txtIdCliente.Text.Trim()))
                {
                    MessageBox.Show("Debe ingresar el documento del cliente.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    this.txtIdCliente.Focus();
                    return;
                }
                if (dtbDetalle.Rows.Count == 0)
                {
                    MessageBox.Show("Para guardar el documento debe insertar al menos un registro en el detalle.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;                    
                }

                String Mensaje = "";
                String txtidcentrocosto = "";

                // The cost center combo is hidden, so this is usually left as an empty string.
                if(this.cmbCentroCosto.SelectedValue != null)
                    txtidcentrocosto = this.cmbCentroCosto.SelectedValue.ToString();

                // Only a live receipt with a positive total opens the payment dialog. Example:
                // detail rows C 30000 and C 20000 total 50000, so drarolorFormasPagoPosBar is
                // shown for 50000; a total of zero or less saves with no payment methods.
                if(!chkAnulado.Checked)
                {
                    if (this.Totalizar() > decimal.Zero)
                    {
                        drarolorFormasPagoPosBar formapago = new drarolorFormasPagoPosBar(this.txtNumero.Text, "R", this.Totalizar(), this.txtIdCliente.Text);
                        formapago.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
                        formapago.ShowDialog();
                        // A null FormasPago is treated as a cancelled dialog, and nothing is
                        // saved.
                        if (formapago.FormasPago == null)
                            return;
                        Mensaje = SELRAZO.ReglasNegocio.clsRecibos.Guardar(
                            this.IdConsecutivo, this.txtNumero.Text, this.chkAnulado.Checked, this.txtIdCliente.Text, txtidcentrocosto,
                            this.txtObservaciones.Text, dtbDetalle, formapago.FormasPago, this.IdCaja, this.dtmFecha.DateTime, this.IdUsuario);
                    }
                    else
                        Mensaje = SELRAZO.ReglasNegocio.clsRecibos.Guardar(
                            this.IdConsecutivo, this.txtNumero.Text, this.chkAnulado.Checked, this.txtIdCliente.Text, txtidcentrocosto,
                            this.txtObservaciones.Text, dtbDetalle, null, this.IdCaja, this.dtmFecha.DateTime, this.IdUsuario);
                

                }
                else
                        Mensaje = SELRAZO.ReglasNegocio.clsRecibos.Guardar(
                            this.IdConsecutivo, this.txtNumero.Text, this.chkAnulado.Checked, this.txtIdCliente.Text, txtidcentrocosto,
                            this.txtObservaciones.Text, dtbDetalle, null, this.IdCaja, this.dtmFecha.DateTime, this.IdUsuario);
                    
                // Guardar returns the receipt number on success; an empty string means nothing was
                // stored and the form stays in edit mode.
                if (Mensaje == "")
                {
                    return;
                }
                else
                {
                    this.txtNumero.Text = Mensaje;
                }

                // Reloading from the database replaces the in-memory rows with what was stored and
                // runs ValidarPermisos for the receipt date.
                this.CargarRecibo(this.txtNumero.Text);
                this.vwDetalle.HideEditor();
                this.BloquearControles(true);
                this.BloqueaMenu(false);
                // Printing follows every successful save, including the save made when voiding.
                this.ImprimirRecibo(this.txtNumero.Text);
            }
            catch (Exception ex)
            {
                frmErrores frmErrores = new frmErrores(ex);
                frmErrores.BringToFront();
                frmErrores.ShowDialog(this);
                frmErrores.Dispose();
            }             
            finally
            {
                dtbDetalle.Dispose();
            }
        }

        /// <summary>
        /// Enables Edit and Void for a receipt dated in the current calendar month. For older
        /// receipts they are disabled only when the user's permission row has
        /// modificadocmesanteriores equal to "False", or there is no permission row; otherwise
        /// the buttons keep whatever state they had.
        /// </summary>
        private void ValidarPermisos(DateTime fechadocumento)
        {
            // Month and year are compared with the local clock. A receipt from the last day of the
            // previous month counts as older the very next day.
            if (fechadocumento.Year == DateTime.Now.Year && fechadocumento.Month == DateTime.Now.Month)
            {
                this.bbEditar.Enabled = true;
                this.bbAnular.Enabled = true;

            }
            else
            {
                DataTable dtbPermisos = SELRAZO.ReglasNegocio.clsSeguridad.ValidarPermisos(this.Tag.ToString(), drarolorLogin.IdUsuario);
                // A user with no permission row for this form counts as "False".
                string permiso = dtbPermisos.Rows.Count > 0 ? dtbPermisos.Rows[0]["modificadocmesanteriores"].ToString() : "False";
                if(permiso == "False")
                {
                    this.bbEditar.Enabled = false;
                    this.bbAnular.Enabled = false;

                }
            }
        }
        /// <summary>
        /// Loads a receipt header and detail by number into the form without changing the menu
        /// mode. A number with no header returns early and leaves every field as it was.
        /// </summary>
        private void CargarRecibo(String Numero)
        {
            // Both queries run before the try, so only failures after them reach the error dialog.
            DataTable recibos = SELRAZO.ReglasNegocio.clsRecibos.Seleccionar(Numero);
            DataTable detalle = SELRAZO.ReglasNegocio.clsRecibos.SeleccionarDetalle(Numero);
            

            try
            {
                if (recibos.Rows.Count == 0)
                    return;
                
                // The detail grid is rebound to the stored rows, replacing any unsaved ones.
                this.grdDetalle.DataSource = detalle;

                this.txtNumero.Text = recibos.Rows[0]["Numero"].ToString();
                this.txtIdCliente.Text = recibos.Rows[0]["Nit"].ToString();
                this.cmbCentroCosto.SelectedValue = recibos.Rows[0]["IdCentroCosto"].ToString();
                this.dtmFecha.Text = recibos.Rows[0]["Fecha"].ToString();
                this.dtmFechaCreacion.Text = recibos.Rows[0]["FechaCreacion"].ToString();
                this.txtObservaciones.Text = recibos.Rows[0]["Observaciones"].ToString();

                // Anulado is parsed from its text form, so it must read "True" or "False".
                this.chkAnulado.Checked = bool.Parse(recibos.Rows[0]["Anulado"].ToString());

                List<string> listFacturas = new List<string>();
                // Unlike CargarCliente, this lookup lists all of the customer's invoices from
                // SeleccionarFacturasCliente, not just pending ones.
                cmbFacturasCliente = new AccRepositoryItemLookUpEdit(SELRAZO.ReglasNegocio.clsRecibos.SeleccionarFacturasCliente(this.txtIdCliente.Text), "Factura", listFacturas);
                cmbFacturasCliente.ValueMember = "Factura";
                cmbFacturasCliente.DisplayMember = "Factura";
                cmbFacturasCliente.EditValueChanged += new EventHandler(cmbFacturasCliente_EditValueChanged);
                this.vwDetalle.Columns["Factura"].ColumnEdit = cmbFacturasCliente;


                // Only the name is refreshed. txtdebe keeps whatever it held before, and Totalizar
                // subtracts this receipt's total from that value to fill the pending balance box.
                this.CargarNombreCliente();

                this.Totalizar();
                // Edit and Void availability depends on the receipt's date, not on today's.
                this.ValidarPermisos(this.dtmFecha.DateTime);
            }
            catch (Exception ex)
            {
                frmErrores frmErrores = new frmErrores(ex);
                frmErrores.ShowDialog(this);
                frmErrores.Dispose();
            }
            finally
            {
                recibos.Dispose();
                detalle.Dispose();

            }
        }

        /// <summary>
        /// Looks up the current customer id and shows its name; an unknown id leaves the previous
        /// name in place.
        /// </summary>
        private void CargarNombreCliente()
        {            
            DataTable dtbCliente = SELRAZO.ReglasNegocio.clsClientes.Seleccionar(this.txtIdCliente.Text);
            try
            {
                if(dtbCliente.Rows.Count > 0)
                    this.txtNombreCliente.Text = dtbCliente.Rows[0]["Nombres"].ToString();
            }
            catch (Exception ex)
            {
                frmErrores frmErrores = new frmErrores(ex);
                frmErrores.ShowDialog(this);
                frmErrores.Dispose();
            }
            finally
            {
                dtbCliente.Dispose();
            }



        }

        /// 
        /// Edita un registro (Editar)
        /// 
        private void bbEditar_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            DataTable dtbPermisos = SELRAZO.ReglasNegocio.clsSeguridad.ValidarPermisos(this.Tag.ToString(), drarolorLogin.IdUsuario);
            try
            {
                dtbPermisos = SELRAZO.ReglasNegocio.clsSeguridad.ValidarPermisos(this.Tag.ToString(), drarolorLogin.IdUsuario);
                if (dtbPermisos.Rows.Count == 0)
                {
                    MessageBox.Show("El administrador no le ha otorgado permisos para editar este documento.", "Permiso Inválido", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                // Same rule as for new receipts, using the Editar column: group "1" passes,
                // "False" or empty needs an administrator's login, and anything else passes.
                if (dtbPermisos.Rows[0]["IdGrupo"].ToString() != "1")
                {
                    switch (dtbPermisos.Rows[0]["Editar"].ToString())
                    {
                        case "False":
                        case "":
                        MessageBox.Show("El administrador no le ha otorgado permisos para editar este documento.", "Permiso Inválido", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        drarolorLogin2 login = new drarolorLogin2();
                        login.ShowDialog();
                        if (login.IdUsuario.Trim() == "")
                            return;

                        if (login.ClaveUsuario.Trim() == "")
                            return;

                        DataTable dtbSeguridad = SELRAZO.ReglasNegocio.clsSeguridad.ValidarUsuario(login.IdUsuario, login.ClaveUsuario);
                        if (dtbSeguridad.Rows.Count == 0)
                        {
                            MessageBox.Show("Usuario o contraseña incorrectas, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            return;
                        }

                        if (dtbSeguridad.Rows[0]["Grupo"].ToString() != "1")
                        {
                            MessageBox.Show("El Usuario no tiene suficientes permisos para este proceso, debe ser un usuario administrador, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            return;
                        }
                        break;
                    }
                }

                // Editing needs a loaded receipt number, and a voided receipt cannot be edited.
                if (this.txtNumero.Text.Trim() == "")
                {
                    MessageBox.Show("Debe seleccionar primero una recibo para editarlo!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;                    
                }

                if (this.chkAnulado.Checked)
                {
                    MessageBox.Show("No se puede editar una recibo anulado", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;                    
                }

                // Switches to edit mode; the customer box ends up enabled by
                // BloquearControles(false).
                this.txtIdCliente.Enabled = false;
                this.BloquearControles(false);
                this.BloqueaMenu(true);


            }
            catch (Exception ex)
            {
                frmErrores frmErrores = new frmErrores(ex);
                frmErrores.ShowDialog(this);
                frmErrores.Dispose();
            }
            finally
            {
                dtbPermisos.Dispose();

            }
        }

        /// 
        /// Cancelar evento
        /// 
        private void bbCancelar_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Asks the database whether the number on screen exists, to tell an unsaved new
            // receipt from a stored one.
            DataTable data = SELRAZO.ReglasNegocio.clsRecibos.Seleccionar(this.txtNumero.Text);
            try
            {
                if (data.Rows.Count == 0)
                {
                    // A placeholder number is passed; when CargarRecibo finds no header it returns
                    // without changes, so LimpiarControles does the actual clearing before the
                    // form locks.
                    this.CargarRecibo("*NINGUNO*");
                    this.LimpiarControles();
                    this.BloquearControles(true);
                    this.BloqueaMenu(false);
                }
                else
                {
                    // A stored receipt is reloaded, which discards any edits made since Editar.
                    this.CargarRecibo(this.txtNumero.Text);
                    this.BloquearControles(true);
                    this.BloqueaMenu(false);
                }
            }
            catch (Exception ex)
            {
                frmErrores frmErrores = new frmErrores(ex);
                frmErrores.ShowDialog(this);
                frmErrores.Dispose();
            }
            finally
            {
                data.Dispose();
            }
        }

        #endregion

        /// 
        /// Ir al primer registro
        /// 
        private void bbPrimero_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Fetches the series' first receipt. int.Parse runs before the try, so IdConsecutivo
            // must hold a numeric id.
            DataTable data = SELRAZO.ReglasNegocio.clsRecibos.SeleccionarPrimerRegistroConsecutivo(int.Parse(this.IdConsecutivo));
            try
            {
                // An empty result leaves the current receipt on screen.
                if (data.Rows.Count == 0)
                    return;

                this.txtNumero.Text = data.Rows[0]["Numero"].ToString();
                this.CargarRecibo(this.txtNumero.Text);
            }
            catch (Exception ex)
            {
                frmErrores frmErrores = new frmErrores(ex);
                frmErrores.ShowDialog(this);
                frmErrores.Dispose();
            }
            finally
            {
                data.Dispose();
            }
        }
        /// 
        /// Ir al registro anterior
        /// 
        private void bbAnterior_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // The previous receipt is found relative to the number in txtNumero within the same
            // series; at the start of the series the query returns nothing and the screen stays
            // put.
            DataTable data = SELRAZO.ReglasNegocio.clsRecibos.SeleccionarAnteriorRegistroConsecutivo(this.txtNumero.Text, int.Parse(this.IdConsecutivo));
            try
            {
                if (data.Rows.Count == 0)
                    return;

                this.txtNumero.Text = data.Rows[0]["Numero"].ToString();
                this.CargarRecibo(this.txtNumero.Text);
            }
            catch (Exception ex)
            {
                frmErrores frmErrores = new frmErrores(ex);
                frmErrores.ShowDialog(this);
                frmErrores.Dispose();
            }
            finally
            {
                data.Dispose();
            }
        }
        /// 
        /// Ir al registro siguiente
        /// 
        private void bbSiguiente_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // The next receipt is found relative to txtNumero; past the last one the query returns
            // nothing and nothing changes.
            DataTable data = SELRAZO.ReglasNegocio.clsRecibos.SeleccionarSiguienteRegistroConsecutivo(this.txtNumero.Text, int.Parse(this.IdConsecutivo));
            try
            {
                if (data.Rows.Count == 0)
                    return;

                this.txtNumero.Text = data.Rows[0]["Numero"].ToString();
                this.CargarRecibo(this.txtNumero.Text);
            }
            catch (Exception ex)
            {
                frmErrores frmErrores = new frmErrores(ex);
                frmErrores.ShowDialog(this);
                frmErrores.Dispose();
            }
            finally
            {
                data.Dispose();
            }
        }
        /// 
        /// Ir al último registro
        /// 
        private void bbUltimo_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Jumps to the series' last receipt; an empty series leaves the form unchanged.
            DataTable data = SELRAZO.ReglasNegocio.clsRecibos.SeleccionarUltimoRegistroConsecutivo(int.Parse(this.IdConsecutivo));
            try
            {
                if (data.Rows.Count == 0)
                    return;

                this.txtNumero.Text = data.Rows[0]["Numero"].ToString();
                this.CargarRecibo(this.txtNumero.Text);
            }
            catch (Exception ex)
            {
                frmErrores frmErrores = new frmErrores(ex);
                frmErrores.ShowDialog(this);
                frmErrores.Dispose();
            }
            finally
            {
                data.Dispose();
            }
        }
        /// 
        /// Anula un recibo
        /// 
        private void bbAnular_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Voids the receipt on screen. Permission uses the Anular column with the same
            // administrator fallback, then confirmation and a mandatory reason are required before
            // saving.
            DataTable dtbPermisos = SELRAZO.ReglasNegocio.clsSeguridad.ValidarPermisos(this.Tag.ToString(), drarolorLogin.IdUsuario);
            try
            {
                if (dtbPermisos.Rows.Count == 0)
                {
                    MessageBox.Show("El administrador no le ha otorgado permisos para anular este documento.", "Permiso Inválido", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                if (dtbPermisos.Rows[0]["IdGrupo"].ToString() != "1")
                {
                    switch (dtbPermisos.Rows[0]["Anular"].ToString())
                    {
                        case "False":
                        case "":
                        MessageBox.Show("El administrador no le ha otorgado permisos para anular este documento.", "Permiso Inválido", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        drarolorLogin2 login = new drarolorLogin2();
                        login.ShowDialog();
                        if (login.IdUsuario == "")
                            return;

                        if (login.ClaveUsuario == "")
                            return;

                        DataTable dtbSeguridad = SELRAZO.ReglasNegocio.clsSeguridad.ValidarUsuario(login.IdUsuario, login.ClaveUsuario);
                        if (dtbSeguridad.Rows.Count == 0)
                        {
                            MessageBox.Show("Usuario o contraseña incorrectas, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            return;
                        }

                        if (dtbSeguridad.Rows[0]["Grupo"].ToString() != "1")
                        {
                            MessageBox.Show("El Usuario no tiene suficientes permisos para este proceso, debe ser un usuario administrador, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            return;
                        }
                        break;
                    }
                }

                // Voiding twice is refused before any question is asked.
                if (this.chkAnulado.Checked)
                {
                    MessageBox.Show("El recibo de caja ya se encuentra anulado!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                if (MessageBox.Show(string.Format("¿Desea anular el recibo de caja {0} ?", this.txtNumero.Text), this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    return;

                drarolorInputBox Motivo = new drarolorInputBox(this.Text, "Ingrese el motivo por el cual desea anular el documento");
                Motivo.ShowDialog();
                // A closed or empty reason box cancels the void.
                if (Motivo.Valor == null || Motivo.Valor == "")
                    return;
                // The reason is appended straight after the existing notes with no separator:
                // notes "Pago" plus reason "Error" become "PagoError".
                this.txtObservaciones.Text += Motivo.Valor.ToString();
                // Checking Anulado first makes GuardarRecibo take its voided path, which saves
                // without opening the payment dialog. GuardarRecibo already reloads on success,
                // and the receipt is loaded once more here.
                this.chkAnulado.Checked = true;
                this.GuardarRecibo();
                this.CargarRecibo(this.txtNumero.Text);
            }
            catch (Exception ex)
            {
                frmErrores frmErrores = new frmErrores(ex);
                frmErrores.ShowDialog(this);
                frmErrores.Dispose();
            }
            finally
            {
                dtbPermisos.Dispose();

            }
        }

        #region Eventos controles

        /// <summary>
        /// Enter in the customer box loads the customer. An empty box opens a customer search
        /// first.
        /// </summary>
        private void txtIdCliente_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                Keys pulsada = e.KeyData;
                switch (pulsada)
                {
                    case Keys.Return:
                        if (this.txtIdCliente.Text.Trim() == "")
                        {
                            // The search dialog returns the selected row, or null when closed
                            // without choosing; null clears the box and stops.
                            drarolorBusqueda busquedaclientes = new drarolorBusqueda("clientes", "Recibos de caja: Búsqueda de clientes");
                            busquedaclientes.ShowDialog();
                            DataRow drReferenciaSeleccionada = busquedaclientes.drRegistroSeleccionado;
                            if (drReferenciaSeleccionada == null)
                            {
                                this.txtIdCliente.Text = "";
                                this.txtIdCliente.Focus();
                                return;
                            }
                            this.txtIdCliente.Text = drReferenciaSeleccionada["IdCliente"].ToString();
                            this.txtNombreCliente.Text = drReferenciaSeleccionada["Nombres"].ToString();
                            this.cmbCentroCosto.Focus();
                            this.cmbCentroCosto.SelectAll();
                            // A customer chosen in the search is loaded here and then loaded again
                            // by the shared call below, so the debt and invoice grid are fetched
                            // twice.
                            this.CargarCliente();
                        }

                        // Success keeps focus on the id box with its text selected. Failure blanks
                        // the name but puts the typed id back, since the "No" path of
                        // CargarCliente may have cleared it.
                        if (this.CargarCliente())
                        {
                            this.txtIdCliente.Focus();
                            this.txtIdCliente.SelectAll();
                        }
                        else
                        {
                            string cliente = this.txtIdCliente.Text;
                            this.txtNombreCliente.Text = "";
                            this.txtIdCliente.Text = cliente;
                        }
                        // Whatever detail rows existed are dropped, so rows for a previous
                        // customer never mix with the new one.
                        grdDetalle.DataSource = SELRAZO.ReglasNegocio.clsRecibos.SeleccionarDetalle("**NINGUNO**");
                        break;
                }
            }
            catch (Exception ex)
            {
                frmErrores frmErrores = new frmErrores(ex);
                frmErrores.BringToFront();
                frmErrores.ShowDialog(this);
                frmErrores.Dispose();
            }
        }

        /// <summary>
        /// Checks a newly chosen or typed Factura value against the customer's receivables. Any
        /// other column change only recomputes the total.
        /// </summary>
        private void vwDetalle_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            switch (e.Column.Name.ToLower())
            {
                case "colfactura":
                    // Empty values and values containing "NUEVO ANTICIPO" return before the
                    // existence check and before Totalizar.
                    if (e.Value == null || e.Value.ToString().IndexOf("NUEVO ANTICIPO") >= 0)
                        return;

                    // An invoice missing from receivables shows a message and returns. The value
                    // stays in the cell and the total is not refreshed.
                    if (!SELRAZO.ReglasNegocio.clsRecibos.ExisteFacturaEnCxC(this.txtIdCliente.Text.Trim(), e.Value.ToString()))
                    {
                        MessageBox.Show("El documento ingresado no existe.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    }
                    break;
            }
            this.Totalizar();
        }

        /// <summary>
        /// Sums the non-voided detail rows in grid order and returns the receipt total. It also
        /// writes the total and the customer's remaining balance (txtdebe minus total) to the
        /// header.
        /// </summary>
        private decimal Totalizar()
        {
            try
            {
                // The pending cell edit is posted first, so a value being typed counts.
                this.vwDetalle.PostEditor();
                decimal Total = new decimal();
                decimal debitos = new decimal();
                decimal creditos = new decimal();
                for (int i = 0; i < this.vwDetalle.DataRowCount; i++)
                {
                    DataRow dr = this.vwDetalle.GetDataRow(this.vwDetalle.GetRowHandle(i));
                    if (dr == null)
                    {
                        // The loop stops at the first row handle with no data row.
                        break;
                    }
                    // Blank Anulado and Valor cells are written back into the row as false and
                    // "0", so parsing below cannot fail on them.
                    if (dr["Anulado"].ToString() == "")
                        dr["Anulado"] = false;
                    if (Convert.ToBoolean(dr["Anulado"]))
                        continue;
                    if (dr["Valor"].ToString() == "")
                        dr["Valor"] = "0";

                    // Rows marked "C" add and every other nature subtracts. Example: C 100000, C
                    // 50000 and D 20000 total 130000; with txtdebe at 200000, the pending balance
                    // shows 70000.
                    if (dr["Naturaleza"].ToString() == "C")
                        debitos += decimal.Parse(dr["Valor"].ToString());
                    else
                        creditos += decimal.Parse(dr["Valor"].ToString());
                }
                Total = debitos - creditos;
                this.txtTotalFactura.EditValue = Total;
                this.txtSaldoPendiente.Text = (decimal.Parse(this.txtdebe.EditValue.ToString()) - Total).ToString();

                return Total;
            }
            catch (Exception ex)
            {
                frmErrores frmErrores = new frmErrores(ex);
                frmErrores.BringToFront();
                frmErrores.ShowDialog(this);
                frmErrores.Dispose();
                // On error the dialog is shown and zero is returned.
                return decimal.Zero;
            }
        }

        /// <summary>
        /// Refreshes the totals whenever the focused detail row changes.
        /// </summary>
        private void vwDetalle_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            this.Totalizar();
        }

        /// <summary>
        /// Stops in-cell editing of detail rows that are voided.
        /// </summary>
        private void vwDetalle_ShowingEditor(object sender, System.ComponentModel.CancelEventArgs e)
        {
            DevExpress.XtraGrid.Views.Grid.GridView view = sender as DevExpress.XtraGrid.Views.Grid.GridView;

            if (view.FocusedRowHandle < 0)
                return;

            // Rows with an empty ID skip the check. Rows built in this form get an ID of an
            // underscore followed by the first 24 hex digits of a new GUID, so they are checked
            // too.
            string ID = view.GetRowCellValue(view.FocusedRowHandle, "ID").ToString();
            if (ID == "")
                return;

            bool anulado = Convert.ToBoolean(view.GetRowCellValue(view.FocusedRowHandle, "Anulado"));

            if (anulado) e.Cancel = true;
        }

        /// 
        /// Imprimir recibos
        /// 
        private void bbImprimir_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.ImprimirRecibo(this.txtNumero.Text);
        }

        /// <summary>
        /// Prints a receipt by number. The user's configured printer, when there is one, is set on
        /// a temporary PrintDocument, and that document is disposed at the end.
        /// </summary>
        private void ImprimirRecibo(String Numero)
        {
            PrintDocument printDocument = new PrintDocument();
            try
            {
                string impresora = clsUsuario.nombreimpresora(drarolorLogin.IdUsuario);

                if (!string.IsNullOrEmpty(impresora))
                    printDocument.PrinterSettings.PrinterName = impresora;

                // The brand is looked up for whichever printer name PrinterSettings now holds: the
                // configured one or the system default.
                string marcaimp = clsImpresoras.MarcaImpresora(printDocument.PrinterSettings.PrinterName);

                string marcai = marcaimp.ToLower();


                // ImprimirRecibos is constructed with the receipt number alone; the form calls
                // nothing else on it.
                SELRAZO.ReglasNegocio.ImprimirRecibos irecibo = new SELRAZO.ReglasNegocio.ImprimirRecibos(Numero);

            }
            catch(Exception ex)
            {
                frmErrores frmErrores = new frmErrores(ex);
                frmErrores.BringToFront();
                frmErrores.ShowDialog(this);
                frmErrores.Dispose();
            }
            finally
            {
                printDocument.Dispose();
            }

        }

        /// <summary>
        /// Requeries the search grid on the server instead of filtering locally. It builds a LIKE
        /// condition from the focused column and the focused cell value, doubling single quotes;
        /// for example, column Nit with value AB'C gives "Nit like '%AB''C%'", restricted to the
        /// current series.
        /// </summary>
        private void vwbusqueda_ColumnFilterChanged(object sender, EventArgs e)
        {
            string filtro = vwbusqueda.FocusedColumn + " like '%" + Convert.ToString(vwbusqueda.FocusedValue).Replace("'", "''") + "%'";
            this.grdbusqueda.DataSource = SELRAZO.ReglasNegocio.clsRecibos.SeleccionarFiltradoConsecutivo(filtro, int.Parse(this.IdConsecutivo));
            vwbusqueda.RefreshData();

        }

        /// <summary>
        /// Double-clicking a search row loads that receipt; the menu mode does not change.
        /// </summary>
        private void vwbusqueda_DoubleClick(object sender, EventArgs e)
        {
            DataRow dr = this.vwbusqueda.GetDataRow(this.vwbusqueda.FocusedRowHandle);
            if (dr == null)
                return;
            this.CargarRecibo(dr["Numero"].ToString());
        }

        #endregion

        /// <summary>
        /// Committing a series switches the form from its locked start state to browse mode for
        /// that series.
        /// </summary>
        private void cmbConsecutivo_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // A typed text that matches no list item leaves SelectedValue null, so the series id
            // is cleared and the choice is asked for again.
            if (this.cmbConsecutivo.SelectedValue == null)
            {
                MessageBox.Show("Debe seleccionar un consecutivo válido de la lista!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                this.IdConsecutivo = "";
                this.cmbConsecutivo.Focus();
            }
            else
            {
                this.ribbon.Enabled = true;
                this.BloqueaMenu(false);
                this.BloquearControles(true);
                this.IdConsecutivo = this.cmbConsecutivo.SelectedValue.ToString();
                // Once a series is accepted the combo is disabled, and nothing in this form
                // enables it again.
                this.cmbConsecutivo.Enabled = false;
                this.grdbusqueda.Enabled = true;
                // The search popup is filled with that series' receipts, and its column widths are
                // set.
                this.grdbusqueda.DataSource = SELRAZO.ReglasNegocio.clsRecibos.SeleccionarFiltrado(this.IdConsecutivo);
                this.ConfiguraAnchoColumnasGridBusqueda();
            }

        }

        /// <summary>
        /// Delete removes the focused detail row after confirmation and recomputes the total.
        /// </summary>
        private void vwDetalle_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {

                if (e.KeyCode == Keys.Delete)
                {
                    //eliminar
                    this.vwDetalle.UpdateCurrentRow();
                    DataRow dr = this.vwDetalle.GetDataRow(this.vwDetalle.FocusedRowHandle);

                    if (dr == null)
                        return;


                    if (MessageBox.Show(string.Format("¿Esta seguro de eliminar el registro {0} del gasto ?", dr["Factura"].ToString()), this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                        return;
                    DataTable dtb = this.grdDetalle.DataSource as DataTable;
                    dtb.Rows.Remove(dr);
                    // AcceptChanges runs right after the removal and commits the row states of the
                    // whole table.
                    dtb.AcceptChanges();
                    this.Totalizar();
                }
            }
            catch (Exception ex)
            {
                frmErrores frmErrores = new frmErrores(ex);
                frmErrores.BringToFront();
                frmErrores.ShowDialog(this);
                frmErrores.Dispose();
            }
        }


        /// <summary>
        /// A detail row cannot be left with a blank Valor or Naturaleza. A valid row sends focus to
        /// the first visible column and refreshes the totals.
        /// </summary>
        private void vwDetalle_ValidateRow(object sender, DevExpress.XtraGrid.Views.Base.ValidateRowEventArgs e)
        {
            DataRowView drv = (DataRowView)e.Row as DataRowView;
            try
            {
                if (drv == null)
                    return;

                e.ErrorText = "";
                // A DataRow field reads DBNull rather than null when empty, so the text comparison
                // inside is what catches blanks.
                if (drv.Row["Valor"] != null)
                {
                    if (drv.Row["Valor"].ToString() == "")
                    {
                        MessageBox.Show("Debe ingresar un valor válido.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        e.Valid = false;
                        return;
                    }
                }
                if (drv.Row["Naturaleza"] != null)
                {
                    if (drv.Row["Naturaleza"].ToString() == "")
                    {
                        MessageBox.Show("Debe seleccionar una naturaleza válida.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        e.Valid = false;
                        return;
                    }
                }
                this.vwDetalle.FocusedColumn = this.vwDetalle.VisibleColumns[0];
                e.Valid = true;                
                this.Totalizar();
            }
            catch (Exception ex)
            {
                frmErrores frmErrores = new frmErrores(ex);
                frmErrores.BringToFront();
                frmErrores.ShowDialog(this);
                frmErrores.Dispose();
            }
        }

        private void vwDetalle_ValidatingEditor(object sender, DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventArgs e)
        {
        }

        /// <summary>
        /// Shows the grid's invalid-value message with the form's caption, then closes the cell
        /// editor without posting the bad value.
        /// </summary>
        private void vwDetalle_InvalidValueException(object sender, DevExpress.XtraEditors.Controls.InvalidValueExceptionEventArgs e)
        {
            e.ExceptionMode = DevExpress.XtraEditors.Controls.ExceptionMode.DisplayError;
            e.WindowCaption = this.Text;
            this.vwDetalle.HideEditor();
        }

        /// <summary>
        /// Opens drarolorCapacitacion for this form's Tag modelessly, so the receipt form stays
        /// usable.
        /// </summary>
        private void bbAyuda_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            drarolorCapacitacion vcapacitacion = new drarolorCapacitacion(this.Tag.ToString());
            vcapacitacion.Show();
        }

        private void bbCerrar_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Opens the customer master for the current id. After it closes, the customer is reloaded
        /// and the detail rows are cleared, since balances may have changed.
        /// </summary>
        private void btnCargarCliente_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.txtIdCliente.Text.Trim() != "")
                {
                    drarolorMaestroClientes cliente = new drarolorMaestroClientes(this.txtIdCliente.Text);
                    cliente.StartPosition = FormStartPosition.CenterScreen;
                    cliente.ShowDialog();
                    this.CargarCliente();
                    this.grdDetalle.DataSource = SELRAZO.ReglasNegocio.clsRecibos.SeleccionarDetalle("**NINGUNO**");
                }
            }
            catch (Exception ex)
            {
                frmErrores frmErrores = new frmErrores(ex);
                frmErrores.BringToFront();
                frmErrores.ShowDialog(this);
                frmErrores.Dispose();
            }
        }

        #endregion

        /// <summary>
        /// Ctrl+C copies the focused cell's displayed text, such as a formatted amount. Handled
        /// blocks the grid's own copy, and empty text leaves the clipboard as it was.
        /// </summary>
        private void grdDetalle_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Control && e.KeyCode == Keys.C)
            {
                if (!string.IsNullOrEmpty(vwDetalle.GetFocusedDisplayText()))
                    Clipboard.SetText(vwDetalle.GetFocusedDisplayText());
                e.Handled = true;
            }
        }

        /// <summary>
        /// Enter distributes the lump-sum payment; arrow keys jump to the Abona column of the
        /// invoices grid.
        /// </summary>
        private void txtabono_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                switch (e.KeyData)
                {
                    case Keys.Return:
                        // The payment may not exceed the customer's total debt and must be
                        // positive. Example: with a debt of 200000, a payment of 250000 or 0 is
                        // refused.
                        if(decimal.Parse(this.txtabono.EditValue.ToString()) > decimal.Parse(this.txtdebe.EditValue.ToString()))
                        {
                            MessageBox.Show("El valor abonado no puede ser mayor a saldo, por favor verifique!.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            return;
                        }

                        if (decimal.Parse(this.txtabono.EditValue.ToString()) <= decimal.Zero)
                        {
                            MessageBox.Show("El valor abonado debe ser mayor a cero, por favor verifique!.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            return;
                        }
                        this.hacerabonosfacturas();
                        break;
                    case Keys.Left:
                    case Keys.Up:
                    case Keys.Right:
                    case Keys.Down:
                        // Focus goes to the invoices grid when it has rows and stays in the amount
                        // box otherwise; Handled keeps the caret from moving.
                        if (this.vwFacturas.RowCount > 0)
                        {
                            this.vwFacturas.PostEditor();
                            this.vwFacturas.Focus();
                            this.vwFacturas.FocusedColumn = this.vwFacturas.Columns["Abona"];
                        }
                        else
                            this.txtabono.Focus();

                        e.Handled = true;
                        break;
                }
            }
            catch (Exception ex)
            {
                frmErrores frmErrores = new frmErrores(ex);
                frmErrores.BringToFront();
                frmErrores.ShowDialog(this);
                frmErrores.Dispose();
                return;
            }
        }

        /// <summary>
        /// Suppresses typing in the lump-sum box while CancelarEvento is true.
        /// </summary>
        private void txtabono_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (this.CancelarEvento)
                e.Handled = true;
        }

        /// <summary>
        /// Replaces the detail rows by spreading txtabono over the customer's pending invoices in
        /// the order DetalleFacturasPendientes returns them. Each invoice is paid in full while the
        /// remainder covers it, the first one it cannot cover takes whatever is left, and the
        /// remainder is then zero.
        /// </summary>
        private void hacerabonosfacturas()
        {
            DataTable dtbFacturas = new DataTable();
            DataTable dtbDetalle = new DataTable();
            DataRow dr;
            
            try
            {
                dtbFacturas = SELRAZO.ReglasNegocio.clsClientes.DetalleFacturasPendientes(this.txtIdCliente.Text);
                dtbDetalle = (DataTable)this.grdDetalle.DataSource;
                // The bound detail table is emptied in place, so earlier manual rows are lost.
                dtbDetalle.Rows.Clear();
                decimal abono = decimal.Parse(this.txtabono.EditValue.ToString());

                for (int i = 0; i < dtbFacturas.Rows.Count; i++)
                {                    
                    // Example: a payment of 150000 over balances 100000, 80000 and 30000 gives
                    // rows of 100000 and 50000. The third invoice gets nothing, because 30000
                    // exceeds the zero remainder. Order matters: 50000 over 80000 then 30000 all
                    // goes to the first invoice.
                    if (decimal.Parse(dtbFacturas.Rows[i]["Saldo"].ToString()) <= abono)
                    {
                        dr = dtbDetalle.NewRow();
                        // Pending-invoice rows carry the invoice number in Numero, not Factura.
                        dr["Factura"] = dtbFacturas.Rows[i]["Numero"].ToString();
                        dr["Descripcion"] = "Abonos a facturas";
                        dr["Naturaleza"] = "C";
                        dr["Anulado"] = false;
                        dr["Valor"] = decimal.Parse(dtbFacturas.Rows[i]["Saldo"].ToString());                        
                        // New rows get a local ID made of an underscore and 24 hex digits from a
                        // new GUID, which lets ShowingEditor read a non-empty ID.
                        dr["ID"] = "_" + Guid.NewGuid().ToString("N").Substring(0, 24);
                        dtbDetalle.Rows.Add(dr);
                        abono -= decimal.Parse(dtbFacturas.Rows[i]["Saldo"].ToString());
                    }
                    else 
                    {
                        // Once the remainder reaches zero, an invoice larger than it adds no row.
                        if (abono > decimal.Zero)
                        {
                            dr = dtbDetalle.NewRow();
                            dr["Factura"] = dtbFacturas.Rows[i]["Numero"].ToString();
                            dr["Descripcion"] = "Abonos a facturas";
                            dr["Naturaleza"] = "C";
                            dr["Anulado"] = false;
                            dr["Valor"] = abono;
                            dr["ID"] = "_" + Guid.NewGuid().ToString("N").Substring(0, 24);
                            dtbDetalle.Rows.Add(dr);
                            abono -= abono;
                        }
                    }
                }
                this.grdDetalle.DataSource = dtbDetalle;
                // Totals are refreshed so the header and pending balance reflect the new rows.
                this.Totalizar();
            }
            catch (Exception ex)
            {
                frmErrores frmErrores = new frmErrores(ex);
                frmErrores.BringToFront();
                frmErrores.ShowDialog(this);
                frmErrores.Dispose();
            }
            finally
            {
                dtbFacturas.Dispose();
                dtbDetalle.Dispose();
                dr = null;
            }
        }

        /// <summary>
        /// Rebuilds the detail rows from the Abona column of the invoices grid: one "C" row per
        /// invoice with a positive amount. Zero or negative amounts add nothing.
        /// </summary>
        private void hacerabonosfacturas2()
        {
            DataTable dtbDetalle = new DataTable();
            DataTable dtbFacturas = new DataTable();
            DataRow dr;
            
            try
            {
                // The grid's current row and editor are committed first, so the amount just typed
                // is in the table.
                this.vwFacturas.UpdateCurrentRow();
                this.vwFacturas.PostEditor();
                dtbDetalle = (DataTable)this.grdDetalle.DataSource;
                dtbDetalle.Rows.Clear();
                // Reads the invoices grid's bound table directly, whose number column is Factura.
                dtbFacturas = (DataTable)this.grdFacturas.DataSource;

                for (int i = 0; i < dtbFacturas.Rows.Count; i++)
                {
                    if (decimal.Parse(dtbFacturas.Rows[i]["Abona"].ToString()) > decimal.Zero)
                    {
                        dr = dtbDetalle.NewRow();
                        dr["Factura"] = dtbFacturas.Rows[i]["Factura"].ToString();
                        dr["Descripcion"] = "Abonos a facturas";
                        dr["Naturaleza"] = "C";
                        dr["Anulado"] = false;
                        dr["Valor"] = decimal.Parse(dtbFacturas.Rows[i]["Abona"].ToString());
                        dr["ID"] = "_" + Guid.NewGuid().ToString("N").Substring(0, 24);
                        dtbDetalle.Rows.Add(dr);
                    }
                }
                this.grdDetalle.DataSource = dtbDetalle;
                this.Totalizar();
            }
            catch (Exception ex)
            {
                frmErrores frmErrores = new frmErrores(ex);
                frmErrores.BringToFront();
                frmErrores.ShowDialog(this);
                frmErrores.Dispose();
            }
            finally
            {
                dtbFacturas.Dispose();
                dtbDetalle.Dispose();
                dr = null;
            }
        }

        /// <summary>
        /// Sums the Abona column into txtabono, so the lump-sum box matches the per-invoice
        /// amounts. Blank cells are written back as "0".
        /// </summary>
        private void TotalizarAbonosFacturas()
        {
            try
            {
                this.vwFacturas.PostEditor();
                decimal abono = new decimal();

                for (int i = 0; i < this.vwFacturas.DataRowCount; i++)
                {
                    DataRow dr = this.vwFacturas.GetDataRow(this.vwFacturas.GetRowHandle(i));
                    if (dr == null)
                    {
                        break;
                    }
                    if (dr["Abona"].ToString() == "")
                        dr["Abona"] = "0";

                    abono += decimal.Parse(dr["Abona"].ToString());
                }

                // This only updates the box; hacerabonosfacturas2 is what rebuilds the detail
                // rows.
                this.txtabono.EditValue = abono;
            }
            catch (Exception ex)
            {
                frmErrores frmErrores = new frmErrores(ex);
                frmErrores.BringToFront();
                frmErrores.ShowDialog(this);
                frmErrores.Dispose();
            }
        }

        /// <summary>
        /// KeyPreview is on, so these keys are handled here first, whichever control has focus.
        /// Escape closes without a prompt, F2 returns to the lump-sum box, and arrow keys anywhere
        /// jump to the invoices grid.
        /// </summary>
        private void drarolorRecibosPos_KeyDown(object sender, KeyEventArgs e)
        {
            Keys pulsada = e.KeyData;
            switch (pulsada)
            {
                case Keys.Escape:
                    this.Close();
                    return;
                case Keys.Left:
                case Keys.Up:
                case Keys.Right:
                case Keys.Down:
                    // Arrow keys move focus to the Abona column when the invoices grid has rows,
                    // or to txtabono otherwise.
                    if (this.vwFacturas.RowCount > 0)
                    {
                        this.vwFacturas.PostEditor();
                        this.vwFacturas.Focus();
                        this.vwFacturas.FocusedColumn = this.vwFacturas.Columns["Abona"];
                    }
                    else
                        this.txtabono.Focus();
                    break;
                // F10 repeats the Save button sequence, closing the form after a successful save as
                // that button does.
                case Keys.F10:
                    this.vwDetalle.PostEditor();
                    this.vwDetalle.UpdateCurrentRow();
                    this.Totalizar();
                    this.GuardarRecibo();
                    if (!this.bbGuardar.Enabled)
                        this.Close();
                    break;
                // F2 commits any open Abona edit before moving focus to the lump-sum box.
                case Keys.F2:
                    this.vwFacturas.PostEditor();
                    this.txtabono.Focus();
                    break;
            }
            
        }

        /// <summary>
        /// Rejects an Abona amount whose magnitude exceeds the invoice's balance and resets it to
        /// 0.
        /// </summary>
        private void vwFacturas_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            try
            {
                DataRow dr = this.vwFacturas.GetDataRow(this.vwFacturas.FocusedRowHandle);
                if (dr == null)
                    return;


                switch (e.Column.Name.ToLower())
                {
                    case "colabona":
                        // The check compares absolute values. With a balance of 40000, entering
                        // 50000 or -50000 resets to 0, while -30000 passes and is later ignored by
                        // hacerabonosfacturas2.
                        if (Math.Abs(decimal.Parse(e.Value.ToString())) > decimal.Parse(dr["Saldo"].ToString()))
                        {
                            MessageBox.Show("El valor abonar no puede ser mayor al saldo!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);                            
                            dr["Abona"] = decimal.Parse("0");
                            return;
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                frmErrores frmErrores = new frmErrores(ex);
                frmErrores.BringToFront();
                frmErrores.ShowDialog(this);
                frmErrores.Dispose();
            }
        }

        /// <summary>
        /// The same limit is enforced when leaving a row. A valid row updates the lump-sum box and
        /// rebuilds the detail rows from all Abona amounts.
        /// </summary>
        private void vwFacturas_ValidateRow(object sender, DevExpress.XtraGrid.Views.Base.ValidateRowEventArgs e)
        {
            try
            {
                DataRow dr = this.vwFacturas.GetDataRow(this.vwFacturas.FocusedRowHandle);
                if (dr == null)
                    return;


                if (Math.Abs(decimal.Parse(dr["Abona"].ToString())) > decimal.Parse(dr["Saldo"].ToString()))
                {
                    MessageBox.Show("El valor abonar no puede ser mayor al saldo!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    // Setting Valid to false keeps the focus on the offending row.
                    e.Valid = false;
                    return;                   
                }
                e.Valid = true;
                this.TotalizarAbonosFacturas();
                this.hacerabonosfacturas2();
            }
            catch (Exception ex)
            {
                frmErrores frmErrores = new frmErrores(ex);
                frmErrores.BringToFront();
                frmErrores.ShowDialog(this);
                frmErrores.Dispose();
            }
        }

        /// <summary>
        /// Enter commits the current Abona edit and rebuilds txtabono and the detail rows without
        /// waiting for the row to lose focus.
        /// </summary>
        private void vwFacturas_KeyDown(object sender, KeyEventArgs e)
        {
            Keys pulsada = e.KeyData;
            switch (pulsada)
            {                
                case Keys.Return:
                    this.vwFacturas.UpdateCurrentRow();
                    this.vwFacturas.PostEditor();
                    this.TotalizarAbonosFacturas();
                    this.hacerabonosfacturas2();
                    break;
            }
        }
        /// <summary>
        /// Enter looks up a single invoice by number, shows its balance, and switches the form to
        /// that invoice's customer when needed.
        /// </summary>
        private void txtFactura_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                Keys pulsada = e.KeyData;
                switch (pulsada)
                {
                    case Keys.Return:
                        // An empty invoice box just resets both amount boxes to 0.
                        if (string.IsNullOrEmpty(this.txtFactura.Text.Trim()))
                        {
                            this.txtAbonaFactura.Text = "0";
                            this.txtDebeFactura.Text = "0";
                            return;
                        }

                        DataTable data = SELRAZO.ReglasNegocio.clsClientes.SaldoFactura(this.txtFactura.Text.Trim());
                        if (data.Rows.Count == 0)
                        {
                            MessageBox.Show("La factura ingresada no existe en cxc, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            this.txtDebeFactura.Text = "0";
                            this.txtAbonaFactura.Text = "";
                            data.Dispose();
                            return;
                        }

                        // A balance of zero means the invoice is already settled. A negative
                        // balance passes and is kept with its sign.
                        if (Math.Abs(decimal.Parse(data.Rows[0]["Saldo"].ToString())) <= decimal.Zero)
                        {
                            MessageBox.Show("La factura ingresada ya fue cancelada, por favor verifique!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            this.txtDebeFactura.Text = "0";
                            this.txtAbonaFactura.Text = "";
                            data.Dispose();
                            return;
                        }

                        this.txtDebeFactura.EditValue = decimal.Parse(data.Rows[0]["Saldo"].ToString());
                        
                        
                        // Detail rows are dropped only when the invoice belongs to a different
                        // customer than the one on screen, so several invoices of one customer can
                        // be added in turn.
                        if (this.txtIdCliente.Text.Trim() != data.Rows[0]["Nit"].ToString())
                        {
                            this.grdDetalle.DataSource = SELRAZO.ReglasNegocio.clsRecibos.SeleccionarDetalle("**NINGUNO**");
                        }
                        
                        this.txtIdCliente.Text = data.Rows[0]["Nit"].ToString();

                        // On success focus briefly goes to the id box, but the final Focus call
                        // below leaves it in the payment box. Failure clears the amounts and keeps
                        // the id text.
                        if (this.CargarCliente())
                        {
                            this.txtIdCliente.Focus();
                            this.txtIdCliente.SelectAll();
                        }
                        else
                        {
                            string cliente = this.txtIdCliente.Text;
                            this.txtNombreCliente.Text = "";
                            this.txtIdCliente.Text = cliente;
                            this.txtDebeFactura.Text = "0";
                            this.txtAbonaFactura.Text = "";
                        }

                        data.Dispose();
                        this.txtAbonaFactura.Focus();
                        break;
                }
            }
            catch (Exception ex)
            {
                frmErrores frmErrores = new frmErrores(ex);
                frmErrores.BringToFront();
                frmErrores.ShowDialog(this);
                frmErrores.Dispose();
                return;
            }
        }

        /// <summary>
        /// Enter appends one detail row for the invoice found by txtFactura_KeyDown, after checking
        /// the amount and duplicates, then clears the boxes for the next invoice.
        /// </summary>
        private void txtAbonaFactura_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                switch (e.KeyData)
                {
                    case Keys.Return:
                        // Nothing happens until an invoice number is entered.
                        if (string.IsNullOrEmpty(this.txtFactura.Text.Trim()))
                            return;

                        // The amount may not exceed the magnitude of the invoice's balance and
                        // must be positive. Example: with a balance of -20000, an amount of 20000
                        // is accepted.
                        if (decimal.Parse(this.txtAbonaFactura.EditValue.ToString()) > Math.Abs(decimal.Parse(this.txtDebeFactura.EditValue.ToString())))
                        {
                            MessageBox.Show("El valor abonado no puede ser mayor a saldo de la factura, por favor verifique!.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            return;
                        }

                        if (decimal.Parse(this.txtAbonaFactura.EditValue.ToString()) <= decimal.Zero)
                        {
                            MessageBox.Show("El valor abonado debe ser mayor a cero, por favor verifique!.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            return;
                        }

                        DataTable data = (DataTable)this.grdDetalle.DataSource;
                        // An invoice already present in the detail rows, matched on its exact
                        // text, is refused.
                        for (int i = 0; i < data.Rows.Count; i++)
                        {
                            if (data.Rows[i]["Factura"].ToString() == this.txtFactura.Text)
                            {
                                MessageBox.Show("La factura ingresada ya fue cargada, por favor verifique!.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                return;
                            }
                        }

                        
                        decimal abono = decimal.Parse(this.txtabono.EditValue.ToString());


                        {
                            DataRow dr = data.NewRow();
                            dr["Factura"] = this.txtFactura.Text;
                            dr["Descripcion"] = "Cancelación factura: " + this.txtFactura.Text;

                            // A negative invoice balance produces a "D" row, which Totalizar
                            // subtracts; otherwise the row is "C" and adds. The -20000 example
                            // above yields D 20000.
                            if (decimal.Parse(this.txtDebeFactura.EditValue.ToString()) < decimal.Zero)
                                dr["Naturaleza"] = "D";
                            else
                                dr["Naturaleza"] = "C";

                            dr["Anulado"] = false;
                            dr["Valor"] = decimal.Parse(this.txtAbonaFactura.EditValue.ToString());
                            dr["ID"] = "_" + Guid.NewGuid().ToString("N").Substring(0, 24);
                            // The row is appended, not replacing earlier rows, so several invoices
                            // can be paid on one receipt.
                            data.Rows.Add(dr);
                        }

                        this.grdDetalle.DataSource = data;
                        this.Totalizar();

                        // The single-invoice boxes reset and focus returns to txtFactura for the
                        // next invoice.
                        this.txtFactura.Text = "";
                        this.txtAbonaFactura.Text = "0";
                        this.txtDebeFactura.Text = "0";
                        this.txtFactura.Focus();
                        break;
                    case Keys.Left:
                    case Keys.Up:
                    case Keys.Right:
                    case Keys.Down:
                        // Arrow keys leave the box for the invoices grid's Abona column, or the
                        // lump-sum box when that grid is empty.
                        if (this.vwFacturas.RowCount > 0)
                        {
                            this.vwFacturas.PostEditor();
                            this.vwFacturas.Focus();
                            this.vwFacturas.FocusedColumn = this.vwFacturas.Columns["Abona"];
                        }
                        else
                            this.txtabono.Focus();

                        e.Handled = true;
                        break;
                }
            }
            catch (Exception ex)
            {
                frmErrores frmErrores = new frmErrores(ex);
                frmErrores.BringToFront();
                frmErrores.ShowDialog(this);
                frmErrores.Dispose();
                return;
            }
        }
    }
}
