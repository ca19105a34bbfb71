namespace SELRAZO
{
    partial class WaitForm1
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
            this.lblEspere = new DevExpress.XtraEditors.LabelControl();
            this.lblCargando = new DevExpress.XtraEditors.LabelControl();
            this.SuspendLayout();
            // 
            // lblEspere
            // 
            this.lblEspere.Appearance.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.lblEspere.Location = new System.Drawing.Point(20, 16);
            this.lblEspere.Name = "lblEspere";
            this.lblEspere.Size = new System.Drawing.Size(220, 18);
            this.lblEspere.Text = "Por favor espere";
            // 
            // lblCargando
            // 
            this.lblCargando.Location = new System.Drawing.Point(20, 42);
            this.lblCargando.Name = "lblCargando";
            this.lblCargando.Size = new System.Drawing.Size(220, 16);
            this.lblCargando.Text = "Cargando...";
            // 
            // WaitForm1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(260, 76);
            this.ControlBox = false;
            this.Controls.Add(this.lblCargando);
            this.Controls.Add(this.lblEspere);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "WaitForm1";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "";
            this.ResumeLayout(false);
        }

        private DevExpress.XtraEditors.LabelControl lblEspere;
        private DevExpress.XtraEditors.LabelControl lblCargando;
    }
}
