namespace SELRAZO.Formularios
{
    partial class drarolorMaestroConceptosContables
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
            this.lblCodigo = new DevExpress.XtraEditors.LabelControl();
            this.txtCodigo = new DevExpress.XtraEditors.TextEdit();
            this.lblDescripcion = new DevExpress.XtraEditors.LabelControl();
            this.txtDescripcion = new DevExpress.XtraEditors.TextEdit();
            this.chkEstado = new DevExpress.XtraEditors.CheckEdit();
            this.lblVenta = new DevExpress.XtraEditors.LabelControl();
            this.txtVenta = new DevExpress.XtraEditors.TextEdit();
            this.lblDevVenta = new DevExpress.XtraEditors.LabelControl();
            this.txtDevVenta = new DevExpress.XtraEditors.TextEdit();
            this.lblCompra = new DevExpress.XtraEditors.LabelControl();
            this.txtCompra = new DevExpress.XtraEditors.TextEdit();
            this.lblDevCompra = new DevExpress.XtraEditors.LabelControl();
            this.txtDevCompra = new DevExpress.XtraEditors.TextEdit();
            this.lblEgreso = new DevExpress.XtraEditors.LabelControl();
            this.txtEgreso = new DevExpress.XtraEditors.TextEdit();
            this.lblGasto = new DevExpress.XtraEditors.LabelControl();
            this.txtGasto = new DevExpress.XtraEditors.TextEdit();
            this.lblRecibo = new DevExpress.XtraEditors.LabelControl();
            this.txtRecibo = new DevExpress.XtraEditors.TextEdit();
            this.lblCosto = new DevExpress.XtraEditors.LabelControl();
            this.txtCosto = new DevExpress.XtraEditors.TextEdit();
            this.chkInventario = new DevExpress.XtraEditors.CheckEdit();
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
            this.ribbonPage1.Text = "Conceptos contables";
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
            this.groupControl1.Controls.Add(this.lblCodigo);
            this.groupControl1.Controls.Add(this.txtCodigo);
            this.groupControl1.Controls.Add(this.lblDescripcion);
            this.groupControl1.Controls.Add(this.txtDescripcion);
            this.groupControl1.Controls.Add(this.chkEstado);
            this.groupControl1.Controls.Add(this.lblVenta);
            this.groupControl1.Controls.Add(this.txtVenta);
            this.groupControl1.Controls.Add(this.lblDevVenta);
            this.groupControl1.Controls.Add(this.txtDevVenta);
            this.groupControl1.Controls.Add(this.lblCompra);
            this.groupControl1.Controls.Add(this.txtCompra);
            this.groupControl1.Controls.Add(this.lblDevCompra);
            this.groupControl1.Controls.Add(this.txtDevCompra);
            this.groupControl1.Controls.Add(this.lblEgreso);
            this.groupControl1.Controls.Add(this.txtEgreso);
            this.groupControl1.Controls.Add(this.lblGasto);
            this.groupControl1.Controls.Add(this.txtGasto);
            this.groupControl1.Controls.Add(this.lblRecibo);
            this.groupControl1.Controls.Add(this.txtRecibo);
            this.groupControl1.Controls.Add(this.lblCosto);
            this.groupControl1.Controls.Add(this.txtCosto);
            this.groupControl1.Controls.Add(this.chkInventario);
            this.groupControl1.Location = new System.Drawing.Point(12, 130);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Size = new System.Drawing.Size(796, 212);
            this.groupControl1.Text = "Concepto contable";
            // 
            // lblCodigo
            // 
            this.lblCodigo.Location = new System.Drawing.Point(12, 30);
            this.lblCodigo.Name = "lblCodigo";
            this.lblCodigo.Text = "Código";
            // 
            // txtCodigo
            // 
            this.txtCodigo.Location = new System.Drawing.Point(12, 46);
            this.txtCodigo.Name = "txtCodigo";
            this.txtCodigo.Size = new System.Drawing.Size(100, 22);
            this.txtCodigo.Properties.MaxLength = 20;
            // 
            // lblDescripcion
            // 
            this.lblDescripcion.Location = new System.Drawing.Point(128, 30);
            this.lblDescripcion.Name = "lblDescripcion";
            this.lblDescripcion.Text = "Descripción";
            // 
            // txtDescripcion
            // 
            this.txtDescripcion.Location = new System.Drawing.Point(128, 46);
            this.txtDescripcion.Name = "txtDescripcion";
            this.txtDescripcion.Size = new System.Drawing.Size(320, 22);
            // 
            // chkEstado
            // 
            this.chkEstado.Location = new System.Drawing.Point(464, 44);
            this.chkEstado.Name = "chkEstado";
            this.chkEstado.Size = new System.Drawing.Size(100, 22);
            this.chkEstado.Properties.Caption = "Activo";
            // 
            // lblVenta
            // 
            this.lblVenta.Location = new System.Drawing.Point(12, 74);
            this.lblVenta.Name = "lblVenta";
            this.lblVenta.Text = "Cuenta venta";
            // 
            // txtVenta
            // 
            this.txtVenta.Location = new System.Drawing.Point(12, 90);
            this.txtVenta.Name = "txtVenta";
            this.txtVenta.Size = new System.Drawing.Size(150, 22);
            // 
            // lblDevVenta
            // 
            this.lblDevVenta.Location = new System.Drawing.Point(178, 74);
            this.lblDevVenta.Name = "lblDevVenta";
            this.lblDevVenta.Text = "Cuenta dev. venta";
            // 
            // txtDevVenta
            // 
            this.txtDevVenta.Location = new System.Drawing.Point(178, 90);
            this.txtDevVenta.Name = "txtDevVenta";
            this.txtDevVenta.Size = new System.Drawing.Size(150, 22);
            // 
            // lblCompra
            // 
            this.lblCompra.Location = new System.Drawing.Point(344, 74);
            this.lblCompra.Name = "lblCompra";
            this.lblCompra.Text = "Cuenta compra";
            // 
            // txtCompra
            // 
            this.txtCompra.Location = new System.Drawing.Point(344, 90);
            this.txtCompra.Name = "txtCompra";
            this.txtCompra.Size = new System.Drawing.Size(150, 22);
            // 
            // lblDevCompra
            // 
            this.lblDevCompra.Location = new System.Drawing.Point(510, 74);
            this.lblDevCompra.Name = "lblDevCompra";
            this.lblDevCompra.Text = "Cuenta dev. compra";
            // 
            // txtDevCompra
            // 
            this.txtDevCompra.Location = new System.Drawing.Point(510, 90);
            this.txtDevCompra.Name = "txtDevCompra";
            this.txtDevCompra.Size = new System.Drawing.Size(150, 22);
            // 
            // lblEgreso
            // 
            this.lblEgreso.Location = new System.Drawing.Point(12, 118);
            this.lblEgreso.Name = "lblEgreso";
            this.lblEgreso.Text = "Cuenta egreso";
            // 
            // txtEgreso
            // 
            this.txtEgreso.Location = new System.Drawing.Point(12, 134);
            this.txtEgreso.Name = "txtEgreso";
            this.txtEgreso.Size = new System.Drawing.Size(150, 22);
            // 
            // lblGasto
            // 
            this.lblGasto.Location = new System.Drawing.Point(178, 118);
            this.lblGasto.Name = "lblGasto";
            this.lblGasto.Text = "Cuenta gasto";
            // 
            // txtGasto
            // 
            this.txtGasto.Location = new System.Drawing.Point(178, 134);
            this.txtGasto.Name = "txtGasto";
            this.txtGasto.Size = new System.Drawing.Size(150, 22);
            // 
            // lblRecibo
            // 
            this.lblRecibo.Location = new System.Drawing.Point(344, 118);
            this.lblRecibo.Name = "lblRecibo";
            this.lblRecibo.Text = "Cuenta recibo";
            // 
            // txtRecibo
            // 
            this.txtRecibo.Location = new System.Drawing.Point(344, 134);
            this.txtRecibo.Name = "txtRecibo";
            this.txtRecibo.Size = new System.Drawing.Size(150, 22);
            // 
            // lblCosto
            // 
            this.lblCosto.Location = new System.Drawing.Point(510, 118);
            this.lblCosto.Name = "lblCosto";
            this.lblCosto.Text = "Costo";
            // 
            // txtCosto
            // 
            this.txtCosto.Location = new System.Drawing.Point(510, 134);
            this.txtCosto.Name = "txtCosto";
            this.txtCosto.Size = new System.Drawing.Size(100, 22);
            this.txtCosto.EditValue = "0";
            this.txtCosto.Properties.Mask.EditMask = "n2";
            this.txtCosto.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            // 
            // chkInventario
            // 
            this.chkInventario.Location = new System.Drawing.Point(12, 176);
            this.chkInventario.Name = "chkInventario";
            this.chkInventario.Size = new System.Drawing.Size(150, 22);
            this.chkInventario.Properties.Caption = "Maneja inventario";
            // 
            // grdDatos
            // 
            this.grdDatos.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.grdDatos.Location = new System.Drawing.Point(12, 352);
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
            // drarolorMaestroConceptosContables
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(820, 624);
            this.Controls.Add(this.grdDatos);
            this.Controls.Add(this.groupControl1);
            this.Controls.Add(this.ribbon);
            this.Name = "drarolorMaestroConceptosContables";
            this.Ribbon = this.ribbon;
            this.Tag = "drarolorMaestroConceptosContables";
            this.Text = "Maestro de Conceptos Contables";
            this.Load += new System.EventHandler(this.drarolorMaestroConceptosContables_Load);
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
        private DevExpress.XtraEditors.LabelControl lblCodigo;
        private DevExpress.XtraEditors.TextEdit txtCodigo;
        private DevExpress.XtraEditors.LabelControl lblDescripcion;
        private DevExpress.XtraEditors.TextEdit txtDescripcion;
        private DevExpress.XtraEditors.CheckEdit chkEstado;
        private DevExpress.XtraEditors.LabelControl lblVenta;
        private DevExpress.XtraEditors.TextEdit txtVenta;
        private DevExpress.XtraEditors.LabelControl lblDevVenta;
        private DevExpress.XtraEditors.TextEdit txtDevVenta;
        private DevExpress.XtraEditors.LabelControl lblCompra;
        private DevExpress.XtraEditors.TextEdit txtCompra;
        private DevExpress.XtraEditors.LabelControl lblDevCompra;
        private DevExpress.XtraEditors.TextEdit txtDevCompra;
        private DevExpress.XtraEditors.LabelControl lblEgreso;
        private DevExpress.XtraEditors.TextEdit txtEgreso;
        private DevExpress.XtraEditors.LabelControl lblGasto;
        private DevExpress.XtraEditors.TextEdit txtGasto;
        private DevExpress.XtraEditors.LabelControl lblRecibo;
        private DevExpress.XtraEditors.TextEdit txtRecibo;
        private DevExpress.XtraEditors.LabelControl lblCosto;
        private DevExpress.XtraEditors.TextEdit txtCosto;
        private DevExpress.XtraEditors.CheckEdit chkInventario;
        private DevExpress.XtraGrid.GridControl grdDatos;
        private DevExpress.XtraGrid.Views.Grid.GridView vwDatos;
    }
}
