using System;
using System.Windows.Forms;
using System.Collections.Generic;
using SELRAZO.ReglasNegocio;
using SELRAZO.Informes;
namespace SELRAZO.Formularios
{
    partial class drarolorMaestroProveedores
    {
        /// <summary>
        /// Variable del diseñador necesaria.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Limpiar los recursos que se estén usando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben desechar; false en caso contrario.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código generado por el Diseñador de Windows Forms

        /// <summary>
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido de este método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(drarolorMaestroProveedores));
            this.ribbon = new DevExpress.XtraBars.Ribbon.RibbonControl();
            this.bbPrimero = new DevExpress.XtraBars.BarButtonItem();
            this.bbAnterior = new DevExpress.XtraBars.BarButtonItem();
            this.bbNuevo = new DevExpress.XtraBars.BarButtonItem();
            this.bbCancelar = new DevExpress.XtraBars.BarButtonItem();
            this.bbEditar = new DevExpress.XtraBars.BarButtonItem();
            this.bbSiguiente = new DevExpress.XtraBars.BarButtonItem();
            this.bbUltimo = new DevExpress.XtraBars.BarButtonItem();
            this.bbImprimir = new DevExpress.XtraBars.BarButtonItem();
            this.bbAyuda = new DevExpress.XtraBars.BarButtonItem();
            this.bbCerrar = new DevExpress.XtraBars.BarButtonItem();
            this.bbHistorial = new DevExpress.XtraBars.BarButtonItem();
            this.bbGuardar = new DevExpress.XtraBars.BarButtonItem();
            this.ribbonPage2 = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.rbpgEdicion = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rbpgNavegacion = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rbpgHistorial = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rbpgImpresion = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rbpgAyuda = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rbpgCerrar = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPage1 = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.ribbonPageGroup1 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.barButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem2 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem3 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem4 = new DevExpress.XtraBars.BarButtonItem();
            this.ribbonPageGroup2 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.barButtonItem5 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem6 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem7 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem8 = new DevExpress.XtraBars.BarButtonItem();
            this.ribbonPageGroup6 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.barButtonItem10 = new DevExpress.XtraBars.BarButtonItem();
            this.printPreviewStaticItem3 = new DevExpress.XtraPrinting.Preview.PrintPreviewStaticItem();
            this.barStaticItem2 = new DevExpress.XtraBars.BarStaticItem();
            this.barButtonItem11 = new DevExpress.XtraBars.BarButtonItem();
            this.printPreviewStaticItem4 = new DevExpress.XtraPrinting.Preview.PrintPreviewStaticItem();
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.grpclasificacion = new DevExpress.XtraEditors.GroupControl();
            this.lstclasificacion = new DevExpress.XtraEditors.CheckedListBoxControl();
            this.labelControl30 = new DevExpress.XtraEditors.LabelControl();
            this.cmbclasificacion = new System.Windows.Forms.ComboBox();
            this.groupControl3 = new DevExpress.XtraEditors.GroupControl();
            this.labelControl18 = new DevExpress.XtraEditors.LabelControl();
            this.txtCelular = new DevExpress.XtraEditors.TextEdit();
            this.txtDireccion = new DevExpress.XtraEditors.TextEdit();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.txtEmail = new DevExpress.XtraEditors.TextEdit();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.txtTelefono3 = new DevExpress.XtraEditors.TextEdit();
            this.labelControl17 = new DevExpress.XtraEditors.LabelControl();
            this.txtTelefono2 = new DevExpress.XtraEditors.TextEdit();
            this.labelControl16 = new DevExpress.XtraEditors.LabelControl();
            this.txtFax = new DevExpress.XtraEditors.TextEdit();
            this.txtTelefono1 = new DevExpress.XtraEditors.TextEdit();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.txtContacto3 = new DevExpress.XtraEditors.TextEdit();
            this.labelControl20 = new DevExpress.XtraEditors.LabelControl();
            this.txtContacto2 = new DevExpress.XtraEditors.TextEdit();
            this.labelControl19 = new DevExpress.XtraEditors.LabelControl();
            this.txtContacto1 = new DevExpress.XtraEditors.TextEdit();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.groupControl2 = new DevExpress.XtraEditors.GroupControl();
            this.dtmFechaCreacion = new DevExpress.XtraEditors.DateEdit();
            this.labelControl31 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl33 = new DevExpress.XtraEditors.LabelControl();
            this.tgautoretenedor = new DevExpress.XtraEditors.ToggleSwitch();
            this.labelControl36 = new DevExpress.XtraEditors.LabelControl();
            this.tgaplicareteica = new DevExpress.XtraEditors.ToggleSwitch();
            this.cmbIdCiudad = new DevExpress.XtraEditors.GridLookUpEdit();
            this.gridView4 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.cmbDepartamento = new DevExpress.XtraEditors.GridLookUpEdit();
            this.gridView2 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.cmbIdActivdadEconomica = new DevExpress.XtraEditors.GridLookUpEdit();
            this.gridLookUpEdit1View = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.labelControl29 = new DevExpress.XtraEditors.LabelControl();
            this.chkRetefuente = new DevExpress.XtraEditors.CheckEdit();
            this.btnCalcularDV = new DevExpress.XtraEditors.SimpleButton();
            this.txtDV = new DevExpress.XtraEditors.TextEdit();
            this.labelControl28 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl21 = new DevExpress.XtraEditors.LabelControl();
            this.txtCxP = new DevExpress.XtraEditors.TextEdit();
            this.labelControl27 = new DevExpress.XtraEditors.LabelControl();
            this.cmbIdTipoDocumento = new System.Windows.Forms.ComboBox();
            this.labelControl26 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl25 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl24 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl23 = new DevExpress.XtraEditors.LabelControl();
            this.txtDiasCredito = new DevExpress.XtraEditors.TextEdit();
            this.labelControl22 = new DevExpress.XtraEditors.LabelControl();
            this.txtCuenta = new DevExpress.XtraEditors.TextEdit();
            this.labelControl15 = new DevExpress.XtraEditors.LabelControl();
            this.txtNumero = new DevExpress.XtraEditors.TextEdit();
            this.labelControl14 = new DevExpress.XtraEditors.LabelControl();
            this.txtApellido2 = new DevExpress.XtraEditors.TextEdit();
            this.labelControl12 = new DevExpress.XtraEditors.LabelControl();
            this.txtApellido1 = new DevExpress.XtraEditors.TextEdit();
            this.labelControl13 = new DevExpress.XtraEditors.LabelControl();
            this.txtNombre2 = new DevExpress.XtraEditors.TextEdit();
            this.labelControl11 = new DevExpress.XtraEditors.LabelControl();
            this.txtNombre1 = new DevExpress.XtraEditors.TextEdit();
            this.labelControl10 = new DevExpress.XtraEditors.LabelControl();
            this.cmbIdBanco = new System.Windows.Forms.ComboBox();
            this.labelControl9 = new DevExpress.XtraEditors.LabelControl();
            this.chkEstado = new DevExpress.XtraEditors.CheckEdit();
            this.txtRazonSocial = new DevExpress.XtraEditors.TextEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.txtNit = new DevExpress.XtraEditors.TextEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.grdProveedor = new DevExpress.XtraGrid.GridControl();
            this.grdDetalle = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.splitterItem1 = new DevExpress.XtraLayout.SplitterItem();
            this.tabbedControlGroup1 = new DevExpress.XtraLayout.TabbedControlGroup();
            this.lyGeneral = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            this.lyContacto = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
            this.lyclasificacion = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.ribbon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpclasificacion)).BeginInit();
            this.grpclasificacion.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lstclasificacion)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl3)).BeginInit();
            this.groupControl3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtCelular.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDireccion.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEmail.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTelefono3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTelefono2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFax.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTelefono1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtContacto3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtContacto2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtContacto1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).BeginInit();
            this.groupControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dtmFechaCreacion.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtmFechaCreacion.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tgautoretenedor.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tgaplicareteica.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbIdCiudad.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbDepartamento.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbIdActivdadEconomica.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridLookUpEdit1View)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkRetefuente.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDV.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCxP.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDiasCredito.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCuenta.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNumero.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtApellido2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtApellido1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNombre2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNombre1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEstado.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtRazonSocial.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdProveedor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdDetalle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitterItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabbedControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lyGeneral)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lyContacto)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lyclasificacion)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            this.SuspendLayout();
            // 
            // ribbon
            // 
            this.ribbon.ApplicationButtonText = null;
            this.ribbon.AutoSizeItems = true;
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
            this.bbCancelar,
            this.bbEditar,
            this.bbSiguiente,
            this.bbUltimo,
            this.bbImprimir,
            this.bbAyuda,
            this.bbCerrar,
            this.bbHistorial,
            this.bbGuardar});
            this.ribbon.Location = new System.Drawing.Point(0, 0);
            this.ribbon.MaxItemId = 82;
            this.ribbon.Name = "ribbon";
            this.ribbon.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] {
            this.ribbonPage2});
            this.ribbon.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonControlStyle.Office2010;
            this.ribbon.ShowApplicationButton = DevExpress.Utils.DefaultBoolean.False;
            this.ribbon.ShowCategoryInCaption = false;
            this.ribbon.ShowExpandCollapseButton = DevExpress.Utils.DefaultBoolean.False;
            this.ribbon.ShowFullScreenButton = DevExpress.Utils.DefaultBoolean.False;
            this.ribbon.ShowPageHeadersMode = DevExpress.XtraBars.Ribbon.ShowPageHeadersMode.ShowOnMultiplePages;
            this.ribbon.ShowToolbarCustomizeItem = false;
            this.ribbon.Size = new System.Drawing.Size(929, 102);
            this.ribbon.Toolbar.ShowCustomizeItem = false;
            this.ribbon.ToolbarLocation = DevExpress.XtraBars.Ribbon.RibbonQuickAccessToolbarLocation.Hidden;
            this.ribbon.TransparentEditors = true;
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
            // bbImprimir
            // 
            this.bbImprimir.Caption = "Exportar";
            this.bbImprimir.Glyph = ((System.Drawing.Image)(resources.GetObject("bbImprimir.Glyph")));
            this.bbImprimir.Id = 77;
            this.bbImprimir.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bbImprimir.LargeGlyph")));
            this.bbImprimir.Name = "bbImprimir";
            this.bbImprimir.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbImprimir_ItemClick);
            // 
            // bbAyuda
            // 
            this.bbAyuda.Caption = "Ayuda";
            this.bbAyuda.CategoryGuid = new System.Guid("6ffddb2b-9015-4d97-a4c1-91613e0ef537");
            this.bbAyuda.Glyph = ((System.Drawing.Image)(resources.GetObject("bbAyuda.Glyph")));
            this.bbAyuda.Id = 78;
            this.bbAyuda.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bbAyuda.LargeGlyph")));
            this.bbAyuda.Name = "bbAyuda";
            this.bbAyuda.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbAyuda_ItemClick);
            // 
            // bbCerrar
            // 
            this.bbCerrar.Caption = "Cerrar";
            this.bbCerrar.CategoryGuid = new System.Guid("6ffddb2b-9015-4d97-a4c1-91613e0ef537");
            this.bbCerrar.Glyph = ((System.Drawing.Image)(resources.GetObject("bbCerrar.Glyph")));
            this.bbCerrar.Id = 79;
            this.bbCerrar.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bbCerrar.LargeGlyph")));
            this.bbCerrar.Name = "bbCerrar";
            this.bbCerrar.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbCerrar_ItemClick);
            // 
            // bbHistorial
            // 
            this.bbHistorial.Caption = "Ver Historial";
            this.bbHistorial.CategoryGuid = new System.Guid("6ffddb2b-9015-4d97-a4c1-91613e0ef537");
            this.bbHistorial.Glyph = ((System.Drawing.Image)(resources.GetObject("bbHistorial.Glyph")));
            this.bbHistorial.Id = 80;
            this.bbHistorial.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bbHistorial.LargeGlyph")));
            this.bbHistorial.Name = "bbHistorial";
            this.bbHistorial.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbHistorial_ItemClick);
            // 
            // bbGuardar
            // 
            this.bbGuardar.Caption = "Guardar";
            this.bbGuardar.CategoryGuid = new System.Guid("6ffddb2b-9015-4d97-a4c1-91613e0ef537");
            this.bbGuardar.Glyph = ((System.Drawing.Image)(resources.GetObject("bbGuardar.Glyph")));
            this.bbGuardar.Id = 81;
            this.bbGuardar.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bbGuardar.LargeGlyph")));
            this.bbGuardar.Name = "bbGuardar";
            this.bbGuardar.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbGuardar_ItemClick);
            // 
            // ribbonPage2
            // 
            this.ribbonPage2.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.rbpgEdicion,
            this.rbpgNavegacion,
            this.rbpgHistorial,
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
            // rbpgHistorial
            // 
            this.rbpgHistorial.ItemLinks.Add(this.bbHistorial);
            this.rbpgHistorial.Name = "rbpgHistorial";
            this.rbpgHistorial.ShowCaptionButton = false;
            this.rbpgHistorial.Text = "Historial";
            // 
            // rbpgImpresion
            // 
            this.rbpgImpresion.ItemLinks.Add(this.bbImprimir);
            this.rbpgImpresion.Name = "rbpgImpresion";
            this.rbpgImpresion.ShowCaptionButton = false;
            this.rbpgImpresion.Text = "Exportar";
            // 
            // rbpgAyuda
            // 
            this.rbpgAyuda.ItemLinks.Add(this.bbAyuda);
            this.rbpgAyuda.Name = "rbpgAyuda";
            this.rbpgAyuda.ShowCaptionButton = false;
            this.rbpgAyuda.Text = "Ayuda";
            // 
            // rbpgCerrar
            // 
            this.rbpgCerrar.ItemLinks.Add(this.bbCerrar);
            this.rbpgCerrar.Name = "rbpgCerrar";
            this.rbpgCerrar.ShowCaptionButton = false;
            this.rbpgCerrar.Text = "Cerrar";
            // 
            // ribbonPage1
            // 
            this.ribbonPage1.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.ribbonPageGroup1,
            this.ribbonPageGroup2,
            this.ribbonPageGroup6});
            this.ribbonPage1.Name = "ribbonPage1";
            this.ribbonPage1.Text = "Menú";
            // 
            // ribbonPageGroup1
            // 
            this.ribbonPageGroup1.ItemLinks.Add(this.barButtonItem1);
            this.ribbonPageGroup1.ItemLinks.Add(this.barButtonItem2);
            this.ribbonPageGroup1.ItemLinks.Add(this.barButtonItem3);
            this.ribbonPageGroup1.ItemLinks.Add(this.barButtonItem4);
            this.ribbonPageGroup1.Name = "ribbonPageGroup1";
            this.ribbonPageGroup1.Text = "Edición";
            // 
            // barButtonItem1
            // 
            this.barButtonItem1.Caption = "Nuevo";
            this.barButtonItem1.Id = 15;
            this.barButtonItem1.LargeGlyph = global::SELRAZO.Properties.Resources.btnnuevo;
            this.barButtonItem1.Name = "barButtonItem1";
            this.barButtonItem1.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            // 
            // barButtonItem2
            // 
            this.barButtonItem2.Caption = "Guardar";
            this.barButtonItem2.Id = 16;
            this.barButtonItem2.LargeGlyph = global::SELRAZO.Properties.Resources.btnguardar;
            this.barButtonItem2.Name = "barButtonItem2";
            this.barButtonItem2.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            // 
            // barButtonItem3
            // 
            this.barButtonItem3.Caption = "Editar";
            this.barButtonItem3.Id = 18;
            this.barButtonItem3.LargeGlyph = global::SELRAZO.Properties.Resources.btneditar;
            this.barButtonItem3.Name = "barButtonItem3";
            this.barButtonItem3.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            // 
            // barButtonItem4
            // 
            this.barButtonItem4.Caption = "Cancelar";
            this.barButtonItem4.Id = 17;
            this.barButtonItem4.LargeGlyph = global::SELRAZO.Properties.Resources.btncancelar;
            this.barButtonItem4.Name = "barButtonItem4";
            this.barButtonItem4.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            // 
            // ribbonPageGroup2
            // 
            this.ribbonPageGroup2.ItemLinks.Add(this.barButtonItem5);
            this.ribbonPageGroup2.ItemLinks.Add(this.barButtonItem6);
            this.ribbonPageGroup2.ItemLinks.Add(this.barButtonItem7);
            this.ribbonPageGroup2.ItemLinks.Add(this.barButtonItem8);
            this.ribbonPageGroup2.Name = "ribbonPageGroup2";
            this.ribbonPageGroup2.Text = "Navegación";
            // 
            // barButtonItem5
            // 
            this.barButtonItem5.Caption = "Primer Registro";
            this.barButtonItem5.Id = 13;
            this.barButtonItem5.ItemAppearance.Normal.Options.UseImage = true;
            this.barButtonItem5.LargeGlyph = global::SELRAZO.Properties.Resources.btnprimero;
            this.barButtonItem5.Name = "barButtonItem5";
            this.barButtonItem5.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            // 
            // barButtonItem6
            // 
            this.barButtonItem6.Caption = "Registro Anterior";
            this.barButtonItem6.Description = "Registro Anterior";
            this.barButtonItem6.Id = 14;
            this.barButtonItem6.LargeGlyph = global::SELRAZO.Properties.Resources.btnanterior;
            this.barButtonItem6.Name = "barButtonItem6";
            this.barButtonItem6.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            // 
            // barButtonItem7
            // 
            this.barButtonItem7.Caption = "Registro Siguiente";
            this.barButtonItem7.Id = 19;
            this.barButtonItem7.LargeGlyph = global::SELRAZO.Properties.Resources.btnsiguiente;
            this.barButtonItem7.Name = "barButtonItem7";
            // 
            // barButtonItem8
            // 
            this.barButtonItem8.Caption = "Ultimo Registro";
            this.barButtonItem8.Id = 20;
            this.barButtonItem8.LargeGlyph = global::SELRAZO.Properties.Resources.btnultimo;
            this.barButtonItem8.Name = "barButtonItem8";
            // 
            // ribbonPageGroup6
            // 
            this.ribbonPageGroup6.ItemLinks.Add(this.barButtonItem10);
            this.ribbonPageGroup6.Name = "ribbonPageGroup6";
            this.ribbonPageGroup6.Text = "Impresión";
            // 
            // barButtonItem10
            // 
            this.barButtonItem10.Caption = "Imprimir";
            this.barButtonItem10.Id = 77;
            this.barButtonItem10.LargeGlyph = global::SELRAZO.Properties.Resources.btnimprimir1;
            this.barButtonItem10.Name = "barButtonItem10";
            // 
            // printPreviewStaticItem3
            // 
            this.printPreviewStaticItem3.Caption = "Nothing";
            this.printPreviewStaticItem3.Id = 68;
            this.printPreviewStaticItem3.LeftIndent = 1;
            this.printPreviewStaticItem3.Name = "printPreviewStaticItem3";
            this.printPreviewStaticItem3.RightIndent = 1;
            this.printPreviewStaticItem3.TextAlignment = System.Drawing.StringAlignment.Near;
            this.printPreviewStaticItem3.Type = "PageOfPages";
            // 
            // barStaticItem2
            // 
            this.barStaticItem2.Id = 69;
            this.barStaticItem2.Name = "barStaticItem2";
            this.barStaticItem2.TextAlignment = System.Drawing.StringAlignment.Near;
            this.barStaticItem2.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // barButtonItem11
            // 
            this.barButtonItem11.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Left;
            this.barButtonItem11.Enabled = false;
            this.barButtonItem11.Id = 72;
            this.barButtonItem11.Name = "barButtonItem11";
            this.barButtonItem11.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // printPreviewStaticItem4
            // 
            this.printPreviewStaticItem4.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.printPreviewStaticItem4.AutoSize = DevExpress.XtraBars.BarStaticItemSize.None;
            this.printPreviewStaticItem4.Caption = "100%";
            this.printPreviewStaticItem4.Id = 73;
            this.printPreviewStaticItem4.Name = "printPreviewStaticItem4";
            this.printPreviewStaticItem4.Size = new System.Drawing.Size(42, 0);
            this.printPreviewStaticItem4.TextAlignment = System.Drawing.StringAlignment.Near;
            this.printPreviewStaticItem4.Type = "ZoomFactorText";
            this.printPreviewStaticItem4.Width = 42;
            // 
            // layoutControl1
            // 
            this.layoutControl1.Controls.Add(this.grpclasificacion);
            this.layoutControl1.Controls.Add(this.groupControl3);
            this.layoutControl1.Controls.Add(this.groupControl2);
            this.layoutControl1.Controls.Add(this.grdProveedor);
            this.layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl1.Location = new System.Drawing.Point(0, 102);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(680, 386, 250, 350);
            this.layoutControl1.OptionsFocus.EnableAutoTabOrder = false;
            this.layoutControl1.Root = this.layoutControlGroup1;
            this.layoutControl1.Size = new System.Drawing.Size(929, 506);
            this.layoutControl1.TabIndex = 2;
            this.layoutControl1.Text = "layoutControl1";
            // 
            // grpclasificacion
            // 
            this.grpclasificacion.Controls.Add(this.lstclasificacion);
            this.grpclasificacion.Controls.Add(this.labelControl30);
            this.grpclasificacion.Controls.Add(this.cmbclasificacion);
            this.grpclasificacion.Location = new System.Drawing.Point(24, 46);
            this.grpclasificacion.Name = "grpclasificacion";
            this.grpclasificacion.ShowCaption = false;
            this.grpclasificacion.Size = new System.Drawing.Size(881, 225);
            this.grpclasificacion.TabIndex = 38;
            this.grpclasificacion.Text = "groupControl1";
            // 
            // lstclasificacion
            // 
            this.lstclasificacion.Dock = System.Windows.Forms.DockStyle.Right;
            this.lstclasificacion.Location = new System.Drawing.Point(383, 2);
            this.lstclasificacion.Name = "lstclasificacion";
            this.lstclasificacion.Size = new System.Drawing.Size(496, 221);
            this.lstclasificacion.TabIndex = 62;
            // 
            // labelControl30
            // 
            this.labelControl30.Appearance.Font = new System.Drawing.Font("Tahoma", 9F);
            this.labelControl30.Location = new System.Drawing.Point(16, 34);
            this.labelControl30.Name = "labelControl30";
            this.labelControl30.Size = new System.Drawing.Size(62, 14);
            this.labelControl30.TabIndex = 60;
            this.labelControl30.Text = "Clasificación";
            // 
            // cmbclasificacion
            // 
            this.cmbclasificacion.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbclasificacion.FormattingEnabled = true;
            this.cmbclasificacion.Location = new System.Drawing.Point(89, 32);
            this.cmbclasificacion.Name = "cmbclasificacion";
            this.cmbclasificacion.Size = new System.Drawing.Size(187, 21);
            this.cmbclasificacion.TabIndex = 0;
            this.cmbclasificacion.SelectedIndexChanged += new System.EventHandler(this.cmbclasificacion_SelectedIndexChanged);
            this.cmbclasificacion.SelectionChangeCommitted += new System.EventHandler(this.cmbclasificacion_SelectionChangeCommitted);
            // 
            // groupControl3
            // 
            this.groupControl3.Controls.Add(this.labelControl18);
            this.groupControl3.Controls.Add(this.txtCelular);
            this.groupControl3.Controls.Add(this.txtDireccion);
            this.groupControl3.Controls.Add(this.labelControl4);
            this.groupControl3.Controls.Add(this.txtEmail);
            this.groupControl3.Controls.Add(this.labelControl5);
            this.groupControl3.Controls.Add(this.txtTelefono3);
            this.groupControl3.Controls.Add(this.labelControl17);
            this.groupControl3.Controls.Add(this.txtTelefono2);
            this.groupControl3.Controls.Add(this.labelControl16);
            this.groupControl3.Controls.Add(this.txtFax);
            this.groupControl3.Controls.Add(this.txtTelefono1);
            this.groupControl3.Controls.Add(this.labelControl6);
            this.groupControl3.Controls.Add(this.labelControl3);
            this.groupControl3.Controls.Add(this.txtContacto3);
            this.groupControl3.Controls.Add(this.labelControl20);
            this.groupControl3.Controls.Add(this.txtContacto2);
            this.groupControl3.Controls.Add(this.labelControl19);
            this.groupControl3.Controls.Add(this.txtContacto1);
            this.groupControl3.Controls.Add(this.labelControl7);
            this.groupControl3.Location = new System.Drawing.Point(24, 46);
            this.groupControl3.Name = "groupControl3";
            this.groupControl3.ShowCaption = false;
            this.groupControl3.Size = new System.Drawing.Size(881, 225);
            this.groupControl3.TabIndex = 37;
            this.groupControl3.Text = "groupControl3";
            this.groupControl3.UseDisabledStatePainter = false;
            // 
            // labelControl18
            // 
            this.labelControl18.Appearance.Font = new System.Drawing.Font("Tahoma", 9F);
            this.labelControl18.Location = new System.Drawing.Point(559, 123);
            this.labelControl18.Name = "labelControl18";
            this.labelControl18.Size = new System.Drawing.Size(35, 14);
            this.labelControl18.TabIndex = 103;
            this.labelControl18.Text = "Celular";
            // 
            // txtCelular
            // 
            this.txtCelular.Location = new System.Drawing.Point(632, 120);
            this.txtCelular.Name = "txtCelular";
            this.txtCelular.Properties.MaxLength = 50;
            this.txtCelular.Size = new System.Drawing.Size(158, 20);
            this.txtCelular.TabIndex = 27;
            // 
            // txtDireccion
            // 
            this.txtDireccion.Location = new System.Drawing.Point(96, 120);
            this.txtDireccion.Name = "txtDireccion";
            this.txtDireccion.Properties.MaxLength = 100;
            this.txtDireccion.Size = new System.Drawing.Size(402, 20);
            this.txtDireccion.TabIndex = 26;
            // 
            // labelControl4
            // 
            this.labelControl4.Appearance.Font = new System.Drawing.Font("Tahoma", 9F);
            this.labelControl4.Location = new System.Drawing.Point(5, 123);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(49, 14);
            this.labelControl4.TabIndex = 101;
            this.labelControl4.Text = "Dirección";
            // 
            // txtEmail
            // 
            this.txtEmail.Location = new System.Drawing.Point(96, 92);
            this.txtEmail.Name = "txtEmail";
            this.txtEmail.Properties.MaxLength = 50;
            this.txtEmail.Size = new System.Drawing.Size(402, 20);
            this.txtEmail.TabIndex = 24;
            // 
            // labelControl5
            // 
            this.labelControl5.Appearance.Font = new System.Drawing.Font("Tahoma", 9F);
            this.labelControl5.Location = new System.Drawing.Point(5, 95);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(27, 14);
            this.labelControl5.TabIndex = 99;
            this.labelControl5.Text = "Email";
            // 
            // txtTelefono3
            // 
            this.txtTelefono3.Location = new System.Drawing.Point(632, 66);
            this.txtTelefono3.Name = "txtTelefono3";
            this.txtTelefono3.Properties.MaxLength = 50;
            this.txtTelefono3.Size = new System.Drawing.Size(156, 20);
            this.txtTelefono3.TabIndex = 23;
            // 
            // labelControl17
            // 
            this.labelControl17.Appearance.Font = new System.Drawing.Font("Tahoma", 9F);
            this.labelControl17.Location = new System.Drawing.Point(559, 69);
            this.labelControl17.Name = "labelControl17";
            this.labelControl17.Size = new System.Drawing.Size(56, 14);
            this.labelControl17.TabIndex = 83;
            this.labelControl17.Text = "Teléfono3";
            // 
            // txtTelefono2
            // 
            this.txtTelefono2.Location = new System.Drawing.Point(632, 40);
            this.txtTelefono2.Name = "txtTelefono2";
            this.txtTelefono2.Properties.MaxLength = 50;
            this.txtTelefono2.Size = new System.Drawing.Size(156, 20);
            this.txtTelefono2.TabIndex = 21;
            // 
            // labelControl16
            // 
            this.labelControl16.Appearance.Font = new System.Drawing.Font("Tahoma", 9F);
            this.labelControl16.Location = new System.Drawing.Point(559, 43);
            this.labelControl16.Name = "labelControl16";
            this.labelControl16.Size = new System.Drawing.Size(56, 14);
            this.labelControl16.TabIndex = 81;
            this.labelControl16.Text = "Teléfono2";
            // 
            // txtFax
            // 
            this.txtFax.Location = new System.Drawing.Point(632, 92);
            this.txtFax.Name = "txtFax";
            this.txtFax.Properties.MaxLength = 50;
            this.txtFax.Size = new System.Drawing.Size(158, 20);
            this.txtFax.TabIndex = 25;
            // 
            // txtTelefono1
            // 
            this.txtTelefono1.Location = new System.Drawing.Point(632, 14);
            this.txtTelefono1.Name = "txtTelefono1";
            this.txtTelefono1.Properties.MaxLength = 50;
            this.txtTelefono1.Size = new System.Drawing.Size(156, 20);
            this.txtTelefono1.TabIndex = 19;
            // 
            // labelControl6
            // 
            this.labelControl6.Appearance.Font = new System.Drawing.Font("Tahoma", 9F);
            this.labelControl6.Location = new System.Drawing.Point(559, 95);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(18, 14);
            this.labelControl6.TabIndex = 79;
            this.labelControl6.Text = "Fax";
            // 
            // labelControl3
            // 
            this.labelControl3.Appearance.Font = new System.Drawing.Font("Tahoma", 9F);
            this.labelControl3.Location = new System.Drawing.Point(559, 17);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(56, 14);
            this.labelControl3.TabIndex = 78;
            this.labelControl3.Text = "Teléfono1";
            // 
            // txtContacto3
            // 
            this.txtContacto3.Location = new System.Drawing.Point(96, 66);
            this.txtContacto3.Name = "txtContacto3";
            this.txtContacto3.Properties.MaxLength = 50;
            this.txtContacto3.Size = new System.Drawing.Size(402, 20);
            this.txtContacto3.TabIndex = 22;
            // 
            // labelControl20
            // 
            this.labelControl20.Appearance.Font = new System.Drawing.Font("Tahoma", 9F);
            this.labelControl20.Location = new System.Drawing.Point(5, 69);
            this.labelControl20.Name = "labelControl20";
            this.labelControl20.Size = new System.Drawing.Size(57, 14);
            this.labelControl20.TabIndex = 63;
            this.labelControl20.Text = "Contacto3";
            // 
            // txtContacto2
            // 
            this.txtContacto2.Location = new System.Drawing.Point(96, 40);
            this.txtContacto2.Name = "txtContacto2";
            this.txtContacto2.Properties.MaxLength = 50;
            this.txtContacto2.Size = new System.Drawing.Size(402, 20);
            this.txtContacto2.TabIndex = 20;
            // 
            // labelControl19
            // 
            this.labelControl19.Appearance.Font = new System.Drawing.Font("Tahoma", 9F);
            this.labelControl19.Location = new System.Drawing.Point(5, 43);
            this.labelControl19.Name = "labelControl19";
            this.labelControl19.Size = new System.Drawing.Size(57, 14);
            this.labelControl19.TabIndex = 61;
            this.labelControl19.Text = "Contacto2";
            // 
            // txtContacto1
            // 
            this.txtContacto1.Location = new System.Drawing.Point(96, 14);
            this.txtContacto1.Name = "txtContacto1";
            this.txtContacto1.Properties.MaxLength = 50;
            this.txtContacto1.Size = new System.Drawing.Size(402, 20);
            this.txtContacto1.TabIndex = 18;
            // 
            // labelControl7
            // 
            this.labelControl7.Appearance.Font = new System.Drawing.Font("Tahoma", 9F);
            this.labelControl7.Location = new System.Drawing.Point(5, 17);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Size = new System.Drawing.Size(57, 14);
            this.labelControl7.TabIndex = 59;
            this.labelControl7.Text = "Contacto1";
            // 
            // groupControl2
            // 
            this.groupControl2.Controls.Add(this.dtmFechaCreacion);
            this.groupControl2.Controls.Add(this.labelControl31);
            this.groupControl2.Controls.Add(this.labelControl33);
            this.groupControl2.Controls.Add(this.tgautoretenedor);
            this.groupControl2.Controls.Add(this.labelControl36);
            this.groupControl2.Controls.Add(this.tgaplicareteica);
            this.groupControl2.Controls.Add(this.cmbIdCiudad);
            this.groupControl2.Controls.Add(this.cmbDepartamento);
            this.groupControl2.Controls.Add(this.cmbIdActivdadEconomica);
            this.groupControl2.Controls.Add(this.labelControl29);
            this.groupControl2.Controls.Add(this.chkRetefuente);
            this.groupControl2.Controls.Add(this.btnCalcularDV);
            this.groupControl2.Controls.Add(this.txtDV);
            this.groupControl2.Controls.Add(this.labelControl28);
            this.groupControl2.Controls.Add(this.labelControl21);
            this.groupControl2.Controls.Add(this.txtCxP);
            this.groupControl2.Controls.Add(this.labelControl27);
            this.groupControl2.Controls.Add(this.cmbIdTipoDocumento);
            this.groupControl2.Controls.Add(this.labelControl26);
            this.groupControl2.Controls.Add(this.labelControl25);
            this.groupControl2.Controls.Add(this.labelControl8);
            this.groupControl2.Controls.Add(this.labelControl24);
            this.groupControl2.Controls.Add(this.labelControl23);
            this.groupControl2.Controls.Add(this.txtDiasCredito);
            this.groupControl2.Controls.Add(this.labelControl22);
            this.groupControl2.Controls.Add(this.txtCuenta);
            this.groupControl2.Controls.Add(this.labelControl15);
            this.groupControl2.Controls.Add(this.txtNumero);
            this.groupControl2.Controls.Add(this.labelControl14);
            this.groupControl2.Controls.Add(this.txtApellido2);
            this.groupControl2.Controls.Add(this.labelControl12);
            this.groupControl2.Controls.Add(this.txtApellido1);
            this.groupControl2.Controls.Add(this.labelControl13);
            this.groupControl2.Controls.Add(this.txtNombre2);
            this.groupControl2.Controls.Add(this.labelControl11);
            this.groupControl2.Controls.Add(this.txtNombre1);
            this.groupControl2.Controls.Add(this.labelControl10);
            this.groupControl2.Controls.Add(this.cmbIdBanco);
            this.groupControl2.Controls.Add(this.labelControl9);
            this.groupControl2.Controls.Add(this.chkEstado);
            this.groupControl2.Controls.Add(this.txtRazonSocial);
            this.groupControl2.Controls.Add(this.labelControl2);
            this.groupControl2.Controls.Add(this.txtNit);
            this.groupControl2.Controls.Add(this.labelControl1);
            this.groupControl2.Location = new System.Drawing.Point(24, 46);
            this.groupControl2.Name = "groupControl2";
            this.groupControl2.ShowCaption = false;
            this.groupControl2.Size = new System.Drawing.Size(881, 225);
            this.groupControl2.TabIndex = 36;
            this.groupControl2.Text = "groupControl2";
            this.groupControl2.UseDisabledStatePainter = false;
            // 
            // dtmFechaCreacion
            // 
            this.dtmFechaCreacion.EditValue = null;
            this.dtmFechaCreacion.Enabled = false;
            this.dtmFechaCreacion.Location = new System.Drawing.Point(604, 4);
            this.dtmFechaCreacion.Name = "dtmFechaCreacion";
            this.dtmFechaCreacion.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dtmFechaCreacion.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.dtmFechaCreacion.Properties.DisplayFormat.FormatString = "dd-MM-yyyy";
            this.dtmFechaCreacion.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.dtmFechaCreacion.Properties.EditFormat.FormatString = "dd-MM-yyyy";
            this.dtmFechaCreacion.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.dtmFechaCreacion.Size = new System.Drawing.Size(113, 20);
            this.dtmFechaCreacion.TabIndex = 187;
            // 
            // labelControl31
            // 
            this.labelControl31.Appearance.Font = new System.Drawing.Font("Tahoma", 9F);
            this.labelControl31.Location = new System.Drawing.Point(511, 7);
            this.labelControl31.Name = "labelControl31";
            this.labelControl31.Size = new System.Drawing.Size(82, 14);
            this.labelControl31.TabIndex = 188;
            this.labelControl31.Text = "Fecha Creación";
            // 
            // labelControl33
            // 
            this.labelControl33.Appearance.Font = new System.Drawing.Font("Tahoma", 9F);
            this.labelControl33.Location = new System.Drawing.Point(695, 26);
            this.labelControl33.Name = "labelControl33";
            this.labelControl33.Size = new System.Drawing.Size(82, 14);
            this.labelControl33.TabIndex = 186;
            this.labelControl33.Text = "Autoretenedor";
            // 
            // tgautoretenedor
            // 
            this.tgautoretenedor.Location = new System.Drawing.Point(785, 18);
            this.tgautoretenedor.MenuManager = this.ribbon;
            this.tgautoretenedor.Name = "tgautoretenedor";
            this.tgautoretenedor.Properties.OffText = "NO";
            this.tgautoretenedor.Properties.OnText = "SI";
            this.tgautoretenedor.Size = new System.Drawing.Size(85, 24);
            this.tgautoretenedor.TabIndex = 185;
            // 
            // labelControl36
            // 
            this.labelControl36.Appearance.Font = new System.Drawing.Font("Tahoma", 9F);
            this.labelControl36.Location = new System.Drawing.Point(695, 50);
            this.labelControl36.Name = "labelControl36";
            this.labelControl36.Size = new System.Drawing.Size(80, 14);
            this.labelControl36.TabIndex = 184;
            this.labelControl36.Text = "Aplica ReteICA";
            // 
            // tgaplicareteica
            // 
            this.tgaplicareteica.Location = new System.Drawing.Point(785, 45);
            this.tgaplicareteica.MenuManager = this.ribbon;
            this.tgaplicareteica.Name = "tgaplicareteica";
            this.tgaplicareteica.Properties.OffText = "NO";
            this.tgaplicareteica.Properties.OnText = "SI";
            this.tgaplicareteica.Size = new System.Drawing.Size(85, 24);
            this.tgaplicareteica.TabIndex = 183;
            // 
            // cmbIdCiudad
            // 
            this.cmbIdCiudad.Location = new System.Drawing.Point(118, 137);
            this.cmbIdCiudad.MenuManager = this.ribbon;
            this.cmbIdCiudad.Name = "cmbIdCiudad";
            this.cmbIdCiudad.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbIdCiudad.Properties.ImmediatePopup = true;
            this.cmbIdCiudad.Properties.PopupFilterMode = DevExpress.XtraEditors.PopupFilterMode.Contains;
            this.cmbIdCiudad.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            this.cmbIdCiudad.Properties.View = this.gridView4;
            this.cmbIdCiudad.Size = new System.Drawing.Size(242, 20);
            this.cmbIdCiudad.TabIndex = 182;
            this.cmbIdCiudad.EditValueChanged += new System.EventHandler(this.cmbIdCiudad_EditValueChanged);
            // 
            // gridView4
            // 
            this.gridView4.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.gridView4.Name = "gridView4";
            this.gridView4.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridView4.OptionsView.ShowGroupPanel = false;
            // 
            // cmbDepartamento
            // 
            this.cmbDepartamento.Location = new System.Drawing.Point(118, 115);
            this.cmbDepartamento.MenuManager = this.ribbon;
            this.cmbDepartamento.Name = "cmbDepartamento";
            this.cmbDepartamento.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbDepartamento.Properties.ImmediatePopup = true;
            this.cmbDepartamento.Properties.PopupFilterMode = DevExpress.XtraEditors.PopupFilterMode.Contains;
            this.cmbDepartamento.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            this.cmbDepartamento.Properties.View = this.gridView2;
            this.cmbDepartamento.Size = new System.Drawing.Size(242, 20);
            this.cmbDepartamento.TabIndex = 181;
            this.cmbDepartamento.EditValueChanged += new System.EventHandler(this.cmbDepartamento_SelectionChangeCommitted);
            // 
            // gridView2
            // 
            this.gridView2.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.gridView2.Name = "gridView2";
            this.gridView2.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridView2.OptionsView.ShowGroupPanel = false;
            // 
            // cmbIdActivdadEconomica
            // 
            this.cmbIdActivdadEconomica.Location = new System.Drawing.Point(483, 115);
            this.cmbIdActivdadEconomica.MenuManager = this.ribbon;
            this.cmbIdActivdadEconomica.Name = "cmbIdActivdadEconomica";
            this.cmbIdActivdadEconomica.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbIdActivdadEconomica.Properties.ImmediatePopup = true;
            this.cmbIdActivdadEconomica.Properties.PopupFilterMode = DevExpress.XtraEditors.PopupFilterMode.Contains;
            this.cmbIdActivdadEconomica.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            this.cmbIdActivdadEconomica.Properties.View = this.gridLookUpEdit1View;
            this.cmbIdActivdadEconomica.Size = new System.Drawing.Size(296, 20);
            this.cmbIdActivdadEconomica.TabIndex = 161;
            // 
            // gridLookUpEdit1View
            // 
            this.gridLookUpEdit1View.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.gridLookUpEdit1View.Name = "gridLookUpEdit1View";
            this.gridLookUpEdit1View.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridLookUpEdit1View.OptionsView.ShowGroupPanel = false;
            // 
            // labelControl29
            // 
            this.labelControl29.Appearance.ForeColor = System.Drawing.Color.Red;
            this.labelControl29.Location = new System.Drawing.Point(7, 29);
            this.labelControl29.Name = "labelControl29";
            this.labelControl29.Size = new System.Drawing.Size(6, 13);
            this.labelControl29.TabIndex = 154;
            this.labelControl29.Text = "*";
            // 
            // chkRetefuente
            // 
            this.chkRetefuente.Location = new System.Drawing.Point(253, 203);
            this.chkRetefuente.MenuManager = this.ribbon;
            this.chkRetefuente.Name = "chkRetefuente";
            this.chkRetefuente.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 9F);
            this.chkRetefuente.Properties.Appearance.Options.UseFont = true;
            this.chkRetefuente.Properties.Caption = "Realizar Retefuente";
            this.chkRetefuente.Size = new System.Drawing.Size(145, 19);
            this.chkRetefuente.TabIndex = 153;
            this.chkRetefuente.Visible = false;
            // 
            // btnCalcularDV
            // 
            this.btnCalcularDV.Appearance.Font = new System.Drawing.Font("Tahoma", 9F);
            this.btnCalcularDV.Appearance.Options.UseFont = true;
            this.btnCalcularDV.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnCalcularDV.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.Flat;
            this.btnCalcularDV.Location = new System.Drawing.Point(337, 4);
            this.btnCalcularDV.Name = "btnCalcularDV";
            this.btnCalcularDV.Size = new System.Drawing.Size(78, 21);
            this.btnCalcularDV.TabIndex = 150;
            this.btnCalcularDV.Text = "Calcular DV";
            this.btnCalcularDV.Click += new System.EventHandler(this.btnCalcularDV_Click);
            // 
            // txtDV
            // 
            this.txtDV.Location = new System.Drawing.Point(304, 4);
            this.txtDV.Name = "txtDV";
            this.txtDV.Properties.MaxLength = 1;
            this.txtDV.Size = new System.Drawing.Size(30, 20);
            this.txtDV.TabIndex = 1;
            // 
            // labelControl28
            // 
            this.labelControl28.Appearance.Font = new System.Drawing.Font("Tahoma", 9F);
            this.labelControl28.Location = new System.Drawing.Point(283, 7);
            this.labelControl28.Name = "labelControl28";
            this.labelControl28.Size = new System.Drawing.Size(16, 14);
            this.labelControl28.TabIndex = 100;
            this.labelControl28.Text = "DV";
            // 
            // labelControl21
            // 
            this.labelControl21.Appearance.Font = new System.Drawing.Font("Tahoma", 9F);
            this.labelControl21.Location = new System.Drawing.Point(391, 118);
            this.labelControl21.Name = "labelControl21";
            this.labelControl21.Size = new System.Drawing.Size(77, 14);
            this.labelControl21.TabIndex = 97;
            this.labelControl21.Text = "Actividad Eco.";
            // 
            // txtCxP
            // 
            this.txtCxP.Location = new System.Drawing.Point(118, 181);
            this.txtCxP.Name = "txtCxP";
            this.txtCxP.Properties.MaxLength = 20;
            this.txtCxP.Size = new System.Drawing.Size(139, 20);
            this.txtCxP.TabIndex = 11;
            // 
            // labelControl27
            // 
            this.labelControl27.Appearance.Font = new System.Drawing.Font("Tahoma", 9F);
            this.labelControl27.Location = new System.Drawing.Point(19, 184);
            this.labelControl27.Name = "labelControl27";
            this.labelControl27.Size = new System.Drawing.Size(20, 14);
            this.labelControl27.TabIndex = 96;
            this.labelControl27.Text = "CxP";
            // 
            // cmbIdTipoDocumento
            // 
            this.cmbIdTipoDocumento.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.cmbIdTipoDocumento.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cmbIdTipoDocumento.FormattingEnabled = true;
            this.cmbIdTipoDocumento.Location = new System.Drawing.Point(118, 26);
            this.cmbIdTipoDocumento.Name = "cmbIdTipoDocumento";
            this.cmbIdTipoDocumento.Size = new System.Drawing.Size(157, 21);
            this.cmbIdTipoDocumento.TabIndex = 1;
            // 
            // labelControl26
            // 
            this.labelControl26.Appearance.Font = new System.Drawing.Font("Tahoma", 9F);
            this.labelControl26.Location = new System.Drawing.Point(19, 30);
            this.labelControl26.Name = "labelControl26";
            this.labelControl26.Size = new System.Drawing.Size(92, 14);
            this.labelControl26.TabIndex = 95;
            this.labelControl26.Text = "Tipo Documento";
            // 
            // labelControl25
            // 
            this.labelControl25.Appearance.Font = new System.Drawing.Font("Tahoma", 9F);
            this.labelControl25.Location = new System.Drawing.Point(19, 117);
            this.labelControl25.Name = "labelControl25";
            this.labelControl25.Size = new System.Drawing.Size(79, 14);
            this.labelControl25.TabIndex = 93;
            this.labelControl25.Text = "Departamento";
            // 
            // labelControl8
            // 
            this.labelControl8.Appearance.Font = new System.Drawing.Font("Tahoma", 9F);
            this.labelControl8.Location = new System.Drawing.Point(19, 140);
            this.labelControl8.Name = "labelControl8";
            this.labelControl8.Size = new System.Drawing.Size(36, 14);
            this.labelControl8.TabIndex = 91;
            this.labelControl8.Text = "Ciudad";
            // 
            // labelControl24
            // 
            this.labelControl24.Appearance.ForeColor = System.Drawing.Color.Red;
            this.labelControl24.Location = new System.Drawing.Point(7, 50);
            this.labelControl24.Name = "labelControl24";
            this.labelControl24.Size = new System.Drawing.Size(6, 13);
            this.labelControl24.TabIndex = 73;
            this.labelControl24.Text = "*";
            // 
            // labelControl23
            // 
            this.labelControl23.Appearance.ForeColor = System.Drawing.Color.Red;
            this.labelControl23.Location = new System.Drawing.Point(7, 7);
            this.labelControl23.Name = "labelControl23";
            this.labelControl23.Size = new System.Drawing.Size(6, 13);
            this.labelControl23.TabIndex = 72;
            this.labelControl23.Text = "*";
            // 
            // txtDiasCredito
            // 
            this.txtDiasCredito.EditValue = "";
            this.txtDiasCredito.Location = new System.Drawing.Point(483, 181);
            this.txtDiasCredito.Name = "txtDiasCredito";
            this.txtDiasCredito.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtDiasCredito.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtDiasCredito.Properties.Mask.EditMask = "n0";
            this.txtDiasCredito.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.txtDiasCredito.Properties.MaxLength = 10;
            this.txtDiasCredito.Size = new System.Drawing.Size(58, 20);
            this.txtDiasCredito.TabIndex = 15;
            // 
            // labelControl22
            // 
            this.labelControl22.Appearance.Font = new System.Drawing.Font("Tahoma", 9F);
            this.labelControl22.Location = new System.Drawing.Point(391, 185);
            this.labelControl22.Name = "labelControl22";
            this.labelControl22.Size = new System.Drawing.Size(82, 14);
            this.labelControl22.TabIndex = 71;
            this.labelControl22.Text = "Días de Crédito";
            // 
            // txtCuenta
            // 
            this.txtCuenta.Location = new System.Drawing.Point(483, 159);
            this.txtCuenta.Name = "txtCuenta";
            this.txtCuenta.Properties.MaxLength = 50;
            this.txtCuenta.Size = new System.Drawing.Size(191, 20);
            this.txtCuenta.TabIndex = 14;
            // 
            // labelControl15
            // 
            this.labelControl15.Appearance.Font = new System.Drawing.Font("Tahoma", 9F);
            this.labelControl15.Location = new System.Drawing.Point(391, 162);
            this.labelControl15.Name = "labelControl15";
            this.labelControl15.Size = new System.Drawing.Size(39, 14);
            this.labelControl15.TabIndex = 68;
            this.labelControl15.Text = "Cuenta";
            // 
            // txtNumero
            // 
            this.txtNumero.Location = new System.Drawing.Point(483, 137);
            this.txtNumero.Name = "txtNumero";
            this.txtNumero.Properties.MaxLength = 50;
            this.txtNumero.Size = new System.Drawing.Size(191, 20);
            this.txtNumero.TabIndex = 13;
            // 
            // labelControl14
            // 
            this.labelControl14.Appearance.Font = new System.Drawing.Font("Tahoma", 9F);
            this.labelControl14.Location = new System.Drawing.Point(391, 141);
            this.labelControl14.Name = "labelControl14";
            this.labelControl14.Size = new System.Drawing.Size(43, 14);
            this.labelControl14.TabIndex = 66;
            this.labelControl14.Text = "Número";
            // 
            // txtApellido2
            // 
            this.txtApellido2.Location = new System.Drawing.Point(483, 92);
            this.txtApellido2.Name = "txtApellido2";
            this.txtApellido2.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtApellido2.Properties.MaxLength = 50;
            this.txtApellido2.Size = new System.Drawing.Size(296, 20);
            this.txtApellido2.TabIndex = 6;
            this.txtApellido2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtApellido2_KeyDown);
            this.txtApellido2.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.txtApellido2_PreviewKeyDown);
            // 
            // labelControl12
            // 
            this.labelControl12.Appearance.Font = new System.Drawing.Font("Tahoma", 9F);
            this.labelControl12.Location = new System.Drawing.Point(391, 96);
            this.labelControl12.Name = "labelControl12";
            this.labelControl12.Size = new System.Drawing.Size(49, 14);
            this.labelControl12.TabIndex = 64;
            this.labelControl12.Text = "Apellido2";
            // 
            // txtApellido1
            // 
            this.txtApellido1.Location = new System.Drawing.Point(118, 92);
            this.txtApellido1.Name = "txtApellido1";
            this.txtApellido1.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtApellido1.Properties.MaxLength = 50;
            this.txtApellido1.Size = new System.Drawing.Size(242, 20);
            this.txtApellido1.TabIndex = 5;
            this.txtApellido1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtApellido1_KeyDown);
            this.txtApellido1.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.txtApellido1_PreviewKeyDown);
            // 
            // labelControl13
            // 
            this.labelControl13.Appearance.Font = new System.Drawing.Font("Tahoma", 9F);
            this.labelControl13.Location = new System.Drawing.Point(19, 94);
            this.labelControl13.Name = "labelControl13";
            this.labelControl13.Size = new System.Drawing.Size(49, 14);
            this.labelControl13.TabIndex = 62;
            this.labelControl13.Text = "Apellido1";
            // 
            // txtNombre2
            // 
            this.txtNombre2.Location = new System.Drawing.Point(483, 70);
            this.txtNombre2.Name = "txtNombre2";
            this.txtNombre2.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtNombre2.Properties.MaxLength = 50;
            this.txtNombre2.Size = new System.Drawing.Size(296, 20);
            this.txtNombre2.TabIndex = 4;
            this.txtNombre2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtNombre2_KeyDown);
            this.txtNombre2.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.txtNombre2_PreviewKeyDown);
            // 
            // labelControl11
            // 
            this.labelControl11.Appearance.Font = new System.Drawing.Font("Tahoma", 9F);
            this.labelControl11.Location = new System.Drawing.Point(391, 74);
            this.labelControl11.Name = "labelControl11";
            this.labelControl11.Size = new System.Drawing.Size(50, 14);
            this.labelControl11.TabIndex = 60;
            this.labelControl11.Text = "Nombre2";
            // 
            // txtNombre1
            // 
            this.txtNombre1.Location = new System.Drawing.Point(118, 70);
            this.txtNombre1.Name = "txtNombre1";
            this.txtNombre1.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtNombre1.Properties.MaxLength = 50;
            this.txtNombre1.Size = new System.Drawing.Size(242, 20);
            this.txtNombre1.TabIndex = 3;
            this.txtNombre1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtNombre1_KeyDown);
            this.txtNombre1.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.txtNombre1_PreviewKeyDown);
            // 
            // labelControl10
            // 
            this.labelControl10.Appearance.Font = new System.Drawing.Font("Tahoma", 9F);
            this.labelControl10.Location = new System.Drawing.Point(19, 72);
            this.labelControl10.Name = "labelControl10";
            this.labelControl10.Size = new System.Drawing.Size(50, 14);
            this.labelControl10.TabIndex = 58;
            this.labelControl10.Text = "Nombre1";
            // 
            // cmbIdBanco
            // 
            this.cmbIdBanco.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.cmbIdBanco.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cmbIdBanco.FormattingEnabled = true;
            this.cmbIdBanco.Location = new System.Drawing.Point(118, 159);
            this.cmbIdBanco.Name = "cmbIdBanco";
            this.cmbIdBanco.Size = new System.Drawing.Size(242, 21);
            this.cmbIdBanco.TabIndex = 10;
            // 
            // labelControl9
            // 
            this.labelControl9.Appearance.Font = new System.Drawing.Font("Tahoma", 9F);
            this.labelControl9.Location = new System.Drawing.Point(19, 163);
            this.labelControl9.Name = "labelControl9";
            this.labelControl9.Size = new System.Drawing.Size(33, 14);
            this.labelControl9.TabIndex = 54;
            this.labelControl9.Text = "Banco";
            // 
            // chkEstado
            // 
            this.chkEstado.Location = new System.Drawing.Point(431, 5);
            this.chkEstado.MenuManager = this.ribbon;
            this.chkEstado.Name = "chkEstado";
            this.chkEstado.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 9F);
            this.chkEstado.Properties.Appearance.Options.UseFont = true;
            this.chkEstado.Properties.Caption = "Estado";
            this.chkEstado.Size = new System.Drawing.Size(71, 19);
            this.chkEstado.TabIndex = 16;
            // 
            // txtRazonSocial
            // 
            this.txtRazonSocial.Location = new System.Drawing.Point(118, 48);
            this.txtRazonSocial.Name = "txtRazonSocial";
            this.txtRazonSocial.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtRazonSocial.Properties.MaxLength = 100;
            this.txtRazonSocial.Size = new System.Drawing.Size(473, 20);
            this.txtRazonSocial.TabIndex = 2;
            // 
            // labelControl2
            // 
            this.labelControl2.Appearance.Font = new System.Drawing.Font("Tahoma", 9F);
            this.labelControl2.Location = new System.Drawing.Point(19, 50);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(66, 14);
            this.labelControl2.TabIndex = 51;
            this.labelControl2.Text = "Razón Social";
            // 
            // txtNit
            // 
            this.txtNit.Location = new System.Drawing.Point(118, 4);
            this.txtNit.Name = "txtNit";
            this.txtNit.Properties.MaxLength = 50;
            this.txtNit.Size = new System.Drawing.Size(157, 20);
            this.txtNit.TabIndex = 0;
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Font = new System.Drawing.Font("Tahoma", 9F);
            this.labelControl1.Location = new System.Drawing.Point(19, 6);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(48, 14);
            this.labelControl1.TabIndex = 48;
            this.labelControl1.Text = "Nit ó C.C";
            // 
            // grdProveedor
            // 
            this.grdProveedor.Location = new System.Drawing.Point(12, 292);
            this.grdProveedor.MainView = this.grdDetalle;
            this.grdProveedor.Name = "grdProveedor";
            this.grdProveedor.Size = new System.Drawing.Size(905, 202);
            this.grdProveedor.TabIndex = 34;
            this.grdProveedor.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.grdDetalle,
            this.gridView1});
            this.grdProveedor.DoubleClick += new System.EventHandler(this.grdProveedor_DoubleClick);
            // 
            // grdDetalle
            // 
            this.grdDetalle.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.grdDetalle.GridControl = this.grdProveedor;
            this.grdDetalle.HorzScrollVisibility = DevExpress.XtraGrid.Views.Base.ScrollVisibility.Never;
            this.grdDetalle.Name = "grdDetalle";
            this.grdDetalle.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.grdDetalle.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.grdDetalle.OptionsBehavior.AllowIncrementalSearch = true;
            this.grdDetalle.OptionsBehavior.Editable = false;
            this.grdDetalle.OptionsSelection.EnableAppearanceFocusedRow = false;
            this.grdDetalle.OptionsSelection.MultiSelect = true;
            this.grdDetalle.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CellSelect;
            this.grdDetalle.OptionsView.ColumnAutoWidth = false;
            this.grdDetalle.OptionsView.EnableAppearanceOddRow = true;
            this.grdDetalle.OptionsView.ShowAutoFilterRow = true;
            // 
            // gridView1
            // 
            this.gridView1.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.gridView1.GridControl = this.grdProveedor;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridView1.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridView1.OptionsBehavior.AllowIncrementalSearch = true;
            this.gridView1.OptionsBehavior.Editable = false;
            this.gridView1.OptionsSelection.EnableAppearanceFocusedRow = false;
            this.gridView1.OptionsSelection.MultiSelect = true;
            this.gridView1.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CellSelect;
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.CustomizationFormText = "layoutControlGroup1";
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem2,
            this.splitterItem1,
            this.tabbedControlGroup1});
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup1.Name = "Root";
            this.layoutControlGroup1.Size = new System.Drawing.Size(929, 506);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.grdProveedor;
            this.layoutControlItem2.CustomizationFormText = "layoutControlItem2";
            this.layoutControlItem2.Location = new System.Drawing.Point(0, 280);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Size = new System.Drawing.Size(909, 206);
            this.layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem2.TextVisible = false;
            // 
            // splitterItem1
            // 
            this.splitterItem1.AllowHotTrack = true;
            this.splitterItem1.CustomizationFormText = "splitterItem1";
            this.splitterItem1.Location = new System.Drawing.Point(0, 275);
            this.splitterItem1.Name = "splitterItem1";
            this.splitterItem1.Size = new System.Drawing.Size(909, 5);
            // 
            // tabbedControlGroup1
            // 
            this.tabbedControlGroup1.CustomizationFormText = "tabbedControlGroup1";
            this.tabbedControlGroup1.Location = new System.Drawing.Point(0, 0);
            this.tabbedControlGroup1.Name = "tabbedControlGroup1";
            this.tabbedControlGroup1.SelectedTabPage = this.lyGeneral;
            this.tabbedControlGroup1.SelectedTabPageIndex = 0;
            this.tabbedControlGroup1.Size = new System.Drawing.Size(909, 275);
            this.tabbedControlGroup1.TabPages.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lyGeneral,
            this.lyContacto,
            this.lyclasificacion});
            // 
            // lyGeneral
            // 
            this.lyGeneral.AppearanceTabPage.Header.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.lyGeneral.AppearanceTabPage.Header.Options.UseFont = true;
            this.lyGeneral.CustomizationFormText = "General";
            this.lyGeneral.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem3});
            this.lyGeneral.Location = new System.Drawing.Point(0, 0);
            this.lyGeneral.Name = "lyGeneral";
            this.lyGeneral.Size = new System.Drawing.Size(885, 229);
            this.lyGeneral.Text = "General";
            // 
            // layoutControlItem3
            // 
            this.layoutControlItem3.Control = this.groupControl2;
            this.layoutControlItem3.CustomizationFormText = "layoutControlItem3";
            this.layoutControlItem3.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem3.Name = "layoutControlItem3";
            this.layoutControlItem3.Size = new System.Drawing.Size(885, 229);
            this.layoutControlItem3.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem3.TextVisible = false;
            // 
            // lyContacto
            // 
            this.lyContacto.AppearanceTabPage.Header.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.lyContacto.AppearanceTabPage.Header.Options.UseFont = true;
            this.lyContacto.CustomizationFormText = "Contacto";
            this.lyContacto.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem4});
            this.lyContacto.Location = new System.Drawing.Point(0, 0);
            this.lyContacto.Name = "lyContacto";
            this.lyContacto.Size = new System.Drawing.Size(885, 229);
            this.lyContacto.Text = "Contacto";
            // 
            // layoutControlItem4
            // 
            this.layoutControlItem4.Control = this.groupControl3;
            this.layoutControlItem4.CustomizationFormText = "layoutControlItem4";
            this.layoutControlItem4.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem4.Name = "layoutControlItem4";
            this.layoutControlItem4.Size = new System.Drawing.Size(885, 229);
            this.layoutControlItem4.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem4.TextVisible = false;
            // 
            // lyclasificacion
            // 
            this.lyclasificacion.CustomizationFormText = "Clasificación";
            this.lyclasificacion.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem1});
            this.lyclasificacion.Location = new System.Drawing.Point(0, 0);
            this.lyclasificacion.Name = "lyclasificacion";
            this.lyclasificacion.Size = new System.Drawing.Size(885, 229);
            this.lyclasificacion.Text = "Clasificación";
            this.lyclasificacion.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.grpclasificacion;
            this.layoutControlItem1.CustomizationFormText = "layoutControlItem1";
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(885, 229);
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextVisible = false;
            // 
            // drarolorMaestroProveedores
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(929, 608);
            this.Controls.Add(this.layoutControl1);
            this.Controls.Add(this.ribbon);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "drarolorMaestroProveedores";
            this.Ribbon = this.ribbon;
            this.Tag = "39";
            this.Text = "Maestro de Proveedores";
            this.Load += new System.EventHandler(this.drarolorMaestroProveedores_Load);
            ((System.ComponentModel.ISupportInitialize)(this.ribbon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grpclasificacion)).EndInit();
            this.grpclasificacion.ResumeLayout(false);
            this.grpclasificacion.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lstclasificacion)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl3)).EndInit();
            this.groupControl3.ResumeLayout(false);
            this.groupControl3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtCelular.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDireccion.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEmail.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTelefono3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTelefono2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFax.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTelefono1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtContacto3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtContacto2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtContacto1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).EndInit();
            this.groupControl2.ResumeLayout(false);
            this.groupControl2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dtmFechaCreacion.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtmFechaCreacion.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tgautoretenedor.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tgaplicareteica.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbIdCiudad.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbDepartamento.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbIdActivdadEconomica.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridLookUpEdit1View)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkRetefuente.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDV.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCxP.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDiasCredito.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCuenta.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNumero.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtApellido2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtApellido1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNombre2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNombre1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEstado.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtRazonSocial.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdProveedor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdDetalle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitterItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabbedControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lyGeneral)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lyContacto)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lyclasificacion)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion


        private DevExpress.XtraBars.Ribbon.RibbonControl ribbon;
        private DevExpress.XtraBars.BarButtonItem bbPrimero;
        private DevExpress.XtraBars.BarButtonItem bbAnterior;
        private DevExpress.XtraBars.BarButtonItem bbNuevo;
        private DevExpress.XtraBars.BarButtonItem bbCancelar;
        private DevExpress.XtraBars.BarButtonItem bbEditar;
        private DevExpress.XtraBars.BarButtonItem bbSiguiente;
        private DevExpress.XtraBars.BarButtonItem bbUltimo;
        private DevExpress.XtraBars.BarButtonItem bbImprimir;
        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPage2;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rbpgEdicion;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rbpgNavegacion;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rbpgImpresion;
        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPage1;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup1;
        private DevExpress.XtraBars.BarButtonItem barButtonItem1;
        private DevExpress.XtraBars.BarButtonItem barButtonItem2;
        private DevExpress.XtraBars.BarButtonItem barButtonItem3;
        private DevExpress.XtraBars.BarButtonItem barButtonItem4;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup2;
        private DevExpress.XtraBars.BarButtonItem barButtonItem5;
        private DevExpress.XtraBars.BarButtonItem barButtonItem6;
        private DevExpress.XtraBars.BarButtonItem barButtonItem7;
        private DevExpress.XtraBars.BarButtonItem barButtonItem8;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup6;
        private DevExpress.XtraBars.BarButtonItem barButtonItem10;
        private DevExpress.XtraPrinting.Preview.PrintPreviewStaticItem printPreviewStaticItem3;
        private DevExpress.XtraBars.BarStaticItem barStaticItem2;
        private DevExpress.XtraBars.BarButtonItem barButtonItem11;
        private DevExpress.XtraPrinting.Preview.PrintPreviewStaticItem printPreviewStaticItem4;
        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraGrid.GridControl grdProveedor;
        private DevExpress.XtraGrid.Views.Grid.GridView grdDetalle;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraLayout.SplitterItem splitterItem1;
        private DevExpress.XtraEditors.GroupControl groupControl3;
        private DevExpress.XtraEditors.TextEdit txtTelefono3;
        private DevExpress.XtraEditors.LabelControl labelControl17;
        private DevExpress.XtraEditors.TextEdit txtTelefono2;
        private DevExpress.XtraEditors.LabelControl labelControl16;
        private DevExpress.XtraEditors.TextEdit txtFax;
        private DevExpress.XtraEditors.TextEdit txtTelefono1;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.TextEdit txtContacto3;
        private DevExpress.XtraEditors.LabelControl labelControl20;
        private DevExpress.XtraEditors.TextEdit txtContacto2;
        private DevExpress.XtraEditors.LabelControl labelControl19;
        private DevExpress.XtraEditors.TextEdit txtContacto1;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        private DevExpress.XtraEditors.GroupControl groupControl2;
        private DevExpress.XtraEditors.TextEdit txtCuenta;
        private DevExpress.XtraEditors.LabelControl labelControl15;
        private DevExpress.XtraEditors.TextEdit txtNumero;
        private DevExpress.XtraEditors.LabelControl labelControl14;
        private DevExpress.XtraEditors.TextEdit txtApellido2;
        private DevExpress.XtraEditors.LabelControl labelControl12;
        private DevExpress.XtraEditors.TextEdit txtApellido1;
        private DevExpress.XtraEditors.LabelControl labelControl13;
        private DevExpress.XtraEditors.TextEdit txtNombre2;
        private DevExpress.XtraEditors.LabelControl labelControl11;
        private DevExpress.XtraEditors.TextEdit txtNombre1;
        private DevExpress.XtraEditors.LabelControl labelControl10;
        private System.Windows.Forms.ComboBox cmbIdBanco;
        private DevExpress.XtraEditors.LabelControl labelControl9;
        private DevExpress.XtraEditors.CheckEdit chkEstado;
        private DevExpress.XtraEditors.TextEdit txtRazonSocial;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.TextEdit txtNit;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraLayout.TabbedControlGroup tabbedControlGroup1;
        private DevExpress.XtraLayout.LayoutControlGroup lyGeneral;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
        private DevExpress.XtraLayout.LayoutControlGroup lyContacto;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
        private DevExpress.XtraEditors.TextEdit txtDiasCredito;
        private DevExpress.XtraEditors.LabelControl labelControl22;
        private DevExpress.XtraBars.BarButtonItem bbAyuda;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rbpgAyuda;
        private DevExpress.XtraEditors.LabelControl labelControl24;
        private DevExpress.XtraEditors.LabelControl labelControl23;
        private DevExpress.XtraEditors.LabelControl labelControl25;
        private DevExpress.XtraEditors.LabelControl labelControl8;
        private DevExpress.XtraEditors.TextEdit txtDireccion;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.TextEdit txtEmail;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.TextEdit txtCelular;
        private DevExpress.XtraEditors.LabelControl labelControl18;
        private System.Windows.Forms.ComboBox cmbIdTipoDocumento;
        private DevExpress.XtraEditors.LabelControl labelControl26;
        private DevExpress.XtraBars.BarButtonItem bbCerrar;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rbpgCerrar;
        private DevExpress.XtraEditors.TextEdit txtCxP;
        private DevExpress.XtraEditors.LabelControl labelControl27;
        private DevExpress.XtraBars.BarButtonItem bbHistorial;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rbpgHistorial;
        private DevExpress.XtraEditors.TextEdit txtDV;
        private DevExpress.XtraEditors.LabelControl labelControl28;
        private DevExpress.XtraEditors.SimpleButton btnCalcularDV;
        private DevExpress.XtraEditors.CheckEdit chkRetefuente;
        private DevExpress.XtraEditors.LabelControl labelControl29;
        private DevExpress.XtraLayout.LayoutControlGroup lyclasificacion;
        private DevExpress.XtraEditors.GroupControl grpclasificacion;
        private DevExpress.XtraEditors.LabelControl labelControl30;
        private System.Windows.Forms.ComboBox cmbclasificacion;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraEditors.CheckedListBoxControl lstclasificacion;
        private DevExpress.XtraBars.BarButtonItem bbGuardar;
        private DevExpress.XtraEditors.GridLookUpEdit cmbIdActivdadEconomica;
        private DevExpress.XtraGrid.Views.Grid.GridView gridLookUpEdit1View;
        private DevExpress.XtraEditors.LabelControl labelControl21;
        private DevExpress.XtraEditors.GridLookUpEdit cmbIdCiudad;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView4;
        private DevExpress.XtraEditors.GridLookUpEdit cmbDepartamento;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView2;
        private DevExpress.XtraEditors.LabelControl labelControl36;
        private DevExpress.XtraEditors.ToggleSwitch tgaplicareteica;
        private DevExpress.XtraEditors.LabelControl labelControl33;
        private DevExpress.XtraEditors.ToggleSwitch tgautoretenedor;
        private DevExpress.XtraEditors.DateEdit dtmFechaCreacion;
        private DevExpress.XtraEditors.LabelControl labelControl31;
    }
}
