using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq.Expressions;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraBars;


namespace SELRAZO.Formularios
{
    public partial class drarolorMaestroReferenciasCorta : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        /// <summary>
        /// Lays out the cost, colour, printer and happy-hour controls; many start hidden, and
        /// button images come from resources.
        /// </summary>
        private void InitializeComponentPart3()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(drarolorMaestroReferenciasCorta));
            this.dtmfechavencimiento.Location = new System.Drawing.Point(737, 52);
            this.dtmfechavencimiento.Name = "dtmfechavencimiento";
            this.dtmfechavencimiento.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.dtmfechavencimiento.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.dtmfechavencimiento.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            this.dtmfechavencimiento.Properties.CalendarTimeProperties.Buttons.AddRange(new EditorButton[] { new EditorButton() });
            this.dtmfechavencimiento.Size = new System.Drawing.Size(115, 20);
            this.dtmfechavencimiento.TabIndex = 196;
            this.dtmfechavencimiento.Visible = false;
            // 
            // txtcostoreal
            // 
            this.txtcostoreal.EditValue = "0";
            this.txtcostoreal.Enabled = false;
            this.txtcostoreal.Location = new System.Drawing.Point(688, 374);
            this.txtcostoreal.Name = "txtcostoreal";
            this.txtcostoreal.Properties.Appearance.Options.UseTextOptions = true;
            this.txtcostoreal.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtcostoreal.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtcostoreal.Properties.Mask.EditMask = "c2";
            this.txtcostoreal.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.txtcostoreal.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.txtcostoreal.Properties.MaxLength = 16;
            this.txtcostoreal.Size = new System.Drawing.Size(103, 20);
            this.txtcostoreal.TabIndex = 195;
            this.txtcostoreal.Visible = false;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.cmbIdUnidadCompuestos);
            this.groupBox2.Controls.Add(this.txtColorBoton);
            this.groupBox2.Controls.Add(this.labelControl52);
            this.groupBox2.Controls.Add(this.colorEditBoton);
            this.groupBox2.Controls.Add(this.labelControl36);
            this.groupBox2.Controls.Add(this.colorEditLetra);
            this.groupBox2.Controls.Add(this.txtColorletra);
            this.groupBox2.Controls.Add(this.txtregistroinvima);
            this.groupBox2.Controls.Add(this.labelControl56);
            this.groupBox2.Location = new System.Drawing.Point(571, 284);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(267, 78);
            this.groupBox2.TabIndex = 194;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Colores";
            this.groupBox2.Visible = false;
            // 
            // txtColorBoton
            // 
            this.txtColorBoton.Enabled = false;
            this.txtColorBoton.Location = new System.Drawing.Point(8, 51);
            this.txtColorBoton.Name = "txtColorBoton";
            this.txtColorBoton.Properties.AutoHeight = false;
            this.txtColorBoton.Properties.MaxLength = 10;
            this.txtColorBoton.Size = new System.Drawing.Size(88, 24);
            this.txtColorBoton.TabIndex = 181;
            // 
            // labelControl52
            // 
            this.labelControl52.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl52.Location = new System.Drawing.Point(8, 14);
            this.labelControl52.Name = "labelControl52";
            this.labelControl52.Size = new System.Drawing.Size(64, 14);
            this.labelControl52.TabIndex = 177;
            this.labelControl52.Text = "Color botón";
            // 
            // colorEditBoton
            // 
            this.colorEditBoton.EditValue = System.Drawing.Color.Empty;
            this.colorEditBoton.Location = new System.Drawing.Point(8, 30);
            this.colorEditBoton.MenuManager = this.ribbon;
            this.colorEditBoton.Name = "colorEditBoton";
            this.colorEditBoton.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            this.colorEditBoton.Properties.ShowCustomColors = false;
            this.colorEditBoton.Properties.ShowSystemColors = false;
            this.colorEditBoton.Size = new System.Drawing.Size(118, 20);
            this.colorEditBoton.TabIndex = 178;
            this.colorEditBoton.EditValueChanged += new EventHandler(this.colorEditBoton_EditValueChanged);
            // 
            // labelControl36
            // 
            this.labelControl36.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl36.Location = new System.Drawing.Point(142, 14);
            this.labelControl36.Name = "labelControl36";
            this.labelControl36.Size = new System.Drawing.Size(55, 14);
            this.labelControl36.TabIndex = 179;
            this.labelControl36.Text = "Color letra";
            // 
            // colorEditLetra
            // 
            this.colorEditLetra.EditValue = System.Drawing.Color.Empty;
            this.colorEditLetra.Location = new System.Drawing.Point(142, 30);
            this.colorEditLetra.MenuManager = this.ribbon;
            this.colorEditLetra.Name = "colorEditLetra";
            this.colorEditLetra.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            this.colorEditLetra.Properties.ShowCustomColors = false;
            this.colorEditLetra.Properties.ShowSystemColors = false;
            this.colorEditLetra.Size = new System.Drawing.Size(118, 20);
            this.colorEditLetra.TabIndex = 180;
            this.colorEditLetra.EditValueChanged += new EventHandler(this.colorEditLetra_EditValueChanged);
            // 
            // txtColorletra
            // 
            this.txtColorletra.Enabled = false;
            this.txtColorletra.Location = new System.Drawing.Point(142, 51);
            this.txtColorletra.Name = "txtColorletra";
            this.txtColorletra.Properties.AutoHeight = false;
            this.txtColorletra.Properties.MaxLength = 10;
            this.txtColorletra.Size = new System.Drawing.Size(88, 24);
            this.txtColorletra.TabIndex = 182;
            // 
            // txtregistroinvima
            // 
            this.txtregistroinvima.Location = new System.Drawing.Point(88, -4);
            this.txtregistroinvima.Name = "txtregistroinvima";
            this.txtregistroinvima.Properties.MaxLength = 100;
            this.txtregistroinvima.Size = new System.Drawing.Size(199, 20);
            this.txtregistroinvima.TabIndex = 204;
            this.txtregistroinvima.Visible = false;
            // 
            // labelControl56
            // 
            this.labelControl56.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl56.Location = new System.Drawing.Point(-1, -1);
            this.labelControl56.Name = "labelControl56";
            this.labelControl56.Size = new System.Drawing.Size(81, 14);
            this.labelControl56.TabIndex = 203;
            this.labelControl56.Text = "Registro invima";
            this.labelControl56.Visible = false;
            // 
            // txtDescuento
            // 
            this.txtDescuento.EditValue = "0";
            this.txtDescuento.Location = new System.Drawing.Point(286, 213);
            this.txtDescuento.Name = "txtDescuento";
            this.txtDescuento.Properties.Appearance.Options.UseTextOptions = true;
            this.txtDescuento.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtDescuento.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtDescuento.Properties.Mask.EditMask = "n0";
            this.txtDescuento.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.txtDescuento.Properties.MaxLength = 2;
            this.txtDescuento.Size = new System.Drawing.Size(56, 20);
            this.txtDescuento.TabIndex = 16;
            // 
            // labelControl18
            // 
            this.labelControl18.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl18.Location = new System.Drawing.Point(225, 215);
            this.labelControl18.Name = "labelControl18";
            this.labelControl18.Size = new System.Drawing.Size(55, 14);
            this.labelControl18.TabIndex = 10;
            this.labelControl18.Text = "DESC (%)";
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
            this.groupBox1.Controls.Add(this.cmbIdBodega);
            this.groupBox1.Location = new System.Drawing.Point(645, 89);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(272, 191);
            this.groupBox1.TabIndex = 193;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Impresoras";
            this.groupBox1.Visible = false;
            // 
            // chkprioridadimpresorasalon
            // 
            this.chkprioridadimpresorasalon.Location = new System.Drawing.Point(57, 86);
            this.chkprioridadimpresorasalon.MenuManager = this.ribbon;
            this.chkprioridadimpresorasalon.Name = "chkprioridadimpresorasalon";
            this.chkprioridadimpresorasalon.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkprioridadimpresorasalon.Properties.Appearance.Options.UseFont = true;
            this.chkprioridadimpresorasalon.Properties.Caption = "Prioridad impresora salon";
            this.chkprioridadimpresorasalon.Size = new System.Drawing.Size(159, 19);
            this.chkprioridadimpresorasalon.TabIndex = 205;
            this.chkprioridadimpresorasalon.Visible = false;
            // 
            // txtImpresora7
            // 
            this.txtImpresora7.Location = new System.Drawing.Point(78, 167);
            this.txtImpresora7.Name = "txtImpresora7";
            this.txtImpresora7.Properties.MaxLength = 100;
            this.txtImpresora7.Size = new System.Drawing.Size(188, 20);
            this.txtImpresora7.TabIndex = 202;
            // 
            // txtImpresora6
            // 
            this.txtImpresora6.Location = new System.Drawing.Point(78, 145);
            this.txtImpresora6.Name = "txtImpresora6";
            this.txtImpresora6.Properties.MaxLength = 100;
            this.txtImpresora6.Size = new System.Drawing.Size(188, 20);
            this.txtImpresora6.TabIndex = 200;
            // 
            // labelControl58
            // 
            this.labelControl58.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl58.Location = new System.Drawing.Point(7, 169);
            this.labelControl58.Name = "labelControl58";
            this.labelControl58.Size = new System.Drawing.Size(65, 14);
            this.labelControl58.TabIndex = 203;
            this.labelControl58.Text = "Impresora 7";
            // 
            // labelControl57
            // 
            this.labelControl57.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl57.Location = new System.Drawing.Point(7, 147);
            this.labelControl57.Name = "labelControl57";
            this.labelControl57.Size = new System.Drawing.Size(65, 14);
            this.labelControl57.TabIndex = 201;
            this.labelControl57.Text = "Impresora 6";
            // 
            // txtImpresora5
            // 
            this.txtImpresora5.Location = new System.Drawing.Point(78, 123);
            this.txtImpresora5.Name = "txtImpresora5";
            this.txtImpresora5.Properties.MaxLength = 100;
            this.txtImpresora5.Size = new System.Drawing.Size(188, 20);
            this.txtImpresora5.TabIndex = 198;
            // 
            // labelControl54
            // 
            this.labelControl54.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl54.Location = new System.Drawing.Point(7, 125);
            this.labelControl54.Name = "labelControl54";
            this.labelControl54.Size = new System.Drawing.Size(65, 14);
            this.labelControl54.TabIndex = 199;
            this.labelControl54.Text = "Impresora 5";
            // 
            // txtImpresora4
            // 
            this.txtImpresora4.Location = new System.Drawing.Point(78, 101);
            this.txtImpresora4.Name = "txtImpresora4";
            this.txtImpresora4.Properties.MaxLength = 100;
            this.txtImpresora4.Size = new System.Drawing.Size(188, 20);
            this.txtImpresora4.TabIndex = 196;
            // 
            // labelControl38
            // 
            this.labelControl38.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl38.Location = new System.Drawing.Point(7, 103);
            this.labelControl38.Name = "labelControl38";
            this.labelControl38.Size = new System.Drawing.Size(65, 14);
            this.labelControl38.TabIndex = 197;
            this.labelControl38.Text = "Impresora 4";
            // 
            // txtImpresora3
            // 
            this.txtImpresora3.Location = new System.Drawing.Point(78, 79);
            this.txtImpresora3.Name = "txtImpresora3";
            this.txtImpresora3.Properties.MaxLength = 100;
            this.txtImpresora3.Size = new System.Drawing.Size(188, 20);
            this.txtImpresora3.TabIndex = 194;
            // 
            // labelControl35
            // 
            this.labelControl35.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl35.Location = new System.Drawing.Point(7, 81);
            this.labelControl35.Name = "labelControl35";
            this.labelControl35.Size = new System.Drawing.Size(65, 14);
            this.labelControl35.TabIndex = 195;
            this.labelControl35.Text = "Impresora 3";
            // 
            // cmbImpresoras
            // 
            this.cmbImpresoras.Location = new System.Drawing.Point(5, 14);
            this.cmbImpresoras.MenuManager = this.ribbon;
            this.cmbImpresoras.Name = "cmbImpresoras";
            this.cmbImpresoras.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            this.cmbImpresoras.Properties.ImmediatePopup = true;
            this.cmbImpresoras.Properties.PopupFilterMode = DevExpress.XtraEditors.PopupFilterMode.StartsWith;
            this.cmbImpresoras.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            this.cmbImpresoras.Properties.View = this.gridView3;
            this.cmbImpresoras.Size = new System.Drawing.Size(261, 20);
            this.cmbImpresoras.TabIndex = 193;
            this.cmbImpresoras.EditValueChanged += new EventHandler(this.cmbImpresoras_EditValueChanged);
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
            this.labelControl53.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl53.Location = new System.Drawing.Point(7, 37);
            this.labelControl53.Name = "labelControl53";
            this.labelControl53.Size = new System.Drawing.Size(65, 14);
            this.labelControl53.TabIndex = 183;
            this.labelControl53.Text = "Impresora 1";
            // 
            // txtImpresora2
            // 
            this.txtImpresora2.Location = new System.Drawing.Point(78, 57);
            this.txtImpresora2.Name = "txtImpresora2";
            this.txtImpresora2.Properties.MaxLength = 100;
            this.txtImpresora2.Size = new System.Drawing.Size(188, 20);
            this.txtImpresora2.TabIndex = 26;
            // 
            // txtImpresora1
            // 
            this.txtImpresora1.Location = new System.Drawing.Point(78, 35);
            this.txtImpresora1.Name = "txtImpresora1";
            this.txtImpresora1.Properties.MaxLength = 100;
            this.txtImpresora1.Size = new System.Drawing.Size(188, 20);
            this.txtImpresora1.TabIndex = 25;
            // 
            // labelControl55
            // 
            this.labelControl55.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl55.Location = new System.Drawing.Point(7, 59);
            this.labelControl55.Name = "labelControl55";
            this.labelControl55.Size = new System.Drawing.Size(65, 14);
            this.labelControl55.TabIndex = 192;
            this.labelControl55.Text = "Impresora 2";
            // 
            // cmbIdBodega
            // 
            this.cmbIdBodega.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.cmbIdBodega.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cmbIdBodega.FormattingEnabled = true;
            this.cmbIdBodega.Location = new System.Drawing.Point(-66, 184);
            this.cmbIdBodega.Name = "cmbIdBodega";
            this.cmbIdBodega.Size = new System.Drawing.Size(166, 21);
            this.cmbIdBodega.TabIndex = 5;
            this.cmbIdBodega.Visible = false;
            // 
            // txtNumeroMinimoToques
            // 
            this.txtNumeroMinimoToques.EditValue = "0";
            this.txtNumeroMinimoToques.Location = new System.Drawing.Point(349, 351);
            this.txtNumeroMinimoToques.Name = "txtNumeroMinimoToques";
            this.txtNumeroMinimoToques.Properties.Appearance.Options.UseTextOptions = true;
            this.txtNumeroMinimoToques.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtNumeroMinimoToques.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtNumeroMinimoToques.Properties.Mask.EditMask = "n0";
            this.txtNumeroMinimoToques.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.txtNumeroMinimoToques.Properties.MaxLength = 10;
            this.txtNumeroMinimoToques.Size = new System.Drawing.Size(55, 20);
            this.txtNumeroMinimoToques.TabIndex = 19;
            this.txtNumeroMinimoToques.Visible = false;
            // 
            // lblnumtoqueminimo
            // 
            this.lblnumtoqueminimo.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblnumtoqueminimo.Location = new System.Drawing.Point(225, 352);
            this.lblnumtoqueminimo.Name = "lblnumtoqueminimo";
            this.lblnumtoqueminimo.Size = new System.Drawing.Size(117, 14);
            this.lblnumtoqueminimo.TabIndex = 190;
            this.lblnumtoqueminimo.Text = "Num. mínimo. toques";
            this.lblnumtoqueminimo.Visible = false;
            // 
            // chkSolicitaPeluquero
            // 
            this.chkSolicitaPeluquero.Location = new System.Drawing.Point(566, 31);
            this.chkSolicitaPeluquero.MenuManager = this.ribbon;
            this.chkSolicitaPeluquero.Name = "chkSolicitaPeluquero";
            this.chkSolicitaPeluquero.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkSolicitaPeluquero.Properties.Appearance.Options.UseFont = true;
            this.chkSolicitaPeluquero.Properties.Caption = "Solícita peluquero";
            this.chkSolicitaPeluquero.Size = new System.Drawing.Size(136, 19);
            this.chkSolicitaPeluquero.TabIndex = 56;
            this.chkSolicitaPeluquero.Visible = false;
            // 
            // chkModificaPrecio
            // 
            this.chkModificaPrecio.Location = new System.Drawing.Point(473, 6);
            this.chkModificaPrecio.MenuManager = this.ribbon;
            this.chkModificaPrecio.Name = "chkModificaPrecio";
            this.chkModificaPrecio.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkModificaPrecio.Properties.Appearance.Options.UseFont = true;
            this.chkModificaPrecio.Properties.Caption = "Modifica precio";
            this.chkModificaPrecio.Size = new System.Drawing.Size(105, 19);
            this.chkModificaPrecio.TabIndex = 54;
            // 
            // txtNumeroMaximoToques
            // 
            this.txtNumeroMaximoToques.EditValue = "0";
            this.txtNumeroMaximoToques.Location = new System.Drawing.Point(516, 354);
            this.txtNumeroMaximoToques.Name = "txtNumeroMaximoToques";
            this.txtNumeroMaximoToques.Properties.Appearance.Options.UseTextOptions = true;
            this.txtNumeroMaximoToques.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtNumeroMaximoToques.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtNumeroMaximoToques.Properties.Mask.EditMask = "n0";
            this.txtNumeroMaximoToques.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.txtNumeroMaximoToques.Properties.MaxLength = 10;
            this.txtNumeroMaximoToques.Size = new System.Drawing.Size(44, 20);
            this.txtNumeroMaximoToques.TabIndex = 24;
            this.txtNumeroMaximoToques.Visible = false;
            // 
            // lblnumtoquemaximo
            // 
            this.lblnumtoquemaximo.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblnumtoquemaximo.Location = new System.Drawing.Point(409, 354);
            this.lblnumtoquemaximo.Name = "lblnumtoquemaximo";
            this.lblnumtoquemaximo.Size = new System.Drawing.Size(101, 14);
            this.lblnumtoquemaximo.TabIndex = 185;
            this.lblnumtoquemaximo.Text = "Num. máx. toques";
            this.lblnumtoquemaximo.Visible = false;
            // 
            // chkAgotado
            // 
            this.chkAgotado.Location = new System.Drawing.Point(633, 6);
            this.chkAgotado.MenuManager = this.ribbon;
            this.chkAgotado.Name = "chkAgotado";
            this.chkAgotado.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkAgotado.Properties.Appearance.Options.UseFont = true;
            this.chkAgotado.Properties.Caption = "Agotado";
            this.chkAgotado.Size = new System.Drawing.Size(81, 19);
            this.chkAgotado.TabIndex = 53;
            this.chkAgotado.Visible = false;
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
            this.groupControl7.Location = new System.Drawing.Point(634, 126);
            this.groupControl7.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.groupControl7.Name = "groupControl7";
            this.groupControl7.Size = new System.Drawing.Size(289, 125);
            this.groupControl7.TabIndex = 175;
            this.groupControl7.Text = "Hora feliz";
            this.groupControl7.Visible = false;
            // 
            // rdgListaPrecioHoraFeliz
            // 
            this.rdgListaPrecioHoraFeliz.EditValue = ((short)(0));
            this.rdgListaPrecioHoraFeliz.Location = new System.Drawing.Point(170, 22);
            this.rdgListaPrecioHoraFeliz.MenuManager = this.ribbon;
            this.rdgListaPrecioHoraFeliz.Name = "rdgListaPrecioHoraFeliz";
            this.rdgListaPrecioHoraFeliz.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdgListaPrecioHoraFeliz.Properties.Appearance.Options.UseFont = true;
            this.rdgListaPrecioHoraFeliz.Properties.Items.AddRange(new RadioGroupItem[] { new RadioGroupItem(0, "Ninguno"), new RadioGroupItem(1, "Lista precio 1"), new RadioGroupItem(2, "Lista precio 2"), new RadioGroupItem(3, "Lista precio 3"), new RadioGroupItem(4, "Lista precio 4") });
            this.rdgListaPrecioHoraFeliz.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.rdgListaPrecioHoraFeliz.Size = new System.Drawing.Size(115, 98);
            this.rdgListaPrecioHoraFeliz.TabIndex = 72;
            // 
            // labelControl51
            // 
            this.labelControl51.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl51.Location = new System.Drawing.Point(4, 45);
            this.labelControl51.Name = "labelControl51";
            this.labelControl51.Size = new System.Drawing.Size(44, 14);
            this.labelControl51.TabIndex = 70;
            this.labelControl51.Text = "Hora Fin";
            // 
            // labelControl50
            // 
            this.labelControl50.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl50.Location = new System.Drawing.Point(4, 23);
            this.labelControl50.Name = "labelControl50";
            this.labelControl50.Size = new System.Drawing.Size(57, 14);
            this.labelControl50.TabIndex = 69;
            this.labelControl50.Text = "Hora Inicio";
            // 
            // dtmfin
            // 
            this.dtmfin.EditValue = "00:00";
            this.dtmfin.Location = new System.Drawing.Point(71, 43);
            this.dtmfin.Name = "dtmfin";
            this.dtmfin.Properties.AllowMouseWheel = false;
            this.dtmfin.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            this.dtmfin.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Default;
            this.dtmfin.Properties.Mask.EditMask = "t";
            this.dtmfin.Properties.MaxLength = 50;
            this.dtmfin.Properties.SpinStyle = DevExpress.XtraEditors.Controls.SpinStyles.Vertical;
            this.dtmfin.Size = new System.Drawing.Size(93, 20);
            this.dtmfin.TabIndex = 68;
            // 
            // dtminicio
            // 
            this.dtminicio.EditValue = "00:00";
            this.dtminicio.Location = new System.Drawing.Point(71, 23);
            this.dtminicio.Name = "dtminicio";
            this.dtminicio.Properties.AllowMouseWheel = false;
            this.dtminicio.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.dtminicio.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            this.dtminicio.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Default;
            this.dtminicio.Properties.Mask.EditMask = "t";
            this.dtminicio.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.dtminicio.Properties.MaxLength = 50;
            this.dtminicio.Properties.SpinStyle = DevExpress.XtraEditors.Controls.SpinStyles.Vertical;
            this.dtminicio.Properties.SuppressMouseEventOnOuterMouseClick = true;
            this.dtminicio.Size = new System.Drawing.Size(93, 20);
            this.dtminicio.TabIndex = 67;
            // 
            // chkDomingo
            // 
            this.chkDomingo.Location = new System.Drawing.Point(81, 87);
            this.chkDomingo.MenuManager = this.ribbon;
            this.chkDomingo.Name = "chkDomingo";
            this.chkDomingo.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkDomingo.Properties.Appearance.Options.UseFont = true;
            this.chkDomingo.Properties.Caption = "Do";
            this.chkDomingo.Size = new System.Drawing.Size(39, 19);
            this.chkDomingo.TabIndex = 58;
            // 
            // chkSabado
            // 
            this.chkSabado.Location = new System.Drawing.Point(40, 87);
            this.chkSabado.MenuManager = this.ribbon;
            this.chkSabado.Name = "chkSabado";
            this.chkSabado.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkSabado.Properties.Appearance.Options.UseFont = true;
            this.chkSabado.Properties.Caption = "Sá";
            this.chkSabado.Size = new System.Drawing.Size(36, 19);
            this.chkSabado.TabIndex = 57;
            // 
            // chkViernes
            // 
            this.chkViernes.Location = new System.Drawing.Point(4, 87);
            this.chkViernes.MenuManager = this.ribbon;
            this.chkViernes.Name = "chkViernes";
            this.chkViernes.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkViernes.Properties.Appearance.Options.UseFont = true;
            this.chkViernes.Properties.Caption = "Vi";
            this.chkViernes.Size = new System.Drawing.Size(31, 19);
            this.chkViernes.TabIndex = 56;
            // 
            // chkJueves
            // 
            this.chkJueves.Location = new System.Drawing.Point(131, 66);
            this.chkJueves.MenuManager = this.ribbon;
            this.chkJueves.Name = "chkJueves";
            this.chkJueves.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkJueves.Properties.Appearance.Options.UseFont = true;
            this.chkJueves.Properties.Caption = "Ju";
            this.chkJueves.Size = new System.Drawing.Size(36, 19);
            this.chkJueves.TabIndex = 55;
            // 
            // chkMiercoles
            // 
            this.chkMiercoles.Location = new System.Drawing.Point(92, 66);
            this.chkMiercoles.MenuManager = this.ribbon;
            this.chkMiercoles.Name = "chkMiercoles";
            this.chkMiercoles.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkMiercoles.Properties.Appearance.Options.UseFont = true;
            this.chkMiercoles.Properties.Caption = "Mi";
            this.chkMiercoles.Size = new System.Drawing.Size(34, 19);
            this.chkMiercoles.TabIndex = 54;
            // 
            // chkMartes
            // 
            this.chkMartes.Location = new System.Drawing.Point(49, 66);
            this.chkMartes.MenuManager = this.ribbon;
            this.chkMartes.Name = "chkMartes";
            this.chkMartes.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkMartes.Properties.Appearance.Options.UseFont = true;
            this.chkMartes.Properties.Caption = "Ma";
            this.chkMartes.Size = new System.Drawing.Size(36, 19);
            this.chkMartes.TabIndex = 53;
            // 
            // chkLunes
            // 
            this.chkLunes.Location = new System.Drawing.Point(4, 66);
            this.chkLunes.MenuManager = this.ribbon;
            this.chkLunes.Name = "chkLunes";
            this.chkLunes.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkLunes.Properties.Appearance.Options.UseFont = true;
            this.chkLunes.Properties.Caption = "Lu";
            this.chkLunes.Size = new System.Drawing.Size(40, 19);
            this.chkLunes.TabIndex = 52;
            // 
            // cmbIdGrupoCaracteristicas
            // 
            this.cmbIdGrupoCaracteristicas.Location = new System.Drawing.Point(893, 383);
            this.cmbIdGrupoCaracteristicas.MenuManager = this.ribbon;
            this.cmbIdGrupoCaracteristicas.Name = "cmbIdGrupoCaracteristicas";
            this.cmbIdGrupoCaracteristicas.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            this.cmbIdGrupoCaracteristicas.Properties.ImmediatePopup = true;
            this.cmbIdGrupoCaracteristicas.Properties.PopupFilterMode = DevExpress.XtraEditors.PopupFilterMode.StartsWith;
            this.cmbIdGrupoCaracteristicas.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            this.cmbIdGrupoCaracteristicas.Properties.View = this.gridLookUpEdit1View;
            this.cmbIdGrupoCaracteristicas.Size = new System.Drawing.Size(223, 20);
            this.cmbIdGrupoCaracteristicas.TabIndex = 5;
            this.cmbIdGrupoCaracteristicas.Visible = false;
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
            this.lblGrupoComentarios.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblGrupoComentarios.Location = new System.Drawing.Point(781, 385);
            this.lblGrupoComentarios.Name = "lblGrupoComentarios";
            this.lblGrupoComentarios.Size = new System.Drawing.Size(104, 14);
            this.lblGrupoComentarios.TabIndex = 173;
            this.lblGrupoComentarios.Text = "Grupo Comentarios";
            this.lblGrupoComentarios.Visible = false;
            // 
            // chkmetalcontrolado
            // 
            this.chkmetalcontrolado.Location = new System.Drawing.Point(957, -2);
            this.chkmetalcontrolado.MenuManager = this.ribbon;
            this.chkmetalcontrolado.Name = "chkmetalcontrolado";
            this.chkmetalcontrolado.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.chkmetalcontrolado.Properties.Appearance.Options.UseFont = true;
            this.chkmetalcontrolado.Properties.Caption = "Metal controlado";
            this.chkmetalcontrolado.Size = new System.Drawing.Size(117, 19);
            this.chkmetalcontrolado.TabIndex = 172;
            this.chkmetalcontrolado.Visible = false;
            // 
            // chkmanejaseriales
            // 
            this.chkmanejaseriales.Location = new System.Drawing.Point(985, 8);
            this.chkmanejaseriales.MenuManager = this.ribbon;
            this.chkmanejaseriales.Name = "chkmanejaseriales";
            this.chkmanejaseriales.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.chkmanejaseriales.Properties.Appearance.Options.UseFont = true;
            this.chkmanejaseriales.Properties.Caption = "Maneja Seriales";
            this.chkmanejaseriales.Size = new System.Drawing.Size(113, 19);
            this.chkmanejaseriales.TabIndex = 171;
            this.chkmanejaseriales.Visible = false;
            // 
            // txtModelos
            // 
            this.txtModelos.Location = new System.Drawing.Point(798, 406);
            this.txtModelos.Name = "txtModelos";
            this.txtModelos.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtModelos.Properties.Appearance.Options.UseFont = true;
            this.txtModelos.Properties.MaxLength = 500;
            this.txtModelos.Size = new System.Drawing.Size(67, 28);
            this.txtModelos.TabIndex = 37;
            this.txtModelos.Visible = false;
            // 
            // labelControl49
            // 
            this.labelControl49.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.labelControl49.Location = new System.Drawing.Point(797, 392);
            this.labelControl49.Name = "labelControl49";
            this.labelControl49.Size = new System.Drawing.Size(41, 13);
            this.labelControl49.TabIndex = 170;
            this.labelControl49.Text = "Modelo";
            this.labelControl49.Visible = false;
            // 
            // txtCostoEstandar
            // 
            this.txtCostoEstandar.EditValue = "0";
            this.txtCostoEstandar.Location = new System.Drawing.Point(125, 212);
            this.txtCostoEstandar.Name = "txtCostoEstandar";
            this.txtCostoEstandar.Properties.Appearance.Options.UseTextOptions = true;
            this.txtCostoEstandar.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtCostoEstandar.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtCostoEstandar.Properties.Mask.EditMask = "c0";
            this.txtCostoEstandar.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.txtCostoEstandar.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.txtCostoEstandar.Properties.MaxLength = 16;
            this.txtCostoEstandar.Size = new System.Drawing.Size(98, 20);
            this.txtCostoEstandar.TabIndex = 8;
            // 
            // labelControl14
            // 
            this.labelControl14.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl14.Location = new System.Drawing.Point(14, 214);
            this.labelControl14.Name = "labelControl14";
            this.labelControl14.Size = new System.Drawing.Size(35, 14);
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
            this.groupControl6.Location = new System.Drawing.Point(523, 373);
            this.groupControl6.Name = "groupControl6";
            this.groupControl6.ShowCaption = false;
            this.groupControl6.Size = new System.Drawing.Size(260, 97);
            this.groupControl6.TabIndex = 31;
            this.groupControl6.Text = "groupControl6";
            this.groupControl6.Visible = false;
            // 
            // rdgTipoCosto
            // 
            this.rdgTipoCosto.EditValue = "1";
            this.rdgTipoCosto.Location = new System.Drawing.Point(11, -16);
            this.rdgTipoCosto.MenuManager = this.ribbon;
            this.rdgTipoCosto.Name = "rdgTipoCosto";
            this.rdgTipoCosto.Properties.Items.AddRange(new RadioGroupItem[] { new RadioGroupItem("0", ""), new RadioGroupItem("1", ""), new RadioGroupItem("2", "") });
            this.rdgTipoCosto.Size = new System.Drawing.Size(26, 58);
            this.rdgTipoCosto.TabIndex = 175;
            // 
            // btnAplicarTodas
            // 
            this.btnAplicarTodas.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAplicarTodas.Appearance.Options.UseFont = true;
            this.btnAplicarTodas.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.btnAplicarTodas.Image = ((System.Drawing.Image)(resources.GetObject("btnAplicarTodas.Image")));
            this.btnAplicarTodas.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.btnAplicarTodas.Location = new System.Drawing.Point(113, 78);
            this.btnAplicarTodas.Name = "btnAplicarTodas";
            this.btnAplicarTodas.Size = new System.Drawing.Size(89, 37);
            this.btnAplicarTodas.TabIndex = 174;
            this.btnAplicarTodas.Text = "Aplicar a todas";
            this.btnAplicarTodas.Click += new EventHandler(this.btnAplicarTodas_Click);
            // 
            // btnAplicar
            // 
            this.btnAplicar.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAplicar.Appearance.Options.UseFont = true;
            this.btnAplicar.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.btnAplicar.Image = ((System.Drawing.Image)(resources.GetObject("btnAplicar.Image")));
            this.btnAplicar.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.btnAplicar.Location = new System.Drawing.Point(18, 78);
            this.btnAplicar.Name = "btnAplicar";
            this.btnAplicar.Size = new System.Drawing.Size(89, 37);
            this.btnAplicar.TabIndex = 170;
            this.btnAplicar.Text = "Aplicar";
            this.btnAplicar.Click += new EventHandler(this.btnAplicar_Click);
            // 
            // txtUltimoCosto
            // 
            this.txtUltimoCosto.EditValue = "0";
            this.txtUltimoCosto.Enabled = false;
            this.txtUltimoCosto.Location = new System.Drawing.Point(152, 43);
            this.txtUltimoCosto.Name = "txtUltimoCosto";
            this.txtUltimoCosto.Properties.Appearance.Options.UseTextOptions = true;
            this.txtUltimoCosto.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtUltimoCosto.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtUltimoCosto.Properties.Mask.EditMask = "c2";
            this.txtUltimoCosto.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.txtUltimoCosto.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.txtUltimoCosto.Properties.MaxLength = 16;
            this.txtUltimoCosto.Size = new System.Drawing.Size(103, 20);
            this.txtUltimoCosto.TabIndex = 36;
            // 
            // txtCostoPonderado
            // 
            this.txtCostoPonderado.EditValue = "0";
            this.txtCostoPonderado.Enabled = false;
            this.txtCostoPonderado.Location = new System.Drawing.Point(152, 22);
            this.txtCostoPonderado.Name = "txtCostoPonderado";
            this.txtCostoPonderado.Properties.Appearance.Options.UseTextOptions = true;
            this.txtCostoPonderado.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtCostoPonderado.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtCostoPonderado.Properties.Mask.EditMask = "c2";
            this.txtCostoPonderado.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
        }
    }
}
