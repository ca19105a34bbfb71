namespace SELRAZO.Formularios
{
    partial class drarolorProductosAgotados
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
            this.lblIdReferencia = new DevExpress.XtraEditors.LabelControl();
            this.txtIdReferencia = new DevExpress.XtraEditors.TextEdit();
            this.btnAgotar = new DevExpress.XtraEditors.SimpleButton();
            this.grdProductos = new DevExpress.XtraGrid.GridControl();
            this.vwProductos = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.btnAceptar = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancelar = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.txtIdReferencia.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdProductos)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.vwProductos)).BeginInit();
            this.SuspendLayout();
            // 
            // lblIdReferencia
            // 
            this.lblIdReferencia.Location = new System.Drawing.Point(12, 15);
            this.lblIdReferencia.Name = "lblIdReferencia";
            this.lblIdReferencia.TabIndex = 0;
            this.lblIdReferencia.Text = "Producto:";
            // 
            // txtIdReferencia
            // 
            this.txtIdReferencia.Location = new System.Drawing.Point(75, 12);
            this.txtIdReferencia.Name = "txtIdReferencia";
            this.txtIdReferencia.Size = new System.Drawing.Size(200, 20);
            this.txtIdReferencia.TabIndex = 1;
            // 
            // btnAgotar
            // 
            this.btnAgotar.Location = new System.Drawing.Point(285, 8);
            this.btnAgotar.Name = "btnAgotar";
            this.btnAgotar.Size = new System.Drawing.Size(140, 28);
            this.btnAgotar.TabIndex = 2;
            this.btnAgotar.Text = "Marcar agotado";
            this.btnAgotar.Click += new System.EventHandler(this.btnAgotar_Click);
            // 
            // grdProductos
            // 
            this.grdProductos.Location = new System.Drawing.Point(12, 45);
            this.grdProductos.MainView = this.vwProductos;
            this.grdProductos.Name = "grdProductos";
            this.grdProductos.Size = new System.Drawing.Size(536, 370);
            this.grdProductos.TabIndex = 3;
            this.grdProductos.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.vwProductos});
            this.grdProductos.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            // 
            // vwProductos
            // 
            this.vwProductos.GridControl = this.grdProductos;
            this.vwProductos.Name = "vwProductos";
            this.vwProductos.OptionsView.ShowGroupPanel = false;
            this.vwProductos.OptionsBehavior.Editable = false;
            // 
            // btnAceptar
            // 
            this.btnAceptar.Location = new System.Drawing.Point(328, 428);
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new System.Drawing.Size(105, 40);
            this.btnAceptar.TabIndex = 4;
            this.btnAceptar.Text = "Liberar";
            this.btnAceptar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAceptar.Click += new System.EventHandler(this.btnAceptar_Click);
            // 
            // btnCancelar
            // 
            this.btnCancelar.Location = new System.Drawing.Point(443, 428);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size(105, 40);
            this.btnCancelar.TabIndex = 5;
            this.btnCancelar.Text = "Cerrar";
            this.btnCancelar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancelar.Click += new System.EventHandler(this.btnCancelar_Click);
            // 
            // drarolorProductosAgotados
            // 
            this.ClientSize = new System.Drawing.Size(560, 480);
            this.Controls.Add(this.btnCancelar);
            this.Controls.Add(this.btnAceptar);
            this.Controls.Add(this.grdProductos);
            this.Controls.Add(this.btnAgotar);
            this.Controls.Add(this.txtIdReferencia);
            this.Controls.Add(this.lblIdReferencia);
            this.Name = "drarolorProductosAgotados";
            this.Text = "Productos agotados";
            this.Load += new System.EventHandler(this.drarolorProductosAgotados_Load);
            ((System.ComponentModel.ISupportInitialize)(this.vwProductos)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdProductos)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtIdReferencia.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DevExpress.XtraEditors.LabelControl lblIdReferencia;
        private DevExpress.XtraEditors.TextEdit txtIdReferencia;
        private DevExpress.XtraEditors.SimpleButton btnAgotar;
        private DevExpress.XtraGrid.GridControl grdProductos;
        private DevExpress.XtraGrid.Views.Grid.GridView vwProductos;
        private DevExpress.XtraEditors.SimpleButton btnAceptar;
        private DevExpress.XtraEditors.SimpleButton btnCancelar;
    }
}
