using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using DevExpress.XtraNavBar;
using DevExpress.XtraPrinting;
using DevExpress.XtraBars;
namespace SELRAZO.Formularios
{
    public partial class drarolorMaestroReferencias : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        #region Methods

        private void InitializeComponentPart2()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(drarolorMaestroReferencias));
            vwBarCode.KeyDown += new System.Windows.Forms.KeyEventHandler(vwBarCode_KeyDown);
            // 
            // gridView2
            // 
            this.gridView2.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.gridView2.GridControl = this.grdBarCode;
            this.gridView2.Name = "gridView2";
            this.gridView2.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridView2.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridView2.OptionsBehavior.AllowIncrementalSearch = true;
            this.gridView2.OptionsBehavior.Editable = false;
            this.gridView2.OptionsSelection.EnableAppearanceFocusedRow = false;
            this.gridView2.OptionsSelection.MultiSelect = true;
            this.gridView2.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CellSelect;
            // 
            // bbExportarBarCode
            // 
            this.bbExportarBarCode.Caption = "Exportar";
            this.bbExportarBarCode.Glyph = ((System.Drawing.Image)(resources.GetObject("bbExportarBarCode.Glyph")));
            this.bbExportarBarCode.Id = 117;
            this.bbExportarBarCode.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bbExportarBarCode.LargeGlyph")));
            this.bbExportarBarCode.LargeGlyphDisabled = ((System.Drawing.Image)(resources.GetObject("bbExportarBarCode.LargeGlyphDisabled")));
            this.bbExportarBarCode.Name = "bbExportarBarCode";
            this.bbExportarBarCode.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbExportarBarCode_ItemClick);
            // 
            // bbImportarBarcode
            // 
            this.bbImportarBarcode.Caption = "Importar";
            this.bbImportarBarcode.Glyph = ((System.Drawing.Image)(resources.GetObject("bbImportarBarcode.Glyph")));
            this.bbImportarBarcode.Id = 118;
            this.bbImportarBarcode.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bbImportarBarcode.LargeGlyph")));
            this.bbImportarBarcode.Name = "bbImportarBarcode";
            this.bbImportarBarcode.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbImportarBarcode_ItemClick);
            // 
            // bbexportardiseñoetiqueta
            // 
            this.bbexportardiseñoetiqueta.Caption = "Exportar excel para imprimir etiquetas";
            this.bbexportardiseñoetiqueta.Glyph = ((System.Drawing.Image)(resources.GetObject("bbexportardiseñoetiqueta.Glyph")));
            this.bbexportardiseñoetiqueta.Id = 121;
            this.bbexportardiseñoetiqueta.Name = "bbexportardiseñoetiqueta";
            this.bbexportardiseñoetiqueta.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbexportardiseñoetiqueta_ItemClick);
            // 
            // bbImprimirEtiquetaProductoPlantillaBarTender
            // 
            this.bbImprimirEtiquetaProductoPlantillaBarTender.Caption = "Imprimir etiquetas desde una plantilla BarTender";
            this.bbImprimirEtiquetaProductoPlantillaBarTender.Glyph = ((System.Drawing.Image)(resources.GetObject("bbImprimirEtiquetaProductoPlantillaBarTender.Glyph")));
            this.bbImprimirEtiquetaProductoPlantillaBarTender.Id = 122;
            this.bbImprimirEtiquetaProductoPlantillaBarTender.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bbImprimirEtiquetaProductoPlantillaBarTender.LargeGlyph")));
            this.bbImprimirEtiquetaProductoPlantillaBarTender.Name = "bbImprimirEtiquetaProductoPlantillaBarTender";
            this.bbImprimirEtiquetaProductoPlantillaBarTender.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbImprimirEtiquetaProductoPlantillaBarTender_ItemClick);
            // 
            // ribbonPage2
            // 
            this.ribbonPage2.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.rbpgMenuPrincipal,
            this.rbpgEdicion,
            this.rbpgNavegacion,
            this.rbpgBusqueda,
            this.rbpgImpresion,
            this.rbpgAyuda,
            this.rbpgCerrar});
            this.ribbonPage2.Name = "ribbonPage2";
            this.ribbonPage2.Text = "Menú";
            // 
            // rbpgMenuPrincipal
            // 
            this.rbpgMenuPrincipal.ItemLinks.Add(this.bbMenuPrincipal);
            this.rbpgMenuPrincipal.Name = "rbpgMenuPrincipal";
            this.rbpgMenuPrincipal.Text = "Menu Principal";
            // 
            // rbpgEdicion
            // 
            this.rbpgEdicion.ItemLinks.Add(this.bbNuevo);
            this.rbpgEdicion.ItemLinks.Add(this.bbGuardar);
            this.rbpgEdicion.ItemLinks.Add(this.bbEditar);
            this.rbpgEdicion.ItemLinks.Add(this.bbCancelar);
            this.rbpgEdicion.ItemLinks.Add(this.bbEliminar);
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
            this.rbpgBusqueda.ItemLinks.Add(this.bbBuscar);
            this.rbpgBusqueda.Name = "rbpgBusqueda";
            this.rbpgBusqueda.ShowCaptionButton = false;
            this.rbpgBusqueda.Text = "Busqueda";
            // 
            // rbpgImpresion
            // 
            this.rbpgImpresion.ItemLinks.Add(this.bbInformeRecetas);
            this.rbpgImpresion.ItemLinks.Add(this.bbActualizarImpresoras);
            this.rbpgImpresion.ItemLinks.Add(this.bbReplicarEnEmpresas);
            this.rbpgImpresion.ItemLinks.Add(this.bblistaprecios);
            this.rbpgImpresion.ItemLinks.Add(this.bblotes);
            this.rbpgImpresion.ItemLinks.Add(this.barSubItem1);
            this.rbpgImpresion.Name = "rbpgImpresion";
            this.rbpgImpresion.ShowCaptionButton = false;
            this.rbpgImpresion.Text = "Datos";
            // 
            // rbpgAyuda
            // 
            this.rbpgAyuda.Glyph = ((System.Drawing.Image)(resources.GetObject("rbpgAyuda.Glyph")));
            this.rbpgAyuda.ItemLinks.Add(this.bbAyuda);
            this.rbpgAyuda.ItemLinks.Add(this.bbExportar);
            this.rbpgAyuda.ItemLinks.Add(this.bbActualizarPrecios);
            this.rbpgAyuda.Name = "rbpgAyuda";
            this.rbpgAyuda.ShowCaptionButton = false;
            this.rbpgAyuda.Text = "+ Opciones";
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
            this.ribbonPageGroup1.Name = "ribbonPageGroup1";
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
            this.barButtonItem5.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("barButtonItem5.LargeGlyph")));
            this.barButtonItem5.Name = "barButtonItem5";
            this.barButtonItem5.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            // 
            // barButtonItem6
            // 
            this.barButtonItem6.Caption = "Registro Anterior";
            this.barButtonItem6.Description = "Registro Anterior";
            this.barButtonItem6.Id = 14;
            this.barButtonItem6.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("barButtonItem6.LargeGlyph")));
            this.barButtonItem6.Name = "barButtonItem6";
            this.barButtonItem6.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            // 
            // barButtonItem7
            // 
            this.barButtonItem7.Caption = "Registro Siguiente";
            this.barButtonItem7.Id = 19;
            this.barButtonItem7.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("barButtonItem7.LargeGlyph")));
            this.barButtonItem7.Name = "barButtonItem7";
            // 
            // barButtonItem8
            // 
            this.barButtonItem8.Caption = "Ultimo Registro";
            this.barButtonItem8.Id = 20;
            this.barButtonItem8.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("barButtonItem8.LargeGlyph")));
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
            this.barButtonItem10.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("barButtonItem10.LargeGlyph")));
            this.barButtonItem10.Name = "barButtonItem10";
            // 
            // barButtonItem1
            // 
            this.barButtonItem1.Caption = "Nuevo";
            this.barButtonItem1.Id = 15;
            this.barButtonItem1.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("barButtonItem1.LargeGlyph")));
            this.barButtonItem1.Name = "barButtonItem1";
            this.barButtonItem1.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            // 
            // barButtonItem2
            // 
            this.barButtonItem2.Caption = "Guardar";
            this.barButtonItem2.Id = 16;
            this.barButtonItem2.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("barButtonItem2.LargeGlyph")));
            this.barButtonItem2.Name = "barButtonItem2";
            this.barButtonItem2.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            // 
            // barButtonItem3
            // 
            this.barButtonItem3.Caption = "Editar";
            this.barButtonItem3.Id = 18;
            this.barButtonItem3.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("barButtonItem3.LargeGlyph")));
            this.barButtonItem3.Name = "barButtonItem3";
            this.barButtonItem3.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            // 
            // barButtonItem4
            // 
            this.barButtonItem4.Caption = "Cancelar";
            this.barButtonItem4.Id = 17;
            this.barButtonItem4.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("barButtonItem4.LargeGlyph")));
            this.barButtonItem4.Name = "barButtonItem4";
            this.barButtonItem4.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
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
            this.barStaticItem2.Visibility = DevExpress.XtraBars.BarItemVisibility.OnlyInRuntime;
            // 
            // barButtonItem11
            // 
            this.barButtonItem11.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Left;
            this.barButtonItem11.Enabled = false;
            this.barButtonItem11.Id = 72;
            this.barButtonItem11.Name = "barButtonItem11";
            this.barButtonItem11.Visibility = DevExpress.XtraBars.BarItemVisibility.OnlyInRuntime;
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
            // groupControl1
            // 
            this.groupControl1.Controls.Add(this.txtPrecioVentaRappi);
            this.groupControl1.Controls.Add(this.labelControl68);
            this.groupControl1.Controls.Add(this.chkRappi);
            this.groupControl1.Controls.Add(this.txtDesperdicio);
            this.groupControl1.Controls.Add(this.labelControl67);
            this.groupControl1.Controls.Add(this.labelControl66);
            this.groupControl1.Controls.Add(this.cmbSubcategorias);
            this.groupControl1.Controls.Add(this.labelControl65);
            this.groupControl1.Controls.Add(this.txtReferenciaProveedor);
            this.groupControl1.Controls.Add(this.labelControl64);
            this.groupControl1.Controls.Add(this.rdgTarifaIBUA);
            this.groupControl1.Controls.Add(this.txtCantidadML_IBUA);
            this.groupControl1.Controls.Add(this.labelControl73);
            this.groupControl1.Controls.Add(this.txtIBUA);
            this.groupControl1.Controls.Add(this.labelControl63);
            this.groupControl1.Controls.Add(this.txtICUI);
            this.groupControl1.Controls.Add(this.labelControl62);
            this.groupControl1.Controls.Add(this.txtIPC);
            this.groupControl1.Controls.Add(this.labelControl61);
            this.groupControl1.Controls.Add(this.txtFacturaCompra);
            this.groupControl1.Controls.Add(this.labelControl60);
            this.groupControl1.Controls.Add(this.txtManifiesto);
            this.groupControl1.Controls.Add(this.labelControl32);
            this.groupControl1.Controls.Add(this.rdgClasificacionimpuesto);
            this.groupControl1.Controls.Add(this.lblFechaVencimientoInv);
            this.groupControl1.Controls.Add(this.txtregistroinvima);
            this.groupControl1.Controls.Add(this.labelControl56);
            this.groupControl1.Controls.Add(this.chkmanejavencimiento);
            this.groupControl1.Controls.Add(this.groupBoxMetodoLote);
            this.groupControl1.Controls.Add(this.chkmanejalotes);
            this.groupControl1.Controls.Add(this.cmbIdBodega);
            this.groupControl1.Controls.Add(this.lblbodega);
            this.groupControl1.Controls.Add(this.dtmfechavencimiento);
            this.groupControl1.Controls.Add(this.txtcostoreal);
            this.groupControl1.Controls.Add(this.groupBox2);
            this.groupControl1.Controls.Add(this.groupBox1);
            this.groupControl1.Controls.Add(this.txtNumeroMinimoToques);
            this.groupControl1.Controls.Add(this.lblnumtoqueminimo);
            this.groupControl1.Controls.Add(this.chkSolicitaPeluquero);
            this.groupControl1.Controls.Add(this.chkModificaPrecio);
            this.groupControl1.Controls.Add(this.txtNumeroMaximoToques);
            this.groupControl1.Controls.Add(this.lblnumtoquemaximo);
            this.groupControl1.Controls.Add(this.chkAgotado);
            this.groupControl1.Controls.Add(this.groupControl7);
            this.groupControl1.Controls.Add(this.cmbIdGrupoCaracteristicas);
            this.groupControl1.Controls.Add(this.lblGrupoComentarios);
            this.groupControl1.Controls.Add(this.chkmetalcontrolado);
            this.groupControl1.Controls.Add(this.chkmanejaseriales);
            this.groupControl1.Controls.Add(this.labelControl49);
            this.groupControl1.Controls.Add(this.txtCostoEstandar);
            this.groupControl1.Controls.Add(this.labelControl14);
            this.groupControl1.Controls.Add(this.groupControl6);
            this.groupControl1.Controls.Add(this.txtPorRentabilidad);
            this.groupControl1.Controls.Add(this.labelControl43);
            this.groupControl1.Controls.Add(this.txtPorcPrecioV1);
            this.groupControl1.Controls.Add(this.cmbIdUnidadProduccion);
            this.groupControl1.Controls.Add(this.txtPorcPrecioV4);
            this.groupControl1.Controls.Add(this.labelControl41);
            this.groupControl1.Controls.Add(this.labelControl33);
            this.groupControl1.Controls.Add(this.txtPorcPrecioV3);
            this.groupControl1.Controls.Add(this.btnActualizarLinea);
            this.groupControl1.Controls.Add(this.labelControl44);
            this.groupControl1.Controls.Add(this.cmbIdLinea);
            this.groupControl1.Controls.Add(this.txtPorcPrecioV2);
            this.groupControl1.Controls.Add(this.labelControl42);
            this.groupControl1.Controls.Add(this.labelControl45);
            this.groupControl1.Controls.Add(this.txtImpoconsumo);
            this.groupControl1.Controls.Add(this.labelControl46);
            this.groupControl1.Controls.Add(this.labelControl40);
            this.groupControl1.Controls.Add(this.cmbSubgrupos);
            this.groupControl1.Controls.Add(this.labelControl39);
            this.groupControl1.Controls.Add(this.popupGridBarCode);
            this.groupControl1.Controls.Add(this.txtComisión);
            this.groupControl1.Controls.Add(this.labelControl37);
            this.groupControl1.Controls.Add(this.chkCompuesto);
            this.groupControl1.Controls.Add(this.txtIVA);
            this.groupControl1.Controls.Add(this.labelControl13);
            this.groupControl1.Controls.Add(this.chkPrecioVentaDorales);
            this.groupControl1.Controls.Add(this.btnActualizarGrupo);
            this.groupControl1.Controls.Add(this.txtHomologacion);
            this.groupControl1.Controls.Add(this.cmbConceptoContable);
            this.groupControl1.Controls.Add(this.labelConceptoContable);
            this.groupControl1.Controls.Add(this.labelControl31);
            this.groupControl1.Controls.Add(this.labelControl30);
            this.groupControl1.Controls.Add(this.labelControl29);
            this.groupControl1.Controls.Add(this.labelControl28);
            this.groupControl1.Controls.Add(this.txtHasta4);
            this.groupControl1.Controls.Add(this.labelControl25);
            this.groupControl1.Controls.Add(this.txtDesde4);
            this.groupControl1.Controls.Add(this.labelControl26);
            this.groupControl1.Controls.Add(this.txtHasta3);
            this.groupControl1.Controls.Add(this.labelControl23);
            this.groupControl1.Controls.Add(this.txtDesde3);
            this.groupControl1.Controls.Add(this.labelControl24);
            this.groupControl1.Controls.Add(this.txtHasta2);
            this.groupControl1.Controls.Add(this.labelControl21);
            this.groupControl1.Controls.Add(this.txtDesde2);
            this.groupControl1.Controls.Add(this.labelControl22);
            this.groupControl1.Controls.Add(this.txtHasta1);
            this.groupControl1.Controls.Add(this.labelControl20);
            this.groupControl1.Controls.Add(this.txtDesde1);
            this.groupControl1.Controls.Add(this.labelControl19);
            this.groupControl1.Controls.Add(this.txtDescuento);
            this.groupControl1.Controls.Add(this.labelControl18);
            this.groupControl1.Controls.Add(this.chkTipo);
            this.groupControl1.Controls.Add(this.txtPrecioVenta4);
            this.groupControl1.Controls.Add(this.labelControl17);
            this.groupControl1.Controls.Add(this.txtPrecioVenta3);
            this.groupControl1.Controls.Add(this.labelControl16);
            this.groupControl1.Controls.Add(this.txtPrecioVenta2);
            this.groupControl1.Controls.Add(this.labelControl15);
            this.groupControl1.Controls.Add(this.txtPrecioInicial);
            this.groupControl1.Controls.Add(this.labelControl12);
            this.groupControl1.Controls.Add(this.labelControl11);
            this.groupControl1.Controls.Add(this.txtUbicacion);
            this.groupControl1.Controls.Add(this.labelControl10);
            this.groupControl1.Controls.Add(this.txtPrecioVenta1);
            this.groupControl1.Controls.Add(this.labelControl8);
            this.groupControl1.Controls.Add(this.txtStockMaximo);
            this.groupControl1.Controls.Add(this.labelControl6);
            this.groupControl1.Controls.Add(this.txtStockMinimo);
            this.groupControl1.Controls.Add(this.labelControl7);
            this.groupControl1.Controls.Add(this.cmbIdUnidad);
            this.groupControl1.Controls.Add(this.labelControl3);
            this.groupControl1.Controls.Add(this.cmbIdCentroCosto);
            this.groupControl1.Controls.Add(this.labelControl5);
            this.groupControl1.Controls.Add(this.cmbIdGrupo);
            this.groupControl1.Controls.Add(this.LabelControl4);
            this.groupControl1.Controls.Add(this.chkEstado);
            this.groupControl1.Controls.Add(this.txtDescripcion);
            this.groupControl1.Controls.Add(this.labelControl2);
            this.groupControl1.Controls.Add(this.txtIdReferencia);
            this.groupControl1.Controls.Add(this.labelControl1);
            this.groupControl1.Controls.Add(this.popupGridBusqueda);
            this.groupControl1.Location = new System.Drawing.Point(31, 59);
            this.groupControl1.LookAndFeel.SkinName = "Office 2013";
            this.groupControl1.LookAndFeel.UseDefaultLookAndFeel = false;
            this.groupControl1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.ShowCaption = false;
            this.groupControl1.Size = new System.Drawing.Size(1135, 551);
            this.groupControl1.TabIndex = 37;
            this.groupControl1.Text = "groupControl1";
            this.groupControl1.UseDisabledStatePainter = false;
            // 
            // chkRappi
            // 
            this.chkRappi.Location = new System.Drawing.Point(660, 34);
            this.chkRappi.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.chkRappi.MenuManager = this.ribbon;
            this.chkRappi.Name = "chkRappi";
            this.chkRappi.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 9F);
            this.chkRappi.Properties.Appearance.Options.UseFont = true;
            this.chkRappi.Properties.Caption = "Rappi";
            this.chkRappi.Size = new System.Drawing.Size(73, 22);
            this.chkRappi.TabIndex = 262;
            this.chkRappi.Visible = false;
            // 
            // txtDesperdicio
            // 
            this.txtDesperdicio.EditValue = "0";
            this.txtDesperdicio.Location = new System.Drawing.Point(514, 289);
            this.txtDesperdicio.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtDesperdicio.Name = "txtDesperdicio";
            this.txtDesperdicio.Properties.Appearance.Options.UseTextOptions = true;
            this.txtDesperdicio.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtDesperdicio.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtDesperdicio.Properties.Mask.EditMask = "n0";
            this.txtDesperdicio.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.txtDesperdicio.Properties.MaxLength = 2;
            this.txtDesperdicio.Size = new System.Drawing.Size(48, 22);
            this.txtDesperdicio.TabIndex = 260;
            // 
            // labelControl67
            // 
            this.labelControl67.Appearance.Font = new System.Drawing.Font("Tahoma", 9F);
            this.labelControl67.Location = new System.Drawing.Point(408, 294);
            this.labelControl67.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.labelControl67.Name = "labelControl67";
            this.labelControl67.Size = new System.Drawing.Size(105, 18);
            this.labelControl67.TabIndex = 261;
            this.labelControl67.Text = "Desperdicio (%)";
            // 
            // labelControl66
            // 
            this.labelControl66.Appearance.Font = new System.Drawing.Font("Tahoma", 9F);
            this.labelControl66.Location = new System.Drawing.Point(15, 116);
            this.labelControl66.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.labelControl66.Name = "labelControl66";
            this.labelControl66.Size = new System.Drawing.Size(83, 18);
            this.labelControl66.TabIndex = 259;
            this.labelControl66.Text = "Subcategoria";
            // 
            // cmbSubcategorias
            // 
            this.cmbSubcategorias.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.cmbSubcategorias.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cmbSubcategorias.FormattingEnabled = true;
            this.cmbSubcategorias.Location = new System.Drawing.Point(146, 113);
            this.cmbSubcategorias.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cmbSubcategorias.Name = "cmbSubcategorias";
            this.cmbSubcategorias.Size = new System.Drawing.Size(258, 24);
            this.cmbSubcategorias.TabIndex = 258;
            // 
            // labelControl65
            // 
            this.labelControl65.Appearance.Font = new System.Drawing.Font("Tahoma", 9F);
            this.labelControl65.Location = new System.Drawing.Point(661, 367);
            this.labelControl65.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.labelControl65.Name = "labelControl65";
            this.labelControl65.Size = new System.Drawing.Size(139, 18);
            this.labelControl65.TabIndex = 257;
            this.labelControl65.Text = "Referencia proveedor";
            // 
            // txtReferenciaProveedor
            // 
            this.txtReferenciaProveedor.Location = new System.Drawing.Point(803, 362);
            this.txtReferenciaProveedor.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtReferenciaProveedor.Name = "txtReferenciaProveedor";
            this.txtReferenciaProveedor.Properties.MaxLength = 50;
            this.txtReferenciaProveedor.Size = new System.Drawing.Size(210, 22);
            this.txtReferenciaProveedor.TabIndex = 256;
            // 
            // labelControl64
            // 
            this.labelControl64.Appearance.Font = new System.Drawing.Font("Tahoma", 9F);
            this.labelControl64.Location = new System.Drawing.Point(196, 343);
            this.labelControl64.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.labelControl64.Name = "labelControl64";
            this.labelControl64.Size = new System.Drawing.Size(78, 18);
            this.labelControl64.TabIndex = 255;
            this.labelControl64.Text = "Tarifa IBUA";
            // 
            // rdgTarifaIBUA
            // 
            this.rdgTarifaIBUA.EditValue = 0;
            this.rdgTarifaIBUA.Location = new System.Drawing.Point(271, 338);
            this.rdgTarifaIBUA.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.rdgTarifaIBUA.MenuManager = this.ribbon;
            this.rdgTarifaIBUA.Name = "rdgTarifaIBUA";
            this.rdgTarifaIBUA.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(0, "0"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(28, "28"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(38, "38"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(65, "65")});
            this.rdgTarifaIBUA.Size = new System.Drawing.Size(166, 28);
            this.rdgTarifaIBUA.TabIndex = 254;
            this.rdgTarifaIBUA.ToolTip = "Metodo lote";
            this.rdgTarifaIBUA.EditValueChanged += new System.EventHandler(this.rdgTarifaIBUA_EditValueChanged);
            // 
            // txtCantidadML_IBUA
            // 
            this.txtCantidadML_IBUA.EditValue = "0";
            this.txtCantidadML_IBUA.Location = new System.Drawing.Point(525, 341);
            this.txtCantidadML_IBUA.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtCantidadML_IBUA.Name = "txtCantidadML_IBUA";
            this.txtCantidadML_IBUA.Properties.Appearance.Options.UseTextOptions = true;
            this.txtCantidadML_IBUA.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtCantidadML_IBUA.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtCantidadML_IBUA.Properties.Mask.EditMask = "c2";
            this.txtCantidadML_IBUA.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.txtCantidadML_IBUA.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.txtCantidadML_IBUA.Properties.MaxLength = 16;
            this.txtCantidadML_IBUA.Size = new System.Drawing.Size(75, 22);
            this.txtCantidadML_IBUA.TabIndex = 253;
            this.txtCantidadML_IBUA.EditValueChanged += new System.EventHandler(this.txtCantidadML_IBUA_EditValueChanged);
            // 
            // labelControl73
            // 
            this.labelControl73.Appearance.Font = new System.Drawing.Font("Tahoma", 9F);
            this.labelControl73.Location = new System.Drawing.Point(442, 345);
            this.labelControl73.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.labelControl73.Name = "labelControl73";
            this.labelControl73.Size = new System.Drawing.Size(80, 18);
            this.labelControl73.TabIndex = 252;
            this.labelControl73.Text = "Cantidad ML";
            // 
            // txtIBUA
            // 
            this.txtIBUA.EditValue = "0";
            this.txtIBUA.Enabled = false;
            this.txtIBUA.Location = new System.Drawing.Point(667, 341);
            this.txtIBUA.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtIBUA.Name = "txtIBUA";
            this.txtIBUA.Properties.Appearance.Options.UseTextOptions = true;
            this.txtIBUA.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtIBUA.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtIBUA.Properties.Mask.EditMask = "c2";
            this.txtIBUA.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.txtIBUA.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.txtIBUA.Properties.MaxLength = 16;
            this.txtIBUA.Size = new System.Drawing.Size(100, 22);
            this.txtIBUA.TabIndex = 216;
            // 
            // labelControl63
            // 
            this.labelControl63.Appearance.Font = new System.Drawing.Font("Tahoma", 9F);
            this.labelControl63.Location = new System.Drawing.Point(602, 343);
            this.labelControl63.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.labelControl63.Name = "labelControl63";
            this.labelControl63.Size = new System.Drawing.Size(66, 18);
            this.labelControl63.TabIndex = 215;
            this.labelControl63.Text = "IMP IBUA";
            // 
            // txtICUI
            // 
            this.txtICUI.EditValue = "0";
            this.txtICUI.Location = new System.Drawing.Point(146, 336);
            this.txtICUI.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtICUI.Name = "txtICUI";
            this.txtICUI.Properties.Appearance.Options.UseTextOptions = true;
            this.txtICUI.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtICUI.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtICUI.Properties.Mask.EditMask = "n0";
            this.txtICUI.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.txtICUI.Properties.MaxLength = 2;
            this.txtICUI.Size = new System.Drawing.Size(48, 22);
            this.txtICUI.TabIndex = 214;
            // 
            // labelControl62
            // 
            this.labelControl62.Appearance.Font = new System.Drawing.Font("Tahoma", 9F);
            this.labelControl62.Location = new System.Drawing.Point(17, 338);
            this.labelControl62.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.labelControl62.Name = "labelControl62";
            this.labelControl62.Size = new System.Drawing.Size(94, 18);
            this.labelControl62.TabIndex = 213;
            this.labelControl62.Text = "IMP ICUI (%)";
            // 
            // txtIPC
            // 
            this.txtIPC.EditValue = "0";
            this.txtIPC.Location = new System.Drawing.Point(643, 315);
            this.txtIPC.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtIPC.Name = "txtIPC";
            this.txtIPC.Properties.Appearance.Options.UseTextOptions = true;
            this.txtIPC.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtIPC.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtIPC.Properties.Mask.EditMask = "c2";
            this.txtIPC.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.txtIPC.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.txtIPC.Properties.MaxLength = 16;
            this.txtIPC.Size = new System.Drawing.Size(100, 22);
            this.txtIPC.TabIndex = 212;
            // 
            // labelControl61
            // 
            this.labelControl61.Appearance.Font = new System.Drawing.Font("Tahoma", 9F);
            this.labelControl61.Location = new System.Drawing.Point(615, 320);
            this.labelControl61.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.labelControl61.Name = "labelControl61";
            this.labelControl61.Size = new System.Drawing.Size(23, 18);
            this.labelControl61.TabIndex = 211;
            this.labelControl61.Text = "IPC";
            // 
            // txtFacturaCompra
            // 
            this.txtFacturaCompra.Location = new System.Drawing.Point(512, 112);
            this.txtFacturaCompra.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtFacturaCompra.Name = "txtFacturaCompra";
            this.txtFacturaCompra.Properties.MaxLength = 100;
            this.txtFacturaCompra.Size = new System.Drawing.Size(232, 22);
            this.txtFacturaCompra.TabIndex = 210;
            // 
            // labelControl60
            // 
            this.labelControl60.Appearance.Font = new System.Drawing.Font("Tahoma", 9F);
            this.labelControl60.Location = new System.Drawing.Point(408, 116);
            this.labelControl60.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.labelControl60.Name = "labelControl60";
            this.labelControl60.Size = new System.Drawing.Size(49, 18);
            this.labelControl60.TabIndex = 209;
            this.labelControl60.Text = "Factura";
            // 
            // txtManifiesto
            // 
            this.txtManifiesto.Location = new System.Drawing.Point(512, 86);
            this.txtManifiesto.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtManifiesto.Name = "txtManifiesto";
            this.txtManifiesto.Properties.MaxLength = 100;
            this.txtManifiesto.Size = new System.Drawing.Size(232, 22);
            this.txtManifiesto.TabIndex = 208;
            // 
            // labelControl32
            // 
            this.labelControl32.Appearance.Font = new System.Drawing.Font("Tahoma", 9F);
            this.labelControl32.Location = new System.Drawing.Point(408, 90);
            this.labelControl32.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.labelControl32.Name = "labelControl32";
            this.labelControl32.Size = new System.Drawing.Size(65, 18);
            this.labelControl32.TabIndex = 207;
            this.labelControl32.Text = "Manifiesto";
            // 
            // rdgClasificacionimpuesto
            // 
            this.rdgClasificacionimpuesto.Location = new System.Drawing.Point(196, 281);
            this.rdgClasificacionimpuesto.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.rdgClasificacionimpuesto.MenuManager = this.ribbon;
            this.rdgClasificacionimpuesto.Name = "rdgClasificacionimpuesto";
            this.rdgClasificacionimpuesto.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem("n", "Gravado"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem("excluido", "Excluido"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem("exento", "Exento"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem("impuestobolsa", "Impuest bolsa")});
            this.rdgClasificacionimpuesto.Size = new System.Drawing.Size(210, 54);
            this.rdgClasificacionimpuesto.TabIndex = 206;
            this.rdgClasificacionimpuesto.ToolTip = "Metodo lote";
            // 
            // lblFechaVencimientoInv
            // 
            this.lblFechaVencimientoInv.Appearance.Font = new System.Drawing.Font("Tahoma", 9F);
            this.lblFechaVencimientoInv.Location = new System.Drawing.Point(751, 69);
            this.lblFechaVencimientoInv.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.lblFechaVencimientoInv.Name = "lblFechaVencimientoInv";
            this.lblFechaVencimientoInv.Size = new System.Drawing.Size(100, 18);
            this.lblFechaVencimientoInv.TabIndex = 205;
            this.lblFechaVencimientoInv.Text = "Fecha vec. inv.";
            // 
            // txtregistroinvima
            // 
            this.txtregistroinvima.Location = new System.Drawing.Point(512, 60);
            this.txtregistroinvima.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtregistroinvima.Name = "txtregistroinvima";
            this.txtregistroinvima.Properties.MaxLength = 100;
            this.txtregistroinvima.Size = new System.Drawing.Size(232, 22);
            this.txtregistroinvima.TabIndex = 204;
            // 
            // labelControl56
            // 
            this.labelControl56.Appearance.Font = new System.Drawing.Font("Tahoma", 9F);
            this.labelControl56.Location = new System.Drawing.Point(408, 64);
            this.labelControl56.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.labelControl56.Name = "labelControl56";
            this.labelControl56.Size = new System.Drawing.Size(98, 18);
            this.labelControl56.TabIndex = 203;
            this.labelControl56.Text = "Registro invima";
            // 
            // chkmanejavencimiento
            // 
            this.chkmanejavencimiento.Location = new System.Drawing.Point(814, 34);
            this.chkmanejavencimiento.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.chkmanejavencimiento.MenuManager = this.ribbon;
            this.chkmanejavencimiento.Name = "chkmanejavencimiento";
            this.chkmanejavencimiento.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 9F);
            this.chkmanejavencimiento.Properties.Appearance.Options.UseFont = true;
            this.chkmanejavencimiento.Properties.Caption = "Maneja vencimiento";
            this.chkmanejavencimiento.Size = new System.Drawing.Size(176, 22);
            this.chkmanejavencimiento.TabIndex = 202;
            // 
            // groupBoxMetodoLote
            // 
            this.groupBoxMetodoLote.Controls.Add(this.rdgmetodolote);
            this.groupBoxMetodoLote.Location = new System.Drawing.Point(1001, 1);
            this.groupBoxMetodoLote.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.groupBoxMetodoLote.Name = "groupBoxMetodoLote";
            this.groupBoxMetodoLote.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.groupBoxMetodoLote.Size = new System.Drawing.Size(105, 98);
            this.groupBoxMetodoLote.TabIndex = 201;
            this.groupBoxMetodoLote.TabStop = false;
            this.groupBoxMetodoLote.Text = "Metodo lote";
            // 
            // rdgmetodolote
            // 
            this.rdgmetodolote.Location = new System.Drawing.Point(7, 17);
            this.rdgmetodolote.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.rdgmetodolote.MenuManager = this.ribbon;
            this.rdgmetodolote.Name = "rdgmetodolote";
            this.rdgmetodolote.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem("N", "Ninguno"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem("L", "Lifo"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem("F", "Fifo")});
            this.rdgmetodolote.Size = new System.Drawing.Size(85, 75);
            this.rdgmetodolote.TabIndex = 200;
            this.rdgmetodolote.ToolTip = "Metodo lote";
            // 
            // chkmanejalotes
            // 
            this.chkmanejalotes.Location = new System.Drawing.Point(881, 10);
            this.chkmanejalotes.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.chkmanejalotes.MenuManager = this.ribbon;
            this.chkmanejalotes.Name = "chkmanejalotes";
            this.chkmanejalotes.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 9F);
            this.chkmanejalotes.Properties.Appearance.Options.UseFont = true;
            this.chkmanejalotes.Properties.Caption = "Maneja lotes";
            this.chkmanejalotes.Size = new System.Drawing.Size(122, 22);
            this.chkmanejalotes.TabIndex = 199;
            // 
            // cmbIdBodega
            // 
            this.cmbIdBodega.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.cmbIdBodega.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cmbIdBodega.FormattingEnabled = true;
            this.cmbIdBodega.Location = new System.Drawing.Point(146, 194);
            this.cmbIdBodega.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cmbIdBodega.Name = "cmbIdBodega";
            this.cmbIdBodega.Size = new System.Drawing.Size(258, 24);
            this.cmbIdBodega.TabIndex = 5;
            // 
            // lblbodega
            // 
            this.lblbodega.Appearance.Font = new System.Drawing.Font("Tahoma", 9F);
            this.lblbodega.Location = new System.Drawing.Point(15, 199);
            this.lblbodega.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.lblbodega.Name = "lblbodega";
            this.lblbodega.Size = new System.Drawing.Size(49, 18);
            this.lblbodega.TabIndex = 198;
            this.lblbodega.Text = "Bodega";
            // 
            // dtmfechavencimiento
            // 
            this.dtmfechavencimiento.EditValue = null;
            this.dtmfechavencimiento.Location = new System.Drawing.Point(860, 64);
            this.dtmfechavencimiento.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.dtmfechavencimiento.Name = "dtmfechavencimiento";
            this.dtmfechavencimiento.Properties.AppearanceDisabled.Options.UseTextOptions = true;
        }
        #endregion
    }
}
