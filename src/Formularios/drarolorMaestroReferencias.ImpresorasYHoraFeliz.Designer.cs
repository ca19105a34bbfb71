using DevExpress.XtraEditors.Controls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SELRAZO.Formularios
{
    public partial class drarolorMaestroReferencias : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        /// <summary>
        /// Sets properties and wires handlers only, so every field must already exist.
        /// </summary>
        private void InitializeComponentPart3() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(drarolorMaestroReferencias));
            // 
            // dtmfechavencimiento
            // 
            this.dtmfechavencimiento.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.dtmfechavencimiento.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dtmfechavencimiento.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.dtmfechavencimiento.Size = new System.Drawing.Size(134, 22);
            this.dtmfechavencimiento.TabIndex = 196;
            // 
            // txtcostoreal
            // 
            this.txtcostoreal.EditValue = "0";
            this.txtcostoreal.Enabled = false;
            this.txtcostoreal.Location = new System.Drawing.Point(803, 542);
            this.txtcostoreal.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtcostoreal.Name = "txtcostoreal";
            this.txtcostoreal.Properties.Appearance.Options.UseTextOptions = true;
            this.txtcostoreal.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtcostoreal.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtcostoreal.Properties.Mask.EditMask = "c2";
            this.txtcostoreal.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.txtcostoreal.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.txtcostoreal.Properties.MaxLength = 16;
            this.txtcostoreal.Size = new System.Drawing.Size(120, 22);
            this.txtcostoreal.TabIndex = 195;
            this.txtcostoreal.Visible = false;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.txtColorBoton);
            this.groupBox2.Controls.Add(this.labelControl52);
            this.groupBox2.Controls.Add(this.colorEditBoton);
            this.groupBox2.Controls.Add(this.labelControl36);
            this.groupBox2.Controls.Add(this.colorEditLetra);
            this.groupBox2.Controls.Add(this.txtColorletra);
            this.groupBox2.Location = new System.Drawing.Point(661, 402);
            this.groupBox2.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.groupBox2.Size = new System.Drawing.Size(311, 96);
            this.groupBox2.TabIndex = 194;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Colores";
            // 
            // txtColorBoton
            // 
            this.txtColorBoton.Enabled = false;
            this.txtColorBoton.Location = new System.Drawing.Point(9, 63);
            this.txtColorBoton.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtColorBoton.Name = "txtColorBoton";
            this.txtColorBoton.Properties.AutoHeight = false;
            this.txtColorBoton.Properties.MaxLength = 10;
            this.txtColorBoton.Size = new System.Drawing.Size(103, 30);
            this.txtColorBoton.TabIndex = 181;
            // 
            // labelControl52
            // 
            this.labelControl52.Appearance.Font = new System.Drawing.Font("Tahoma", 9F);
            this.labelControl52.Location = new System.Drawing.Point(9, 17);
            this.labelControl52.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.labelControl52.Name = "labelControl52";
            this.labelControl52.Size = new System.Drawing.Size(74, 18);
            this.labelControl52.TabIndex = 177;
            this.labelControl52.Text = "Color botón";
            // 
            // colorEditBoton
            // 
            this.colorEditBoton.EditValue = System.Drawing.Color.Empty;
            this.colorEditBoton.Location = new System.Drawing.Point(9, 37);
            this.colorEditBoton.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.colorEditBoton.MenuManager = this.ribbon;
            this.colorEditBoton.Name = "colorEditBoton";
            this.colorEditBoton.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.colorEditBoton.Properties.ShowCustomColors = false;
            this.colorEditBoton.Properties.ShowSystemColors = false;
            this.colorEditBoton.Size = new System.Drawing.Size(138, 22);
            this.colorEditBoton.TabIndex = 178;
            this.colorEditBoton.EditValueChanged += new System.EventHandler(this.colorEditBoton_EditValueChanged);
            // 
            // labelControl36
            // 
            this.labelControl36.Appearance.Font = new System.Drawing.Font("Tahoma", 9F);
            this.labelControl36.Location = new System.Drawing.Point(166, 17);
            this.labelControl36.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.labelControl36.Name = "labelControl36";
            this.labelControl36.Size = new System.Drawing.Size(65, 18);
            this.labelControl36.TabIndex = 179;
            this.labelControl36.Text = "Color letra";
            // 
            // colorEditLetra
            // 
            this.colorEditLetra.EditValue = System.Drawing.Color.Empty;
            this.colorEditLetra.Location = new System.Drawing.Point(166, 37);
            this.colorEditLetra.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.colorEditLetra.MenuManager = this.ribbon;
            this.colorEditLetra.Name = "colorEditLetra";
            this.colorEditLetra.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.colorEditLetra.Properties.ShowCustomColors = false;
            this.colorEditLetra.Properties.ShowSystemColors = false;
            this.colorEditLetra.Size = new System.Drawing.Size(138, 22);
            this.colorEditLetra.TabIndex = 180;
            this.colorEditLetra.EditValueChanged += new System.EventHandler(this.colorEditLetra_EditValueChanged);
            // 
            // txtColorletra
            // 
            this.txtColorletra.Enabled = false;
            this.txtColorletra.Location = new System.Drawing.Point(166, 63);
            this.txtColorletra.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtColorletra.Name = "txtColorletra";
            this.txtColorletra.Properties.AutoHeight = false;
            this.txtColorletra.Properties.MaxLength = 10;
            this.txtColorletra.Size = new System.Drawing.Size(103, 30);
            this.txtColorletra.TabIndex = 182;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.chkprioridadimpresorasalon);
            this.groupBox1.Controls.Add(this.txtImpresora7);
            this.groupBox1.Controls.Add(this.txtImpresora6);
            this.groupBox1.Controls.Add(this.labelControl58);
            this.groupBox1.Controls.Add(this.labelControl57);
            this.groupBox1.Controls.Add(this.txtImpresora5);
            this.groupBox1.Controls.Add(this.labelControl54);
            this.groupBox1.Controls.Add(this.txtImpresora4);
            this.groupBox1.Controls.Add(this.labelControl38);
            this.groupBox1.Controls.Add(this.txtImpresora3);
            this.groupBox1.Controls.Add(this.labelControl35);
            this.groupBox1.Controls.Add(this.cmbImpresoras);
            this.groupBox1.Controls.Add(this.labelControl53);
            this.groupBox1.Controls.Add(this.txtImpresora2);
            this.groupBox1.Controls.Add(this.txtImpresora1);
            this.groupBox1.Controls.Add(this.labelControl55);
            this.groupBox1.Location = new System.Drawing.Point(775, 96);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.groupBox1.Size = new System.Drawing.Size(317, 265);
            this.groupBox1.TabIndex = 193;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Impresoras";
            // 
            // chkprioridadimpresorasalon
            // 
            this.chkprioridadimpresorasalon.Location = new System.Drawing.Point(8, 234);
            this.chkprioridadimpresorasalon.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.chkprioridadimpresorasalon.MenuManager = this.ribbon;
            this.chkprioridadimpresorasalon.Name = "chkprioridadimpresorasalon";
            this.chkprioridadimpresorasalon.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 9F);
            this.chkprioridadimpresorasalon.Properties.Appearance.Options.UseFont = true;
            this.chkprioridadimpresorasalon.Properties.Caption = "Prioridad impresora salón";
            this.chkprioridadimpresorasalon.Size = new System.Drawing.Size(185, 22);
            this.chkprioridadimpresorasalon.TabIndex = 204;
            // 
            // txtImpresora7
            // 
            this.txtImpresora7.Location = new System.Drawing.Point(91, 206);
            this.txtImpresora7.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtImpresora7.Name = "txtImpresora7";
            this.txtImpresora7.Properties.MaxLength = 100;
            this.txtImpresora7.Size = new System.Drawing.Size(219, 22);
            this.txtImpresora7.TabIndex = 202;
            // 
            // txtImpresora6
            // 
            this.txtImpresora6.Location = new System.Drawing.Point(91, 178);
            this.txtImpresora6.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtImpresora6.Name = "txtImpresora6";
            this.txtImpresora6.Properties.MaxLength = 100;
            this.txtImpresora6.Size = new System.Drawing.Size(219, 22);
            this.txtImpresora6.TabIndex = 200;
            // 
            // labelControl58
            // 
            this.labelControl58.Appearance.Font = new System.Drawing.Font("Tahoma", 9F);
            this.labelControl58.Location = new System.Drawing.Point(8, 208);
            this.labelControl58.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.labelControl58.Name = "labelControl58";
            this.labelControl58.Size = new System.Drawing.Size(81, 18);
            this.labelControl58.TabIndex = 203;
            this.labelControl58.Text = "Impresora 7";
            // 
            // labelControl57
            // 
            this.labelControl57.Appearance.Font = new System.Drawing.Font("Tahoma", 9F);
            this.labelControl57.Location = new System.Drawing.Point(8, 181);
            this.labelControl57.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.labelControl57.Name = "labelControl57";
            this.labelControl57.Size = new System.Drawing.Size(81, 18);
            this.labelControl57.TabIndex = 201;
            this.labelControl57.Text = "Impresora 6";
            // 
            // txtImpresora5
            // 
            this.txtImpresora5.Location = new System.Drawing.Point(91, 151);
            this.txtImpresora5.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtImpresora5.Name = "txtImpresora5";
            this.txtImpresora5.Properties.MaxLength = 100;
            this.txtImpresora5.Size = new System.Drawing.Size(219, 22);
            this.txtImpresora5.TabIndex = 198;
            // 
            // labelControl54
            // 
            this.labelControl54.Appearance.Font = new System.Drawing.Font("Tahoma", 9F);
            this.labelControl54.Location = new System.Drawing.Point(8, 154);
            this.labelControl54.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.labelControl54.Name = "labelControl54";
            this.labelControl54.Size = new System.Drawing.Size(81, 18);
            this.labelControl54.TabIndex = 199;
            this.labelControl54.Text = "Impresora 5";
            // 
            // txtImpresora4
            // 
            this.txtImpresora4.Location = new System.Drawing.Point(91, 124);
            this.txtImpresora4.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtImpresora4.Name = "txtImpresora4";
            this.txtImpresora4.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.txtImpresora4.Properties.Appearance.Options.UseFont = true;
            this.txtImpresora4.Properties.MaxLength = 100;
            this.txtImpresora4.Size = new System.Drawing.Size(219, 24);
            this.txtImpresora4.TabIndex = 196;
            // 
            // labelControl38
            // 
            this.labelControl38.Appearance.Font = new System.Drawing.Font("Tahoma", 9F);
            this.labelControl38.Location = new System.Drawing.Point(8, 127);
            this.labelControl38.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.labelControl38.Name = "labelControl38";
            this.labelControl38.Size = new System.Drawing.Size(81, 18);
            this.labelControl38.TabIndex = 197;
            this.labelControl38.Text = "Impresora 4";
            // 
            // txtImpresora3
            // 
            this.txtImpresora3.Location = new System.Drawing.Point(91, 97);
            this.txtImpresora3.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtImpresora3.Name = "txtImpresora3";
            this.txtImpresora3.Properties.MaxLength = 100;
            this.txtImpresora3.Size = new System.Drawing.Size(219, 22);
            this.txtImpresora3.TabIndex = 194;
            // 
            // labelControl35
            // 
            this.labelControl35.Appearance.Font = new System.Drawing.Font("Tahoma", 9F);
            this.labelControl35.Location = new System.Drawing.Point(8, 100);
            this.labelControl35.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.labelControl35.Name = "labelControl35";
            this.labelControl35.Size = new System.Drawing.Size(81, 18);
            this.labelControl35.TabIndex = 195;
            this.labelControl35.Text = "Impresora 3";
            // 
            // cmbImpresoras
            // 
            this.cmbImpresoras.Location = new System.Drawing.Point(6, 17);
            this.cmbImpresoras.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cmbImpresoras.MenuManager = this.ribbon;
            this.cmbImpresoras.Name = "cmbImpresoras";
            this.cmbImpresoras.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbImpresoras.Properties.ImmediatePopup = true;
            this.cmbImpresoras.Properties.PopupFilterMode = DevExpress.XtraEditors.PopupFilterMode.Contains;
            this.cmbImpresoras.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            this.cmbImpresoras.Properties.View = this.gridView3;
            this.cmbImpresoras.Size = new System.Drawing.Size(304, 22);
            this.cmbImpresoras.TabIndex = 193;
            this.cmbImpresoras.EditValueChanged += new System.EventHandler(this.cmbImpresoras_EditValueChanged);
            // 
            // gridView3
            // 
            this.gridView3.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.gridView3.Name = "gridView3";
            this.gridView3.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridView3.OptionsView.ShowGroupPanel = false;
            // 
            // labelControl53
            // 
            this.labelControl53.Appearance.Font = new System.Drawing.Font("Tahoma", 9F);
            this.labelControl53.Location = new System.Drawing.Point(8, 46);
            this.labelControl53.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.labelControl53.Name = "labelControl53";
            this.labelControl53.Size = new System.Drawing.Size(81, 18);
            this.labelControl53.TabIndex = 183;
            this.labelControl53.Text = "Impresora 1";
            // 
            // txtImpresora2
            // 
            this.txtImpresora2.Location = new System.Drawing.Point(91, 70);
            this.txtImpresora2.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtImpresora2.Name = "txtImpresora2";
            this.txtImpresora2.Properties.MaxLength = 100;
            this.txtImpresora2.Size = new System.Drawing.Size(219, 22);
            this.txtImpresora2.TabIndex = 26;
            // 
            // txtImpresora1
            // 
            this.txtImpresora1.Location = new System.Drawing.Point(91, 43);
            this.txtImpresora1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtImpresora1.Name = "txtImpresora1";
            this.txtImpresora1.Properties.MaxLength = 100;
            this.txtImpresora1.Size = new System.Drawing.Size(219, 22);
            this.txtImpresora1.TabIndex = 25;
            // 
            // labelControl55
            // 
            this.labelControl55.Appearance.Font = new System.Drawing.Font("Tahoma", 9F);
            this.labelControl55.Location = new System.Drawing.Point(8, 73);
            this.labelControl55.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.labelControl55.Name = "labelControl55";
            this.labelControl55.Size = new System.Drawing.Size(81, 18);
            this.labelControl55.TabIndex = 192;
            this.labelControl55.Text = "Impresora 2";
            // 
            // txtNumeroMinimoToques
            // 
            this.txtNumeroMinimoToques.EditValue = "0";
            this.txtNumeroMinimoToques.Location = new System.Drawing.Point(408, 473);
            this.txtNumeroMinimoToques.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtNumeroMinimoToques.Name = "txtNumeroMinimoToques";
            this.txtNumeroMinimoToques.Properties.Appearance.Options.UseTextOptions = true;
            this.txtNumeroMinimoToques.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtNumeroMinimoToques.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtNumeroMinimoToques.Properties.Mask.EditMask = "n0";
            this.txtNumeroMinimoToques.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.txtNumeroMinimoToques.Properties.MaxLength = 10;
            this.txtNumeroMinimoToques.Size = new System.Drawing.Size(64, 22);
            this.txtNumeroMinimoToques.TabIndex = 19;
            // 
            // lblnumtoqueminimo
            // 
            this.lblnumtoqueminimo.Appearance.Font = new System.Drawing.Font("Tahoma", 9F);
            this.lblnumtoqueminimo.Location = new System.Drawing.Point(264, 474);
            this.lblnumtoqueminimo.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.lblnumtoqueminimo.Name = "lblnumtoqueminimo";
            this.lblnumtoqueminimo.Size = new System.Drawing.Size(141, 18);
            this.lblnumtoqueminimo.TabIndex = 190;
            this.lblnumtoqueminimo.Text = "Num. mínimo. toques";
            // 
            // chkSolicitaPeluquero
            // 
            this.chkSolicitaPeluquero.Location = new System.Drawing.Point(660, 33);
            this.chkSolicitaPeluquero.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.chkSolicitaPeluquero.MenuManager = this.ribbon;
            this.chkSolicitaPeluquero.Name = "chkSolicitaPeluquero";
            this.chkSolicitaPeluquero.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 9F);
            this.chkSolicitaPeluquero.Properties.Appearance.Options.UseFont = true;
            this.chkSolicitaPeluquero.Properties.Caption = "Solícita peluquero";
            this.chkSolicitaPeluquero.Size = new System.Drawing.Size(153, 22);
            this.chkSolicitaPeluquero.TabIndex = 56;
            // 
            // chkModificaPrecio
            // 
            this.chkModificaPrecio.Location = new System.Drawing.Point(751, 9);
            this.chkModificaPrecio.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.chkModificaPrecio.MenuManager = this.ribbon;
            this.chkModificaPrecio.Name = "chkModificaPrecio";
            this.chkModificaPrecio.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 9F);
            this.chkModificaPrecio.Properties.Appearance.Options.UseFont = true;
            this.chkModificaPrecio.Properties.Caption = "Modifica precio";
            this.chkModificaPrecio.Size = new System.Drawing.Size(122, 22);
            this.chkModificaPrecio.TabIndex = 54;
            // 
            // txtNumeroMaximoToques
            // 
            this.txtNumeroMaximoToques.EditValue = "0";
            this.txtNumeroMaximoToques.Location = new System.Drawing.Point(603, 475);
            this.txtNumeroMaximoToques.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtNumeroMaximoToques.Name = "txtNumeroMaximoToques";
            this.txtNumeroMaximoToques.Properties.Appearance.Options.UseTextOptions = true;
            this.txtNumeroMaximoToques.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtNumeroMaximoToques.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtNumeroMaximoToques.Properties.Mask.EditMask = "n0";
            this.txtNumeroMaximoToques.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.txtNumeroMaximoToques.Properties.MaxLength = 10;
            this.txtNumeroMaximoToques.Size = new System.Drawing.Size(51, 22);
            this.txtNumeroMaximoToques.TabIndex = 24;
            // 
            // lblnumtoquemaximo
            // 
            this.lblnumtoquemaximo.Appearance.Font = new System.Drawing.Font("Tahoma", 9F);
            this.lblnumtoquemaximo.Location = new System.Drawing.Point(478, 475);
            this.lblnumtoquemaximo.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.lblnumtoquemaximo.Name = "lblnumtoquemaximo";
            this.lblnumtoquemaximo.Size = new System.Drawing.Size(124, 18);
            this.lblnumtoquemaximo.TabIndex = 185;
            this.lblnumtoquemaximo.Text = "Num. máx. toques";
            // 
            // chkAgotado
            // 
            this.chkAgotado.Location = new System.Drawing.Point(660, 7);
            this.chkAgotado.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.chkAgotado.MenuManager = this.ribbon;
            this.chkAgotado.Name = "chkAgotado";
            this.chkAgotado.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 9F);
            this.chkAgotado.Properties.Appearance.Options.UseFont = true;
            this.chkAgotado.Properties.Caption = "Agotado";
            this.chkAgotado.Size = new System.Drawing.Size(85, 22);
            this.chkAgotado.TabIndex = 53;
            // 
            // groupControl7
            // 
            this.groupControl7.Controls.Add(this.rdgListaPrecioHoraFeliz);
            this.groupControl7.Controls.Add(this.labelControl51);
            this.groupControl7.Controls.Add(this.labelControl50);
            this.groupControl7.Controls.Add(this.dtmfin);
            this.groupControl7.Controls.Add(this.dtminicio);
            this.groupControl7.Controls.Add(this.chkDomingo);
            this.groupControl7.Controls.Add(this.chkSabado);
            this.groupControl7.Controls.Add(this.chkViernes);
            this.groupControl7.Controls.Add(this.chkJueves);
            this.groupControl7.Controls.Add(this.chkMiercoles);
            this.groupControl7.Controls.Add(this.chkMartes);
            this.groupControl7.Controls.Add(this.chkLunes);
            this.groupControl7.Location = new System.Drawing.Point(408, 138);
            this.groupControl7.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.groupControl7.Name = "groupControl7";
            this.groupControl7.Size = new System.Drawing.Size(337, 150);
            this.groupControl7.TabIndex = 175;
            this.groupControl7.Text = "Hora feliz";
            // 
            // rdgListaPrecioHoraFeliz
            // 
            this.rdgListaPrecioHoraFeliz.EditValue = ((short)(0));
            this.rdgListaPrecioHoraFeliz.Location = new System.Drawing.Point(198, 25);
            this.rdgListaPrecioHoraFeliz.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.rdgListaPrecioHoraFeliz.MenuManager = this.ribbon;
            this.rdgListaPrecioHoraFeliz.Name = "rdgListaPrecioHoraFeliz";
            this.rdgListaPrecioHoraFeliz.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.rdgListaPrecioHoraFeliz.Properties.Appearance.Options.UseFont = true;
            this.rdgListaPrecioHoraFeliz.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(0, "Ninguno"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(1, "Lista precio 1"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(2, "Lista precio 2"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(3, "Lista precio 3"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(4, "Lista precio 4")});
            this.rdgListaPrecioHoraFeliz.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.rdgListaPrecioHoraFeliz.Size = new System.Drawing.Size(134, 121);
            this.rdgListaPrecioHoraFeliz.TabIndex = 72;
            // 
            // labelControl51
            // 
            this.labelControl51.Appearance.Font = new System.Drawing.Font("Tahoma", 9F);
            this.labelControl51.Location = new System.Drawing.Point(5, 55);
            this.labelControl51.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.labelControl51.Name = "labelControl51";
            this.labelControl51.Size = new System.Drawing.Size(54, 18);
            this.labelControl51.TabIndex = 70;
            this.labelControl51.Text = "Hora Fin";
            // 
            // labelControl50
            // 
            this.labelControl50.Appearance.Font = new System.Drawing.Font("Tahoma", 9F);
            this.labelControl50.Location = new System.Drawing.Point(5, 28);
            this.labelControl50.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.labelControl50.Name = "labelControl50";
            this.labelControl50.Size = new System.Drawing.Size(69, 18);
            this.labelControl50.TabIndex = 69;
            this.labelControl50.Text = "Hora Inicio";
            // 
            // dtmfin
            // 
            this.dtmfin.EditValue = "00:00";
            this.dtmfin.Location = new System.Drawing.Point(83, 53);
            this.dtmfin.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.dtmfin.Name = "dtmfin";
            this.dtmfin.Properties.AllowMouseWheel = false;
            this.dtmfin.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dtmfin.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Default;
            this.dtmfin.Properties.Mask.EditMask = "t";
            this.dtmfin.Properties.MaxLength = 50;
            this.dtmfin.Properties.SpinStyle = DevExpress.XtraEditors.Controls.SpinStyles.Vertical;
            this.dtmfin.Size = new System.Drawing.Size(108, 22);
            this.dtmfin.TabIndex = 68;
            // 
            // dtminicio
            // 
            this.dtminicio.EditValue = "00:00";
            this.dtminicio.Location = new System.Drawing.Point(83, 27);
            this.dtminicio.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.dtminicio.Name = "dtminicio";
            this.dtminicio.Properties.AllowMouseWheel = false;
            this.dtminicio.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.dtminicio.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dtminicio.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Default;
            this.dtminicio.Properties.Mask.EditMask = "t";
            this.dtminicio.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.dtminicio.Properties.MaxLength = 50;
            this.dtminicio.Properties.SpinStyle = DevExpress.XtraEditors.Controls.SpinStyles.Vertical;
            this.dtminicio.Properties.SuppressMouseEventOnOuterMouseClick = true;
            this.dtminicio.Size = new System.Drawing.Size(108, 22);
            this.dtminicio.TabIndex = 67;
            // 
            // chkDomingo
            // 
            this.chkDomingo.Location = new System.Drawing.Point(94, 107);
            this.chkDomingo.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.chkDomingo.MenuManager = this.ribbon;
            this.chkDomingo.Name = "chkDomingo";
            this.chkDomingo.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 9F);
            this.chkDomingo.Properties.Appearance.Options.UseFont = true;
            this.chkDomingo.Properties.Caption = "Do";
            this.chkDomingo.Size = new System.Drawing.Size(45, 22);
            this.chkDomingo.TabIndex = 58;
            // 
            // chkSabado
            // 
            this.chkSabado.Location = new System.Drawing.Point(47, 107);
            this.chkSabado.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.chkSabado.MenuManager = this.ribbon;
            this.chkSabado.Name = "chkSabado";
            this.chkSabado.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 9F);
            this.chkSabado.Properties.Appearance.Options.UseFont = true;
            this.chkSabado.Properties.Caption = "Sá";
            this.chkSabado.Size = new System.Drawing.Size(42, 22);
            this.chkSabado.TabIndex = 57;
            // 
            // chkViernes
            // 
            this.chkViernes.Location = new System.Drawing.Point(5, 107);
            this.chkViernes.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.chkViernes.MenuManager = this.ribbon;
            this.chkViernes.Name = "chkViernes";
            this.chkViernes.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 9F);
            this.chkViernes.Properties.Appearance.Options.UseFont = true;
            this.chkViernes.Properties.Caption = "Vi";
            this.chkViernes.Size = new System.Drawing.Size(36, 22);
            this.chkViernes.TabIndex = 56;
            // 
            // chkJueves
            // 
            this.chkJueves.Location = new System.Drawing.Point(153, 81);
            this.chkJueves.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.chkJueves.MenuManager = this.ribbon;
            this.chkJueves.Name = "chkJueves";
            this.chkJueves.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 9F);
            this.chkJueves.Properties.Appearance.Options.UseFont = true;
            this.chkJueves.Properties.Caption = "Ju";
            this.chkJueves.Size = new System.Drawing.Size(42, 22);
            this.chkJueves.TabIndex = 55;
            // 
            // chkMiercoles
            // 
            this.chkMiercoles.Location = new System.Drawing.Point(107, 81);
            this.chkMiercoles.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.chkMiercoles.MenuManager = this.ribbon;
            this.chkMiercoles.Name = "chkMiercoles";
            this.chkMiercoles.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 9F);
            this.chkMiercoles.Properties.Appearance.Options.UseFont = true;
            this.chkMiercoles.Properties.Caption = "Mi";
            this.chkMiercoles.Size = new System.Drawing.Size(40, 22);
            this.chkMiercoles.TabIndex = 54;
            // 
            // chkMartes
            // 
            this.chkMartes.Location = new System.Drawing.Point(57, 81);
            this.chkMartes.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.chkMartes.MenuManager = this.ribbon;
            this.chkMartes.Name = "chkMartes";
            this.chkMartes.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 9F);
            this.chkMartes.Properties.Appearance.Options.UseFont = true;
            this.chkMartes.Properties.Caption = "Ma";
            this.chkMartes.Size = new System.Drawing.Size(42, 22);
            this.chkMartes.TabIndex = 53;
            // 
            // chkLunes
            // 
            this.chkLunes.Location = new System.Drawing.Point(5, 81);
            this.chkLunes.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.chkLunes.MenuManager = this.ribbon;
            this.chkLunes.Name = "chkLunes";
            this.chkLunes.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 9F);
            this.chkLunes.Properties.Appearance.Options.UseFont = true;
            this.chkLunes.Properties.Caption = "Lu";
            this.chkLunes.Size = new System.Drawing.Size(47, 22);
            this.chkLunes.TabIndex = 52;
            // 
            // cmbIdGrupoCaracteristicas
            // 
            this.cmbIdGrupoCaracteristicas.Location = new System.Drawing.Point(146, 223);
            this.cmbIdGrupoCaracteristicas.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cmbIdGrupoCaracteristicas.MenuManager = this.ribbon;
            this.cmbIdGrupoCaracteristicas.Name = "cmbIdGrupoCaracteristicas";
            this.cmbIdGrupoCaracteristicas.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbIdGrupoCaracteristicas.Properties.ImmediatePopup = true;
            this.cmbIdGrupoCaracteristicas.Properties.PopupFilterMode = DevExpress.XtraEditors.PopupFilterMode.Contains;
            this.cmbIdGrupoCaracteristicas.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            this.cmbIdGrupoCaracteristicas.Properties.View = this.gridLookUpEdit1View;
            this.cmbIdGrupoCaracteristicas.Size = new System.Drawing.Size(260, 22);
            this.cmbIdGrupoCaracteristicas.TabIndex = 5;
            // 
            // gridLookUpEdit1View
            // 
            this.gridLookUpEdit1View.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.gridLookUpEdit1View.Name = "gridLookUpEdit1View";
            this.gridLookUpEdit1View.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridLookUpEdit1View.OptionsView.ShowGroupPanel = false;
            // 
            // lblGrupoComentarios
            // 
            this.lblGrupoComentarios.Appearance.Font = new System.Drawing.Font("Tahoma", 9F);
            this.lblGrupoComentarios.Location = new System.Drawing.Point(15, 226);
            this.lblGrupoComentarios.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.lblGrupoComentarios.Name = "lblGrupoComentarios";
            this.lblGrupoComentarios.Size = new System.Drawing.Size(125, 18);
            this.lblGrupoComentarios.TabIndex = 173;
            this.lblGrupoComentarios.Text = "Grupo Comentarios";
            // 
            // chkmetalcontrolado
            // 
            this.chkmetalcontrolado.Location = new System.Drawing.Point(1116, -2);
            this.chkmetalcontrolado.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.chkmetalcontrolado.MenuManager = this.ribbon;
            this.chkmetalcontrolado.Name = "chkmetalcontrolado";
            this.chkmetalcontrolado.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.chkmetalcontrolado.Properties.Appearance.Options.UseFont = true;
            this.chkmetalcontrolado.Properties.Caption = "Metal controlado";
            this.chkmetalcontrolado.Size = new System.Drawing.Size(136, 21);
            this.chkmetalcontrolado.TabIndex = 172;
            this.chkmetalcontrolado.Visible = false;
            // 
            // chkmanejaseriales
            // 
            this.chkmanejaseriales.Location = new System.Drawing.Point(1149, 10);
            this.chkmanejaseriales.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.chkmanejaseriales.MenuManager = this.ribbon;
            this.chkmanejaseriales.Name = "chkmanejaseriales";
            this.chkmanejaseriales.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.chkmanejaseriales.Properties.Appearance.Options.UseFont = true;
            this.chkmanejaseriales.Properties.Caption = "Maneja Seriales";
            this.chkmanejaseriales.Size = new System.Drawing.Size(132, 21);
            this.chkmanejaseriales.TabIndex = 171;
            this.chkmanejaseriales.Visible = false;
            // 
            // labelControl49
            // 
            this.labelControl49.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.labelControl49.Location = new System.Drawing.Point(930, 540);
            this.labelControl49.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.labelControl49.Name = "labelControl49";
            this.labelControl49.Size = new System.Drawing.Size(50, 17);
            this.labelControl49.TabIndex = 170;
            this.labelControl49.Text = "Modelo";
            this.labelControl49.Visible = false;
            // 
            // txtCostoEstandar
            // 
            this.txtCostoEstandar.EditValue = "0";
            this.txtCostoEstandar.Location = new System.Drawing.Point(474, 315);
            this.txtCostoEstandar.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtCostoEstandar.Name = "txtCostoEstandar";
            this.txtCostoEstandar.Properties.Appearance.Options.UseTextOptions = true;
            this.txtCostoEstandar.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtCostoEstandar.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtCostoEstandar.Properties.Mask.EditMask = "c2";
            this.txtCostoEstandar.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.txtCostoEstandar.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.txtCostoEstandar.Properties.MaxLength = 16;
            this.txtCostoEstandar.Size = new System.Drawing.Size(114, 22);
            this.txtCostoEstandar.TabIndex = 8;
            // 
            // labelControl14
            // 
            this.labelControl14.Appearance.Font = new System.Drawing.Font("Tahoma", 9F);
            this.labelControl14.Location = new System.Drawing.Point(408, 316);
            this.labelControl14.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.labelControl14.Name = "labelControl14";
            this.labelControl14.Size = new System.Drawing.Size(42, 18);
            this.labelControl14.TabIndex = 37;
            this.labelControl14.Text = "Costo ";
            // 
            // groupControl6
            // 
            this.groupControl6.Controls.Add(this.rdgTipoCosto);
            this.groupControl6.Controls.Add(this.btnAplicarTodas);
            this.groupControl6.Controls.Add(this.btnAplicar);
            this.groupControl6.Controls.Add(this.txtUltimoCosto);
            this.groupControl6.Controls.Add(this.txtCostoPonderado);
            this.groupControl6.Controls.Add(this.labelControl48);
            this.groupControl6.Controls.Add(this.labelControl47);
            this.groupControl6.Location = new System.Drawing.Point(610, 540);
            this.groupControl6.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.groupControl6.Name = "groupControl6";
            this.groupControl6.ShowCaption = false;
            this.groupControl6.Size = new System.Drawing.Size(303, 119);
            this.groupControl6.TabIndex = 31;
            this.groupControl6.Text = "groupControl6";
            this.groupControl6.Visible = false;
            // 
            // rdgTipoCosto
            // 
            this.rdgTipoCosto.EditValue = "1";
            this.rdgTipoCosto.Location = new System.Drawing.Point(13, -20);
            this.rdgTipoCosto.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.rdgTipoCosto.MenuManager = this.ribbon;
            this.rdgTipoCosto.Name = "rdgTipoCosto";
            this.rdgTipoCosto.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem("0", ""),
            new DevExpress.XtraEditors.Controls.RadioGroupItem("1", ""),
            new DevExpress.XtraEditors.Controls.RadioGroupItem("2", "")});
            this.rdgTipoCosto.Size = new System.Drawing.Size(30, 71);
            this.rdgTipoCosto.TabIndex = 175;
            // 
            // btnAplicarTodas
            // 
            this.btnAplicarTodas.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.btnAplicarTodas.Appearance.Options.UseFont = true;
            this.btnAplicarTodas.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.btnAplicarTodas.Image = ((System.Drawing.Image)(resources.GetObject("btnAplicarTodas.Image")));
            this.btnAplicarTodas.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopCenter;
            this.btnAplicarTodas.Location = new System.Drawing.Point(132, 96);
            this.btnAplicarTodas.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnAplicarTodas.Name = "btnAplicarTodas";
            this.btnAplicarTodas.Size = new System.Drawing.Size(104, 46);
            this.btnAplicarTodas.TabIndex = 174;
            this.btnAplicarTodas.Text = "Aplicar a todas";
            this.btnAplicarTodas.Click += new System.EventHandler(this.btnAplicarTodas_Click);
            // 
            // btnAplicar
            // 
            this.btnAplicar.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.btnAplicar.Appearance.Options.UseFont = true;
            this.btnAplicar.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.btnAplicar.Image = ((System.Drawing.Image)(resources.GetObject("btnAplicar.Image")));
            this.btnAplicar.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopCenter;
            this.btnAplicar.Location = new System.Drawing.Point(21, 96);
            this.btnAplicar.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnAplicar.Name = "btnAplicar";
            this.btnAplicar.Size = new System.Drawing.Size(104, 46);
            this.btnAplicar.TabIndex = 170;
            this.btnAplicar.Text = "Aplicar";
            this.btnAplicar.Click += new System.EventHandler(this.btnAplicar_Click);
            // 
            // txtUltimoCosto
            // 
            this.txtUltimoCosto.EditValue = "0";
            this.txtUltimoCosto.Enabled = false;
            this.txtUltimoCosto.Location = new System.Drawing.Point(177, 53);
            this.txtUltimoCosto.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtUltimoCosto.Name = "txtUltimoCosto";
            this.txtUltimoCosto.Properties.Appearance.Options.UseTextOptions = true;
            this.txtUltimoCosto.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtUltimoCosto.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtUltimoCosto.Properties.Mask.EditMask = "c2";
            this.txtUltimoCosto.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
        }
    }
}
