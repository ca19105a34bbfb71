using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using System.Drawing;
using DevExpress.XtraGrid.Views.Base;

namespace SELRAZO.Formularios
{
    public partial class drarolorMaestroReferencias : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        #region Layout

        /// <summary>
        /// Sets layout, masks and events on controls that must already exist; it creates none. The
        /// initial price, cost centre and supplier reference fields start hidden.
        /// </summary>
        private void InitializeComponentPart5()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(drarolorMaestroReferencias));
            this.txtPrecioVenta2.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.txtPrecioVenta2.Properties.MaxLength = 16;
            this.txtPrecioVenta2.Size = new System.Drawing.Size(114, 22);
            this.txtPrecioVenta2.TabIndex = 10;
            // 
            // labelControl15
            // 
            this.labelControl15.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl15.Location = new System.Drawing.Point(19, 395);
            this.labelControl15.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.labelControl15.Name = "labelControl15";
            this.labelControl15.Size = new System.Drawing.Size(115, 18);
            this.labelControl15.TabIndex = 40;
            this.labelControl15.Text = "Precio de Venta 2";
            // 
            // txtPrecioInicial
            // 
            this.txtPrecioInicial.Location = new System.Drawing.Point(544, 548);
            this.txtPrecioInicial.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtPrecioInicial.Name = "txtPrecioInicial";
            this.txtPrecioInicial.Properties.Appearance.Options.UseTextOptions = true;
            this.txtPrecioInicial.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtPrecioInicial.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtPrecioInicial.Properties.Mask.EditMask = "c0";
            this.txtPrecioInicial.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.txtPrecioInicial.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.txtPrecioInicial.Properties.MaxLength = 16;
            this.txtPrecioInicial.Size = new System.Drawing.Size(121, 22);
            this.txtPrecioInicial.TabIndex = 26;
            this.txtPrecioInicial.Visible = false;
            // 
            // labelControl12
            // 
            this.labelControl12.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.labelControl12.Location = new System.Drawing.Point(544, 548);
            this.labelControl12.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.labelControl12.Name = "labelControl12";
            this.labelControl12.Size = new System.Drawing.Size(86, 17);
            this.labelControl12.TabIndex = 26;
            this.labelControl12.Text = "Precio Inicial";
            this.labelControl12.Visible = false;
            // 
            // labelControl11
            // 
            this.labelControl11.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.labelControl11.Location = new System.Drawing.Point(994, 550);
            this.labelControl11.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.labelControl11.Name = "labelControl11";
            this.labelControl11.Size = new System.Drawing.Size(148, 17);
            this.labelControl11.TabIndex = 30;
            this.labelControl11.Text = "Referencia Proveedor";
            this.labelControl11.Visible = false;
            // 
            // txtUbicacion
            // 
            this.txtUbicacion.Location = new System.Drawing.Point(146, 501);
            this.txtUbicacion.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtUbicacion.Name = "txtUbicacion";
            this.txtUbicacion.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtUbicacion.Properties.MaxLength = 30;
            this.txtUbicacion.Size = new System.Drawing.Size(352, 22);
            this.txtUbicacion.TabIndex = 14;
            // 
            // labelControl10
            // 
            this.labelControl10.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl10.Location = new System.Drawing.Point(19, 502);
            this.labelControl10.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.labelControl10.Name = "labelControl10";
            this.labelControl10.Size = new System.Drawing.Size(60, 18);
            this.labelControl10.TabIndex = 28;
            this.labelControl10.Text = "Ubicación";
            // 
            // txtPrecioVenta1
            // 
            this.txtPrecioVenta1.EditValue = "0";
            this.txtPrecioVenta1.Location = new System.Drawing.Point(146, 369);
            this.txtPrecioVenta1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtPrecioVenta1.Name = "txtPrecioVenta1";
            this.txtPrecioVenta1.Properties.Appearance.Options.UseTextOptions = true;
            this.txtPrecioVenta1.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtPrecioVenta1.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtPrecioVenta1.Properties.Mask.EditMask = "c2";
            this.txtPrecioVenta1.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.txtPrecioVenta1.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.txtPrecioVenta1.Properties.MaxLength = 16;
            this.txtPrecioVenta1.Size = new System.Drawing.Size(114, 22);
            this.txtPrecioVenta1.TabIndex = 9;
            // 
            // labelControl8
            // 
            this.labelControl8.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl8.Location = new System.Drawing.Point(19, 369);
            this.labelControl8.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.labelControl8.Name = "labelControl8";
            this.labelControl8.Size = new System.Drawing.Size(115, 18);
            this.labelControl8.TabIndex = 24;
            this.labelControl8.Text = "Precio de Venta 1";
            // 
            // txtStockMaximo
            // 
            this.txtStockMaximo.EditValue = "0";
            this.txtStockMaximo.Location = new System.Drawing.Point(408, 421);
            this.txtStockMaximo.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtStockMaximo.Name = "txtStockMaximo";
            this.txtStockMaximo.Properties.Appearance.Options.UseTextOptions = true;
            this.txtStockMaximo.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtStockMaximo.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtStockMaximo.Properties.Mask.EditMask = "n2";
            this.txtStockMaximo.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.txtStockMaximo.Properties.MaxLength = 10;
            this.txtStockMaximo.Size = new System.Drawing.Size(65, 22);
            this.txtStockMaximo.TabIndex = 17;
            // 
            // labelControl6
            // 
            this.labelControl6.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl6.Location = new System.Drawing.Point(262, 423);
            this.labelControl6.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(91, 18);
            this.labelControl6.TabIndex = 22;
            this.labelControl6.Text = "Stock Máximo";
            // 
            // txtStockMinimo
            // 
            this.txtStockMinimo.EditValue = "0";
            this.txtStockMinimo.Location = new System.Drawing.Point(408, 447);
            this.txtStockMinimo.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtStockMinimo.Name = "txtStockMinimo";
            this.txtStockMinimo.Properties.Appearance.Options.UseTextOptions = true;
            this.txtStockMinimo.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtStockMinimo.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtStockMinimo.Properties.Mask.EditMask = "n2";
            this.txtStockMinimo.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.txtStockMinimo.Properties.MaxLength = 10;
            this.txtStockMinimo.Size = new System.Drawing.Size(64, 22);
            this.txtStockMinimo.TabIndex = 18;
            // 
            // labelControl7
            // 
            this.labelControl7.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl7.Location = new System.Drawing.Point(262, 448);
            this.labelControl7.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Size = new System.Drawing.Size(85, 18);
            this.labelControl7.TabIndex = 20;
            this.labelControl7.Text = "Stock Mínimo";
            // 
            // cmbIdUnidad
            // 
            this.cmbIdUnidad.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.cmbIdUnidad.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cmbIdUnidad.FormattingEnabled = true;
            this.cmbIdUnidad.Location = new System.Drawing.Point(146, 167);
            this.cmbIdUnidad.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cmbIdUnidad.Name = "cmbIdUnidad";
            this.cmbIdUnidad.Size = new System.Drawing.Size(258, 24);
            this.cmbIdUnidad.TabIndex = 4;
            // 
            // labelControl3
            // 
            this.labelControl3.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl3.Location = new System.Drawing.Point(15, 174);
            this.labelControl3.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(44, 18);
            this.labelControl3.TabIndex = 17;
            this.labelControl3.Text = "Unidad";
            // 
            // cmbIdCentroCosto
            // 
            this.cmbIdCentroCosto.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.cmbIdCentroCosto.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cmbIdCentroCosto.FormattingEnabled = true;
            this.cmbIdCentroCosto.Location = new System.Drawing.Point(413, 551);
            this.cmbIdCentroCosto.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cmbIdCentroCosto.Name = "cmbIdCentroCosto";
            this.cmbIdCentroCosto.Size = new System.Drawing.Size(123, 24);
            this.cmbIdCentroCosto.TabIndex = 25;
            this.cmbIdCentroCosto.Visible = false;
            // 
            // labelControl5
            // 
            this.labelControl5.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.labelControl5.Location = new System.Drawing.Point(321, 543);
            this.labelControl5.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(93, 17);
            this.labelControl5.TabIndex = 15;
            this.labelControl5.Text = "Centro Costo";
            this.labelControl5.Visible = false;
            // 
            // cmbIdGrupo
            // 
            this.cmbIdGrupo.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.cmbIdGrupo.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cmbIdGrupo.FormattingEnabled = true;
            this.cmbIdGrupo.Location = new System.Drawing.Point(146, 59);
            this.cmbIdGrupo.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cmbIdGrupo.Name = "cmbIdGrupo";
            this.cmbIdGrupo.Size = new System.Drawing.Size(258, 24);
            this.cmbIdGrupo.TabIndex = 3;
            this.cmbIdGrupo.SelectionChangeCommitted += cmbIdGrupo_SelectionChangeCommitted;
            // 
            // LabelControl4
            // 
            this.LabelControl4.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LabelControl4.Location = new System.Drawing.Point(16, 63);
            this.LabelControl4.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.LabelControl4.Name = "LabelControl4";
            this.LabelControl4.Size = new System.Drawing.Size(39, 18);
            this.LabelControl4.TabIndex = 13;
            this.LabelControl4.Text = "Grupo";
            // 
            // chkEstado
            // 
            this.chkEstado.Location = new System.Drawing.Point(471, 7);
            this.chkEstado.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.chkEstado.MenuManager = this.ribbon;
            this.chkEstado.Name = "chkEstado";
            this.chkEstado.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkEstado.Properties.Appearance.Options.UseFont = true;
            this.chkEstado.Properties.Caption = "Activo";
            this.chkEstado.Size = new System.Drawing.Size(73, 22);
            this.chkEstado.TabIndex = 51;
            // 
            // txtDescripcion
            // 
            this.txtDescripcion.Location = new System.Drawing.Point(146, 33);
            this.txtDescripcion.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtDescripcion.Name = "txtDescripcion";
            this.txtDescripcion.Properties.MaxLength = 500;
            this.txtDescripcion.Size = new System.Drawing.Size(507, 22);
            this.txtDescripcion.TabIndex = 1;
            // 
            // labelControl2
            // 
            this.labelControl2.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl2.Location = new System.Drawing.Point(16, 37);
            this.labelControl2.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(72, 18);
            this.labelControl2.TabIndex = 2;
            this.labelControl2.Text = "Descripción";
            // 
            // txtIdReferencia
            // 
            this.txtIdReferencia.Location = new System.Drawing.Point(146, 7);
            this.txtIdReferencia.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtIdReferencia.Name = "txtIdReferencia";
            this.txtIdReferencia.Properties.MaxLength = 50;
            this.txtIdReferencia.Size = new System.Drawing.Size(210, 22);
            this.txtIdReferencia.TabIndex = 0;
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl1.Location = new System.Drawing.Point(16, 11);
            this.labelControl1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(43, 18);
            this.labelControl1.TabIndex = 0;
            this.labelControl1.Text = "Código";
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.CustomizationFormText = "Root";
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.tabbedControlGroup1});
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup1.Name = "Root";
            this.layoutControlGroup1.Size = new System.Drawing.Size(1197, 641);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // tabbedControlGroup1
            // 
            this.tabbedControlGroup1.CustomizationFormText = "tabbedControlGroup1";
            this.tabbedControlGroup1.Location = new System.Drawing.Point(0, 0);
            this.tabbedControlGroup1.Name = "tabbedControlGroup1";
            this.tabbedControlGroup1.SelectedTabPage = this.lyGeneral;
            this.tabbedControlGroup1.SelectedTabPageIndex = 0;
            this.tabbedControlGroup1.Size = new System.Drawing.Size(1171, 615);
            this.tabbedControlGroup1.TabPages.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lyGeneral,
            this.lyCompuestos,
            this.layoutControlGroup2,
            this.layoutControlArticulos,
            this.layoutControlGroup3});
            // 
            // lyGeneral
            // 
            this.lyGeneral.AppearanceTabPage.Header.Font = new System.Drawing.Font("Tahoma", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lyGeneral.AppearanceTabPage.Header.Options.UseFont = true;
            this.lyGeneral.CustomizationFormText = "Generar";
            this.lyGeneral.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem1});
            this.lyGeneral.Location = new System.Drawing.Point(0, 0);
            this.lyGeneral.Name = "lyGeneral";
            this.lyGeneral.Size = new System.Drawing.Size(1141, 557);
            this.lyGeneral.Text = "General";
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.groupControl1;
            this.layoutControlItem1.CustomizationFormText = "layoutControlItem1";
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(1141, 557);
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextVisible = false;
            // 
            // lyCompuestos
            // 
            this.lyCompuestos.AppearanceTabPage.Header.Font = new System.Drawing.Font("Tahoma", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lyCompuestos.AppearanceTabPage.Header.Options.UseFont = true;
            this.lyCompuestos.CustomizationFormText = "Compuestos";
            this.lyCompuestos.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem3,
            this.layoutControlItem4,
            this.splitterItem2});
            this.lyCompuestos.Location = new System.Drawing.Point(0, 0);
            this.lyCompuestos.Name = "lyCompuestos";
            this.lyCompuestos.Size = new System.Drawing.Size(1141, 557);
            this.lyCompuestos.Text = "Compuestos";
            // 
            // layoutControlItem3
            // 
            this.layoutControlItem3.Control = this.groupControl2;
            this.layoutControlItem3.CustomizationFormText = "layoutControlItem3";
            this.layoutControlItem3.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem3.Name = "layoutControlItem3";
            this.layoutControlItem3.Size = new System.Drawing.Size(1141, 112);
            this.layoutControlItem3.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem3.TextVisible = false;
            // 
            // groupControl2
            // 
            this.groupControl2.Controls.Add(this.labelControl34);
            this.groupControl2.Controls.Add(this.txtCantidadRef);
            this.groupControl2.Controls.Add(this.chkManejaInventario);
            this.groupControl2.Controls.Add(this.txtDescripcionRefCompuesto);
            this.groupControl2.Controls.Add(this.btnEliminar);
            this.groupControl2.Controls.Add(this.btnAgregar);
            this.groupControl2.Controls.Add(this.txtID);
            this.groupControl2.Controls.Add(this.txtIdRefCompuesto);
            this.groupControl2.Controls.Add(this.labelControl27);
            this.groupControl2.Location = new System.Drawing.Point(31, 59);
            this.groupControl2.LookAndFeel.SkinName = "Office 2013";
            this.groupControl2.LookAndFeel.UseDefaultLookAndFeel = false;
            this.groupControl2.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.groupControl2.Name = "groupControl2";
            this.groupControl2.ShowCaption = false;
            this.groupControl2.Size = new System.Drawing.Size(1135, 106);
            this.groupControl2.TabIndex = 33;
            this.groupControl2.Text = "groupControl2";
            this.groupControl2.UseDisabledStatePainter = false;
            // 
            // labelControl34
            // 
            this.labelControl34.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl34.Location = new System.Drawing.Point(682, 38);
            this.labelControl34.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.labelControl34.Name = "labelControl34";
            this.labelControl34.Size = new System.Drawing.Size(56, 18);
            this.labelControl34.TabIndex = 33;
            this.labelControl34.Text = "Cantidad";
            // 
            // txtCantidadRef
            // 
            this.txtCantidadRef.EditValue = "0";
            this.txtCantidadRef.Location = new System.Drawing.Point(748, 34);
            this.txtCantidadRef.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtCantidadRef.Name = "txtCantidadRef";
            this.txtCantidadRef.Properties.Appearance.Options.UseTextOptions = true;
            this.txtCantidadRef.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtCantidadRef.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtCantidadRef.Properties.DisplayFormat.FormatString = "c4";
            this.txtCantidadRef.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtCantidadRef.Properties.EditFormat.FormatString = "c4";
            this.txtCantidadRef.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtCantidadRef.Properties.Mask.EditMask = "c4";
            this.txtCantidadRef.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.txtCantidadRef.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.txtCantidadRef.Properties.MaxLength = 16;
            this.txtCantidadRef.Size = new System.Drawing.Size(91, 22);
            this.txtCantidadRef.TabIndex = 3236;
            this.txtCantidadRef.KeyDown += txtCantidadRef_KeyDown;
            this.txtCantidadRef.Leave += txtCantidadRef_Leave;
            // 
            // chkManejaInventario
            // 
            this.chkManejaInventario.Location = new System.Drawing.Point(271, 6);
            this.chkManejaInventario.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.chkManejaInventario.MenuManager = this.ribbon;
            this.chkManejaInventario.Name = "chkManejaInventario";
            this.chkManejaInventario.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkManejaInventario.Properties.Appearance.Options.UseFont = true;
            this.chkManejaInventario.Properties.Caption = "Requiere producción";
            this.chkManejaInventario.Size = new System.Drawing.Size(181, 22);
            this.chkManejaInventario.TabIndex = 31;
            // 
            // txtDescripcionRefCompuesto
            // 
            this.txtDescripcionRefCompuesto.Enabled = false;
            this.txtDescripcionRefCompuesto.Location = new System.Drawing.Point(273, 34);
            this.txtDescripcionRefCompuesto.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtDescripcionRefCompuesto.Name = "txtDescripcionRefCompuesto";
            this.txtDescripcionRefCompuesto.Properties.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtDescripcionRefCompuesto.Properties.Appearance.Options.UseFont = true;
            this.txtDescripcionRefCompuesto.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtDescripcionRefCompuesto.Properties.MaxLength = 500;
            this.txtDescripcionRefCompuesto.Size = new System.Drawing.Size(384, 24);
            this.txtDescripcionRefCompuesto.TabIndex = 1;
            // 
            // btnEliminar
            // 
            this.btnEliminar.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnEliminar.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.Office2003;
            this.btnEliminar.Image = ((System.Drawing.Image)(resources.GetObject("btnEliminar.Image")));
            this.btnEliminar.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.btnEliminar.Location = new System.Drawing.Point(927, 17);
            this.btnEliminar.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnEliminar.Name = "btnEliminar";
            this.btnEliminar.Size = new System.Drawing.Size(57, 49);
            this.btnEliminar.TabIndex = 38;
            this.btnEliminar.ToolTip = "Eliminar Registro";
            this.btnEliminar.Click += new System.EventHandler(this.btnEliminar_Click);
            // 
            // btnAgregar
            // 
            this.btnAgregar.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnAgregar.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.Office2003;
            this.btnAgregar.Image = ((System.Drawing.Image)(resources.GetObject("btnAgregar.Image")));
            this.btnAgregar.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.btnAgregar.Location = new System.Drawing.Point(864, 17);
            this.btnAgregar.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnAgregar.Name = "btnAgregar";
            this.btnAgregar.Size = new System.Drawing.Size(57, 49);
            this.btnAgregar.TabIndex = 37;
            this.btnAgregar.ToolTip = "Agregar Registro";
            this.btnAgregar.Click += new System.EventHandler(this.btnAgregar_Click);
            // 
            // txtID
            // 
            this.txtID.Enabled = false;
            this.txtID.Location = new System.Drawing.Point(54, 148);
            this.txtID.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtID.Name = "txtID";
            this.txtID.Properties.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtID.Properties.Appearance.Options.UseFont = true;
            this.txtID.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtID.Properties.MaxLength = 10;
            this.txtID.Size = new System.Drawing.Size(118, 24);
            this.txtID.TabIndex = 27;
            this.txtID.Visible = false;
            // 
            // txtIdRefCompuesto
            // 
            this.txtIdRefCompuesto.Location = new System.Drawing.Point(87, 34);
            this.txtIdRefCompuesto.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtIdRefCompuesto.Name = "txtIdRefCompuesto";
            this.txtIdRefCompuesto.Properties.MaxLength = 50;
            this.txtIdRefCompuesto.Size = new System.Drawing.Size(178, 22);
            this.txtIdRefCompuesto.TabIndex = 0;
            this.txtIdRefCompuesto.KeyDown += txtIdRefCompuesto_KeyDown;
            this.txtIdRefCompuesto.Leave += txtIdRefCompuesto_Leave;
            // 
            // labelControl27
            // 
            this.labelControl27.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl27.Location = new System.Drawing.Point(19, 38);
            this.labelControl27.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.labelControl27.Name = "labelControl27";
            this.labelControl27.Size = new System.Drawing.Size(57, 18);
            this.labelControl27.TabIndex = 14;
            this.labelControl27.Text = "Producto";
            // 
            // layoutControlItem4
            // 
            this.layoutControlItem4.Control = this.grdCompuestos;
            this.layoutControlItem4.CustomizationFormText = "layoutControlItem4";
            this.layoutControlItem4.Location = new System.Drawing.Point(0, 112);
            this.layoutControlItem4.Name = "layoutControlItem4";
            this.layoutControlItem4.Size = new System.Drawing.Size(1141, 439);
            this.layoutControlItem4.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem4.TextVisible = false;
            // 
            // grdCompuestos
            // 
            this.grdCompuestos.EmbeddedNavigator.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.grdCompuestos.Location = new System.Drawing.Point(31, 171);
            this.grdCompuestos.MainView = this.vwCompuestos;
            this.grdCompuestos.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.grdCompuestos.MenuManager = this.ribbon;
            this.grdCompuestos.Name = "grdCompuestos";
            this.grdCompuestos.Size = new System.Drawing.Size(1135, 433);
            this.grdCompuestos.TabIndex = 39;
            this.grdCompuestos.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.vwCompuestos});
            this.grdCompuestos.Visible = false;
            this.grdCompuestos.DoubleClick += new System.EventHandler(this.grdCompuestos_DoubleClick);
            // 
            // vwCompuestos
            // 
            this.vwCompuestos.ActiveFilterEnabled = false;
            this.vwCompuestos.GridControl = this.grdCompuestos;
            this.vwCompuestos.Name = "vwCompuestos";
            this.vwCompuestos.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.vwCompuestos.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.vwCompuestos.OptionsBehavior.Editable = false;
            this.vwCompuestos.OptionsView.ShowGroupPanel = false;
            // 
            // splitterItem2
            // 
            this.splitterItem2.AllowHotTrack = true;
            this.splitterItem2.CustomizationFormText = "splitterItem2";
            this.splitterItem2.Location = new System.Drawing.Point(0, 551);
            this.splitterItem2.Name = "splitterItem2";
            this.splitterItem2.Size = new System.Drawing.Size(1141, 6);
            // 
            // layoutControlGroup2
            // 
            this.layoutControlGroup2.AppearanceTabPage.Header.Font = new System.Drawing.Font("Tahoma", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.layoutControlGroup2.AppearanceTabPage.Header.Options.UseFont = true;
            this.layoutControlGroup2.CustomizationFormText = "Imagen";
            this.layoutControlGroup2.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem2});
            this.layoutControlGroup2.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup2.Name = "layoutControlGroup2";
            this.layoutControlGroup2.Size = new System.Drawing.Size(1141, 557);
            this.layoutControlGroup2.Text = "Imagen";
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.groupControl4;
            this.layoutControlItem2.CustomizationFormText = "layoutControlItem2";
            this.layoutControlItem2.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Size = new System.Drawing.Size(1141, 557);
            this.layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem2.TextVisible = false;
            // 
            // groupControl4
            // 
            this.groupControl4.Controls.Add(this.btnLimpiarImagen);
            this.groupControl4.Controls.Add(this.btnBuscarImagenLista);
            this.groupControl4.Controls.Add(this.picReferencia);
            this.groupControl4.Controls.Add(this.btnSeleccionImagen);
            this.groupControl4.Controls.Add(this.txtRutaImagen);
            this.groupControl4.Controls.Add(this.labelControl9);
            this.groupControl4.Location = new System.Drawing.Point(31, 59);
            this.groupControl4.LookAndFeel.SkinName = "Office 2013";
            this.groupControl4.LookAndFeel.UseDefaultLookAndFeel = false;
            this.groupControl4.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.groupControl4.Name = "groupControl4";
            this.groupControl4.ShowCaption = false;
            this.groupControl4.Size = new System.Drawing.Size(1135, 551);
            this.groupControl4.TabIndex = 40;
            this.groupControl4.Text = "groupControl4";
            // 
            // btnLimpiarImagen
            // 
            this.btnLimpiarImagen.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.Office2003;
            this.btnLimpiarImagen.Image = ((System.Drawing.Image)(resources.GetObject("btnLimpiarImagen.Image")));
            this.btnLimpiarImagen.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.RightCenter;
            this.btnLimpiarImagen.Location = new System.Drawing.Point(650, 43);
            this.btnLimpiarImagen.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnLimpiarImagen.Name = "btnLimpiarImagen";
            this.btnLimpiarImagen.Size = new System.Drawing.Size(50, 30);
            this.btnLimpiarImagen.TabIndex = 57;
            this.btnLimpiarImagen.ToolTip = "Quitar imagen";
            this.btnLimpiarImagen.Click += new System.EventHandler(this.btnLimpiarImagen_Click);
            // 
            // btnBuscarImagenLista
            // 
            this.btnBuscarImagenLista.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.Office2003;
            this.btnBuscarImagenLista.Image = ((System.Drawing.Image)(resources.GetObject("btnBuscarImagenLista.Image")));
            this.btnBuscarImagenLista.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.RightCenter;
            this.btnBuscarImagenLista.Location = new System.Drawing.Point(595, 43);
            this.btnBuscarImagenLista.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnBuscarImagenLista.Name = "btnBuscarImagenLista";
            this.btnBuscarImagenLista.Size = new System.Drawing.Size(50, 30);
            this.btnBuscarImagenLista.TabIndex = 56;
            this.btnBuscarImagenLista.ToolTip = "Seleccionar imagen de la lista";
            this.btnBuscarImagenLista.Click += new System.EventHandler(this.btnBuscarImagenLista_Click);
            // 
            // picReferencia
            // 
            this.picReferencia.ErrorImage = null;
            this.picReferencia.Location = new System.Drawing.Point(707, 6);
            this.picReferencia.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.picReferencia.Name = "picReferencia";
            this.picReferencia.Size = new System.Drawing.Size(413, 334);
            this.picReferencia.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picReferencia.TabIndex = 43;
            this.picReferencia.TabStop = false;
            // 
            // btnSeleccionImagen
            // 
            this.btnSeleccionImagen.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.Office2003;
            this.btnSeleccionImagen.Location = new System.Drawing.Point(650, 9);
            this.btnSeleccionImagen.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnSeleccionImagen.Name = "btnSeleccionImagen";
            this.btnSeleccionImagen.Size = new System.Drawing.Size(50, 25);
            this.btnSeleccionImagen.TabIndex = 1;
            this.btnSeleccionImagen.Text = "...";
            this.btnSeleccionImagen.Click += new System.EventHandler(this.btnSeleccionImagen_Click);
            // 
            // txtRutaImagen
            // 
            this.txtRutaImagen.Enabled = false;
            this.txtRutaImagen.Location = new System.Drawing.Point(112, 9);
            this.txtRutaImagen.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtRutaImagen.Name = "txtRutaImagen";
            this.txtRutaImagen.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtRutaImagen.Properties.Mask.EditMask = "n2";
            this.txtRutaImagen.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.None;
            this.txtRutaImagen.Properties.MaxLength = 500;
            this.txtRutaImagen.Size = new System.Drawing.Size(533, 22);
            this.txtRutaImagen.TabIndex = 0;
            // 
            // labelControl9
            // 
            this.labelControl9.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl9.Location = new System.Drawing.Point(19, 12);
            this.labelControl9.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.labelControl9.Name = "labelControl9";
            this.labelControl9.Size = new System.Drawing.Size(86, 18);
            this.labelControl9.TabIndex = 41;
            this.labelControl9.Text = "Ruta Imagen";
            // 
            // layoutControlArticulos
            // 
            this.layoutControlArticulos.AppearanceTabPage.Header.Font = new System.Drawing.Font("Tahoma", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.layoutControlArticulos.AppearanceTabPage.Header.Options.UseFont = true;
            this.layoutControlArticulos.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem6});
            this.layoutControlArticulos.Location = new System.Drawing.Point(0, 0);
            this.layoutControlArticulos.Name = "layoutControlArticulos";
            this.layoutControlArticulos.OptionsItemText.TextToControlDistance = 4;
            this.layoutControlArticulos.Size = new System.Drawing.Size(1141, 557);
            this.layoutControlArticulos.Text = "Articulos";
            // 
            // layoutControlItem6
            // 
            this.layoutControlItem6.Control = this.groupControl3;
            this.layoutControlItem6.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem6.Name = "layoutControlItem6";
            this.layoutControlItem6.Size = new System.Drawing.Size(1141, 557);
            this.layoutControlItem6.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem6.TextVisible = false;
            // 
            // groupControl3
            // 
            this.groupControl3.Controls.Add(this.grdComponentes);
            this.groupControl3.Location = new System.Drawing.Point(31, 59);
            this.groupControl3.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.groupControl3.Name = "groupControl3";
            this.groupControl3.ShowCaption = false;
            this.groupControl3.Size = new System.Drawing.Size(1135, 551);
            this.groupControl3.TabIndex = 158;
            this.groupControl3.Text = "groupControl3";
            // 
            // grdComponentes
            // 
            this.grdComponentes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdComponentes.EmbeddedNavigator.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.grdComponentes.Location = new System.Drawing.Point(2, 2);
            this.grdComponentes.MainView = this.vwComponentes;
            this.grdComponentes.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.grdComponentes.Name = "grdComponentes";
            this.grdComponentes.Size = new System.Drawing.Size(1131, 547);
            this.grdComponentes.TabIndex = 15;
            this.grdComponentes.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.vwComponentes,
            this.gridView6});
            // 
            // vwComponentes
            // 
            this.vwComponentes.ColumnPanelRowHeight = 40;
            this.vwComponentes.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.CellFocus;
            this.vwComponentes.GridControl = this.grdComponentes;
            this.vwComponentes.Name = "vwComponentes";
            this.vwComponentes.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.True;
            this.vwComponentes.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.True;
            this.vwComponentes.OptionsSelection.EnableAppearanceFocusedRow = false;
            this.vwComponentes.OptionsView.EnableAppearanceEvenRow = true;
            this.vwComponentes.OptionsView.EnableAppearanceOddRow = true;
            this.vwComponentes.OptionsView.NewItemRowPosition = DevExpress.XtraGrid.Views.Grid.NewItemRowPosition.Bottom;
            this.vwComponentes.OptionsView.ShowGroupPanel = false;
            this.vwComponentes.CellValueChanged += vwComponentes_CellValueChanged;
            this.vwComponentes.CellValueChanging += vwComponentes_CellValueChanging;
            this.vwComponentes.ValidateRow += vwComponentes_ValidateRow;
            this.vwComponentes.KeyDown += vwComponentes_KeyDown;
            this.vwComponentes.ValidatingEditor += vwComponentes_ValidatingEditor;
            // 
            // gridView6
            // 
            this.gridView6.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.CellFocus;
            this.gridView6.GridControl = this.grdComponentes;
            this.gridView6.Name = "gridView6";
            this.gridView6.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridView6.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridView6.OptionsBehavior.AllowIncrementalSearch = true;
            this.gridView6.OptionsBehavior.Editable = false;
            this.gridView6.OptionsSelection.EnableAppearanceFocusedRow = false;
            this.gridView6.OptionsSelection.MultiSelect = true;
            this.gridView6.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CellSelect;
            // 
            // layoutControlGroup3
            // 
            this.layoutControlGroup3.AppearanceTabPage.Header.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.layoutControlGroup3.AppearanceTabPage.Header.Options.UseFont = true;
            this.layoutControlGroup3.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem7});
            this.layoutControlGroup3.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup3.Name = "layoutControlGroup3";
            this.layoutControlGroup3.Size = new System.Drawing.Size(1141, 557);
            this.layoutControlGroup3.Text = "Otros";
            // 
            // layoutControlItem7
            // 
            this.layoutControlItem7.Control = this.panelControl1;
            this.layoutControlItem7.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem7.Name = "layoutControlItem7";
            this.layoutControlItem7.Size = new System.Drawing.Size(1141, 557);
            this.layoutControlItem7.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem7.TextVisible = false;
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add(this.txtModelos);
            this.panelControl1.Controls.Add(this.labelControl59);
            this.panelControl1.Location = new System.Drawing.Point(31, 59);
            this.panelControl1.LookAndFeel.SkinName = "Office 2013";
            this.panelControl1.LookAndFeel.UseDefaultLookAndFeel = false;
            this.panelControl1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(1135, 551);
            this.panelControl1.TabIndex = 160;
            // 
            // txtModelos
            // 
            this.txtModelos.Location = new System.Drawing.Point(104, 7);
            this.txtModelos.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtModelos.Name = "txtModelos";
            this.txtModelos.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtModelos.Properties.Appearance.Options.UseFont = true;
            this.txtModelos.Properties.MaxLength = 500;
            this.txtModelos.Size = new System.Drawing.Size(633, 171);
            this.txtModelos.TabIndex = 38;
            // 
            // labelControl59
            // 
            this.labelControl59.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl59.Location = new System.Drawing.Point(6, 6);
            this.labelControl59.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.labelControl59.Name = "labelControl59";
            this.labelControl59.Size = new System.Drawing.Size(95, 18);
            this.labelControl59.TabIndex = 3;
            this.labelControl59.Text = "Observaciones";
            // 
            // layoutControl1
            // 
            this.layoutControl1.Controls.Add(this.panel1);
            this.layoutControl1.Controls.Add(this.panelControl1);
            this.layoutControl1.Controls.Add(this.groupControl3);
            this.layoutControl1.Controls.Add(this.grdCompuestos);
            this.layoutControl1.Controls.Add(this.groupControl2);
            this.layoutControl1.Controls.Add(this.groupControl4);
            this.layoutControl1.Controls.Add(this.groupControl1);
            this.layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl1.HiddenItems.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem5});
            this.layoutControl1.Location = new System.Drawing.Point(0, 128);
            this.layoutControl1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(63, 59, 265, 350);
        }

        #endregion
    }
}
