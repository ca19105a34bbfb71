namespace SELRAZO.Formularios
{
    partial class drarolorReferenciasCaracteristicas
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lblReferencia = new DevExpress.XtraEditors.LabelControl();
            this.chkCaracteristicas = new System.Windows.Forms.CheckedListBox();
            this.btnAceptar = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancelar = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            // 
            // lblReferencia
            // 
            this.lblReferencia.Location = new System.Drawing.Point(12, 12);
            this.lblReferencia.Name = "lblReferencia";
            this.lblReferencia.Text = "";
            // 
            // chkCaracteristicas
            // 
            this.chkCaracteristicas.Location = new System.Drawing.Point(12, 32);
            this.chkCaracteristicas.Name = "chkCaracteristicas";
            this.chkCaracteristicas.Size = new System.Drawing.Size(360, 280);
            this.chkCaracteristicas.CheckOnClick = true;
            // 
            // btnAceptar
            // 
            this.btnAceptar.Location = new System.Drawing.Point(172, 320);
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new System.Drawing.Size(95, 28);
            this.btnAceptar.Text = "Aceptar";
            this.btnAceptar.Click += new System.EventHandler(this.btnAceptar_Click);
            // 
            // btnCancelar
            // 
            this.btnCancelar.Location = new System.Drawing.Point(277, 320);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size(95, 28);
            this.btnCancelar.Text = "Cancelar";
            this.btnCancelar.Click += new System.EventHandler(this.btnCancelar_Click);
            // 
            // drarolorReferenciasCaracteristicas
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnCancelar);
            this.Controls.Add(this.btnAceptar);
            this.Controls.Add(this.chkCaracteristicas);
            this.Controls.Add(this.lblReferencia);
            this.Name = "drarolorReferenciasCaracteristicas";
            this.ClientSize = new System.Drawing.Size(384, 360);
            this.Text = "Características";
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Load += new System.EventHandler(this.drarolorReferenciasCaracteristicas_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private DevExpress.XtraEditors.LabelControl lblReferencia;
        private System.Windows.Forms.CheckedListBox chkCaracteristicas;
        private DevExpress.XtraEditors.SimpleButton btnAceptar;
        private DevExpress.XtraEditors.SimpleButton btnCancelar;
    }
}
