namespace SELRAZO.Formularios
{
    partial class drarolorCajaIngresos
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

        private void InitializeComponent()
        {
            this.rdgTipo = new DevExpress.XtraEditors.RadioGroup();
            this.lblTipo = new DevExpress.XtraEditors.LabelControl();
            this.lblConcepto = new DevExpress.XtraEditors.LabelControl();
            this.txtConcepto = new DevExpress.XtraEditors.TextEdit();
            this.lblValor = new DevExpress.XtraEditors.LabelControl();
            this.txtValor = new DevExpress.XtraEditors.TextEdit();
            this.lblFormaPago = new DevExpress.XtraEditors.LabelControl();
            this.cmbFormaPago = new DevExpress.XtraEditors.LookUpEdit();
            this.lblIdProveedor = new DevExpress.XtraEditors.LabelControl();
            this.txtIdProveedor = new DevExpress.XtraEditors.TextEdit();
            this.grdMovimientos = new DevExpress.XtraGrid.GridControl();
            this.vwMovimientos = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.btnAceptar = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancelar = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.rdgTipo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtConcepto.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtValor.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbFormaPago.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtIdProveedor.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdMovimientos)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.vwMovimientos)).BeginInit();
            this.SuspendLayout();
            // 
            // rdgTipo
            // 
            this.rdgTipo.Location = new System.Drawing.Point(100, 8);
            this.rdgTipo.Name = "rdgTipo";
            this.rdgTipo.Size = new System.Drawing.Size(220, 28);
            this.rdgTipo.TabIndex = 0;
            // 
            // lblTipo
            // 
            this.lblTipo.Location = new System.Drawing.Point(12, 15);
            this.lblTipo.Name = "lblTipo";
            this.lblTipo.TabIndex = 1;
            this.lblTipo.Text = "Movimiento:";
            // 
            // lblConcepto
            // 
            this.lblConcepto.Location = new System.Drawing.Point(12, 45);
            this.lblConcepto.Name = "lblConcepto";
            this.lblConcepto.TabIndex = 2;
            this.lblConcepto.Text = "Concepto:";
            // 
            // txtConcepto
            // 
            this.txtConcepto.Location = new System.Drawing.Point(100, 42);
            this.txtConcepto.Name = "txtConcepto";
            this.txtConcepto.Size = new System.Drawing.Size(400, 20);
            this.txtConcepto.TabIndex = 3;
            // 
            // lblValor
            // 
            this.lblValor.Location = new System.Drawing.Point(12, 71);
            this.lblValor.Name = "lblValor";
            this.lblValor.TabIndex = 4;
            this.lblValor.Text = "Valor:";
            // 
            // txtValor
            // 
            this.txtValor.Location = new System.Drawing.Point(100, 68);
            this.txtValor.Name = "txtValor";
            this.txtValor.Size = new System.Drawing.Size(150, 20);
            this.txtValor.TabIndex = 5;
            // 
            // lblFormaPago
            // 
            this.lblFormaPago.Location = new System.Drawing.Point(12, 97);
            this.lblFormaPago.Name = "lblFormaPago";
            this.lblFormaPago.TabIndex = 6;
            this.lblFormaPago.Text = "Forma de pago:";
            // 
            // cmbFormaPago
            // 
            this.cmbFormaPago.Location = new System.Drawing.Point(100, 94);
            this.cmbFormaPago.Name = "cmbFormaPago";
            this.cmbFormaPago.Size = new System.Drawing.Size(200, 20);
            this.cmbFormaPago.TabIndex = 7;
            // 
            // lblIdProveedor
            // 
            this.lblIdProveedor.Location = new System.Drawing.Point(12, 123);
            this.lblIdProveedor.Name = "lblIdProveedor";
            this.lblIdProveedor.TabIndex = 8;
            this.lblIdProveedor.Text = "Proveedor (Nit):";
            // 
            // txtIdProveedor
            // 
            this.txtIdProveedor.Location = new System.Drawing.Point(100, 120);
            this.txtIdProveedor.Name = "txtIdProveedor";
            this.txtIdProveedor.Size = new System.Drawing.Size(150, 20);
            this.txtIdProveedor.TabIndex = 9;
            // 
            // grdMovimientos
            // 
            this.grdMovimientos.Location = new System.Drawing.Point(12, 150);
            this.grdMovimientos.MainView = this.vwMovimientos;
            this.grdMovimientos.Name = "grdMovimientos";
            this.grdMovimientos.Size = new System.Drawing.Size(696, 286);
            this.grdMovimientos.TabIndex = 10;
            this.grdMovimientos.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.vwMovimientos});
            this.grdMovimientos.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            // 
            // vwMovimientos
            // 
            this.vwMovimientos.GridControl = this.grdMovimientos;
            this.vwMovimientos.Name = "vwMovimientos";
            this.vwMovimientos.OptionsView.ShowGroupPanel = false;
            this.vwMovimientos.OptionsBehavior.Editable = false;
            // 
            // btnAceptar
            // 
            this.btnAceptar.Location = new System.Drawing.Point(488, 448);
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new System.Drawing.Size(105, 40);
            this.btnAceptar.TabIndex = 11;
            this.btnAceptar.Text = "Guardar";
            this.btnAceptar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAceptar.Click += new System.EventHandler(this.btnAceptar_Click);
            // 
            // btnCancelar
            // 
            this.btnCancelar.Location = new System.Drawing.Point(603, 448);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size(105, 40);
            this.btnCancelar.TabIndex = 12;
            this.btnCancelar.Text = "Cerrar";
            this.btnCancelar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancelar.Click += new System.EventHandler(this.btnCancelar_Click);
            // 
            // drarolorCajaIngresos
            // 
            this.CancelButton = this.btnCancelar;
            this.ClientSize = new System.Drawing.Size(720, 500);
            this.Controls.Add(this.btnCancelar);
            this.Controls.Add(this.btnAceptar);
            this.Controls.Add(this.grdMovimientos);
            this.Controls.Add(this.txtIdProveedor);
            this.Controls.Add(this.lblIdProveedor);
            this.Controls.Add(this.cmbFormaPago);
            this.Controls.Add(this.lblFormaPago);
            this.Controls.Add(this.txtValor);
            this.Controls.Add(this.lblValor);
            this.Controls.Add(this.txtConcepto);
            this.Controls.Add(this.lblConcepto);
            this.Controls.Add(this.lblTipo);
            this.Controls.Add(this.rdgTipo);
            this.Name = "drarolorCajaIngresos";
            this.Text = "Ingresos y salidas de caja";
            this.Load += new System.EventHandler(this.drarolorCajaIngresos_Load);
            ((System.ComponentModel.ISupportInitialize)(this.vwMovimientos)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdMovimientos)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtIdProveedor.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbFormaPago.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtValor.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtConcepto.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rdgTipo.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DevExpress.XtraEditors.RadioGroup rdgTipo;
        private DevExpress.XtraEditors.LabelControl lblTipo;
        private DevExpress.XtraEditors.LabelControl lblConcepto;
        private DevExpress.XtraEditors.TextEdit txtConcepto;
        private DevExpress.XtraEditors.LabelControl lblValor;
        private DevExpress.XtraEditors.TextEdit txtValor;
        private DevExpress.XtraEditors.LabelControl lblFormaPago;
        private DevExpress.XtraEditors.LookUpEdit cmbFormaPago;
        private DevExpress.XtraEditors.LabelControl lblIdProveedor;
        private DevExpress.XtraEditors.TextEdit txtIdProveedor;
        private DevExpress.XtraGrid.GridControl grdMovimientos;
        private DevExpress.XtraGrid.Views.Grid.GridView vwMovimientos;
        private DevExpress.XtraEditors.SimpleButton btnAceptar;
        private DevExpress.XtraEditors.SimpleButton btnCancelar;
    }
}
