namespace SELRAZO.Formularios
{
    partial class drarolorCapacitacion
    {
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.LabelControl lblMensaje;
        private DevExpress.XtraEditors.ListBoxControl lstArchivos;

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
            this.lstArchivos = new DevExpress.XtraEditors.ListBoxControl();
            this.SuspendLayout();
            // 
            // lblMensaje
            // 
            this.lblMensaje.Location = new System.Drawing.Point(12, 12);
            this.lblMensaje.Name = "lblMensaje";
            // 
            // lstArchivos
            // 
            this.lstArchivos.Location = new System.Drawing.Point(12, 35);
            this.lstArchivos.Name = "lstArchivos";
            this.lstArchivos.Size = new System.Drawing.Size(400, 220);
            this.lstArchivos.TabIndex = 0;
            this.lstArchivos.DoubleClick += new System.EventHandler(this.lstArchivos_DoubleClick);
            // 
            // drarolorCapacitacion
            // 
            this.ClientSize = new System.Drawing.Size(424, 267);
            this.Controls.Add(this.lstArchivos);
            this.Controls.Add(this.lblMensaje);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "drarolorCapacitacion";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "CAPACITACIÓN";
            this.Load += new System.EventHandler(this.drarolorCapacitacion_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
