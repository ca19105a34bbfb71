namespace SELRAZO.Formularios
{
    partial class drarolorMaestroCiudades
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ribbon = new DevExpress.XtraBars.Ribbon.RibbonControl();
            this.bbNuevo = new DevExpress.XtraBars.BarButtonItem();
            this.bbGuardar = new DevExpress.XtraBars.BarButtonItem();
            this.bbEditar = new DevExpress.XtraBars.BarButtonItem();
            this.bbCancelar = new DevExpress.XtraBars.BarButtonItem();
            this.bbEliminar = new DevExpress.XtraBars.BarButtonItem();
            this.bbCerrar = new DevExpress.XtraBars.BarButtonItem();
            this.ribbonPage1 = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.rbpgEdicion = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rbpgCerrar = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.lblIdCiudad = new DevExpress.XtraEditors.LabelControl();
            this.txtIdCiudad = new DevExpress.XtraEditors.TextEdit();
            this.lblCiudad = new DevExpress.XtraEditors.LabelControl();
            this.txtCiudad = new DevExpress.XtraEditors.TextEdit();
            this.lblIdPais = new DevExpress.XtraEditors.LabelControl();
            this.cmbIdPais = new System.Windows.Forms.ComboBox();
            this.lblIdDepartamento = new DevExpress.XtraEditors.LabelControl();
            this.cmbIdDepartamento = new System.Windows.Forms.ComboBox();
            this.lblPorcReteica = new DevExpress.XtraEditors.LabelControl();
            this.txtPorcReteica = new DevExpress.XtraEditors.TextEdit();
            this.chkEstado = new DevExpress.XtraEditors.CheckEdit();
            this.grdDatos = new DevExpress.XtraGrid.GridControl();
            this.vwDatos = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.groupControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // ribbon
            // 
            this.ribbon.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.bbNuevo,
            this.bbGuardar,
            this.bbEditar,
            this.bbCancelar,
            this.bbEliminar,
            this.bbCerrar});
            this.ribbon.Location = new System.Drawing.Point(0, 0);
            this.ribbon.MaxItemId = 7;
            this.ribbon.Name = "ribbon";
            this.ribbon.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] {
            this.ribbonPage1});
            this.ribbon.Size = new System.Drawing.Size(820, 120);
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
            // bbEliminar
            // 
            this.bbEliminar.Caption = "Eliminar";
            this.bbEliminar.Id = 5;
            this.bbEliminar.Name = "bbEliminar";
            this.bbEliminar.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            this.bbEliminar.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbEliminar_ItemClick);
            // 
            // bbCerrar
            // 
            this.bbCerrar.Caption = "Cerrar";
            this.bbCerrar.Id = 6;
            this.bbCerrar.Name = "bbCerrar";
            this.bbCerrar.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            this.bbCerrar.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbCerrar_ItemClick);
            // 
            // ribbonPage1
            // 
            this.ribbonPage1.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.rbpgEdicion,
            this.rbpgCerrar});
            this.ribbonPage1.Name = "ribbonPage1";
            this.ribbonPage1.Text = "Ciudades";
            // 
            // rbpgEdicion
            // 
            this.rbpgEdicion.ItemLinks.Add(this.bbNuevo);
            this.rbpgEdicion.ItemLinks.Add(this.bbGuardar);
            this.rbpgEdicion.ItemLinks.Add(this.bbEditar);
            this.rbpgEdicion.ItemLinks.Add(this.bbCancelar);
            this.rbpgEdicion.ItemLinks.Add(this.bbEliminar);
            this.rbpgEdicion.Name = "rbpgEdicion";
            this.rbpgEdicion.Text = "Edición";
            // 
            // rbpgCerrar
            // 
            this.rbpgCerrar.ItemLinks.Add(this.bbCerrar);
            this.rbpgCerrar.Name = "rbpgCerrar";
            this.rbpgCerrar.Text = "Cerrar";
            // 
            // groupControl1
            // 
            this.groupControl1.Controls.Add(this.lblIdCiudad);
            this.groupControl1.Controls.Add(this.txtIdCiudad);
            this.groupControl1.Controls.Add(this.lblCiudad);
            this.groupControl1.Controls.Add(this.txtCiudad);
            this.groupControl1.Controls.Add(this.lblIdPais);
            this.groupControl1.Controls.Add(this.cmbIdPais);
            this.groupControl1.Controls.Add(this.lblIdDepartamento);
            this.groupControl1.Controls.Add(this.cmbIdDepartamento);
            this.groupControl1.Controls.Add(this.lblPorcReteica);
            this.groupControl1.Controls.Add(this.txtPorcReteica);
            this.groupControl1.Controls.Add(this.chkEstado);
            this.groupControl1.Location = new System.Drawing.Point(12, 130);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Size = new System.Drawing.Size(796, 168);
            this.groupControl1.Text = "Ciudad";
            // 
            // lblIdCiudad
            // 
            this.lblIdCiudad.Location = new System.Drawing.Point(12, 30);
            this.lblIdCiudad.Name = "lblIdCiudad";
            this.lblIdCiudad.Text = "Código";
            // 
            // txtIdCiudad
            // 
            this.txtIdCiudad.Location = new System.Drawing.Point(12, 46);
            this.txtIdCiudad.Name = "txtIdCiudad";
            this.txtIdCiudad.Size = new System.Drawing.Size(100, 22);
            this.txtIdCiudad.Properties.MaxLength = 10;
            // 
            // lblCiudad
            // 
            this.lblCiudad.Location = new System.Drawing.Point(128, 30);
            this.lblCiudad.Name = "lblCiudad";
            this.lblCiudad.Text = "Descripción";
            // 
            // txtCiudad
            // 
            this.txtCiudad.Location = new System.Drawing.Point(128, 46);
            this.txtCiudad.Name = "txtCiudad";
            this.txtCiudad.Size = new System.Drawing.Size(320, 22);
            // 
            // lblIdPais
            // 
            this.lblIdPais.Location = new System.Drawing.Point(12, 74);
            this.lblIdPais.Name = "lblIdPais";
            this.lblIdPais.Text = "País";
            // 
            // cmbIdPais
            // 
            this.cmbIdPais.Location = new System.Drawing.Point(12, 90);
            this.cmbIdPais.Name = "cmbIdPais";
            this.cmbIdPais.Size = new System.Drawing.Size(200, 22);
            this.cmbIdPais.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // 
            // lblIdDepartamento
            // 
            this.lblIdDepartamento.Location = new System.Drawing.Point(228, 74);
            this.lblIdDepartamento.Name = "lblIdDepartamento";
            this.lblIdDepartamento.Text = "Departamento";
            // 
            // cmbIdDepartamento
            // 
            this.cmbIdDepartamento.Location = new System.Drawing.Point(228, 90);
            this.cmbIdDepartamento.Name = "cmbIdDepartamento";
            this.cmbIdDepartamento.Size = new System.Drawing.Size(220, 22);
            this.cmbIdDepartamento.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // 
            // lblPorcReteica
            // 
            this.lblPorcReteica.Location = new System.Drawing.Point(12, 118);
            this.lblPorcReteica.Name = "lblPorcReteica";
            this.lblPorcReteica.Text = "% ReteICA";
            // 
            // txtPorcReteica
            // 
            this.txtPorcReteica.Location = new System.Drawing.Point(12, 134);
            this.txtPorcReteica.Name = "txtPorcReteica";
            this.txtPorcReteica.Size = new System.Drawing.Size(100, 22);
            this.txtPorcReteica.EditValue = "0";
            this.txtPorcReteica.Properties.Mask.EditMask = "n2";
            this.txtPorcReteica.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            // 
            // chkEstado
            // 
            this.chkEstado.Location = new System.Drawing.Point(128, 132);
            this.chkEstado.Name = "chkEstado";
            this.chkEstado.Size = new System.Drawing.Size(100, 22);
            this.chkEstado.Properties.Caption = "Activo";
            // 
            // grdDatos
            // 
            this.grdDatos.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.grdDatos.Location = new System.Drawing.Point(12, 308);
            this.grdDatos.MainView = this.vwDatos;
            this.grdDatos.Name = "grdDatos";
            this.grdDatos.Size = new System.Drawing.Size(796, 260);
            this.grdDatos.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.vwDatos});
            this.grdDatos.DoubleClick += new System.EventHandler(this.grdDatos_DoubleClick);
            // 
            // vwDatos
            // 
            this.vwDatos.GridControl = this.grdDatos;
            this.vwDatos.Name = "vwDatos";
            this.vwDatos.OptionsBehavior.Editable = false;
            this.vwDatos.OptionsView.ShowAutoFilterRow = true;
            this.vwDatos.OptionsView.ShowGroupPanel = false;
            // 
            // drarolorMaestroCiudades
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(820, 580);
            this.Controls.Add(this.grdDatos);
            this.Controls.Add(this.groupControl1);
            this.Controls.Add(this.ribbon);
            this.Name = "drarolorMaestroCiudades";
            this.Ribbon = this.ribbon;
            this.Tag = "drarolorMaestroCiudades";
            this.Text = "Maestro de Ciudades";
            this.Load += new System.EventHandler(this.drarolorMaestroCiudades_Load);
            this.groupControl1.ResumeLayout(false);
            this.groupControl1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private DevExpress.XtraBars.Ribbon.RibbonControl ribbon;
        private DevExpress.XtraBars.BarButtonItem bbNuevo;
        private DevExpress.XtraBars.BarButtonItem bbGuardar;
        private DevExpress.XtraBars.BarButtonItem bbEditar;
        private DevExpress.XtraBars.BarButtonItem bbCancelar;
        private DevExpress.XtraBars.BarButtonItem bbEliminar;
        private DevExpress.XtraBars.BarButtonItem bbCerrar;
        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPage1;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rbpgEdicion;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rbpgCerrar;
        private DevExpress.XtraEditors.GroupControl groupControl1;
        private DevExpress.XtraEditors.LabelControl lblIdCiudad;
        private DevExpress.XtraEditors.TextEdit txtIdCiudad;
        private DevExpress.XtraEditors.LabelControl lblCiudad;
        private DevExpress.XtraEditors.TextEdit txtCiudad;
        private DevExpress.XtraEditors.LabelControl lblIdPais;
        private System.Windows.Forms.ComboBox cmbIdPais;
        private DevExpress.XtraEditors.LabelControl lblIdDepartamento;
        private System.Windows.Forms.ComboBox cmbIdDepartamento;
        private DevExpress.XtraEditors.LabelControl lblPorcReteica;
        private DevExpress.XtraEditors.TextEdit txtPorcReteica;
        private DevExpress.XtraEditors.CheckEdit chkEstado;
        private DevExpress.XtraGrid.GridControl grdDatos;
        private DevExpress.XtraGrid.Views.Grid.GridView vwDatos;
    }
}
