using System;
using System.Drawing;
using System.Windows.Forms;

namespace SELRAZO.Formularios
{
    public partial class drarolorMaestroReferenciasCorta : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        private void InitializeComponentPart2()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(drarolorMaestroReferenciasCorta));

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
            this.bbexportardiseñoetiqueta.Id = 122;
            this.bbexportardiseñoetiqueta.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bbexportardiseñoetiqueta.LargeGlyph")));
            this.bbexportardiseñoetiqueta.Name = "bbexportardiseñoetiqueta";
            this.bbexportardiseñoetiqueta.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbexportardiseñoetiqueta_ItemClick);
            //
            // bbImprimirEtiquetaProductoPlantillaBarTender
            //
            this.bbImprimirEtiquetaProductoPlantillaBarTender.Caption = "Imprimir etiquetas desde una plantilla BarTender";
            this.bbImprimirEtiquetaProductoPlantillaBarTender.Glyph = ((System.Drawing.Image)(resources.GetObject("bbImprimirEtiquetaProductoPlantillaBarTender.Glyph")));
            this.bbImprimirEtiquetaProductoPlantillaBarTender.Id = 123;
            this.bbImprimirEtiquetaProductoPlantillaBarTender.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bbImprimirEtiquetaProductoPlantillaBarTender.LargeGlyph")));
            this.bbImprimirEtiquetaProductoPlantillaBarTender.Name = "bbImprimirEtiquetaProductoPlantillaBarTender";
            this.bbImprimirEtiquetaProductoPlantillaBarTender.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbImprimirEtiquetaProductoPlantillaBarTender_ItemClick);
            //
            // bbImprimirEtiquetas
            //
            this.bbImprimirEtiquetas.Caption = "Imprimir Etiquetas";
            this.bbImprimirEtiquetas.Glyph = ((System.Drawing.Image)(resources.GetObject("bbImprimirEtiquetas.Glyph")));
            this.bbImprimirEtiquetas.Id = 121;
            this.bbImprimirEtiquetas.Name = "bbImprimirEtiquetas";
            this.bbImprimirEtiquetas.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbImprimirEtiquetas_ItemClick);

            this.ribbonPage2.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[7] { this.rbpgMenuPrincipal, this.rbpgEdicion, this.rbpgNavegacion,
                this.rbpgBusqueda, this.rbpgImpresion, this.rbpgAyuda, this.rbpgCerrar });
            this.ribbonPage2.Name = "ribbonPage2";
            this.ribbonPage2.Text = "Menú";
            //
            //rbpgMenuPrincipal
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
            this.rbpgImpresion.ItemLinks.Add(this.bbImprimirEtiquetas);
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
            
            this.rbpgAyuda.Glyph = (System.Drawing.Image)resources.GetObject("rbpgAyuda.Glyph");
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
            this.ribbonPage1.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[3] { this.ribbonPageGroup1, this.ribbonPageGroup2, this.ribbonPageGroup6 });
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
            this.printPreviewStaticItem3.TextAlignment = StringAlignment.Near;
            this.printPreviewStaticItem3.Type = "PageOfPages";
            // 
            // barStaticItem2
            // 
            this.barStaticItem2.Id = 69;
            this.barStaticItem2.Name = "barStaticItem2";
            this.barStaticItem2.TextAlignment = StringAlignment.Near;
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
            this.printPreviewStaticItem4.TextAlignment = StringAlignment.Near;
            this.printPreviewStaticItem4.Type = "ZoomFactorText";
            this.printPreviewStaticItem4.Width = 42;

            this.groupControl1.Controls.Add(this.txtDesperdicio);
            this.groupControl1.Controls.Add(this.labelControl75);
            this.groupControl1.Controls.Add(this.labelControl74);
            this.groupControl1.Controls.Add(this.cmbSubcategorias);
            this.groupControl1.Controls.Add(this.labelControl72);
            this.groupControl1.Controls.Add(this.labelControl71);
            this.groupControl1.Controls.Add(this.labelControl70);
            this.groupControl1.Controls.Add(this.txtReferenciaProveedor);
            this.groupControl1.Controls.Add(this.labelControl69);
            this.groupControl1.Controls.Add(this.rdgTarifaIBUA);
            this.groupControl1.Controls.Add(this.txtCantidadML_IBUA);
            this.groupControl1.Controls.Add(this.labelControl73);
            this.groupControl1.Controls.Add(this.txtIBUA);
            this.groupControl1.Controls.Add(this.labelControl67);
            this.groupControl1.Controls.Add(this.txtICUI);
            this.groupControl1.Controls.Add(this.labelControl68);
            this.groupControl1.Controls.Add(this.txtIPC);
            this.groupControl1.Controls.Add(this.labelControl66);
            this.groupControl1.Controls.Add(this.txtFacturaCompra);
            this.groupControl1.Controls.Add(this.labelControl65);
            this.groupControl1.Controls.Add(this.txtManifiesto);
            this.groupControl1.Controls.Add(this.labelControl64);
            this.groupControl1.Controls.Add(this.labelControl60);
            this.groupControl1.Controls.Add(this.cmbBodegaEntrada);
            this.groupControl1.Controls.Add(this.labelControl63);
            this.groupControl1.Controls.Add(this.labelControl62);
            this.groupControl1.Controls.Add(this.cmbConsecutivo);
            this.groupControl1.Controls.Add(this.labelControl61);
            this.groupControl1.Controls.Add(this.labelControl59);
            this.groupControl1.Controls.Add(this.txtCantidadInventario);
            this.groupControl1.Controls.Add(this.rdgClasificacionimpuesto);
            this.groupControl1.Controls.Add(this.lblFechaVencimientoInv);
            this.groupControl1.Controls.Add(this.chkmanejavencimiento);
            this.groupControl1.Controls.Add(this.groupBoxMetodoLote);
            this.groupControl1.Controls.Add(this.chkmanejalotes);
            this.groupControl1.Controls.Add(this.lblbodega);
            this.groupControl1.Controls.Add(this.dtmfechavencimiento);
            this.groupControl1.Controls.Add(this.txtcostoreal);
            this.groupControl1.Controls.Add(this.groupBox2);
            this.groupControl1.Controls.Add(this.txtDescuento);
            this.groupControl1.Controls.Add(this.labelControl18);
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
            this.groupControl1.Controls.Add(this.txtModelos);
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
            this.groupControl1.Controls.Add(this.labelControl32);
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
            this.groupControl1.Location = new System.Drawing.Point(24, 46);
            this.groupControl1.LookAndFeel.SkinName = "Office 2013";
            this.groupControl1.LookAndFeel.UseDefaultLookAndFeel = false;
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.ShowCaption = false;
            this.groupControl1.Size = new System.Drawing.Size(858, 354);
            this.groupControl1.TabIndex = 37;
            this.groupControl1.Text = "groupControl1";
            this.groupControl1.UseDisabledStatePainter = false;
            // 
            // labelControl74
            // 
            this.labelControl74.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl74.Location = new System.Drawing.Point(13, 121);
            this.labelControl74.Name = "labelControl74";
            this.labelControl74.Size = new System.Drawing.Size(71, 14);
            this.labelControl74.TabIndex = 265;
            this.labelControl74.Text = "Subcategoria";
            // 
            // cmbSubcategorias
            // 
            this.cmbSubcategorias.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.cmbSubcategorias.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cmbSubcategorias.FormattingEnabled = true;
            this.cmbSubcategorias.Location = new System.Drawing.Point(125, 119);
            this.cmbSubcategorias.Name = "cmbSubcategorias";
            this.cmbSubcategorias.Size = new System.Drawing.Size(222, 21);
            this.cmbSubcategorias.TabIndex = 264;
            // 
            // labelControl72
            // 
            this.labelControl72.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl72.Location = new System.Drawing.Point(15, 145);
            this.labelControl72.Name = "labelControl72";
            this.labelControl72.Size = new System.Drawing.Size(28, 14);
            this.labelControl72.TabIndex = 263;
            this.labelControl72.Text = "Linea";
            // 
            // labelControl71
            // 
            this.labelControl71.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl71.Location = new System.Drawing.Point(14, 98);
            this.labelControl71.Name = "labelControl71";
            this.labelControl71.Size = new System.Drawing.Size(53, 14);
            this.labelControl71.TabIndex = 262;
            this.labelControl71.Text = "Subgrupo";
            // 
            // labelControl70
            // 
            this.labelControl70.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl70.Location = new System.Drawing.Point(353, 100);
            this.labelControl70.Name = "labelControl70";
            this.labelControl70.Size = new System.Drawing.Size(117, 14);
            this.labelControl70.TabIndex = 261;
            this.labelControl70.Text = "Referencia proveedor";
            // 
            // txtReferenciaProveedor
            // 
            this.txtReferenciaProveedor.Location = new System.Drawing.Point(473, 96);
            this.txtReferenciaProveedor.Name = "txtReferenciaProveedor";
            this.txtReferenciaProveedor.Properties.MaxLength = 50;
            this.txtReferenciaProveedor.Size = new System.Drawing.Size(180, 20);
            this.txtReferenciaProveedor.TabIndex = 260;
            // 
            // labelControl69
            // 
            this.labelControl69.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl69.Location = new System.Drawing.Point(224, 262);
            this.labelControl69.Name = "labelControl69";
            this.labelControl69.Size = new System.Drawing.Size(61, 14);
            this.labelControl69.TabIndex = 259;
            this.labelControl69.Text = "Tarifa IBUA";
            // 
            // rdgTarifaIBUA
            // 
            this.rdgTarifaIBUA.EditValue = ((long)(0));
            this.rdgTarifaIBUA.Location = new System.Drawing.Point(288, 258);
            this.rdgTarifaIBUA.MenuManager = this.ribbon;
            this.rdgTarifaIBUA.Name = "rdgTarifaIBUA";
            this.rdgTarifaIBUA.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(((long)(0)), "0"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(((long)(28)), "28"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(((long)(55)), "55")});
            this.rdgTarifaIBUA.Size = new System.Drawing.Size(107, 23);
            this.rdgTarifaIBUA.TabIndex = 258;
            this.rdgTarifaIBUA.ToolTip = "Metodo lote";
            this.rdgTarifaIBUA.EditValueChanged += new System.EventHandler(this.rdgTarifaIBUA_EditValueChanged);
            // 
            // txtCantidadML_IBUA
            // 
            this.txtCantidadML_IBUA.EditValue = "0";
            this.txtCantidadML_IBUA.Location = new System.Drawing.Point(457, 261);
            this.txtCantidadML_IBUA.Name = "txtCantidadML_IBUA";
            this.txtCantidadML_IBUA.Properties.Appearance.Options.UseTextOptions = true;
            this.txtCantidadML_IBUA.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtCantidadML_IBUA.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtCantidadML_IBUA.Properties.Mask.EditMask = "c2";
            this.txtCantidadML_IBUA.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.txtCantidadML_IBUA.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.txtCantidadML_IBUA.Properties.MaxLength = 16;
            this.txtCantidadML_IBUA.Size = new System.Drawing.Size(64, 20);
            this.txtCantidadML_IBUA.TabIndex = 257;
            this.txtCantidadML_IBUA.EditValueChanged += new System.EventHandler(this.txtCantidadML_IBUA_EditValueChanged);
            // 
            // labelControl73
            // 
            this.labelControl73.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl73.Location = new System.Drawing.Point(403, 264);
            this.labelControl73.Name = "labelControl73";
            this.labelControl73.Size = new System.Drawing.Size(48, 14);
            this.labelControl73.TabIndex = 256;
            this.labelControl73.Text = "Cant. ML";
            // 
            // txtIBUA
            // 
            this.txtIBUA.EditValue = "0";
            this.txtIBUA.Enabled = false;
            this.txtIBUA.Location = new System.Drawing.Point(558, 237);
            this.txtIBUA.Name = "txtIBUA";
            this.txtIBUA.Properties.Appearance.Options.UseTextOptions = true;
            this.txtIBUA.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtIBUA.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtIBUA.Properties.Mask.EditMask = "c2";
            this.txtIBUA.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.txtIBUA.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.txtIBUA.Properties.MaxLength = 16;
            this.txtIBUA.Size = new System.Drawing.Size(79, 20);
            this.txtIBUA.TabIndex = 226;
            // 
            // labelControl67
            // 
            this.labelControl67.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl67.Location = new System.Drawing.Point(502, 240);
            this.labelControl67.Name = "labelControl67";
            this.labelControl67.Size = new System.Drawing.Size(51, 14);
            this.labelControl67.TabIndex = 225;
            this.labelControl67.Text = "IMP IBUA";
            // 
            // txtICUI
            // 
            this.txtICUI.EditValue = "0";
            this.txtICUI.Location = new System.Drawing.Point(447, 237);
            this.txtICUI.Name = "txtICUI";
            this.txtICUI.Properties.Appearance.Options.UseTextOptions = true;
            this.txtICUI.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtICUI.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtICUI.Properties.Mask.EditMask = "n0";
            this.txtICUI.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.txtICUI.Properties.MaxLength = 2;
            this.txtICUI.Size = new System.Drawing.Size(51, 20);
            this.txtICUI.TabIndex = 224;
            // 
            // labelControl68
            // 
            this.labelControl68.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl68.Location = new System.Drawing.Point(367, 239);
            this.labelControl68.Name = "labelControl68";
            this.labelControl68.Size = new System.Drawing.Size(73, 14);
            this.labelControl68.TabIndex = 223;
            this.labelControl68.Text = "IMP ICUI (%)";
            // 
            // txtIPC
            // 
            this.txtIPC.EditValue = "0";
            this.txtIPC.Location = new System.Drawing.Point(286, 235);
            this.txtIPC.Name = "txtIPC";
            this.txtIPC.Properties.Appearance.Options.UseTextOptions = true;
            this.txtIPC.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtIPC.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtIPC.Properties.Mask.EditMask = "c2";
            this.txtIPC.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.txtIPC.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.txtIPC.Properties.MaxLength = 16;
            this.txtIPC.Size = new System.Drawing.Size(69, 20);
            this.txtIPC.TabIndex = 222;
            // 
            // labelControl66
            // 
            this.labelControl66.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl66.Location = new System.Drawing.Point(225, 238);
            this.labelControl66.Name = "labelControl66";
            this.labelControl66.Size = new System.Drawing.Size(18, 14);
            this.labelControl66.TabIndex = 221;
            this.labelControl66.Text = "IPC";
            // 
            // txtFacturaCompra
            // 
            this.txtFacturaCompra.Location = new System.Drawing.Point(440, 189);
            this.txtFacturaCompra.Name = "txtFacturaCompra";
            this.txtFacturaCompra.Properties.MaxLength = 100;
            this.txtFacturaCompra.Size = new System.Drawing.Size(199, 20);
            this.txtFacturaCompra.TabIndex = 220;
            // 
            // labelControl65
            // 
            this.labelControl65.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl65.Location = new System.Drawing.Point(353, 191);
            this.labelControl65.Name = "labelControl65";
            this.labelControl65.Size = new System.Drawing.Size(40, 14);
            this.labelControl65.TabIndex = 219;
            this.labelControl65.Text = "Factura";
            // 
            // txtManifiesto
            // 
            this.txtManifiesto.Location = new System.Drawing.Point(440, 167);
            this.txtManifiesto.Name = "txtManifiesto";
            this.txtManifiesto.Properties.MaxLength = 100;
            this.txtManifiesto.Size = new System.Drawing.Size(199, 20);
            this.txtManifiesto.TabIndex = 218;
            // 
            // labelControl64
            // 
            this.labelControl64.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl64.Location = new System.Drawing.Point(353, 170);
            this.labelControl64.Name = "labelControl64";
            this.labelControl64.Size = new System.Drawing.Size(54, 14);
            this.labelControl64.TabIndex = 217;
            this.labelControl64.Text = "Manifiesto";
            // 
            // labelControl60
            // 
            this.labelControl60.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl60.Location = new System.Drawing.Point(353, 53);
            this.labelControl60.Name = "labelControl60";
            this.labelControl60.Size = new System.Drawing.Size(66, 14);
            this.labelControl60.TabIndex = 216;
            this.labelControl60.Text = "Consecutivo";
            // 
            // cmbBodegaEntrada
            // 
            this.cmbBodegaEntrada.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.cmbBodegaEntrada.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cmbBodegaEntrada.FormattingEnabled = true;
            this.cmbBodegaEntrada.Location = new System.Drawing.Point(441, 73);
            this.cmbBodegaEntrada.Name = "cmbBodegaEntrada";
            this.cmbBodegaEntrada.Size = new System.Drawing.Size(269, 21);
            this.cmbBodegaEntrada.TabIndex = 215;
            // 
            // labelControl63
            // 
            this.labelControl63.Appearance.ForeColor = System.Drawing.Color.Red;
            this.labelControl63.Location = new System.Drawing.Point(422, 54);
            this.labelControl63.Name = "labelControl63";
            this.labelControl63.Size = new System.Drawing.Size(6, 13);
            this.labelControl63.TabIndex = 214;
            this.labelControl63.Text = "*";
            // 
            // labelControl62
            // 
            this.labelControl62.Appearance.ForeColor = System.Drawing.Color.Red;
            this.labelControl62.Location = new System.Drawing.Point(422, 79);
            this.labelControl62.Name = "labelControl62";
            this.labelControl62.Size = new System.Drawing.Size(6, 13);
            this.labelControl62.TabIndex = 213;
            this.labelControl62.Text = "*";
            // 
            // cmbConsecutivo
            // 
            this.cmbConsecutivo.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.cmbConsecutivo.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cmbConsecutivo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbConsecutivo.ForeColor = System.Drawing.Color.DarkRed;
            this.cmbConsecutivo.FormattingEnabled = true;
            this.cmbConsecutivo.ItemHeight = 13;
            this.cmbConsecutivo.Location = new System.Drawing.Point(441, 50);
            this.cmbConsecutivo.Name = "cmbConsecutivo";
            this.cmbConsecutivo.Size = new System.Drawing.Size(269, 21);
            this.cmbConsecutivo.TabIndex = 211;
            // 
            // labelControl61
            // 
            this.labelControl61.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl61.Location = new System.Drawing.Point(353, 78);
            this.labelControl61.Name = "labelControl61";
            this.labelControl61.Size = new System.Drawing.Size(41, 14);
            this.labelControl61.TabIndex = 210;
            this.labelControl61.Text = "Bodega";
            // 
            // labelControl59
            // 
            this.labelControl59.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl59.Location = new System.Drawing.Point(353, 147);
            this.labelControl59.Name = "labelControl59";
            this.labelControl59.Size = new System.Drawing.Size(104, 14);
            this.labelControl59.TabIndex = 208;
            this.labelControl59.Text = "Cantidad inventario";
            // 
            // txtCantidadInventario
            // 
            this.txtCantidadInventario.EditValue = "0";
            this.txtCantidadInventario.Location = new System.Drawing.Point(466, 144);
            this.txtCantidadInventario.Name = "txtCantidadInventario";
            this.txtCantidadInventario.Properties.Appearance.BackColor = System.Drawing.Color.White;
            this.txtCantidadInventario.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtCantidadInventario.Properties.Appearance.ForeColor = System.Drawing.Color.Black;
            this.txtCantidadInventario.Properties.Appearance.Options.UseBackColor = true;
            this.txtCantidadInventario.Properties.Appearance.Options.UseFont = true;
            this.txtCantidadInventario.Properties.Appearance.Options.UseForeColor = true;
            this.txtCantidadInventario.Properties.Appearance.Options.UseTextOptions = true;
            this.txtCantidadInventario.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtCantidadInventario.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtCantidadInventario.Properties.Mask.EditMask = "c0";
            this.txtCantidadInventario.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.txtCantidadInventario.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.txtCantidadInventario.Properties.MaxLength = 14;
            this.txtCantidadInventario.Size = new System.Drawing.Size(87, 20);
            this.txtCantidadInventario.TabIndex = 207;
            // 
            // rdgClasificacionimpuesto
            // 
            this.rdgClasificacionimpuesto.Location = new System.Drawing.Point(168, 167);
            this.rdgClasificacionimpuesto.MenuManager = this.ribbon;
            this.rdgClasificacionimpuesto.Name = "rdgClasificacionimpuesto";
            this.rdgClasificacionimpuesto.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem("n", "Gravado"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem("excluido", "Excluido"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem("exento", "Exento"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem("impuestobolsa", "Impuest bolsa")});
            this.rdgClasificacionimpuesto.Size = new System.Drawing.Size(180, 42);
            this.rdgClasificacionimpuesto.TabIndex = 206;
            this.rdgClasificacionimpuesto.ToolTip = "Metodo lote";
            // 
            // lblFechaVencimientoInv
            // 
            this.lblFechaVencimientoInv.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFechaVencimientoInv.Location = new System.Drawing.Point(644, 56);
            this.lblFechaVencimientoInv.Name = "lblFechaVencimientoInv";
            this.lblFechaVencimientoInv.Size = new System.Drawing.Size(82, 14);
            this.lblFechaVencimientoInv.TabIndex = 205;
            this.lblFechaVencimientoInv.Text = "Fecha vec. inv.";
            this.lblFechaVencimientoInv.Visible = false;
            // 
            // chkmanejavencimiento
            // 
            this.chkmanejavencimiento.Location = new System.Drawing.Point(698, 31);
            this.chkmanejavencimiento.MenuManager = this.ribbon;
            this.chkmanejavencimiento.Name = "chkmanejavencimiento";
            this.chkmanejavencimiento.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkmanejavencimiento.Properties.Appearance.Options.UseFont = true;
            this.chkmanejavencimiento.Properties.Caption = "Maneja vencimiento";
            this.chkmanejavencimiento.Size = new System.Drawing.Size(151, 19);
            this.chkmanejavencimiento.TabIndex = 202;
            this.chkmanejavencimiento.Visible = false;
            //
            // groupBoxMetodoLote
            //
            this.groupBoxMetodoLote.Controls.Add(this.rdgmetodolote);
            this.groupBoxMetodoLote.Location = new System.Drawing.Point(858, 1);
            this.groupBoxMetodoLote.Name = "groupBoxMetodoLote";
            this.groupBoxMetodoLote.Size = new System.Drawing.Size(90, 80);
            this.groupBoxMetodoLote.TabIndex = 201;
            this.groupBoxMetodoLote.TabStop = false;
            this.groupBoxMetodoLote.Text = "Metodo lote";
            this.groupBoxMetodoLote.Visible = false;
            // 
            // rdgmetodolote
            // 
            this.rdgmetodolote.Location = new System.Drawing.Point(6, 14);
            this.rdgmetodolote.MenuManager = this.ribbon;
            this.rdgmetodolote.Name = "rdgmetodolote";
            this.rdgmetodolote.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem("N", "Ninguno"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem("L", "Lifo"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem("F", "Fifo")});
            this.rdgmetodolote.Size = new System.Drawing.Size(73, 61);
            this.rdgmetodolote.TabIndex = 200;
            this.rdgmetodolote.ToolTip = "Metodo lote";
            // 
            // chkmanejalotes
            // 
            this.chkmanejalotes.Location = new System.Drawing.Point(755, 8);
            this.chkmanejalotes.MenuManager = this.ribbon;
            this.chkmanejalotes.Name = "chkmanejalotes";
            this.chkmanejalotes.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkmanejalotes.Properties.Appearance.Options.UseFont = true;
            this.chkmanejalotes.Properties.Caption = "Maneja lotes";
            this.chkmanejalotes.Size = new System.Drawing.Size(105, 19);
            this.chkmanejalotes.TabIndex = 199;
            this.chkmanejalotes.Visible = false;
            // 
            // lblbodega
            // 
            this.lblbodega.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblbodega.Location = new System.Drawing.Point(781, 363);
            this.lblbodega.Name = "lblbodega";
            this.lblbodega.Size = new System.Drawing.Size(41, 14);
            this.lblbodega.TabIndex = 198;
            this.lblbodega.Text = "Bodega";
            this.lblbodega.Visible = false;
            // 
            // dtmfechavencimiento
            // 
            this.dtmfechavencimiento.EditValue = null;

        }
    }
}
