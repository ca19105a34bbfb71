namespace SELRAZO.Formularios
{
    partial class drarolorListaDescuentos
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
            this.grdDescuentos = new DevExpress.XtraGrid.GridControl();
            this.vwDescuentos = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.btnAceptar = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancelar = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.grdDescuentos)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.vwDescuentos)).BeginInit();
            this.SuspendLayout();
            // 
            // grdDescuentos
            // 
            this.grdDescuentos.Location = new System.Drawing.Point(12, 12);
            this.grdDescuentos.MainView = this.vwDescuentos;
            this.grdDescuentos.Name = "grdDescuentos";
            this.grdDescuentos.Size = new System.Drawing.Size(436, 344);
            this.grdDescuentos.TabIndex = 0;
            this.grdDescuentos.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.vwDescuentos});
            this.grdDescuentos.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            // 
            // vwDescuentos
            // 
            this.vwDescuentos.GridControl = this.grdDescuentos;
            this.vwDescuentos.Name = "vwDescuentos";
            this.vwDescuentos.OptionsView.ShowGroupPanel = false;
            this.vwDescuentos.OptionsBehavior.Editable = false;
            this.vwDescuentos.DoubleClick += new System.EventHandler(this.btnAceptar_Click);
            // 
            // btnAceptar
            // 
            this.btnAceptar.Location = new System.Drawing.Point(228, 368);
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new System.Drawing.Size(105, 40);
            this.btnAceptar.TabIndex = 1;
            this.btnAceptar.Text = "Aceptar";
            this.btnAceptar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAceptar.Click += new System.EventHandler(this.btnAceptar_Click);
            // 
            // btnCancelar
            // 
            this.btnCancelar.Location = new System.Drawing.Point(343, 368);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size(105, 40);
            this.btnCancelar.TabIndex = 2;
            this.btnCancelar.Text = "Cancelar";
            this.btnCancelar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancelar.Click += new System.EventHandler(this.btnCancelar_Click);
            // 
            // drarolorListaDescuentos
            // 
            this.CancelButton = this.btnCancelar;
            this.ClientSize = new System.Drawing.Size(460, 420);
            this.Controls.Add(this.btnCancelar);
            this.Controls.Add(this.btnAceptar);
            this.Controls.Add(this.grdDescuentos);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "drarolorListaDescuentos";
            this.Text = "Descuentos";
            this.Load += new System.EventHandler(this.drarolorListaDescuentos_Load);
            ((System.ComponentModel.ISupportInitialize)(this.vwDescuentos)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdDescuentos)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DevExpress.XtraGrid.GridControl grdDescuentos;
        private DevExpress.XtraGrid.Views.Grid.GridView vwDescuentos;
        private DevExpress.XtraEditors.SimpleButton btnAceptar;
        private DevExpress.XtraEditors.SimpleButton btnCancelar;
    }
}
