namespace SELRAZO.Formularios
{
    partial class drarolorLiberarMesas
    {
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.CheckedListBoxControl lstMesas;
        private DevExpress.XtraEditors.SimpleButton btnLiberar;
        private DevExpress.XtraEditors.SimpleButton btnCerrar;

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
            this.lstMesas = new DevExpress.XtraEditors.CheckedListBoxControl();
            this.btnLiberar = new DevExpress.XtraEditors.SimpleButton();
            this.btnCerrar = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            // 
            // lstMesas
            // 
            this.lstMesas.Location = new System.Drawing.Point(12, 12);
            this.lstMesas.Name = "lstMesas";
            this.lstMesas.Size = new System.Drawing.Size(460, 260);
            this.lstMesas.TabIndex = 0;
            // 
            // btnLiberar
            // 
            this.btnLiberar.Location = new System.Drawing.Point(272, 282);
            this.btnLiberar.Name = "btnLiberar";
            this.btnLiberar.Size = new System.Drawing.Size(95, 30);
            this.btnLiberar.TabIndex = 1;
            this.btnLiberar.Text = "Desbloquear";
            this.btnLiberar.Click += new System.EventHandler(this.btnLiberar_Click);
            // 
            // btnCerrar
            // 
            this.btnCerrar.Location = new System.Drawing.Point(377, 282);
            this.btnCerrar.Name = "btnCerrar";
            this.btnCerrar.Size = new System.Drawing.Size(95, 30);
            this.btnCerrar.TabIndex = 2;
            this.btnCerrar.Text = "Cerrar";
            this.btnCerrar.Click += new System.EventHandler(this.btnCerrar_Click);
            // 
            // drarolorLiberarMesas
            // 
            this.ClientSize = new System.Drawing.Size(484, 324);
            this.Controls.Add(this.btnCerrar);
            this.Controls.Add(this.btnLiberar);
            this.Controls.Add(this.lstMesas);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "drarolorLiberarMesas";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "DESBLOQUEAR MESAS";
            this.Load += new System.EventHandler(this.drarolorLiberarMesas_Load);
            this.ResumeLayout(false);
        }
    }
}
