namespace SELRAZO.Formularios
{
    partial class drarolorSeleccionarConsecutivoFE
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
            this.grdConsecutivos = new DevExpress.XtraGrid.GridControl();
            this.vwConsecutivos = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.btnAceptar = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancelar = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.grdConsecutivos)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.vwConsecutivos)).BeginInit();
            this.SuspendLayout();
            // 
            // grdConsecutivos
            // 
            this.grdConsecutivos.Location = new System.Drawing.Point(12, 12);
            this.grdConsecutivos.MainView = this.vwConsecutivos;
            this.grdConsecutivos.Name = "grdConsecutivos";
            this.grdConsecutivos.Size = new System.Drawing.Size(536, 284);
            this.grdConsecutivos.TabIndex = 0;
            this.grdConsecutivos.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.vwConsecutivos});
            this.grdConsecutivos.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            // 
            // vwConsecutivos
            // 
            this.vwConsecutivos.GridControl = this.grdConsecutivos;
            this.vwConsecutivos.Name = "vwConsecutivos";
            this.vwConsecutivos.OptionsView.ShowGroupPanel = false;
            this.vwConsecutivos.OptionsBehavior.Editable = false;
            this.vwConsecutivos.DoubleClick += new System.EventHandler(this.btnAceptar_Click);
            // 
            // btnAceptar
            // 
            this.btnAceptar.Location = new System.Drawing.Point(328, 308);
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new System.Drawing.Size(105, 40);
            this.btnAceptar.TabIndex = 1;
            this.btnAceptar.Text = "Aceptar";
            this.btnAceptar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAceptar.Click += new System.EventHandler(this.btnAceptar_Click);
            // 
            // btnCancelar
            // 
            this.btnCancelar.Location = new System.Drawing.Point(443, 308);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size(105, 40);
            this.btnCancelar.TabIndex = 2;
            this.btnCancelar.Text = "Cancelar";
            this.btnCancelar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancelar.Click += new System.EventHandler(this.btnCancelar_Click);
            // 
            // drarolorSeleccionarConsecutivoFE
            // 
            this.CancelButton = this.btnCancelar;
            this.ClientSize = new System.Drawing.Size(560, 360);
            this.Controls.Add(this.btnCancelar);
            this.Controls.Add(this.btnAceptar);
            this.Controls.Add(this.grdConsecutivos);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "drarolorSeleccionarConsecutivoFE";
            this.Text = "Consecutivo factura electrónica";
            this.Load += new System.EventHandler(this.drarolorSeleccionarConsecutivoFE_Load);
            ((System.ComponentModel.ISupportInitialize)(this.vwConsecutivos)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdConsecutivos)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DevExpress.XtraGrid.GridControl grdConsecutivos;
        private DevExpress.XtraGrid.Views.Grid.GridView vwConsecutivos;
        private DevExpress.XtraEditors.SimpleButton btnAceptar;
        private DevExpress.XtraEditors.SimpleButton btnCancelar;
    }
}
