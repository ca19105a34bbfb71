namespace SELRAZO.Formularios
{
    partial class drarolorInformacionCorreo
    {
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.LabelControl lblPara;
        private DevExpress.XtraEditors.LabelControl lblCC;
        private DevExpress.XtraEditors.LabelControl lblAsunto;
        private DevExpress.XtraEditors.TextEdit txtPara;
        private DevExpress.XtraEditors.TextEdit txtCC;
        private DevExpress.XtraEditors.TextEdit txtAsunto;
        private DevExpress.XtraEditors.MemoEdit txtCuerpo;
        private DevExpress.XtraEditors.SimpleButton btnEnviar;
        private DevExpress.XtraEditors.SimpleButton btnCancelar;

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
            this.lblPara = new DevExpress.XtraEditors.LabelControl();
            this.lblCC = new DevExpress.XtraEditors.LabelControl();
            this.lblAsunto = new DevExpress.XtraEditors.LabelControl();
            this.txtPara = new DevExpress.XtraEditors.TextEdit();
            this.txtCC = new DevExpress.XtraEditors.TextEdit();
            this.txtAsunto = new DevExpress.XtraEditors.TextEdit();
            this.txtCuerpo = new DevExpress.XtraEditors.MemoEdit();
            this.btnEnviar = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancelar = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            // 
            // lblPara
            // 
            this.lblPara.Location = new System.Drawing.Point(15, 18);
            this.lblPara.Name = "lblPara";
            this.lblPara.Text = "Para:";
            // 
            // txtPara
            // 
            this.txtPara.Location = new System.Drawing.Point(80, 15);
            this.txtPara.Name = "txtPara";
            this.txtPara.Size = new System.Drawing.Size(405, 20);
            this.txtPara.TabIndex = 0;
            // 
            // lblCC
            // 
            this.lblCC.Location = new System.Drawing.Point(15, 48);
            this.lblCC.Name = "lblCC";
            this.lblCC.Text = "CC:";
            // 
            // txtCC
            // 
            this.txtCC.Location = new System.Drawing.Point(80, 45);
            this.txtCC.Name = "txtCC";
            this.txtCC.Size = new System.Drawing.Size(405, 20);
            this.txtCC.TabIndex = 1;
            // 
            // lblAsunto
            // 
            this.lblAsunto.Location = new System.Drawing.Point(15, 78);
            this.lblAsunto.Name = "lblAsunto";
            this.lblAsunto.Text = "Asunto:";
            // 
            // txtAsunto
            // 
            this.txtAsunto.Location = new System.Drawing.Point(80, 75);
            this.txtAsunto.Name = "txtAsunto";
            this.txtAsunto.Size = new System.Drawing.Size(405, 20);
            this.txtAsunto.TabIndex = 2;
            // 
            // txtCuerpo
            // 
            this.txtCuerpo.Location = new System.Drawing.Point(15, 105);
            this.txtCuerpo.Name = "txtCuerpo";
            this.txtCuerpo.Size = new System.Drawing.Size(470, 150);
            this.txtCuerpo.TabIndex = 3;
            // 
            // btnEnviar
            // 
            this.btnEnviar.Location = new System.Drawing.Point(285, 265);
            this.btnEnviar.Name = "btnEnviar";
            this.btnEnviar.Size = new System.Drawing.Size(95, 30);
            this.btnEnviar.TabIndex = 4;
            this.btnEnviar.Text = "Enviar";
            this.btnEnviar.Click += new System.EventHandler(this.btnEnviar_Click);
            // 
            // btnCancelar
            // 
            this.btnCancelar.Location = new System.Drawing.Point(390, 265);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size(95, 30);
            this.btnCancelar.TabIndex = 5;
            this.btnCancelar.Text = "Cancelar";
            this.btnCancelar.Click += new System.EventHandler(this.btnCancelar_Click);
            // 
            // drarolorInformacionCorreo
            // 
            this.CancelButton = this.btnCancelar;
            this.ClientSize = new System.Drawing.Size(500, 310);
            this.Controls.Add(this.btnCancelar);
            this.Controls.Add(this.btnEnviar);
            this.Controls.Add(this.txtCuerpo);
            this.Controls.Add(this.txtAsunto);
            this.Controls.Add(this.lblAsunto);
            this.Controls.Add(this.txtCC);
            this.Controls.Add(this.lblCC);
            this.Controls.Add(this.txtPara);
            this.Controls.Add(this.lblPara);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "drarolorInformacionCorreo";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Enviar por correo";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
