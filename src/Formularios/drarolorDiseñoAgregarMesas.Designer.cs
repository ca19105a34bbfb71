namespace SELRAZO.Formularios
{
    partial class drarolorDiseñoAgregarMesas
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
            this.grdMesas = new DevExpress.XtraGrid.GridControl();
            this.vwMesas = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.btnAceptar = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancelar = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.grdMesas)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.vwMesas)).BeginInit();
            this.SuspendLayout();
            // 
            // grdMesas
            // 
            this.grdMesas.Location = new System.Drawing.Point(12, 12);
            this.grdMesas.MainView = this.vwMesas;
            this.grdMesas.Name = "grdMesas";
            this.grdMesas.Size = new System.Drawing.Size(396, 384);
            this.grdMesas.TabIndex = 0;
            this.grdMesas.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.vwMesas});
            this.grdMesas.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            // 
            // vwMesas
            // 
            this.vwMesas.GridControl = this.grdMesas;
            this.vwMesas.Name = "vwMesas";
            this.vwMesas.OptionsView.ShowGroupPanel = false;
            this.vwMesas.OptionsBehavior.Editable = false;
            this.vwMesas.DoubleClick += new System.EventHandler(this.btnAceptar_Click);
            // 
            // btnAceptar
            // 
            this.btnAceptar.Location = new System.Drawing.Point(188, 408);
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new System.Drawing.Size(105, 40);
            this.btnAceptar.TabIndex = 1;
            this.btnAceptar.Text = "Aceptar";
            this.btnAceptar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAceptar.Click += new System.EventHandler(this.btnAceptar_Click);
            // 
            // btnCancelar
            // 
            this.btnCancelar.Location = new System.Drawing.Point(303, 408);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size(105, 40);
            this.btnCancelar.TabIndex = 2;
            this.btnCancelar.Text = "Cancelar";
            this.btnCancelar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancelar.Click += new System.EventHandler(this.btnCancelar_Click);
            // 
            // drarolorDiseñoAgregarMesas
            // 
            this.CancelButton = this.btnCancelar;
            this.ClientSize = new System.Drawing.Size(420, 460);
            this.Controls.Add(this.btnCancelar);
            this.Controls.Add(this.btnAceptar);
            this.Controls.Add(this.grdMesas);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "drarolorDiseñoAgregarMesas";
            this.Text = "Agregar mesas";
            this.Load += new System.EventHandler(this.drarolorDiseñoAgregarMesas_Load);
            ((System.ComponentModel.ISupportInitialize)(this.vwMesas)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdMesas)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DevExpress.XtraGrid.GridControl grdMesas;
        private DevExpress.XtraGrid.Views.Grid.GridView vwMesas;
        private DevExpress.XtraEditors.SimpleButton btnAceptar;
        private DevExpress.XtraEditors.SimpleButton btnCancelar;
    }
}
