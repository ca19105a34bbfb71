namespace SELRAZO.Formularios
{
    partial class drarolorNotas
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
            this.txtNota = new DevExpress.XtraEditors.MemoEdit();
            this.pnlNotas = new System.Windows.Forms.FlowLayoutPanel();
            this.btnAceptar = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancelar = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            // 
            // txtNota
            // 
            this.txtNota.Location = new System.Drawing.Point(12, 12);
            this.txtNota.Name = "txtNota";
            this.txtNota.Size = new System.Drawing.Size(520, 90);
            this.txtNota.TabIndex = 0;
            // 
            // pnlNotas
            // 
            this.pnlNotas.AutoScroll = true;
            this.pnlNotas.Location = new System.Drawing.Point(12, 110);
            this.pnlNotas.Name = "pnlNotas";
            this.pnlNotas.Size = new System.Drawing.Size(520, 200);
            this.pnlNotas.TabIndex = 1;
            // 
            // btnAceptar
            // 
            this.btnAceptar.Location = new System.Drawing.Point(302, 320);
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new System.Drawing.Size(110, 40);
            this.btnAceptar.TabIndex = 2;
            this.btnAceptar.Text = "Aceptar";
            this.btnAceptar.Click += new System.EventHandler(this.btnAceptar_Click);
            // 
            // btnCancelar
            // 
            this.btnCancelar.Location = new System.Drawing.Point(422, 320);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size(110, 40);
            this.btnCancelar.TabIndex = 3;
            this.btnCancelar.Text = "Cancelar";
            this.btnCancelar.Click += new System.EventHandler(this.btnCancelar_Click);
            // 
            // drarolorNotas
            // 
            this.ClientSize = new System.Drawing.Size(544, 372);
            this.Controls.Add(this.txtNota);
            this.Controls.Add(this.pnlNotas);
            this.Controls.Add(this.btnAceptar);
            this.Controls.Add(this.btnCancelar);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "drarolorNotas";
            this.Text = "Notas";
            this.Load += new System.EventHandler(this.drarolorNotas_Load);
            this.ResumeLayout(false);
        }

        private DevExpress.XtraEditors.MemoEdit txtNota;
        private System.Windows.Forms.FlowLayoutPanel pnlNotas;
        private DevExpress.XtraEditors.SimpleButton btnAceptar;
        private DevExpress.XtraEditors.SimpleButton btnCancelar;
    }
}
