namespace SELRAZO.Formularios
{
    partial class drarolorUsuario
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
            this.lblIdUsuario = new DevExpress.XtraEditors.LabelControl();
            this.txtIdUsuario = new DevExpress.XtraEditors.TextEdit();
            this.lblContraseña = new DevExpress.XtraEditors.LabelControl();
            this.txtContraseña = new DevExpress.XtraEditors.TextEdit();
            this.lblDescripcion = new DevExpress.XtraEditors.LabelControl();
            this.txtDescripcion = new DevExpress.XtraEditors.TextEdit();
            this.chkEstado = new DevExpress.XtraEditors.CheckEdit();
            this.lblGrupo = new DevExpress.XtraEditors.LabelControl();
            this.cmbGrupo = new System.Windows.Forms.ComboBox();
            this.lblGrupoReporte = new DevExpress.XtraEditors.LabelControl();
            this.cmbGrupoReporte = new System.Windows.Forms.ComboBox();
            this.lblIdBodega = new DevExpress.XtraEditors.LabelControl();
            this.cmbIdBodega = new System.Windows.Forms.ComboBox();
            this.lblIdVendedor = new DevExpress.XtraEditors.LabelControl();
            this.cmbIdVendedor = new System.Windows.Forms.ComboBox();
            this.lblNombreImpresora = new DevExpress.XtraEditors.LabelControl();
            this.txtNombreImpresora = new DevExpress.XtraEditors.TextEdit();
            this.lblPuertoBascula = new DevExpress.XtraEditors.LabelControl();
            this.txtPuertoBascula = new DevExpress.XtraEditors.TextEdit();
            this.lblNumeroCopias = new DevExpress.XtraEditors.LabelControl();
            this.txtNumeroCopias = new DevExpress.XtraEditors.TextEdit();
            this.lblColumnasPV = new DevExpress.XtraEditors.LabelControl();
            this.txtColumnasPV = new DevExpress.XtraEditors.TextEdit();
            this.lblColumnasFamilias = new DevExpress.XtraEditors.LabelControl();
            this.txtColumnasFamilias = new DevExpress.XtraEditors.TextEdit();
            this.lblFilasFamilias = new DevExpress.XtraEditors.LabelControl();
            this.txtFilasFamilias = new DevExpress.XtraEditors.TextEdit();
            this.lblPermisos = new DevExpress.XtraEditors.LabelControl();
            this.chkPermisos = new System.Windows.Forms.CheckedListBox();
            this.grdDatos = new DevExpress.XtraGrid.GridControl();
            this.vwDatos = new DevExpress.XtraGrid.Views.Grid.GridView();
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
            this.bbEliminar.Caption = "Desactivar";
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
            this.ribbonPage1.Text = "Inicio";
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
            this.groupControl1.Location = new System.Drawing.Point(12, 130);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Size = new System.Drawing.Size(876, 250);
            this.groupControl1.Text = "Usuario";
            // 
            // lblIdUsuario
            // 
            this.groupControl1.Controls.Add(this.lblIdUsuario);
            this.lblIdUsuario.Location = new System.Drawing.Point(12, 30);
            this.lblIdUsuario.Name = "lblIdUsuario";
            this.lblIdUsuario.Text = "Usuario";
            // 
            // txtIdUsuario
            // 
            this.groupControl1.Controls.Add(this.txtIdUsuario);
            this.txtIdUsuario.Location = new System.Drawing.Point(12, 46);
            this.txtIdUsuario.Name = "txtIdUsuario";
            this.txtIdUsuario.Size = new System.Drawing.Size(140, 22);
            // 
            // lblContraseña
            // 
            this.groupControl1.Controls.Add(this.lblContraseña);
            this.lblContraseña.Location = new System.Drawing.Point(168, 30);
            this.lblContraseña.Name = "lblContraseña";
            this.lblContraseña.Text = "Contraseña";
            // 
            // txtContraseña
            // 
            this.groupControl1.Controls.Add(this.txtContraseña);
            this.txtContraseña.Location = new System.Drawing.Point(168, 46);
            this.txtContraseña.Name = "txtContraseña";
            this.txtContraseña.Size = new System.Drawing.Size(140, 22);
            this.txtContraseña.Properties.PasswordChar = '*';
            // 
            // lblDescripcion
            // 
            this.groupControl1.Controls.Add(this.lblDescripcion);
            this.lblDescripcion.Location = new System.Drawing.Point(324, 30);
            this.lblDescripcion.Name = "lblDescripcion";
            this.lblDescripcion.Text = "Descripción";
            // 
            // txtDescripcion
            // 
            this.groupControl1.Controls.Add(this.txtDescripcion);
            this.txtDescripcion.Location = new System.Drawing.Point(324, 46);
            this.txtDescripcion.Name = "txtDescripcion";
            this.txtDescripcion.Size = new System.Drawing.Size(300, 22);
            // 
            // chkEstado
            // 
            this.groupControl1.Controls.Add(this.chkEstado);
            this.chkEstado.Location = new System.Drawing.Point(640, 44);
            this.chkEstado.Name = "chkEstado";
            this.chkEstado.Size = new System.Drawing.Size(100, 22);
            // 
            // lblGrupo
            // 
            this.groupControl1.Controls.Add(this.lblGrupo);
            this.lblGrupo.Location = new System.Drawing.Point(12, 74);
            this.lblGrupo.Name = "lblGrupo";
            this.lblGrupo.Text = "Grupo de usuarios";
            // 
            // cmbGrupo
            // 
            this.groupControl1.Controls.Add(this.cmbGrupo);
            this.cmbGrupo.Location = new System.Drawing.Point(12, 90);
            this.cmbGrupo.Name = "cmbGrupo";
            this.cmbGrupo.Size = new System.Drawing.Size(200, 22);
            this.cmbGrupo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // 
            // lblGrupoReporte
            // 
            this.groupControl1.Controls.Add(this.lblGrupoReporte);
            this.lblGrupoReporte.Location = new System.Drawing.Point(228, 74);
            this.lblGrupoReporte.Name = "lblGrupoReporte";
            this.lblGrupoReporte.Text = "Grupo de reportes";
            // 
            // cmbGrupoReporte
            // 
            this.groupControl1.Controls.Add(this.cmbGrupoReporte);
            this.cmbGrupoReporte.Location = new System.Drawing.Point(228, 90);
            this.cmbGrupoReporte.Name = "cmbGrupoReporte";
            this.cmbGrupoReporte.Size = new System.Drawing.Size(200, 22);
            this.cmbGrupoReporte.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // 
            // lblIdBodega
            // 
            this.groupControl1.Controls.Add(this.lblIdBodega);
            this.lblIdBodega.Location = new System.Drawing.Point(444, 74);
            this.lblIdBodega.Name = "lblIdBodega";
            this.lblIdBodega.Text = "Bodega";
            // 
            // cmbIdBodega
            // 
            this.groupControl1.Controls.Add(this.cmbIdBodega);
            this.cmbIdBodega.Location = new System.Drawing.Point(444, 90);
            this.cmbIdBodega.Name = "cmbIdBodega";
            this.cmbIdBodega.Size = new System.Drawing.Size(200, 22);
            this.cmbIdBodega.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // 
            // lblIdVendedor
            // 
            this.groupControl1.Controls.Add(this.lblIdVendedor);
            this.lblIdVendedor.Location = new System.Drawing.Point(660, 74);
            this.lblIdVendedor.Name = "lblIdVendedor";
            this.lblIdVendedor.Text = "Vendedor";
            // 
            // cmbIdVendedor
            // 
            this.groupControl1.Controls.Add(this.cmbIdVendedor);
            this.cmbIdVendedor.Location = new System.Drawing.Point(660, 90);
            this.cmbIdVendedor.Name = "cmbIdVendedor";
            this.cmbIdVendedor.Size = new System.Drawing.Size(200, 22);
            this.cmbIdVendedor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // 
            // lblNombreImpresora
            // 
            this.groupControl1.Controls.Add(this.lblNombreImpresora);
            this.lblNombreImpresora.Location = new System.Drawing.Point(12, 118);
            this.lblNombreImpresora.Name = "lblNombreImpresora";
            this.lblNombreImpresora.Text = "Impresora";
            // 
            // txtNombreImpresora
            // 
            this.groupControl1.Controls.Add(this.txtNombreImpresora);
            this.txtNombreImpresora.Location = new System.Drawing.Point(12, 134);
            this.txtNombreImpresora.Name = "txtNombreImpresora";
            this.txtNombreImpresora.Size = new System.Drawing.Size(200, 22);
            // 
            // lblPuertoBascula
            // 
            this.groupControl1.Controls.Add(this.lblPuertoBascula);
            this.lblPuertoBascula.Location = new System.Drawing.Point(228, 118);
            this.lblPuertoBascula.Name = "lblPuertoBascula";
            this.lblPuertoBascula.Text = "Puerto báscula";
            // 
            // txtPuertoBascula
            // 
            this.groupControl1.Controls.Add(this.txtPuertoBascula);
            this.txtPuertoBascula.Location = new System.Drawing.Point(228, 134);
            this.txtPuertoBascula.Name = "txtPuertoBascula";
            this.txtPuertoBascula.Size = new System.Drawing.Size(100, 22);
            // 
            // lblNumeroCopias
            // 
            this.groupControl1.Controls.Add(this.lblNumeroCopias);
            this.lblNumeroCopias.Location = new System.Drawing.Point(344, 118);
            this.lblNumeroCopias.Name = "lblNumeroCopias";
            this.lblNumeroCopias.Text = "Copias factura";
            // 
            // txtNumeroCopias
            // 
            this.groupControl1.Controls.Add(this.txtNumeroCopias);
            this.txtNumeroCopias.Location = new System.Drawing.Point(344, 134);
            this.txtNumeroCopias.Name = "txtNumeroCopias";
            this.txtNumeroCopias.Size = new System.Drawing.Size(90, 22);
            this.txtNumeroCopias.EditValue = "0";
            this.txtNumeroCopias.Properties.Mask.EditMask = "n0";
            this.txtNumeroCopias.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            // 
            // lblColumnasPV
            // 
            this.groupControl1.Controls.Add(this.lblColumnasPV);
            this.lblColumnasPV.Location = new System.Drawing.Point(450, 118);
            this.lblColumnasPV.Name = "lblColumnasPV";
            this.lblColumnasPV.Text = "Columnas PV";
            // 
            // txtColumnasPV
            // 
            this.groupControl1.Controls.Add(this.txtColumnasPV);
            this.txtColumnasPV.Location = new System.Drawing.Point(450, 134);
            this.txtColumnasPV.Name = "txtColumnasPV";
            this.txtColumnasPV.Size = new System.Drawing.Size(90, 22);
            this.txtColumnasPV.EditValue = "0";
            this.txtColumnasPV.Properties.Mask.EditMask = "n0";
            this.txtColumnasPV.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            // 
            // lblColumnasFamilias
            // 
            this.groupControl1.Controls.Add(this.lblColumnasFamilias);
            this.lblColumnasFamilias.Location = new System.Drawing.Point(556, 118);
            this.lblColumnasFamilias.Name = "lblColumnasFamilias";
            this.lblColumnasFamilias.Text = "Columnas familias";
            // 
            // txtColumnasFamilias
            // 
            this.groupControl1.Controls.Add(this.txtColumnasFamilias);
            this.txtColumnasFamilias.Location = new System.Drawing.Point(556, 134);
            this.txtColumnasFamilias.Name = "txtColumnasFamilias";
            this.txtColumnasFamilias.Size = new System.Drawing.Size(100, 22);
            this.txtColumnasFamilias.EditValue = "0";
            this.txtColumnasFamilias.Properties.Mask.EditMask = "n0";
            this.txtColumnasFamilias.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            // 
            // lblFilasFamilias
            // 
            this.groupControl1.Controls.Add(this.lblFilasFamilias);
            this.lblFilasFamilias.Location = new System.Drawing.Point(672, 118);
            this.lblFilasFamilias.Name = "lblFilasFamilias";
            this.lblFilasFamilias.Text = "Filas familias";
            // 
            // txtFilasFamilias
            // 
            this.groupControl1.Controls.Add(this.txtFilasFamilias);
            this.txtFilasFamilias.Location = new System.Drawing.Point(672, 134);
            this.txtFilasFamilias.Name = "txtFilasFamilias";
            this.txtFilasFamilias.Size = new System.Drawing.Size(100, 22);
            this.txtFilasFamilias.EditValue = "0";
            this.txtFilasFamilias.Properties.Mask.EditMask = "n0";
            this.txtFilasFamilias.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            // 
            // lblPermisos
            // 
            this.groupControl1.Controls.Add(this.lblPermisos);
            this.lblPermisos.Location = new System.Drawing.Point(12, 162);
            this.lblPermisos.Name = "lblPermisos";
            this.lblPermisos.Text = "Permisos";
            // 
            // chkPermisos
            // 
            this.groupControl1.Controls.Add(this.chkPermisos);
            this.chkPermisos.Location = new System.Drawing.Point(12, 178);
            this.chkPermisos.Name = "chkPermisos";
            this.chkPermisos.Size = new System.Drawing.Size(850, 64);
            this.chkPermisos.CheckOnClick = true;
            this.chkPermisos.MultiColumn = true;
            this.chkPermisos.ColumnWidth = 280;
            // 
            // grdDatos
            // 
            this.grdDatos.Location = new System.Drawing.Point(12, 390);
            this.grdDatos.Name = "grdDatos";
            this.grdDatos.Size = new System.Drawing.Size(876, 200);
            this.grdDatos.MainView = this.vwDatos;
            this.grdDatos.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.vwDatos});
            this.grdDatos.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.grdDatos.DoubleClick += new System.EventHandler(this.grdDatos_DoubleClick);
            // 
            // vwDatos
            // 
            this.vwDatos.Name = "vwDatos";
            this.vwDatos.GridControl = this.grdDatos;
            this.vwDatos.OptionsView.ShowGroupPanel = false;
            this.vwDatos.OptionsBehavior.Editable = false;
            // 
            // drarolorUsuario
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grdDatos);
            this.Controls.Add(this.groupControl1);
            this.Controls.Add(this.ribbon);
            this.Ribbon = this.ribbon;
            this.Name = "drarolorUsuario";
            this.ClientSize = new System.Drawing.Size(900, 602);
            this.Tag = "drarolorUsuario";
            this.Text = "Maestro de Usuarios";
            this.Load += new System.EventHandler(this.drarolorUsuario_Load);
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
        private DevExpress.XtraEditors.LabelControl lblIdUsuario;
        private DevExpress.XtraEditors.TextEdit txtIdUsuario;
        private DevExpress.XtraEditors.LabelControl lblContraseña;
        private DevExpress.XtraEditors.TextEdit txtContraseña;
        private DevExpress.XtraEditors.LabelControl lblDescripcion;
        private DevExpress.XtraEditors.TextEdit txtDescripcion;
        private DevExpress.XtraEditors.CheckEdit chkEstado;
        private DevExpress.XtraEditors.LabelControl lblGrupo;
        private System.Windows.Forms.ComboBox cmbGrupo;
        private DevExpress.XtraEditors.LabelControl lblGrupoReporte;
        private System.Windows.Forms.ComboBox cmbGrupoReporte;
        private DevExpress.XtraEditors.LabelControl lblIdBodega;
        private System.Windows.Forms.ComboBox cmbIdBodega;
        private DevExpress.XtraEditors.LabelControl lblIdVendedor;
        private System.Windows.Forms.ComboBox cmbIdVendedor;
        private DevExpress.XtraEditors.LabelControl lblNombreImpresora;
        private DevExpress.XtraEditors.TextEdit txtNombreImpresora;
        private DevExpress.XtraEditors.LabelControl lblPuertoBascula;
        private DevExpress.XtraEditors.TextEdit txtPuertoBascula;
        private DevExpress.XtraEditors.LabelControl lblNumeroCopias;
        private DevExpress.XtraEditors.TextEdit txtNumeroCopias;
        private DevExpress.XtraEditors.LabelControl lblColumnasPV;
        private DevExpress.XtraEditors.TextEdit txtColumnasPV;
        private DevExpress.XtraEditors.LabelControl lblColumnasFamilias;
        private DevExpress.XtraEditors.TextEdit txtColumnasFamilias;
        private DevExpress.XtraEditors.LabelControl lblFilasFamilias;
        private DevExpress.XtraEditors.TextEdit txtFilasFamilias;
        private DevExpress.XtraEditors.LabelControl lblPermisos;
        private System.Windows.Forms.CheckedListBox chkPermisos;
        private DevExpress.XtraGrid.GridControl grdDatos;
        private DevExpress.XtraGrid.Views.Grid.GridView vwDatos;
    }
}
