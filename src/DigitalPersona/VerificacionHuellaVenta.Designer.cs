namespace SELRAZO.DigitalPersona
{
    partial class VerificacionHuellaVenta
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
            this.lblMensaje = new DevExpress.XtraEditors.LabelControl();
            this.lblEstado = new DevExpress.XtraEditors.LabelControl();
            this.btnCancelar = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            // 
            // lblMensaje
            // 
            this.lblMensaje.Location = new System.Drawing.Point(12, 15);
            this.lblMensaje.Name = "lblMensaje";
            this.lblMensaje.TabIndex = 0;
            this.lblMensaje.Text = "Ponga el dedo en el lector de huellas";
            // 
            // lblEstado
            // 
            this.lblEstado.Location = new System.Drawing.Point(12, 45);
            this.lblEstado.Name = "lblEstado";
            this.lblEstado.TabIndex = 1;
            this.lblEstado.Text = "";
            // 
            // btnCancelar
            // 
            this.btnCancelar.Location = new System.Drawing.Point(243, 98);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size(105, 40);
            this.btnCancelar.TabIndex = 2;
            this.btnCancelar.Text = "Cancelar";
            this.btnCancelar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancelar.Click += new System.EventHandler(this.btnCancelar_Click);
            // 
            // VerificacionHuellaVenta
            // 
            this.CancelButton = this.btnCancelar;
            this.ClientSize = new System.Drawing.Size(360, 150);
            this.Controls.Add(this.btnCancelar);
            this.Controls.Add(this.lblEstado);
            this.Controls.Add(this.lblMensaje);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "VerificacionHuellaVenta";
            this.Text = "Verificación de huella";
            this.Load += new System.EventHandler(this.VerificacionHuellaVenta_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.VerificacionHuellaVenta_FormClosed);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DevExpress.XtraEditors.LabelControl lblMensaje;
        private DevExpress.XtraEditors.LabelControl lblEstado;
        private DevExpress.XtraEditors.SimpleButton btnCancelar;
    }
}
