namespace SELRAZO.Formularios
{
    partial class drarolorCajaApertura
    {
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.LabelControl lblCaja;
        private DevExpress.XtraEditors.LabelControl lblBase;
        private DevExpress.XtraEditors.LabelControl lblResponsable;
        private DevExpress.XtraEditors.LookUpEdit cmbCaja;
        private DevExpress.XtraEditors.TextEdit txtBase;
        private DevExpress.XtraEditors.TextEdit txtResponsable;
        private DevExpress.XtraEditors.SimpleButton btnAbrir;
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
            this.lblCaja = new DevExpress.XtraEditors.LabelControl();
            this.lblBase = new DevExpress.XtraEditors.LabelControl();
            this.lblResponsable = new DevExpress.XtraEditors.LabelControl();
            this.cmbCaja = new DevExpress.XtraEditors.LookUpEdit();
            this.txtBase = new DevExpress.XtraEditors.TextEdit();
            this.txtResponsable = new DevExpress.XtraEditors.TextEdit();
            this.btnAbrir = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancelar = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            // 
            // lblCaja
            // 
            this.lblCaja.Location = new System.Drawing.Point(20, 23);
            this.lblCaja.Name = "lblCaja";
            this.lblCaja.Text = "Caja";
            // 
            // lblBase
            // 
            this.lblBase.Location = new System.Drawing.Point(20, 63);
            this.lblBase.Name = "lblBase";
            this.lblBase.Text = "Base";
            // 
            // lblResponsable
            // 
            this.lblResponsable.Location = new System.Drawing.Point(20, 103);
            this.lblResponsable.Name = "lblResponsable";
            this.lblResponsable.Text = "Responsable";
            // 
            // cmbCaja
            // 
            this.cmbCaja.Location = new System.Drawing.Point(120, 20);
            this.cmbCaja.Name = "cmbCaja";
            this.cmbCaja.Size = new System.Drawing.Size(240, 20);
            this.cmbCaja.TabIndex = 0;
            this.cmbCaja.EditValueChanged += new System.EventHandler(this.cmbCaja_EditValueChanged);
            // 
            // txtBase
            // 
            this.txtBase.Location = new System.Drawing.Point(120, 60);
            this.txtBase.Name = "txtBase";
            this.txtBase.Size = new System.Drawing.Size(240, 20);
            this.txtBase.TabIndex = 1;
            // 
            // txtResponsable
            // 
            this.txtResponsable.Location = new System.Drawing.Point(120, 100);
            this.txtResponsable.Name = "txtResponsable";
            this.txtResponsable.Size = new System.Drawing.Size(240, 20);
            this.txtResponsable.TabIndex = 2;
            // 
            // btnAbrir
            // 
            this.btnAbrir.Location = new System.Drawing.Point(160, 145);
            this.btnAbrir.Name = "btnAbrir";
            this.btnAbrir.Size = new System.Drawing.Size(95, 30);
            this.btnAbrir.TabIndex = 3;
            this.btnAbrir.Text = "Abrir caja";
            this.btnAbrir.Click += new System.EventHandler(this.btnAbrir_Click);
            // 
            // btnCancelar
            // 
            this.btnCancelar.Location = new System.Drawing.Point(265, 145);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size(95, 30);
            this.btnCancelar.TabIndex = 4;
            this.btnCancelar.Text = "Cancelar";
            this.btnCancelar.Click += new System.EventHandler(this.btnCancelar_Click);
            // 
            // drarolorCajaApertura
            // 
            this.ClientSize = new System.Drawing.Size(384, 195);
            this.Controls.Add(this.btnCancelar);
            this.Controls.Add(this.btnAbrir);
            this.Controls.Add(this.txtResponsable);
            this.Controls.Add(this.txtBase);
            this.Controls.Add(this.cmbCaja);
            this.Controls.Add(this.lblResponsable);
            this.Controls.Add(this.lblBase);
            this.Controls.Add(this.lblCaja);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "drarolorCajaApertura";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "APERTURA DE CAJA";
            this.Load += new System.EventHandler(this.drarolorCajaApertura_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
