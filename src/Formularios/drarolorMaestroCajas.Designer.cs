namespace SELRAZO.Formularios
{
    partial class drarolorMaestroCajas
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
            this.lblIdCaja = new DevExpress.XtraEditors.LabelControl();
            this.txtIdCaja = new DevExpress.XtraEditors.TextEdit();
            this.lblCaja = new DevExpress.XtraEditors.LabelControl();
            this.txtCaja = new DevExpress.XtraEditors.TextEdit();
            this.lblSerial = new DevExpress.XtraEditors.LabelControl();
            this.txtSerial = new DevExpress.XtraEditors.TextEdit();
            this.lblIdConsecutivo = new DevExpress.XtraEditors.LabelControl();
            this.cmbIdConsecutivo = new System.Windows.Forms.ComboBox();
            this.lblIdBodega = new DevExpress.XtraEditors.LabelControl();
            this.cmbIdBodega = new System.Windows.Forms.ComboBox();
            this.lblIdListaPrecios = new DevExpress.XtraEditors.LabelControl();
            this.cmbIdListaPrecios = new System.Windows.Forms.ComboBox();
            this.lblBase = new DevExpress.XtraEditors.LabelControl();
            this.txtBase = new DevExpress.XtraEditors.TextEdit();
            this.chkEstado = new DevExpress.XtraEditors.CheckEdit();
            this.lblConsecutivos = new DevExpress.XtraEditors.LabelControl();
            this.grdConsecutivos = new DevExpress.XtraGrid.GridControl();
            this.vwConsecutivos = new DevExpress.XtraGrid.Views.Grid.GridView();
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
            this.ribbonPage1.Text = "Cajas";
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
            this.groupControl1.Controls.Add(this.lblIdCaja);
            this.groupControl1.Controls.Add(this.txtIdCaja);
            this.groupControl1.Controls.Add(this.lblCaja);
            this.groupControl1.Controls.Add(this.txtCaja);
            this.groupControl1.Controls.Add(this.lblSerial);
            this.groupControl1.Controls.Add(this.txtSerial);
            this.groupControl1.Controls.Add(this.lblIdConsecutivo);
            this.groupControl1.Controls.Add(this.cmbIdConsecutivo);
            this.groupControl1.Controls.Add(this.lblIdBodega);
            this.groupControl1.Controls.Add(this.cmbIdBodega);
            this.groupControl1.Controls.Add(this.lblIdListaPrecios);
            this.groupControl1.Controls.Add(this.cmbIdListaPrecios);
            this.groupControl1.Controls.Add(this.lblBase);
            this.groupControl1.Controls.Add(this.txtBase);
            this.groupControl1.Controls.Add(this.chkEstado);
            this.groupControl1.Location = new System.Drawing.Point(12, 130);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Size = new System.Drawing.Size(796, 318);
            this.groupControl1.Text = "Caja";
            // 
            // lblIdCaja
            // 
            this.lblIdCaja.Location = new System.Drawing.Point(12, 30);
            this.lblIdCaja.Name = "lblIdCaja";
            this.lblIdCaja.Text = "Código";
            // 
            // txtIdCaja
            // 
            this.txtIdCaja.Location = new System.Drawing.Point(12, 46);
            this.txtIdCaja.Name = "txtIdCaja";
            this.txtIdCaja.Size = new System.Drawing.Size(100, 22);
            this.txtIdCaja.Properties.MaxLength = 20;
            // 
            // lblCaja
            // 
            this.lblCaja.Location = new System.Drawing.Point(128, 30);
            this.lblCaja.Name = "lblCaja";
            this.lblCaja.Text = "Descripción";
            // 
            // txtCaja
            // 
            this.txtCaja.Location = new System.Drawing.Point(128, 46);
            this.txtCaja.Name = "txtCaja";
            this.txtCaja.Size = new System.Drawing.Size(300, 22);
            // 
            // lblSerial
            // 
            this.lblSerial.Location = new System.Drawing.Point(444, 30);
            this.lblSerial.Name = "lblSerial";
            this.lblSerial.Text = "Serial";
            // 
            // txtSerial
            // 
            this.txtSerial.Location = new System.Drawing.Point(444, 46);
            this.txtSerial.Name = "txtSerial";
            this.txtSerial.Size = new System.Drawing.Size(150, 22);
            this.txtSerial.Properties.MaxLength = 50;
            // 
            // lblIdConsecutivo
            // 
            this.lblIdConsecutivo.Location = new System.Drawing.Point(12, 74);
            this.lblIdConsecutivo.Name = "lblIdConsecutivo";
            this.lblIdConsecutivo.Text = "Consecutivo de facturación";
            // 
            // cmbIdConsecutivo
            // 
            this.cmbIdConsecutivo.Location = new System.Drawing.Point(12, 90);
            this.cmbIdConsecutivo.Name = "cmbIdConsecutivo";
            this.cmbIdConsecutivo.Size = new System.Drawing.Size(220, 22);
            this.cmbIdConsecutivo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // 
            // lblIdBodega
            // 
            this.lblIdBodega.Location = new System.Drawing.Point(248, 74);
            this.lblIdBodega.Name = "lblIdBodega";
            this.lblIdBodega.Text = "Bodega";
            // 
            // cmbIdBodega
            // 
            this.cmbIdBodega.Location = new System.Drawing.Point(248, 90);
            this.cmbIdBodega.Name = "cmbIdBodega";
            this.cmbIdBodega.Size = new System.Drawing.Size(220, 22);
            this.cmbIdBodega.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // 
            // lblIdListaPrecios
            // 
            this.lblIdListaPrecios.Location = new System.Drawing.Point(484, 74);
            this.lblIdListaPrecios.Name = "lblIdListaPrecios";
            this.lblIdListaPrecios.Text = "Lista de precios";
            // 
            // cmbIdListaPrecios
            // 
            this.cmbIdListaPrecios.Location = new System.Drawing.Point(484, 90);
            this.cmbIdListaPrecios.Name = "cmbIdListaPrecios";
            this.cmbIdListaPrecios.Size = new System.Drawing.Size(130, 22);
            this.cmbIdListaPrecios.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // 
            // lblBase
            // 
            this.lblBase.Location = new System.Drawing.Point(12, 118);
            this.lblBase.Name = "lblBase";
            this.lblBase.Text = "Base";
            // 
            // txtBase
            // 
            this.txtBase.Location = new System.Drawing.Point(12, 134);
            this.txtBase.Name = "txtBase";
            this.txtBase.Size = new System.Drawing.Size(120, 22);
            this.txtBase.EditValue = "0";
            this.txtBase.Properties.Mask.EditMask = "n2";
            this.txtBase.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            // 
            // chkEstado
            // 
            this.chkEstado.Location = new System.Drawing.Point(148, 132);
            this.chkEstado.Name = "chkEstado";
            this.chkEstado.Size = new System.Drawing.Size(100, 22);
            this.chkEstado.Properties.Caption = "Activo";
            this.groupControl1.Controls.Add(this.lblConsecutivos);
            this.groupControl1.Controls.Add(this.grdConsecutivos);
            this.lblConsecutivos.Location = new System.Drawing.Point(12, 162);
            this.lblConsecutivos.Name = "lblConsecutivos";
            this.lblConsecutivos.Text = "Consecutivos de la caja";
            this.grdConsecutivos.Location = new System.Drawing.Point(12, 180);
            this.grdConsecutivos.MainView = this.vwConsecutivos;
            this.grdConsecutivos.Name = "grdConsecutivos";
            this.grdConsecutivos.Size = new System.Drawing.Size(500, 120);
            this.grdConsecutivos.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.vwConsecutivos});
            this.vwConsecutivos.GridControl = this.grdConsecutivos;
            this.vwConsecutivos.Name = "vwConsecutivos";
            this.vwConsecutivos.OptionsView.NewItemRowPosition = DevExpress.XtraGrid.Views.Grid.NewItemRowPosition.Bottom;
            this.vwConsecutivos.OptionsView.ShowGroupPanel = false;
            // 
            // grdDatos
            // 
            this.grdDatos.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.grdDatos.Location = new System.Drawing.Point(12, 458);
            this.grdDatos.MainView = this.vwDatos;
            this.grdDatos.Name = "grdDatos";
            this.grdDatos.Size = new System.Drawing.Size(796, 200);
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
            // drarolorMaestroCajas
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(820, 670);
            this.Controls.Add(this.grdDatos);
            this.Controls.Add(this.groupControl1);
            this.Controls.Add(this.ribbon);
            this.Name = "drarolorMaestroCajas";
            this.Ribbon = this.ribbon;
            this.Tag = "drarolorMaestroCajas";
            this.Text = "Maestro de Cajas";
            this.Load += new System.EventHandler(this.drarolorMaestroCajas_Load);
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
        private DevExpress.XtraEditors.LabelControl lblIdCaja;
        private DevExpress.XtraEditors.TextEdit txtIdCaja;
        private DevExpress.XtraEditors.LabelControl lblCaja;
        private DevExpress.XtraEditors.TextEdit txtCaja;
        private DevExpress.XtraEditors.LabelControl lblSerial;
        private DevExpress.XtraEditors.TextEdit txtSerial;
        private DevExpress.XtraEditors.LabelControl lblIdConsecutivo;
        private System.Windows.Forms.ComboBox cmbIdConsecutivo;
        private DevExpress.XtraEditors.LabelControl lblIdBodega;
        private System.Windows.Forms.ComboBox cmbIdBodega;
        private DevExpress.XtraEditors.LabelControl lblIdListaPrecios;
        private System.Windows.Forms.ComboBox cmbIdListaPrecios;
        private DevExpress.XtraEditors.LabelControl lblBase;
        private DevExpress.XtraEditors.TextEdit txtBase;
        private DevExpress.XtraEditors.CheckEdit chkEstado;
        private DevExpress.XtraEditors.LabelControl lblConsecutivos;
        private DevExpress.XtraGrid.GridControl grdConsecutivos;
        private DevExpress.XtraGrid.Views.Grid.GridView vwConsecutivos;
        private DevExpress.XtraGrid.GridControl grdDatos;
        private DevExpress.XtraGrid.Views.Grid.GridView vwDatos;
    }
}
