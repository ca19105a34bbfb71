namespace SELRAZO.Formularios
{
    partial class drarolorOpcionesFacturador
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
            this.pnlOpciones = new System.Windows.Forms.FlowLayoutPanel();
            this.btnCancelar = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            // 
            // pnlOpciones
            // 
            this.pnlOpciones.Location = new System.Drawing.Point(12, 12);
            this.pnlOpciones.Name = "pnlOpciones";
            this.pnlOpciones.Size = new System.Drawing.Size(636, 384);
            this.pnlOpciones.TabIndex = 0;
            this.pnlOpciones.AutoScroll = true;
            // 
            // btnCancelar
            // 
            this.btnCancelar.Location = new System.Drawing.Point(543, 408);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size(105, 40);
            this.btnCancelar.TabIndex = 1;
            this.btnCancelar.Text = "Cancelar";
            this.btnCancelar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancelar.Click += new System.EventHandler(this.btnCancelar_Click);
            // 
            // drarolorOpcionesFacturador
            // 
            this.CancelButton = this.btnCancelar;
            this.ClientSize = new System.Drawing.Size(660, 460);
            this.Controls.Add(this.btnCancelar);
            this.Controls.Add(this.pnlOpciones);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "drarolorOpcionesFacturador";
            this.Text = "Más opciones";
            this.Load += new System.EventHandler(this.drarolorOpcionesFacturador_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.FlowLayoutPanel pnlOpciones;
        private DevExpress.XtraEditors.SimpleButton btnCancelar;
    }
}
