namespace SELRAZO.Formularios
{
    partial class drarolorEntregarMesas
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
            this.lblMeseros = new DevExpress.XtraEditors.LabelControl();
            this.grdMesas = new DevExpress.XtraGrid.GridControl();
            this.vwMesas = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.btnAceptar = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancelar = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.grdMesas)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.vwMesas)).BeginInit();
            this.SuspendLayout();
            // 
            // lblMeseros
            // 
            this.lblMeseros.Location = new System.Drawing.Point(12, 12);
            this.lblMeseros.Name = "lblMeseros";
            this.lblMeseros.TabIndex = 0;
            this.lblMeseros.Text = "Entrega:";
            // 
            // grdMesas
            // 
            this.grdMesas.Location = new System.Drawing.Point(12, 35);
            this.grdMesas.MainView = this.vwMesas;
            this.grdMesas.Name = "grdMesas";
            this.grdMesas.Size = new System.Drawing.Size(616, 360);
            this.grdMesas.TabIndex = 1;
            this.grdMesas.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.vwMesas});
            this.grdMesas.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            // 
            // vwMesas
            // 
            this.vwMesas.GridControl = this.grdMesas;
            this.vwMesas.Name = "vwMesas";
            this.vwMesas.OptionsView.ShowGroupPanel = false;
            // 
            // btnAceptar
            // 
            this.btnAceptar.Location = new System.Drawing.Point(408, 408);
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new System.Drawing.Size(105, 40);
            this.btnAceptar.TabIndex = 2;
            this.btnAceptar.Text = "Entregar";
            this.btnAceptar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAceptar.Click += new System.EventHandler(this.btnAceptar_Click);
            // 
            // btnCancelar
            // 
            this.btnCancelar.Location = new System.Drawing.Point(523, 408);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size(105, 40);
            this.btnCancelar.TabIndex = 3;
            this.btnCancelar.Text = "Cancelar";
            this.btnCancelar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancelar.Click += new System.EventHandler(this.btnCancelar_Click);
            // 
            // drarolorEntregarMesas
            // 
            this.CancelButton = this.btnCancelar;
            this.ClientSize = new System.Drawing.Size(640, 460);
            this.Controls.Add(this.btnCancelar);
            this.Controls.Add(this.btnAceptar);
            this.Controls.Add(this.grdMesas);
            this.Controls.Add(this.lblMeseros);
            this.Name = "drarolorEntregarMesas";
            this.Text = "Entregar mesas";
            this.Load += new System.EventHandler(this.drarolorEntregarMesas_Load);
            ((System.ComponentModel.ISupportInitialize)(this.vwMesas)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdMesas)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DevExpress.XtraEditors.LabelControl lblMeseros;
        private DevExpress.XtraGrid.GridControl grdMesas;
        private DevExpress.XtraGrid.Views.Grid.GridView vwMesas;
        private DevExpress.XtraEditors.SimpleButton btnAceptar;
        private DevExpress.XtraEditors.SimpleButton btnCancelar;
    }
}
