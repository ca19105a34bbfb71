namespace SELRAZO.Formularios
{
    partial class drarolorBackupProgress
    {
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.LabelControl lblMensaje;
        private DevExpress.XtraEditors.ProgressBarControl pbAvance;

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
            this.lblMensaje = new DevExpress.XtraEditors.LabelControl();
            this.pbAvance = new DevExpress.XtraEditors.ProgressBarControl();
            this.SuspendLayout();
            // 
            // lblMensaje
            // 
            this.lblMensaje.Location = new System.Drawing.Point(15, 15);
            this.lblMensaje.Name = "lblMensaje";
            this.lblMensaje.Text = "Realizando backup de la base de datos, por favor espere...";
            // 
            // pbAvance
            // 
            this.pbAvance.Location = new System.Drawing.Point(15, 45);
            this.pbAvance.Name = "pbAvance";
            this.pbAvance.Size = new System.Drawing.Size(390, 25);
            // 
            // drarolorBackupProgress
            // 
            this.ClientSize = new System.Drawing.Size(420, 90);
            this.ControlBox = false;
            this.Controls.Add(this.pbAvance);
            this.Controls.Add(this.lblMensaje);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "drarolorBackupProgress";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "BACKUP";
            this.Shown += new System.EventHandler(this.drarolorBackupProgress_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
