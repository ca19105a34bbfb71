namespace SELRAZO.Formularios
{
    partial class drarolorReportLicencia
    {
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.MemoEdit txtLicencia;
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
            this.txtLicencia = new DevExpress.XtraEditors.MemoEdit();
            this.btnCerrar = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            // 
            // txtLicencia
            // 
            this.txtLicencia.Location = new System.Drawing.Point(12, 12);
            this.txtLicencia.Name = "txtLicencia";
            this.txtLicencia.Properties.ReadOnly = true;
            this.txtLicencia.Size = new System.Drawing.Size(400, 180);
            this.txtLicencia.TabStop = false;
            // 
            // btnCerrar
            // 
            this.btnCerrar.Location = new System.Drawing.Point(317, 202);
            this.btnCerrar.Name = "btnCerrar";
            this.btnCerrar.Size = new System.Drawing.Size(95, 30);
            this.btnCerrar.TabIndex = 0;
            this.btnCerrar.Text = "Cerrar";
            this.btnCerrar.Click += new System.EventHandler(this.btnCerrar_Click);
            // 
            // drarolorReportLicencia
            // 
            this.ClientSize = new System.Drawing.Size(424, 244);
            this.Controls.Add(this.btnCerrar);
            this.Controls.Add(this.txtLicencia);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "drarolorReportLicencia";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "LICENCIA SELRAZO";
            this.Load += new System.EventHandler(this.drarolorReportLicencia_Load);
            this.ResumeLayout(false);
        }
    }
}
